namespace TorteVik.CUBAApplicationWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class operationResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string stringValueField;
        
        private bool noErrorField;
        
        private string errorMessageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string stringValue {
            get {
                return this.stringValueField;
            }
            set {
                this.stringValueField = value;
                this.RaisePropertyChanged("stringValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class TransactionValidationResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string applicationDateField;
        
        private string applicationPKIDField;
        
        private string expiryDateField;
        
        private string statusField;
        
        private bool noErrorField;
        
        private string errorMessageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string applicationDate {
            get {
                return this.applicationDateField;
            }
            set {
                this.applicationDateField = value;
                this.RaisePropertyChanged("applicationDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string applicationPKID {
            get {
                return this.applicationPKIDField;
            }
            set {
                this.applicationPKIDField = value;
                this.RaisePropertyChanged("applicationPKID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string expiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
                this.RaisePropertyChanged("expiryDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PublicTinyDesignObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string idDesignField;
        
        private string idProcField;
        
        private string tyDesignField;
        
        private string tyAppliField;
        
        private string designArticleField;
        
        private string legalStatusField;
        
        private bool noErrorField;
        
        private string errorMessageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string idDesign {
            get {
                return this.idDesignField;
            }
            set {
                this.idDesignField = value;
                this.RaisePropertyChanged("idDesign");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string idProc {
            get {
                return this.idProcField;
            }
            set {
                this.idProcField = value;
                this.RaisePropertyChanged("idProc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string tyDesign {
            get {
                return this.tyDesignField;
            }
            set {
                this.tyDesignField = value;
                this.RaisePropertyChanged("tyDesign");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string tyAppli {
            get {
                return this.tyAppliField;
            }
            set {
                this.tyAppliField = value;
                this.RaisePropertyChanged("tyAppli");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string designArticle {
            get {
                return this.designArticleField;
            }
            set {
                this.designArticleField = value;
                this.RaisePropertyChanged("designArticle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string legalStatus {
            get {
                return this.legalStatusField;
            }
            set {
                this.legalStatusField = value;
                this.RaisePropertyChanged("legalStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PublicTinyPatentObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string idPatentField;
        
        private string idProcField;
        
        private string tyPatentField;
        
        private string tyAppliField;
        
        private string patentTitleField;
        
        private string legalStatusField;
        
        private bool noErrorField;
        
        private string errorMessageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string idPatent {
            get {
                return this.idPatentField;
            }
            set {
                this.idPatentField = value;
                this.RaisePropertyChanged("idPatent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string idProc {
            get {
                return this.idProcField;
            }
            set {
                this.idProcField = value;
                this.RaisePropertyChanged("idProc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string tyPatent {
            get {
                return this.tyPatentField;
            }
            set {
                this.tyPatentField = value;
                this.RaisePropertyChanged("tyPatent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string tyAppli {
            get {
                return this.tyAppliField;
            }
            set {
                this.tyAppliField = value;
                this.RaisePropertyChanged("tyAppli");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string patentTitle {
            get {
                return this.patentTitleField;
            }
            set {
                this.patentTitleField = value;
                this.RaisePropertyChanged("patentTitle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string legalStatus {
            get {
                return this.legalStatusField;
            }
            set {
                this.legalStatusField = value;
                this.RaisePropertyChanged("legalStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PatentRenewalFeeObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string renewalYearField;
        
        private string renewalAmountField;
        
        private string renewalDescriptionField;
        
        private string renewalReceiptField;
        
        private string renewalDateField;
        
        private string renewalPKIDField;
        
        private bool yearRenewableField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string renewalYear {
            get {
                return this.renewalYearField;
            }
            set {
                this.renewalYearField = value;
                this.RaisePropertyChanged("renewalYear");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string renewalAmount {
            get {
                return this.renewalAmountField;
            }
            set {
                this.renewalAmountField = value;
                this.RaisePropertyChanged("renewalAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string renewalDescription {
            get {
                return this.renewalDescriptionField;
            }
            set {
                this.renewalDescriptionField = value;
                this.RaisePropertyChanged("renewalDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string renewalReceipt {
            get {
                return this.renewalReceiptField;
            }
            set {
                this.renewalReceiptField = value;
                this.RaisePropertyChanged("renewalReceipt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string renewalDate {
            get {
                return this.renewalDateField;
            }
            set {
                this.renewalDateField = value;
                this.RaisePropertyChanged("renewalDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string renewalPKID {
            get {
                return this.renewalPKIDField;
            }
            set {
                this.renewalPKIDField = value;
                this.RaisePropertyChanged("renewalPKID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool yearRenewable {
            get {
                return this.yearRenewableField;
            }
            set {
                this.yearRenewableField = value;
                this.RaisePropertyChanged("yearRenewable");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PatentRenewalFeeResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private PatentRenewalFeeObject[] renewalFeeListField;
        
        private string messageCountField;
        
        private bool noErrorField;
        
        private string errorMessageField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public PatentRenewalFeeObject[] renewalFeeList {
            get {
                return this.renewalFeeListField;
            }
            set {
                this.renewalFeeListField = value;
                this.RaisePropertyChanged("renewalFeeList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string messageCount {
            get {
                return this.messageCountField;
            }
            set {
                this.messageCountField = value;
                this.RaisePropertyChanged("messageCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PublicDesignsObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string applicationNoField;
        
        private string articleField;
        
        private PublicApplicantObject[] applicantsField;
        
        private PublicApplicantObject addressForServiceField;
        
        private PublicPriorityObject[] priorityField;
        
        private DrawingObject drawingField;
        
        private string applicationDateField;
        
        private string acceptanceDateField;
        
        private string defStatementField;
        
        private string dSclassField;
        
        private string legalStatusField;
        
        private bool noErrorField;
        
        private string errorMessageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string applicationNo {
            get {
                return this.applicationNoField;
            }
            set {
                this.applicationNoField = value;
                this.RaisePropertyChanged("applicationNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string article {
            get {
                return this.articleField;
            }
            set {
                this.articleField = value;
                this.RaisePropertyChanged("article");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public PublicApplicantObject[] applicants {
            get {
                return this.applicantsField;
            }
            set {
                this.applicantsField = value;
                this.RaisePropertyChanged("applicants");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PublicApplicantObject addressForService {
            get {
                return this.addressForServiceField;
            }
            set {
                this.addressForServiceField = value;
                this.RaisePropertyChanged("addressForService");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public PublicPriorityObject[] priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
                this.RaisePropertyChanged("priority");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public DrawingObject drawing {
            get {
                return this.drawingField;
            }
            set {
                this.drawingField = value;
                this.RaisePropertyChanged("drawing");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string applicationDate {
            get {
                return this.applicationDateField;
            }
            set {
                this.applicationDateField = value;
                this.RaisePropertyChanged("applicationDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string acceptanceDate {
            get {
                return this.acceptanceDateField;
            }
            set {
                this.acceptanceDateField = value;
                this.RaisePropertyChanged("acceptanceDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string defStatement {
            get {
                return this.defStatementField;
            }
            set {
                this.defStatementField = value;
                this.RaisePropertyChanged("defStatement");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string DSclass {
            get {
                return this.dSclassField;
            }
            set {
                this.dSclassField = value;
                this.RaisePropertyChanged("DSclass");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string legalStatus {
            get {
                return this.legalStatusField;
            }
            set {
                this.legalStatusField = value;
                this.RaisePropertyChanged("legalStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PublicApplicantObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nameField;
        
        private string addressField;
        
        private string townField;
        
        private string countryCodeField;
        
        private string zipCodeField;
        
        private string phoneField;
        
        private string faxField;
        
        private string emailField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("address");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string town {
            get {
                return this.townField;
            }
            set {
                this.townField = value;
                this.RaisePropertyChanged("town");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string countryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
                this.RaisePropertyChanged("countryCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string zipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
                this.RaisePropertyChanged("zipCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
                this.RaisePropertyChanged("phone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
                this.RaisePropertyChanged("fax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("email");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PublicPriorityObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string priorityNoField;
        
        private string priorityCountryField;
        
        private string priorityDateField;
        
        private string priorityTypeField;
        
        private string priorityRestrictionsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string priorityNo {
            get {
                return this.priorityNoField;
            }
            set {
                this.priorityNoField = value;
                this.RaisePropertyChanged("priorityNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string priorityCountry {
            get {
                return this.priorityCountryField;
            }
            set {
                this.priorityCountryField = value;
                this.RaisePropertyChanged("priorityCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string priorityDate {
            get {
                return this.priorityDateField;
            }
            set {
                this.priorityDateField = value;
                this.RaisePropertyChanged("priorityDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string priorityType {
            get {
                return this.priorityTypeField;
            }
            set {
                this.priorityTypeField = value;
                this.RaisePropertyChanged("priorityType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string priorityRestrictions {
            get {
                return this.priorityRestrictionsField;
            }
            set {
                this.priorityRestrictionsField = value;
                this.RaisePropertyChanged("priorityRestrictions");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

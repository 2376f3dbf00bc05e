namespace TorteVik.EJournalApplicationWS {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class PublicPatentObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string applicationNoField;
        
        private string pctNumberField;
        
        private string internationalFilingDateField;
        
        private string patentTitleField;
        
        private PublicApplicantObject[] applicantsField;
        
        private PublicApplicantObject addressForServiceField;
        
        private PublicApplicantObject[] inventorsField;
        
        private PublicPriorityObject[] priorityField;
        
        private PublicIPCObject[] iPCClassField;
        
        private bool displayDeviceField;
        
        private DrawingObject drawingField;
        
        private bool displayAbstractDeviceField;
        
        private DrawingObject abstractAsDrawingField;
        
        private string applicationDateField;
        
        private string acceptanceDateField;
        
        private string publicationDateField;
        
        private string grantDateField;
        
        private string patentAbstractField;
        
        private string freshApplicationBasedOnField;
        
        private string patentOfAdditionNoField;
        
        private string legalStatusField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string pctNumber {
            get {
                return this.pctNumberField;
            }
            set {
                this.pctNumberField = value;
                this.RaisePropertyChanged("pctNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string internationalFilingDate {
            get {
                return this.internationalFilingDateField;
            }
            set {
                this.internationalFilingDateField = value;
                this.RaisePropertyChanged("internationalFilingDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string patentTitle {
            get {
                return this.patentTitleField;
            }
            set {
                this.patentTitleField = value;
                this.RaisePropertyChanged("patentTitle");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public PublicApplicantObject[] applicants {
            get {
                return this.applicantsField;
            }
            set {
                this.applicantsField = value;
                this.RaisePropertyChanged("applicants");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public PublicApplicantObject addressForService {
            get {
                return this.addressForServiceField;
            }
            set {
                this.addressForServiceField = value;
                this.RaisePropertyChanged("addressForService");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        public PublicApplicantObject[] inventors {
            get {
                return this.inventorsField;
            }
            set {
                this.inventorsField = value;
                this.RaisePropertyChanged("inventors");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        public PublicPriorityObject[] priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
                this.RaisePropertyChanged("priority");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        public PublicIPCObject[] IPCClass {
            get {
                return this.iPCClassField;
            }
            set {
                this.iPCClassField = value;
                this.RaisePropertyChanged("IPCClass");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool displayDevice {
            get {
                return this.displayDeviceField;
            }
            set {
                this.displayDeviceField = value;
                this.RaisePropertyChanged("displayDevice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public DrawingObject drawing {
            get {
                return this.drawingField;
            }
            set {
                this.drawingField = value;
                this.RaisePropertyChanged("drawing");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool displayAbstractDevice {
            get {
                return this.displayAbstractDeviceField;
            }
            set {
                this.displayAbstractDeviceField = value;
                this.RaisePropertyChanged("displayAbstractDevice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public DrawingObject abstractAsDrawing {
            get {
                return this.abstractAsDrawingField;
            }
            set {
                this.abstractAsDrawingField = value;
                this.RaisePropertyChanged("abstractAsDrawing");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string applicationDate {
            get {
                return this.applicationDateField;
            }
            set {
                this.applicationDateField = value;
                this.RaisePropertyChanged("applicationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string acceptanceDate {
            get {
                return this.acceptanceDateField;
            }
            set {
                this.acceptanceDateField = value;
                this.RaisePropertyChanged("acceptanceDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string publicationDate {
            get {
                return this.publicationDateField;
            }
            set {
                this.publicationDateField = value;
                this.RaisePropertyChanged("publicationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string grantDate {
            get {
                return this.grantDateField;
            }
            set {
                this.grantDateField = value;
                this.RaisePropertyChanged("grantDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string patentAbstract {
            get {
                return this.patentAbstractField;
            }
            set {
                this.patentAbstractField = value;
                this.RaisePropertyChanged("patentAbstract");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string freshApplicationBasedOn {
            get {
                return this.freshApplicationBasedOnField;
            }
            set {
                this.freshApplicationBasedOnField = value;
                this.RaisePropertyChanged("freshApplicationBasedOn");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string patentOfAdditionNo {
            get {
                return this.patentOfAdditionNoField;
            }
            set {
                this.patentOfAdditionNoField = value;
                this.RaisePropertyChanged("patentOfAdditionNo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string legalStatus {
            get {
                return this.legalStatusField;
            }
            set {
                this.legalStatusField = value;
                this.RaisePropertyChanged("legalStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class AssociationsObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string associationNoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string associationNo {
            get {
                return this.associationNoField;
            }
            set {
                this.associationNoField = value;
                this.RaisePropertyChanged("associationNo");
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class PublicTradeMarkObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string applicationNumberField;
        
        private string denominationField;
        
        private string endorsementField;
        
        private string tmClassField;
        
        private string goodsAndServicesField;
        
        private bool displayDeviceField;
        
        private PublicApplicantObject[] applicantsField;
        
        private PublicApplicantObject addressForServiceField;
        
        private PublicPriorityObject[] priorityField;
        
        private AssociationsObject[] associationField;
        
        private DrawingObject drawingField;
        
        private string applicationDateField;
        
        private string acceptanceDateField;
        
        private string natureField;
        
        private string gpaNumberField;
        
        private string legalStatusField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string applicationNumber {
            get {
                return this.applicationNumberField;
            }
            set {
                this.applicationNumberField = value;
                this.RaisePropertyChanged("applicationNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string denomination {
            get {
                return this.denominationField;
            }
            set {
                this.denominationField = value;
                this.RaisePropertyChanged("denomination");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string endorsement {
            get {
                return this.endorsementField;
            }
            set {
                this.endorsementField = value;
                this.RaisePropertyChanged("endorsement");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string tmClass {
            get {
                return this.tmClassField;
            }
            set {
                this.tmClassField = value;
                this.RaisePropertyChanged("tmClass");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string goodsAndServices {
            get {
                return this.goodsAndServicesField;
            }
            set {
                this.goodsAndServicesField = value;
                this.RaisePropertyChanged("goodsAndServices");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool displayDevice {
            get {
                return this.displayDeviceField;
            }
            set {
                this.displayDeviceField = value;
                this.RaisePropertyChanged("displayDevice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        public PublicApplicantObject[] applicants {
            get {
                return this.applicantsField;
            }
            set {
                this.applicantsField = value;
                this.RaisePropertyChanged("applicants");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public PublicApplicantObject addressForService {
            get {
                return this.addressForServiceField;
            }
            set {
                this.addressForServiceField = value;
                this.RaisePropertyChanged("addressForService");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        public PublicPriorityObject[] priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
                this.RaisePropertyChanged("priority");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        public AssociationsObject[] association {
            get {
                return this.associationField;
            }
            set {
                this.associationField = value;
                this.RaisePropertyChanged("association");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public DrawingObject drawing {
            get {
                return this.drawingField;
            }
            set {
                this.drawingField = value;
                this.RaisePropertyChanged("drawing");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string applicationDate {
            get {
                return this.applicationDateField;
            }
            set {
                this.applicationDateField = value;
                this.RaisePropertyChanged("applicationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string acceptanceDate {
            get {
                return this.acceptanceDateField;
            }
            set {
                this.acceptanceDateField = value;
                this.RaisePropertyChanged("acceptanceDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string nature {
            get {
                return this.natureField;
            }
            set {
                this.natureField = value;
                this.RaisePropertyChanged("nature");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string gpaNumber {
            get {
                return this.gpaNumberField;
            }
            set {
                this.gpaNumberField = value;
                this.RaisePropertyChanged("gpaNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string legalStatus {
            get {
                return this.legalStatusField;
            }
            set {
                this.legalStatusField = value;
                this.RaisePropertyChanged("legalStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class UserMessageObjectEJO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string messagePKIDField;
        
        private string messageDateField;
        
        private string messageFromField;
        
        private string applicationNumberField;
        
        private string messageDescriptionField;
        
        private string clientReferenceField;
        
        private string ipDomainField;
        
        private string messageResponseField;
        
        private string messageStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string messagePKID {
            get {
                return this.messagePKIDField;
            }
            set {
                this.messagePKIDField = value;
                this.RaisePropertyChanged("messagePKID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string messageDate {
            get {
                return this.messageDateField;
            }
            set {
                this.messageDateField = value;
                this.RaisePropertyChanged("messageDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string messageFrom {
            get {
                return this.messageFromField;
            }
            set {
                this.messageFromField = value;
                this.RaisePropertyChanged("messageFrom");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string applicationNumber {
            get {
                return this.applicationNumberField;
            }
            set {
                this.applicationNumberField = value;
                this.RaisePropertyChanged("applicationNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string messageDescription {
            get {
                return this.messageDescriptionField;
            }
            set {
                this.messageDescriptionField = value;
                this.RaisePropertyChanged("messageDescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string clientReference {
            get {
                return this.clientReferenceField;
            }
            set {
                this.clientReferenceField = value;
                this.RaisePropertyChanged("clientReference");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ipDomain {
            get {
                return this.ipDomainField;
            }
            set {
                this.ipDomainField = value;
                this.RaisePropertyChanged("ipDomain");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string messageResponse {
            get {
                return this.messageResponseField;
            }
            set {
                this.messageResponseField = value;
                this.RaisePropertyChanged("messageResponse");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string messageStatus {
            get {
                return this.messageStatusField;
            }
            set {
                this.messageStatusField = value;
                this.RaisePropertyChanged("messageStatus");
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class UserMessagesResponseEJO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private UserMessageObjectEJO[] userMessageListField;
        
        private string messageCountField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public UserMessageObjectEJO[] userMessageList {
            get {
                return this.userMessageListField;
            }
            set {
                this.userMessageListField = value;
                this.RaisePropertyChanged("userMessageList");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class UserStatsObjectEJO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string domainNameField;
        
        private string recordCountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string domainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
                this.RaisePropertyChanged("domainName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string recordCount {
            get {
                return this.recordCountField;
            }
            set {
                this.recordCountField = value;
                this.RaisePropertyChanged("recordCount");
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class UserStatsResponseEJO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private UserStatsObjectEJO[] userStatsListField;
        
        private string recordCountField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public UserStatsObjectEJO[] userStatsList {
            get {
                return this.userStatsListField;
            }
            set {
                this.userStatsListField = value;
                this.RaisePropertyChanged("userStatsList");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string recordCount {
            get {
                return this.recordCountField;
            }
            set {
                this.recordCountField = value;
                this.RaisePropertyChanged("recordCount");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class StatusCodeItemEJO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string statusCodeField;
        
        private string statusDescriptionField;
        
        private string statusTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
                this.RaisePropertyChanged("statusCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string statusDescription {
            get {
                return this.statusDescriptionField;
            }
            set {
                this.statusDescriptionField = value;
                this.RaisePropertyChanged("statusDescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string statusType {
            get {
                return this.statusTypeField;
            }
            set {
                this.statusTypeField = value;
                this.RaisePropertyChanged("statusType");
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

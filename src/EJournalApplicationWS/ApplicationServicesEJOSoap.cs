namespace TorteVik.EJournalApplicationWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ejournal.ixverex.com/", ConfigurationName="EJournalApplicationWS.ApplicationServicesEJOSoap")]
    public interface ApplicationServicesEJOSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/CheckBatchExistence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.operationResponseEJO CheckBatchExistence(string batchNo, string fileName, string userName, string transactionType, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/UploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.UploadFileResponse UploadFile(TorteVik.EJournalApplicationWS.UploadFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/StartBatchUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.StartUploadIOEJO StartBatchUpload(string fileName, string userAccount, string userPWD, string transCode, string cubaVersion, string batNumber, string fileType, string createDate, string uploadStartDate, int noOfRecords, string filingMode, int batStatus, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/FinishBatchUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.operationResponseEJO FinishBatchUpload(int bat_PKID, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetBatchStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.operationResponseEJO GetBatchStatus(string batchNumber, int userPKID, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetSingleApplicationStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.operationResponseEJO GetSingleApplicationStatus(string batchNumber, int userPKID, string fileUniqueNo, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetStatusCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.StatusCodesResponseEJO GetStatusCodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetUsageStas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.UserStatsResponseEJO GetUsageStas(string serviceKey, string userPKID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetServerTimeStamp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetServerTimeStamp();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetServerTimeStampCulture", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetServerTimeStampCulture(string cultInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/VerifyCertificate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.operationResponseEJO VerifyCertificate(string certSerialNumber, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetClientSentMessagesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.UserMessagesResponseEJO GetClientSentMessagesList(string serviceKey, string userPKID, string userPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetRenewalTrademarkObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.PublicTradeMarkObject GetRenewalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetRenewalPatentObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.PublicPatentObject GetRenewalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetRenewalDesignObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.PublicDesignsObject GetRenewalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetJournalTrademarkObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.PublicTradeMarkObject GetJournalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetJournalPatentObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.PublicPatentObject GetJournalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetJournalDesignObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.PublicDesignsObject GetJournalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetJournalCopyrightObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.PublicCopyrightObject GetJournalCopyrightObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/ValidateLegalJournalStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ValidateLegalJournalStatus(string applicationNumber, string domainID, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ejournal.ixverex.com/GetCurrentJournalDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.EJournalApplicationWS.PublicJournalObject GetCurrentJournalDetails(string serviceKey);
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class operationResponseEJO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string stringValueField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class StartUploadIOEJO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string batchPKIDField;
        
        private string errorMessageField;
        
        private bool noErrorField;
        
        private bool retryFileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BatchPKID {
            get {
                return this.batchPKIDField;
            }
            set {
                this.batchPKIDField = value;
                this.RaisePropertyChanged("BatchPKID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("ErrorMessage");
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
        public bool retryFile {
            get {
                return this.retryFileField;
            }
            set {
                this.retryFileField = value;
                this.RaisePropertyChanged("retryFile");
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
    public class StatusCodesResponseEJO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string errorMessageField;
        
        private bool noErrorField;
        
        private StatusCodeItemEJO[] statusCodeListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public StatusCodeItemEJO[] statusCodeList {
            get {
                return this.statusCodeListField;
            }
            set {
                this.statusCodeListField = value;
                this.RaisePropertyChanged("statusCodeList");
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
    public class PublicApplicantObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nameField;
        
        private string addressField;
        
        private string townField;
        
        private string countryCodeField;
        
        private string zipCodeField;
        
        private string phoneField;
        
        private string faxField;
        
        private string emailField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class PublicPriorityObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string priorityNoField;
        
        private string priorityCountryField;
        
        private string priorityDateField;
        
        private string priorityTypeField;
        
        private string priorityRestrictionsField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class PublicIPCObject : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class DrawingObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string drawingViewDescriptionField;
        
        private string drawingURLField;
        
        private string drawingWidthField;
        
        private string drawingHeightField;
        
        private string extenstionField;
        
        private byte[] imageDataArrayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string drawingViewDescription {
            get {
                return this.drawingViewDescriptionField;
            }
            set {
                this.drawingViewDescriptionField = value;
                this.RaisePropertyChanged("drawingViewDescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string drawingURL {
            get {
                return this.drawingURLField;
            }
            set {
                this.drawingURLField = value;
                this.RaisePropertyChanged("drawingURL");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string drawingWidth {
            get {
                return this.drawingWidthField;
            }
            set {
                this.drawingWidthField = value;
                this.RaisePropertyChanged("drawingWidth");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string drawingHeight {
            get {
                return this.drawingHeightField;
            }
            set {
                this.drawingHeightField = value;
                this.RaisePropertyChanged("drawingHeight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string extenstion {
            get {
                return this.extenstionField;
            }
            set {
                this.extenstionField = value;
                this.RaisePropertyChanged("extenstion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=5)]
        public byte[] imageDataArray {
            get {
                return this.imageDataArrayField;
            }
            set {
                this.imageDataArrayField = value;
                this.RaisePropertyChanged("imageDataArray");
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
        public string article {
            get {
                return this.articleField;
            }
            set {
                this.articleField = value;
                this.RaisePropertyChanged("article");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejournal.ixverex.com/")]
    public class PublicCopyrightObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    public class PublicJournalObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFile", WrapperNamespace="http://ejournal.ixverex.com/", IsWrapped=true)]
    public class UploadFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] f;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=1)]
        public string batchID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=2)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=3)]
        public string fileCost;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=4)]
        public string uniqueReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=5)]
        public string uploadingStartDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=6)]
        public string fileStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=7)]
        public string batchNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=8)]
        public string fileType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=9)]
        public string serialNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=10)]
        public string friendlyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=11)]
        public string certificateMail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=12)]
        public string serviceKey;
        
        public UploadFileRequest() {
        }
        
        public UploadFileRequest(byte[] f, string batchID, string fileName, string fileCost, string uniqueReference, string uploadingStartDate, string fileStatus, string batchNo, string fileType, string serialNumber, string friendlyName, string certificateMail, string serviceKey) {
            this.f = f;
            this.batchID = batchID;
            this.fileName = fileName;
            this.fileCost = fileCost;
            this.uniqueReference = uniqueReference;
            this.uploadingStartDate = uploadingStartDate;
            this.fileStatus = fileStatus;
            this.batchNo = batchNo;
            this.fileType = fileType;
            this.serialNumber = serialNumber;
            this.friendlyName = friendlyName;
            this.certificateMail = certificateMail;
            this.serviceKey = serviceKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFileResponse", WrapperNamespace="http://ejournal.ixverex.com/", IsWrapped=true)]
    public class UploadFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ejournal.ixverex.com/", Order=0)]
        public TorteVik.EJournalApplicationWS.operationResponseEJO UploadFileResult;
        
        public UploadFileResponse() {
        }
        
        public UploadFileResponse(TorteVik.EJournalApplicationWS.operationResponseEJO UploadFileResult) {
            this.UploadFileResult = UploadFileResult;
        }
    }
    
}

namespace TorteVik.CUBAApplicationWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://appservices/", ConfigurationName="CUBAApplicationWS.ApplicationServicesSoap")]
    public interface ApplicationServicesSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/CheckBatchExistence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse CheckBatchExistence(string batchNo, string fileName, string userName, string transactionType, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/UploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.UploadFileResponse UploadFile(TorteVik.CUBAApplicationWS.UploadFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/UploadLargeFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse UploadLargeFile(string batchID, string fileName, string fileCost, string uniqueReference, string uploadingStartDate, string fileStatus, string batchNo, string fileType, string serialNumber, string friendlyName, string certificateMail, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/UploadSmallByte", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse UploadSmallByte(byte singleByte, string batchID, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/UploadVeryLargeFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.UploadVeryLargeFileResponse UploadVeryLargeFile(TorteVik.CUBAApplicationWS.UploadVeryLargeFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/StartBatchUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.StartUploadIO StartBatchUpload(string fileName, string userAccount, string userPWD, string transCode, string cubaVersion, string batNumber, string fileType, string createDate, string uploadStartDate, int noOfRecords, string filingMode, int batStatus, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/FinishBatchUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse FinishBatchUpload(int bat_PKID, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetBatchStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse GetBatchStatus(string batchNumber, int userPKID, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetSingleApplicationStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse GetSingleApplicationStatus(string batchNumber, int userPKID, string fileUniqueNo, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/SSO_UserLoginNEW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.userProfileResult SSO_UserLoginNEW(string userName, string userpassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/CheckCUBAUpdates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.CUBAVersionResponse CheckCUBAUpdates(string currentVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetStatusCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.StatusCodesResponse GetStatusCodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetUserMessagesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.UserMessagesResponse GetUserMessagesList(string serviceKey, string userPKID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/SendUserMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse SendUserMessage(TorteVik.CUBAApplicationWS.UserMessageObject smsObjectInput, string userPKID, string sessionID, string clientIPAddress, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/DeleteUserMessages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.UserMessagesResponse DeleteUserMessages(TorteVik.CUBAApplicationWS.UserMessagesResponse userMessages, string serviceKey, string userPKID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetUsageStas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.UserStatsResponse GetUsageStas(string serviceKey, string userPKID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetServerTimeStamp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetServerTimeStamp();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetServerTimeStampCulture", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetServerTimeStampCulture(string cultInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/VerifyCertificate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse VerifyCertificate(string certSerialNumber, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetClientSentMessagesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.UserMessagesResponse GetClientSentMessagesList(string serviceKey, string userPKID, string userPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetOfficialDateTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetOfficialDateTime(string dateTimeString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetPriorityValidityPeriod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetPriorityValidityPeriod(string serviceKey, int domainID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/ValidateApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.RenewalValidationResponse ValidateApplication(string userName, string userPassword, string transactionType, string applicationNumber, string applicationDomain, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/AddErrorLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse AddErrorLog(string userName, string userPassword, string errorCode, string errorDescription, string sourceSystem, string sourceClassName, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetRenewalTrademarkObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PublicTradeMarkObject GetRenewalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetRenewalPatentObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PublicPatentObject GetRenewalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetRenewalDesignObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PublicDesignsObject GetRenewalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetRegistrationDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse GetRegistrationDate(string applicationNumber, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/CheckDivisionalPatentExistence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.operationResponse CheckDivisionalPatentExistence(string applicationNumber, string userName, string mainType, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetPatentRenewalFeesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetPatentRenewalFeesList(string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetPatentRenewalFeesObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetPatentRenewalFeesObject(string applicationNumber, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetPatentRenewalPaymentObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetPatentRenewalPaymentObject(int ptIDPatent, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetIDPatentFromApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PublicTinyPatentObject GetIDPatentFromApplication(string applicationNumber, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetDesignRenewalFeesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetDesignRenewalFeesList(string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetDesignRenewalFeesObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetDesignRenewalFeesObject(string applicationNumber, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetDesignRenewalPaymentObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetDesignRenewalPaymentObject(int dsIDDesign, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/GetIDDesignFromApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.PublicTinyDesignObject GetIDDesignFromApplication(string applicationNumber, string serviceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://appservices/TransactionValidateApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorteVik.CUBAApplicationWS.TransactionValidationResponse TransactionValidateApplication(string userName, string userPassword, string transactionType, string applicationNumber, string applicationDomain, string serviceKey);
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class UserMessageObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string messagePKIDField;
        
        private string messageDateField;
        
        private string messageFromField;
        
        private string applicationNumberField;
        
        private string messageDescriptionField;
        
        private string clientReferenceField;
        
        private string ipDomainField;
        
        private string messageResponseField;
        
        private string messageStatusField;
        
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class UserMessagesResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private UserMessageObject[] userMessageListField;
        
        private string messageCountField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public UserMessageObject[] userMessageList {
            get {
                return this.userMessageListField;
            }
            set {
                this.userMessageListField = value;
                this.RaisePropertyChanged("userMessageList");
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class UserStatsObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string domainNameField;
        
        private string recordCountField;
        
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class UserStatsResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private UserStatsObject[] userStatsListField;
        
        private string recordCountField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public UserStatsObject[] userStatsList {
            get {
                return this.userStatsListField;
            }
            set {
                this.userStatsListField = value;
                this.RaisePropertyChanged("userStatsList");
            }
        }
        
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class RenewalValidationResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string applicationNumberField;
        
        private string applicationPKIDField;
        
        private string expiryDateField;
        
        private string statusField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PublicTradeMarkObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string applicationNumberField;
        
        private string denominationField;
        
        private string tmClassField;
        
        private bool displayDeviceField;
        
        private PublicApplicantObject[] applicantsField;
        
        private DrawingObject drawingField;
        
        private string expiryDateField;
        
        private string legalStatusField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string tmClass {
            get {
                return this.tmClassField;
            }
            set {
                this.tmClassField = value;
                this.RaisePropertyChanged("tmClass");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool displayDevice {
            get {
                return this.displayDeviceField;
            }
            set {
                this.displayDeviceField = value;
                this.RaisePropertyChanged("displayDevice");
            }
        }
        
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
        public string expiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
                this.RaisePropertyChanged("expiryDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string legalStatus {
            get {
                return this.legalStatusField;
            }
            set {
                this.legalStatusField = value;
                this.RaisePropertyChanged("legalStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class DrawingObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string drawingViewDescriptionField;
        
        private string drawingURLField;
        
        private string drawingWidthField;
        
        private string drawingHeightField;
        
        private string extenstionField;
        
        private byte[] imageDataArrayField;
        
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class PublicPatentObject : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string patentTitleField;
        
        private PublicApplicantObject[] applicantsField;
        
        private PublicApplicantObject addressForServiceField;
        
        private string legalStatusField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string patentTitle {
            get {
                return this.patentTitleField;
            }
            set {
                this.patentTitleField = value;
                this.RaisePropertyChanged("patentTitle");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public PublicApplicantObject[] applicants {
            get {
                return this.applicantsField;
            }
            set {
                this.applicantsField = value;
                this.RaisePropertyChanged("applicants");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PublicApplicantObject addressForService {
            get {
                return this.addressForServiceField;
            }
            set {
                this.addressForServiceField = value;
                this.RaisePropertyChanged("addressForService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string legalStatus {
            get {
                return this.legalStatusField;
            }
            set {
                this.legalStatusField = value;
                this.RaisePropertyChanged("legalStatus");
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
}

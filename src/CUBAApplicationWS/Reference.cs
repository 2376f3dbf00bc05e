namespace TorteVik.CUBAApplicationWS {
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class StatusCodeItem : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string statusCodeField;
        
        private string statusDescriptionField;
        
        private string statusTypeField;
        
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class StatusCodesResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string errorMessageField;
        
        private bool noErrorField;
        
        private StatusCodeItem[] statusCodeListField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public StatusCodeItem[] statusCodeList {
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class CUBAVersionResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string versionPKIDField;
        
        private string versionNumberField;
        
        private string versionDescriptionField;
        
        private string versionStatusField;
        
        private string versionLinkField;
        
        private string versionDateField;
        
        private string errorMessageField;
        
        private bool noErrorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string versionPKID {
            get {
                return this.versionPKIDField;
            }
            set {
                this.versionPKIDField = value;
                this.RaisePropertyChanged("versionPKID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string versionNumber {
            get {
                return this.versionNumberField;
            }
            set {
                this.versionNumberField = value;
                this.RaisePropertyChanged("versionNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string versionDescription {
            get {
                return this.versionDescriptionField;
            }
            set {
                this.versionDescriptionField = value;
                this.RaisePropertyChanged("versionDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string versionStatus {
            get {
                return this.versionStatusField;
            }
            set {
                this.versionStatusField = value;
                this.RaisePropertyChanged("versionStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string versionLink {
            get {
                return this.versionLinkField;
            }
            set {
                this.versionLinkField = value;
                this.RaisePropertyChanged("versionLink");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string versionDate {
            get {
                return this.versionDateField;
            }
            set {
                this.versionDateField = value;
                this.RaisePropertyChanged("versionDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool noError {
            get {
                return this.noErrorField;
            }
            set {
                this.noErrorField = value;
                this.RaisePropertyChanged("noError");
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
    public class UserProfile : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int userPKIDField;
        
        private string agentCodeField;
        
        private string userOrganisationNameField;
        
        private string userNameField;
        
        private string userEmailAccountField;
        
        private string addressForServiceNameField;
        
        private string addressLineField;
        
        private string addressCityField;
        
        private string addressCountryField;
        
        private string addressCodeField;
        
        private string phoneNumberField;
        
        private string faxNumberField;
        
        private string docExField;
        
        private bool isPatentAttorneyField;
        
        private string userPasswordField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int userPKID {
            get {
                return this.userPKIDField;
            }
            set {
                this.userPKIDField = value;
                this.RaisePropertyChanged("userPKID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string agentCode {
            get {
                return this.agentCodeField;
            }
            set {
                this.agentCodeField = value;
                this.RaisePropertyChanged("agentCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string userOrganisationName {
            get {
                return this.userOrganisationNameField;
            }
            set {
                this.userOrganisationNameField = value;
                this.RaisePropertyChanged("userOrganisationName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
                this.RaisePropertyChanged("userName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string userEmailAccount {
            get {
                return this.userEmailAccountField;
            }
            set {
                this.userEmailAccountField = value;
                this.RaisePropertyChanged("userEmailAccount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string addressForServiceName {
            get {
                return this.addressForServiceNameField;
            }
            set {
                this.addressForServiceNameField = value;
                this.RaisePropertyChanged("addressForServiceName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string addressLine {
            get {
                return this.addressLineField;
            }
            set {
                this.addressLineField = value;
                this.RaisePropertyChanged("addressLine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string addressCity {
            get {
                return this.addressCityField;
            }
            set {
                this.addressCityField = value;
                this.RaisePropertyChanged("addressCity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string addressCountry {
            get {
                return this.addressCountryField;
            }
            set {
                this.addressCountryField = value;
                this.RaisePropertyChanged("addressCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string addressCode {
            get {
                return this.addressCodeField;
            }
            set {
                this.addressCodeField = value;
                this.RaisePropertyChanged("addressCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
                this.RaisePropertyChanged("phoneNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string faxNumber {
            get {
                return this.faxNumberField;
            }
            set {
                this.faxNumberField = value;
                this.RaisePropertyChanged("faxNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string docEx {
            get {
                return this.docExField;
            }
            set {
                this.docExField = value;
                this.RaisePropertyChanged("docEx");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool isPatentAttorney {
            get {
                return this.isPatentAttorneyField;
            }
            set {
                this.isPatentAttorneyField = value;
                this.RaisePropertyChanged("isPatentAttorney");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
                this.RaisePropertyChanged("userPassword");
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
    public class userProfileResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private UserProfile userProfileField;
        
        private bool noErrorField;
        
        private string errorMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public UserProfile userProfile {
            get {
                return this.userProfileField;
            }
            set {
                this.userProfileField = value;
                this.RaisePropertyChanged("userProfile");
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://appservices/")]
    public class StartUploadIO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string batchPKIDField;
        
        private string errorMessageField;
        
        private bool noErrorField;
        
        private bool retryFileField;
        
        private object[] startUploadResultField;
        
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
        public bool retryFile {
            get {
                return this.retryFileField;
            }
            set {
                this.retryFileField = value;
                this.RaisePropertyChanged("retryFile");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public object[] StartUploadResult {
            get {
                return this.startUploadResultField;
            }
            set {
                this.startUploadResultField = value;
                this.RaisePropertyChanged("StartUploadResult");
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
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFile", WrapperNamespace="http://appservices/", IsWrapped=true)]
    public class UploadFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] f;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=1)]
        public string batchID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=2)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=3)]
        public string fileCost;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=4)]
        public string uniqueReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=5)]
        public string uploadingStartDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=6)]
        public string fileStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=7)]
        public string batchNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=8)]
        public string fileType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=9)]
        public string serialNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=10)]
        public string friendlyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=11)]
        public string certificateMail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=12)]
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
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFileResponse", WrapperNamespace="http://appservices/", IsWrapped=true)]
    public class UploadFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=0)]
        public TorteVik.CUBAApplicationWS.operationResponse UploadFileResult;
        
        public UploadFileResponse() {
        }
        
        public UploadFileResponse(TorteVik.CUBAApplicationWS.operationResponse UploadFileResult) {
            this.UploadFileResult = UploadFileResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadVeryLargeFile", WrapperNamespace="http://appservices/", IsWrapped=true)]
    public class UploadVeryLargeFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] buffer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=1)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=2)]
        public long Offset;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=3)]
        public string serviceKey;
        
        public UploadVeryLargeFileRequest() {
        }
        
        public UploadVeryLargeFileRequest(byte[] buffer, string fileName, long Offset, string serviceKey) {
            this.buffer = buffer;
            this.fileName = fileName;
            this.Offset = Offset;
            this.serviceKey = serviceKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadVeryLargeFileResponse", WrapperNamespace="http://appservices/", IsWrapped=true)]
    public class UploadVeryLargeFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://appservices/", Order=0)]
        public TorteVik.CUBAApplicationWS.operationResponse UploadVeryLargeFileResult;
        
        public UploadVeryLargeFileResponse() {
        }
        
        public UploadVeryLargeFileResponse(TorteVik.CUBAApplicationWS.operationResponse UploadVeryLargeFileResult) {
            this.UploadVeryLargeFileResult = UploadVeryLargeFileResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ApplicationServicesSoapChannel : TorteVik.CUBAApplicationWS.ApplicationServicesSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ApplicationServicesSoapClient : System.ServiceModel.ClientBase<TorteVik.CUBAApplicationWS.ApplicationServicesSoap>, TorteVik.CUBAApplicationWS.ApplicationServicesSoap {
        
        public ApplicationServicesSoapClient() {
        }
        
        public ApplicationServicesSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ApplicationServicesSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApplicationServicesSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApplicationServicesSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse CheckBatchExistence(string batchNo, string fileName, string userName, string transactionType, string serviceKey) {
            return base.Channel.CheckBatchExistence(batchNo, fileName, userName, transactionType, serviceKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TorteVik.CUBAApplicationWS.UploadFileResponse TorteVik.CUBAApplicationWS.ApplicationServicesSoap.UploadFile(TorteVik.CUBAApplicationWS.UploadFileRequest request) {
            return base.Channel.UploadFile(request);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse UploadFile(byte[] f, string batchID, string fileName, string fileCost, string uniqueReference, string uploadingStartDate, string fileStatus, string batchNo, string fileType, string serialNumber, string friendlyName, string certificateMail, string serviceKey) {
            TorteVik.CUBAApplicationWS.UploadFileRequest inValue = new TorteVik.CUBAApplicationWS.UploadFileRequest();
            inValue.f = f;
            inValue.batchID = batchID;
            inValue.fileName = fileName;
            inValue.fileCost = fileCost;
            inValue.uniqueReference = uniqueReference;
            inValue.uploadingStartDate = uploadingStartDate;
            inValue.fileStatus = fileStatus;
            inValue.batchNo = batchNo;
            inValue.fileType = fileType;
            inValue.serialNumber = serialNumber;
            inValue.friendlyName = friendlyName;
            inValue.certificateMail = certificateMail;
            inValue.serviceKey = serviceKey;
            TorteVik.CUBAApplicationWS.UploadFileResponse retVal = ((TorteVik.CUBAApplicationWS.ApplicationServicesSoap)(this)).UploadFile(inValue);
            return retVal.UploadFileResult;
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse UploadLargeFile(string batchID, string fileName, string fileCost, string uniqueReference, string uploadingStartDate, string fileStatus, string batchNo, string fileType, string serialNumber, string friendlyName, string certificateMail, string serviceKey) {
            return base.Channel.UploadLargeFile(batchID, fileName, fileCost, uniqueReference, uploadingStartDate, fileStatus, batchNo, fileType, serialNumber, friendlyName, certificateMail, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse UploadSmallByte(byte singleByte, string batchID, string serviceKey) {
            return base.Channel.UploadSmallByte(singleByte, batchID, serviceKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TorteVik.CUBAApplicationWS.UploadVeryLargeFileResponse TorteVik.CUBAApplicationWS.ApplicationServicesSoap.UploadVeryLargeFile(TorteVik.CUBAApplicationWS.UploadVeryLargeFileRequest request) {
            return base.Channel.UploadVeryLargeFile(request);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse UploadVeryLargeFile(byte[] buffer, string fileName, long Offset, string serviceKey) {
            TorteVik.CUBAApplicationWS.UploadVeryLargeFileRequest inValue = new TorteVik.CUBAApplicationWS.UploadVeryLargeFileRequest();
            inValue.buffer = buffer;
            inValue.fileName = fileName;
            inValue.Offset = Offset;
            inValue.serviceKey = serviceKey;
            TorteVik.CUBAApplicationWS.UploadVeryLargeFileResponse retVal = ((TorteVik.CUBAApplicationWS.ApplicationServicesSoap)(this)).UploadVeryLargeFile(inValue);
            return retVal.UploadVeryLargeFileResult;
        }
        
        public TorteVik.CUBAApplicationWS.StartUploadIO StartBatchUpload(string fileName, string userAccount, string userPWD, string transCode, string cubaVersion, string batNumber, string fileType, string createDate, string uploadStartDate, int noOfRecords, string filingMode, int batStatus, string serviceKey) {
            return base.Channel.StartBatchUpload(fileName, userAccount, userPWD, transCode, cubaVersion, batNumber, fileType, createDate, uploadStartDate, noOfRecords, filingMode, batStatus, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse FinishBatchUpload(int bat_PKID, string serviceKey) {
            return base.Channel.FinishBatchUpload(bat_PKID, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse GetBatchStatus(string batchNumber, int userPKID, string serviceKey) {
            return base.Channel.GetBatchStatus(batchNumber, userPKID, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse GetSingleApplicationStatus(string batchNumber, int userPKID, string fileUniqueNo, string serviceKey) {
            return base.Channel.GetSingleApplicationStatus(batchNumber, userPKID, fileUniqueNo, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.userProfileResult SSO_UserLoginNEW(string userName, string userpassword, string serviceKey) {
            return base.Channel.SSO_UserLoginNEW(userName, userpassword, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.CUBAVersionResponse CheckCUBAUpdates(string currentVersion) {
            return base.Channel.CheckCUBAUpdates(currentVersion);
        }
        
        public TorteVik.CUBAApplicationWS.StatusCodesResponse GetStatusCodes() {
            return base.Channel.GetStatusCodes();
        }
        
        public TorteVik.CUBAApplicationWS.UserMessagesResponse GetUserMessagesList(string serviceKey, string userPKID) {
            return base.Channel.GetUserMessagesList(serviceKey, userPKID);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse SendUserMessage(TorteVik.CUBAApplicationWS.UserMessageObject smsObjectInput, string userPKID, string sessionID, string clientIPAddress, string serviceKey) {
            return base.Channel.SendUserMessage(smsObjectInput, userPKID, sessionID, clientIPAddress, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.UserMessagesResponse DeleteUserMessages(TorteVik.CUBAApplicationWS.UserMessagesResponse userMessages, string serviceKey, string userPKID) {
            return base.Channel.DeleteUserMessages(userMessages, serviceKey, userPKID);
        }
        
        public TorteVik.CUBAApplicationWS.UserStatsResponse GetUsageStas(string serviceKey, string userPKID) {
            return base.Channel.GetUsageStas(serviceKey, userPKID);
        }
        
        public string GetServerTimeStamp() {
            return base.Channel.GetServerTimeStamp();
        }
        
        public string GetServerTimeStampCulture(string cultInfo) {
            return base.Channel.GetServerTimeStampCulture(cultInfo);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse VerifyCertificate(string certSerialNumber, string serviceKey) {
            return base.Channel.VerifyCertificate(certSerialNumber, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.UserMessagesResponse GetClientSentMessagesList(string serviceKey, string userPKID, string userPassword) {
            return base.Channel.GetClientSentMessagesList(serviceKey, userPKID, userPassword);
        }
        
        public string GetOfficialDateTime(string dateTimeString) {
            return base.Channel.GetOfficialDateTime(dateTimeString);
        }
        
        public int GetPriorityValidityPeriod(string serviceKey, int domainID) {
            return base.Channel.GetPriorityValidityPeriod(serviceKey, domainID);
        }
        
        public TorteVik.CUBAApplicationWS.RenewalValidationResponse ValidateApplication(string userName, string userPassword, string transactionType, string applicationNumber, string applicationDomain, string serviceKey) {
            return base.Channel.ValidateApplication(userName, userPassword, transactionType, applicationNumber, applicationDomain, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse AddErrorLog(string userName, string userPassword, string errorCode, string errorDescription, string sourceSystem, string sourceClassName, string serviceKey) {
            return base.Channel.AddErrorLog(userName, userPassword, errorCode, errorDescription, sourceSystem, sourceClassName, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PublicTradeMarkObject GetRenewalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetRenewalTrademarkObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PublicPatentObject GetRenewalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetRenewalPatentObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PublicDesignsObject GetRenewalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetRenewalDesignObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse GetRegistrationDate(string applicationNumber, string serviceKey) {
            return base.Channel.GetRegistrationDate(applicationNumber, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.operationResponse CheckDivisionalPatentExistence(string applicationNumber, string userName, string mainType, string serviceKey) {
            return base.Channel.CheckDivisionalPatentExistence(applicationNumber, userName, mainType, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetPatentRenewalFeesList(string serviceKey) {
            return base.Channel.GetPatentRenewalFeesList(serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetPatentRenewalFeesObject(string applicationNumber, string serviceKey) {
            return base.Channel.GetPatentRenewalFeesObject(applicationNumber, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetPatentRenewalPaymentObject(int ptIDPatent, string serviceKey) {
            return base.Channel.GetPatentRenewalPaymentObject(ptIDPatent, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PublicTinyPatentObject GetIDPatentFromApplication(string applicationNumber, string serviceKey) {
            return base.Channel.GetIDPatentFromApplication(applicationNumber, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetDesignRenewalFeesList(string serviceKey) {
            return base.Channel.GetDesignRenewalFeesList(serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetDesignRenewalFeesObject(string applicationNumber, string serviceKey) {
            return base.Channel.GetDesignRenewalFeesObject(applicationNumber, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PatentRenewalFeeResponse GetDesignRenewalPaymentObject(int dsIDDesign, string serviceKey) {
            return base.Channel.GetDesignRenewalPaymentObject(dsIDDesign, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.PublicTinyDesignObject GetIDDesignFromApplication(string applicationNumber, string serviceKey) {
            return base.Channel.GetIDDesignFromApplication(applicationNumber, serviceKey);
        }
        
        public TorteVik.CUBAApplicationWS.TransactionValidationResponse TransactionValidateApplication(string userName, string userPassword, string transactionType, string applicationNumber, string applicationDomain, string serviceKey) {
            return base.Channel.TransactionValidateApplication(userName, userPassword, transactionType, applicationNumber, applicationDomain, serviceKey);
        }
    }
}

namespace TorteVik.EJournalApplicationWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ApplicationServicesEJOSoapClient : System.ServiceModel.ClientBase<TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoap>, TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoap {
        public ApplicationServicesEJOSoapClient() {
        }
        
        public ApplicationServicesEJOSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ApplicationServicesEJOSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApplicationServicesEJOSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApplicationServicesEJOSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TorteVik.EJournalApplicationWS.operationResponseEJO CheckBatchExistence(string batchNo, string fileName, string userName, string transactionType, string serviceKey) {
            return base.Channel.CheckBatchExistence(batchNo, fileName, userName, transactionType, serviceKey);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TorteVik.EJournalApplicationWS.UploadFileResponse TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoap.UploadFile(TorteVik.EJournalApplicationWS.UploadFileRequest request) {
            return base.Channel.UploadFile(request);
        }
        
        public TorteVik.EJournalApplicationWS.operationResponseEJO UploadFile(byte[] f, string batchID, string fileName, string fileCost, string uniqueReference, string uploadingStartDate, string fileStatus, string batchNo, string fileType, string serialNumber, string friendlyName, string certificateMail, string serviceKey) {
            TorteVik.EJournalApplicationWS.UploadFileRequest inValue = new TorteVik.EJournalApplicationWS.UploadFileRequest();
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
            TorteVik.EJournalApplicationWS.UploadFileResponse retVal = ((TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoap)(this)).UploadFile(inValue);
            return retVal.UploadFileResult;
        }
        
        public TorteVik.EJournalApplicationWS.StartUploadIOEJO StartBatchUpload(string fileName, string userAccount, string userPWD, string transCode, string cubaVersion, string batNumber, string fileType, string createDate, string uploadStartDate, int noOfRecords, string filingMode, int batStatus, string serviceKey) {
            return base.Channel.StartBatchUpload(fileName, userAccount, userPWD, transCode, cubaVersion, batNumber, fileType, createDate, uploadStartDate, noOfRecords, filingMode, batStatus, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.operationResponseEJO FinishBatchUpload(int bat_PKID, string serviceKey) {
            return base.Channel.FinishBatchUpload(bat_PKID, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.operationResponseEJO GetBatchStatus(string batchNumber, int userPKID, string serviceKey) {
            return base.Channel.GetBatchStatus(batchNumber, userPKID, serviceKey);
        }

        public TorteVik.EJournalApplicationWS.operationResponseEJO GetSingleApplicationStatus(string batchNumber, int userPKID, string fileUniqueNo, string serviceKey) {
            return base.Channel.GetSingleApplicationStatus(batchNumber, userPKID, fileUniqueNo, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.StatusCodesResponseEJO GetStatusCodes() {
            return base.Channel.GetStatusCodes();
        }
        
        public TorteVik.EJournalApplicationWS.UserStatsResponseEJO GetUsageStas(string serviceKey, string userPKID) {
            return base.Channel.GetUsageStas(serviceKey, userPKID);
        }
        
        public string GetServerTimeStamp() {
            return base.Channel.GetServerTimeStamp();
        }
        
        public string GetServerTimeStampCulture(string cultInfo) {
            return base.Channel.GetServerTimeStampCulture(cultInfo);
        }
        
        public TorteVik.EJournalApplicationWS.operationResponseEJO VerifyCertificate(string certSerialNumber, string serviceKey) {
            return base.Channel.VerifyCertificate(certSerialNumber, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.UserMessagesResponseEJO GetClientSentMessagesList(string serviceKey, string userPKID, string userPassword) {
            return base.Channel.GetClientSentMessagesList(serviceKey, userPKID, userPassword);
        }
        
        public TorteVik.EJournalApplicationWS.PublicTradeMarkObject GetRenewalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetRenewalTrademarkObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.PublicPatentObject GetRenewalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetRenewalPatentObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.PublicDesignsObject GetRenewalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetRenewalDesignObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.PublicTradeMarkObject GetJournalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetJournalTrademarkObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.PublicPatentObject GetJournalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetJournalPatentObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.PublicDesignsObject GetJournalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetJournalDesignObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.PublicCopyrightObject GetJournalCopyrightObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) {
            return base.Channel.GetJournalCopyrightObject(applicationNumber, userName, hashedPassword, serviceKey);
        }
        
        public bool ValidateLegalJournalStatus(string applicationNumber, string domainID, string serviceKey) {
            return base.Channel.ValidateLegalJournalStatus(applicationNumber, domainID, serviceKey);
        }
        
        public TorteVik.EJournalApplicationWS.PublicJournalObject GetCurrentJournalDetails(string serviceKey) {
            return base.Channel.GetCurrentJournalDetails(serviceKey);
        }
    }

}

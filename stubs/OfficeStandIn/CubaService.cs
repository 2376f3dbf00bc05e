// The stand-in's ApplicationServices.asmx (e-filing): each operation answers from the state folder (Office).
using System;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using TorteVik.CUBAApplicationWS;

namespace OfficeStandIn
{
    class CubaService : ApplicationServicesSoap
    {
        const string Service = "CUBA";

        static string A(XElement e, string name) { return Office.A(e, name); }

        static operationResponse Ok(string value) { return new operationResponse { noError = true, stringValue = value, errorMessage = "" }; }

        static operationResponse Fail(string message) { return new operationResponse { noError = false, stringValue = "", errorMessage = message }; }

        /// <summary>
        /// Every operation that throws this fault is part of the ApplicationServicesSoap contract,
        /// which a real service answers. In this stub, any call to one of them fails.
        /// </summary>
        internal static Exception NotCalled(string operation)
        {
            return new FaultException(operation + " is not provided by the stand-in: the program does not call it.");
        }

        public userProfileResult SSO_UserLoginNEW(string userName, string userpassword, string serviceKey)
        {
            var user = Office.UserByName(userName);
            if (user == null || A(user, "md5") != userpassword)
                return new userProfileResult { noError = false, errorMessage = "Invalid user name or password." };
            return new userProfileResult
            {
                noError = true,
                errorMessage = "",
                userProfile = new UserProfile
                {
                    userPKID = int.Parse(A(user, "userPKID")),
                    userName = userName,
                    agentCode = A(user, "agentCode"),
                    userEmailAccount = A(user, "email"),
                    userOrganisationName = A(user, "organisation")
                }
            };
        }

        public CUBAVersionResponse CheckCUBAUpdates(string currentVersion)
        {
            var version = Office.Settings().Element("clientVersion");
            return new CUBAVersionResponse
            {
                noError = true,
                errorMessage = "",
                versionNumber = A(version, "number"),
                versionLink = A(version, "link"),
                versionDescription = A(version, "description"),
                versionDate = A(version, "date")
            };
        }

        public operationResponse AddErrorLog(string userName, string userPassword, string errorCode, string errorDescription, string sourceSystem, string sourceClassName, string serviceKey)
        {
            Office.AddError(userName, errorCode, errorDescription, sourceSystem, sourceClassName);
            return Ok("");
        }

        public string GetServerTimeStamp()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public string GetServerTimeStampCulture(string cultInfo)
        {
            return DateTime.Now.ToString(CultureInfo.GetCultureInfo(cultInfo ?? ""));
        }

        public string GetOfficialDateTime(string dateTimeString)
        {
            return DateTime.Parse(dateTimeString, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public operationResponse VerifyCertificate(string certSerialNumber, string serviceKey)
        {
            var revoked = Office.RevokedCertificate(certSerialNumber);
            return revoked == null ? Ok("") : new operationResponse { noError = false, stringValue = A(revoked, "date"), errorMessage = A(revoked, "reason") };
        }

        public int GetPriorityValidityPeriod(string serviceKey, int domainID)
        {
            var period = Office.Settings().Elements("priorityPeriod").FirstOrDefault(p => A(p, "domain") == domainID.ToString());
            if (period == null) throw new FaultException("No priority period for domain " + domainID + ".");
            return int.Parse(A(period, "days"));
        }

        // Batches
        public operationResponse CheckBatchExistence(string batchNo, string fileName, string userName, string transactionType, string serviceKey)
        {
            return Ok(Office.Batches(Service, userName, batchNo).Count(b => A(b, "status") != "1").ToString());
        }

        public StartUploadIO StartBatchUpload(string fileName, string userAccount, string userPWD, string transCode, string cubaVersion, string batNumber, string fileType, string createDate, string uploadStartDate, int noOfRecords, string filingMode, int batStatus, string serviceKey)
        {
            string refused = RefusedBatch(userAccount, userPWD);
            if (refused != null) return new StartUploadIO { noError = false, retryFile = false, BatchPKID = "", ErrorMessage = refused };
            string pkid = Office.StartBatch(NewBatch(Service, fileName, userAccount, transCode, cubaVersion, batNumber, fileType, createDate, uploadStartDate, noOfRecords, filingMode));
            return new StartUploadIO { noError = true, retryFile = false, BatchPKID = pkid, ErrorMessage = "" };
        }

        internal static string RefusedBatch(string userPKID, string md5)
        {
            var user = Office.UserById(userPKID);
            return user == null || A(user, "md5") != md5 ? "Unknown user or wrong password." : null;
        }

        internal static XElement NewBatch(string service, string fileName, string userPKID, string transCode, string version, string batchNumber, string fileType, string createDate, string uploadStartDate, int noOfRecords, string filingMode)
        {
            return new XElement("batch", new XAttribute("service", service), new XAttribute("batchNumber", batchNumber ?? ""), new XAttribute("userPKID", userPKID ?? ""),
                new XAttribute("fileName", fileName ?? ""), new XAttribute("fileType", fileType ?? ""), new XAttribute("transCode", transCode ?? ""),
                new XAttribute("clientVersion", version ?? ""), new XAttribute("createDate", createDate ?? ""), new XAttribute("uploadStartDate", uploadStartDate ?? ""),
                new XAttribute("noOfRecords", noOfRecords), new XAttribute("filingMode", filingMode ?? ""));
        }

        internal static XElement NewFile(string fileName, string fileCost, string uniqueReference, string uploadingStartDate, string fileStatus, string fileType, string serialNumber, string friendlyName, string certificateMail)
        {
            return new XElement("file", new XAttribute("name", fileName ?? ""), new XAttribute("uniqueReference", uniqueReference ?? ""), new XAttribute("cost", fileCost ?? ""),
                new XAttribute("uploadDate", uploadingStartDate ?? ""), new XAttribute("fileStatus", fileStatus ?? ""), new XAttribute("fileType", fileType ?? ""),
                new XAttribute("serialNumber", serialNumber ?? ""), new XAttribute("friendlyName", friendlyName ?? ""), new XAttribute("certificateMail", certificateMail ?? ""));
        }

        public UploadFileResponse UploadFile(UploadFileRequest r)
        {
            string error = Office.AddFile(Service, r.batchID, r.f, NewFile(r.fileName, r.fileCost, r.uniqueReference, r.uploadingStartDate, r.fileStatus, r.fileType, r.serialNumber, r.friendlyName, r.certificateMail));
            return new UploadFileResponse(error == null ? Ok("") : Fail(error));
        }

        public operationResponse FinishBatchUpload(int bat_PKID, string serviceKey)
        {
            string error = Office.FinishBatch(Service, bat_PKID);
            return error == null ? Ok("") : Fail(error);
        }

        public operationResponse GetBatchStatus(string batchNumber, int userPKID, string serviceKey)
        {
            // The main window asks this service for the status of its e-journal batches too.
            var batch = Office.Batches(null, userPKID.ToString(), batchNumber).LastOrDefault();
            return batch == null ? Fail("Batch " + batchNumber + " was not found.") : Ok(A(batch, "status"));
        }

        // Renewals, late lodgements and e-journal advertisements name a right of the register: the client asks for them by the application number their record holds.
        static readonly string[] ByApplicationNumber = { "TM5", "P10", "P05", "D10", "D05", "TMA" };

        /// <summary>The number the client asks for a file by: the application number in the file it was sent for the types above, else the unique reference that came with it.</summary>
        static string ClientNumber(XElement batch, XElement file)
        {
            if (!ByApplicationNumber.Contains(A(file, "fileType"))) return A(file, "uniqueReference");
            var number = Office.SentFile(A(batch, "pkid"), A(file, "name")).Descendants().FirstOrDefault(e => e.Name.LocalName.ToLowerInvariant() == "applicationnumber");
            return number == null ? "" : number.Value.Trim();
        }

        /// <summary>The application number given to the file the client names (see ClientNumber), "12" while it has none. The batch view asks this service for its e-journal rows too.</summary>
        public operationResponse GetSingleApplicationStatus(string batchNumber, int userPKID, string fileUniqueNo, string serviceKey)
        {
            var file = Office.Batches(null, userPKID.ToString(), batchNumber).Reverse().SelectMany(b => b.Elements("file").Where(f => ClientNumber(b, f) == fileUniqueNo)).FirstOrDefault();
            if (file == null) return Fail("Application " + fileUniqueNo + " of batch " + batchNumber + " was not found.");
            return Ok(A(file, "applicationNumber") != "" ? A(file, "applicationNumber") : "12");
        }

        public UserStatsResponse GetUsageStas(string serviceKey, string userPKID)
        {
            var stats = Office.Batches(Service, userPKID, null).Where(b => A(b, "status") != "1").SelectMany(b => b.Elements("file"))
                .GroupBy(f => Domain(A(f, "fileType"))).Select(g => new UserStatsObject { domainName = g.Key, recordCount = g.Count().ToString() }).ToArray();
            return new UserStatsResponse { noError = true, errorMessage = "", userStatsList = stats, recordCount = stats.Sum(s => int.Parse(s.recordCount)).ToString() };
        }

        static string Domain(string fileType)
        {
            switch (fileType.Length > 0 ? fileType[0] : ' ')
            {
                case 'T': return "Trade marks";
                case 'P': return "Patents";
                case 'D': return "Designs";
                case 'R': return "Copyright";
                default: return fileType;
            }
        }

        public StatusCodesResponse GetStatusCodes()
        {
            return new StatusCodesResponse
            {
                noError = true,
                errorMessage = "",
                statusCodeList = Office.StatusCodes().Select(s => new StatusCodeItem { statusCode = A(s, "code"), statusDescription = A(s, "description"), statusType = A(s, "type") }).ToArray()
            };
        }

        // Messages
        static UserMessagesResponse MessageList(XElement[] messages)
        {
            return new UserMessagesResponse
            {
                noError = true,
                errorMessage = "",
                messageCount = messages.Length.ToString(),
                userMessageList = messages.Select(m => new UserMessageObject
                {
                    messagePKID = A(m, "pkid"), messageDate = A(m, "date"), messageFrom = A(m, "from"), applicationNumber = A(m, "applicationNumber"),
                    clientReference = A(m, "clientReference"), ipDomain = A(m, "ipDomain"), messageStatus = A(m, "status"),
                    messageResponse = A(m, "response"), messageDescription = m.Value
                }).ToArray()
            };
        }

        public UserMessagesResponse GetUserMessagesList(string serviceKey, string userPKID)
        {
            return MessageList(Office.Messages("to", userPKID));
        }

        public UserMessagesResponse GetClientSentMessagesList(string serviceKey, string userPKID, string userPassword)
        {
            return MessageList(Office.Messages("from", userPKID));
        }

        public operationResponse SendUserMessage(UserMessageObject m, string userPKID, string sessionID, string clientIPAddress, string serviceKey)
        {
            if (m == null || string.IsNullOrEmpty(m.messageDescription)) return Fail("The message is empty.");
            return Ok(Office.AddMessage(new XElement("message", new XAttribute("from", userPKID ?? ""), new XAttribute("to", "office"),
                new XAttribute("applicationNumber", m.applicationNumber ?? ""), new XAttribute("clientReference", m.clientReference ?? ""),
                new XAttribute("ipDomain", m.ipDomain ?? ""), new XAttribute("status", "Sent"), m.messageDescription)));
        }

        public UserMessagesResponse DeleteUserMessages(UserMessagesResponse userMessages, string serviceKey, string userPKID)
        {
            Office.DeleteMessages(userPKID, (userMessages?.userMessageList ?? new UserMessageObject[0]).Select(m => m.messagePKID).ToArray());
            return MessageList(Office.Messages("to", userPKID));
        }

        // The register
        public RenewalValidationResponse ValidateApplication(string userName, string userPassword, string transactionType, string applicationNumber, string applicationDomain, string serviceKey)
        {
            var right = Office.Right(Office.Kind(applicationDomain), applicationNumber);
            return new RenewalValidationResponse
            {
                noError = true,
                applicationNumber = applicationNumber,
                applicationPKID = A(right, "id"),
                status = A(right, "status"),
                expiryDate = A(right, "expiry"),
                errorMessage = right == null ? NotRegistered(applicationNumber) : ""
            };
        }

        public TransactionValidationResponse TransactionValidateApplication(string userName, string userPassword, string transactionType, string applicationNumber, string applicationDomain, string serviceKey)
        {
            var right = Office.Right(Office.Kind(applicationDomain), applicationNumber);
            return new TransactionValidationResponse
            {
                noError = true,
                applicationPKID = A(right, "id"),
                applicationDate = A(right, "applicationDate"),
                status = A(right, "status"),
                expiryDate = A(right, "expiry"),
                errorMessage = right == null ? NotRegistered(applicationNumber) : ""
            };
        }

        static string NotRegistered(string applicationNumber)
        {
            return "Application number " + applicationNumber + " is not in the register.";
        }

        static PublicApplicantObject Person(XElement e)
        {
            return e == null ? null : new PublicApplicantObject
            {
                name = A(e, "name"), address = A(e, "address"), town = A(e, "town"), countryCode = A(e, "countryCode"),
                zipCode = A(e, "zipCode"), phone = A(e, "phone"), fax = A(e, "fax"), email = A(e, "email")
            };
        }

        static DrawingObject Drawing(XElement e)
        {
            return e == null ? null : new DrawingObject
            {
                drawingViewDescription = A(e, "description"), drawingURL = A(e, "file"), drawingWidth = A(e, "width"),
                drawingHeight = A(e, "height"), extenstion = System.IO.Path.GetExtension(A(e, "file")), imageDataArray = Office.DrawingBytes(e)
            };
        }

        public PublicTradeMarkObject GetRenewalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey)
        {
            var tm = Office.Right("trademark", applicationNumber);
            if (tm == null) return new PublicTradeMarkObject { noError = false, errorMessage = NotRegistered(applicationNumber) };
            return new PublicTradeMarkObject
            {
                noError = true, errorMessage = "", applicationNumber = A(tm, "number"), denomination = A(tm, "denomination"), tmClass = A(tm, "class"),
                displayDevice = A(tm, "displayDevice") == "true", applicants = tm.Elements("applicant").Select(Person).ToArray(),
                drawing = Drawing(tm.Element("drawing")), expiryDate = A(tm, "expiry"), legalStatus = A(tm, "status")
            };
        }

        public PublicPatentObject GetRenewalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey)
        {
            var pt = Office.Right("patent", applicationNumber);
            if (pt == null) return new PublicPatentObject { noError = false, errorMessage = NotRegistered(applicationNumber) };
            return new PublicPatentObject
            {
                noError = true, errorMessage = "", patentTitle = A(pt, "title"), applicants = pt.Elements("applicant").Select(Person).ToArray(),
                addressForService = Person(pt.Element("addressForService")), legalStatus = A(pt, "status")
            };
        }

        public PublicDesignsObject GetRenewalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey)
        {
            var ds = Office.Right("design", applicationNumber);
            if (ds == null) return new PublicDesignsObject { noError = false, errorMessage = NotRegistered(applicationNumber) };
            return new PublicDesignsObject
            {
                noError = true, errorMessage = "", applicationNo = A(ds, "number"), article = A(ds, "article"), DSclass = A(ds, "class"),
                applicants = ds.Elements("applicant").Select(Person).ToArray(), addressForService = Person(ds.Element("addressForService")),
                priority = ds.Elements("priority").Select(p => new PublicPriorityObject { priorityNo = A(p, "number"), priorityCountry = A(p, "country"), priorityDate = A(p, "date"), priorityType = A(p, "type"), priorityRestrictions = A(p, "restrictions") }).ToArray(),
                drawing = Drawing(ds.Element("drawing")), applicationDate = A(ds, "applicationDate"), acceptanceDate = A(ds, "acceptanceDate"),
                defStatement = A(ds, "definitiveStatement"), legalStatus = A(ds, "status")
            };
        }

        public operationResponse GetRegistrationDate(string applicationNumber, string serviceKey)
        {
            var right = Office.Right(null, applicationNumber);
            return right == null ? Fail(NotRegistered(applicationNumber)) : Ok(A(right, "registrationDate"));
        }

        /// <summary>"" when the patent named as main patent (A) or as base of a fresh application (F) is in the register.</summary>
        public operationResponse CheckDivisionalPatentExistence(string applicationNumber, string userName, string mainType, string serviceKey)
        {
            if (Office.Right("patent", applicationNumber) != null) return Ok("");
            return Ok((mainType == "A" ? "The main patent " : "The patent application ") + applicationNumber + " named for this application is not in the register.");
        }

        static PatentRenewalFeeResponse FeeList(XElement[] fees, bool noError, string error)
        {
            return new PatentRenewalFeeResponse
            {
                noError = noError,
                errorMessage = error,
                messageCount = fees.Length.ToString(),
                renewalFeeList = fees.Select(f => new PatentRenewalFeeObject
                {
                    renewalYear = A(f, "year"), renewalAmount = A(f, "amount"), renewalDescription = A(f, "description"),
                    renewalReceipt = A(f, "receipt"), renewalDate = A(f, "date")
                }).ToArray()
            };
        }

        static PatentRenewalFeeResponse Payments(string kind, int id)
        {
            var right = Office.RightById(kind, id);
            return right == null ? FeeList(new XElement[0], false, "No " + kind + " with id " + id + ".") : FeeList(right.Elements("payment").ToArray(), true, "");
        }

        public PatentRenewalFeeResponse GetPatentRenewalFeesList(string serviceKey) { return FeeList(Office.Fees("patent"), true, ""); }

        public PatentRenewalFeeResponse GetDesignRenewalFeesList(string serviceKey) { return FeeList(Office.Fees("design"), true, ""); }

        public PatentRenewalFeeResponse GetPatentRenewalPaymentObject(int ptIDPatent, string serviceKey) { return Payments("patent", ptIDPatent); }

        public PatentRenewalFeeResponse GetDesignRenewalPaymentObject(int dsIDDesign, string serviceKey) { return Payments("design", dsIDDesign); }

        public PublicTinyPatentObject GetIDPatentFromApplication(string applicationNumber, string serviceKey)
        {
            var pt = Office.Right("patent", applicationNumber);
            return new PublicTinyPatentObject
            {
                noError = pt != null, errorMessage = pt == null ? NotRegistered(applicationNumber) : "", idPatent = A(pt, "id"), idProc = A(pt, "procedure"),
                tyPatent = A(pt, "type"), tyAppli = A(pt, "applicationType"), patentTitle = A(pt, "title"), legalStatus = A(pt, "status")
            };
        }

        public PublicTinyDesignObject GetIDDesignFromApplication(string applicationNumber, string serviceKey)
        {
            var ds = Office.Right("design", applicationNumber);
            return new PublicTinyDesignObject
            {
                noError = ds != null, errorMessage = ds == null ? NotRegistered(applicationNumber) : "", idDesign = A(ds, "id"), idProc = A(ds, "procedure"),
                tyDesign = A(ds, "type"), tyAppli = A(ds, "applicationType"), designArticle = A(ds, "article"), legalStatus = A(ds, "status")
            };
        }

        // Operations of the contract that no caller in src/ uses.
        public operationResponse UploadLargeFile(string batchID, string fileName, string fileCost, string uniqueReference, string uploadingStartDate, string fileStatus, string batchNo, string fileType, string serialNumber, string friendlyName, string certificateMail, string serviceKey) { throw NotCalled("UploadLargeFile"); }

        public operationResponse UploadSmallByte(byte singleByte, string batchID, string serviceKey) { throw NotCalled("UploadSmallByte"); }

        public UploadVeryLargeFileResponse UploadVeryLargeFile(UploadVeryLargeFileRequest request) { throw NotCalled("UploadVeryLargeFile"); }

        public PatentRenewalFeeResponse GetPatentRenewalFeesObject(string applicationNumber, string serviceKey) { throw NotCalled("GetPatentRenewalFeesObject"); }

        public PatentRenewalFeeResponse GetDesignRenewalFeesObject(string applicationNumber, string serviceKey) { throw NotCalled("GetDesignRenewalFeesObject"); }
    }
}

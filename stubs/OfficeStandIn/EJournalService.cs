// The stand-in's ApplicationServicesEJO.asmx (e-journal): each operation answers from the state folder (Office).
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using TorteVik.EJournalApplicationWS;

namespace OfficeStandIn
{
    class EJournalService : ApplicationServicesEJOSoap
    {
        const string Service = "EJO";

        static string A(XElement e, string name) { return Office.A(e, name); }

        static operationResponseEJO Ok(string value) { return new operationResponseEJO { noError = true, stringValue = value, errorMessage = "" }; }

        static operationResponseEJO Fail(string message) { return new operationResponseEJO { noError = false, stringValue = "", errorMessage = message }; }

        public operationResponseEJO CheckBatchExistence(string batchNo, string fileName, string userName, string transactionType, string serviceKey)
        {
            return Ok(Office.Batches(Service, userName, batchNo).Count(b => A(b, "status") != "1").ToString());
        }

        public StartUploadIOEJO StartBatchUpload(string fileName, string userAccount, string userPWD, string transCode, string cubaVersion, string batNumber, string fileType, string createDate, string uploadStartDate, int noOfRecords, string filingMode, int batStatus, string serviceKey)
        {
            string refused = CubaService.RefusedBatch(userAccount, userPWD);
            if (refused != null) return new StartUploadIOEJO { noError = false, retryFile = false, BatchPKID = "", ErrorMessage = refused };
            string pkid = Office.StartBatch(CubaService.NewBatch(Service, fileName, userAccount, transCode, cubaVersion, batNumber, fileType, createDate, uploadStartDate, noOfRecords, filingMode));
            return new StartUploadIOEJO { noError = true, retryFile = false, BatchPKID = pkid, ErrorMessage = "" };
        }

        // E-journal files come unsigned: serialNumber, friendlyName and certificateMail carry the
        // user's id, account and organisation.
        public UploadFileResponse UploadFile(UploadFileRequest r)
        {
            string error = Office.AddFile(Service, r.batchID, r.f, CubaService.NewFile(r.fileName, r.fileCost, r.uniqueReference, r.uploadingStartDate, r.fileStatus, r.fileType, r.serialNumber, r.friendlyName, r.certificateMail));
            return new UploadFileResponse(error == null ? Ok("") : Fail(error));
        }

        public operationResponseEJO FinishBatchUpload(int bat_PKID, string serviceKey)
        {
            string error = Office.FinishBatch(Service, bat_PKID);
            return error == null ? Ok("") : Fail(error);
        }

        public PublicTradeMarkObject GetJournalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey)
        {
            var tm = Office.Right("trademark", applicationNumber);
            if (tm == null) return new PublicTradeMarkObject { noError = false, errorMessage = "Application number " + applicationNumber + " is not in the register." };
            var drawing = tm.Element("drawing");
            return new PublicTradeMarkObject
            {
                noError = true, errorMessage = "", applicationNumber = A(tm, "number"), denomination = A(tm, "denomination"), endorsement = A(tm, "endorsement"),
                tmClass = A(tm, "class"), goodsAndServices = A(tm, "goodsAndServices"), displayDevice = A(tm, "displayDevice") == "true",
                applicants = tm.Elements("applicant").Select(Person).ToArray(), addressForService = Person(tm.Element("addressForService")),
                priority = tm.Elements("priority").Select(p => new PublicPriorityObject { priorityNo = A(p, "number"), priorityCountry = A(p, "country"), priorityDate = A(p, "date"), priorityType = A(p, "type"), priorityRestrictions = A(p, "restrictions") }).ToArray(),
                association = tm.Elements("association").Select(a => new AssociationsObject { associationNo = A(a, "number") }).ToArray(),
                drawing = drawing == null ? null : new DrawingObject
                {
                    drawingViewDescription = A(drawing, "description"), drawingURL = A(drawing, "file"), drawingWidth = A(drawing, "width"),
                    drawingHeight = A(drawing, "height"), extenstion = System.IO.Path.GetExtension(A(drawing, "file")), imageDataArray = Office.DrawingBytes(drawing)
                },
                applicationDate = A(tm, "applicationDate"), acceptanceDate = A(tm, "acceptanceDate"), nature = A(tm, "nature"), gpaNumber = A(tm, "gpaNumber"),
                legalStatus = A(tm, "status")
            };
        }

        static PublicApplicantObject Person(XElement e)
        {
            return e == null ? null : new PublicApplicantObject
            {
                name = A(e, "name"), address = A(e, "address"), town = A(e, "town"), countryCode = A(e, "countryCode"),
                zipCode = A(e, "zipCode"), phone = A(e, "phone"), fax = A(e, "fax"), email = A(e, "email")
            };
        }

        // Operations of the contract that no caller in src/ uses.
        public operationResponseEJO GetBatchStatus(string batchNumber, int userPKID, string serviceKey) { throw CubaService.NotCalled("GetBatchStatus (e-journal)"); }

        public operationResponseEJO GetSingleApplicationStatus(string batchNumber, int userPKID, string fileUniqueNo, string serviceKey) { throw CubaService.NotCalled("GetSingleApplicationStatus (e-journal)"); }

        public StatusCodesResponseEJO GetStatusCodes() { throw CubaService.NotCalled("GetStatusCodes (e-journal)"); }

        public UserStatsResponseEJO GetUsageStas(string serviceKey, string userPKID) { throw CubaService.NotCalled("GetUsageStas (e-journal)"); }

        public string GetServerTimeStamp() { throw CubaService.NotCalled("GetServerTimeStamp (e-journal)"); }

        public string GetServerTimeStampCulture(string cultInfo) { throw CubaService.NotCalled("GetServerTimeStampCulture (e-journal)"); }

        public operationResponseEJO VerifyCertificate(string certSerialNumber, string serviceKey) { throw CubaService.NotCalled("VerifyCertificate (e-journal)"); }

        public UserMessagesResponseEJO GetClientSentMessagesList(string serviceKey, string userPKID, string userPassword) { throw CubaService.NotCalled("GetClientSentMessagesList (e-journal)"); }

        public PublicTradeMarkObject GetRenewalTrademarkObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) { throw CubaService.NotCalled("GetRenewalTrademarkObject (e-journal)"); }

        public PublicPatentObject GetRenewalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) { throw CubaService.NotCalled("GetRenewalPatentObject (e-journal)"); }

        public PublicDesignsObject GetRenewalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) { throw CubaService.NotCalled("GetRenewalDesignObject (e-journal)"); }

        public PublicPatentObject GetJournalPatentObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) { throw CubaService.NotCalled("GetJournalPatentObject"); }

        public PublicDesignsObject GetJournalDesignObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) { throw CubaService.NotCalled("GetJournalDesignObject"); }

        public PublicCopyrightObject GetJournalCopyrightObject(string applicationNumber, string userName, string hashedPassword, string serviceKey) { throw CubaService.NotCalled("GetJournalCopyrightObject"); }

        public bool ValidateLegalJournalStatus(string applicationNumber, string domainID, string serviceKey) { throw CubaService.NotCalled("ValidateLegalJournalStatus"); }

        public PublicJournalObject GetCurrentJournalDetails(string serviceKey) { throw CubaService.NotCalled("GetCurrentJournalDetails"); }
    }
}

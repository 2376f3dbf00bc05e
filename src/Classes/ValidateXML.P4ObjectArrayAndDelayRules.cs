/*
 * Reads a batch XML file of registrar requests into a P4RequestObjectArray, fills in application
 * data from the CUBAApplicationWS service, and works out which follow-up actions an application
 * may file. GetP4ObjectArray builds the batch header and one request object per request element,
 * and the fields it fills on each request match the parameters that ValidatePTRequest takes.
 * ValidatePTRequest calls EnableActions for each transaction whose code it recognizes.
 * EnableActions gets an examination record through GetDelayRecord and then uses one of the two
 * ValidateDelayPeriod overloads, depending on whether that record is empty. Every service call
 * first sets the process-wide security protocol to TLS 1.2, and all date rules compare against the
 * local clock at the moment of the call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;


namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Loads infile into an XmlDocument and walks it by element name, comparing names in lower
        /// case so that BatchNumber and batchnumber are treated the same. Returns null when there
        /// is no top-level p4request_batch element, or when anything throws, such as a parse error,
        /// a non-numeric fee or a failed service call. Otherwise it returns a new
        /// P4RequestObjectArray whose p4ArrayObj holds one entry per p4requesttoregistrar element,
        /// in document order, and whose batchObj is set only if a batchdetails element was present.
        /// </summary>
        private P4RequestObjectArray GetP4ObjectArray(string infile)
        {

            // Stays null unless the p4request_batch branch runs to its end, so a file with a
            // different root element gives the caller a null result instead of an empty batch.
            P4RequestObjectArray p4Array = null;
            P4RequestObjectArray batchOrderObj = new P4RequestObjectArray();
            P4RequestObject p4Obj = new P4RequestObject();
            ApplicantObject aobj = new ApplicantObject();
            ApplicantObject appObj = new ApplicantObject();
            TransactionDetailsObject tobj = new TransactionDetailsObject();
            RecordAttachmentsObject ratObj = new RecordAttachmentsObject();
            String filename = System.IO.Path.GetFileNameWithoutExtension(infile);

            BatchObject batchobj = new BatchObject();
            P4RequestObject[] p4Objs;
            TransactionDetailsObject[] transobjs;
            ApplicantObject[] appObjs;
            RecordAttachmentsObject[] recObjs;


            // The ArrayLists gather objects across loop iterations and are copied into typed
            // arrays when a level is finished. Each list is cleared right after its copy, because
            // the same list instance is reused for every request and every transaction in the
            // file.
            System.Collections.ArrayList alP4Lst = new System.Collections.ArrayList();

            System.Collections.ArrayList alTransLst = new System.Collections.ArrayList();
            System.Collections.ArrayList alAppLst = new System.Collections.ArrayList();
            // hlAppObjs is filled both by the applicants element and by the office-data branch
            // further down. Both paths copy it out and clear it, so it is empty whenever either
            // one starts.
            System.Collections.ArrayList hlAppObjs = new System.Collections.ArrayList();
            System.Collections.ArrayList hlRecordAttachmentObjs = new System.Collections.ArrayList();


            XmlTextReader xr = null;
            XmlDocument doc = new XmlDocument();

            try
            {

                xr = new XmlTextReader(infile);
                // With no resolver, DTDs or external entities referenced by the file are not
                // fetched while the document loads.
                xr.XmlResolver = null;
                // Whitespace-only text is not returned by the reader, so the child loops below see
                // elements and other markup rather than indentation.
                xr.WhitespaceHandling = WhitespaceHandling.None;
                doc.Load(xr);

                batchobj = new BatchObject();
                // Only top-level nodes are examined, so a p4request_batch element nested anywhere
                // deeper is ignored.
                XmlNodeList xmlNodeList1 = doc.ChildNodes;
                foreach (XmlNode xn1 in xmlNodeList1)
                {
                    if (xn1.Name.ToLower() == "p4request_batch")
                    {
                        XmlNodeList xmlNodeList2 = xn1.ChildNodes;
                        foreach (XmlNode xn2 in xmlNodeList2)
                        {
                            // batchdetails fills a single BatchObject, and unknown child elements
                            // fall through to the default case. If the file repeats batchdetails,
                            // the same batchobj instance is updated again and the later values
                            // win.
                            if (xn2.Name.ToLower() == "batchdetails")
                            {
                                foreach (XmlNode xn3 in xn2)
                                {
                                    switch (xn3.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchobj.batchNumber = xn3.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchobj.uniqueCode = xn3.InnerText;
                                            break;
                                        case "useraccount":
                                            batchobj.userAccount = xn3.InnerText;
                                            break;
                                        // recordcount is stored as text and is not compared here
                                        // with the number of request elements in the file.
                                        case "recordcount":
                                            batchobj.recordCount = xn3.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only estimatedbatchcost
                                            // becomes the string "0". Any other text, including
                                            // non-numeric text, is stored unchanged and is not
                                            // parsed at this point.
                                            if (xn3.InnerText.Trim() != "")
                                                batchobj.estimatedBatchCost = xn3.InnerText;
                                            else
                                                batchobj.estimatedBatchCost = "0";
                                            break;
                                        case "paymentmethod":
                                            batchobj.paymentMethod = xn3.InnerText;
                                            break;
                                        case "creationdate":
                                            batchobj.creationDate = xn3.InnerText;
                                            break;
                                        default:
                                            break;
                                    }
                                }//End In_1
                                batchOrderObj.batchObj = batchobj;
                            }
                            else if (xn2.Name.ToLower() == "p4requesttoregistrar")
                            {
                                // Each p4requesttoregistrar element gets a fresh P4RequestObject,
                                // which is stored in alP4Lst after all its children are read.
                                // estimatedBatchCost restarts at zero for every request and sums
                                // only that request's estimatedfee values.
                                p4Obj = new P4RequestObject();
                                double transCosts = 0;
                                double estimatedBatchCost = 0;

                                foreach (XmlNode xn3 in xn2)
                                {
                                    switch (xn3.Name.ToLower())
                                    {


                                        case "applicationnumber":
                                            p4Obj.applicationNumber = xn3.InnerText;
                                            break;

                                        case "useofficedata":
                                            // useofficedata accepts "true" in any letter case, or
                                            // "1". Anything else, including an empty element,
                                            // means false. The nested flags displayowncountry and
                                            // useowndescription compare case-sensitively, so
                                            // "True" there counts as false.
                                            if (xn3.InnerText.ToLower() == "true" || xn3.InnerText == "1")
                                            {
                                                p4Obj.useOfficeData = true;
                                            }
                                            else
                                            {
                                                p4Obj.useOfficeData = false;
                                            }
                                            break;
                                        case "title":
                                            p4Obj.title = xn3.InnerText;
                                            break;
                                        case "uniquereference":
                                            p4Obj.uniqueReference = xn3.InnerText;
                                            break;
                                        case "applicants":
                                            // One ApplicantObject is added for every child node of
                                            // applicants, whatever that node is called. A child
                                            // that is not an applicant element adds an object with
                                            // no fields set. The resulting array replaces
                                            // p4Obj.applicant, so a second applicants element
                                            // would discard the entries from the first.
                                            appObj = new ApplicantObject();
                                            foreach (XmlNode xn3b in xn3.ChildNodes)
                                            {
                                                switch (xn3b.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode xn3c in xn3b.ChildNodes)
                                                        {
                                                            switch (xn3c.Name.ToLower())
                                                            { 
                                                                case "name":
                                                                    appObj.name = xn3c.InnerText;
                                                                    break;
                                                                case "address":
                                                                    appObj.address = xn3c.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    appObj.countryCode = xn3c.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    appObj.zipCode = xn3c.InnerText;
                                                                    break;
                                                                case "town":
                                                                    appObj.town = xn3c.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    appObj.phone = xn3c.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    appObj.fax = xn3c.InnerText;
                                                                    break;
                                                                case "email":
                                                                    appObj.email = xn3c.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    if (xn3c.InnerText == "true" || xn3c.InnerText == "1")
                                                                    {
                                                                        appObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        appObj.displayOwnCountry = false;
                                                                    }
                                                                    break;

                                                            }
                                                        }//Enf ap
                                                        break;

                                                }
                                                // The add sits after the switch, not inside the
                                                // applicant case, which is why every child node
                                                // counts. The new instance on the next line keeps
                                                // the list entries from all pointing to one object.
                                                hlAppObjs.Add((ApplicantObject)appObj);
                                                appObj = new ApplicantObject();
                                            }//End ai
                                            appObjs = new ApplicantObject[hlAppObjs.Count];
                                            hlAppObjs.CopyTo(appObjs);
                                            hlAppObjs.Clear();
                                            p4Obj.applicant = appObjs;
                                            break;
                                        case "addressforservice":
                                            // addressforservice reads its fields straight from its
                                            // own children, with no wrapper element as applicants
                                            // has. A repeated addressforservice element replaces
                                            // the earlier address.
                                            aobj = new ApplicantObject();
                                            foreach (XmlNode xn3b in xn3.ChildNodes)
                                            {
                                                switch (xn3b.Name.ToLower())
                                                {
                                                    case "name":
                                                        aobj.name = xn3b.InnerText;
                                                        break;
                                                    case "address":
                                                        aobj.address = xn3b.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        aobj.countryCode = xn3b.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        aobj.zipCode = xn3b.InnerText;
                                                        break;
                                                    case "town":
                                                        aobj.town = xn3b.InnerText;
                                                        break;
                                                    case "phone":
                                                        aobj.phone = xn3b.InnerText;
                                                        break;
                                                    case "fax":
                                                        aobj.fax = xn3b.InnerText;
                                                        break;
                                                    case "email":
                                                        aobj.email = xn3b.InnerText;
                                                        break;

                                                }
                                            }//End al
                                            p4Obj.addressForService = aobj;
                                            break;

                                        case "requests":
                                            // As with applicants, every child node of requests
                                            // adds one TransactionDetailsObject, which is filled
                                            // only when the child is details_of_transaction. The
                                            // resulting array replaces p4Obj.transactionDetails.
                                            tobj = new TransactionDetailsObject();
                                            foreach (XmlNode xn3b in xn3.ChildNodes)
                                            {
                                                switch (xn3b.Name.ToLower())
                                                {
                                                    case "details_of_transaction":
                                                        foreach (XmlNode xn3c in xn3b.ChildNodes)
                                                        {
                                                            switch (xn3c.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    tobj.section = xn3c.InnerText;
                                                                    break;
                                                                case "regulation":
                                                                    tobj.regulation = xn3c.InnerText;
                                                                    break;
                                                                case "transactioncode":
                                                                    tobj.transactionCode = xn3c.InnerText;
                                                                    break;
                                                                case "description":
                                                                    tobj.transDescription = xn3c.InnerText;
                                                                    break;
                                                                case "useowndescription":
                                                                    // Only the exact strings "true" or "1" set
                                                                    // useOwnDescription; "TRUE" leaves it false.
                                                                    if (xn3c.InnerText == "true" || xn3c.InnerText == "1")
                                                                    {
                                                                        tobj.useOwnDescription = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        tobj.useOwnDescription = false;
                                                                    }
                                                                    break;
                                                                case "descriptionfordisplay":
                                                                    tobj.descriptionForDisplay = xn3c.InnerText;
                                                                    break;
                                                                case "effectivedate":
                                                                    tobj.effectiveDate = xn3c.InnerText;
                                                                    break;
                                                                case "estimatedfee":
                                                                    // The raw fee text is kept on the transaction. When
                                                                    // it is not blank, it is also parsed with the
                                                                    // invariant culture, so "12.50" adds 12.5 whatever
                                                                    // the machine's regional settings. Text such as
                                                                    // "abc" throws FormatException, and the outer catch
                                                                    // turns that into a null result for the whole file.
                                                                    tobj.estimatedFee = xn3c.InnerText;

                                                                    if (tobj.estimatedFee.Trim() != "")
                                                                        estimatedBatchCost = estimatedBatchCost + Double.Parse(tobj.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                    break;
                                                                // The element name recordattachements is matched
                                                                // with exactly this spelling. Every child node of it
                                                                // adds one RecordAttachmentsObject, filled only from
                                                                // recordattachment children, and the resulting array
                                                                // replaces tobj.recAttachments.
                                                                case "recordattachements":
                                                                    ratObj = new RecordAttachmentsObject();
                                                                    foreach (XmlNode xn3d in xn3c.ChildNodes)
                                                                    {
                                                                        switch (xn3d.Name.ToLower())
                                                                        {
                                                                            case "recordattachment":
                                                                                foreach (XmlNode xn3e in xn3d.ChildNodes)
                                                                                {
                                                                                    switch (xn3e.Name.ToLower())
                                                                                    {
                                                                                        case "filedescription":
                                                                                            ratObj.fileDescription = xn3e.InnerText;
                                                                                            break;
                                                                                        case "fileextension":
                                                                                            ratObj.fileExtension = xn3e.InnerText;
                                                                                            break;
                                                                                        case "filetype":
                                                                                            ratObj.fileType = xn3e.InnerText;
                                                                                            break;
                                                                                        case "filefield":
                                                                                            ratObj.fileField = xn3e.InnerText;
                                                                                            break;
                                                                                    }

                                                                                }//End fl
                                                                                break;
                                                                        }
                                                                        hlRecordAttachmentObjs.Add((RecordAttachmentsObject)ratObj);
                                                                        ratObj = new RecordAttachmentsObject();
                                                                    }//End ral
                                                                    recObjs = new RecordAttachmentsObject[hlRecordAttachmentObjs.Count];
                                                                    hlRecordAttachmentObjs.CopyTo(recObjs);
                                                                    hlRecordAttachmentObjs.Clear();
                                                                    tobj.recAttachments = recObjs;
                                                                    break;

                                                            }
                                                        }//End twl
                                                        break;

                                                }
                                                alTransLst.Add((TransactionDetailsObject)tobj);
                                                tobj = new TransactionDetailsObject();
                                            }//End p4cl
                                            transobjs = new TransactionDetailsObject[alTransLst.Count];
                                            alTransLst.CopyTo(transobjs);
                                            alTransLst.Clear();
                                            p4Obj.transactionDetails = transobjs;
                                            break;
                                    }



                                    // This block is inside the per-child loop, so it runs after
                                    // each child element of the request. GetPublicPatentObject is
                                    // therefore called once per child, using whatever
                                    // applicationNumber has been read so far, and useOfficeData
                                    // reflects the file only once its element has been reached. A
                                    // successful call that comes after the title element
                                    // overwrites the title read from the file.
                                    if (p4Obj.useOfficeData)
                                    {
                                        CUBAApplicationWS.ApplicationServicesSoapClient CUBASrv = new CUBAApplicationWS.ApplicationServicesSoapClient();
                                        // SecurityProtocol is a process-wide ServicePointManager
                                        // setting. It is set before the call so that the
                                        // connection the client opens negotiates TLS 1.2.
                                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                        CUBAApplicationWS.PublicPatentObject publicPatent = new CUBAApplicationWS.PublicPatentObject();
                                        // The request sends the application number and the account
                                        // name and password from GlobalVariables. A failed call
                                        // throws and ends the whole parse through the outer catch.
                                        // A reply with noError false leaves p4Obj exactly as read
                                        // from the file.
                                        publicPatent = CUBASrv.GetPublicPatentObject(p4Obj.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "SERVICE_KEY_PLACEHOLDER");

                                        // With office data on, the service's title, dates, legal
                                        // status, type fields and procedure ID replace the values
                                        // on p4Obj. recordStatus also receives legalStatus.
                                        if (publicPatent.noError)
                                        {
                                            p4Obj.title = publicPatent.patentTitle;
                                            p4Obj.applicationDate = publicPatent.applicationDate;
                                            p4Obj.acceptanceDate = publicPatent.acceptanceDate;
                                            p4Obj.patentStatus = publicPatent.legalStatus;
                                            p4Obj.tyAppli = publicPatent.tyAppli;
                                            p4Obj.patentType = publicPatent.patentType;
                                            p4Obj.idProc = publicPatent.procedureID;
                                            // Applicants from the service are collected in
                                            // hlAppObjs, which the applicants case leaves empty,
                                            // and they replace any applicants read from the file.
                                            // A null applicants array keeps the file's list. An
                                            // empty non-null array replaces it with an empty one.
                                            if (publicPatent.applicants != null)
                                            {

                                                for (int i = 0; i < publicPatent.applicants.Length; i++)
                                                {
                                                    // appObj is a fresh instance here, left either by
                                                    // the applicants loop or by the previous pass of
                                                    // this loop, so each service applicant gets its own
                                                    // object.
                                                    appObj.name = publicPatent.applicants[i].name;
                                                    appObj.address = publicPatent.applicants[i].address;
                                                    appObj.countryCode = publicPatent.applicants[i].countryCode;
                                                    appObj.zipCode = publicPatent.applicants[i].zipCode;
                                                    appObj.town = publicPatent.applicants[i].town;
                                                    appObj.phone = publicPatent.applicants[i].phone;
                                                    appObj.fax = publicPatent.applicants[i].fax;
                                                    appObj.email = publicPatent.applicants[i].email;
                                                    hlAppObjs.Add((ApplicantObject)appObj);
                                                    appObj = new ApplicantObject();
                                                }
                                                appObjs = new ApplicantObject[hlAppObjs.Count];
                                                hlAppObjs.CopyTo(appObjs);
                                                hlAppObjs.Clear();
                                                p4Obj.applicant = appObjs;

                                            }
                                            // The address for service is replaced only when the
                                            // service returns one; otherwise the address from the
                                            // file's addressforservice element stays.
                                            if (publicPatent.addressForService != null)
                                            {
                                                aobj = new ApplicantObject();
                                                aobj.name = publicPatent.addressForService.name;
                                                aobj.address = publicPatent.addressForService.address;
                                                aobj.countryCode = publicPatent.addressForService.countryCode;
                                                aobj.zipCode = publicPatent.addressForService.zipCode;
                                                aobj.town = publicPatent.addressForService.town;
                                                aobj.phone = publicPatent.addressForService.phone;
                                                aobj.fax = publicPatent.addressForService.fax;
                                                aobj.email = publicPatent.addressForService.email;
                                                p4Obj.addressForService = aobj;

                                            }
                                            p4Obj.recordStatus = publicPatent.legalStatus;

                                        }
                                    }
                                    else
                                    {
                                        // Without office data the service is still called. On
                                        // success it overwrites the same metadata fields,
                                        // including title, but leaves applicants and the address
                                        // for service as read from the file.
                                        CUBAApplicationWS.ApplicationServicesSoapClient CUBASrv = new CUBAApplicationWS.ApplicationServicesSoapClient();
                                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                        CUBAApplicationWS.PublicPatentObject publicPatent = new CUBAApplicationWS.PublicPatentObject();
                                        publicPatent = CUBASrv.GetPublicPatentObject(p4Obj.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "SERVICE_KEY_PLACEHOLDER");

                                        if (publicPatent.noError)
                                        {
                                            p4Obj.title = publicPatent.patentTitle;
                                            p4Obj.applicationDate = publicPatent.applicationDate;
                                            p4Obj.acceptanceDate = publicPatent.acceptanceDate;
                                            p4Obj.patentStatus = publicPatent.legalStatus;
                                            p4Obj.tyAppli = publicPatent.tyAppli;
                                            p4Obj.patentType = publicPatent.patentType;
                                            p4Obj.idProc = publicPatent.procedureID;
                                            p4Obj.recordStatus = publicPatent.legalStatus;
                                        }

                                    }

                                }

                                // The finished request is stored, and a new instance is created so
                                // that the stored object is not changed while the next request is
                                // read.
                                alP4Lst.Add((P4RequestObject)p4Obj);
                                p4Obj = new P4RequestObject();

                            }
                        }//End p4rl
                        // The request array is built only after every child of p4request_batch has
                        // been handled. A batch with no p4requesttoregistrar elements therefore
                        // gives an empty array, not null.
                        p4Objs = new P4RequestObject[alP4Lst.Count];
                        alP4Lst.CopyTo(p4Objs);
                        alP4Lst.Clear();
                        batchOrderObj.p4ArrayObj = p4Objs;
                        p4Array = batchOrderObj;
                    }
                }//End doc
            }
            catch (Exception ex)
            {
                // The error is first written to the local log file, whose folder and file name
                // come from GetConfig. p4Array is then forced to null, so the caller sees any
                // failure as a null return.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                p4Array = null;
                // The remote AddErrorLog call has its own try with an empty catch, so a failure to
                // reach the service while reporting an error never leaves this method. The text
                // sent includes the exception type, message and stack trace.
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient cwebClient = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    cwebClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (System.Exception) { }

            }
            finally
            {
                // Closing the reader in finally releases the file handle on success and on failure
                // alike. doc.Load has already read the whole file by this point.
                if (xr != null)
                    xr.Close();
            }
            return p4Array;
        }

        /// <summary>
        /// Returns true only for the exact strings "10", "15", "45" and "48". Every other listed
        /// code, any unlisted value and null give false, since a switch on a null string goes to
        /// default. Matching is exact, so " 10" or "010" is false.
        /// </summary>
        private bool ValidPTRequestStatus(String currentStatus)
        {

            bool isValid = false;
            switch (currentStatus)
            {
                case "10":
                    isValid = true;
                    break;
                case "11":
                    isValid = false;
                    break;
                case "15":
                    isValid = true;
                    break;
                case "20":
                    isValid = false;
                    break;
                case "25":
                    isValid = false;
                    break;
                case "30":
                    isValid = false;
                    break;
                case "40":
                    isValid = false;
                    break;
                case "45":
                    isValid = true;
                    break;
                case "46":
                    isValid = false;
                    break;
                case "47":
                    isValid = false;
                    break;
                case "48":
                    isValid = true;
                    break;
                case "49":
                    isValid = false;
                    break;
                case "50":
                    isValid = false;
                    break;
                case "60":
                    isValid = false;
                    break;
                case "80":
                    isValid = false;
                    break;
                case "100":
                    isValid = false;
                    break;
                case "140":
                    isValid = false;
                    break;
                default:
                    isValid = false;
                    break;
            }
            return isValid;
        }

        /// <summary>
        /// Checks each transaction code against the action flags EnableActions works out for this
        /// application. Codes are accepted in either number or letter form: "41"/"WOA", "42"/"REX",
        /// "43"/"EOP", "44"/"DOA", "45"/"EOT". Other codes are skipped without touching the result.
        /// An empty applicationDate fails at once with the not-found message, before any
        /// transaction is looked at.
        /// </summary>
        private XMLValidationErrorObject ValidatePTRequest(String applicationNumber, String acceptanceDate, String applicationDate, String patentStatus, String tyAppli, String patentType, String idProc, TransactionDetailsObject[] transactionDetails)
        {

            XMLValidationErrorObject xvobj = new XMLValidationErrorObject();
            P4ExtentionValidationObject p4eo = new P4ExtentionValidationObject();

            // Only the empty string triggers the not-found message. A null applicationDate passes
            // this check and reaches the loop, where transactionDetails must also be non-null.
            if (applicationDate != "")
            {
                // Each matching transaction overwrites valStatus, so the result reflects the last
                // one matched. errorMessage is set only on failure and is not cleared by a later
                // success. If no transaction matches, xvobj is returned as constructed.
                for (int i = 0; i < transactionDetails.Length; i++)
                {
                    //WOA41
                    if (transactionDetails[i].transactionCode == "41" || transactionDetails[i].transactionCode == "WOA")
                    {
                        // EnableActions runs again for every matching transaction, and each run
                        // makes its own GetDelayRecord service request. Three matching
                        // transactions therefore mean three identical service calls.
                        p4eo = EnableActions(applicationNumber, acceptanceDate, applicationDate, patentStatus, tyAppli, patentType, idProc);
                        if (p4eo.WOA41)
                        {
                            xvobj.valStatus = true;
                        }
                        else
                        {
                            xvobj.valStatus = false;
                            xvobj.errorMessage = "Withdrwal of acceptance cannot be filed for this application.";
                        }
                    }
                    //REX42
                    else if (transactionDetails[i].transactionCode == "42" || transactionDetails[i].transactionCode == "REX")
                    {
                        p4eo = EnableActions(applicationNumber, acceptanceDate, applicationDate, patentStatus, tyAppli, patentType, idProc);
                        if (p4eo.REX42)
                        {
                            xvobj.valStatus = true;
                        }
                        else
                        {
                            xvobj.valStatus = false;
                            xvobj.errorMessage = "Request for expedition of acceptance cannot be filed for this application.";
                        }
                    }
                    //EOP43
                    else if (transactionDetails[i].transactionCode == "43" || transactionDetails[i].transactionCode == "EOP")
                    {

                        p4eo = EnableActions(applicationNumber, acceptanceDate, applicationDate, patentStatus, tyAppli, patentType, idProc);
                        if (p4eo.EOP43)
                        {
                            xvobj.valStatus = true;
                        }
                        else
                        {
                            xvobj.valStatus = false;
                            xvobj.errorMessage = "Extention of time to publish cannot be filed for this application.";
                        }

                    }
                    //DOA44
                    else if (transactionDetails[i].transactionCode == "44" || transactionDetails[i].transactionCode == "DOA")
                    {
                        //Delay of acceptance
                        p4eo = EnableActions(applicationNumber, acceptanceDate, applicationDate, patentStatus, tyAppli, patentType, idProc);
                        if (p4eo.DOA44)
                        {
                            xvobj.valStatus = true;
                        }
                        else
                        {
                            xvobj.valStatus = false;
                            xvobj.errorMessage = "Delay of acceptance cannot be filed for this application.";
                        }
                    }
                    //EOT45
                    else if (transactionDetails[i].transactionCode == "45" || transactionDetails[i].transactionCode == "EOT")
                    {
                        p4eo = EnableActions(applicationNumber, acceptanceDate, applicationDate, patentStatus, tyAppli, patentType, idProc);
                        if (p4eo.EOT45)
                        {
                            xvobj.valStatus = true;
                        }
                        else
                        {
                            xvobj.valStatus = false;
                            xvobj.errorMessage = "Extention of time of acceptance cannot be filed for this application.";
                        }
                    }

                }   
            }
            else
            {
                xvobj.valStatus = false;
                xvobj.errorMessage = "Application details not found. Please verify if the application number is correct.";
            }

            return xvobj;

        }

        /// <summary>
        /// Works out action flags for one application. A flag not set below keeps whatever value
        /// P4ExtentionValidationObject starts with. Only patentType "1" with tyAppli "1" or "4" and
        /// patentStatus "10" or "45" sets any flag; every other combination returns the object
        /// untouched. GetDelayRecord runs before patentType is checked, so the service is called
        /// even when no flag will be set, and a service failure reaches the caller. Dates are
        /// parsed with the current culture.
        /// </summary>
        private P4ExtentionValidationObject EnableActions(String applicationNumber, String acceptanceDate, String applicationDate, String patentStatus, String tyAppli, String patentType, String idProc)
        {

            //Check status types
            P4ExtentionValidationObject p4exv = new P4ExtentionValidationObject();

            String delayRecord = GetDelayRecord(idProc);

            if (patentType == "1")
            {
                if (tyAppli == "1")
                {

                    //Patent Status : 10
                    if (patentStatus == "10")
                    {
                        // Only an empty delay record selects this path. Any other text goes to the
                        // seven-argument ValidateDelayPeriod, which parses it as a date and throws
                        // if it is not one.
                        if (delayRecord == "")
                        {
                            // tyAppli is passed as that overload's patentType, so for tyAppli "1"
                            // the window is 18 months from applicationDate. For example, an
                            // application lodged 10 months ago with no delay record passes, so
                            // DOA44 and REX42 are set. One lodged 20 months ago fails, so REX42
                            // and EOT45 are set instead.
                            if (ValidateDelayPeriod(acceptanceDate, tyAppli, applicationDate, patentStatus, applicationNumber, "1").valStatus)
                            {
                                //Enable delay of acceptance
                                p4exv.DOA44 = true;
                                p4exv.REX42 = true;
                            }
                            else
                            {
                                //Enable acceptance consideration
                                p4exv.REX42 = true;
                                p4exv.EOT45 = true;
                            }
                        }
                        else
                        {
                            // With a delay record, REX42 is set whichever way the check goes. The
                            // period check only decides whether EOT45 is explicitly set to false
                            // (on a pass) or left as it was (on a fail).
                            if (ValidateDelayPeriod(acceptanceDate, tyAppli, applicationDate, patentStatus, applicationNumber, "1", delayRecord).valStatus)
                            {
                                //Enable acceptance consideration
                                p4exv.REX42 = true;
                                p4exv.EOT45 = false;
                            }
                            else
                            {
                                //Enable acceptance consideration
                                p4exv.REX42 = true;
                            }
                        }
                    }
                    else if (patentStatus == "45")
                    {
                        //Patent Status : 45
                        if (DateTime.Now <= DateTime.Parse(acceptanceDate).AddMonths(3))
                        {
                            // Within three months of acceptanceDate, WOA41 and EOP43 are both set,
                            // on either side of the 18-month application-date mark. After three
                            // months only WOA41 is set, again on either side. For example,
                            // accepted two months ago gives both flags, and accepted four months
                            // ago gives WOA41 alone. The application-date tests do not change the
                            // flags, but applicationDate is still parsed and must be a valid date.
                            if (DateTime.Now <= DateTime.Parse(applicationDate).AddMonths(18))
                            {
                                //Enable withdrawal of acceptance
                                p4exv.WOA41 = true;
                                //Enable extention of time to publish
                                p4exv.EOP43 = true;
                            }
                            else if (DateTime.Now > DateTime.Parse(applicationDate).AddMonths(18))
                            {
                                //Enable withdrawal of acceptance
                                p4exv.WOA41 = true;
                                //Enable extention of time to publish
                                p4exv.EOP43 = true;
                            }
                        }
                        else if (DateTime.Now > DateTime.Parse(acceptanceDate).AddMonths(3))
                        {
                            if (DateTime.Now <= DateTime.Parse(applicationDate).AddMonths(18))
                            {
                                //Enable withdrawal of acceptance
                                p4exv.WOA41 = true;
                            }
                            else if (DateTime.Now > DateTime.Parse(applicationDate).AddMonths(18))
                            {
                                //Enable withdrawal of acceptance
                                p4exv.WOA41 = true;
                            }
                        }
                        else
                        {
                            p4exv.WOA41 = true;
                        }                           
                    }
                    else
                    {
                        
                    }

                }
                else if (tyAppli == "4")
                {

                    //Patent Status : 10
                    if (patentStatus == "10")
                    {
                        // For tyAppli "4" with status "10" and no delay record, the 12-month
                        // window from applicationDate decides between DOA44 with REX42 (inside)
                        // and REX42 alone (outside). Unlike tyAppli "1", EOT45 is not set in the
                        // outside case.
                        if (delayRecord == "")
                        {
                            if (ValidateDelayPeriod(acceptanceDate, tyAppli, applicationDate, patentStatus, applicationNumber, "1").valStatus)
                            {
                                //Enable delay of acceptance
                                p4exv.DOA44 = true;
                                p4exv.REX42 = true;
                            }
                            else
                            {
                                //Enable acceptance consideration
                                p4exv.REX42 = true;
                            }
                        }
                        else
                        {
                            // With a delay record, a passing check sets both REX42 and EOT45 to
                            // true, the reverse of tyAppli "1", where a pass sets EOT45 to false.
                            // A failing check sets REX42 only.
                            if (ValidateDelayPeriod(acceptanceDate, tyAppli, applicationDate, patentStatus, applicationNumber, "1", delayRecord).valStatus)
                            {
                                //Enable acceptance consideration
                                p4exv.REX42 = true;
                                p4exv.EOT45 = true;
                            }
                            else
                            {
                                //Enable acceptance consideration
                                p4exv.REX42 = true;
                            }
                        }
                    }
                    else if (patentStatus == "45")
                    {
                        //Patent Status : 45
                        if (DateTime.Now <= DateTime.Parse(acceptanceDate).AddMonths(3))
                        {
                            // Same structure as tyAppli "1" but with a 12-month application-date
                            // mark. As there, both sides give the same flags: WOA41 and EOP43
                            // within three months of acceptance, and WOA41 alone after that.
                            if (DateTime.Now <= DateTime.Parse(applicationDate).AddMonths(12))
                            {
                                //Enable withdrawal of acceptance
                                p4exv.WOA41 = true;
                                //Enable extention of time to publish
                                p4exv.EOP43 = true;
                            }
                            else if (DateTime.Now > DateTime.Parse(applicationDate).AddMonths(12))
                            {
                                //Enable withdrawal of acceptance
                                p4exv.WOA41 = true;
                                //Enable extention of time to publish
                                p4exv.EOP43 = true;
                            }
                        }
                        else if (DateTime.Now > DateTime.Parse(acceptanceDate).AddMonths(3))
                        {
                            if (DateTime.Now <= DateTime.Parse(applicationDate).AddMonths(12))
                            {
                                //Enable withdrawal of acceptance
                                p4exv.WOA41 = true;
                            }
                            else if (DateTime.Now > DateTime.Parse(applicationDate).AddMonths(12))
                            {
                                //Enable withdrawal of acceptance
                                p4exv.WOA41 = true;
                            }

                        }
                        else
                        {
                            p4exv.WOA41 = true;
                        }                                      
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            return p4exv;
        }

        /// <summary>
        /// Asks GetExaminationRecord about the procedure ID, using the account name and password
        /// from GlobalVariables, and returns the reply's stringValue unchanged. EnableActions
        /// treats an empty string as no delay record and any other value as a date to parse. The
        /// call is not wrapped in a try, so a service fault reaches the caller.
        /// </summary>
        private String GetDelayRecord(String idproc)
        {
            String delayRecord = "";

            CUBAApplicationWS.ApplicationServicesSoapClient cwebClient = new CUBAApplicationWS.ApplicationServicesSoapClient();
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            CUBAApplicationWS.operationResponse exrecObj = new CUBAApplicationWS.operationResponse();

            exrecObj = cwebClient.GetExaminationRecord(idproc, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "SERVICE_KEY_PLACEHOLDER");


            delayRecord = exrecObj.stringValue;

            return delayRecord;
        }

        /// <summary>
        /// Checks whether today still falls in the window counted from lodgementDate: 12 months for
        /// patentType "4" and 18 months for "1". Only the date parts are compared, so the last day
        /// still counts. For example, with "4", an application lodged 11 months ago is valid with
        /// an empty message, and one lodged 13 months ago is invalid. Any other patentType leaves
        /// xvobj as constructed. The outcome depends only on patentType, lodgementDate and today's
        /// date.
        /// </summary>
        private XMLValidationErrorObject ValidateDelayPeriod(String acceptanceDate, String patentType, String lodgementDate, String status, String idapplication, String requestType)
        {

            XMLValidationErrorObject xvobj = new XMLValidationErrorObject();

            if (patentType == "4")
            {
                // AddMonths moves to the last day of a shorter month, so a lodgement on the 31st
                // gets its deadline on the last day of the target month. DateTime.Parse uses the
                // current culture and throws on a date string it cannot read.
                if (DateTime.Parse(lodgementDate).AddMonths(12).Date >= DateTime.Now.Date)
                {
                    xvobj.valStatus = true;
                    xvobj.errorMessage = "";
                }
                else
                {
                    xvobj.valStatus = false;
                    xvobj.errorMessage = "Patent application is outside the acceptance period, request for extension of acceptance period cannot be lodged.";
                }
            }
            else if (patentType == "1")
            {
                if (DateTime.Parse(lodgementDate).AddMonths(18).Date >= DateTime.Now.Date)
                {
                    xvobj.valStatus = true;
                    xvobj.errorMessage = "";
                }
                else
                {
                    xvobj.valStatus = false;
                    xvobj.errorMessage = "Patent application is outside the acceptance period, request for extension of acceptance period cannot be lodged.";
                }
            }

            return xvobj;
        }

        /// <summary>
        /// Variant used when a delay-until date is on record. For "4" and "1" alike, the two
        /// branches together accept a date strictly before lodgement plus MaxDelayMonths that is
        /// either on or before lodgement plus 12 months ("4") or 18 months ("1"), or later than
        /// today. MaxDelayMonths is read from appSettings each time a comparison gets that far; a
        /// missing or non-integer value throws.
        /// </summary>
        private XMLValidationErrorObject ValidateDelayPeriod(String acceptanceDate, String patentType, String lodgementDate, String status, String idapplication, String requestType, String delayUntilDate)
        {

            XMLValidationErrorObject xvobj = new XMLValidationErrorObject();

            if (patentType == "4")
            {
                // Example with "4" and MaxDelayMonths set to 20: an application lodged 14 months
                // ago with delayUntilDate two months ahead (16 months after lodgement) fails the
                // first test, since 16 is past 12. It passes the second, because that date is
                // still in the future and before month 20. A delayUntilDate already in the past at
                // month 13 fails both tests.
                if (DateTime.Parse(lodgementDate).AddMonths(12).Date >= DateTime.Parse(delayUntilDate).Date && DateTime.Parse(delayUntilDate).Date < DateTime.Parse(lodgementDate).AddMonths(int.Parse(ConfigurationManager.AppSettings["MaxDelayMonths"])).Date)
                {
                    xvobj.valStatus = true;
                    xvobj.errorMessage = "";
                }
                else if (DateTime.Parse(lodgementDate).AddMonths(12).Date < DateTime.Parse(delayUntilDate).Date && (DateTime.Now.Date < DateTime.Parse(delayUntilDate).Date && DateTime.Parse(delayUntilDate).Date < DateTime.Parse(lodgementDate).AddMonths(int.Parse(ConfigurationManager.AppSettings["MaxDelayMonths"])).Date))
                {
                    xvobj.valStatus = true;
                    xvobj.errorMessage = "";
                }
                else
                {
                    xvobj.valStatus = false;
                    xvobj.errorMessage = "Patent application is outside the acceptance period, request for extension of acceptance period cannot be lodged.";
                }
            }
            else if (patentType == "1")
            {
                // The "1" branch applies the same two tests with an 18-month mark. If
                // MaxDelayMonths is 18 or less, the second test can never pass, because it needs a
                // date that is both after month 18 and before month MaxDelayMonths. The same holds
                // for "4" with a value of 12 or less.
                if (DateTime.Parse(lodgementDate).AddMonths(18).Date >= DateTime.Parse(delayUntilDate).Date && DateTime.Parse(delayUntilDate).Date < DateTime.Parse(lodgementDate).AddMonths(int.Parse(ConfigurationManager.AppSettings["MaxDelayMonths"])).Date)
                {
                    xvobj.valStatus = true;
                    xvobj.errorMessage = "";
                }
                else if (DateTime.Parse(lodgementDate).AddMonths(18).Date < DateTime.Parse(delayUntilDate).Date && (DateTime.Now.Date < DateTime.Parse(delayUntilDate).Date && DateTime.Parse(delayUntilDate).Date < DateTime.Parse(lodgementDate).AddMonths(int.Parse(ConfigurationManager.AppSettings["MaxDelayMonths"])).Date))
                {
                    xvobj.valStatus = true;
                    xvobj.errorMessage = "";
                }
                else
                {
                    xvobj.valStatus = false;
                    xvobj.errorMessage = "Patent application is outside the acceptance period, request for extension of acceptance period cannot be lodged.";
                }
            }

            return xvobj;
        }
    }
}

/*
 * Splits a renewal and restoration batch file into one XML file per record, and checks whether a
 * renewal is allowed from a status code and an expiry date. SplitTM5Batch loads the batch into an
 * XmlDocument and reads the batch-level fields from batchdetails. It uses the batch number to
 * create a validation folder. For each tm5renewrestore element it fills a fresh
 * TM5RestoreRenewObject, may overwrite that object with the office's records from the
 * ApplicationServicesSoapClient web service, and writes it with CreateTM5XMLFile. A record index
 * and a fee total are carried across records, and the total is reported once at the end through
 * UpdateXMLBatchCostCount. ValidTMRenewalStatus and ValidTMRenewalDate are standalone predicates
 * over status strings and an expiry date.
 */
using TorteVik.CUBAApplicationWS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Xml;
using System.Xml.Schema;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Returns an empty string when no service error or exception occurred. Otherwise it
        /// returns the last office lookup error message, or the exception message if processing
        /// stopped early. Records handled before an exception have already been passed to
        /// CreateTM5XMLFile, because output is produced one record at a time rather than after the
        /// whole batch is read.
        /// </summary>
        private string SplitTM5Batch(string infile)
        {
            // Stays empty unless an office lookup fails or an exception is caught. A later failure
            // overwrites an earlier one, so only one message is returned.
            string errorToReturn = "";
            // Remains empty until a batchdetails element has been read. Any record that appears
            // before batchdetails is therefore written with an empty folder path.
            string xmlFolderPath = "";
            // Replaced by a new object at the start of every record, so no field from one record
            // carries over into the next.
            TM5RestoreRenewObject tm5RestoreRenew = new TM5RestoreRenewObject();
            TM2RequestToRegistrarObject tm2Request = new TM2RequestToRegistrarObject();
            TM6RightsTransactionObject rightsTransaction = new TM6RightsTransactionObject();
            DrawingObject exDrawing = new DrawingObject();
            TM5FeesPayableObject feesPa = new TM5FeesPayableObject();
            ApplicantObject applicant = new ApplicantObject();
            ApplicantObject fo = new ApplicantObject();
            ApplicantObject mood = new ApplicantObject();
            ApplicantObject applicantRights = new ApplicantObject();
            RecordAttachmentsObject recordAttach = new RecordAttachmentsObject();
            TransactionDetailsObject transactionDetail = new TransactionDetailsObject();
            RightsTransactionDetailsObject rightsTransactionDetail = new RightsTransactionDetailsObject();
            string batchFileNum = Path.GetFileNameWithoutExtension(infile);

            // Set to a real object at the load step below. The null checks further down therefore
            // pass even when the file has no batchdetails element, and the batch fields then keep
            // their default values.
            BatchObject batchObj = null;

            // Scratch lists are shared by all records. Each is filled while a repeated element is
            // read, copied into a typed array, and then cleared, so the next record starts with an
            // empty list. The applicants list is reused by both the XML path and the office-data
            // path.
            ArrayList applicants = new ArrayList();
            ArrayList foArr = new ArrayList();
            ArrayList moods = new ArrayList();
            ArrayList recAttachments = new ArrayList();
            ArrayList oppositionGrounds = new ArrayList();
            ArrayList transDetails = new ArrayList();
            ArrayList rightTransDetails = new ArrayList();

            // Declared outside the try block so the finally block can close it.
            XmlTextReader reader = null;
            XmlDocument doc = new XmlDocument();
            try
            {
                // Load the batch file
                reader = new XmlTextReader(infile);
                // Skipping whitespace nodes means the child loops below only see elements and
                // other non-whitespace nodes such as comments.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file refers to.
                reader.XmlResolver = null;
                doc.Load(reader);

                batchObj = new BatchObject();

                // Zero-based index of the next record file, passed to CreateTM5XMLFile and
                // incremented after each write. A batch with three records produces indexes 0, 1
                // and 2.
                int m = 0;
                // Sum of the fee amounts parsed from each record's fees_payable element. Flags
                // that are false contribute nothing.
                double totalEstimatedCost = 0;
                // process the batch file

                XmlNodeList batchNodes = doc.ChildNodes;

                // The document's top-level nodes include the XML declaration as well as the root
                // element. Only a root named tm5renew_restore_batch, in any letter case, is
                // processed. With any other root, no records are written, but the cost update
                // after the loop still runs with a zero total.
                foreach (XmlNode xmlCUBA_Batch in batchNodes)
                {

                    if (xmlCUBA_Batch.Name.ToLower() == "tm5renew_restore_batch")
                    {
                        XmlNodeList xmlCUBA_BatchChildNodes = xmlCUBA_Batch.ChildNodes;

                        foreach (XmlNode xmlBatchChildNode in xmlCUBA_BatchChildNodes)
                        {

                            // The batch details must come before the records, because the folder
                            // and the batch number passed to every record's file come from here.
                            if (xmlBatchChildNode.Name.ToLower() == "batchdetails")
                            {
                                // Recreated so that a second batchdetails element replaces the
                                // earlier values instead of merging with them.
                                batchObj = new BatchObject();

                                foreach (XmlNode bn in xmlBatchChildNode)
                                {
                                    switch (bn.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchObj.batchNumber = bn.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = bn.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = bn.InnerText;
                                            break;
                                        case "recordcount":
                                            batchObj.recordCount = bn.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            batchObj.estimatedBatchCost = bn.InnerText;
                                            // An empty cost element is stored as "0" so that a
                                            // numeric string is always kept. Whitespace-only text
                                            // is not treated as empty and is stored as is.
                                            if (bn.InnerText == "")
                                            {
                                                batchObj.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            batchObj.paymentMethod = bn.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObj.creationDate = bn.InnerText;
                                            break;
                                    }
                                }

                                // create a folder for the xml file in the Valiation folder
                                xmlFolderPath = CreateNewValidationFolder("TM5" + batchObj.batchNumber);
                            }
                            else if (xmlBatchChildNode.Name.ToLower() == "tm5renewrestore")
                            {
                                tm5RestoreRenew = new TM5RestoreRenewObject();


                                // Per-record fee amounts start at zero. A record without
                                // fees_payable, or with a fee flag that is false, adds nothing to
                                // the batch total.
                                double renewalFee = 0;
                                double additionalFee = 0;
                                double restorationFee = 0;

                                foreach (XmlNode tr in xmlBatchChildNode)
                                {
                                    switch (tr.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            tm5RestoreRenew.applicationNumber = tr.InnerText;
                                            break;
                                        case "useofficedata":
                                            // Boolean elements here accept "true" in any case, or
                                            // "1". Anything else, including an empty element or
                                            // "yes", gives false.
                                            if (tr.InnerText.ToLower() == "true" || tr.InnerText == "1")
                                            {
                                                tm5RestoreRenew.useOfficeData = true;
                                            }
                                            else
                                            {
                                                tm5RestoreRenew.useOfficeData = false;
                                            }
                                            break;
                                        case "internationalclassificationnumber":
                                            tm5RestoreRenew.internationalClassificationNumber = tr.InnerText;
                                            break;
                                        case "denomination":
                                            tm5RestoreRenew.denomination = tr.InnerText;
                                            break;
                                        case "displaydevice":
                                            if (tr.InnerText.ToLower() == "true" || tr.InnerText == "1")
                                            {
                                                tm5RestoreRenew.displayDevice = true;
                                            }
                                            else
                                            {
                                                tm5RestoreRenew.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            // A new drawing is started for each drawing element,
                                            // so a later drawing element in the same record
                                            // replaces the earlier one.
                                            exDrawing = new DrawingObject();
                                            foreach (XmlNode dc in tr.ChildNodes)
                                            {
                                                switch (dc.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        exDrawing.extenstion = dc.InnerText;
                                                        // Removes every dot and then adds one leading dot.
                                                        // "png", ".png" and "p.ng" all become ".png", and an
                                                        // empty element becomes ".".
                                                        exDrawing.extenstion = "." + exDrawing.extenstion.Replace(".", "");
                                                        break;
                                                    case "drawingfield":
                                                        // Blank or whitespace-only text stores null instead
                                                        // of calling Base64ToImage on it.
                                                        if (dc.InnerText.Trim() != "")
                                                        {
                                                            exDrawing.imageData = Base64ToImage(dc.InnerText);
                                                        }
                                                        else
                                                        {
                                                            exDrawing.imageData = null;
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            // The drawing is attached only when the extension is
                                            // not an empty string and image data exists. Because
                                            // an empty extension element becomes ".", it still
                                            // passes the extension check.
                                            if (exDrawing.extenstion != "" && exDrawing.imageData != null)
                                            {
                                                tm5RestoreRenew.drawing = exDrawing;

                                            }
                                            break;
                                        case "gpanumber":
                                            tm5RestoreRenew.gpaNumber = tr.InnerText;
                                            break;
                                        case "expirydate":
                                            tm5RestoreRenew.expiryDate = tr.InnerText;
                                            break;
                                        case "comments":
                                            tm5RestoreRenew.comments = tr.InnerText;
                                            break;
                                        case "fees_payable":
                                            // Fee flags and estimates are read in document order
                                            // into one fresh object per fees_payable element.
                                            feesPa = new TM5FeesPayableObject();
                                            foreach (XmlNode fp in tr.ChildNodes)
                                            {
                                                switch (fp.Name.ToLower())
                                                {
                                                    case "renewalfees":
                                                        if (fp.InnerText.ToLower() == "true" || fp.InnerText == "1")
                                                        {
                                                            feesPa.renewalFees = true;
                                                        }
                                                        else
                                                        {
                                                            feesPa.renewalFees = false;
                                                        }
                                                        break;
                                                    case "estimatedrenewalfees":
                                                        feesPa.estimatedRenewalFees = fp.InnerText;
                                                        // The flag must come before its estimate in the XML.
                                                        // The amount is parsed only if renewalFees is
                                                        // already true when the estimate is read. For
                                                        // example, renewalfees=1 followed by
                                                        // estimatedrenewalfees=120.50 gives 120.5. If the
                                                        // estimate comes first, the amount stays 0 even
                                                        // though the string is stored.
                                                        if (feesPa.renewalFees)
                                                        {
                                                            // Invariant culture makes "120.50" parse as 120.5 on
                                                            // any machine locale. Empty or non-numeric text
                                                            // throws FormatException, which the outer catch
                                                            // turns into the method's error result.
                                                            renewalFee = double.Parse(feesPa.estimatedRenewalFees, CultureInfo.InvariantCulture);
                                                        }
                                                        break;
                                                    case "additionalfees":
                                                        if (fp.InnerText.ToLower() == "true" || fp.InnerText == "1")
                                                        {
                                                            feesPa.additionalFees = true;
                                                        }
                                                        else
                                                        {
                                                            feesPa.additionalFees = false;
                                                        }
                                                        break;
                                                    case "estimatedadditionalfees":
                                                        feesPa.estimatedAdditionalFees = fp.InnerText;
                                                        if (feesPa.additionalFees)
                                                        {
                                                            additionalFee = double.Parse(feesPa.estimatedAdditionalFees, CultureInfo.InvariantCulture);
                                                        }
                                                        break;
                                                    case "restorationfees":
                                                        if (fp.InnerText.ToLower() == "true" || fp.InnerText == "1")
                                                        {
                                                            feesPa.restorationFees = true;
                                                        }
                                                        else
                                                        {
                                                            feesPa.restorationFees = false;
                                                        }
                                                        break;
                                                    case "estimatedrestorationfees":
                                                        feesPa.estimatedRestorationFees = fp.InnerText;
                                                        if (feesPa.restorationFees)
                                                        {
                                                            restorationFee = double.Parse(feesPa.estimatedRestorationFees, CultureInfo.InvariantCulture);
                                                        }
                                                        break;


                                                }
                                            }
                                            // The fees object is attached whether or not any flag
                                            // was set, so the record always carries the raw
                                            // estimate strings.
                                            tm5RestoreRenew.feesPayable = feesPa;
                                            break;
                                        case "applicants":
                                            applicant = new ApplicantObject();
                                            // One entry is added for every child node of
                                            // applicants, whatever its name. A child that is not
                                            // an applicant element therefore adds an empty
                                            // ApplicantObject.
                                            foreach (XmlNode fa in tr.ChildNodes)
                                            {
                                                switch (fa.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        {
                                                            foreach (XmlNode appHolder in fa.ChildNodes)
                                                            {
                                                                switch (appHolder.Name.ToLower())
                                                                {
                                                                    case "name":
                                                                        applicant.name = appHolder.InnerText;
                                                                        break;
                                                                    case "address":
                                                                        applicant.address = appHolder.InnerText;
                                                                        break;
                                                                    case "countrycode":
                                                                        applicant.countryCode = appHolder.InnerText;
                                                                        break;
                                                                    case "zipcode":
                                                                        applicant.zipCode = appHolder.InnerText;
                                                                        break;
                                                                    case "town":
                                                                        applicant.town = appHolder.InnerText;
                                                                        break;
                                                                    case "phone":
                                                                        applicant.phone = appHolder.InnerText;
                                                                        break;
                                                                    case "fax":
                                                                        applicant.fax = appHolder.InnerText;
                                                                        break;
                                                                    case "email":
                                                                        applicant.email = appHolder.InnerText;
                                                                        break;
                                                                    case "displayowncountry":
                                                                        // This comparison is case-sensitive, unlike the
                                                                        // other flags. "True" gives false here; only "true"
                                                                        // or "1" give true.
                                                                        if (appHolder.InnerText == "true" || appHolder.InnerText == "1")
                                                                        {
                                                                            applicant.displayOwnCountry = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            applicant.displayOwnCountry = false;
                                                                        }
                                                                        break;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicants.Add(applicant);
                                                applicant = new ApplicantObject();

                                            }
                                            // Copied into a typed array for the record object. The
                                            // list is then cleared so the office-data path and the
                                            // next record start empty.
                                            ApplicantObject[] appArray2 = new ApplicantObject[applicants.Count];

                                            applicants.CopyTo(appArray2);
                                            applicants.Clear();

                                            tm5RestoreRenew.applicant = appArray2;
                                            break;
                                        case "addressforservice":
                                            // Address for service is a single object. If the
                                            // element appears more than once, the last occurrence
                                            // wins.
                                            fo = new ApplicantObject();
                                            foreach (XmlNode sev in tr.ChildNodes)
                                            {
                                                switch (sev.Name.ToLower())
                                                {
                                                    case "name":
                                                        fo.name = sev.InnerText;
                                                        break;
                                                    case "address":
                                                        fo.address = sev.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        fo.countryCode = sev.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        fo.zipCode = sev.InnerText;
                                                        break;
                                                    case "town":
                                                        fo.town = sev.InnerText;
                                                        break;
                                                    case "phone":
                                                        fo.phone = sev.InnerText;
                                                        break;
                                                    case "fax":
                                                        fo.fax = sev.InnerText;
                                                        break;
                                                    case "email":
                                                        fo.email = sev.InnerText;
                                                        break;
                                                }
                                            }
                                            tm5RestoreRenew.addressForService = fo;
                                            break;
                                        // The element name must match this spelling, in any letter
                                        // case, or the attachments are ignored.
                                        case "recordattachements":
                                            recordAttach = new RecordAttachmentsObject();
                                            foreach (XmlNode ra in tr.ChildNodes)
                                            {
                                                switch (ra.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode raChild in ra.ChildNodes)
                                                        {
                                                            switch (raChild.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recordAttach.fileDescription = raChild.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recordAttach.fileExtension = raChild.InnerText;
                                                                    // Normalised the same way as the drawing extension:
                                                                    // "pdf" and ".pdf" both become ".pdf".
                                                                    recordAttach.fileExtension = "." + recordAttach.fileExtension.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    recordAttach.fileType = raChild.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recordAttach.fileField = raChild.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, every child node adds one
                                                // attachment. A child not named recordattachment
                                                // adds an empty RecordAttachmentsObject.
                                                recAttachments.Add(recordAttach);
                                                recordAttach = new RecordAttachmentsObject();
                                            }
                                            RecordAttachmentsObject[] attaArray = new RecordAttachmentsObject[recAttachments.Count];

                                            recAttachments.CopyTo(attaArray);
                                            recAttachments.Clear();

                                            tm5RestoreRenew.recAttachments = attaArray;
                                            break;
                                    }

                                }
                                // When the record asks for office data, the values read from the
                                // file are overwritten by the office's stored trademark. This
                                // happens only if the lookup reports no error.
                                if (tm5RestoreRenew.useOfficeData)
                                {
                                    //get TM DATA FROM OFFICE
                                    ApplicationServicesSoapClient wsClient = new ApplicationServicesSoapClient();
                                    // This is a process-wide static setting. It forces TLS 1.2 for
                                    // every connection this process makes afterwards, including
                                    // the call below.
                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    PublicTradeMarkObject exseTrademark = new PublicTradeMarkObject();

                                    // Looked up by application number using the account
                                    // credentials held in GlobalVariables.
                                    exseTrademark = wsClient.GetRenewalTrademarkObject(tm5RestoreRenew.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "SERVICE_KEY_PLACEHOLDER");
                                    if (exseTrademark.noError)
                                    {
                                        tm5RestoreRenew.internationalClassificationNumber = exseTrademark.tmClass;
                                        tm5RestoreRenew.denomination = exseTrademark.denomination;
                                        // Class, denomination, device flag and expiry date from
                                        // the file are replaced by the office values.
                                        tm5RestoreRenew.displayDevice = exseTrademark.displayDevice;

                                        tm5RestoreRenew.expiryDate = exseTrademark.expiryDate;

                                        // The drawing is replaced only when the office says a
                                        // device is shown. Otherwise any drawing read from the
                                        // file remains on the record.
                                        if (tm5RestoreRenew.displayDevice)
                                        {
                                            DrawingObject ex = new DrawingObject();
                                            ex.drawingViewDescription = exseTrademark.drawing.drawingViewDescription;
                                            // int.Parse throws on a non-integer height or width.
                                            // The outer catch then ends processing for the whole
                                            // batch.
                                            ex.imageHeight = int.Parse(exseTrademark.drawing.drawingHeight);
                                            ex.imageWidth = int.Parse(exseTrademark.drawing.drawingWidth);
                                            ex.imageURL = exseTrademark.drawing.drawingURL;
                                            ex.extenstion = exseTrademark.drawing.extenstion;
                                            ex.imageDataArray = exseTrademark.drawing.imageDataArray;
                                            tm5RestoreRenew.drawing = ex;
                                        }

                                        TM5FeesPayableObject fpa = new TM5FeesPayableObject();
                                        // Fees are recomputed from the office expiry date and
                                        // today's date in yyyy-MM-dd form. The batch total below
                                        // still adds the amounts parsed from the file's
                                        // fees_payable element, not this object.
                                        fpa = GetRenewalFeesObject(exseTrademark.expiryDate, DateTime.Now.ToString("yyyy-MM-dd"), exseTrademark.applicationNumber);

                                        tm5RestoreRenew.feesPayable = fpa;


                                        // If the office returns no applicant array, the applicants
                                        // read from the file are kept.
                                        if (exseTrademark.applicants != null)
                                        {
                                            // Fields are copied one by one to convert the
                                            // service's applicant type. displayOwnCountry is not
                                            // copied, so it keeps ApplicantObject's default.
                                            for (int applicNum = 0; applicNum < exseTrademark.applicants.Length; applicNum++)
                                            {
                                                applicantRights = new ApplicantObject();
                                                applicantRights.name = exseTrademark.applicants[applicNum].name;
                                                applicantRights.address = exseTrademark.applicants[applicNum].address;
                                                applicantRights.countryCode = exseTrademark.applicants[applicNum].countryCode;
                                                applicantRights.zipCode = exseTrademark.applicants[applicNum].zipCode;
                                                applicantRights.town = exseTrademark.applicants[applicNum].town;
                                                applicantRights.phone = exseTrademark.applicants[applicNum].phone;
                                                applicantRights.fax = exseTrademark.applicants[applicNum].fax;
                                                applicantRights.email = exseTrademark.applicants[applicNum].email;

                                                applicants.Add(applicantRights);
                                                applicantRights = new ApplicantObject();

                                            }

                                            ApplicantObject[] appArray2 = new ApplicantObject[applicants.Count];

                                            applicants.CopyTo(appArray2);
                                            applicants.Clear();

                                            tm5RestoreRenew.applicant = appArray2;
                                        }
                                        // recordStatus is set only on this office-data path.
                                        // Records built purely from the file leave it unset.
                                        tm5RestoreRenew.recordStatus = exseTrademark.legalStatus;
                                    }
                                    else
                                    {
                                        // The message is kept, but the record is still written
                                        // below using the values from the file.
                                        errorToReturn = exseTrademark.errorMessage;
                                    }
                                }
                                // Writes the record and adds its fees to the batch total. For
                                // example, renewal 120.5 plus additional 30 plus restoration 0
                                // adds 150.5.
                                if (batchObj != null && tm5RestoreRenew != null)
                                {
                                    CreateTM5XMLFile(xmlFolderPath, batchObj.batchNumber, tm5RestoreRenew, batchObj, m);
                                    m = m + 1;
                                    totalEstimatedCost = totalEstimatedCost + (renewalFee + additionalFee + restorationFee);
                                }
                            }
                        }
                    }
                }

                if (batchObj != null && tm5RestoreRenew != null)
                {
                    // Passes the file name, the fee total formatted invariantly (for example
                    // "150.5"), and the recordCount declared in batchdetails, not the number of
                    // files actually written.
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), batchObj.batchNumber, totalEstimatedCost.ToString(CultureInfo.InvariantCulture), batchObj.recordCount);
                }


            }
            catch (Exception ex)
            {
                // The failure is first written to the local error log, whose path is read from
                // configuration.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                errorToReturn = ex.Message;
                // Then it is reported to the web service. A failure of that report is swallowed so
                // the original exception message is still returned.
                try
                {
                    ApplicationServicesSoapClient wsClient = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote entry includes the exception type, message, stack trace and the
                    // client assembly version.
                    wsClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Closes the file handle whether processing finished or stopped on an exception.
                reader.Close();
            }
            return errorToReturn;
        }
        /// <summary>
        /// Returns true only for the exact strings "50", "55" and "60". The match is ordinal, so "
        /// 50", "050" or null fall through to the default and give false.
        /// </summary>
        private bool ValidTMRenewalStatus(string currentStatus)
        {
            bool isValid = false;

            switch (currentStatus)
            {
                case "50":
                    isValid = true;
                    break;

                case "55":
                    isValid = true;
                    break;

                case "60":
                    isValid = true;
                    break;
                default:
                    isValid = false;
                    break;
            }
            return isValid;
        }
        /// <summary>
        /// Combines status and expiry date. The date matters only for status "50". Every other
        /// status is decided without parsing the date.
        /// </summary>
        private bool ValidTMRenewalDate(string expiryDate, string currentStatus)
        {
            bool isValid = false;
            // An empty expiry string gives false for any status. A null string is not equal to ""
            // and continues into the status checks.
            if (expiryDate != "")
            {
                // Status "55" is accepted whatever the expiry value, even text that would not
                // parse as a date.
                if (currentStatus == "55")
                {
                    isValid = true;
                }
                else if (currentStatus == "50")
                {

                    // For status "50", the result is true once the current time is no earlier than
                    // six months before expiry, including any time after expiry. With expiry four
                    // months ahead, expiry minus six months lies two months in the past, so the
                    // result is true. With expiry ten months ahead, that point is four months in
                    // the future, so the result is false. DateTime.Parse uses the current culture
                    // and throws on null or unparseable text.
                    if (DateTime.Parse(expiryDate).AddMonths(-6) <= DateTime.Now)
                    {
                        isValid = true;
                    }
                    else if (DateTime.Now <= DateTime.Parse(expiryDate).AddMonths(6) && (DateTime.Parse(expiryDate).AddMonths(-6) <= DateTime.Now))
                    {
                        isValid = true;
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                else if (currentStatus == "60")
                {
                    // Status "60" is accepted without checking the date.
                    isValid = true;
                }
                else
                {
                    // Any other status, with a non-empty date, gives false.
                    isValid = false;
                }
            }
            return isValid;
        }
    }
}

/*
 * Splits a D10 renew and restore batch XML file into one file per request record. Each record is
 * first filled in from the registry web service, and the fee estimates that are flagged as payable
 * are summed. SplitD10Batch reads the whole file into an XmlDocument and builds one BatchObject
 * from BatchDetails and one D10RestoreRenewObject per D10RenewRestore element. It calls
 * GetRenewalDesignObject for each record and passes each finished record to CreateD10XMLFile,
 * which writes it out with RecordCount 1. After the loop, the summed cost and the declared record
 * count go to UpdateXMLBatchCostCount. Both methods log errors locally and then to the service.
 * ValidDSRenewalStatus and ValidDSRenewalDate are standalone checks on a status code, and the
 * second also compares an expiry date with today.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel;
using System.Xml;
using TorteVik.CUBAApplicationWS;
using iTextSharp;
using System.Xml.Schema;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Writes one request as a batch file of its own. The batch header is copied from the
        /// source file, and RecordCount is always 1. The file is saved as
        /// &lt;folder&gt;&lt;batchNumber&gt;_&lt;index&gt;.xml, so a second call with the same
        /// index overwrites the earlier file.
        /// </summary>
        private void CreateD10XMLFile(string p_batchFolderName, string p_batchNumber, D10RestoreRenewObject d_to, BatchObject p_bo, int p_listIndex)
        {
            // Everything from building the document to saving it sits inside this try. A bad
            // folder path, a missing directory or any exception while building nodes therefore
            // goes to the logging catch and is then rethrown.
            try
            {
                // The document is built entirely in memory, and nothing reaches the disk until
                // doc.Save at the end. A failure while building therefore never leaves a file
                // behind.
                XmlDocument doc = new XmlDocument();
                // The declaration is the first child of the document. Its null standalone argument
                // means no standalone attribute is written.
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(docNode);

                // The root name matches the one SplitD10Batch looks for, which it compares without
                // regard to case. A split file therefore has the same outer shape as a batch file.
                XmlNode mainNode = doc.CreateElement("D10RENEW_RESTORE_BATCH");
                doc.AppendChild(mainNode);

                // BatchDetails is appended before D10RenewRestore. SplitD10Batch depends on that
                // order, because it creates the output folder when it meets BatchDetails.
                XmlNode batchNode = doc.CreateElement("BatchDetails");
                mainNode.AppendChild(batchNode);

                // Header and request values that are null are left out entirely rather than
                // written as empty elements.
                if (p_bo.batchNumber != null)
                {
                    // The local variable names in this method do not follow the elements they
                    // hold. Only the string passed to CreateElement decides the element name in
                    // the output.
                    XmlNode createdBy = doc.CreateElement("BatchNumber");
                    createdBy.AppendChild(doc.CreateTextNode(p_bo.batchNumber));
                    batchNode.AppendChild(createdBy);
                }
                if (p_bo.uniqueCode != null)
                {
                    XmlNode expiryDate = doc.CreateElement("UniqueCode");
                    expiryDate.AppendChild(doc.CreateTextNode(p_bo.uniqueCode));
                    batchNode.AppendChild(expiryDate);
                }
                if (p_bo.userAccount != null)
                {
                    XmlNode registrationNumber = doc.CreateElement("UserAccount");
                    registrationNumber.AppendChild(doc.CreateTextNode(p_bo.userAccount));
                    batchNode.AppendChild(registrationNumber);
                }

                // RecordCount is the only header element written unconditionally. It always sits
                // after UserAccount and before PaymentMethod, so the header order in the output is
                // fixed here and does not follow the source file.
                XmlNode recordCount = doc.CreateElement("RecordCount");
                // Each split file holds exactly one request, so the count is fixed at 1.
                recordCount.AppendChild(doc.CreateTextNode("1"));
                batchNode.AppendChild(recordCount);

                // The estimated batch cost read from the header is not written to split files.
                // Only the header fields handled in this block are carried over.
                if (p_bo.paymentMethod != null)
                {
                    XmlNode currentOwnerCount = doc.CreateElement("PaymentMethod");
                    currentOwnerCount.AppendChild(doc.CreateTextNode(p_bo.paymentMethod));
                    batchNode.AppendChild(currentOwnerCount);
                }
                if (p_bo.creationDate != null)
                {
                    XmlNode currentOwnerName = doc.CreateElement("CreationDate");
                    currentOwnerName.AppendChild(doc.CreateTextNode(p_bo.creationDate));
                    batchNode.AppendChild(currentOwnerName);
                }

                // The request element is always written, even when every one of its optional
                // values is null. In that case it appears as an empty D10RenewRestore element.
                XmlNode assignmentDetails = doc.CreateElement("D10RenewRestore");
                mainNode.AppendChild(assignmentDetails);
                // The scalar values are appended in this order: ApplicationNumber, Articles,
                // DesignType, UniqueReference. The groups follow in the order fees, applicants,
                // address for service, attachments.
                if (d_to.applicationNumber != null)
                {
                    XmlNode invetionTitle = doc.CreateElement("ApplicationNumber");
                    invetionTitle.AppendChild(doc.CreateTextNode(d_to.applicationNumber));
                    assignmentDetails.AppendChild(invetionTitle);
                }
                if (d_to.articles != null)
                {
                    XmlNode transferDate = doc.CreateElement("Articles");
                    transferDate.AppendChild(doc.CreateTextNode(d_to.articles));
                    assignmentDetails.AppendChild(transferDate);
                }

                if (d_to.designType != null)
                {
                    XmlNode numberAssignmentDetails = doc.CreateElement("DesignType");
                    numberAssignmentDetails.AppendChild(doc.CreateTextNode(d_to.designType));
                    assignmentDetails.AppendChild(numberAssignmentDetails);
                }
                if (d_to.uniqueReference != null)
                {
                    XmlNode currentOwnerCount = doc.CreateElement("UniqueReference");
                    currentOwnerCount.AppendChild(doc.CreateTextNode(d_to.uniqueReference));
                    assignmentDetails.AppendChild(currentOwnerCount);
                }

                // The group element is written only when the array is non-null. An empty array
                // still produces an empty FEES_PAYABLE element, and SplitD10Batch produces exactly
                // that for a FEES_PAYABLE element with no children.
                if (d_to.feesPayable != null)
                {
                    XmlNode currentOwnerDetailsNode = doc.CreateElement("FEES_PAYABLE");
                    assignmentDetails.AppendChild(currentOwnerDetailsNode);

                    // Booleans are written as "1" or "0". The reader accepts both this form and
                    // "true".
                    for (int i = 0; i < d_to.feesPayable.Length; i++)
                    {
                        // Each array entry becomes one FEES_ITEM with all six children in a fixed
                        // order. Each yes/no flag comes before its estimate, which is the order
                        // SplitD10Batch needs in order to count that estimate.
                        XmlNode currentOwnerNode = doc.CreateElement("FEES_ITEM");
                        currentOwnerDetailsNode.AppendChild(currentOwnerNode);

                        XmlNode gender = doc.CreateElement("RenewalYear");
                        // An empty fees object still yields a full FEES_ITEM here. SplitD10Batch
                        // creates such objects for non-FEES_ITEM children, and they come out with
                        // every flag written as "0".
                        gender.AppendChild(doc.CreateTextNode(d_to.feesPayable[i].renewalYear));
                        currentOwnerNode.AppendChild(gender);
                        if (d_to.feesPayable[i].renewalFees == true)
                        {
                            XmlNode countryCode = doc.CreateElement("RenewalFees");
                            countryCode.AppendChild(doc.CreateTextNode("1"));
                            currentOwnerNode.AppendChild(countryCode);
                        }
                        else {
                            // Both branches append the element, so RenewalFees is never missing
                            // from an item. Only the text differs, "1" or "0".
                            XmlNode countryCode = doc.CreateElement("RenewalFees");
                            countryCode.AppendChild(doc.CreateTextNode("0"));
                            currentOwnerNode.AppendChild(countryCode);
                        }
                        XmlNode countryName = doc.CreateElement("EstimatedRenewalFees");
                        countryName.AppendChild(doc.CreateTextNode(d_to.feesPayable[i].estimatedRenewalFees));
                        currentOwnerNode.AppendChild(countryName);
                        // The extension flag follows the same pattern as the renewal flag. A false
                        // flag still writes an ExtentionFees element, with the text "0".
                        if (d_to.feesPayable[i].extentionFees == true)
                        {
                            XmlNode countryCode = doc.CreateElement("ExtentionFees");
                            countryCode.AppendChild(doc.CreateTextNode("1"));
                            currentOwnerNode.AppendChild(countryCode);
                        }
                        else
                        {
                            XmlNode countryCode = doc.CreateElement("ExtentionFees");
                            countryCode.AppendChild(doc.CreateTextNode("0"));
                            currentOwnerNode.AppendChild(countryCode);
                        }
                        XmlNode zipCode = doc.CreateElement("EstimatedExtentionFees");
                        zipCode.AppendChild(doc.CreateTextNode(d_to.feesPayable[i].estimatedExtentionFees));
                        currentOwnerNode.AppendChild(zipCode);
                        // The restoration flag completes the three flag and estimate pairs. An
                        // item is always written as flag, estimate, flag, estimate, flag,
                        // estimate.
                        if (d_to.feesPayable[i].restorationFees == true)
                        {
                            XmlNode countryCode = doc.CreateElement("RestorationFees");
                            countryCode.AppendChild(doc.CreateTextNode("1"));
                            currentOwnerNode.AppendChild(countryCode);
                        }
                        else
                        {
                            XmlNode countryCode = doc.CreateElement("RestorationFees");
                            countryCode.AppendChild(doc.CreateTextNode("0"));
                            currentOwnerNode.AppendChild(countryCode);
                        }
                        XmlNode town = doc.CreateElement("EstimatedRestorationFees");
                        town.AppendChild(doc.CreateTextNode(d_to.feesPayable[i].estimatedRestorationFees));
                        currentOwnerNode.AppendChild(town);
                    }
                }

                // One APPLICANT element is written for each array entry, with eight text children
                // followed by the DisplayOwnCountry flag.
                if (d_to.applicant != null)
                {
                    XmlNode currentOwnerDetailsNode = doc.CreateElement("APPLICANTS");
                    assignmentDetails.AppendChild(currentOwnerDetailsNode);

                    for (int i = 0; i < d_to.applicant.Length; i++)
                    {
                        // Applicants returned by the service in SplitD10Batch never have
                        // displayOwnCountry set there. They are written here with whatever that
                        // field holds, which is "0" for a new object if the field starts false.
                        XmlNode currentOwnerNode = doc.CreateElement("APPLICANT");
                        currentOwnerDetailsNode.AppendChild(currentOwnerNode);

                        XmlNode gender = doc.CreateElement("Name");
                        gender.AppendChild(doc.CreateTextNode(d_to.applicant[i].name));
                        currentOwnerNode.AppendChild(gender);
                        XmlNode countryCode = doc.CreateElement("Address");
                        countryCode.AppendChild(doc.CreateTextNode(d_to.applicant[i].address));
                        currentOwnerNode.AppendChild(countryCode);
                        XmlNode countryName = doc.CreateElement("CountryCode");
                        countryName.AppendChild(doc.CreateTextNode(d_to.applicant[i].countryCode));
                        currentOwnerNode.AppendChild(countryName);
                        XmlNode zipCode = doc.CreateElement("ZIPCode");
                        zipCode.AppendChild(doc.CreateTextNode(d_to.applicant[i].zipCode));
                        currentOwnerNode.AppendChild(zipCode);
                        XmlNode town = doc.CreateElement("Town");
                        town.AppendChild(doc.CreateTextNode(d_to.applicant[i].town));
                        currentOwnerNode.AppendChild(town);
                        XmlNode phone = doc.CreateElement("Phone");
                        phone.AppendChild(doc.CreateTextNode(d_to.applicant[i].phone));
                        currentOwnerNode.AppendChild(phone);
                        XmlNode fax = doc.CreateElement("Fax");
                        fax.AppendChild(doc.CreateTextNode(d_to.applicant[i].fax));
                        currentOwnerNode.AppendChild(fax);
                        XmlNode email = doc.CreateElement("Email");
                        email.AppendChild(doc.CreateTextNode(d_to.applicant[i].email));
                        currentOwnerNode.AppendChild(email);
                        // DisplayOwnCountry is written as "1" or "0". SplitD10Batch compares this
                        // flag with case, so "1" is the form that reads back reliably.
                        if (d_to.applicant[i].displayOwnCountry == true)
                        {
                            XmlNode displayOwnCountry = doc.CreateElement("DisplayOwnCountry");
                            displayOwnCountry.AppendChild(doc.CreateTextNode("1"));
                            currentOwnerNode.AppendChild(displayOwnCountry);
                        }
                        else
                        {
                            XmlNode displayOwnCountry = doc.CreateElement("DisplayOwnCountry");
                            displayOwnCountry.AppendChild(doc.CreateTextNode("0"));
                            currentOwnerNode.AppendChild(displayOwnCountry);
                        }
                    }
                }

                // The address for service is a single object, not a list. It carries the same
                // eight contact fields as an applicant but no DisplayOwnCountry element.
                if (d_to.addressForService != null)
                {
                    XmlNode addressForServiceNode = doc.CreateElement("ADDRESSFORSERVICE");
                    assignmentDetails.AppendChild(addressForServiceNode);

                    XmlNode gender = doc.CreateElement("Name");
                    gender.AppendChild(doc.CreateTextNode(d_to.addressForService.name));
                    addressForServiceNode.AppendChild(gender);
                    XmlNode countryCode = doc.CreateElement("Address");
                    countryCode.AppendChild(doc.CreateTextNode(d_to.addressForService.address));
                    addressForServiceNode.AppendChild(countryCode);
                    XmlNode countryName = doc.CreateElement("CountryCode");
                    countryName.AppendChild(doc.CreateTextNode(d_to.addressForService.countryCode));
                    addressForServiceNode.AppendChild(countryName);
                    XmlNode zipCode = doc.CreateElement("ZIPCode");
                    zipCode.AppendChild(doc.CreateTextNode(d_to.addressForService.zipCode));
                    addressForServiceNode.AppendChild(zipCode);
                    XmlNode town = doc.CreateElement("Town");
                    town.AppendChild(doc.CreateTextNode(d_to.addressForService.town));
                    addressForServiceNode.AppendChild(town);
                    XmlNode phone = doc.CreateElement("Phone");
                    phone.AppendChild(doc.CreateTextNode(d_to.addressForService.phone));
                    addressForServiceNode.AppendChild(phone);
                    XmlNode fax = doc.CreateElement("Fax");
                    fax.AppendChild(doc.CreateTextNode(d_to.addressForService.fax));
                    addressForServiceNode.AppendChild(fax);
                    XmlNode email = doc.CreateElement("Email");
                    email.AppendChild(doc.CreateTextNode(d_to.addressForService.email));
                    addressForServiceNode.AppendChild(email);
                }
                // The group is spelled RECORDATTACHEMENTS, and SplitD10Batch matches the same
                // spelling. Renaming it on one side only would make the reader skip attachments in
                // the files it reads.
                if (d_to.recAttachments != null)
                {
                    XmlNode currentOwnerDetailsNode = doc.CreateElement("RECORDATTACHEMENTS");
                    assignmentDetails.AppendChild(currentOwnerDetailsNode);

                    for (int i = 0; i < d_to.recAttachments.Length; i++)
                    {
                        XmlNode recordTitleDetailsNode = doc.CreateElement("RECORDATTACHMENT");
                        currentOwnerDetailsNode.AppendChild(recordTitleDetailsNode);

                        // Each attachment is written with four children: description, extension,
                        // type and the FileField content.
                        XmlNode fileDescription = doc.CreateElement("FileDescription");
                        fileDescription.AppendChild(doc.CreateTextNode(d_to.recAttachments[i].fileDescription));
                        recordTitleDetailsNode.AppendChild(fileDescription);
                        // The extension is written as it stands on the object. Objects built by
                        // SplitD10Batch already have a single leading dot, for example ".pdf".
                        XmlNode fileExtension = doc.CreateElement("FileExtension");
                        fileExtension.AppendChild(doc.CreateTextNode(d_to.recAttachments[i].fileExtension));
                        recordTitleDetailsNode.AppendChild(fileExtension);
                        XmlNode fileType = doc.CreateElement("FileType");
                        fileType.AppendChild(doc.CreateTextNode(d_to.recAttachments[i].fileType));
                        recordTitleDetailsNode.AppendChild(fileType);
                        // FileField content is added as a plain text node. XmlDocument escapes
                        // characters such as & and < on save, so the text is kept as it was read.
                        XmlNode fileContent = doc.CreateElement("FileField");
                        fileContent.AppendChild(doc.CreateTextNode(d_to.recAttachments[i].fileField));
                        recordTitleDetailsNode.AppendChild(fileContent);
                    }
                }
                // The folder name must already end with a separator, because the path is built by
                // plain concatenation.
                doc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception ex)
            {
                // Errors are written to the local log first and then sent to the web service. A
                // failure while reporting is swallowed; the failed write is rethrown to the
                // caller.
                this.AddErrorLog(this.GetConfig(LocalFolders.errorLogPath.ToString()) + this.GetConfig(XMLFileNames.errorLogFile.ToString()), this.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The service call sits in its own try, so a reporting failure cannot replace the
                // original exception.
                try
                {
                    // The parameterless constructor of the generated SOAP client takes its
                    // endpoint from the application configuration.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient cubaWs =
                            new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // The service call needs TLS 1.2, and this setting applies to the whole
                    // process.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The report carries the exception type, message and stack trace, together
                    // with the current method name and a client version label. The third argument
                    // is always an empty string here.
                    cubaWs.AddErrorLog(
                         GlobalVariables.userAccount,
                         GlobalVariables.userAccountPWD,
                         "",
                         "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace,
                         "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion),
                         GetCurrentMethod(),
                         GlobalVariables.servKey);
                }
                catch(Exception ex2) { }
                // A bare throw keeps the original stack trace. The exception reaches the catch in
                // SplitD10Batch, which logs it a second time, stops the loop and returns
                // ex.Message, so the remaining records are not split.
                throw;
            }
        }
        /// <summary>
        /// Splits one D10 batch file into one file per request record, fills in data from the
        /// registry service and records the summed fee estimates. Returns an empty string on
        /// success, or otherwise the last service error or exception message.
        /// </summary>
        private string SplitD10Batch(string infile)
        {
            // This stays empty unless the service reports an error for a record or an exception is
            // caught. An empty return value is what callers receive on success.
            string errMessage = "";
            // This holds the folder path returned by CreateNewValidationFolder. It is empty until
            // a BatchDetails element has been processed.
            string newinfile = "";
            string fileName = Path.GetFileNameWithoutExtension(infile);
            // The object is set to a new BatchObject right after loading, so the null checks on bo
            // later never fail in practice.
            BatchObject bo = null;
            // This remains null until the first D10RenewRestore element is read. The final cost
            // update tests it to tell whether any record was seen.
            D10RestoreRenewObject to = null;

            // These working objects are replaced at the start of each group and after each child
            // is added. Objects already placed in arrays are therefore never changed later.
            D10FeesPayableObject tmpOCDO = new D10FeesPayableObject();
            ApplicantObject aO = new ApplicantObject();
            ApplicantObject rO = new ApplicantObject();
            RecordAttachmentsObject racO = new RecordAttachmentsObject();

            // The three lists live for the whole batch and are shared by all records. Each group
            // copies its list into an array and clears it, so the next record starts from zero.
            System.Collections.ArrayList al_currentOwnerDetails = new System.Collections.ArrayList();
            System.Collections.ArrayList al_recordedOwnerDetails = new System.Collections.ArrayList();
            System.Collections.ArrayList al_recAttDetails = new System.Collections.ArrayList();

            XmlDocument doc = new XmlDocument();
            // The reader is declared outside the try so that the finally block can close it.
            XmlTextReader tr = null;

            try
            {
                // XmlTextReader opens the file by path and holds it open until the finally block
                // runs.
                tr = new XmlTextReader(infile);
                // Whitespace nodes are dropped, so the child loops below see only elements.
                tr.WhitespaceHandling = WhitespaceHandling.None;
                // Malformed XML makes Load throw. The catch then logs the exception and returns
                // its message, and no split files are written.
                doc.Load(tr);

                // The object created here stands in for a missing BatchDetails element. In that
                // case records are still written, with a null batch number in the file name.
                bo = new BatchObject();

                // fileCount numbers the output files, and batchCost sums recordCost over every
                // written record.
                int fileCount = 0;
                double batchCost = 0;

                // doc.ChildNodes holds the declaration and the root. Only a root named
                // d10renew_restore_batch is processed, so a file with any other root writes
                // nothing and returns an empty string.
                XmlNodeList xmlnl_Node_1 = doc.ChildNodes;
                foreach (XmlNode xmln in xmlnl_Node_1)
                {
                    // Element names are matched without regard to letter case throughout this
                    // method.
                    if (xmln.Name.ToLower() == ("d10renew_restore_batch").ToLower())
                    {
                        XmlNodeList xmlnl_Child_1 = xmln.ChildNodes;
                        // Children other than BatchDetails and D10RenewRestore are ignored, as are
                        // XML comments.
                        foreach (XmlNode xmlchildn in xmlnl_Child_1)
                        {
                            if (xmlchildn.Name.ToLower() == ("batchdetails").ToLower())
                            {
                                // The batch object is created again here, so only the last
                                // BatchDetails element in the file counts.
                                bo = new BatchObject();

                                // Inside BatchDetails, unknown elements are skipped. If an element
                                // appears twice, the last one wins, because each case simply
                                // assigns.
                                foreach (XmlNode xmln1 in xmlchildn)
                                {
                                    switch (xmln1.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            bo.batchNumber = xmln1.InnerText;
                                            break;
                                        case "uniquecode":
                                            bo.uniqueCode = xmln1.InnerText;
                                            break;
                                        case "useraccount":
                                            bo.userAccount = xmln1.InnerText;
                                            break;
                                        // recordCount keeps the header text as it is. It is not
                                        // compared with the number of D10RenewRestore elements
                                        // actually found.
                                        case "recordcount":
                                            bo.recordCount = xmln1.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            bo.estimatedBatchCost = xmln1.InnerText;
                                            // An empty estimated batch cost becomes "0", so later
                                            // code never sees an empty string for it.
                                            if (xmln1.InnerText == "")
                                            {
                                                bo.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            bo.paymentMethod = xmln1.InnerText;
                                            break;
                                        case "creationdate":
                                            bo.creationDate = xmln1.InnerText;
                                            break;
                                    }
                                }

                                // The output folder is named after the batch number, so
                                // BatchDetails must come before any D10RenewRestore element. If it
                                // does not, those records are written with an empty folder prefix.
                                newinfile = this.CreateNewValidationFolder("D10" + bo.batchNumber);
                            }
                            else if (xmlchildn.Name.ToLower() == ("d10renewrestore").ToLower())
                            {
                                // A fresh object per record means that fields missing from this
                                // record stay at their defaults and are never inherited from the
                                // previous record.
                                to = new D10RestoreRenewObject();
                                // recordCost collects only the flagged estimates of this record.
                                // For example, a record with a flagged renewal estimate of 100 and
                                // an unflagged restoration estimate of 40 adds 100.
                                double recordCost = 0;

                                foreach (XmlNode xmln1 in xmlchildn)
                                {
                                    switch (xmln1.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            to.applicationNumber = xmln1.InnerText;
                                            break;
                                        // The flag decides below how much data the service
                                        // supplies. Either way, the service is called once for
                                        // every record.
                                        case "useofficedata":
                                            // Only "true" in any letter case, or "1", count as
                                            // yes. Every other value, including an empty one,
                                            // means no.
                                            if (xmln1.InnerText.ToLower() == "true" || xmln1.InnerText == "1")
                                            {
                                                to.useOfficeData = true;
                                            }
                                            else
                                            {
                                                to.useOfficeData = false;
                                            }
                                            break;
                                        case "articles":
                                            to.articles = xmln1.InnerText;
                                            break;
                                        case "designtype":
                                            to.designType = xmln1.InnerText;
                                            break;
                                        case "uniquereference":
                                            to.uniqueReference = xmln1.InnerText;
                                            break;
                                        case "fees_payable":
                                            // A new fees object is created for the FEES_PAYABLE
                                            // group. Each item then gets its own object after it
                                            // is added to the list.
                                            tmpOCDO = new D10FeesPayableObject();

                                            foreach (XmlNode tempcn in xmln1.ChildNodes)
                                            {
                                                switch (tempcn.Name.ToLower())
                                                {
                                                    // Only FEES_ITEM children are read field by field.
                                                    // The switch ignores any other name, but the code
                                                    // after it still adds an entry.
                                                    case "fees_item":
                                                        foreach (XmlNode cn in tempcn.ChildNodes)
                                                        {
                                                            switch (cn.Name.ToLower())
                                                            {
                                                                case "renewalyear":
                                                                    tmpOCDO.renewalYear = cn.InnerText;
                                                                    break;
                                                                case "renewalfees":
                                                                    // The same "true" in any case or "1" rule applies to
                                                                    // all three fee flags. For example, "TRUE" counts as
                                                                    // yes, while "yes" and "" count as no.
                                                                    if (cn.InnerText.ToLower() == "true" || cn.InnerText == "1")
                                                                    {
                                                                        tmpOCDO.renewalFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        tmpOCDO.renewalFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedrenewalfees":
                                                                    tmpOCDO.estimatedRenewalFees = cn.InnerText;
                                                                    // Each estimate is added only if its yes/no flag
                                                                    // inside the same FEES_ITEM has already been read.
                                                                    // The flag element must therefore come before its
                                                                    // estimate element; if the order is reversed, the
                                                                    // estimate is not counted in recordCost.
                                                                    if (tmpOCDO.renewalFees && tmpOCDO.estimatedRenewalFees != "")
                                                                    {
                                                                        // Parsing uses the invariant culture, so "12.50" is
                                                                        // read as 12.5 whatever the machine's regional
                                                                        // settings. Text that is not a number throws, and
                                                                        // the whole split stops in the catch below.
                                                                        recordCost += double.Parse(tmpOCDO.estimatedRenewalFees, System.Globalization.CultureInfo.InvariantCulture);
                                                                    }
                                                                    // A flagged renewal estimate of "0" is parsed and
                                                                    // adds 0, because only the empty string is skipped
                                                                    // for this fee.
                                                                    break;
                                                                case "extentionfees":
                                                                    if (cn.InnerText.ToLower() == "true" || cn.InnerText == "1")
                                                                    {
                                                                        tmpOCDO.extentionFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        tmpOCDO.extentionFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedextentionfees":
                                                                    tmpOCDO.estimatedExtentionFees = cn.InnerText;
                                                                    // A flagged extension fee of "0" is skipped because
                                                                    // it would add nothing. Two flagged items with
                                                                    // estimates 30 and 20 give a recordCost of 50 for
                                                                    // the record.
                                                                    if (tmpOCDO.extentionFees && tmpOCDO.estimatedExtentionFees != "0" && tmpOCDO.estimatedExtentionFees != "")
                                                                    {
                                                                        recordCost += double.Parse(tmpOCDO.estimatedExtentionFees, System.Globalization.CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;
                                                                // The restoration fee behaves like the extension
                                                                // fee. An estimate is counted only when its flag was
                                                                // read earlier in the same item and is yes, and the
                                                                // estimate is neither "0" nor empty.
                                                                case "restorationfees":
                                                                    if (cn.InnerText.ToLower() == "true" || cn.InnerText == "1")
                                                                    {
                                                                        tmpOCDO.restorationFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        tmpOCDO.restorationFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedrestorationfees":
                                                                    tmpOCDO.estimatedRestorationFees = cn.InnerText;
                                                                    if (tmpOCDO.restorationFees && tmpOCDO.estimatedRestorationFees != "0" && tmpOCDO.estimatedRestorationFees != "")
                                                                    {
                                                                        recordCost += double.Parse(tmpOCDO.estimatedRestorationFees, System.Globalization.CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        // This break leaves the FEES_ITEM case only. The
                                                        // item is added to the list after the switch,
                                                        // whatever the child's name was.
                                                        break;
                                                }

                                                // Every child of FEES_PAYABLE adds one entry, even a
                                                // child that is not FEES_ITEM. Such a child adds an
                                                // empty fees object.
                                                al_currentOwnerDetails.Add(tmpOCDO);
                                                // An XML comment inside FEES_PAYABLE is also a child
                                                // node, named #comment. It would add an empty fees
                                                // object here, which CreateD10XMLFile writes as an
                                                // extra FEES_ITEM.
                                                tmpOCDO = new D10FeesPayableObject();
                                            }

                                            // The collected items are copied to a typed array, and
                                            // the list is cleared so the next record starts empty.
                                            // The list is declared once per batch and reused for
                                            // every record.
                                            D10FeesPayableObject[] olD101s = new D10FeesPayableObject[al_currentOwnerDetails.Count];
                                            al_currentOwnerDetails.CopyTo(olD101s);
                                            al_currentOwnerDetails.Clear();

                                            // A second FEES_PAYABLE element in the same record
                                            // would replace this array rather than add to it. Its
                                            // estimates would still be added to recordCost.
                                            to.feesPayable = olD101s;
                                            break;
                                        case "applicants":
                                            // The applicant group follows the same pattern as
                                            // fees: one object per child, then a copy to an array
                                            // and a clear of the shared list.
                                            aO = new ApplicantObject();

                                            foreach (XmlNode tempcn in xmln1.ChildNodes)
                                            {
                                                switch (tempcn.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // Unknown child names inside APPLICANT are ignored.
                                                        // Fields that are absent stay null on the object.
                                                        foreach (XmlNode cn in tempcn.ChildNodes)
                                                        {
                                                            switch (cn.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    aO.name = cn.InnerText;
                                                                    break;
                                                                case "address":
                                                                    aO.address = cn.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    aO.countryCode = cn.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    aO.zipCode = cn.InnerText;
                                                                    break;
                                                                case "town":
                                                                    aO.town = cn.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    aO.phone = cn.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    aO.fax = cn.InnerText;
                                                                    break;
                                                                case "email":
                                                                    aO.email = cn.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Unlike the other flags, this comparison is
                                                                    // case-sensitive. "True" is therefore read as no.
                                                                    if (cn.InnerText == "true" || cn.InnerText == "1")
                                                                    {
                                                                        aO.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        aO.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // As with fees, every child of APPLICANTS adds an
                                                // entry, even a child that is not APPLICANT.
                                                al_recordedOwnerDetails.Add(aO);
                                                // The fresh object left here is the one the office
                                                // data path fills first. It therefore never carries
                                                // values from the file.
                                                aO = new ApplicantObject();
                                            }

                                            ApplicantObject[] olaRs = new ApplicantObject[al_recordedOwnerDetails.Count];
                                            al_recordedOwnerDetails.CopyTo(olaRs);
                                            al_recordedOwnerDetails.Clear();

                                            // Without UseOfficeData, or when the service returns
                                            // no applicants, this array from the file is the one
                                            // written.
                                            to.applicant = olaRs;
                                            break;
                                        // The address for service is read straight into a single
                                        // object, with no list and no wrapping element per entry.
                                        case "addressforservice":
                                            rO = new ApplicantObject();

                                            // Later duplicates of a contact element overwrite
                                            // earlier ones. Unknown children are ignored.
                                            foreach (XmlNode cn in xmln1.ChildNodes)
                                            {
                                                switch (cn.Name.ToLower())
                                                {
                                                    case "name":
                                                        rO.name = cn.InnerText;
                                                        break;
                                                    case "address":
                                                        rO.address = cn.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        rO.countryCode = cn.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        rO.zipCode = cn.InnerText;
                                                        break;
                                                    case "town":
                                                        rO.town = cn.InnerText;
                                                        break;
                                                    case "phone":
                                                        rO.phone = cn.InnerText;
                                                        break;
                                                    case "fax":
                                                        rO.fax = cn.InnerText;
                                                        break;
                                                    case "email":
                                                        rO.email = cn.InnerText;
                                                        break;
                                                }
                                            }

                                            to.addressForService = rO;

                                            break;
                                        case "recordattachements":
                                            // The attachment group follows the same add, copy and
                                            // clear pattern as fees and applicants, using
                                            // al_recAttDetails.
                                            racO = new RecordAttachmentsObject();

                                            foreach (XmlNode tempcn in xmln1.ChildNodes)
                                            {
                                                switch (tempcn.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode cn in tempcn.ChildNodes)
                                                        {
                                                            switch (cn.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    racO.fileDescription = cn.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    // An empty FileExtension still gets the leading dot,
                                                                    // so it ends up as a lone ".".
                                                                    racO.fileExtension = cn.InnerText;
                                                                    // Any dots in the extension are removed and a single
                                                                    // leading dot is added. Both "pdf" and ".pdf" become
                                                                    // ".pdf".
                                                                    racO.fileExtension = "." + racO.fileExtension.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    racO.fileType = cn.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    racO.fileField = cn.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // As with the other groups, every child of the
                                                // attachment group adds an entry, including one that
                                                // is not a RECORDATTACHMENT.
                                                al_recAttDetails.Add(racO);
                                                racO = new RecordAttachmentsObject();
                                            }

                                            RecordAttachmentsObject[] olsRs = new RecordAttachmentsObject[al_recAttDetails.Count];
                                            al_recAttDetails.CopyTo(olsRs);
                                            al_recAttDetails.Clear();

                                            to.recAttachments = olsRs;
                                            break;
                                    }
                                }

                                // Office data replaces the articles, the applicants and the
                                // address for service read from the file, but only when the web
                                // service reports no error. Applicants and address are replaced
                                // only when the service returns them, so file values stay
                                // otherwise.
                                if (to.useOfficeData)
                                {
                                    // A new client is created for each record, and the TLS 1.2
                                    // setting is applied again before each call.
                                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient cubaWs =
                                    new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                    // The application number is the only value taken from the
                                    // record. If the file had no ApplicationNumber element, the
                                    // service is called with null.
                                    PublicDesignsObject obj = cubaWs.GetRenewalDesignObject(to.applicationNumber, GlobalVariables.userAccount,
                                            GlobalVariables.userAccountPWD, "SERVICE_KEY_PLACEHOLDER");
                                    if (obj.noError == true)
                                    {
                                        // On success the articles are always overwritten with the
                                        // service value, whereas the applicants and the address
                                        // for service are overwritten only when non-null.
                                        to.articles = obj.article;
                                        // locarnoClass is set only on this path. CreateD10XMLFile
                                        // does not write it, so it does not appear in the split
                                        // file.
                                        to.locarnoClass = obj.DSclass;
                                        if (obj.applicants != null)
                                        {
                                            // At this point al_recordedOwnerDetails is empty,
                                            // because the applicants case cleared it after its
                                            // copy. The array built here therefore holds only the
                                            // applicants returned by the service.
                                            for (int j = 0; j < obj.applicants.Length; j++)
                                            {
                                                // displayOwnCountry is not copied from the service,
                                                // so each of these applicants keeps the value of a
                                                // newly created ApplicantObject.
                                                aO.name = obj.applicants[j].name;
                                                aO.address = obj.applicants[j].address;
                                                aO.countryCode = obj.applicants[j].countryCode;
                                                aO.zipCode = obj.applicants[j].zipCode;
                                                aO.town = obj.applicants[j].town;
                                                aO.phone = obj.applicants[j].phone;
                                                aO.fax = obj.applicants[j].fax;
                                                aO.email = obj.applicants[j].email;

                                                al_recordedOwnerDetails.Add(aO);
                                                // A new object is created for each service
                                                // applicant, so every array element is a separate
                                                // instance.
                                                aO = new ApplicantObject();
                                            }

                                            ApplicantObject[] olaRs = new ApplicantObject[al_recordedOwnerDetails.Count];
                                            al_recordedOwnerDetails.CopyTo(olaRs);
                                            al_recordedOwnerDetails.Clear();

                                            to.applicant = olaRs;
                                        }
                                        // When the service returns no address for service, the one
                                        // read from the file, or null if there was none, is kept.
                                        if (obj.addressForService != null)
                                        {
                                            rO = new ApplicantObject();

                                            rO.name = obj.addressForService.name;
                                            rO.address = obj.addressForService.address;
                                            rO.countryCode = obj.addressForService.countryCode;
                                            rO.zipCode = obj.addressForService.zipCode;
                                            rO.town = obj.addressForService.town;
                                            rO.phone = obj.addressForService.phone;
                                            rO.fax = obj.addressForService.fax;
                                            rO.email = obj.addressForService.email;

                                            to.addressForService = rO;
                                        }

                                        // recordStatus is taken from the legal status returned by
                                        // the service, on both the office data path and the other
                                        // path.
                                        to.recordStatus = obj.legalStatus;
                                    }
                                    else
                                    {
                                        // A service error does not stop the run. The record is
                                        // still written and its cost is still added, and only the
                                        // last error message is returned to the caller.
                                        errMessage = obj.errorMessage;
                                    }
                                }
                                else
                                {
                                    // Without office data, the service call still runs. Only the
                                    // articles and the legal status are taken from it, and the
                                    // applicants and address from the file are kept.
                                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient cubaWs =
                                    new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                    PublicDesignsObject obj = cubaWs.GetRenewalDesignObject(to.applicationNumber, GlobalVariables.userAccount,
                                            GlobalVariables.userAccountPWD, "SERVICE_KEY_PLACEHOLDER");
                                    // On a service error, the record keeps the articles from the
                                    // file and its recordStatus is not set.
                                    if (obj.noError == true)
                                    {
                                        to.articles = obj.article;
                                        to.recordStatus = obj.legalStatus;
                                    }
                                    else
                                    {
                                        errMessage = obj.errorMessage;
                                    }
                                }

                                // Each request record is written to its own file as soon as it is
                                // complete. fileCount gives the files the suffixes _0, _1, _2 and
                                // so on, in document order.
                                if (bo != null && to != null)
                                {
                                    // newinfile is the folder created for the most recent
                                    // BatchDetails, which is empty if none came first. The file is
                                    // named after bo.batchNumber, for example batch number B1 with
                                    // fileCount 0 gives B1_0.xml in that folder.
                                    CreateD10XMLFile(newinfile, bo.batchNumber, to, bo, fileCount);
                                    // The counter is increased only after CreateD10XMLFile
                                    // returns. An exception from that call skips both this
                                    // increment and the cost addition.
                                    fileCount++;
                                    // Only the estimates that were counted for this record are
                                    // added to the batch total.
                                    batchCost = batchCost + recordCost;
                                }
                            }
                        }
                    }

                }

                // The batch cost is recorded only if at least one request record was read. For a
                // batch with no records, nothing is updated.
                if (bo != null && to != null)
                {
                    // The batch total is stored with double.ToString in the current culture,
                    // unlike the invariant parse used for the individual fees. The record count
                    // passed on is the value taken from BatchDetails, not the number of files
                    // written.
                    UpdateXMLBatchCostCount(System.IO.Path.GetFileName(infile), bo.batchNumber, batchCost.ToString(System.Globalization.CultureInfo.InvariantCulture), bo.recordCount);
                }

            }
            catch(Exception ex)
            {
                // The local log path is built by concatenating two configuration values, the
                // folder and the file name.
                this.AddErrorLog(this.GetConfig(LocalFolders.errorLogPath.ToString()) + this.GetConfig(XMLFileNames.errorLogFile.ToString()), this.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // An exception message replaces any service error message collected earlier. The
                // caller sees only one of them.
                errMessage = ex.Message;
                // As in CreateD10XMLFile, a failure while reporting to the service is swallowed so
                // that the method still returns errMessage.
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient cubaWs =
                            new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    cubaWs.AddErrorLog(
                         GlobalVariables.userAccount,
                         GlobalVariables.userAccountPWD,
                         "",
                         "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace,
                         "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion),
                         GetCurrentMethod(),
                         GlobalVariables.servKey);
                }
                catch (Exception ex2) { }
            }
            finally
            {
                // The finally block runs after both success and failure. The input file stays open
                // until this point.
                tr.Close();
            }

            // A caller must treat any non-empty value as a failure. Records written before the
            // failure stay on disk.
            return errMessage;
        }
        /// <summary>
        /// Only the status codes 10, 15, 45, 48, 50 and 60 allow renewal. Every other code,
        /// including null or an unknown value, gives false.
        /// </summary>
        private bool ValidDSRenewalStatus(string currentStatus)
        {
            // The result starts false, so any code not matched below returns false.
            bool valid = false;

            // The match is exact string equality. A value such as "010" or " 10" falls to the
            // default and gives false, and a null string also goes to the default.
            switch (currentStatus)
            {
                // The accepted codes here are the same six that ValidDSRenewalDate can accept, so
                // the two checks agree on which codes are ever valid.
                case "10":
                    valid = true;
                    break;
                // The explicit false cases behave exactly like the default. They list codes that
                // are known to refuse renewal.
                case "11":
                    valid = false;
                    break;
                case "15":
                    valid = true;
                    break;
                case "20":
                    valid = false;
                    break;
                case "25":
                    valid = false;
                    break;
                case "30":
                    valid = false;
                    break;
                case "40":
                    valid = false;
                    break;
                case "45":
                    valid = true;
                    break;
                case "46":
                    valid = false;
                    break;
                case "47":
                    valid = false;
                    break;
                case "48":
                    valid = true;
                    break;
                case "49":
                    valid = false;
                    break;
                case "50":
                    valid = true;
                    break;
                case "60":
                    valid = true;
                    break;
                case "80":
                    valid = false;
                    break;
                case "100":
                    valid = false;
                    break;
                case "140":
                    valid = false;
                    break;
                default:
                    valid = false;
                    break;
            }

            // The method only reads its argument and has no side effects, so it can be called any
            // number of times.
            return valid;
        }
        /// <summary>
        /// Status 10 allows renewal whatever the date. The codes 15, 45, 48, 50 and 60 allow it
        /// only while the expiry date is today or later, and all other codes never allow it. The
        /// result is false when there is no expiry date.
        /// </summary>
        private bool ValidDSRenewalDate(string expiryDate, string currentStatus)
        {
            // The result starts false and stays false for an empty expiry date and for unmatched
            // codes.
            bool valid = false;

            // The checks from here down to 846 only set false, and the chain that follows decides
            // the result again for every code.
            if (expiryDate != "")
            {
                // Only the empty string counts as no date. A null expiry passes the test above,
                // and for the codes 15, 45, 48, 50 and 60 DateTime.Parse then throws
                // ArgumentNullException.
                if (currentStatus == "11")
                {
                    valid = false;
                }
                else if (currentStatus == "20")
                {
                    valid = false;
                }
                else if (currentStatus == "25")
                {
                    valid = false;
                }
                else if (currentStatus == "30")
                {
                    valid = false;
                }
                else if (currentStatus == "40")
                {
                    valid = false;
                }
                else if (currentStatus == "46")
                {
                    valid = false;
                }
                else if (currentStatus == "47")
                {
                    valid = false;
                }
                else if (currentStatus == "49")
                {
                    valid = false;
                }
                else if (currentStatus == "80")
                {
                    valid = false;
                }
                else if (currentStatus == "100")
                {
                    valid = false;
                }
                else if (currentStatus == "140")
                {
                    valid = false;
                }

                // Status 10 returns true without parsing the date, so even text that is not a date
                // is accepted for it.
                if (currentStatus == "10")
                {
                    valid = true;
                }
                else if (currentStatus == "15")
                {
                    // DateTime.Parse uses the current culture and throws on text that is not a
                    // date. The comparison is with the start of today, so an expiry of today is
                    // still accepted.
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else if (currentStatus == "45")
                {
                    // DateTime.Today has a zero time part. An expiry that parses to any moment of
                    // today is accepted, and one that parses to yesterday gives false.
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else if (currentStatus == "48")
                {
                    // The same comparison is repeated for each of the codes 48, 50 and 60. A
                    // change to the date rule has to be made in all five branches.
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else if (currentStatus == "50")
                {
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else if (currentStatus == "60")
                {
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else
                {
                    // All codes not listed in this chain end here, including those already set to
                    // false by the first chain, so this else alone decides them.
                    valid = false;
                }
            }
            else
            {
                // An empty expiry date gives false for every status, including 10, because the
                // code test is never reached.
                valid = false;
            }

            // Exceptions from DateTime.Parse are not caught here and propagate to the caller.
            return valid;
        }
    }
}

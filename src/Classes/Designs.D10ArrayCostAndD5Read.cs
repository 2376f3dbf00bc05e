/*
 * Reads design batch XML files from disk and turns them into in-memory objects or a display table.
 * Every public method loads the whole file into an XmlDocument through an XmlTextReader that skips
 * whitespace and has no resolver. It then walks the batch root, matching child element names after
 * lowercasing and copying their inner text into plain data objects. Nested lists such as fees,
 * applicants and attachments go into scratch ArrayLists that are copied into typed arrays and
 * cleared before the next record. Any exception is written to a local error log, then sent
 * best-effort to a remote SOAP service, and the method returns whatever it has at that moment.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using System.Collections;
using TorteVik.CUBAApplicationWS;
using System.IO;
using System.Data;

namespace TorteVik.Classes
{
     internal partial class Designs
     {
         #region D10

         /// <summary>
         /// Method to process a D10 xml file.
         /// </summary>
         ///<param name="xmlFile">The path of the D10 xml to process.</param>
         ///<returns>A Single D10RestoreRenewObject</returns>
        public D10RestoreRenewObject D10ReadObject(string xmlFile)
        {
                        #region Declarations
            DataView dVistaXmlData = new DataView(new System.Data.DataTable("XmlData"));
            dVistaXmlData.Table.Columns.Add("UniqueNo");
            dVistaXmlData.Table.Columns.Add("Title");
            dVistaXmlData.Table.Columns.Add("Class");
            dVistaXmlData.Table.Columns.Add("Status");

            // This object is replaced at the start of each record, so the method returns the last
            // record in the file. With no records it returns this empty instance. If parsing fails
            // partway, it returns the record being filled when the exception was raised.
            D10RestoreRenewObject d10 = new D10RestoreRenewObject();
            BatchObject batchObj = new BatchObject();
            XmlDocument doc = new XmlDocument();
            // Stays null until the file is opened inside the try block, and the finally block
            // closes it on every exit path.
            XmlTextReader reader = null;

            // These scratch objects are replaced each time their element is met, so no record
            // shares one with another.
            D10FeesPayableObject feesPayable = new D10FeesPayableObject();
            ApplicantObject address4Service = new ApplicantObject();
            ApplicantObject applicantObj = new ApplicantObject();
            RecordAttachmentsObject recAttachmentObj = new RecordAttachmentsObject();
            string fileName = Path.GetFileNameWithoutExtension(xmlFile);

            BatchObject batchTemp = new BatchObject();
            // The typed arrays are built fresh for each record. The ArrayLists are shared scratch
            // buffers for the whole file and are emptied after every copy.
            D10FeesPayableObject[] feesArr;
            ApplicantObject[] applicantArr;
            RecordAttachmentsObject[] attachmentArr;
            ArrayList designArr = new ArrayList();
            ArrayList feesArray = new ArrayList();
            ArrayList applicantArray = new ArrayList();
            ArrayList attachArray = new ArrayList();
            #endregion

            try
            {
                #region populate obj
      
                // The reader opens the file at the given path; a missing file or unreadable path
                // throws here and goes to the catch block.
                reader = new XmlTextReader(xmlFile);
                // With WhitespaceHandling.None, indentation and line breaks do not become text
                // nodes, so the ChildNodes loops below see only the meaningful nodes of the
                // markup.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // A null XmlResolver means Load does not fetch external DTDs or entities
                // referenced by the file, so parsing depends only on the file's own content.
                reader.XmlResolver = null;

                // Load reads the entire document into memory before any field is copied. Malformed
                // XML throws an XmlException here and no record is read.
                doc.Load(reader);

                #region batch Populate
                batchObj = new BatchObject();
                // This XPath is absolute and case-sensitive. The root must be exactly
                // D10RENEW_RESTORE_BATCH and the child exactly BatchDetails; otherwise the list is
                // empty and the batch fields keep their initial values.
                XmlNodeList xBatchDetails = doc.SelectNodes("/D10RENEW_RESTORE_BATCH/BatchDetails");
                foreach (XmlNode xBatchNode in xBatchDetails)
                {
                    foreach (XmlNode xBatchChildNode in xBatchNode.ChildNodes)
                    {
                        // Names are lowercased before the switch, so BatchNumber and BATCHNUMBER
                        // both match. Unknown elements fall to default and are ignored. If an
                        // element repeats, the later value overwrites the earlier one.
                        switch (xBatchChildNode.Name.ToLower())
                        {
                            case "batchnumber": batchObj.batchNumber = xBatchChildNode.InnerText; break;
                            case "uniquecode": batchObj.uniqueCode = xBatchChildNode.InnerText; break;
                            case "useraccount": batchObj.userAccount = xBatchChildNode.InnerText; break;
                            case "estimatedbatchcost": batchObj.estimatedBatchCost = xBatchChildNode.InnerText; break;
                            case "paymentmethod": batchObj.paymentMethod = xBatchChildNode.InnerText; break;
                            case "creationdate": batchObj.creationDate = xBatchChildNode.InnerText; break;
                            default: break;
                        }
                    }
                }
                #endregion

                // Selects every record element directly under the root, in document order, with
                // the same case-sensitive XPath rules as the batch query.
                XmlNodeList xRenewRecords = doc.SelectNodes("/D10RENEW_RESTORE_BATCH/D10RenewRestore");
                // Here the record count comes from the number of record elements found, not from
                // the file's own count element. Three D10RenewRestore elements give "3", and none
                // give "0".
                batchObj.recordCount = xRenewRecords.Count.ToString();

                foreach (XmlNode xRenewRecordNode in xRenewRecords)
                {
                    double estimatedFee = 0;

                    // A new object per record keeps the values of one record from carrying over
                    // into the next.
                    d10 = new D10RestoreRenewObject();

                    foreach (XmlNode xRenewRecordChild in xRenewRecordNode.ChildNodes)
                    {
                        // Each child of the record is matched by lowercased name. Children with no
                        // matching case are skipped, so extra elements in the file do no harm.
                        switch (xRenewRecordChild.Name.ToLower())
                        {
                            case "applicationnumber": d10.applicationNumber = xRenewRecordChild.InnerText; break;
                            case "articles": d10.articles = xRenewRecordChild.InnerText; break;
                            // The design type text is copied into both designType and
                            // locarnoClass, so the two fields always hold the same string after
                            // parsing.
                            case "designtype": d10.designType = xRenewRecordChild.InnerText;
                                d10.locarnoClass = xRenewRecordChild.InnerText; break;
                            case "uniquereference": d10.uniqueReference = xRenewRecordChild.InnerText; break;
                            // Builds the fee list for this record from the children of the fees
                            // element.
                            case "fees_payable":
                                feesPayable = new D10FeesPayableObject();

                                // Each child of fees_payable adds one entry to the list, including
                                // children not named fees_item, which add a default object. Two
                                // fees_item children give an array of length 2.
                                foreach (XmlNode xFeesPayNode in xRenewRecordChild.ChildNodes)
                                {
                                    switch (xFeesPayNode.Name.ToLower())
                                    {
                                        case "fees_item":
                                            foreach (XmlNode xFeeNode in xFeesPayNode.ChildNodes)
                                            {
                                                switch (xFeeNode.Name.ToLower())
                                                {
                                                    // Within one fees_item, each known child sets one
                                                    // field; a repeated child overwrites the earlier
                                                    // value.
                                                    case "renewalyear": feesPayable.renewalYear = xFeeNode.InnerText; break;
                                                    case "renewalfees":
                                                        // The flag is true only when the lowercased text is
                                                        // "true" or the raw text is exactly "1". So "TRUE"
                                                        // and "1" give true, while "yes", "0" and an empty
                                                        // element give false.
                                                        if (xFeeNode.InnerText.ToLower() == "true" || xFeeNode.InnerText == "1")
                                                        {
                                                            feesPayable.renewalFees = true;
                                                        }
                                                        else
                                                        {
                                                            feesPayable.renewalFees = false;
                                                        }
                                                        break;
                                                    case "estimatedrenewalfees":
                                                        // Estimated amounts are stored as the raw text, with
                                                        // no numeric parsing, so any string in the file
                                                        // passes through unchanged.
                                                        feesPayable.estimatedRenewalFees = xFeeNode.InnerText;
                                                        break;
                                                    case "extentionfees":
                                                        // Extension and restoration flags follow the same
                                                        // rule as the renewal flag: "true" in any case or
                                                        // exactly "1".
                                                        if (xFeeNode.InnerText.ToLower() == "true" || xFeeNode.InnerText == "1")
                                                        {
                                                            feesPayable.extentionFees = true;
                                                        }
                                                        else
                                                        {
                                                            feesPayable.extentionFees = false;
                                                        }
                                                        break;
                                                    case "estimatedextentionfees":
                                                        feesPayable.estimatedExtentionFees = xFeeNode.InnerText;
                                                        break;
                                                    case "restorationfees":
                                                        if (xFeeNode.InnerText.ToLower() == "true" || xFeeNode.InnerText == "1")
                                                        {
                                                            feesPayable.restorationFees = true;
                                                        }
                                                        else
                                                        {
                                                            feesPayable.restorationFees = false;
                                                        }
                                                        break;
                                                    case "estimatedrestorationfees":
                                                        feesPayable.estimatedRestorationFees = xFeeNode.InnerText;
                                                        break;
                                                    default: break;
                                                }
                                            }
                                            break;
                                        default: break;
                                    }
                                    // The ArrayList stores a reference, so a new fee object is
                                    // made right after each add. Without it, later fee items would
                                    // overwrite the entry already in the list.
                                    feesArray.Add(feesPayable);
                                    feesPayable = new D10FeesPayableObject();
                                }
                                // The list is copied into a typed array sized to its count and
                                // then cleared. Without the clear, the next record's fees would
                                // include this record's entries as well.
                                feesArr = new D10FeesPayableObject[feesArray.Count];
                                feesArray.CopyTo(feesArr);
                                feesArray.Clear();

                                // An empty fees_payable element yields a zero-length array, not
                                // null.
                                d10.feesPayable = feesArr;
                                break;
                            case "applicants":
                                // Applicants are collected the same way as fees, one object per
                                // child of the applicants element.
                                applicantObj = new ApplicantObject();

                                foreach (XmlNode xApplicantNode in xRenewRecordChild.ChildNodes)
                                {
                                    switch (xApplicantNode.Name.ToLower())
                                    {
                                        case "applicant":
                                            // Each applicant's fields come from the child elements
                                            // of one applicant node. Children of applicants with
                                            // other names add a default applicant.
                                            foreach (XmlNode xP10AppNameNode in xApplicantNode.ChildNodes)
                                            {
                                                switch (xP10AppNameNode.Name.ToLower())
                                                {
                                                    case "name": applicantObj.name = xP10AppNameNode.InnerText; break;
                                                    case "address": applicantObj.address = xP10AppNameNode.InnerText; break;
                                                    case "countrycode": applicantObj.countryCode = xP10AppNameNode.InnerText; break;
                                                    case "zipcode": applicantObj.zipCode = xP10AppNameNode.InnerText; break;
                                                    case "town": applicantObj.town = xP10AppNameNode.InnerText; break;
                                                    case "phone": applicantObj.phone = xP10AppNameNode.InnerText; break;
                                                    case "fax": applicantObj.fax = xP10AppNameNode.InnerText; break;
                                                    case "email": applicantObj.email = xP10AppNameNode.InnerText; break;
                                                    case "displayowncountry":
                                                        // Unlike the fee flags, this comparison is not
                                                        // lowercased, so only exactly "true" or "1" sets the
                                                        // flag; "True" gives false.
                                                        if (xP10AppNameNode.InnerText == "true" || xP10AppNameNode.InnerText == "1")
                                                        {
                                                            applicantObj.displayOwnCountry = true;
                                                        }
                                                        else
                                                        {
                                                            applicantObj.displayOwnCountry = false;
                                                        }
                                                        break;
                                                    default: break;
                                                }
                                            }
                                            break;
                                        default: break;
                                    }

                                    // A new applicant object is made after each add so that list
                                    // entries stay distinct.
                                    applicantArray.Add(applicantObj);
                                    applicantObj = new ApplicantObject();
                                }
                                // The applicant list is turned into an array and cleared before
                                // the next record uses it.
                                applicantArr = new ApplicantObject[applicantArray.Count];
                                applicantArray.CopyTo(applicantArr);
                                applicantArray.Clear();

                                d10.applicant = applicantArr;
                                break;
                            case "addressforservice":
                                // The address for service is a single object with no inner wrapper
                                // element; its fields are read straight from the children of
                                // addressforservice.
                                address4Service = new ApplicantObject();

                                foreach (XmlNode xAddress4ServNode in xRenewRecordChild.ChildNodes)
                                {
                                    switch (xAddress4ServNode.Name.ToLower())
                                    {

                                        case "name": address4Service.name = xAddress4ServNode.InnerText; break;
                                        case "address": address4Service.address = xAddress4ServNode.InnerText; break;
                                        case "countrycode": address4Service.countryCode = xAddress4ServNode.InnerText; break;
                                        case "zipcode": address4Service.zipCode = xAddress4ServNode.InnerText; break;
                                        case "town": address4Service.town = xAddress4ServNode.InnerText; break;
                                        case "phone": address4Service.phone = xAddress4ServNode.InnerText; break;
                                        case "fax": address4Service.fax = xAddress4ServNode.InnerText; break;
                                        case "email": address4Service.email = xAddress4ServNode.InnerText; break;
                                        default: break;
                                    }
                                }
                                // If addressforservice appears more than once in a record, the
                                // last one replaces the earlier ones.
                                d10.addressForService = address4Service;
                                break;
                            // The element name matched here is spelled "recordattachements" and
                            // must appear that way in the file after lowercasing.
                            case "recordattachements":
                                recAttachmentObj = new RecordAttachmentsObject();

                                foreach (XmlNode xRecAttachmentNode in xRenewRecordChild.ChildNodes)
                                {
                                    switch (xRecAttachmentNode.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            // Enumerating an XmlNode directly iterates its child
                                            // nodes, the same as using ChildNodes.
                                            foreach (XmlNode xRA in xRecAttachmentNode)
                                            {
                                                switch (xRA.Name.ToLower())
                                                {
                                                    case "filedescription": recAttachmentObj.fileDescription = xRA.InnerText; break;
                                                    case "fileextension": recAttachmentObj.fileExtension = xRA.InnerText; break;
                                                    case "filetype": recAttachmentObj.fileType = xRA.InnerText; break;
                                                    case "filefield": recAttachmentObj.fileField = xRA.InnerText; break;
                                                    default: break;
                                                }
                                            }
                                            break;
                                        default: break;
                                    }

                                    // An attachment is kept only when its description, type and
                                    // extension each differ from the empty string; other entries
                                    // are dropped and a new object is started.
                                    if (recAttachmentObj.fileDescription != "" && recAttachmentObj.fileType != "" && recAttachmentObj.fileExtension != "")
                                    {
                                        attachArray.Add(recAttachmentObj);
                                    }
                                    recAttachmentObj = new RecordAttachmentsObject();
                                }
                                // Attachments follow the same copy-and-clear step as fees and
                                // applicants, so each record gets its own array.
                                attachmentArr = new RecordAttachmentsObject[attachArray.Count];
                                attachArray.CopyTo(attachmentArr);
                                attachArray.Clear();
                                d10.recAttachments = attachmentArr;
                                break;
                            default: break;
                        }
                    }
                    // Every parsed record gets the same fixed status string, whatever the file
                    // contains.
                    d10.recordStatus = "Pending"; // Make a valid choice from the Enum.

                    dVistaXmlData.Table.Rows.Add(new object[] { d10.applicationNumber, d10.articles, d10.designType, d10.recordStatus });
                }

                #endregion
            }
            catch (Exception ex)
            {
                // On any failure, first writes a local log entry whose path is built by joining
                // two configuration values, with the exception message appended.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                dVistaXmlData = null;
                try
                {
                    // Then tries to report the full exception type, message and stack trace to the
                    // remote service. TLS 1.2 is selected process-wide before the call.
                    ApplicationServicesSoapClient appClient = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // Any failure of the remote report is swallowed by the inner catch, so the
                    // original exception is never rethrown and the caller only sees the return
                    // value.
                    appClient.AddErrorLog(Classes.GlobalVariables.userAccount, Classes.GlobalVariables.userAccountPWD,
                     "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) {/* DO NOTHING AS REPORTING & SERVICE IS ALREADY DOWN */ }
            }
            finally
            {
                // Closing here releases the file handle whether parsing succeeded or threw.
                reader.Close();
            }

            // Callers get a single object even when the batch holds several records;
            // D10ReadObjectArray returns all of them.
            return d10;
        }

        /// <summary>
        /// Method to process a D10 xml file.
        /// </summary>
        ///<param name="xmlFile">The path of the D10 xml to process.</param>
        ///<returns>An array of D10RestoreRenewObject objects for each D10 found in the supplied D10 *.xml.</returns>
        public D10RestoreRenewObject[] D10ReadObjectArray(string xmlFile)
        {
            #region Declarations
            DataView dVistaXmlData = new DataView(new System.Data.DataTable("XmlData"));
            dVistaXmlData.Table.Columns.Add("UniqueNo");
            dVistaXmlData.Table.Columns.Add("Title");
            dVistaXmlData.Table.Columns.Add("Class");
            dVistaXmlData.Table.Columns.Add("Status");

            D10RestoreRenewObject d10 = new D10RestoreRenewObject();
            BatchObject batchObj = new BatchObject();
            XmlDocument doc = new XmlDocument();
            XmlTextReader reader = null;
            // Collects one finished record per record element, in document order, before being
            // copied into the returned array.
            ArrayList d10Arr = new ArrayList();

            // Stays null unless parsing reaches the final copy, so a caller gets null whenever an
            // exception is raised before that point.
            D10RestoreRenewObject[] arrD10 = null;
            ApplicantObject address4Service = new ApplicantObject();
            D10FeesPayableObject feesPayable = new D10FeesPayableObject();
            ApplicantObject applicantObj = new ApplicantObject();
            RecordAttachmentsObject recAttachmentObj = new RecordAttachmentsObject();
            string fileName = Path.GetFileNameWithoutExtension(xmlFile);

            BatchObject batchTemp = new BatchObject();
            D10FeesPayableObject[] feesArr;
            ApplicantObject[] applicantArr;
            RecordAttachmentsObject[] attachmentArr;
            ArrayList designArr = new ArrayList();
            ArrayList feesArray = new ArrayList();
            ArrayList applicantArray = new ArrayList();
            ArrayList attachArray = new ArrayList();
            #endregion

            try
            {
                #region populate obj
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;

                doc.Load(reader);
                #region D10 Batch and D10
                batchObj = new BatchObject();
                // Walks the document's top-level nodes instead of using XPath. Nodes such as the
                // XML declaration or comments fail the name check and are skipped.
                XmlNodeList xRecList = doc.ChildNodes;
                foreach (XmlNode xRecNode in xRecList)
                {
                    // The root name is compared after lowercasing, so D10Renew_Restore_Batch in
                    // any letter case is accepted here, unlike the case-sensitive XPath in
                    // D10ReadObject.
                    if (xRecNode.Name.ToLower() == "d10renew_restore_batch")
                    {
                        XmlNodeList xArtChildList = xRecNode.ChildNodes;
                        foreach (XmlNode xArtChildNode in xArtChildList)
                        {
                            // Each BatchDetails element starts a new batch object, so if several
                            // appear the last one wins.
                            if (xArtChildNode.Name.ToLower() == "batchdetails")
                            {
                                batchObj = new BatchObject();
                                foreach (XmlNode xBatchNode in xArtChildNode)
                                {
                                    switch (xBatchNode.Name.ToLower())
                                    {
                                        case "batchnumber": batchObj.batchNumber = xBatchNode.InnerText; break;
                                        case "uniquecode": batchObj.uniqueCode = xBatchNode.InnerText; break;
                                        case "useraccount": batchObj.userAccount = xBatchNode.InnerText; break;
                                        // This method reads the record count from the file's own
                                        // element instead of counting records.
                                        case "recordcount": batchObj.recordCount = xBatchNode.InnerText; break;
                                        case "estimatedbatchcost":
                                            // Blank or whitespace-only cost text is normalised to
                                            // "0". For example "  " trims to empty and stores "0",
                                            // while "12.50" is stored as given.
                                            if (xBatchNode.InnerText.Trim() != "")
                                            {
                                                batchObj.estimatedBatchCost = xBatchNode.InnerText;
                                            }
                                            else
                                            {
                                                batchObj.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod": batchObj.paymentMethod = xBatchNode.InnerText; break;
                                        case "creationdate": batchObj.creationDate = xBatchNode.InnerText; break;
                                        default: break;
                                    }
                                }
                            }
                            else if (xArtChildNode.Name.ToLower() == "d10renewrestore")
                            {
                                // A new object per record matters because the list holds
                                // references; reusing one would make every entry the same record.
                                d10 = new D10RestoreRenewObject();

                                double estimatedFee = 0;

                                foreach (XmlNode xRenewData in xArtChildNode)
                                {
                                    switch (xRenewData.Name.ToLower())
                                    {
                                        // Field mapping per record matches D10ReadObject,
                                        // including the lowercased name match and last-value-wins
                                        // for repeated elements.
                                        case "applicationnumber": d10.applicationNumber = xRenewData.InnerText; break;
                                        case "articles": d10.articles = xRenewData.InnerText; break;
                                        // As in D10ReadObject, the design type text goes into both
                                        // designType and locarnoClass.
                                        case "designtype": d10.designType = xRenewData.InnerText;
                                            d10.locarnoClass = xRenewData.InnerText; break;
                                        case "uniquereference": d10.uniqueReference = xRenewData.InnerText; break;
                                        case "fees_payable":
                                            feesPayable = new D10FeesPayableObject();

                                            // Every child of fees_payable adds one fee entry, and
                                            // any non-fees_item child contributes a default
                                            // object.
                                            foreach (XmlNode xFeesPayNode in xRenewData.ChildNodes)
                                            {
                                                switch (xFeesPayNode.Name.ToLower())
                                                {
                                                    case "fees_item":
                                                        foreach (XmlNode xFeeNode in xFeesPayNode.ChildNodes)
                                                        {
                                                            switch (xFeeNode.Name.ToLower())
                                                            {
                                                                case "renewalyear": feesPayable.renewalYear = xFeeNode.InnerText; break;
                                                                case "renewalfees":
                                                                    // The fee flags accept "true" in any case or exactly
                                                                    // "1"; anything else, including an empty element, is
                                                                    // false.
                                                                    if (xFeeNode.InnerText.ToLower() == "true" || xFeeNode.InnerText == "1")
                                                                    {
                                                                        feesPayable.renewalFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        feesPayable.renewalFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedrenewalfees":
                                                                    feesPayable.estimatedRenewalFees = xFeeNode.InnerText;
                                                                    break;
                                                                case "extentionfees":
                                                                    if (xFeeNode.InnerText.ToLower() == "true" || xFeeNode.InnerText == "1")
                                                                    {
                                                                        feesPayable.extentionFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        feesPayable.extentionFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedextentionfees":
                                                                    feesPayable.estimatedExtentionFees = xFeeNode.InnerText;
                                                                    break;
                                                                case "restorationfees":
                                                                    if (xFeeNode.InnerText.ToLower() == "true" || xFeeNode.InnerText == "1")
                                                                    {
                                                                        feesPayable.restorationFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        feesPayable.restorationFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedrestorationfees":
                                                                    feesPayable.estimatedRestorationFees = xFeeNode.InnerText;
                                                                    break;
                                                                default: break;
                                                            }
                                                        }
                                                        break;
                                                    default: break;
                                                }
                                                // A fresh fee object after each add keeps the list
                                                // entries separate.
                                                feesArray.Add(feesPayable);
                                                feesPayable = new D10FeesPayableObject();
                                            }
                                            // The shared fee list is copied and cleared so the
                                            // next record starts with no fees.
                                            feesArr = new D10FeesPayableObject[feesArray.Count];
                                            feesArray.CopyTo(feesArr);
                                            feesArray.Clear();

                                            d10.feesPayable = feesArr;
                                            break;
                                        case "applicants":
                                            applicantObj = new ApplicantObject();

                                            foreach (XmlNode xApplicantNode in xRenewData.ChildNodes)
                                            {
                                                switch (xApplicantNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode xP10AppNameNode in xApplicantNode.ChildNodes)
                                                        {
                                                            switch (xP10AppNameNode.Name.ToLower())
                                                            {
                                                                case "name": applicantObj.name = xP10AppNameNode.InnerText; break;
                                                                case "address": applicantObj.address = xP10AppNameNode.InnerText; break;
                                                                case "countrycode": applicantObj.countryCode = xP10AppNameNode.InnerText; break;
                                                                case "zipcode": applicantObj.zipCode = xP10AppNameNode.InnerText; break;
                                                                case "town": applicantObj.town = xP10AppNameNode.InnerText; break;
                                                                case "phone": applicantObj.phone = xP10AppNameNode.InnerText; break;
                                                                case "fax": applicantObj.fax = xP10AppNameNode.InnerText; break;
                                                                case "email": applicantObj.email = xP10AppNameNode.InnerText; break;
                                                                case "displayowncountry":
                                                                    // This flag test is case-sensitive, as in
                                                                    // D10ReadObject: "true" or "1" only.
                                                                    if (xP10AppNameNode.InnerText == "true" || xP10AppNameNode.InnerText == "1")
                                                                    {
                                                                        applicantObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObj.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                                default: break;
                                                            }
                                                        }
                                                        break;
                                                    default: break;
                                                }

                                                applicantArray.Add(applicantObj);
                                                applicantObj = new ApplicantObject();
                                            }
                                            // Applicants are copied into this record's array and
                                            // the shared list is emptied for the next record.
                                            applicantArr = new ApplicantObject[applicantArray.Count];
                                            applicantArray.CopyTo(applicantArr);
                                            applicantArray.Clear();

                                            d10.applicant = applicantArr;
                                            break;
                                        case "addressforservice":
                                            address4Service = new ApplicantObject();

                                            // Address for service fields are read directly from
                                            // its children; a second addressforservice element
                                            // would replace the first.
                                            foreach (XmlNode xAddress4ServNode in xRenewData.ChildNodes)
                                            {
                                                switch (xAddress4ServNode.Name.ToLower())
                                                {
                                                    case "name": address4Service.name = xAddress4ServNode.InnerText; break;
                                                    case "address": address4Service.address = xAddress4ServNode.InnerText; break;
                                                    case "countrycode": address4Service.countryCode = xAddress4ServNode.InnerText; break;
                                                    case "zipcode": address4Service.zipCode = xAddress4ServNode.InnerText; break;
                                                    case "town": address4Service.town = xAddress4ServNode.InnerText; break;
                                                    case "phone": address4Service.phone = xAddress4ServNode.InnerText; break;
                                                    case "fax": address4Service.fax = xAddress4ServNode.InnerText; break;
                                                    case "email": address4Service.email = xAddress4ServNode.InnerText; break;
                                                    default: break;
                                                }
                                            }
                                            d10.addressForService = address4Service;
                                            break;
                                        case "recordattachements":
                                            recAttachmentObj = new RecordAttachmentsObject();

                                            // Attachments are gathered per child of
                                            // recordattachements.
                                            foreach (XmlNode xRecAttachmentNode in xRenewData.ChildNodes)
                                            {
                                                switch (xRecAttachmentNode.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode xRecAttachmentChildNode in xRecAttachmentNode.ChildNodes)
                                                        {
                                                            switch (xRecAttachmentChildNode.Name.ToLower())
                                                            {
                                                                case "filedescription": recAttachmentObj.fileDescription = xRecAttachmentChildNode.InnerText; break;
                                                                case "fileextension": recAttachmentObj.fileExtension = xRecAttachmentChildNode.InnerText; break;
                                                                case "filetype": recAttachmentObj.fileType = xRecAttachmentChildNode.InnerText; break;
                                                                case "filefield": recAttachmentObj.fileField = xRecAttachmentChildNode.InnerText; break;
                                                                default: break;
                                                            }
                                                        }
                                                        break;
                                                    default: break;
                                                }

                                                // In this method every child adds an attachment,
                                                // with no check on empty description, type or
                                                // extension, so the array length equals the number
                                                // of children.
                                                attachArray.Add(recAttachmentObj);
                                                recAttachmentObj = new RecordAttachmentsObject();
                                            }
                                            attachmentArr = new RecordAttachmentsObject[attachArray.Count];
                                            attachArray.CopyTo(attachmentArr);
                                            // Clearing after the copy keeps one record's
                                            // attachments out of the next record's array.
                                            attachArray.Clear();
                                            d10.recAttachments = attachmentArr;
                                            break;
                                        default: break;
                                    }
                                }
                                // Each record gets the same fixed status string as in
                                // D10ReadObject.
                                d10.recordStatus = "Pending";

                                // The record is added and the variable points to a new object, so
                                // later work cannot change the entry already stored.
                                d10Arr.Add(d10);
                                d10 = new D10RestoreRenewObject();
                            }
                        }
                    }
                }

                // The list becomes a typed array sized to its count; a valid file with no record
                // elements yields a zero-length array, not null.
                arrD10 = new D10RestoreRenewObject[d10Arr.Count];
                d10Arr.CopyTo(arrD10);
                d10Arr.Clear();
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                // Failure handling matches D10ReadObject: a local log entry, then a best-effort
                // remote report whose own failure is ignored.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                dVistaXmlData = null;
                try
                {
                    ApplicationServicesSoapClient appClient = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    appClient.AddErrorLog(Classes.GlobalVariables.userAccount, Classes.GlobalVariables.userAccountPWD,
                     "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) {/* DO NOTHING AS REPORTING & SERVICE IS ALREADY DOWN */ }
            }
            finally
            {
                // Runs on every exit path to release the file.
                reader.Close();
            }

            // Either the full array of records or null when an exception was caught before the
            // array was built.
            return arrD10;
        }

        /// <summary>
        /// Method to read a D10 file and obtain the estimated cost of the batch and one unique reference.
        /// </summary>
        /// <param name="xmlFile">A valid D10 XML file.</param>
        /// <returns>A DSCostRefObject object, populated with the estimated cost of a D10 batch and one unique reference.</returns>
        public DSCostRefObject GetD10CostReference(string xmlFile)
        {
            // Filled field by field from the file. On failure, whatever was set before the
            // exception is returned.
            DSCostRefObject dvFileCostRef = new DSCostRefObject();
            XmlDocument doc = new XmlDocument();
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;

                doc.Load(reader);

                // Uses the same case-sensitive absolute XPath as D10ReadObject; if the root or
                // child name differs in case, fileCost is never set.
                XmlNodeList xBatchDetails = doc.SelectNodes("/D10RENEW_RESTORE_BATCH/BatchDetails");
                foreach (XmlNode xBatchNode in xBatchDetails)
                {
                    foreach (XmlNode xBatchChildNode in xBatchNode.ChildNodes)
                    {
                        switch (xBatchChildNode.Name.ToLower())
                        {
                            case "estimatedbatchcost":
                                // A blank or whitespace-only cost becomes "0", so "" and "   "
                                // both give "0", while "40" is kept. With several BatchDetails
                                // elements, the last one's cost wins.
                                if (xBatchChildNode.InnerText.Trim() != "")
                                {
                                    dvFileCostRef.fileCost = xBatchChildNode.InnerText;
                                }
                                else
                                {
                                    dvFileCostRef.fileCost = "0";
                                }
                                break;
                            default: break;
                        }
                    }
                }

                // Scans every record only for its unique reference.
                XmlNodeList xRenewRecords = doc.SelectNodes("/D10RENEW_RESTORE_BATCH/D10RenewRestore");
                foreach (XmlNode xRenewRecordNode in xRenewRecords)
                {
                    foreach (XmlNode xRenewRecordChild in xRenewRecordNode.ChildNodes)
                    {
                        switch (xRenewRecordChild.Name.ToLower())
                        {
                            // Each match overwrites the previous one, so the result holds the
                            // reference of the last record that has this element. With one record,
                            // it is that record's reference.
                            case "uniquereference": dvFileCostRef.uniqueReference = xRenewRecordChild.InnerText; break;
                            default: break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs locally and then attempts the remote report; a failing report is ignored
                // and the method still returns.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    ApplicationServicesSoapClient appClient = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    appClient.AddErrorLog(Classes.GlobalVariables.userAccount, Classes.GlobalVariables.userAccountPWD,
                     "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) {/* DO NOTHING AS REPORTING & SERVICE IS ALREADY DOWN */ }
            }
            finally
            {
                // Closes the file whether the read succeeded or not.
                reader.Close();
            }

            // Callers get a single cost and a single reference for the whole file, however many
            // records it contains.
            return dvFileCostRef;
        }

        #endregion

        /// <summary>
        /// Method to process a D5 xml file.
        /// </summary>
        ///<param name="xmlFile">The path of the D5 xml to process.</param>
        ///<returns>A DataView of D5 objects for each D5 found in the supplied D5 *.xml.</returns>
        public DataView D5Read(string xmlFile)
        {
            #region vars
            // Builds a six-column table for display, one row per late-lodgement record, wrapped in
            // the DataView this method returns.
            DataView dVistaXmlData = new DataView(new System.Data.DataTable("XmlData"));
            dVistaXmlData.Table.Columns.Add("UniqueNo");
            dVistaXmlData.Table.Columns.Add("Title");
            dVistaXmlData.Table.Columns.Add("Class");
            dVistaXmlData.Table.Columns.Add("Status");
            // BatchNo and XMLType are extra columns not used by the D10 readers; each row records
            // its batch number and a fixed type code.
            dVistaXmlData.Table.Columns.Add("BatchNo");
            dVistaXmlData.Table.Columns.Add("XMLType");

            // Replaced for each record element; only its values are kept, copied into a table row.
            D5LateLodgementObject d5 = new D5LateLodgementObject();
            BatchObject batchObj = new BatchObject();
            XmlDocument doc = new XmlDocument();
            XmlTextReader reader = null;

            // These scratch objects are rebuilt whenever their element is met, as in the D10
            // readers.
            ApplicantObject address4Service = new ApplicantObject();
            ApplicantObject applicantObj = new ApplicantObject();
            RecordAttachmentsObject recAttachmentObj = new RecordAttachmentsObject();
            string fileName = Path.GetFileNameWithoutExtension(xmlFile);

            BatchObject batchTemp = new BatchObject();
            P10FeesPayableObject[] feesArr;
            ApplicantObject[] applicantArr;
            RecordAttachmentsObject[] attachmentArr;
            ArrayList designArr = new ArrayList();
            ArrayList feesArray = new ArrayList();
            ArrayList applicantArray = new ArrayList();
            ArrayList attachArray = new ArrayList();
            #endregion

            try
            {
                // Same loading setup as the D10 readers: no whitespace nodes and no external
                // resolution, with the whole file loaded before parsing.
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;

                doc.Load(reader);
                #region D5 Batch and D5
                // The batch object must be filled before the records that use it. The code reads
                // it in document order, so BatchDetails should come first in the file.
                batchObj = new BatchObject();
                XmlNodeList xRecList = doc.ChildNodes;
                foreach (XmlNode xRecNode in xRecList)
                {
                    // The root name is matched after lowercasing, so any letter case of
                    // D5LateLodgement_Batch is accepted.
                    if (xRecNode.Name.ToLower() == "d5latelodgement_batch")
                    {
                        XmlNodeList xArtChildList = xRecNode.ChildNodes;
                        foreach (XmlNode xArtChildNode in xArtChildList)
                        {
                            if (xArtChildNode.Name.ToLower() == "batchdetails")
                            {
                                // Each BatchDetails element starts a new batch object, and rows
                                // added later use its batch number.
                                batchObj = new BatchObject();
                                foreach (XmlNode xBatchNode in xArtChildNode)
                                {
                                    switch (xBatchNode.Name.ToLower())
                                    {
                                        case "batchnumber": batchObj.batchNumber = xBatchNode.InnerText; break;
                                        case "uniquecode": batchObj.uniqueCode = xBatchNode.InnerText; break;
                                        case "useraccount": batchObj.userAccount = xBatchNode.InnerText; break;
                                        case "recordcount": batchObj.recordCount = xBatchNode.InnerText; break;
                                        // The cost text is stored first and then replaced by "0"
                                        // only when it is exactly empty. Unlike the D10 readers,
                                        // there is no trim, so "  " is kept as "  ".
                                        case "estimatedbatchcost": batchObj.estimatedBatchCost = xBatchNode.InnerText;
                                            if (xBatchNode.InnerText == "") { batchObj.estimatedBatchCost = "0"; }; break;
                                        case "paymentmethod": batchObj.paymentMethod = xBatchNode.InnerText; break;
                                        case "creationdate": batchObj.creationDate = xBatchNode.InnerText; break;
                                        default: break;
                                    }
                                }
                            }
                            else if (xArtChildNode.Name.ToLower() == "d5latelodgement")
                            {
                                // A new object per record keeps one record's fields out of the
                                // next row.
                                d5 = new D5LateLodgementObject();

                                double estimatedFee = 0;

                                foreach (XmlNode xRenewData in xArtChildNode)
                                {
                                    switch (xRenewData.Name.ToLower())
                                    {
                                        case "applicationnumber": d5.applicationNumber = xRenewData.InnerText; break;
                                        case "useofficedata":
                                            // Uses the same rule as the fee flags: "true" in any
                                            // case or exactly "1" is true, and anything else is
                                            // false.
                                            if (xRenewData.InnerText.ToLower() == "true" || xRenewData.InnerText == "1") { d5.useOfficeData = true; } else { d5.useOfficeData = false; } break;
                                        // In this format the articles element fills the title
                                        // field, which later supplies the Title column.
                                        case "articles": d5.title = xRenewData.InnerText; break;
                                        case "uniquereference": d5.uniqueReference = xRenewData.InnerText; break;
                                        case "applicants":
                                            // Applicants are parsed into an array on the record
                                            // object; they do not appear in the returned table.
                                            applicantObj = new ApplicantObject();

                                            foreach (XmlNode xApplicantNode in xRenewData.ChildNodes)
                                            {
                                                switch (xApplicantNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode xP10AppNameNode in xApplicantNode.ChildNodes)
                                                        {
                                                            switch (xP10AppNameNode.Name.ToLower())
                                                            {
                                                                case "name": applicantObj.name = xP10AppNameNode.InnerText; break;
                                                                case "address": applicantObj.address = xP10AppNameNode.InnerText; break;
                                                                case "countrycode": applicantObj.countryCode = xP10AppNameNode.InnerText; break;
                                                                case "zipcode": applicantObj.zipCode = xP10AppNameNode.InnerText; break;
                                                                case "town": applicantObj.town = xP10AppNameNode.InnerText; break;
                                                                case "phone": applicantObj.phone = xP10AppNameNode.InnerText; break;
                                                                case "fax": applicantObj.fax = xP10AppNameNode.InnerText; break;
                                                                case "email": applicantObj.email = xP10AppNameNode.InnerText; break;
                                                                case "displayowncountry":
                                                                    // Case-sensitive here too: only "true" or "1" sets
                                                                    // displayOwnCountry.
                                                                    if (xP10AppNameNode.InnerText == "true" || xP10AppNameNode.InnerText == "1")
                                                                    {
                                                                        applicantObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObj.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                                default: break;
                                                            }
                                                        }
                                                        break;
                                                    default: break;
                                                }
                                                // Every child of applicants adds one entry, and the
                                                // shared list is cleared after the copy so records
                                                // do not mix.
                                                applicantArray.Add(applicantObj);
                                                applicantObj = new ApplicantObject();
                                            }
                                            applicantArr = new ApplicantObject[applicantArray.Count];
                                            applicantArray.CopyTo(applicantArr);
                                            applicantArray.Clear();

                                            d5.applicant = applicantArr;
                                            break;
                                        case "addressforservice":
                                            address4Service = new ApplicantObject();

                                            // Address for service fields come straight from its
                                            // children, and a repeated element replaces the
                                            // earlier one.
                                            foreach (XmlNode xAddress4ServNode in xRenewData.ChildNodes)
                                            {
                                                switch (xAddress4ServNode.Name.ToLower())
                                                {
                                                    case "name": address4Service.name = xAddress4ServNode.InnerText; break;
                                                    case "address": address4Service.address = xAddress4ServNode.InnerText; break;
                                                    case "countrycode": address4Service.countryCode = xAddress4ServNode.InnerText; break;
                                                    case "zipcode": address4Service.zipCode = xAddress4ServNode.InnerText; break;
                                                    case "town": address4Service.town = xAddress4ServNode.InnerText; break;
                                                    case "phone": address4Service.phone = xAddress4ServNode.InnerText; break;
                                                    case "fax": address4Service.fax = xAddress4ServNode.InnerText; break;
                                                    case "email": address4Service.email = xAddress4ServNode.InnerText; break;
                                                    default: break;
                                                }
                                            }
                                            d5.addressForService = address4Service;
                                            break;
                                        case "recordattachements":
                                            recAttachmentObj = new RecordAttachmentsObject();

                                            foreach (XmlNode xRecAttachmentNode in xRenewData.ChildNodes)
                                            {
                                                switch (xRecAttachmentNode.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode xRecAttachmentChildNode in xRecAttachmentNode.ChildNodes)
                                                        {
                                                            switch (xRecAttachmentChildNode.Name.ToLower())
                                                            {
                                                                case "filedescription": recAttachmentObj.fileDescription = xRecAttachmentChildNode.InnerText; break;
                                                                case "fileextension": recAttachmentObj.fileExtension = xRecAttachmentChildNode.InnerText; break;
                                                                case "filetype": recAttachmentObj.fileType = xRecAttachmentChildNode.InnerText; break;
                                                                case "filefield": recAttachmentObj.fileField = xRecAttachmentChildNode.InnerText; break;
                                                                default: break;
                                                            }
                                                        }
                                                        break;
                                                    default: break;
                                                }

                                                // As in D10ReadObject, an attachment is kept only
                                                // when description, type and extension are all
                                                // different from the empty string.
                                                if (recAttachmentObj.fileDescription != "" && recAttachmentObj.fileType != "" && recAttachmentObj.fileExtension != "")
                                                {
                                                    attachArray.Add(recAttachmentObj);
                                                }
                                                recAttachmentObj = new RecordAttachmentsObject();
                                            }
                                            // The kept attachments become this record's array, and
                                            // the shared list is emptied for the next record.
                                            attachmentArr = new RecordAttachmentsObject[attachArray.Count];
                                            attachArray.CopyTo(attachmentArr);
                                            attachArray.Clear();
                                            d5.recAttachments = attachmentArr;
                                            break;
                                        default: break;
                                    }
                                }
                                // Every D5 row gets this fixed status, whatever the file contains.
                                d5.recordStatus = "Waiting for user";

                                // Adds one row per record as application number, title, empty
                                // class, status, current batch number and the fixed type "D05".
                                // For a record under batch "B1" titled "Chair", the row reads
                                // number, "Chair", "", the status, "B1", "D05".
                                dVistaXmlData.Table.Rows.Add(new object[] { d5.applicationNumber, d5.title, "", d5.recordStatus, batchObj.batchNumber, "D05" });
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the failure locally, then attempts the remote report below and ignores any
                // failure of that report.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Setting the view to null means callers receive null after any parsing error, not
                // a partial table.
                dVistaXmlData = null;
                try
                {
                    ApplicationServicesSoapClient appClient = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    appClient.AddErrorLog(Classes.GlobalVariables.userAccount, Classes.GlobalVariables.userAccountPWD,
                     "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) {/* DO NOTHING AS REPORTING & SERVICE IS ALREADY DOWN */ }
            }
            finally
            {
                // Closes the file on every exit path.
                reader.Close();
            }

            // Returns the view over all rows added, an empty view when the root matched but held
            // no records, or null after an exception.
            return dVistaXmlData;
        }


    }
}

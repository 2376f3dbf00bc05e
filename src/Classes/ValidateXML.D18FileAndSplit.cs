/*
 * Splits a batch XML of renewal/restoration requests into one XML file per request and records the
 * batch's summed fee cost. SplitD18Batch loads the input, reads the BatchDetails header into a
 * BatchObject, creates a validation folder from the batch number, and parses each D10RenewRestore
 * element into a D10RestoreRenewObject, adding up the fees whose flags are set. Each parsed record
 * goes straight to CreateD18XMLFile, which rebuilds a standalone document with the same header, a
 * RecordCount of 1 and that one record, and saves it under an index-numbered name. After the loop,
 * the summed cost and the header's record count go to UpdateXMLBatchCostCount. Any error stops the
 * split, and its message is returned.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Globalization;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Windows.Forms.VisualStyles;
using System.Net;
 

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region Global


        #endregion

        #region D18
        /// <summary>
        /// Builds one single-request batch file from the parsed batch header and one
        /// renewal/restoration record, and saves it into the batch's validation folder. Any failure
        /// is logged locally and then to the server, and is then rethrown to the caller.
        /// </summary>
        private void CreateD18XMLFile(string p_batchFolderName, string p_batchNumber, D10RestoreRenewObject d_to, BatchObject p_bo, int p_listIndex)
        {
            // The whole build-and-save sits in one try. Any failure, from a null nested entry in
            // one of the arrays to a write error on Save, goes through the shared local and server
            // logging below before it reaches the caller.
            try
            {
                // Each call builds a new in-memory document and shares nothing with other calls.
                // Each split file therefore carries its own full copy of the batch header.
                XmlDocument doc = new XmlDocument();

                // The declaration names UTF-8, and saving the document to a file path uses the
                // encoding given in its declaration.
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(docNode);

                //
                // Write the master batch tags
                //
                XmlNode batchNode = doc.CreateElement("D10RENEW_RESTORE_BATCH");
                // The batch element is the document root. BatchDetails is written first and the
                // single request after it, the order SplitD18Batch needs when it reads a batch,
                // because the header must be seen before any record.
                doc.AppendChild(batchNode);

                XmlNode batchDetailsNode = doc.CreateElement("BatchDetails");
                batchNode.AppendChild(batchDetailsNode);


                // Header fields are written only when non-null, so an element missing from the
                // input is also missing here. An element that was present but empty was read as ""
                // and is written as an empty element.
                if (p_bo.batchNumber != null)
                {
                    XmlNode batchNumberNode = doc.CreateElement("BatchNumber");
                    batchNumberNode.AppendChild(doc.CreateTextNode(p_bo.batchNumber));
                    batchDetailsNode.AppendChild(batchNumberNode);
                }

                if (p_bo.uniqueCode != null)
                {
                    XmlNode nameNode = doc.CreateElement("UniqueCode");
                    nameNode.AppendChild(doc.CreateTextNode(p_bo.uniqueCode));
                    batchDetailsNode.AppendChild(nameNode);
                }

                if (p_bo.userAccount != null)
                {
                    XmlNode nameNode = doc.CreateElement("UserAccount");
                    nameNode.AppendChild(doc.CreateTextNode(p_bo.userAccount));
                    batchDetailsNode.AppendChild(nameNode);
                }

                // RecordCount is always "1" rather than the header's recordCount, because each
                // output file holds exactly one D10RenewRestore element. The header's
                // EstimatedBatchCost is not copied into the split files at all.
                XmlNode contactNode = doc.CreateElement("RecordCount");
                contactNode.AppendChild(doc.CreateTextNode("1"));
                batchDetailsNode.AppendChild(contactNode);

                if (p_bo.paymentMethod != null)
                {
                    XmlNode paymentMethodNode = doc.CreateElement("PaymentMethod");
                    paymentMethodNode.AppendChild(doc.CreateTextNode(p_bo.paymentMethod));
                    batchDetailsNode.AppendChild(paymentMethodNode);
                }

                if (p_bo.creationDate != null)
                {
                    XmlNode creationDateNode = doc.CreateElement("CreationDate");
                    creationDateNode.AppendChild(doc.CreateTextNode(p_bo.creationDate));
                    batchDetailsNode.AppendChild(creationDateNode);
                }

                //
                // Write the Create tag
                //
                XmlNode createNode = doc.CreateElement("D10RenewRestore");
                batchNode.AppendChild(createNode);

                // Top-level record fields follow the same rule as the header. A field that was
                // never set in the parsed record is left out, and one read as "" is kept as an
                // empty element.
                if (d_to.applicationNumber != null)
                {
                    XmlNode applicationNumberNode = doc.CreateElement("ApplicationNumber");
                    applicationNumberNode.AppendChild(doc.CreateTextNode(d_to.applicationNumber));
                    createNode.AppendChild(applicationNumberNode);
                }

                // UseOfficeData is a bool, so it is always present, written as "1" or "0". The
                // reader in SplitD18Batch accepts "1" or "true" in any letter case, so a file
                // written here reads back to the same value.
                XmlNode useOfficeDataNode = doc.CreateElement("UseOfficeData");
                useOfficeDataNode.AppendChild(doc.CreateTextNode(d_to.useOfficeData ? "1" : "0"));
                createNode.AppendChild(useOfficeDataNode);

                if (d_to.articles != null)
                {
                    XmlNode articlesNode = doc.CreateElement("Articles");
                    articlesNode.AppendChild(doc.CreateTextNode(d_to.articles));
                    createNode.AppendChild(articlesNode);
                }

                if (d_to.designType != null)
                {
                    XmlNode designTypeNode = doc.CreateElement("DesignType");
                    designTypeNode.AppendChild(doc.CreateTextNode(d_to.designType));
                    createNode.AppendChild(designTypeNode);
                }
                
                if (d_to.uniqueReference != null)
                {
                    XmlNode uniqueReferenceNode = doc.CreateElement("UniqueReference");
                    uniqueReferenceNode.AppendChild(doc.CreateTextNode(d_to.uniqueReference));
                    createNode.AppendChild(uniqueReferenceNode);
                }

                // The fee list is written only if the array was set. SplitD18Batch sets it
                // whenever a FEES_PAYABLE element exists, even one with no items, giving a
                // zero-length array, so an empty source list still produces an empty FEES_PAYABLE
                // element here.
                if (d_to.feesPayable != null)
                {
                    XmlNode uniqueReferenceNode = doc.CreateElement("FEES_PAYABLE"); 
                    createNode.AppendChild(uniqueReferenceNode);
                    // Each fee item always gets all seven children in a fixed order: the year,
                    // then each flag followed by its estimate. The child elements are created
                    // whatever was present in the source item, so an item that lacked, say,
                    // RestorationFees still gets one here.
                    for (int j = 0; j < d_to.feesPayable.Length; j++)
                    {
                        XmlNode contact_item = doc.CreateElement("FEES_ITEM");
                        uniqueReferenceNode.AppendChild(contact_item);

                        XmlNode nodeFPRenewYear = doc.CreateElement("RenewalYear");
                        nodeFPRenewYear.AppendChild(doc.CreateTextNode(d_to.feesPayable[j].renewalYear));
                        contact_item.AppendChild(nodeFPRenewYear);

                        // The flag is written as "1" or "0" even when the input used "true" or
                        // "TRUE", so the split file normalises how the flag is spelled.
                        if (d_to.feesPayable[j].renewalFees)
                        {
                            XmlNode nodeFPRF = doc.CreateElement("RenewalFees");
                            nodeFPRF.AppendChild(doc.CreateTextNode("1"));
                            contact_item.AppendChild(nodeFPRF);
                        }
                        else
                        {
                            XmlNode nodeFPRF = doc.CreateElement("RenewalFees");
                            nodeFPRF.AppendChild(doc.CreateTextNode("0"));
                            contact_item.AppendChild(nodeFPRF);
                        }
                        

                        // The estimate text is copied as it was read. No parsing or totalling
                        // happens in this method; the cost sum is kept only in SplitD18Batch.
                        XmlNode nodeFPERF = doc.CreateElement("EstimatedRenewalFees");
                        nodeFPERF.AppendChild(doc.CreateTextNode(d_to.feesPayable[j].estimatedRenewalFees));
                        contact_item.AppendChild(nodeFPERF);

                        if (d_to.feesPayable[j].extentionFees)
                        {
                            XmlNode nodeFPEF = doc.CreateElement("ExtentionFees");
                            nodeFPEF.AppendChild(doc.CreateTextNode("1"));
                            contact_item.AppendChild(nodeFPEF);
                        }
                        else
                        {
                            XmlNode nodeFPRF = doc.CreateElement("ExtentionFees");
                            nodeFPRF.AppendChild(doc.CreateTextNode("0"));
                            contact_item.AppendChild(nodeFPRF);
                        }
                        
                        XmlNode nodeFPEEX = doc.CreateElement("EstimatedExtentionFees");
                        nodeFPEEX.AppendChild(doc.CreateTextNode(d_to.feesPayable[j].estimatedExtentionFees));
                        contact_item.AppendChild(nodeFPEEX);

                        if (d_to.feesPayable[j].restorationFees)
                        {
                            XmlNode nodeFPRF = doc.CreateElement("RestorationFees");
                            nodeFPRF.AppendChild(doc.CreateTextNode("1"));
                            contact_item.AppendChild(nodeFPRF);
                        }
                        else
                        {
                            XmlNode nodeFPRF = doc.CreateElement("RestorationFees");
                            nodeFPRF.AppendChild(doc.CreateTextNode("0"));
                            contact_item.AppendChild(nodeFPRF);
                        }
                        
                        XmlNode nodeFPERT = doc.CreateElement("EstimatedRestorationFees");
                        nodeFPERT.AppendChild(doc.CreateTextNode(d_to.feesPayable[j].estimatedRestorationFees));
                        contact_item.AppendChild(nodeFPERT);
                    }
                }

                //
                // Write applicants information
                //

                if (d_to.applicant != null)
                {
                    // One APPLICANTS element wraps one APPLICANT per array entry, in array order.
                    // As with fee items, every contact element is created for each applicant
                    // whether or not the source applicant had it.
                    XmlNode applicantsNode = doc.CreateElement("APPLICANTS");
                    createNode.AppendChild(applicantsNode);
                    for (int j = 0; j < d_to.applicant.Length; j++)
                    {
                        XmlNode applicant_item = doc.CreateElement("APPLICANT");
                        applicantsNode.AppendChild(applicant_item);

                        XmlNode nameNode = doc.CreateElement("Name");
                        nameNode.AppendChild(doc.CreateTextNode(d_to.applicant[j].name));
                        applicant_item.AppendChild(nameNode);

                        XmlNode addressNode = doc.CreateElement("Address");
                        addressNode.AppendChild(doc.CreateTextNode(d_to.applicant[j].address));
                        applicant_item.AppendChild(addressNode);

                        XmlNode contryCodeNode = doc.CreateElement("CountryCode");
                        contryCodeNode.AppendChild(doc.CreateTextNode(d_to.applicant[j].countryCode));
                        applicant_item.AppendChild(contryCodeNode);


                        XmlNode zipcodeNode = doc.CreateElement("ZIPCode");
                        zipcodeNode.AppendChild(doc.CreateTextNode(d_to.applicant[j].zipCode));
                        applicant_item.AppendChild(zipcodeNode);

                        XmlNode townNode = doc.CreateElement("Town");
                        townNode.AppendChild(doc.CreateTextNode(d_to.applicant[j].town));
                        applicant_item.AppendChild(townNode);

                        XmlNode phoneNode = doc.CreateElement("Phone");
                        phoneNode.AppendChild(doc.CreateTextNode(d_to.applicant[j].phone));
                        applicant_item.AppendChild(phoneNode);

                        XmlNode faxNode = doc.CreateElement("Fax");
                        faxNode.AppendChild(doc.CreateTextNode(d_to.applicant[j].fax));
                        applicant_item.AppendChild(faxNode);

                        XmlNode emailNode = doc.CreateElement("Email");
                        emailNode.AppendChild(doc.CreateTextNode(d_to.applicant[j].email));
                        applicant_item.AppendChild(emailNode);

                        // DisplayOwnCountry is normalised to "1" or "0". Writing "1" matters for
                        // reading the file back, because the reader's check for this flag is
                        // case-sensitive and would read "True" as false.
                        if (d_to.applicant[j].displayOwnCountry)
                        {
                            XmlNode displayOwnCtryNode = doc.CreateElement("DisplayOwnCountry");
                            displayOwnCtryNode.AppendChild(doc.CreateTextNode("1"));
                            applicant_item.AppendChild(displayOwnCtryNode);
                        }
                        else
                        {
                            XmlNode displayOwnCtryNode = doc.CreateElement("DisplayOwnCountry");
                            displayOwnCtryNode.AppendChild(doc.CreateTextNode("0"));
                            applicant_item.AppendChild(displayOwnCtryNode);
                        }
                    }
                }

                //
                // Write address for service information
                //

                if (d_to.addressForService != null)
                {
                    // Address for service is a single object, not a list. It yields one
                    // ADDRESSFORSERVICE element with the same eight contact fields as an
                    // applicant, but without DisplayOwnCountry.
                    XmlNode representativesNode = doc.CreateElement("ADDRESSFORSERVICE");
                    createNode.AppendChild(representativesNode);

                    XmlNode nameNode = doc.CreateElement("Name");
                    nameNode.AppendChild(doc.CreateTextNode(d_to.addressForService.name));
                    representativesNode.AppendChild(nameNode);

                    XmlNode addressNode = doc.CreateElement("Address");
                    addressNode.AppendChild(doc.CreateTextNode(d_to.addressForService.address));
                    representativesNode.AppendChild(addressNode);

                    XmlNode contryCodeNode = doc.CreateElement("CountryCode");
                    contryCodeNode.AppendChild(doc.CreateTextNode(d_to.addressForService.countryCode));
                    representativesNode.AppendChild(contryCodeNode);

                    XmlNode zipcodeNode = doc.CreateElement("ZIPCode");
                    zipcodeNode.AppendChild(doc.CreateTextNode(d_to.addressForService.zipCode));
                    representativesNode.AppendChild(zipcodeNode);

                    XmlNode townNode = doc.CreateElement("Town");
                    townNode.AppendChild(doc.CreateTextNode(d_to.addressForService.town));
                    representativesNode.AppendChild(townNode);

                    XmlNode phoneNode = doc.CreateElement("Phone");
                    phoneNode.AppendChild(doc.CreateTextNode(d_to.addressForService.phone));
                    representativesNode.AppendChild(phoneNode);

                    XmlNode faxNode = doc.CreateElement("Fax");
                    faxNode.AppendChild(doc.CreateTextNode(d_to.addressForService.fax));
                    representativesNode.AppendChild(faxNode);

                    XmlNode emailNode = doc.CreateElement("Email");
                    emailNode.AppendChild(doc.CreateTextNode(d_to.addressForService.email));
                    representativesNode.AppendChild(emailNode);
                }

                //
                // Write file attachment information
                //

                if (d_to.recAttachments != null)
                {
                    // The container name RECORDATTACHEMENTS is the same spelling the reader in
                    // SplitD18Batch matches, while each child is RECORDATTACHMENT. Changing either
                    // spelling here would stop that parser from reading its own split files back.
                    XmlNode attachedFilesNode = doc.CreateElement("RECORDATTACHEMENTS");
                    createNode.AppendChild(attachedFilesNode);
                    for (int j = 0; j < d_to.recAttachments.Length; j++)
                    {

                        XmlNode attachedFileNode = doc.CreateElement("RECORDATTACHMENT");
                        attachedFilesNode.AppendChild(attachedFileNode);

                        XmlNode recordAttachmentNode = doc.CreateElement("FileDescription");
                        recordAttachmentNode.AppendChild(doc.CreateTextNode(d_to.recAttachments[j].fileDescription));
                        attachedFileNode.AppendChild(recordAttachmentNode);


                        XmlNode recordExtentionNode = doc.CreateElement("FileExtension");
                        // FileExtension holds the value already normalised by SplitD18Batch: one
                        // leading dot, with every other dot removed, for example ".pdf".
                        recordExtentionNode.AppendChild(doc.CreateTextNode(d_to.recAttachments[j].fileExtension));
                        attachedFileNode.AppendChild(recordExtentionNode);


                        XmlNode filetypeNode = doc.CreateElement("FileType");
                        filetypeNode.AppendChild(doc.CreateTextNode(d_to.recAttachments[j].fileType));
                        attachedFileNode.AppendChild(filetypeNode);

                        XmlNode fileFieldNode = doc.CreateElement("FileField");
                        fileFieldNode.AppendChild(doc.CreateTextNode(d_to.recAttachments[j].fileField));
                        attachedFileNode.AppendChild(fileFieldNode);

                    }
                }

                // The path is plain string concatenation with no separator added, so
                // p_batchFolderName must already end with a directory separator for the file to
                // land inside the folder. For batch number "B7" and index 2, the file name ends in
                // "B7_2.xml". Save replaces any existing file of that name.
                doc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }

            catch (Exception e)
            {
                //Write the error to a log file
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + e.Message);

                // The local log entry above is written first, so it is kept even if the server
                // call fails. The server report has its own try, and any exception from it is
                // dropped, so a logging failure never replaces the original error.
                try
                {
                    //Put the error in the CUBA server log
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient aw = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // SecurityProtocol is a process-wide setting. This assignment forces TLS 1.2
                    // for every later ServicePointManager-based connection in the application, not
                    // only for this client.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The server message carries the exception type, message and stack trace,
                    // while the local log entry above gets only the message text.
                    aw.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + 
                        e.GetType() + " - " + e.Message + " - " + e.StackTrace, "CUBA Desktop Client - " +
                        String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception)
                {
                    // Ignore errors while logging to the server
                }
                // A bare throw rethrows the same exception with its original stack trace. When
                // called from SplitD18Batch, it lands in that method's catch, so the error is
                // logged a second time there and ends the split.
                throw;
            }
        }

        /// <summary>
        /// Parses a batch file and writes one split file per D10RenewRestore element through
        /// CreateD18XMLFile, numbered from 0 in document order. Returns "" on success, or the
        /// message of the first exception. Once an exception occurs, no further records are
        /// written, but files already saved stay on disk.
        /// </summary>
        private System.String SplitD18Batch(string infile)
        {
            // msg stays empty unless the catch runs, so callers can compare the result with "" to
            // detect success.
            string msg = "";
            string folderName = "";
            D10RestoreRenewObject m = null;
            D10FeesPayableObject contactItem = new D10FeesPayableObject();
            ApplicantObject contributorItem = new ApplicantObject();
            ApplicantObject agentItem = new ApplicantObject();
            RecordAttachmentsObject fileItem = new RecordAttachmentsObject();
            String fileName = System.IO.Path.GetFileNameWithoutExtension(infile);

            BatchObject bc = null;
            D10FeesPayableObject[] contactItems;
            ApplicantObject[] contributorItems;
            RecordAttachmentsObject[] fileItems;
            // These three lists are shared by every record in the batch. Each is cleared right
            // after its contents are copied into a record's array, so the next record's list
            // starts empty.
            ArrayList contactDetails = new ArrayList();
            ArrayList contributorDetails = new ArrayList();
            ArrayList fileDetails = new ArrayList();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(infile);
                // With WhitespaceHandling.None, the loaded document has no whitespace text nodes.
                // Indentation between elements therefore does not show up as extra children in the
                // loops below, although comment nodes are still loaded.
                reader.WhitespaceHandling = WhitespaceHandling.None;

                xmlDoc.Load(reader);

                //-- create a new batch structure
                bc = new BatchObject();
                // totalRecordCount also serves as the index passed to CreateD18XMLFile, so it
                // names the split files: the first record becomes "_0", the next "_1", and so on.
                int totalRecordCount = 0;
                // totalBatchCosts adds each record's totalCosts once that record's file is
                // written. It is kept as a double and formatted with the invariant culture at the
                // end.
                double totalBatchCosts = 0;

                // Only the document's top-level nodes are scanned, such as the XML declaration and
                // the root. The root name is matched case-insensitively. Any other root name
                // leaves nothing processed, and m stays null, so no totals are updated.
                XmlNodeList xmlNodes = xmlDoc.ChildNodes;

                foreach (XmlNode xmlNode in xmlNodes)
                {
                    if (xmlNode.Name.ToLower() == "d10renew_restore_batch")
                    {
                        XmlNodeList createNodes = xmlNode.ChildNodes;
                        
                        // Root children are handled in document order, and BatchDetails must come
                        // before any D10RenewRestore. The folder and batch header are set only
                        // when BatchDetails is read, so a record seen earlier is written with an
                        // empty folder name and the empty placeholder header made above.
                        foreach (XmlNode createNode in createNodes)
                        {

                            if (createNode.Name.ToLower() == "batchdetails")
                            {

                                // A fresh BatchObject replaces the placeholder. If the file has
                                // several BatchDetails elements, the records after each one use
                                // the latest header and a newly created folder.
                                bc = new BatchObject();

                                foreach (XmlNode subNode in createNode)
                                {
                                    // Header element names are matched case-insensitively. Unknown
                                    // names are ignored, and a repeated name keeps the last value
                                    // read.
                                    switch (subNode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                        {
                                            bc.batchNumber = subNode.InnerText;
                                            break;
                                        }

                                        case "uniquecode":
                                        {
                                            bc.uniqueCode = subNode.InnerText;
                                            break;
                                        }

                                        case "useraccount":
                                        {
                                            bc.userAccount = subNode.InnerText;
                                            break;
                                        }

                                        case "recordcount":
                                        {
                                            bc.recordCount = subNode.InnerText;
                                            break;
                                        }

                                        // An empty EstimatedBatchCost is stored as "0", while the
                                        // other header fields keep "" as read. This value is not
                                        // written into the split files.
                                        case "estimatedbatchcost":
                                        {
                                            bc.estimatedBatchCost = subNode.InnerText;

                                            if (subNode.InnerText == "")
                                            {
                                                bc.estimatedBatchCost = "0";
                                            }
                                            break;
                                        }
                                        case "paymentmethod":
                                        {
                                            bc.paymentMethod = subNode.InnerText;
                                            break;
                                        }
                                        case "creationdate":
                                        {
                                            bc.creationDate = subNode.InnerText;
                                            break;
                                        }
                                    }
                                }
                                // The folder name is "D10" followed by the batch number, for
                                // example "D10B7" for batch B7. Whatever CreateNewValidationFolder
                                // returns becomes the prefix of every split file path, so it must
                                // end in a separator (see CreateD18XMLFile).
                                folderName = CreateNewValidationFolder("D10" + bc.batchNumber);
                            }
                            else if (createNode.Name.ToLower() == "d10renewrestore")
                            {
                                // Each record starts with a new object and a zero cost total. Only
                                // the shared lists carry over between records, and they are
                                // cleared after each use.
                                m = new D10RestoreRenewObject();
                                double totalCosts = 0;
                                foreach (XmlNode subNode in createNode)
                                {
                                    switch (subNode.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                        {
                                            m.applicationNumber = subNode.InnerText;
                                            break;
                                        }

                                        case "useofficedata":
                                        {
                                            // A flag counts as set for "1" or "true" in any letter
                                            // case. Any other text, including "" or "yes", reads
                                            // as false.
                                            if (subNode.InnerText.ToLower() == "true" || subNode.InnerText == "1")
                                            {
                                                m.useOfficeData = true;
                                            }
                                            else
                                            {
                                                m.useOfficeData = false;
                                            }
                                            break;
                                        }

                                        case "articles":
                                        {
                                            m.articles = subNode.InnerText;
                                            break;
                                        }
                                        case "designtype":
                                        {
                                            m.designType = subNode.InnerText;
                                            break;
                                        }

                                        case "uniquereference":
                                        {
                                            m.uniqueReference = subNode.InnerText;
                                            break;
                                        }
                                        
                                        // A repeated FEES_PAYABLE element in one record replaces
                                        // the earlier array. Costs already added to totalCosts
                                        // from the earlier element stay in the sum.
                                        case "fees_payable":
                                        {
                                            contactItem = new D10FeesPayableObject();

                                            // Every child node of FEES_PAYABLE adds one entry to
                                            // the list, whatever its name. Only a FEES_ITEM child
                                            // has its fields filled, so any other child, such as a
                                            // comment, adds an object with default values.
                                            foreach (XmlNode contactNode in subNode.ChildNodes)
                                            {
                                                switch (contactNode.Name.ToLower())
                                                {
                                                    case "fees_item":
                                                    {
                                                        foreach (XmlNode contactSubNode in contactNode.ChildNodes)
                                                        {
                                                            // Each amount is checked against the flag value held
                                                            // at that moment. A flag element must therefore come
                                                            // before its estimate in the same item for the
                                                            // amount to count; if the estimate comes first, this
                                                            // item's flag has not yet been read.
                                                            if (contactSubNode.Name.ToLower() == "renewalyear")
                                                            {
                                                                contactItem.renewalYear = contactSubNode.InnerText;
                                                            }
                                                            else if (contactSubNode.Name.ToLower() == "renewalfees")
                                                            {
                                                                if (contactSubNode.InnerText.ToLower() == "true" || contactSubNode.InnerText == "1")
                                                                {
                                                                    contactItem.renewalFees = true;
                                                                }
                                                                else
                                                                {
                                                                    contactItem.renewalFees = false;
                                                                }
                                                            }
                                                            else if (contactSubNode.Name.ToLower() == "estimatedrenewalfees")
                                                            {
                                                                contactItem.estimatedRenewalFees = contactSubNode.InnerText;

                                                                // Renewal amounts are added when the flag is set and
                                                                // the text is non-empty; "0" parses and adds
                                                                // nothing. Double.Parse with the invariant culture
                                                                // takes a dot as the decimal point, so "12.50" adds
                                                                // 12.5. Non-numeric text such as "n/a" throws and
                                                                // ends the whole split through the outer catch.
                                                                if (contactItem.renewalFees && contactItem.estimatedRenewalFees != "")
                                                                {
                                                                    totalCosts += Double.Parse(contactItem.estimatedRenewalFees, CultureInfo.InvariantCulture);
                                                                }

                                                            }
                                                            else if (contactSubNode.Name.ToLower() == "extentionfees")
                                                            {
                                                                if (contactSubNode.InnerText.ToLower() == "true" || contactSubNode.InnerText == "1")
                                                                {
                                                                    contactItem.extentionFees = true;
                                                                }
                                                                else
                                                                {
                                                                    contactItem.extentionFees = false;
                                                                }
                                                            }
                                                            else if (contactSubNode.Name.ToLower() == "estimatedextentionfees")
                                                            {
                                                                contactItem.estimatedExtentionFees = contactSubNode.InnerText;

                                                                // An extension amount of exactly "0" or "" is skipped. For
                                                                // example, a flag of 1 with amount "25" adds 25 to
                                                                // the request total.
                                                                if (contactItem.extentionFees && contactItem.estimatedExtentionFees != "0" && contactItem.estimatedExtentionFees != "")
                                                                {
                                                                    totalCosts += Double.Parse(contactItem.estimatedExtentionFees, CultureInfo.InvariantCulture);
                                                                }
                                                            }
                                                            else if (contactSubNode.Name.ToLower() == "restorationfees")
                                                            {
                                                                if (contactSubNode.InnerText.ToLower() == "true" || contactSubNode.InnerText == "1")
                                                                {
                                                                    contactItem.restorationFees = true;
                                                                }
                                                                else
                                                                {
                                                                    contactItem.restorationFees = false;
                                                                }
                                                            }
                                                            else if (contactSubNode.Name.ToLower() == "estimatedrestorationfees")
                                                            {
                                                                contactItem.estimatedRestorationFees = contactSubNode.InnerText;

                                                                // Restoration amounts follow the extension rule:
                                                                // counted only when the flag is already set and the
                                                                // text is neither "0" nor empty.
                                                                if (contactItem.restorationFees && contactItem.estimatedRestorationFees != "0" && contactItem.estimatedRestorationFees != "")
                                                                {
                                                                    totalCosts += Double.Parse(contactItem.estimatedRestorationFees, CultureInfo.InvariantCulture);
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                                // The item is added after all its children are read.
                                                // Creating a new object right after keeps the next
                                                // child from overwriting the entry just stored.
                                                contactDetails.Add(contactItem);
                                                contactItem = new D10FeesPayableObject();
                                            }

                                            // Load the info into the record structure;
                                            contactItems = new D10FeesPayableObject[contactDetails.Count];
                                            contactDetails.CopyTo(contactItems);
                                            contactDetails.Clear();
                                            // An empty FEES_PAYABLE gives a zero-length array
                                            // rather than leaving the field unset, which is why
                                            // the writer still emits the element.
                                            m.feesPayable = contactItems;
                                            break;
                                        }

                                        case "applicants":
                                        {
                                            contributorItem = new ApplicantObject();

                                            // As with fees, every child node adds an applicant
                                            // entry, but only APPLICANT children are filled.
                                            // Unknown contact element names inside an applicant
                                            // are ignored.
                                            foreach (XmlNode contributorNode in subNode.ChildNodes)
                                            {
                                                switch (contributorNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                    {
                                                        foreach (XmlNode contributorSubNode in contributorNode.ChildNodes)
                                                        {
                                                            switch (contributorSubNode.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    contributorItem.name = contributorSubNode.InnerText;
                                                                    break;
                                                                case "address":
                                                                    contributorItem.address = contributorSubNode.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    contributorItem.countryCode = contributorSubNode.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    contributorItem.zipCode = contributorSubNode.InnerText;
                                                                    break;
                                                                case "town":
                                                                    contributorItem.town = contributorSubNode.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    contributorItem.phone = contributorSubNode.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    contributorItem.fax = contributorSubNode.InnerText;
                                                                    break;
                                                                case "email":
                                                                    contributorItem.email = contributorSubNode.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // This flag is compared without lowercasing, so only
                                                                    // lowercase "true" or "1" set it. "True" reads as
                                                                    // false, unlike every other flag in this method.
                                                                    if (contributorSubNode.InnerText == "true" || contributorSubNode.InnerText == "1")
                                                                    {
                                                                        contributorItem.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        contributorItem.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                                contributorDetails.Add(contributorItem);
                                                contributorItem = new ApplicantObject();
                                            }

                                            // Load the info into the record structure;
                                            contributorItems = new ApplicantObject[contributorDetails.Count];
                                            contributorDetails.CopyTo(contributorItems);
                                            contributorDetails.Clear();
                                            m.applicant = contributorItems;

                                            break;
                                        }

                                        case "addressforservice":
                                        {
                                            agentItem = new ApplicantObject();

                                            // Address for service is read directly from its
                                            // children, not through a list. Unknown child names
                                            // are ignored, and a second ADDRESSFORSERVICE element
                                            // in the same record replaces the first.
                                            foreach (XmlNode addressForServiceSubNode in subNode.ChildNodes)
                                            {
                                                switch (addressForServiceSubNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        agentItem.name = addressForServiceSubNode.InnerText;
                                                        break;
                                                    case "address":
                                                        agentItem.address = addressForServiceSubNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        agentItem.countryCode = addressForServiceSubNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        agentItem.zipCode = addressForServiceSubNode.InnerText;
                                                        break;
                                                    case "town":
                                                        agentItem.town = addressForServiceSubNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        agentItem.phone = addressForServiceSubNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        agentItem.fax = addressForServiceSubNode.InnerText;
                                                        break;
                                                    case "email":
                                                        agentItem.email = addressForServiceSubNode.InnerText;
                                                        break;
                                                }
                                            }

                                            // Load the info into the record structure;
                                            m.addressForService = agentItem;
                                            break;
                                        }

                                        // The case label matches the container spelling the writer
                                        // uses. Each RECORDATTACHMENT child inside it is read into
                                        // its own entry.
                                        case "recordattachements":
                                        {
                                            fileItem = new RecordAttachmentsObject();

                                            foreach (XmlNode fileNode in subNode.ChildNodes)
                                            {
                                                switch (fileNode.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                    {
                                                        foreach (XmlNode filesNode in fileNode.ChildNodes)
                                                        {
                                                            switch (filesNode.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    fileItem.fileDescription = filesNode.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    fileItem.fileExtension = filesNode.InnerText;
                                                                    // The extension is normalised to one leading dot,
                                                                    // with every dot removed from the text: "pdf" and
                                                                    // ".pdf" both become ".pdf", and "tar.gz" becomes
                                                                    // ".targz".
                                                                    fileItem.fileExtension = "." + fileItem.fileExtension.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    fileItem.fileType = filesNode.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    fileItem.fileField = filesNode.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        
                                                        break;
                                                    }
                                                }
                                                // As with the other lists, any child of the
                                                // container adds an entry. The fresh object that
                                                // follows keeps each entry separate.
                                                fileDetails.Add(fileItem);
                                                fileItem = new RecordAttachmentsObject();
                                            }

                                            // Load the info into the record structure;
                                            fileItems = new RecordAttachmentsObject[fileDetails.Count];
                                            fileDetails.CopyTo(fileItems);
                                            fileDetails.Clear();
                                            m.recAttachments = fileItems;
                                            break;
                                        }
                                    }
                                }

                                // Each split file is written as soon as its record is parsed,
                                // before later records are read, so files from earlier records
                                // remain if a later one fails. The index and batch cost advance
                                // only after a successful write; a write failure rethrows into the
                                // catch below.
                                if (bc != null && m != null)
                                { 
                                    CreateD18XMLFile(folderName, bc.batchNumber, m, bc, totalRecordCount);
                                    totalRecordCount++;
                                    totalBatchCosts += totalCosts;
                                }
                            }
                        }
                    }
                }
                
                // m is non-null only if at least one D10RenewRestore was parsed, so a batch with
                // no records skips the update. The record count sent is the header's RecordCount
                // text, not totalRecordCount. The cost is formatted with the invariant culture, so
                // records costing 12.5 and 30 send "42.5".
                if (bc != null && m != null)
                { 
                    // Only the input's file name, without its folder, is passed along with the
                    // batch number.
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), bc.batchNumber, totalBatchCosts.ToString(CultureInfo.InvariantCulture), bc.recordCount);
                }
            }
            catch (Exception ex)
            {
                // The local log gets only the message text. msg is then set so that the caller
                // receives the message instead of an exception.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                msg = ex.Message;

                try
                {
                    //Put the error in the CUBA server log
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient aw = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // As in CreateD18XMLFile, this sets TLS 1.2 for the whole process before the
                    // server call, and any failure of the call is dropped.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    aw.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." +
                        ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " +
                        String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception)
                {
                    // Ignore errors while logging to the server
                }
            }
            finally
            {
                // Close the file handle
                reader.Close();
            }
            // Returns "" when every record was split and the totals were updated; otherwise it
            // returns the message of the exception that stopped processing.
            return msg;
        }

       #endregion
		
    }
}

/*
 * Splits a P10 renewal/restore batch XML file into one XML file per record, and decides from a
 * status code and an expiry date whether a record can be renewed. SplitP10Batch loads the batch
 * and reads BatchDetails into a BatchObject. It then creates a validation folder from the batch
 * number. For each P10RenewRestore node it builds a P10RestoreRenewObject, refreshes it from the
 * application web service and passes it with the batch object to CreateP10XMLFile, which writes a
 * single-record file named by batch number and running index. After all records, the summed fee
 * estimates are written back to the source through UpdateXMLBatchCostCount. Failures are logged
 * locally and to the web service; the writer rethrows, while the splitter returns the message.
 */
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.AccessControl;
using System.Xml;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Writes one record and its batch header into a new XML file. The document is built in a
        /// fixed order: declaration, root, BatchDetails from p_bo, then one P10RenewRestore from
        /// p_to with its scalar fields, FEES_PAYABLE, APPLICANTS, ADDRESSFORSERVICE and
        /// RECORDATTACHEMENTS. p_batchNumber and p_listIndex only form the file name, while the
        /// BatchNumber element inside comes from p_bo, so both need to agree for name and content
        /// to match. Any exception is logged locally and remotely and then rethrown to
        /// SplitP10Batch.
        /// </summary>
        private void CreateP10XMLFile(string p_batchFolderName, string p_batchNumber, P10RestoreRenewObject p_to, BatchObject p_bo, int p_listIndex)
        {
            try
            {
                XmlDocument docCreateFile = new XmlDocument();
                // The declaration is appended first so it stays the document's first node; passing
                // null for standalone leaves that attribute out of the output.
                XmlNode nodeDeclaration = docCreateFile.CreateXmlDeclaration("1.0", "UTF-8", null);
                docCreateFile.AppendChild(nodeDeclaration);

                // The root and section names are the ones SplitP10Batch matches after lowercasing,
                // so an output file has the same shape as a one-record input batch.
                XmlNode nodeRoot = docCreateFile.CreateElement("P10RENEW_RESTORE_BATCH");
                docCreateFile.AppendChild(nodeRoot);

                XmlNode nodeBatch = docCreateFile.CreateElement("BatchDetails");
                nodeRoot.AppendChild(nodeBatch);

                // Optional text fields are written only when not null. A field missing from the
                // source batch is left out of the file, while a field that was present but empty
                // was read as an empty string and still produces an empty element. The same rule
                // applies to each null check on batch and record fields below.
                if (p_bo.batchNumber != null)
                {
                    XmlNode nodeBatchNumber = docCreateFile.CreateElement("BatchNumber");
                    nodeBatchNumber.AppendChild(docCreateFile.CreateTextNode(p_bo.batchNumber));
                    nodeBatch.AppendChild(nodeBatchNumber);
                }

                if (p_bo.uniqueCode != null)
                {
                    XmlNode nodeBatchUniqueCode = docCreateFile.CreateElement("UniqueCode");
                    nodeBatchUniqueCode.AppendChild(docCreateFile.CreateTextNode(p_bo.uniqueCode));
                    nodeBatch.AppendChild(nodeBatchUniqueCode);
                }

                if (p_bo.userAccount != null)
                {
                    XmlNode nodeBatchUserAccount = docCreateFile.CreateElement("UserAccount");
                    nodeBatchUserAccount.AppendChild(docCreateFile.CreateTextNode(p_bo.userAccount));
                    nodeBatch.AppendChild(nodeBatchUserAccount);
                }

                // RecordCount is always "1" because each output file carries exactly one
                // P10RenewRestore record; the source batch's recordCount and estimatedBatchCost
                // held in p_bo are not copied into the file.
                XmlNode nodeBatchRecordCount = docCreateFile.CreateElement("RecordCount");
                nodeBatchRecordCount.AppendChild(docCreateFile.CreateTextNode("1"));
                nodeBatch.AppendChild(nodeBatchRecordCount);

                if (p_bo.paymentMethod != null)
                {
                    XmlNode nodeBatchPaymentMethod = docCreateFile.CreateElement("PaymentMethod");
                    nodeBatchPaymentMethod.AppendChild(docCreateFile.CreateTextNode(p_bo.paymentMethod));
                    nodeBatch.AppendChild(nodeBatchPaymentMethod);
                }

                if (p_bo.creationDate != null)
                {
                    XmlNode nodeBatchCreationDate = docCreateFile.CreateElement("CreationDate");
                    nodeBatchCreationDate.AppendChild(docCreateFile.CreateTextNode(p_bo.creationDate));
                    nodeBatch.AppendChild(nodeBatchCreationDate);
                }

                // All record data goes under this single element, and the method creates only one,
                // so a file never holds a second record.
                XmlNode nodeP10RenewRestore = docCreateFile.CreateElement("P10RenewRestore");
                nodeRoot.AppendChild(nodeP10RenewRestore);

                if (p_to.applicationNumber != null)
                {
                    XmlNode nodeApplicationNumber = docCreateFile.CreateElement("ApplicationNumber");
                    nodeApplicationNumber.AppendChild(docCreateFile.CreateTextNode(p_to.applicationNumber));
                    nodeP10RenewRestore.AppendChild(nodeApplicationNumber);
                }

                // Unlike the optional text fields, the UseOfficeData flag is written in both
                // branches, as "1" or "0", so the element is present in every output file even
                // when the source batch omitted it.
                if (p_to.useOfficeData)
                {
                    XmlNode nodeUseOfficeData = docCreateFile.CreateElement("UseOfficeData");
                    nodeUseOfficeData.AppendChild(docCreateFile.CreateTextNode("1"));
                    nodeP10RenewRestore.AppendChild(nodeUseOfficeData);
                }
                else
                {
                    XmlNode nodeUseOfficeData = docCreateFile.CreateElement("UseOfficeData");
                    nodeUseOfficeData.AppendChild(docCreateFile.CreateTextNode("0"));
                    nodeP10RenewRestore.AppendChild(nodeUseOfficeData);
                }

                if (p_to.title != null)
                {
                    XmlNode nodeTitle = docCreateFile.CreateElement("Title");
                    nodeTitle.AppendChild(docCreateFile.CreateTextNode(p_to.title));
                    nodeP10RenewRestore.AppendChild(nodeTitle);
                }

                if (p_to.uniqueReference != null)
                {
                    XmlNode nodeUniqueReference = docCreateFile.CreateElement("UniqueReference");
                    nodeUniqueReference.AppendChild(docCreateFile.CreateTextNode(p_to.uniqueReference));
                    nodeP10RenewRestore.AppendChild(nodeUniqueReference);
                }

                if (p_to.comments != null)
                {
                    XmlNode nodeComments = docCreateFile.CreateElement("Comments");
                    nodeComments.AppendChild(docCreateFile.CreateTextNode(p_to.comments));
                    nodeP10RenewRestore.AppendChild(nodeComments);
                }

                // A null fees array leaves out FEES_PAYABLE entirely, while an empty array, as the
                // splitter builds for an empty source section, still produces an empty
                // FEES_PAYABLE element. Amounts are copied as the text strings read from the
                // source, so "12.50" stays "12.50" and is not reformatted by the splitter's cost
                // summing.
                if (p_to.feesPayable != null)
                {
                    XmlNode nodeFeesPayable = docCreateFile.CreateElement("FEES_PAYABLE");
                    nodeP10RenewRestore.AppendChild(nodeFeesPayable);

                    // Items are written in array order, which is the order the FEES_ITEM elements
                    // had in the source. Inside each FEES_ITEM the elements always follow the same
                    // sequence, each flag before its amount, which is the order the splitter needs
                    // to count an amount into the cost.
                    for (int i = 0; i < p_to.feesPayable.Length; i++)
                    {
                        XmlNode nodeFeesItem = docCreateFile.CreateElement("FEES_ITEM");
                        nodeFeesPayable.AppendChild(nodeFeesItem);

                        XmlNode nodeRenewalYear = docCreateFile.CreateElement("RenewalYear");
                        nodeRenewalYear.AppendChild(docCreateFile.CreateTextNode(p_to.feesPayable[i].renewalYear));
                        nodeFeesItem.AppendChild(nodeRenewalYear);

                        // Each of the three fee flags is written as "1" or "0", a form the
                        // splitter's flag parsing accepts, so a file read back through the same
                        // parsing keeps the same flags.
                        if (p_to.feesPayable[i].renewalFees)
                        {
                            XmlNode nodeRenewalFees = docCreateFile.CreateElement("RenewalFees");
                            nodeRenewalFees.AppendChild(docCreateFile.CreateTextNode("1"));
                            nodeFeesItem.AppendChild(nodeRenewalFees);
                        }
                        else
                        {
                            XmlNode nodeRenewalFees = docCreateFile.CreateElement("RenewalFees");
                            nodeRenewalFees.AppendChild(docCreateFile.CreateTextNode("0"));
                            nodeFeesItem.AppendChild(nodeRenewalFees);
                        }

                        // Estimated amounts and the renewal year are written without a null check,
                        // unlike the optional record fields above.
                        XmlNode nodeEstimatedRenewalFees = docCreateFile.CreateElement("EstimatedRenewalFees");
                        nodeEstimatedRenewalFees.AppendChild(docCreateFile.CreateTextNode(p_to.feesPayable[i].estimatedRenewalFees));
                        nodeFeesItem.AppendChild(nodeEstimatedRenewalFees);


                        if (p_to.feesPayable[i].extentionFees)
                        {
                            XmlNode nodeExtentionFees = docCreateFile.CreateElement("ExtentionFees");
                            nodeExtentionFees.AppendChild(docCreateFile.CreateTextNode("1"));
                            nodeFeesItem.AppendChild(nodeExtentionFees);
                        }
                        else
                        {
                            XmlNode nodeExtentionFees = docCreateFile.CreateElement("ExtentionFees");
                            nodeExtentionFees.AppendChild(docCreateFile.CreateTextNode("0"));
                            nodeFeesItem.AppendChild(nodeExtentionFees);
                        }

                        XmlNode nodeEstimatedExtentionFees = docCreateFile.CreateElement("EstimatedExtentionFees");
                        nodeEstimatedExtentionFees.AppendChild(docCreateFile.CreateTextNode(p_to.feesPayable[i].estimatedExtentionFees));
                        nodeFeesItem.AppendChild(nodeEstimatedExtentionFees);

                        if (p_to.feesPayable[i].restorationFees)
                        {
                            XmlNode nodeRestorationFees = docCreateFile.CreateElement("RestorationFees");
                            nodeRestorationFees.AppendChild(docCreateFile.CreateTextNode("1"));
                            nodeFeesItem.AppendChild(nodeRestorationFees);
                        }
                        else
                        {
                            XmlNode nodeRestorationFees = docCreateFile.CreateElement("RestorationFees");
                            nodeRestorationFees.AppendChild(docCreateFile.CreateTextNode("0"));
                            nodeFeesItem.AppendChild(nodeRestorationFees);
                        }

                        XmlNode nodeEstimatedRestorationFees = docCreateFile.CreateElement("EstimatedRestorationFees");
                        nodeEstimatedRestorationFees.AppendChild(docCreateFile.CreateTextNode(p_to.feesPayable[i].estimatedRestorationFees));
                        nodeFeesItem.AppendChild(nodeEstimatedRestorationFees);
                    }
                }

                // Every applicant field is written without a null check. DisplayOwnCountry is
                // written as "1" or "0"; for applicants copied from the application web service
                // the splitter never sets that flag, so it carries whatever a new ApplicantObject
                // starts with.
                if (p_to.applicant != null)
                {
                    XmlNode nodeApplicants = docCreateFile.CreateElement("APPLICANTS");
                    nodeP10RenewRestore.AppendChild(nodeApplicants);

                    for (int i = 0; i < p_to.applicant.Length; i++)
                    {
                        XmlNode nodeApplicant = docCreateFile.CreateElement("APPLICANT");
                        nodeApplicants.AppendChild(nodeApplicant);

                        XmlNode nodeName = docCreateFile.CreateElement("Name");
                        nodeName.AppendChild(docCreateFile.CreateTextNode(p_to.applicant[i].name));
                        nodeApplicant.AppendChild(nodeName);

                        XmlNode nodeAddress = docCreateFile.CreateElement("Address");
                        nodeAddress.AppendChild(docCreateFile.CreateTextNode(p_to.applicant[i].address));
                        nodeApplicant.AppendChild(nodeAddress);

                        XmlNode nodeCountryCode = docCreateFile.CreateElement("CountryCode");
                        nodeCountryCode.AppendChild(docCreateFile.CreateTextNode(p_to.applicant[i].countryCode));
                        nodeApplicant.AppendChild(nodeCountryCode);

                        XmlNode nodeZIPCode = docCreateFile.CreateElement("ZIPCode");
                        nodeZIPCode.AppendChild(docCreateFile.CreateTextNode(p_to.applicant[i].zipCode));
                        nodeApplicant.AppendChild(nodeZIPCode);

                        XmlNode nodeTown = docCreateFile.CreateElement("Town");
                        nodeTown.AppendChild(docCreateFile.CreateTextNode(p_to.applicant[i].town));
                        nodeApplicant.AppendChild(nodeTown);

                        XmlNode nodePhone = docCreateFile.CreateElement("Phone");
                        nodePhone.AppendChild(docCreateFile.CreateTextNode(p_to.applicant[i].phone));
                        nodeApplicant.AppendChild(nodePhone);

                        XmlNode nodeFax = docCreateFile.CreateElement("Fax");
                        nodeFax.AppendChild(docCreateFile.CreateTextNode(p_to.applicant[i].fax));
                        nodeApplicant.AppendChild(nodeFax);

                        XmlNode nodeEmail = docCreateFile.CreateElement("Email");
                        nodeEmail.AppendChild(docCreateFile.CreateTextNode(p_to.applicant[i].email));
                        nodeApplicant.AppendChild(nodeEmail);

                        if(p_to.applicant[i].displayOwnCountry)
                        {
                            XmlNode nodeDisplayOwnCountry = docCreateFile.CreateElement("DisplayOwnCountry");
                            nodeDisplayOwnCountry.AppendChild(docCreateFile.CreateTextNode("1"));
                            nodeApplicant.AppendChild(nodeDisplayOwnCountry);
                        }
                        else
                        {
                            XmlNode nodeDisplayOwnCountry = docCreateFile.CreateElement("DisplayOwnCountry");
                            nodeDisplayOwnCountry.AppendChild(docCreateFile.CreateTextNode("0"));
                            nodeApplicant.AppendChild(nodeDisplayOwnCountry);
                        }
                    }
                }

                // The address for service uses the same eight text fields as an applicant but has
                // no DisplayOwnCountry element, and its fields sit directly under
                // ADDRESSFORSERVICE with no per-entry wrapper, matching how the splitter reads
                // that section.
                if (p_to.addressForService != null)
                {
                    XmlNode nodeAddressForService = docCreateFile.CreateElement("ADDRESSFORSERVICE");
                    nodeP10RenewRestore.AppendChild(nodeAddressForService);

                    XmlNode nodeName = docCreateFile.CreateElement("Name");
                    nodeName.AppendChild(docCreateFile.CreateTextNode(p_to.addressForService.name));
                    nodeAddressForService.AppendChild(nodeName);

                    XmlNode nodeAddress = docCreateFile.CreateElement("Address");
                    nodeAddress.AppendChild(docCreateFile.CreateTextNode(p_to.addressForService.address));
                    nodeAddressForService.AppendChild(nodeAddress);

                    XmlNode nodeCountryCode = docCreateFile.CreateElement("CountryCode");
                    nodeCountryCode.AppendChild(docCreateFile.CreateTextNode(p_to.addressForService.countryCode));
                    nodeAddressForService.AppendChild(nodeCountryCode);

                    XmlNode nodeZIPCode = docCreateFile.CreateElement("ZIPCode");
                    nodeZIPCode.AppendChild(docCreateFile.CreateTextNode(p_to.addressForService.zipCode));
                    nodeAddressForService.AppendChild(nodeZIPCode);

                    XmlNode nodeTown = docCreateFile.CreateElement("Town");
                    nodeTown.AppendChild(docCreateFile.CreateTextNode(p_to.addressForService.town));
                    nodeAddressForService.AppendChild(nodeTown);

                    XmlNode nodePhone = docCreateFile.CreateElement("Phone");
                    nodePhone.AppendChild(docCreateFile.CreateTextNode(p_to.addressForService.phone));
                    nodeAddressForService.AppendChild(nodePhone);

                    XmlNode nodeFax = docCreateFile.CreateElement("Fax");
                    nodeFax.AppendChild(docCreateFile.CreateTextNode(p_to.addressForService.fax));
                    nodeAddressForService.AppendChild(nodeFax);

                    XmlNode nodeEmail = docCreateFile.CreateElement("Email");
                    nodeEmail.AppendChild(docCreateFile.CreateTextNode(p_to.addressForService.email));
                    nodeAddressForService.AppendChild(nodeEmail);
                }

                // The wrapper name RECORDATTACHEMENTS is the spelling the splitter matches in
                // lowercase ("recordattachements"), so renaming it here makes the output differ
                // from the input format the splitter reads.
                if (p_to.recAttachments != null)
                {
                    XmlNode nodeRecordAttachments = docCreateFile.CreateElement("RECORDATTACHEMENTS");
                    nodeP10RenewRestore.AppendChild(nodeRecordAttachments);

                    for (int i = 0; i < p_to.recAttachments.Length; i++)
                    {
                        // One RECORDATTACHMENT per array entry, in array order, each with its four
                        // fields in a fixed sequence.
                        XmlNode nodeRecordAttachment = docCreateFile.CreateElement("RECORDATTACHMENT");
                        nodeRecordAttachments.AppendChild(nodeRecordAttachment);

                        XmlNode nodeFileDescription = docCreateFile.CreateElement("FileDescription");
                        nodeFileDescription.AppendChild(docCreateFile.CreateTextNode(p_to.recAttachments[i].fileDescription));
                        nodeRecordAttachment.AppendChild(nodeFileDescription);

                        XmlNode nodeFileExtension = docCreateFile.CreateElement("FileExtension");
                        // FileExtension holds the value already normalized by the splitter, with
                        // one leading dot, for example ".pdf", not the raw source text.
                        nodeFileExtension.AppendChild(docCreateFile.CreateTextNode(p_to.recAttachments[i].fileExtension));
                        nodeRecordAttachment.AppendChild(nodeFileExtension);

                        XmlNode nodeFileType = docCreateFile.CreateElement("FileType");
                        nodeFileType.AppendChild(docCreateFile.CreateTextNode(p_to.recAttachments[i].fileType));
                        nodeRecordAttachment.AppendChild(nodeFileType);

                        XmlNode nodeFileField = docCreateFile.CreateElement("FileField");
                        nodeFileField.AppendChild(docCreateFile.CreateTextNode(p_to.recAttachments[i].fileField));
                        nodeRecordAttachment.AppendChild(nodeFileField);
                    }
                }


                // The path is plain concatenation with no separator added, so p_batchFolderName
                // has to end with a path separator; for example folder "val\P10123\", batch "123"
                // and index 2 give "val\P10123\123_2.xml". Save overwrites an existing file of
                // that name, so rerunning a batch replaces earlier output rather than adding
                // beside it.
                docCreateFile.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex + ".xml");
            }
            catch (Exception e)
            {
                // The failure is first written to the local error log, whose folder and file name
                // come from GetConfig keyed by the enum members' names, and then sent to the
                // application web service below.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + e.Message);

                // The remote log call has its own try so that a network or service failure is
                // swallowed and cannot replace the original exception that is rethrown afterwards.
                try
                {
                    //allow TLS 1.2
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient ao = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // ServicePointManager.SecurityProtocol is process-wide; setting TLS 1.2 here,
                    // before the call, affects every later HTTPS request from this process, not
                    // only this client.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    TorteVik.CUBAApplicationWS.operationResponse ab;
                    // The remote message adds the exception type and stack trace to the text that
                    // went to the local log, and passes the method name from GetCurrentMethod.
                    ab = ao.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + e.GetType().ToString() + " - " + e.Message + " - " + e.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception ex)
                {
                }
                // Bare throw keeps the original stack trace. SplitP10Batch catches it in its own
                // handler, which logs the same failure a second time, stops processing the
                // remaining records and returns the exception message.
                throw;
            }
        }

        /// <summary>
        /// Reads a P10 renewal/restore batch file, writes each record into its own file in a
        /// validation folder and returns an error message, or an empty string when nothing failed.
        /// Records are handled in document order; for each one the application web service supplies
        /// the current title and legal status, and in office-data mode also applicants and address
        /// for service. A failed lookup only sets the message and the record is still written. An
        /// exception stops the loop and its message is returned, with files already written left in
        /// place.
        /// </summary>
        private string SplitP10Batch(string infile)
        {
            // sErrMsg keeps only the most recent failure: each failed lookup overwrites it and a
            // later successful record does not clear it, so if records 1 and 3 fail, the message
            // for record 3 is returned.
            string sErrMsg = "";
            string sValFolder = "";
            string sFileName = Path.GetFileNameWithoutExtension(infile);

            P10RestoreRenewObject to = null;
            // These item objects are reused across sections: each section assigns a new instance
            // at its start and again after every add, so each array entry is its own instance.
            P10FeesPayableObject feesPayable_item = new P10FeesPayableObject();
            ApplicantObject applicants_item = new ApplicantObject();
            ApplicantObject addressForService_item = new ApplicantObject();
            RecordAttachmentsObject recordAttachments_item = new RecordAttachmentsObject();

            BatchObject bo = null;

            P10FeesPayableObject[] feesPayableItemArray;
            ApplicantObject[] applicantsItemArray;
            RecordAttachmentsObject[] recordAttachmentsItemArray;

            // These ArrayLists collect entries for one section at a time and are cleared right
            // after being copied into a typed array, so each section of each record starts from an
            // empty list.
            ArrayList feesPayableArray = new ArrayList();
            ArrayList applicantsArray = new ArrayList();
            ArrayList recordAttachmentsArray = new ArrayList();

            XmlDocument doc = new XmlDocument();
            XmlTextReader reader = null;

            try
            {
                // WhitespaceHandling.None drops whitespace-only text nodes, so the child loops
                // below meet elements rather than indentation. Setting XmlResolver to null stops
                // the reader from resolving external DTDs or entities while loading.
                reader = new XmlTextReader(infile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;

                // The whole file is loaded into memory before any processing; a malformed document
                // throws here, goes to the catch below, and no output file is written.
                doc.Load(reader);

                // bo is created before any BatchDetails node is read, so it is not null from here
                // on. A P10RenewRestore that comes before BatchDetails is therefore written with
                // an empty batch object and with sValFolder still empty, so its file path has no
                // folder part.
                bo = new BatchObject();

                // listCount numbers the output files from 0 and counts only records that were
                // written; estimatedBatchCost sums the per-record fee totals of those same
                // records.
                int listCount = 0;
                double estimatedBatchCost = 0;

                // The document's child nodes include the XML declaration; only the element whose
                // lowercased name is p10renew_restore_batch is processed, and other root-level
                // nodes are skipped.
                XmlNodeList rootNodes = doc.ChildNodes;

                //get node with batch
                foreach (XmlNode rootnode in rootNodes)
                {
                    //get node p10
                    if (rootnode.Name.ToLower() == "p10renew_restore_batch")
                    {
                        XmlNodeList p10RenewBatchNodes = rootnode.ChildNodes;

                        //get node with batch and nodes with p10
                        foreach (XmlNode p10RenewBatchNode in p10RenewBatchNodes)
                        {
                            //get batch details
                            if (p10RenewBatchNode.Name.ToLower() == "batchdetails")
                            {
                                // Each BatchDetails node replaces bo and, at its end, creates a
                                // new validation folder; if a file has two of them, records after
                                // the second go to the second folder with the second batch values.
                                bo = new BatchObject();

                                //extract the contents of each child node (node - <tag></tag>)
                                foreach (XmlNode p10RenewBatchItemNode in p10RenewBatchNode)
                                {
                                    // Tag names are compared lowercased, so BatchNumber and
                                    // BATCHNUMBER both match. Unknown tags are ignored, a repeated
                                    // tag keeps the last value, and all values are stored as text;
                                    // recordCount and estimatedBatchCost are not parsed here.
                                    switch (p10RenewBatchItemNode.Name.ToLower())
                                    {
                                        //get Batch number
                                        case "batchnumber":
                                            bo.batchNumber = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get Unique Code
                                        case "uniquecode":
                                            bo.uniqueCode = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get User Account
                                        case "useraccount":
                                            bo.userAccount = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get Batch records
                                        case "recordcount":
                                            bo.recordCount = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get Estimated Batch cost
                                        case "estimatedbatchcost":
                                            bo.estimatedBatchCost = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get Payment Method
                                        case "paymentmethod":
                                            bo.paymentMethod = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get Creation Date
                                        case "creationdate":
                                            bo.creationDate = p10RenewBatchItemNode.InnerText;
                                            break;
                                    }
                                }

                                // The folder name is built from "P10" plus the batch number, so
                                // batch "123" is passed as "P10123"; whatever
                                // CreateNewValidationFolder returns becomes the prefix of every
                                // output path that follows.
                                sValFolder = CreateNewValidationFolder("P10" + bo.batchNumber);
                            }

                            if (p10RenewBatchNode.Name.ToLower() == "p10renewrestore")
                            {
                                // A new object per record keeps field values from carrying over
                                // between records. After the loop, to still refers to the last
                                // record, and the final cost update only checks that it is set.
                                to = new P10RestoreRenewObject();

                                // Reset for each record; it reaches the batch total only when the
                                // record is written below.
                                double estimatedBatchItemCost = 0;

                                //extract the contents of each child node (node - <tag></tag>)
                                foreach (XmlNode p10RenewBatchItemNode in p10RenewBatchNode)
                                {
                                    switch (p10RenewBatchItemNode.Name.ToLower())
                                    {
                                        //get application number
                                        case "applicationnumber":
                                            to.applicationNumber = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get use office data
                                        case "useofficedata":
                                            // The flag is true for "1" or for "true" in any letter
                                            // case, such as "TRUE"; anything else, including
                                            // "yes", " true" with a leading space or an empty
                                            // element, gives false.
                                            if (p10RenewBatchItemNode.InnerText.ToLower() == "true" || p10RenewBatchItemNode.InnerText == "1")
                                            {
                                                to.useOfficeData = true;
                                            }

                                            else
                                            {
                                                to.useOfficeData = false;
                                            }
                                            break;

                                        //get title
                                        case "title":
                                            to.title = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get unique reference
                                        case "uniquereference":
                                            to.uniqueReference = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get comments
                                        case "comments":
                                            to.comments = p10RenewBatchItemNode.InnerText;
                                            break;

                                        //get fees payable
                                        case "fees_payable":
                                            // A FEES_PAYABLE section is read into a fresh array
                                            // that replaces to.feesPayable, so if a record holds
                                            // two such sections only the last one is kept.
                                            feesPayable_item = new P10FeesPayableObject();

                                            foreach (XmlNode p10RenewBatchItemNode2 in p10RenewBatchItemNode.ChildNodes)
                                            {
                                                switch (p10RenewBatchItemNode2.Name.ToLower())
                                                {
                                                    //get fees item
                                                    case "fees_item":

                                                        // Fields of one FEES_ITEM are read in document order
                                                        // into feesPayable_item; a repeated tag overwrites
                                                        // the stored value, and a repeated amount is also
                                                        // added to the cost again.
                                                        foreach (XmlNode p10RenewBatchItemNode3 in p10RenewBatchItemNode2.ChildNodes)
                                                        {
                                                            switch (p10RenewBatchItemNode3.Name.ToLower())
                                                            {
                                                                //get renewal year
                                                                case "renewalyear":
                                                                    feesPayable_item.renewalYear = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get renewal fees
                                                                case "renewalfees":
                                                                    // Same true/false rule as UseOfficeData. The flag
                                                                    // has to come before its amount in the source,
                                                                    // because an amount is added to the cost only if its
                                                                    // flag is already set when the amount is read; with
                                                                    // the amount first, the fee is stored but not
                                                                    // counted.
                                                                    if (p10RenewBatchItemNode3.InnerText.ToLower() == "true" || p10RenewBatchItemNode3.InnerText == "1")
                                                                    {
                                                                        feesPayable_item.renewalFees = true;
                                                                    }

                                                                    else
                                                                    {
                                                                        feesPayable_item.renewalFees = false;
                                                                    }
                                                                    break;

                                                                //get estimated renewal fees
                                                                case "estimatedrenewalfees":
                                                                    feesPayable_item.estimatedRenewalFees = p10RenewBatchItemNode3.InnerText;
                                                                    // The renewal amount is skipped only when empty; "0"
                                                                    // is parsed and adds nothing. Parsing uses the
                                                                    // invariant culture, where a comma is a thousands
                                                                    // separator, so "1,250.00" adds 1250. Text that is
                                                                    // not a number throws FormatException, which ends
                                                                    // the whole batch through the outer catch.
                                                                    if (feesPayable_item.renewalFees && feesPayable_item.estimatedRenewalFees != "")
                                                                    {
                                                                        // For example, with renewal "100.50" and restoration
                                                                        // "25" both flagged and the extension flag "0", this
                                                                        // record's cost ends as 125.5.
                                                                        estimatedBatchItemCost += Double.Parse(feesPayable_item.estimatedRenewalFees, CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;

                                                                //get extention fees
                                                                case "extentionfees":
                                                                    if (p10RenewBatchItemNode3.InnerText.ToLower() == "true" || p10RenewBatchItemNode3.InnerText == "1")
                                                                    {
                                                                        feesPayable_item.extentionFees = true;
                                                                    }

                                                                    else
                                                                    {
                                                                        feesPayable_item.extentionFees = false;
                                                                    }
                                                                    break;

                                                                //get estimated extention fees
                                                                case "estimatedextentionfees":
                                                                    feesPayable_item.estimatedExtentionFees = p10RenewBatchItemNode3.InnerText;
                                                                    // An amount of exactly "0" or an empty one is skipped
                                                                    // without parsing; any other text is parsed with the
                                                                    // invariant culture and must use a point as decimal
                                                                    // separator, so "12,50" throws and stops the batch.
                                                                    if (feesPayable_item.extentionFees && feesPayable_item.estimatedExtentionFees != "0" && feesPayable_item.estimatedExtentionFees != "")
                                                                    {
                                                                        estimatedBatchItemCost += Double.Parse(feesPayable_item.estimatedExtentionFees, CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;

                                                                //get restoration fees
                                                                case "restorationfees":
                                                                    if (p10RenewBatchItemNode3.InnerText.ToLower() == "true" || p10RenewBatchItemNode3.InnerText == "1")
                                                                    {
                                                                        feesPayable_item.restorationFees = true;
                                                                    }

                                                                    else
                                                                    {
                                                                        feesPayable_item.restorationFees = false;
                                                                    }
                                                                    break;

                                                                //get estimated restoration fees
                                                                case "estimatedrestorationfees":
                                                                    feesPayable_item.estimatedRestorationFees = p10RenewBatchItemNode3.InnerText;
                                                                    // Same rule as the extension amount: "0" and "" are
                                                                    // skipped, anything else must parse as an
                                                                    // invariant-culture number or the whole batch stops.
                                                                    if (feesPayable_item.restorationFees && feesPayable_item.estimatedRestorationFees != "0" && feesPayable_item.estimatedRestorationFees != "")
                                                                    {
                                                                        estimatedBatchItemCost += Double.Parse(feesPayable_item.estimatedRestorationFees, CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        // Each child of FEES_PAYABLE is added to the list
                                                        // after this switch, so the FEES_ITEM elements give
                                                        // array entries in document order.
                                                        break;
                                                }
                                                //add new fees item to array
                                                feesPayableArray.Add(feesPayable_item);

                                                //clear fees class object for next entry
                                                feesPayable_item = new P10FeesPayableObject();
                                            }

                                            //write array to global array
                                            feesPayableItemArray = new P10FeesPayableObject[feesPayableArray.Count];
                                            // CopyTo copies the item references into a typed array
                                            // of exactly the list's size; clearing the list
                                            // afterwards empties only the list, not the array just
                                            // assigned to the record.
                                            feesPayableArray.CopyTo(feesPayableItemArray); //copy the temp array to the actual array

                                            //clear ArrayList array
                                            feesPayableArray.Clear();

                                            //write fees to p10 object
                                            to.feesPayable = feesPayableItemArray;
                                            break;

                                        //get applicants
                                        case "applicants":
                                            // Applicants follow the same pattern as fees: one
                                            // entry per child of APPLICANTS in document order, in
                                            // a new array that replaces any earlier one for this
                                            // record. In office-data mode the service's applicants
                                            // may replace this array again further down.
                                            applicants_item = new ApplicantObject();

                                            foreach (XmlNode p10RenewBatchItemNode2 in p10RenewBatchItemNode.ChildNodes)
                                            {
                                                switch (p10RenewBatchItemNode2.Name.ToLower())
                                                {
                                                    //get applicant
                                                    case "applicant":

                                                        // Fields of one APPLICANT are read in document
                                                        // order; unknown tags are ignored and a repeated tag
                                                        // keeps the last value.
                                                        foreach (XmlNode p10RenewBatchItemNode3 in p10RenewBatchItemNode2)
                                                        {
                                                            switch (p10RenewBatchItemNode3.Name.ToLower())
                                                            {
                                                                //get name
                                                                case "name":
                                                                    applicants_item.name = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get address
                                                                case "address":
                                                                    applicants_item.address = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get countryCode
                                                                case "countrycode":
                                                                    applicants_item.countryCode = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get zipCode
                                                                case "zipcode":
                                                                    applicants_item.zipCode = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get town
                                                                case "town":
                                                                    applicants_item.town = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get phone
                                                                case "phone":
                                                                    applicants_item.phone = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get fax
                                                                case "fax":
                                                                    applicants_item.fax = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get email
                                                                case "email":
                                                                    applicants_item.email = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                case "displayowncountry":
                                                                    // Unlike the other flags, this test is
                                                                    // case-sensitive: "true" and "1" give true, while
                                                                    // "True" or "TRUE" give false.
                                                                    if (p10RenewBatchItemNode3.InnerText == "true" || p10RenewBatchItemNode3.InnerText == "1")
                                                                    {
                                                                        applicants_item.displayOwnCountry = true;
                                                                    }

                                                                    else
                                                                    {
                                                                        applicants_item.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                //add new applicant item to array
                                                applicantsArray.Add(applicants_item);

                                                //clear applicant class object for next entry
                                                applicants_item = new ApplicantObject();
                                            }

                                            //write array to global array
                                            applicantsItemArray = new ApplicantObject[applicantsArray.Count];
                                            applicantsArray.CopyTo(applicantsItemArray); //copy the temp array to the actual array

                                            //clear ArrayList array
                                            applicantsArray.Clear();

                                            //write applicants to p10 object
                                            to.applicant = applicantsItemArray;
                                            break;

                                        //get address for service
                                        case "addressforservice":
                                            // The address for service is a single object whose
                                            // fields are direct children of ADDRESSFORSERVICE; a
                                            // repeated tag keeps the last value and unknown tags
                                            // are ignored.
                                            addressForService_item = new ApplicantObject();

                                            foreach (XmlNode p10RenewBatchItemNode2 in p10RenewBatchItemNode.ChildNodes)
                                            {
                                                switch (p10RenewBatchItemNode2.Name.ToLower())
                                                {
                                                    //get name
                                                    case "name":
                                                        addressForService_item.name = p10RenewBatchItemNode2.InnerText;
                                                        break;

                                                    //get address
                                                    case "address":
                                                        addressForService_item.address = p10RenewBatchItemNode2.InnerText;
                                                        break;

                                                    //get countryCode
                                                    case "countrycode":
                                                        addressForService_item.countryCode = p10RenewBatchItemNode2.InnerText;
                                                        break;

                                                    //get zipCode
                                                    case "zipcode":
                                                        addressForService_item.zipCode = p10RenewBatchItemNode2.InnerText;
                                                        break;

                                                    //get town
                                                    case "town":
                                                        addressForService_item.town = p10RenewBatchItemNode2.InnerText;
                                                        break;

                                                    //get phone
                                                    case "phone":
                                                        addressForService_item.phone = p10RenewBatchItemNode2.InnerText;
                                                        break;

                                                    //get fax
                                                    case "fax":
                                                        addressForService_item.fax = p10RenewBatchItemNode2.InnerText;
                                                        break;

                                                    //get email
                                                    case "email":
                                                        addressForService_item.email = p10RenewBatchItemNode2.InnerText;
                                                        break;
                                                }
                                            }

                                            //write address for service to p10 object
                                            to.addressForService = addressForService_item;
                                            break;

                                        //get record attachments
                                        case "recordattachements":
                                            // Attachments are read like fees and applicants: one
                                            // entry per child of the section, in document order,
                                            // stored on the record as a new array.
                                            recordAttachments_item = new RecordAttachmentsObject();

                                            foreach (XmlNode p10RenewBatchItemNode2 in p10RenewBatchItemNode.ChildNodes)
                                            {
                                                switch (p10RenewBatchItemNode2.Name.ToLower())
                                                {
                                                    //get attachment
                                                    case "recordattachment":

                                                        foreach (XmlNode p10RenewBatchItemNode3 in p10RenewBatchItemNode2)
                                                        {
                                                            switch (p10RenewBatchItemNode3.Name.ToLower())
                                                            {
                                                                //get file description
                                                                case "filedescription":
                                                                    recordAttachments_item.fileDescription = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get file extension
                                                                case "fileextension":
                                                                    recordAttachments_item.fileExtension = p10RenewBatchItemNode3.InnerText;
                                                                    // The extension is reduced to a single leading dot
                                                                    // with every other dot removed: "pdf" and ".pdf"
                                                                    // both become ".pdf", while "tar.gz" becomes
                                                                    // ".targz". InnerText of an element is never null,
                                                                    // so an empty FileExtension becomes "." alone.
                                                                    recordAttachments_item.fileExtension = "." + recordAttachments_item.fileExtension.Replace(".", "");
                                                                    break;

                                                                //get file type
                                                                case "filetype":
                                                                    recordAttachments_item.fileType = p10RenewBatchItemNode3.InnerText;
                                                                    break;

                                                                //get file field (eg claim)
                                                                case "filefield":
                                                                    recordAttachments_item.fileField = p10RenewBatchItemNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                //add new recordattach item to array
                                                recordAttachmentsArray.Add(recordAttachments_item);

                                                //clear recordattach class object for next entry
                                                recordAttachments_item = new RecordAttachmentsObject();
                                            }

                                            //write array to global array
                                            recordAttachmentsItemArray = new RecordAttachmentsObject[recordAttachmentsArray.Count];
                                            recordAttachmentsArray.CopyTo(recordAttachmentsItemArray); //copy the temp array to the actual array

                                            //clear ArrayList array
                                            recordAttachmentsArray.Clear();

                                            //write local recordattach object to p10 object
                                            to.recAttachments = recordAttachmentsItemArray;
                                            break;
                                    }
                                }

                                // In office-data mode the title, status and, when the service
                                // returns them, applicants and address for service come from the
                                // application web service instead of the file; otherwise only
                                // title and status are replaced. Both branches call the service
                                // once for every record.
                                if (to.useOfficeData)
                                {
                                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient aa2 = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                                    // Set again before each call; the setting is process-wide, so
                                    // it also covers later requests elsewhere in the program.
                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    // The lookup key is the application number read from the file;
                                    // a record without an ApplicationNumber element passes null
                                    // here, and the service's response decides the outcome.
                                    TorteVik.CUBAApplicationWS.PublicPatentObject ao = aa2.GetRenewalPatentObject(to.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "YOUR_SERVICE_KEY");

                                    // Only a response with noError set changes the record;
                                    // otherwise the file's own values stay and the service's error
                                    // text becomes the returned message.
                                    if (ao.noError)
                                    {
                                        to.title = ao.patentTitle;

                                        //get existing applicants
                                        if (ao.applicants != null)
                                        {
                                            // Each service applicant is copied field by field into
                                            // applicants_item, which is a fresh object here
                                            // because the file sections reset it after their last
                                            // add. DisplayOwnCountry is not copied, so it keeps a
                                            // new object's initial value.
                                            for (int j = 0; j < ao.applicants.Length; j++)
                                            {
                                                //add item to new applicants object
                                                applicants_item.name = ao.applicants[j].name;
                                                applicants_item.address = ao.applicants[j].address;
                                                applicants_item.countryCode = ao.applicants[j].countryCode;
                                                applicants_item.zipCode = ao.applicants[j].zipCode;
                                                applicants_item.town = ao.applicants[j].town;
                                                applicants_item.phone = ao.applicants[j].phone;
                                                applicants_item.fax = ao.applicants[j].fax;
                                                applicants_item.email = ao.applicants[j].email;

                                                //add new applicant item to array
                                                applicantsArray.Add(applicants_item);

                                                //clear applicants class object for next entry
                                                applicants_item = new ApplicantObject();
                                            }

                                            //write array to global array
                                            applicantsItemArray = new ApplicantObject[applicantsArray.Count];
                                            applicantsArray.CopyTo(applicantsItemArray); //copy the temp array to the actual array

                                            //clear ArrayList array
                                            applicantsArray.Clear();
                                            // The service's applicants replace any read from the
                                            // file; when the service returns no applicants array,
                                            // the file's applicants are kept.
                                            to.applicant = applicantsItemArray;
                                        }

                                        //add service address
                                        if (ao.addressForService != null)
                                        {
                                            addressForService_item = new ApplicantObject();

                                            addressForService_item.name = ao.addressForService.name;
                                            addressForService_item.address = ao.addressForService.address;
                                            addressForService_item.countryCode = ao.addressForService.countryCode;
                                            addressForService_item.zipCode = ao.addressForService.zipCode;
                                            addressForService_item.town = ao.addressForService.town;
                                            addressForService_item.phone = ao.addressForService.phone;
                                            addressForService_item.fax = ao.addressForService.fax;
                                            addressForService_item.email = ao.addressForService.email;

                                            // Likewise, the service address replaces the file's
                                            // only when the service returns one.
                                            to.addressForService = addressForService_item;
                                        }

                                        to.recordStatus = ao.legalStatus;

                                    }
                                    else
                                    {
                                        // The text ends with the application number, for example
                                        // "<service message>. Check record with application number
                                        // 123". Processing goes on and the record is still written
                                        // below with the values from the file.
                                        sErrMsg = ao.errorMessage + ". Check record with application number " + to.applicationNumber;
                                    }
                                }
                                else
                                {
                                    // Without office data only title and status come from the
                                    // service; applicants and address for service stay as read
                                    // from the file.
                                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient aa = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    TorteVik.CUBAApplicationWS.PublicPatentObject po = aa.GetRenewalPatentObject(to.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "YOUR_SERVICE_KEY");

                                    if (po.noError)
                                    {
                                        to.title = po.patentTitle;
                                        to.recordStatus = po.legalStatus;
                                    }
                                    else
                                    {
                                        sErrMsg = po.errorMessage + ". Check record with application number " + to.applicationNumber;
                                    }
                                }

                                if (bo != null && to != null)
                                {
                                    // Files are numbered by listCount in record order, so three
                                    // records in batch "123" give 123_0.xml, 123_1.xml and
                                    // 123_2.xml. If writing throws, the exception leaves this loop
                                    // before the counter or total change.
                                    CreateP10XMLFile(sValFolder, bo.batchNumber, to, bo, listCount);
                                    listCount += 1;
                                    // Only a written record adds its cost, so the batch total
                                    // matches the files produced.
                                    estimatedBatchCost += estimatedBatchItemCost;
                                }
                            }
                        }
                    }
                }

                // The batch cost and count are written back once, after all records, and only if a
                // batch details node and at least one record were both read. The total is
                // formatted with the invariant culture, as each fee was parsed, so 12.5 plus 30
                // is written as "42.5" on any machine.
                if (bo != null && to != null)
                {
                    // Path.GetFileName strips the directory, so UpdateXMLBatchCostCount receives
                    // only the batch file's name. The record count passed is the text read from
                    // BatchDetails, not listCount, so it is not recomputed from the records
                    // actually written.
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), bo.batchNumber, estimatedBatchCost.ToString(CultureInfo.InvariantCulture), bo.recordCount);
                }
            }

            catch (Exception e)
            {
                // Any exception from loading, an amount parse, a service call or writing a file
                // ends the batch here. The message is logged locally, returned through sErrMsg and
                // sent to the web service; files already written stay on disk and the batch cost
                // is not updated.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + e.Message);
                sErrMsg = e.Message;

                // As in CreateP10XMLFile, the remote log call is isolated so a failure to reach
                // the service does not escape; the local log and the returned message already
                // carry the error.
                try
                {
                    //allow TLS 1.2
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient aa = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    TorteVik.CUBAApplicationWS.operationResponse s;
                    s = aa.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + e.GetType().ToString() + " - " + e.Message + " - " + e.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception ex)
                {
                }
            }

            finally
            {
                // Closing in finally releases the batch file whether loading and processing
                // succeeded or threw; reader is null only if its constructor itself failed.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // An empty string means no exception occurred and no service lookup failed, including
            // the case of a batch with no records.
            return sErrMsg;
        }

        /// <summary>
        /// Answers whether a legal status code allows renewal by exact string match against a fixed
        /// list. Codes "10", "15", "45", "48", "50" and "60" give true; every other listed code and
        /// any unlisted value give false. Matching is exact, so "010" or " 10" give false, and a
        /// null status falls to the default and gives false.
        /// </summary>
        private bool ValidPTRenewalStatus(string currentStatus)
        {
            bool bRenew = false;

            switch (currentStatus)
            {
                case "10":
                    bRenew = true;
                    //"{Application filed|Demande déposée|Cerere înregistrată}"
                    break;
                case "11":
                    bRenew = false;
                    //"{Application discontinued|Demande rejetée|Cerere respinsă}"
                    break;
                case "15":
                    bRenew = true;
                    //"{Application withdrawn|Demande retirée|Cerere retrasă}"
                    break;
                case "20":
                    bRenew = false;
                    //"{Patent registered|Patent enregistré|Brevet înregistrat}"
                    break;
                case "25":
                    bRenew = false;
                    //"{Patent withdrawn|Patent retiré|Brevet retras}"
                    break;
                case "30":
                    bRenew = false;
                    //"{Patent recorded terminated|Patent fin d'enregistrement|Brevet evidenţă terminată}"
                    break;
                case "40":
                    bRenew = false;
                    //"{Patent expired|Patent expiré|Brevet expirat}"
                    break;
                case "45":
                    bRenew = true;
                    //"{Patent lapsed|Patent tombé en déchéance|Brevet decăzut}"
                    break;
                case "46":
                    bRenew = false;
                    //"{Patent restoration rejected|Rétablissement du patent rejeté|Brevet refuzat restabilire}"
                    break;
                case "47":
                    bRenew = false;
                    //"{Patent restoration accepted|Rétablissement du patent accordé|Brevet acordat restabilire}"
                    break;
                case "48":
                    bRenew = true;
                    //"{Application award process|Demande processus de récompense|Cerere de premiere}"
                    break;
                case "49":
                    bRenew = false;
                    //"{Patent award process|Brevet processus de récompense|Brevet de premiere}"
                    break;
                case "50":
                    bRenew = true;
                    //"{Patent renewal process|Brevet processus de renouvellement|Brevet reinnoire}"
                    break;
                case "60":
                    bRenew = true;
                    //"{Patent RR process|Brevet processus de ?|Brevet RR}"
                    break;
                case "80":
                    bRenew = false;
                    //"{Patent invalidated|Patent invalidé|Brevet invalidare}"
                    break;
                case "100":
                    bRenew = false;
                    //"{Patent void| Patent completé|Brevet Completat}"
                    break;
                case "140":
                    bRenew = false;
                    //"{Patent declared null|Patent déclaré nul|Brevet declarat nul}"
                    break;
                // Unknown codes, including an empty string, are treated as not renewable.
                default:
                    bRenew = false;
                    break;
            }

            return bRenew;
        }

        /// <summary>
        /// Checks renewal by status and expiry date together. It accepts the same six codes as
        /// ValidPTRenewalStatus, but apart from "10" each also needs an expiry date that is not
        /// before today. An empty expiry date gives false for every status.
        /// </summary>
        private bool ValidPTRenewalDate(string expiryDate, string currentStatus)
        {
            bool bRenew = false;

            // Only an empty string is rejected here; a null expiryDate passes this test, and for
            // the date-checked codes DateTime.Parse(null) then throws ArgumentNullException to the
            // caller.
            if (expiryDate != "")
            {
                if (currentStatus == "11") //"{Application discontinued|Demande rejetée|Cerere respinsă}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "20") //"{Patent registered|Patent enregistré|Brevet înregistrat}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "25") //"{Patent withdrawn|Patent retiré|Brevet retras}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "30") //"{Patent recorded terminated|Patent fin d'enregistrement|Brevet evidenţă terminată}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "40") //"{Patent expired|Patent expiré|Brevet expirat}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "46") //"{Patent restoration rejected|Bévet restoration rejeté|Brevet restabilire rejectat res }"
                {
                    bRenew = false;
                }

                else if (currentStatus == "47") //"{Patent restoration accepted|Bévet restoration accepté|Brevet restabilire acceptat}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "49") //"{Patent award process|Brevet processus de récompense|Brevet de premiere}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "80") //"{Patent invalidated|Patent invalidé|Brevet invalidare}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "100") //"{Patent void| Patent completé|Brevet Completat}"
                {
                    bRenew = false;
                }

                else if (currentStatus == "140") //"{Patent declared null|Patent déclaré nul|Brevet declarat nul}"
                {
                    bRenew = false;
                }


                //valid date checks

                if (currentStatus == "10") //"{Application filed|Demande déposée|Cerere înregistrată}"
                {
                    // Status "10" is accepted without reading the date, so any non-empty expiry
                    // text passes, even text that would not parse.
                    bRenew = true;
                }

                else if (currentStatus == "15") //"{Application withdrawn|Demande retirée|Cerere retrasă}"
                {
                    // The date is parsed with the current culture and compared with the start of
                    // today's local date, so an expiry of today is still accepted. A string that
                    // will not parse throws to the caller.
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        bRenew = true;
                    }
                    else
                    {
                        bRenew = false;
                    }
                }

                else if (currentStatus == "45") //"{Patent lapsed|Patent tombé en déchéance|Brevet decăzut}"
                {
                    // Same check as for "15": an expiry equal to today gives true and one dated
                    // yesterday gives false, because DateTime.Today has no time part and a parsed
                    // date without a time is midnight. A day/month string is read in the order of
                    // the current culture, so the same text can give different dates on machines
                    // with different regional settings.
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        bRenew = true;
                    }
                    else
                    {
                        bRenew = false;
                    }
                }

                else if (currentStatus == "48") //"{Application award process|Demande processus de récompense|Cerere de premiere}"
                {
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        bRenew = true;
                    }
                    else
                    {
                        bRenew = false;
                    }
                }

                else if (currentStatus == "50") //"{Patent renewal process|Brevet processus de renouvellement|Brevet reinnoire}"
                {
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        bRenew = true;
                    }
                    else
                    {
                        bRenew = false;
                    }
                }

                else if (currentStatus == "60") //"{Patent RR process|Brevet processus de ?|Brevet RR}"
                {
                    if (DateTime.Parse(expiryDate) >= DateTime.Today)
                    {
                        bRenew = true;
                    }
                    else
                    {
                        bRenew = false;
                    }
                }

                else
                {
                    // Any status not matched in this chain gives false.
                    bRenew = false;
                }
            }
            else
            {
                // With an empty expiry date even status "10", which ValidPTRenewalStatus accepts,
                // gives false, so the two checks differ for records without an expiry date.
                bRenew = false;
            }

            return bRenew;
        }
    }
}

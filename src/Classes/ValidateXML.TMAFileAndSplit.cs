/*
 * Splits a trademark advertisement batch file into one XML file per record. SplitTMABatch loads
 * the inbox file, fills a BatchObject from BatchDetails and a fresh TMAObject from each
 * TMAdvertisement, and passes each record to CreateTMAXMLFile, which writes a one-record copy
 * numbered by its position. When a record sets UseOfficeData, its fields are replaced with data
 * from the eJournal web service before it is written. After the loop, the batch cost and record
 * count go to UpdateXMLBatchCostCountEJO. BatchDetails must come before the TMAdvertisement
 * elements, because it sets the output folder and the batch number that each written file uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.IO.Compression;
using System.Collections;
using TorteVik.CUBAApplicationWS;
using TorteVik.EJournalApplicationWS;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// This function creates a single XML file from a TMAObject class
        /// </summary>
        /// <param name="p_batchFolderName">the folder name that will store the created XML file </param>
        /// <param name="p_batchNumber">the batch number</param>
        /// <param name="p_to">the TMAObject class that contains details of the particular trademark record</param>
        /// <param name="p_bo">the BatchObject class that contains details of the batch containing the trademark record</param>
        /// <param name="p_listIndex">the list index of the batch file</param>
        private void CreateTMAXMLFile(String p_batchFolderName, String p_batchNumber, TMAObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Builds one standalone XML file for a single trademark record, using the same
            // TMADVERTISEMENT_BATCH / BatchDetails / TMAdvertisement layout as the batch file, so
            // each file can be handled like a one-record batch. Any exception is logged here and
            // then rethrown, so the caller reports the failure.
            try
            {
                // The document is built entirely in memory and saved only at the end, so nothing
                // is written to disk unless every node was built without an exception.
                XmlDocument xmlDoc = new XmlDocument();

                // The declaration is appended first because an XML declaration may only open a
                // document; appending it after the root element would fail.
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(docNode);

                // TMADVERTISEMENT_BATCH is the single root element. SplitTMABatch matches it after
                // lower-casing, so a file written here can be read back by the same parser as a
                // one-record batch.
                XmlNode tradeMarkNode = xmlDoc.CreateElement("TMADVERTISEMENT_BATCH");
                xmlDoc.AppendChild(tradeMarkNode);

                // BatchDetails is appended to the root before TMAdvertisement. This gives the
                // order SplitTMABatch needs, because it reads the batch details before any record.
                XmlNode BatchNode = xmlDoc.CreateElement("BatchDetails");
                tradeMarkNode.AppendChild(BatchNode);

                //1
                if (p_bo.batchNumber != null)
                {
                    // Only null is tested, so a field that was present but empty in the source
                    // batch still gives an empty element here, while an absent one gives no
                    // element.
                    XmlNode batchNumberNode = xmlDoc.CreateElement("BatchNumber");
                    batchNumberNode.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    BatchNode.AppendChild(batchNumberNode);
                }

                //2
                if (p_bo.uniqueCode != null)
                {
                    XmlNode uniqueCodeNode = xmlDoc.CreateElement("UniqueCode");
                    uniqueCodeNode.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    BatchNode.AppendChild(uniqueCodeNode);
                }

                //3
                if (p_bo.userAccount != null)
                {
                    // The account written is the one held on the batch object, which SplitTMABatch
                    // takes from the inbox file, not the account in GlobalVariables.
                    XmlNode tmUserAccountNode = xmlDoc.CreateElement("UserAccount");
                    tmUserAccountNode.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    BatchNode.AppendChild(tmUserAccountNode);
                }

                //4
                XmlNode recordCountNode = xmlDoc.CreateElement("RecordCount");
                // RecordCount is fixed at "1" because each file holds exactly one TMAdvertisement,
                // whatever count the source batch declared in its own RecordCount.
                recordCountNode.AppendChild(xmlDoc.CreateTextNode("1"));
                BatchNode.AppendChild(recordCountNode);

                //5
                if (p_bo.paymentMethod != null)
                {
                    // The estimated batch cost that SplitTMABatch reads is not copied into these
                    // files. Each file's BatchDetails holds at most the five optional fields plus
                    // the fixed count.
                    XmlNode paymentMethodNode = xmlDoc.CreateElement("PaymentMethod");
                    paymentMethodNode.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    BatchNode.AppendChild(paymentMethodNode);
                }

                //6
                if (p_bo.creationDate != null)
                {
                    // The creation date is copied as the raw text read from the batch, with no
                    // date parsing or reformatting, so its format stays as in the source file.
                    XmlNode creationDateNode = xmlDoc.CreateElement("CreationDate");
                    creationDateNode.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    BatchNode.AppendChild(creationDateNode);
                }

                // The children of TMAdvertisement are appended in the fixed order below, whatever
                // order the elements had in the source batch.
                XmlNode tmAdvertisementNode = xmlDoc.CreateElement("TMAdvertisement");
                tradeMarkNode.AppendChild(tmAdvertisementNode);

                //2
                if (p_to.applicationNumber != null)
                {
                    // Text values are copied as they are. XmlDocument escapes characters such as <
                    // and & when it saves, so no manual escaping is needed.
                    XmlNode applicationNumberNode = xmlDoc.CreateElement("ApplicationNumber");
                    applicationNumberNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicationNumber));
                    tmAdvertisementNode.AppendChild(applicationNumberNode);
                }

                //4
                if (p_to.internationalClassificationNumber != null)
                {
                    // The classification number is kept as a string and not checked here, so
                    // whatever text the source or the office data gave is written unchanged.
                    XmlNode internationalClassificationNumberNode = xmlDoc.CreateElement("InternationalClassificationNumber");
                    internationalClassificationNumberNode.AppendChild(xmlDoc.CreateTextNode(p_to.internationalClassificationNumber));
                    tmAdvertisementNode.AppendChild(internationalClassificationNumberNode);
                }

                //5
                if (p_to.goodsAndServices != null)
                {
                    // Goods and services may be long free text. It is written as a single text
                    // node, and the escaping on save keeps it well formed.
                    XmlNode goodsAndServicesNode = xmlDoc.CreateElement("GoodsAndServices");
                    goodsAndServicesNode.AppendChild(xmlDoc.CreateTextNode(p_to.goodsAndServices));
                    tmAdvertisementNode.AppendChild(goodsAndServicesNode);
                }

                //6
                if (p_to.denomination != null)
                {
                    XmlNode denominationNode = xmlDoc.CreateElement("Denomination");
                    denominationNode.AppendChild(xmlDoc.CreateTextNode(p_to.denomination));
                    tmAdvertisementNode.AppendChild(denominationNode);
                }

                //7
                if (p_to.displayDevice)
                {
                    // DisplayDevice is always written, as "1" for true and "0" for false, so every
                    // output file carries the flag. SplitTMABatch accepts "1" or any casing of
                    // "true" back as true.
                    XmlNode displayDeviceNode = xmlDoc.CreateElement("DisplayDevice");
                    displayDeviceNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    tmAdvertisementNode.AppendChild(displayDeviceNode);
                }
                else
                {
                    XmlNode displayDeviceNode = xmlDoc.CreateElement("DisplayDevice");
                    displayDeviceNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    tmAdvertisementNode.AppendChild(displayDeviceNode);
                }

                //8
                if (p_to.displayDevice)
                {
                    // The drawing depends on DisplayDevice being true. A drawing held on a record
                    // whose flag is false is left out of the file.
                    if (p_to.drawing != null)
                    {
                        XmlNode drawingNode = xmlDoc.CreateElement("DRAWING");
                        tmAdvertisementNode.AppendChild(drawingNode);

                        XmlNode fileExtensionNode = xmlDoc.CreateElement("DrawingFileExtension");
                        // For a drawing parsed from the inbox file, the extension already has
                        // exactly one leading dot, for example ".png", from the normalisation in
                        // SplitTMABatch. One filled from office data carries the service's value
                        // unchanged.
                        fileExtensionNode.AppendChild(xmlDoc.CreateTextNode(p_to.drawing.extenstion));
                        drawingNode.AppendChild(fileExtensionNode);

                        // DrawingField is added only when image data is present. Otherwise DRAWING
                        // carries just the extension. SplitTMABatch sets imageURL rather than
                        // imageData on drawings built from office data.
                        if (p_to.drawing.imageData != null)
                        {
                            XmlNode imageDataNode = xmlDoc.CreateElement("DrawingField");
                            // The text of imageToByteArray's result becomes the element content.
                            // SplitTMABatch reads this same element back through Base64ToImage
                            // when it parses DrawingField.
                            imageDataNode.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.drawing.imageData)));
                            drawingNode.AppendChild(imageDataNode);
                        }
                    }
                }

                //9
                XmlNode endorsementNode = xmlDoc.CreateElement("Endorsement");
                // Unlike the string fields above, Endorsement has no null test, so the element is
                // always present in the output, even for a record whose source had no Endorsement.
                endorsementNode.AppendChild(xmlDoc.CreateTextNode(p_to.endorsement));
                tmAdvertisementNode.AppendChild(endorsementNode);

                //10
                if (p_to.preserveCase)
                {
                    // PreserveCase is always written as "1" or "0". SplitTMABatch has no case for
                    // a PreserveCase element, so for the records it builds this flag is never set
                    // from the inbox file.
                    XmlNode preserveCaseNode = xmlDoc.CreateElement("PreserveCase");
                    preserveCaseNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    tmAdvertisementNode.AppendChild(preserveCaseNode);
                }
                else
                {
                    XmlNode preserveCaseNode = xmlDoc.CreateElement("PreserveCase");
                    preserveCaseNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    tmAdvertisementNode.AppendChild(preserveCaseNode);
                }

                //11
                if (p_to.association != null)
                {
                    // A non-null but empty array still gives an empty ASSOCIATIONS element.
                    // SplitTMABatch produces such an array when the source ASSOCIATIONS element
                    // has no AssociationNumber children.
                    XmlNode associationsNode = xmlDoc.CreateElement("ASSOCIATIONS");
                    tmAdvertisementNode.AppendChild(associationsNode);

                    // One AssociationNumber is written for each array element, in array order. For
                    // parsed records that is the order the numbers had in the source file.
                    for (int ctr = 0; ctr < p_to.association.Length; ctr++)
                    {
                        XmlNode associationNumberNode = xmlDoc.CreateElement("AssociationNumber");
                        associationNumberNode.AppendChild(xmlDoc.CreateTextNode(p_to.association[ctr].association));
                        associationsNode.AppendChild(associationNumberNode);
                    }
                }

                //12
                if (p_to.applicant != null)
                {
                    // The APPLICANTS wrapper is written whenever the array is non-null, and it
                    // holds one APPLICANT element for each array entry, including entries whose
                    // fields were never set.
                    XmlNode applicantsNode = xmlDoc.CreateElement("APPLICANTS");
                    tmAdvertisementNode.AppendChild(applicantsNode);

                    for (int ctr = 0; ctr < p_to.applicant.Length; ctr++)
                    {
                        XmlNode applicantNode = xmlDoc.CreateElement("APPLICANT");
                        applicantsNode.AppendChild(applicantNode);

                        // All eight text fields of each applicant are appended without null tests
                        // and in a fixed order, so every APPLICANT has the same element layout
                        // even when some fields were missing in the source.
                        XmlNode nameNode = xmlDoc.CreateElement("Name");
                        nameNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[ctr].name));
                        applicantNode.AppendChild(nameNode);

                        XmlNode addressNode = xmlDoc.CreateElement("Address");
                        addressNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[ctr].address));
                        applicantNode.AppendChild(addressNode);

                        XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                        countryCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[ctr].countryCode));
                        applicantNode.AppendChild(countryCodeNode);

                        XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                        zipCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[ctr].zipCode));
                        applicantNode.AppendChild(zipCodeNode);

                        XmlNode townNode = xmlDoc.CreateElement("Town");
                        townNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[ctr].town));
                        applicantNode.AppendChild(townNode);

                        XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                        phoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[ctr].phone));
                        applicantNode.AppendChild(phoneNode);

                        XmlNode faxNode = xmlDoc.CreateElement("Fax");
                        faxNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[ctr].fax));
                        applicantNode.AppendChild(faxNode);

                        XmlNode emailNode = xmlDoc.CreateElement("Email");
                        emailNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[ctr].email));
                        applicantNode.AppendChild(emailNode);

                        //13
                        if (p_to.applicant[ctr].displayOwnCountry)
                        {
                            // DisplayOwnCountry is written for each applicant as "1" or "0". When
                            // it is read back, only "1" or the exact lowercase "true" count as
                            // true.
                            XmlNode displayOwnCountryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            displayOwnCountryNode.AppendChild(xmlDoc.CreateTextNode("1"));
                            applicantNode.AppendChild(displayOwnCountryNode);
                        }
                        else
                        {
                            XmlNode displayOwnCountryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            displayOwnCountryNode.AppendChild(xmlDoc.CreateTextNode("0"));
                            applicantNode.AppendChild(displayOwnCountryNode);
                        }
                    }
                }

                //14
                if (p_to.addressForService != null)
                {
                    // The address for service uses the same eight fields as an applicant but has
                    // no DisplayOwnCountry element, which matches what SplitTMABatch reads for
                    // ADDRESSFORSERVICE.
                    XmlNode addressForServiceNode = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    tmAdvertisementNode.AppendChild(addressForServiceNode);

                    XmlNode nameNode = xmlDoc.CreateElement("Name");
                    nameNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                    addressForServiceNode.AppendChild(nameNode);

                    XmlNode addressNode = xmlDoc.CreateElement("Address");
                    addressNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                    addressForServiceNode.AppendChild(addressNode);

                    XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                    countryCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                    addressForServiceNode.AppendChild(countryCodeNode);

                    XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                    zipCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                    addressForServiceNode.AppendChild(zipCodeNode);

                    XmlNode townNode = xmlDoc.CreateElement("Town");
                    townNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                    addressForServiceNode.AppendChild(townNode);

                    XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                    phoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                    addressForServiceNode.AppendChild(phoneNode);

                    XmlNode faxNode = xmlDoc.CreateElement("Fax");
                    faxNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                    addressForServiceNode.AppendChild(faxNode);

                    XmlNode emailNode = xmlDoc.CreateElement("Email");
                    emailNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                    addressForServiceNode.AppendChild(emailNode);
                }

                //16
                if (p_to.priority != null)
                {
                    // Priorities follow the same pattern as applicants: a wrapper whenever the
                    // array is non-null, then one PRIORITY element per entry in array order.
                    XmlNode prioritiesNode = xmlDoc.CreateElement("PRIORITIES");
                    tmAdvertisementNode.AppendChild(prioritiesNode);

                    for (int ctr = 0; ctr < p_to.priority.Length; ctr++)
                    {
                        XmlNode priorityNode = xmlDoc.CreateElement("PRIORITY");
                        prioritiesNode.AppendChild(priorityNode);

                        // Every PRIORITY gets all five fields. For records filled from office
                        // data, SplitTMABatch copies only the number, country and date, so type
                        // and restrictions hold whatever a new PriorityObject holds.
                        XmlNode priorityNoNode = xmlDoc.CreateElement("PriorityNo");
                        priorityNoNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[ctr].priorityNo));
                        priorityNode.AppendChild(priorityNoNode);

                        XmlNode priorityCountryNode = xmlDoc.CreateElement("PriorityCountry");
                        priorityCountryNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[ctr].priorityCountry));
                        priorityNode.AppendChild(priorityCountryNode);

                        XmlNode priorityDateNode = xmlDoc.CreateElement("PriorityDate");
                        priorityDateNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[ctr].priorityDate));
                        priorityNode.AppendChild(priorityDateNode);

                        XmlNode priorityTypeNode = xmlDoc.CreateElement("PriorityType");
                        priorityTypeNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[ctr].priorityType));
                        priorityNode.AppendChild(priorityTypeNode);

                        XmlNode restrictionsNode = xmlDoc.CreateElement("Restrictions");
                        restrictionsNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[ctr].restrictions));
                        priorityNode.AppendChild(restrictionsNode);
                    }
                }

                // The path is built by plain string concatenation, so p_batchFolderName must
                // already end with a path separator for the file to land inside it. For example,
                // folder "out\TMA77\", batch "77" and index 3 give "out\TMA77\77_3.xml".
                // XmlDocument.Save overwrites an existing file of that name.
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception ex)
            {
                // The local error log path is the configured folder joined directly to the
                // configured file name. Only the exception message is recorded there, not its type
                // or stack trace.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                // Remote logging has its own try and an empty catch, so a failure to reach the
                // service cannot replace the original exception, which is rethrown below.
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Setting ServicePointManager.SecurityProtocol changes the process-wide
                    // default. It is set before the service call so that the request is made over
                    // TLS 1.2.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    // The remote entry carries the exception type, message and stack trace, and a
                    // client label built from the assembly version. The empty third argument is
                    // passed as is.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception pex)
                {

                }

                // A bare throw rethrows the original exception with its stack trace intact. The
                // catch in SplitTMABatch then receives it, which ends the loop, so later records
                // are not written.
                throw;
            }
        }

        /// <summary>
        /// This function splits the batch file (eJournal) into multiple individual TM records
        /// </summary>
        /// <param name="infile">the inbox batch that will be submitted to the cuba web service</param>
        /// <returns></returns>
        private String SplitTMABatch(String infile)
        {
            // errMsg is the method's result. It stays empty on success; otherwise it holds the
            // most recent failure, either an office-data error from the service or an exception
            // message, because each failure overwrites the last.
            String errMsg = "";
            // tempFolder stays empty until a BatchDetails element is read. A record that comes
            // before it is saved with an empty folder prefix, so its file path is relative.
            string tempFolder = "";

            // tmaObject starts null and becomes non-null only when a TMAdvertisement is read. The
            // batch cost update after the loop relies on this to skip batches with no records.
            TMAObject tmaObject = null;
            // These working objects are replaced with a fresh instance right after each one is
            // stored in a list. An object already copied into an array is therefore never filled
            // again by a later record or by office data.
            DrawingObject drawingObject = new DrawingObject();
            AssociationsObject associationObject = new AssociationsObject();
            ApplicantObject applicantObject = new ApplicantObject();
            ApplicantObject addServiceObject = new ApplicantObject();
            PriorityObject priorityObject = new PriorityObject();
            RecordAttachmentsObject recordAttachmentsObject = new RecordAttachmentsObject();

            string inboxFile = Path.GetFileNameWithoutExtension(infile);

            BatchObject batchObject = null;
            AssociationsObject[] association;
            ApplicantObject[] applicant;
            PriorityObject[] priority;
            RecordAttachmentsObject[] recordAttachments;

            // Each ArrayList collects the entries of one section and is cleared right after being
            // copied into a typed array. They are empty between sections, so file parsing and
            // office data can share them without mixing entries.
            ArrayList tm_detail_list = new ArrayList();
            ArrayList app_detail_list = new ArrayList();
            ArrayList prio_detail_list = new ArrayList();
            ArrayList attachment_detail_list = new ArrayList();

            XmlDocument goodsdoc = new XmlDocument();
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(infile);
                // With WhitespaceHandling.None, indentation does not become text nodes in the
                // loaded document. This matters for APPLICANTS and PRIORITIES below, where every
                // child node adds an entry.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With a null XmlResolver, external DTDs and entities named in the inbox file are
                // not fetched while it loads.
                reader.XmlResolver = null;

                // The whole inbox file is loaded into memory before any output is written. A parse
                // error therefore goes straight to the catch, and no record files are created.
                goodsdoc.Load(reader);

                // A BatchObject exists even before BatchDetails is read, so a record that comes
                // first is written with this object's unset batch fields rather than failing a
                // null test.
                batchObject = new BatchObject();

                // listIndex numbers the written files from 0 across the whole document. It is not
                // reset when a further BatchDetails element starts a new folder.
                int listIndex = 0;
                double totalEstimatedBatchCost = 0;

                // Only top-level nodes are scanned. The XML declaration and any other top-level
                // node fail the name test and are skipped.
                foreach (XmlNode myNode in goodsdoc.ChildNodes)
                {
                    // Names are compared after ToLower, so TMAdvertisement_Batch and
                    // TMADVERTISEMENT_BATCH both match, and so do the lower-cased element names in
                    // the switches below.
                    if (myNode.Name.ToLower() == "tmadvertisement_batch")
                    {
                        foreach (XmlNode tradeMarkNode in myNode.ChildNodes)
                        {
                            // Each BatchDetails element starts a fresh BatchObject, so batch
                            // fields do not carry over from an earlier BatchDetails in the same
                            // document.
                            if (tradeMarkNode.Name.ToLower() == "batchdetails")
                            {
                                //reset batchObject
                                batchObject = new BatchObject();

                                #region get batch details

                                // A field that appears twice keeps its last value. Elements with
                                // other names fall to the default case and are ignored.
                                foreach (XmlNode batchDetailNode in tradeMarkNode)
                                {
                                    switch (batchDetailNode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchObject.batchNumber = batchDetailNode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObject.uniqueCode = batchDetailNode.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObject.userAccount = batchDetailNode.InnerText;
                                            break;
                                        case "recordcount":
                                            // RecordCount is kept as the text from the file and
                                            // later passed unchanged to the batch cost update. It
                                            // is not compared with the number of files actually
                                            // written.
                                            batchObject.recordCount = batchDetailNode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            batchObject.estimatedBatchCost = batchDetailNode.InnerText;

                                            // An empty element is turned into "0" so that the cost
                                            // stays a numeric string. When the element is absent,
                                            // the field keeps whatever a new BatchObject holds.
                                            if (batchDetailNode.InnerText == "") //just adding some null checker
                                            {
                                                batchObject.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            batchObject.paymentMethod = batchDetailNode.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObject.creationDate = batchDetailNode.InnerText;
                                            break;
                                        default:

                                            break;
                                    }
                                }
                                #endregion

                                // The folder name is "TMA" followed by the batch number, for
                                // example "TMA77". If BatchNumber was absent, the null
                                // concatenates as empty and the name is just "TMA". Each
                                // BatchDetails creates a new folder, and later records go into the
                                // newest one.
                                tempFolder = CreateNewValidationFolderEJO("TMA" + batchObject.batchNumber);
                            }
                            else if (tradeMarkNode.Name.ToLower() == "tmadvertisement")
                            {
                                //reset tmaObject
                                tmaObject = new TMAObject();
                                // estimatedCost is local to this record and is added to the
                                // running batch total once the record has been written.
                                double estimatedCost = 0;

                                #region gete tmadvertisement details

                                // All direct children of the TMAdvertisement are read before
                                // office data is applied, so the order of these elements in the
                                // source does not affect which values win.
                                foreach (XmlNode trademarkNode in tradeMarkNode)
                                {
                                    switch (trademarkNode.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            tmaObject.applicationNumber = trademarkNode.InnerText;
                                            break;
                                        case "useofficedata":
                                            // The text is lower-cased before the test, so "True",
                                            // "TRUE" and "1" all give true. Any other text,
                                            // including an empty element, gives false.
                                            if (trademarkNode.InnerText.ToLower() == "true" || trademarkNode.InnerText == "1")
                                            {
                                                tmaObject.useOfficeData = true;
                                            }
                                            else
                                            {
                                                tmaObject.useOfficeData = false;
                                            }
                                            break;
                                        case "internationalclassificationnumber":
                                            tmaObject.internationalClassificationNumber = trademarkNode.InnerText;
                                            break;
                                        case "goodsandservices":
                                            tmaObject.goodsAndServices = trademarkNode.InnerText;
                                            break;
                                        case "denomination":
                                            tmaObject.denomination = trademarkNode.InnerText;
                                            break;
                                        case "displaydevice":
                                            // DisplayDevice uses the same test as UseOfficeData:
                                            // any casing of "true", or "1", means true, and
                                            // anything else means false.
                                            if (trademarkNode.InnerText.ToLower() == "true" || trademarkNode.InnerText == "1")
                                            {
                                                tmaObject.displayDevice = true;
                                            }
                                            else
                                            {
                                                tmaObject.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            // A new DrawingObject for each DRAWING element keeps a
                                            // previous record's extension or image from leaking
                                            // into this one.
                                            drawingObject = new DrawingObject();
                                            foreach (XmlNode drawingNode in trademarkNode.ChildNodes)
                                            {
                                                switch (drawingNode.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        drawingObject.extenstion = drawingNode.InnerText;
                                                        // All dots are removed and a single dot is put in
                                                        // front. For example "png" and ".png" both become
                                                        // ".png", "j.p.g" becomes ".jpg", and an empty
                                                        // element becomes ".".
                                                        drawingObject.extenstion = "." + drawingObject.extenstion.Replace(".", "");
                                                        break;
                                                    case "drawingfield":
                                                        // Text that is empty after trimming is treated as no
                                                        // image, so Base64ToImage is never called on blank
                                                        // content.
                                                        if (drawingNode.InnerText.Trim() != "")
                                                        {
                                                            drawingObject.imageData = Base64ToImage(drawingNode.InnerText);
                                                        }
                                                        else
                                                        {
                                                            drawingObject.imageData = null;
                                                        }
                                                        break;
                                                }
                                            }

                                            // Because the normalisation above turns an empty
                                            // extension into ".", in practice the image data
                                            // decides. Without image data the drawing is dropped
                                            // and the record keeps no drawing from this element.
                                            if (drawingObject.extenstion != "" && drawingObject.imageData != null)
                                            {
                                                tmaObject.drawing = drawingObject;
                                            }
                                            break;
                                        case "endorsement":
                                            tmaObject.endorsement = trademarkNode.InnerText;
                                            break;
                                        case "associations":
                                            // The object is renewed here and after every stored
                                            // number, so each AssociationNumber child becomes its
                                            // own entry. Children with other names are ignored.
                                            associationObject = new AssociationsObject();
                                            foreach (XmlNode associationsNode in trademarkNode.ChildNodes)
                                            {
                                                switch (associationsNode.Name.ToLower())
                                                {
                                                    case "associationnumber":
                                                        associationObject.association = associationsNode.InnerText;
                                                        tm_detail_list.Add(associationObject);
                                                        associationObject = new AssociationsObject();
                                                        break;
                                                }
                                            }

                                            // ASSOCIATIONS with no AssociationNumber children
                                            // gives an empty array rather than null, so the
                                            // written file still has an empty ASSOCIATIONS
                                            // element. A second ASSOCIATIONS element replaces the
                                            // first array.
                                            association = new AssociationsObject[tm_detail_list.Count];
                                            tm_detail_list.CopyTo(association);
                                            tm_detail_list.Clear();
                                            tmaObject.association = association;
                                            break;
                                        case "applicants":
                                            applicantObject = new ApplicantObject();
                                            // The Add after the switch runs for every child node
                                            // of APPLICANTS, whatever its name. Each APPLICANT
                                            // becomes one entry, and any other child, such as a
                                            // comment node, becomes an entry with no fields set.
                                            foreach (XmlNode applicantsNode in trademarkNode.ChildNodes)
                                            {
                                                switch (applicantsNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode applicantNode in applicantsNode.ChildNodes)
                                                        {
                                                            switch (applicantNode.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantObject.name = applicantNode.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantObject.address = applicantNode.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantObject.countryCode = applicantNode.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantObject.zipCode = applicantNode.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantObject.town = applicantNode.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantObject.phone = applicantNode.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantObject.fax = applicantNode.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantObject.email = applicantNode.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Unlike DisplayDevice, this text is not
                                                                    // lower-cased, so only "1" or the exact lowercase
                                                                    // "true" count as true. For example "True" gives
                                                                    // false.
                                                                    if (applicantNode.InnerText == "true" || applicantNode.InnerText == "1")
                                                                    {
                                                                        applicantObject.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObject.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                app_detail_list.Add(applicantObject);
                                                applicantObject = new ApplicantObject();
                                            }

                                            // The collected applicants become the record's array,
                                            // and the shared list is cleared for the next section
                                            // or for office data.
                                            applicant = new ApplicantObject[app_detail_list.Count];
                                            app_detail_list.CopyTo(applicant);
                                            app_detail_list.Clear();
                                            tmaObject.applicant = applicant;
                                            break;
                                        case "addressforservice":
                                            addServiceObject = new ApplicantObject();
                                            // Address for service fields are direct children of
                                            // ADDRESSFORSERVICE, with no per-entry wrapper. There
                                            // is no DisplayOwnCountry case here.
                                            foreach (XmlNode addressForServiceNode in trademarkNode.ChildNodes)
                                            {
                                                switch (addressForServiceNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        addServiceObject.name = addressForServiceNode.InnerText;
                                                        break;
                                                    case "address":
                                                        addServiceObject.address = addressForServiceNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        addServiceObject.countryCode = addressForServiceNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        addServiceObject.zipCode = addressForServiceNode.InnerText;
                                                        break;
                                                    case "town":
                                                        addServiceObject.town = addressForServiceNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        addServiceObject.phone = addressForServiceNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        addServiceObject.fax = addressForServiceNode.InnerText;
                                                        break;
                                                    case "email":
                                                        addServiceObject.email = addressForServiceNode.InnerText;
                                                        break;
                                                }
                                            }
                                            // The object is assigned even when no known child was
                                            // found, so an empty ADDRESSFORSERVICE still makes
                                            // CreateTMAXMLFile write the section with empty
                                            // fields.
                                            tmaObject.addressForService = addServiceObject;
                                            break;
                                        case "priorities":
                                            priorityObject = new PriorityObject();
                                            // As with APPLICANTS, the Add after the switch runs
                                            // for every child of PRIORITIES, so any child node
                                            // that is not PRIORITY adds an entry with no fields
                                            // set.
                                            foreach (XmlNode prioritiesNode in trademarkNode.ChildNodes)
                                            {
                                                switch (prioritiesNode.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode priorityNode in prioritiesNode.ChildNodes)
                                                        {
                                                            switch (priorityNode.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    priorityObject.priorityNo = priorityNode.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priorityObject.priorityCountry = priorityNode.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priorityObject.priorityDate = priorityNode.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priorityObject.priorityType = priorityNode.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priorityObject.restrictions = priorityNode.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                prio_detail_list.Add(priorityObject);
                                                priorityObject = new PriorityObject();
                                            }

                                            // An empty PRIORITIES element gives an empty array
                                            // rather than null, which still produces an empty
                                            // PRIORITIES wrapper in the written file.
                                            priority = new PriorityObject[prio_detail_list.Count];
                                            prio_detail_list.CopyTo(priority);
                                            prio_detail_list.Clear();
                                            tmaObject.priority = priority;
                                            break;
                                        default:

                                            break;
                                    }
                                }

                                #endregion

                                #region office data

                                // Office data is applied after all children have been parsed, so
                                // on success the service values replace file values even when the
                                // file listed them after UseOfficeData.
                                if (tmaObject.useOfficeData)
                                {
                                    // A new service client is created for each record that
                                    // requests office data. The account credentials come from
                                    // GlobalVariables, and the application number comes from the
                                    // file.
                                    EJournalApplicationWS.ApplicationServicesEJOSoapClient client = new EJournalApplicationWS.ApplicationServicesEJOSoapClient();
                                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                                    EJournalApplicationWS.PublicTradeMarkObject tmObj = client.GetJournalTrademarkObject(tmaObject.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "API_KEY_PLACEHOLDER");

                                    // On success the record is overwritten field by field. On
                                    // failure the record keeps its file data and is still written
                                    // below.
                                    if (tmObj.noError)
                                    {
                                        //trademark class & details
                                        tmaObject.internationalClassificationNumber = tmObj.tmClass;
                                        tmaObject.goodsAndServices = tmObj.goodsAndServices;

                                        //denomination
                                        tmaObject.denomination = tmObj.denomination;

                                        //display device
                                        tmaObject.displayDevice = tmObj.displayDevice;

                                        if (tmaObject.displayDevice)
                                        {
                                            DrawingObject drawing = new DrawingObject();
                                            drawing.drawingViewDescription = tmObj.drawing.drawingViewDescription;
                                            // int.Parse throws a FormatException when the
                                            // service's height or width is not an integer,
                                            // including empty text. The outer catch then ends the
                                            // whole split, so later records are not written.
                                            drawing.imageHeight = int.Parse(tmObj.drawing.drawingHeight);
                                            drawing.imageWidth = int.Parse(tmObj.drawing.drawingWidth);
                                            // The drawing gets a URL and size from the service,
                                            // but its imageData is not set here. The written
                                            // DRAWING depends on what a new DrawingObject holds
                                            // for imageData.
                                            drawing.imageURL = tmObj.drawing.drawingURL;
                                            drawing.extenstion = tmObj.drawing.extenstion;

                                            tmaObject.drawing = drawing;
                                        }

                                        //endorsement
                                        tmaObject.endorsement = tmObj.endorsement;

                                        //use of association
                                        if (tmObj.association != null)
                                        {
                                            for (int ctr = 0; ctr < tmObj.association.Length; ctr++)
                                            {
                                                // associationObject is a fresh instance at this
                                                // point, because every earlier Add was followed by a
                                                // new one, so filling it does not change arrays
                                                // already built.
                                                associationObject.association = tmObj.association[ctr].associationNo;
                                                tm_detail_list.Add(associationObject);
                                                associationObject = new AssociationsObject();
                                            }

                                            association = new AssociationsObject[tm_detail_list.Count];
                                            tm_detail_list.CopyTo(association);
                                            tm_detail_list.Clear();
                                            tmaObject.association = association;
                                        }

                                        if (tmObj.applicants != null)
                                        {
                                            for (int ctr = 0; ctr < tmObj.applicants.Length; ctr++)
                                            {
                                                // DisplayOwnCountry is not copied from the service,
                                                // so these applicants keep whatever a new
                                                // ApplicantObject holds, and CreateTMAXMLFile writes
                                                // that value.
                                                applicantObject.name = tmObj.applicants[ctr].name;
                                                applicantObject.address = tmObj.applicants[ctr].address;
                                                applicantObject.countryCode = tmObj.applicants[ctr].countryCode;
                                                applicantObject.zipCode = tmObj.applicants[ctr].zipCode;
                                                applicantObject.town = tmObj.applicants[ctr].town;
                                                applicantObject.phone = tmObj.applicants[ctr].phone;
                                                applicantObject.fax = tmObj.applicants[ctr].fax;
                                                applicantObject.email = tmObj.applicants[ctr].email;
                                                app_detail_list.Add(applicantObject);
                                                applicantObject = new ApplicantObject();
                                            }

                                            applicant = new ApplicantObject[app_detail_list.Count];
                                            app_detail_list.CopyTo(applicant);
                                            app_detail_list.Clear();
                                            tmaObject.applicant = applicant;
                                        }

                                        if (tmObj.addressForService != null)
                                        {
                                            addServiceObject = new ApplicantObject();
                                            addServiceObject.name = tmObj.addressForService.name;
                                            addServiceObject.address = tmObj.addressForService.address;
                                            addServiceObject.countryCode = tmObj.addressForService.countryCode;
                                            addServiceObject.zipCode = tmObj.addressForService.zipCode;
                                            addServiceObject.town = tmObj.addressForService.town;
                                            addServiceObject.phone = tmObj.addressForService.phone;
                                            addServiceObject.fax = tmObj.addressForService.fax;
                                            addServiceObject.email = tmObj.addressForService.email;
                                            tmaObject.addressForService = addServiceObject;
                                        }

                                        if (tmObj.priority != null)
                                        {
                                            for (int ctr = 0; ctr < tmObj.priority.Length; ctr++)
                                            {
                                                // Only number, country and date are copied. Type and
                                                // restrictions keep the values of a new
                                                // PriorityObject in the written file.
                                                priorityObject.priorityNo = tmObj.priority[ctr].priorityNo;
                                                priorityObject.priorityCountry = tmObj.priority[ctr].priorityCountry;
                                                priorityObject.priorityDate = tmObj.priority[ctr].priorityDate;
                                                prio_detail_list.Add(priorityObject);
                                                priorityObject = new PriorityObject();
                                            }

                                            priority = new PriorityObject[prio_detail_list.Count];
                                            prio_detail_list.CopyTo(priority);
                                            prio_detail_list.Clear();
                                            tmaObject.priority = priority;
                                        }

                                        // The legal status is stored on the object, but
                                        // CreateTMAXMLFile has no element for recordStatus, so it
                                        // does not reach the written file.
                                        tmaObject.recordStatus = tmObj.legalStatus;
                                    }
                                    else
                                    {
                                        // The error does not stop the loop. The record is still
                                        // written with its file data, and a later office-data
                                        // error or exception replaces this message.
                                        errMsg = tmObj.errorMessage;
                                    }
                                }

                                #endregion

                                #region write tmadvertisement to xml

                                if (tmaObject != null && batchObject != null)
                                {
                                    // The batch number passed for the file name is the one from
                                    // the latest BatchDetails, the same value that was used to
                                    // name tempFolder.
                                    CreateTMAXMLFile(tempFolder, batchObject.batchNumber, tmaObject, batchObject, listIndex);
                                    // The index is advanced after each record is written, so
                                    // file numbers stay in step with the record's
                                    // position in the batch.
                                    listIndex++;
                                    // The running total grows by this record's estimate only after
                                    // the write succeeded, because a failed write jumps to the
                                    // catch first.
                                    totalEstimatedBatchCost = totalEstimatedBatchCost + estimatedCost;
                                }
                                #endregion
                            }
                        }
                    }
                }

                #region update batch cost

                // tmaObject is non-null only if at least one TMAdvertisement was read, so a batch
                // with no records skips the update.
                if (tmaObject != null && batchObject != null)
                {
                    // Only the file name is passed, not the full inbox path. The total is sent as
                    // the invariant ToString of the double, for example "0".
                    UpdateXMLBatchCostCountEJO(Path.GetFileName(infile), batchObject.batchNumber, totalEstimatedBatchCost.ToString(System.Globalization.CultureInfo.InvariantCulture), batchObject.recordCount);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The local log entry holds only the exception message. The fuller detail goes to
                // the remote log below.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                // The exception message becomes the result. Files already written stay on disk,
                // and the batch cost update is skipped because it sits after the loop inside the
                // try.
                errMsg = ex.Message;

                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This is the same process-wide TLS 1.2 setting used before the other service
                    // calls. It is applied before AddErrorLog is sent.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    // The remote entry adds the exception type and stack trace to the message,
                    // with a client label built from the assembly version.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception pex)
                {

                }
            }
            finally
            {
                // Closing in finally releases the inbox file handle once the reader has been
                // opened, whether processing finished or threw.
                reader.Close();
            }

            // The caller gets an empty string when every record was split and written without an
            // error. Any other value is the last failure recorded above.
            return errMsg;
        }
    }
}

/*
 * Parses a P5 late-lodgement batch XML file into a P5LateLodgementObjectArray, and writes one P4
 * request plus a copy of its batch header out as a one-record P4 batch file. GetP5ObjectArray
 * walks the loaded document by hand. It matches element names case-insensitively, fills a shared
 * BatchObject, then builds one P5LateLodgementObject per record with its applicant,
 * address-for-service and attachment children. CreateP4XMLFile goes the other way, building an
 * XmlDocument node by node from a P4RequestObject and a BatchObject and saving it under a name
 * derived from the batch number and a list index. Both methods report failures twice: to a local
 * error log file, then through the application SOAP service. A failure of that service call is
 * swallowed. The reader returns null on any error, while the writer rethrows.
 */
using System;
using System.Collections;
using System.Xml;
namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Shared helper instance; both methods read its AssemblyVersion to tag the error reports
        /// they send to the web service.
        /// </summary>
        private CommonModules cm = new CommonModules();

        //Read the XML file for P5 Late Lodgment transaction
        private P5LateLodgementObjectArray GetP5ObjectArray(string infile)
        {
            // Stays null unless a root element named p5latelodgement_batch is found and fully
            // walked, or is reset to null by the catch block. A null return therefore means either
            // an unreadable file or a document with a different root element.
            P5LateLodgementObjectArray returnP5Object = null;
            // Container handed back to the caller; its batchObj and p5ArrayObj fields are filled
            // as the matching elements are met.
            P5LateLodgementObjectArray p5ObjList = new P5LateLodgementObjectArray();
            // Working record for the current p5latelodgement element. It is stored in p5List and
            // replaced by a fresh object after each record, so every array entry is a distinct
            // instance.
            P5LateLodgementObject transDetails = new P5LateLodgementObject();
            ApplicantObject AddressForService = new ApplicantObject();
            ApplicantObject Applicants = new ApplicantObject();
            RecordAttachmentsObject Attachment = new RecordAttachmentsObject();
            string fileName = System.IO.Path.GetFileNameWithoutExtension(infile);
            BatchObject batchProp = new BatchObject();


            P5LateLodgementObject[] p5Obj;
            ApplicantObject[] applDetails;
            RecordAttachmentsObject[] attDetails;
            // Untyped growable buffers used while counting children. Each is copied into a
            // correctly sized typed array and then cleared, so the same list starts empty for the
            // next record.
            ArrayList p5List = new ArrayList();
            ArrayList AddressForServiceList = new ArrayList();
            ArrayList ApplicantsList = new ArrayList();
            ArrayList ApplicantsListAll = new ArrayList();
            ArrayList AttachmentList = new ArrayList();

            XmlDocument xDoc = new XmlDocument();
            // Declared outside the try so the finally block can close the reader whether or not
            // loading succeeded.
            XmlTextReader xReader = null;

            try
            {

                //Load the XML file 
                xReader = new XmlTextReader(infile);
                // The reader reports no whitespace nodes, so the child-node loops below step
                // through element children without whitespace text nodes between them.
                xReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external resources referenced from the document, such as an
                // external DTD, are not fetched while loading.
                xReader.XmlResolver = null;
                xDoc.Load(xReader);
                // A fresh BatchObject is used for this load; every batchdetails element met below
                // writes into this one instance.
                batchProp = new BatchObject();

                //Get the batch details from the XML
                XmlNodeList transNodes1 = xDoc.ChildNodes;
                // Only the document's top-level nodes are examined here. The XML declaration and
                // anything not named p5latelodgement_batch (compared in lower case) are passed
                // over, leaving returnP5Object null.
                foreach (XmlNode transN1 in transNodes1)
                {
                    if (transN1.Name.ToLower() == "p5latelodgement_batch")
                    {
                        XmlNodeList transNodes2 = transN1.ChildNodes;
                        foreach (XmlNode transN2 in transNodes2)
                        {
                            // Children of the batch element are handled by name: batchdetails
                            // fills the batch header, and each p5latelodgement becomes one record.
                            // Any other child name is ignored.
                            if (transN2.Name.ToLower() == "batchdetails")
                            {
                                // Unrecognised child names fall through the switch without effect.
                                // If a name repeats, the later value overwrites the earlier one.
                                foreach (XmlNode childNode in transN2)
                                {
                                    switch (childNode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchProp.batchNumber = childNode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchProp.uniqueCode = childNode.InnerText;
                                            break;
                                        case "useraccount":
                                            batchProp.userAccount = childNode.InnerText;
                                            break;
                                        case "recordcount":
                                            batchProp.recordCount = childNode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // Empty or whitespace-only text becomes "0"; otherwise
                                            // the original, untrimmed text is kept. For example, "
                                            // 15 " is stored with its spaces, while "   " is
                                            // stored as "0".
                                            if (childNode.InnerText.Trim() != "")

                                                batchProp.estimatedBatchCost = childNode.InnerText;
                                            else
                                                //Set the estimated batch cost to 0 if not provided
                                                batchProp.estimatedBatchCost = "0";
                                            break;
                                        case "paymentmethod":
                                            batchProp.paymentMethod = childNode.InnerText;
                                            break;
                                        case "creationdate":
                                            batchProp.creationDate = childNode.InnerText;
                                            break;
                                    }
                                }
                                // Assigned only when a batchdetails element exists; a batch
                                // without one leaves batchObj as the container was constructed.
                                p5ObjList.batchObj = batchProp;
                            }
                            else if (transN2.Name.ToLower() == "p5latelodgement")
                            {
                                // Each direct child of a record element is matched by lower-cased
                                // name and copied into transDetails.
                                foreach (XmlNode childNode in transN2)
                                {
                                    switch (childNode.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            transDetails.applicationNumber = childNode.InnerText;
                                            break;
                                        case "useofficedata":
                                            // The text is lower-cased before comparing, so "TRUE",
                                            // "True" and "1" all give true. Any other value,
                                            // including empty text, gives false.
                                            if (childNode.InnerText.ToLower() == "true" || childNode.InnerText == "1")

                                                transDetails.useOfficeData = true;
                                            else
                                                transDetails.useOfficeData = false;
                                            break;
                                        case "title":
                                            transDetails.title = childNode.InnerText;
                                            break;
                                        case "uniquereference":
                                            transDetails.uniqueReference = childNode.InnerText;
                                            break;

                                        #region  "Applicants"
                                        // Starts a new applicant buffer for this record. If a
                                        // record holds two applicants elements, the second one's
                                        // array replaces the first.
                                        case "applicants":
                                            Applicants = new ApplicantObject();
                                            // An entry is added to ApplicantsList for every child
                                            // node, not only for applicant elements. A child with
                                            // any other name adds an ApplicantObject with none of
                                            // its fields filled.
                                            foreach (XmlNode childNode1 in childNode)
                                            {
                                                switch (childNode1.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        {
                                                            foreach (XmlNode applicant in childNode1.ChildNodes)
                                                            {
                                                                // Inner fields of one applicant are matched by
                                                                // lower-cased name; unknown fields are skipped and
                                                                // repeated fields keep the last value.
                                                                switch (applicant.Name.ToLower())
                                                                {
                                                                    case "name":
                                                                        Applicants.name = applicant.InnerText;
                                                                        break;

                                                                    case "address":
                                                                        Applicants.address = applicant.InnerText;
                                                                        break;
                                                                    case "countrycode":
                                                                        Applicants.countryCode = applicant.InnerText;
                                                                        break;
                                                                    case "zipcode":
                                                                        Applicants.zipCode = applicant.InnerText;
                                                                        break;
                                                                    case "town":
                                                                        Applicants.town = applicant.InnerText;
                                                                        break;
                                                                    case "phone":
                                                                        Applicants.phone = applicant.InnerText;
                                                                        break;
                                                                    case "fax":
                                                                        Applicants.fax = applicant.InnerText;
                                                                        break;
                                                                    case "email":
                                                                        Applicants.email = applicant.InnerText;
                                                                        break;
                                                                    case "displayowncountry":

                                                                        // Unlike useofficedata, this comparison is
                                                                        // case-sensitive: "true" and "1" give true, but
                                                                        // "True" or "TRUE" give false.
                                                                        if (applicant.InnerText == "true" || applicant.InnerText == "1")

                                                                            Applicants.displayOwnCountry = true;
                                                                        else
                                                                            Applicants.displayOwnCountry = false;
                                                                        break;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                }
                                                // The filled applicant is stored, then replaced by a
                                                // new instance so the next child does not overwrite
                                                // the stored one.
                                                ApplicantsList.Add(Applicants);
                                                Applicants = new ApplicantObject();
                                            }
                                            // The array is sized to the collected count; an empty
                                            // applicants element yields a zero-length array rather
                                            // than null.
                                            applDetails = new ApplicantObject[ApplicantsList.Count];
                                            ApplicantsList.CopyTo((System.Array)applDetails);
                                            // Cleared so the next record's applicants start from
                                            // an empty list, because the list is shared across the
                                            // whole batch.
                                            ApplicantsList.Clear();
                                            transDetails.applicant = applDetails;
                                            break;
                                        #endregion

                                        #region "AddressForService"
                                        // Address for service is a single object, not a list. Its
                                        // fields come straight from the element's direct children,
                                        // so there is no inner wrapper element as there is for
                                        // applicants.
                                        case "addressforservice":
                                            AddressForService = new ApplicantObject();
                                            foreach (XmlNode childNode1 in childNode)
                                            {
                                                switch (childNode1.Name.ToLower())
                                                {
                                                    case "name":
                                                        AddressForService.name = childNode1.InnerText;
                                                        break;
                                                    case "address":
                                                        AddressForService.address = childNode1.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        AddressForService.countryCode = childNode1.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        AddressForService.zipCode = childNode1.InnerText;
                                                        break;
                                                    case "town":
                                                        AddressForService.town = childNode1.InnerText;
                                                        break;
                                                    case "phone":
                                                        AddressForService.phone = childNode1.InnerText;
                                                        break;
                                                    case "fax":
                                                        AddressForService.fax = childNode1.InnerText;
                                                        break;
                                                    case "email":
                                                        AddressForService.email = childNode1.InnerText;
                                                        break;

                                                }
                                            }
                                            transDetails.addressForService = AddressForService;
                                            break;
                                        #endregion

                                        #region "Attachments"
                                        // The element name is matched exactly as spelled here, in
                                        // lower case. The writer below emits the same spelling in
                                        // upper case, and that matches here because names are
                                        // lower-cased before comparing.
                                        case "recordattachements":
                                            Attachment = new RecordAttachmentsObject();

                                            // As with applicants, every child node adds one entry
                                            // to AttachmentList; only recordattachment children
                                            // have their fields filled.
                                            foreach (XmlNode childNode1 in childNode)
                                            {
                                                switch (childNode1.Name.ToLower())
                                                {
                                                    case "recordattachment":

                                                        foreach (XmlNode attachments in childNode1.ChildNodes)
                                                        {
                                                            switch (attachments.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    Attachment.fileDescription = attachments.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    // Every dot is removed and a single leading dot is
                                                                    // added. So "pdf" and ".pdf" both become ".pdf", and
                                                                    // "tar.gz" becomes ".targz".
                                                                    Attachment.fileExtension = "." + attachments.InnerText.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    Attachment.fileType = attachments.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    Attachment.fileField = attachments.InnerText;
                                                                    break;

                                                            }
                                                        }
                                                        break;
                                                }
                                                AttachmentList.Add(Attachment);
                                                Attachment = new RecordAttachmentsObject();
                                            }
                                            // Same sizing, copying and clearing as the applicant
                                            // array, so each record gets its own attachment array
                                            // and the shared list is empty again.
                                            attDetails = new RecordAttachmentsObject[AttachmentList.Count];
                                            AttachmentList.CopyTo((System.Array)attDetails);
                                            AttachmentList.Clear();
                                            transDetails.recAttachments = attDetails;
                                            break;
                                            #endregion "Attachments"


                                    }
                                }
                                // The record is stored once its element has been fully walked, and
                                // a new working object is created for the next p5latelodgement
                                // element.
                                p5List.Add(transDetails);
                                transDetails = new P5LateLodgementObject();
                            }

                        }
                        // A batch with no p5latelodgement elements still produces a zero-length
                        // record array, not null.
                        p5Obj = new P5LateLodgementObject[p5List.Count];
                        p5List.CopyTo((System.Array)p5Obj);
                        p5List.Clear();
                        p5ObjList.p5ArrayObj = p5Obj;
                        // The container is returned only once this point is reached for a matching
                        // root element.
                        returnP5Object = p5ObjList;
                    }
                }
                //End of the transaction loop
            }
            catch (Exception xmlEx)
            {
                // First report goes to the local error log file, whose folder and file name come
                // from configuration lookups.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                // Any exception during loading or walking discards the partially built result, so
                // callers see null and not half-filled data.
                returnP5Object = null;
                try
                {

                    // Second report goes to the remote error service. Any exception from creating
                    // the client or calling it is caught by the empty handler below, so reporting
                    // cannot replace the original failure.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient wS = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // ServicePointManager settings are process-wide, so this switches later
                    // outgoing connections in the application to TLS 1.2, not only this call.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The exception type, message and stack trace are sent together with the
                    // stored user account credentials, service key, client version and method
                    // name, all read from GlobalVariables and the helper instance.
                    wS.AddErrorLog(
                    GlobalVariables.userAccount,
                    GlobalVariables.userAccountPWD,
                    "",
                    "Error catched in the specific method." + xmlEx.GetType()?.ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace,
                    "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                    GetCurrentMethod(),
                    GlobalVariables.servKey
                    );
                }
                catch (Exception webserviceEx)
                {
                }
            }
            finally
            {
                // Runs on success and on failure, releasing the file handle held by the reader.
                if (xReader != null)
                    xReader.Close();
            }
            // Either the filled container or null; see the rule at the start of the method.
            return returnP5Object;
        }

        #region "P4 XML"
        /// <summary>
        /// Writes one P4 request as its own batch file, pairing the shared batch details with a
        /// single P4RequestObject. Failures are logged and rethrown, so the caller knows that the
        /// file was not written.
        /// </summary>
        private void CreateP4XMLFile(string p_batchFolderName, string p_batchNumber, P4RequestObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Any exception while building or saving is logged in the catch below and then
            // rethrown to the caller.
            try
            {

                var xmlDoc = new System.Xml.XmlDocument();

                // Declares UTF-8, and saving to a path writes the file in that declared encoding.
                var docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(docNode);
                // The root element is P4REQUEST_BATCH, with BatchDetails first and then
                // P4RequestToRegistrar as its two children, in that order.
                System.Xml.XmlNode transactionRoot = xmlDoc.CreateElement("P4REQUEST_BATCH");
                xmlDoc.AppendChild(transactionRoot);

                System.Xml.XmlNode batchNodeMain = xmlDoc.CreateElement("BatchDetails");
                transactionRoot.AppendChild(batchNodeMain);
                System.Xml.XmlNode batchNode;

                //Create the batch nodes with the values from the batch object
                if (p_bo.batchNumber != null)
                {
                    // Header values are written only when not null, so an absent field is left out
                    // entirely. An empty string still produces an empty element.
                    System.Xml.XmlNode batchNo = xmlDoc.CreateElement("BatchNumber");
                    batchNo.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    batchNodeMain.AppendChild(batchNo);
                }

                if (p_bo.uniqueCode != null)
                {
                    System.Xml.XmlNode uniqueCode = xmlDoc.CreateElement("UniqueCode");
                    uniqueCode.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    batchNodeMain.AppendChild(uniqueCode);
                }

                if (p_bo.userAccount != null)
                {
                    System.Xml.XmlNode userAcct = xmlDoc.CreateElement("UserAccount");
                    userAcct.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    batchNodeMain.AppendChild(userAcct);
                }

                // Always "1" and not copied from the batch object, because each file produced here
                // carries exactly one P4 request.
                batchNode = xmlDoc.CreateElement("RecordCount");
                batchNode.AppendChild(xmlDoc.CreateTextNode("1"));
                batchNodeMain.AppendChild(batchNode);

                if (p_bo.paymentMethod != null)
                {
                    System.Xml.XmlNode paymentMethod = xmlDoc.CreateElement("PaymentMethod");
                    paymentMethod.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    batchNodeMain.AppendChild(paymentMethod);
                }

                if (p_bo.creationDate != null)
                {
                    System.Xml.XmlNode creationDt = xmlDoc.CreateElement("CreationDate");
                    creationDt.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    batchNodeMain.AppendChild(creationDt);
                }

                // Holds the request itself. Child elements are appended in a fixed order: scalar
                // fields, APPLICANTS, ADDRESSFORSERVICE, then REQUESTS.
                System.Xml.XmlNode p4SegmentMain = xmlDoc.CreateElement("P4RequestToRegistrar");
                transactionRoot.AppendChild(p4SegmentMain);

                if (p_to.applicationNumber != null)
                {
                    System.Xml.XmlNode appNo = xmlDoc.CreateElement("ApplicationNumber");
                    appNo.AppendChild(xmlDoc.CreateTextNode(p_to.applicationNumber));
                    p4SegmentMain.AppendChild(appNo);
                }

                // The boolean is always written, as "1" or "0". The "1" form is one of the values
                // the reader above accepts as true.
                if (p_to.useOfficeData)
                {
                    System.Xml.XmlNode officeData = xmlDoc.CreateElement("UseOfficeData");
                    officeData.AppendChild(xmlDoc.CreateTextNode("1"));
                    p4SegmentMain.AppendChild(officeData);
                }
                else
                {
                    System.Xml.XmlNode officeData = xmlDoc.CreateElement("UseOfficeData");
                    officeData.AppendChild(xmlDoc.CreateTextNode("0"));
                    p4SegmentMain.AppendChild(officeData);
                }


                // Title and unique reference follow the same null-skip rule as the header fields.
                if (p_to.title != null)
                {
                    System.Xml.XmlNode titleTag = xmlDoc.CreateElement("Title");
                    titleTag.AppendChild(xmlDoc.CreateTextNode(p_to.title));
                    p4SegmentMain.AppendChild(titleTag);
                }

                if (p_to.uniqueReference != null)
                {
                    System.Xml.XmlNode uniqueReferenceTag = xmlDoc.CreateElement("UniqueReference");
                    uniqueReferenceTag.AppendChild(xmlDoc.CreateTextNode(p_to.uniqueReference));
                    p4SegmentMain.AppendChild(uniqueReferenceTag);
                }
                //Applicant Segment
                if (p_to.applicant != null)
                {
                    // The segment is written only when the applicant array is not null; a
                    // zero-length array produces an empty APPLICANTS element.
                    System.Xml.XmlNode applSegment = xmlDoc.CreateElement("APPLICANTS");
                    p4SegmentMain.AppendChild(applSegment);

                    for (int i = 0; i < p_to.applicant.Length; i++)
                    {

                        // Each APPLICANT gets all nine children in a fixed order, with no null
                        // checks on the individual fields. A null entry in the applicant array
                        // throws here and goes to the catch block.
                        System.Xml.XmlNode applM1 = xmlDoc.CreateElement("APPLICANT");
                        applSegment.AppendChild(applM1);
                        System.Xml.XmlNode applM1T1 = xmlDoc.CreateElement("Name");
                        applM1T1.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].name));
                        applM1.AppendChild(applM1T1);
                        System.Xml.XmlNode applM1T2 = xmlDoc.CreateElement("Address");
                        applM1T2.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].address));
                        applM1.AppendChild(applM1T2);
                        System.Xml.XmlNode applM1T3 = xmlDoc.CreateElement("CountryCode");
                        applM1T3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].countryCode));
                        applM1.AppendChild(applM1T3);
                        System.Xml.XmlNode applM1T4 = xmlDoc.CreateElement("ZIPCode");
                        applM1T4.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].zipCode));
                        applM1.AppendChild(applM1T4);
                        System.Xml.XmlNode applM1T5 = xmlDoc.CreateElement("Town");
                        applM1T5.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].town));
                        applM1.AppendChild(applM1T5);
                        System.Xml.XmlNode applM1T6 = xmlDoc.CreateElement("Phone");
                        applM1T6.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].phone));
                        applM1.AppendChild(applM1T6);
                        System.Xml.XmlNode applM1T7 = xmlDoc.CreateElement("Fax");
                        applM1T7.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].fax));
                        applM1.AppendChild(applM1T7);
                        System.Xml.XmlNode applM1T8 = xmlDoc.CreateElement("Email");
                        applM1T8.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].email));
                        applM1.AppendChild(applM1T8);

                        // DisplayOwnCountry is always present, encoded as "1" or "0".
                        if (p_to.applicant[i].displayOwnCountry)
                        {
                            System.Xml.XmlNode applM1T9 = xmlDoc.CreateElement("DisplayOwnCountry");
                            applM1T9.AppendChild(xmlDoc.CreateTextNode("1"));
                            applM1.AppendChild(applM1T9);
                        }
                        else
                        {
                            System.Xml.XmlNode applM1T9 = xmlDoc.CreateElement("DisplayOwnCountry");
                            applM1T9.AppendChild(xmlDoc.CreateTextNode("0"));
                            applM1.AppendChild(applM1T9);
                        }
                    }
                }


                // The address for service uses the same eight contact fields as an applicant,
                // without DisplayOwnCountry, and all of them are written unconditionally.
                if (p_to.addressForService != null)
                {
                    System.Xml.XmlNode servSegment = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    p4SegmentMain.AppendChild(servSegment);

                    System.Xml.XmlNode serM1T1 = xmlDoc.CreateElement("Name");
                    serM1T1.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                    servSegment.AppendChild(serM1T1);
                    System.Xml.XmlNode serM1T2 = xmlDoc.CreateElement("Address");
                    serM1T2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                    servSegment.AppendChild(serM1T2);
                    System.Xml.XmlNode serM1T3 = xmlDoc.CreateElement("CountryCode");
                    serM1T3.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                    servSegment.AppendChild(serM1T3);
                    System.Xml.XmlNode serM1T4 = xmlDoc.CreateElement("ZIPCode");
                    serM1T4.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                    servSegment.AppendChild(serM1T4);
                    System.Xml.XmlNode serM1T5 = xmlDoc.CreateElement("Town");
                    serM1T5.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                    servSegment.AppendChild(serM1T5);
                    System.Xml.XmlNode serM1T6 = xmlDoc.CreateElement("Phone");
                    serM1T6.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                    servSegment.AppendChild(serM1T6);
                    System.Xml.XmlNode serM1T7 = xmlDoc.CreateElement("Fax");
                    serM1T7.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                    servSegment.AppendChild(serM1T7);
                    System.Xml.XmlNode serM1T8 = xmlDoc.CreateElement("Email");
                    serM1T8.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                    servSegment.AppendChild(serM1T8);
                }

                //Transaction Details segment
                if (p_to.transactionDetails != null)
                {
                    // One DETAILS_OF_TRANSACTION is written per array entry, in array order, under
                    // a single REQUESTS element.
                    System.Xml.XmlNode reqSegment = xmlDoc.CreateElement("REQUESTS");
                    p4SegmentMain.AppendChild(reqSegment);

                    for (int j = 0; j < p_to.transactionDetails.Length; j++)
                    {
                        if (p_to.transactionDetails != null)
                        {

                            System.Xml.XmlNode reqM1 = xmlDoc.CreateElement("DETAILS_OF_TRANSACTION");
                            reqSegment.AppendChild(reqM1);
                            // Section, regulation, transaction code and description are written
                            // first and unconditionally, in this order.
                            System.Xml.XmlNode reqM1T1 = xmlDoc.CreateElement("Section");
                            reqM1T1.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].section));
                            reqM1.AppendChild(reqM1T1);
                            System.Xml.XmlNode reqM1T2 = xmlDoc.CreateElement("Regulation");
                            reqM1T2.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].regulation));
                            reqM1.AppendChild(reqM1T2);
                            System.Xml.XmlNode reqM1T3 = xmlDoc.CreateElement("TransactionCode");
                            reqM1T3.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].transactionCode));
                            reqM1.AppendChild(reqM1T3);
                            System.Xml.XmlNode reqM1T4 = xmlDoc.CreateElement("Description");
                            reqM1T4.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].transDescription));
                            reqM1.AppendChild(reqM1T4);

                            // UseOwnDescription is written as "1" or "0" and falls between
                            // Description and DescriptionForDisplay in the element order.
                            if (p_to.transactionDetails[j].useOwnDescription)
                            {
                                System.Xml.XmlNode useOwnDescrip = xmlDoc.CreateElement("UseOwnDescription");
                                useOwnDescrip.AppendChild(xmlDoc.CreateTextNode("1"));
                                reqM1.AppendChild(useOwnDescrip);
                            }
                            else
                            {
                                System.Xml.XmlNode useOwnDescrip = xmlDoc.CreateElement("UseOwnDescription");
                                useOwnDescrip.AppendChild(xmlDoc.CreateTextNode("0"));
                                reqM1.AppendChild(useOwnDescrip);
                            }


                            System.Xml.XmlNode reqM1T5 = xmlDoc.CreateElement("DescriptionForDisplay");
                            reqM1T5.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].descriptionForDisplay));
                            reqM1.AppendChild(reqM1T5);

                            // Effective date and estimated fee are copied as the strings held in
                            // the request object; no parsing or formatting happens here.
                            System.Xml.XmlNode reqM1T6 = xmlDoc.CreateElement("EffectiveDate");
                            reqM1T6.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].effectiveDate));
                            reqM1.AppendChild(reqM1T6);

                            System.Xml.XmlNode reqM1T7 = xmlDoc.CreateElement("EstimatedFee");
                            reqM1T7.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].estimatedFee));
                            reqM1.AppendChild(reqM1T7);

                            //Attachment
                            if (p_to.transactionDetails[j].recAttachments != null)
                            {

                                // Attachments are nested inside each transaction's details, not
                                // directly under the request. They use the same element spelling
                                // that the P5 reader matches.
                                System.Xml.XmlNode attachSegment = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                                reqM1.AppendChild(attachSegment);
                                for (int k = 0; k < p_to.transactionDetails[j].recAttachments.Length; k++)
                                {

                                    // Each RECORDATTACHMENT carries four children in a fixed
                                    // order. fileExtension is written as stored, with no dot
                                    // handling like the reader applies.
                                    System.Xml.XmlNode attM1 = xmlDoc.CreateElement("RECORDATTACHMENT");
                                    attachSegment.AppendChild(attM1);
                                    System.Xml.XmlNode attM1T1 = xmlDoc.CreateElement("FileDescription");
                                    attM1T1.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].recAttachments[k].fileDescription));
                                    attM1.AppendChild(attM1T1);
                                    System.Xml.XmlNode attM1T2 = xmlDoc.CreateElement("FileExtension");
                                    attM1T2.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].recAttachments[k].fileExtension));
                                    attM1.AppendChild(attM1T2);
                                    System.Xml.XmlNode attM1T3 = xmlDoc.CreateElement("FileType");
                                    attM1T3.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].recAttachments[k].fileType));
                                    attM1.AppendChild(attM1T3);
                                    System.Xml.XmlNode attM1T4 = xmlDoc.CreateElement("FileField");
                                    attM1T4.AppendChild(xmlDoc.CreateTextNode(p_to.transactionDetails[j].recAttachments[k].fileField));
                                    attM1.AppendChild(attM1T4);
                                }

                            }

                        }
                    }
                }
                // The folder name is joined to the rest by plain concatenation, so it must already
                // end with a path separator. For example, folder "C:\\out\\", batch "B7" and index
                // 3 give "C:\\out\\B7_3.xml". An existing file with that name is overwritten.
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");

            }
            catch (Exception x)
            {
                // Same two-step reporting as the reader: the local log first, then the web service
                // with its failures swallowed.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + x.Message);
                try
                {

                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient wS = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Sets the process-wide protocol to TLS 1.2 before the service call, as in the
                    // reader's error path.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    wS.AddErrorLog(GlobalVariables.userAccount,
                    GlobalVariables.userAccountPWD,
                    "",
                    "Error catched in the specific method." + x.GetType()?.ToString() + " - " + x.Message + " - " + x.StackTrace,
                        "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                    GetCurrentMethod(),
                    GlobalVariables.servKey);
                }
                catch (Exception webserviceEx)
                {
                }
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // still learns that the file was not written even after both reports.
                throw;
            }
        }
        #endregion //P4 XML

    }
}

/*
 * Reads a P5 late-lodgement batch XML file into a P5LateLodgementObjectArray, and writes one TM1
 * new-marks batch XML file for a single TM1NewMarksObject. GetP5ObjectArray loads the whole file
 * into an XmlDocument and walks the root's children. It fills one BatchObject from BatchDetails
 * and one P5LateLodgementObject per P5LateLodgement element, gathering nested applicants and
 * attachments in temporary lists that are copied to arrays and cleared for each record.
 * CreateTM1XMLFile builds a document in a fixed element order from a TM1NewMarksObject and a
 * BatchObject, then saves it under a name made from the folder, batch number and index. Both
 * methods send failures to a local log and then to the online error service; the reader returns
 * null, while the writer rethrows.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Xml;
using TorteVik.CUBAApplicationWS;
using System.Linq;

namespace TorteVik.Classes
{
    /// <summary>
    /// Summary Validate the Payment file.
    /// </summary>
    public partial class ValidateXML
    {
        #region Get Values from XML P5 Methods
        /// <summary>
        /// Summary Get P5 Late Lodgement objects from the batch file.
        /// </summary>
        /// <param name="infile"> File Path</param>
        /// <returns> P5LateLodgementObjectArray</returns>
        private P5LateLodgementObjectArray GetP5ObjectArray(String infile)
        {
            // Stays null unless a root element named p5latelodgement_batch is found, and is set
            // back to null on any exception, so callers must treat null as "nothing usable was
            // read".
            P5LateLodgementObjectArray ret = null;
            // The result container. It reaches the caller only through ret, which is assigned
            // after the batch element has been fully walked.
            var p5ObjectArray = new P5LateLodgementObjectArray();
            // Holder for the record currently being read. Each P5LateLodgement element fills this
            // one instance, which is added to the list and then replaced.
            var p5Obj = new P5LateLodgementObject();
            // These first instances are replaced before use: addrSer when AddressForService is
            // met, p5App when Applicants is met, and p5RecAttach when the attachments element is
            // met.
            var addrSer = new ApplicantObject();
            var p5App = new ApplicantObject();
            var p5RecAttach = new RecordAttachmentsObject();

            //Create Batch Object to Populate on Parse
            String batchNumber = Path.GetFileNameWithoutExtension(infile);
            var batchObj = new BatchObject();

            //Create XML Issues Arrays
            P5LateLodgementObject[] p5ArrayObj;
            ApplicantObject[] p5Applicants;
            RecordAttachmentsObject[] p5RecAttachments;
            // Each ArrayList gathers objects while its parent element is read. It is then copied
            // into a typed array and cleared, so the same list serves every record in the batch.
            ArrayList tmpP5LodgementList = new ArrayList();
            ArrayList tmpApplicantsList = new ArrayList();
            ArrayList tmpPriorityList = new ArrayList();
            ArrayList tmpGoodsAssociatedList = new ArrayList();
            ArrayList tmpP5RecAttachmentsList = new ArrayList();

            var docXML = new XmlDocument();
            // Declared outside the try so the finally block can reach it and close the file
            // whether parsing succeeds or fails.
            XmlTextReader reader = null;

            try
            {
                //Parse Batch File XML Text
                reader = new XmlTextReader(infile);
                // Whitespace nodes are skipped so that every child walked below is an element or
                // text node; otherwise indentation would appear as extra children.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // The whole file is read into memory before any element is examined. A malformed
                // file throws here and goes to the catch, so no records are built and null is
                // returned.
                docXML.Load(reader);

                //Re Initiate the Batch Object
                batchObj = new BatchObject();

                // The document's top-level nodes include the XML declaration as well as the root
                // element. Only a root named p5latelodgement_batch is processed, so a file with
                // any other root returns null without logging an error.
                XmlNodeList nodeList = docXML.ChildNodes;
                foreach (XmlNode node in nodeList)
                {
                    // Element names are compared in lower case throughout, so
                    // "P5LateLodgement_Batch" and "p5latelodgement_batch" are read the same way.
                    if (node.Name.ToLower().Equals("p5latelodgement_batch"))
                    {
                        XmlNodeList P5NodeList = node.ChildNodes;
                        // Only BatchDetails and P5LateLodgement children are recognised; any other
                        // element is ignored. The two kinds may appear in any order and may
                        // repeat.
                        foreach (XmlNode P5Node in P5NodeList)
                        {
                            // BatchDetails fills batchObj; p5ObjectArray.batchObj is set only when
                            // this element is present.
                            if (P5Node.Name.ToLower().Equals("batchdetails"))
                            {
                                // A foreach over an XmlNode enumerates its child nodes. A second
                                // BatchDetails writes into the same batchObj, so its fields
                                // overwrite the earlier values one by one. A field that never
                                // appears keeps the value a new BatchObject starts with.
                                foreach (XmlNode e in P5Node)
                                {
                                    switch (e.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText joins all text inside the element,
                                            // including text in nested elements, and is stored
                                            // exactly as written, without trimming.
                                            batchObj.batchNumber = e.InnerText;
                                            break;

                                        case "uniquecode":
                                            batchObj.uniqueCode = e.InnerText;
                                            break;

                                        case "useraccount":
                                            batchObj.userAccount = e.InnerText;
                                            break;

                                        // Kept as the raw text; this method does not parse it as a
                                        // number.
                                        case "recordcount":
                                            batchObj.recordCount = e.InnerText;
                                            break;

                                        case "estimatedbatchcost":

                                            // A blank or whitespace-only cost is stored as "0"
                                            // rather than an empty string, so later code can read
                                            // it as a number.
                                            if (e.InnerText.Trim() != "")
                                                batchObj.estimatedBatchCost = e.InnerText;
                                            else
                                                batchObj.estimatedBatchCost = "0";

                                            break;

                                        case "paymentmethod":
                                            batchObj.paymentMethod = e.InnerText;
                                            break;

                                        // Stored as text exactly as written; no date parsing
                                        // happens here.
                                        case "creationdate":
                                            batchObj.creationDate = e.InnerText;
                                            break;

                                    }
                                }

                                //Update Batch Properties
                                p5ObjectArray.batchObj = batchObj;
                            }

                            //PROCESS P5LateLodgement LOOP
                            else if (P5Node.Name.ToLower().Equals("p5latelodgement"))
                            {
                                // Children are matched by their lower-cased name. A child that is
                                // not recognised is skipped, and a field that appears twice in one
                                // record keeps its last value.
                                foreach (XmlNode e in P5Node)
                                {
                                    switch (e.Name.ToLower())
                                    {
                                        // Plain text fields are copied as they stand, with no
                                        // trimming or checks.
                                        case "applicationnumber":
                                            p5Obj.applicationNumber = e.InnerText;
                                            break;

                                        case "useofficedata":
                                           // Only "true" in any case, or "1", counts as true;
                                           // anything else, including "yes" or an empty value,
                                           // gives false.
                                           if (e.InnerText.ToLower() == "true" || e.InnerText == "1")
                                                p5Obj.useOfficeData = true;
                                           else
                                                p5Obj.useOfficeData = false;

                                            break;

                                        case "title":
                                            p5Obj.title = e.InnerText;
                                            break;

                                        case "uniquereference":
                                            p5Obj.uniqueReference = e.InnerText;
                                            break;

                                        case "applicants":

                                            // A new applicant object for each Applicants block, so
                                            // records never share an instance.
                                            p5App = new ApplicantObject();

                                            // One entry is added for every child of Applicants,
                                            // whatever its name; a child that is not an Applicant
                                            // adds an ApplicantObject with no fields set.
                                            foreach (XmlNode polNode in e.ChildNodes)
                                            {
                                                switch (polNode.Name.ToLower())
                                                {
                                                    case "applicant":

                                                        // Only the eight named fields are read from an
                                                        // Applicant. Any other child element leaves the
                                                        // applicant unchanged.
                                                        foreach (XmlNode polIntNode in polNode.ChildNodes)
                                                        {
                                                            switch (polIntNode.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    p5App.name = polIntNode.InnerText;
                                                                    break;

                                                                case "address":
                                                                    p5App.address = polIntNode.InnerText;
                                                                    break;

                                                                case "countrycode":
                                                                    p5App.countryCode = polIntNode.InnerText;
                                                                    break;

                                                                case "zipcode":
                                                                    p5App.zipCode = polIntNode.InnerText;
                                                                    break;

                                                                case "town":
                                                                    p5App.town = polIntNode.InnerText;
                                                                    break;

                                                                case "phone":
                                                                    p5App.phone = polIntNode.InnerText;
                                                                    break;

                                                                case "fax":
                                                                    p5App.fax = polIntNode.InnerText;
                                                                    break;

                                                                case "email":
                                                                    p5App.email = polIntNode.InnerText;
                                                                    break;

                                                                case "displayowncountry":
                                                                    // This comparison is case-sensitive, unlike
                                                                    // useOfficeData: "True" gives false, and only "true"
                                                                    // or "1" give true.
                                                                    if (polIntNode.InnerText == "true" || polIntNode.InnerText == "1")
                                                                       p5App.displayOwnCountry = true;
                                                                    else
                                                                        p5App.displayOwnCountry = false;

                                                                    break;                                                                   
                                                            }
                                                        }

                                                        // Ends the applicant case. Control then always
                                                        // reaches the Add below, whatever the child's name
                                                        // was.
                                                        break;
                                                }

                                                tmpApplicantsList.Add(p5App);
                                                // Replaced after each add, because the list holds a
                                                // reference and filling the same object again would
                                                // change the entry already stored.
                                                p5App = new ApplicantObject();
                                            }

                                            // The list is copied to an array and cleared so the
                                            // next record's Applicants start from an empty list; a
                                            // record with no Applicants element keeps a null
                                            // applicant array.
                                            p5Applicants = new ApplicantObject[tmpApplicantsList.Count];
                                            // CopyTo keeps list order, so applicants appear in
                                            // document order. For example, an Applicants element
                                            // with two Applicant children gives an array of length
                                            // 2. An empty Applicants element gives a zero-length
                                            // array, not null.
                                            tmpApplicantsList.CopyTo(p5Applicants);
                                            tmpApplicantsList.Clear();
                                            // If a record contains two Applicants elements, the
                                            // second array replaces the first instead of being
                                            // added to it.
                                            p5Obj.applicant = p5Applicants;

                                            break;

                                        case "addressforservice":

                                            // One address-for-service object per record; when an
                                            // element appears twice, the later one replaces the
                                            // earlier.
                                            addrSer = new ApplicantObject();

                                            // Fields sit directly under AddressForService, with no
                                            // wrapper element as Applicants have. There is no
                                            // DisplayOwnCountry case here, so that field keeps its
                                            // default.
                                            foreach (XmlNode polNode in e.ChildNodes)
                                            {
                                                switch (polNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        addrSer.name = polNode.InnerText;
                                                        break;

                                                    case "address":
                                                        addrSer.address = polNode.InnerText;
                                                        break;

                                                    case "countrycode":
                                                        addrSer.countryCode = polNode.InnerText;
                                                        break;

                                                    case "zipcode":
                                                        addrSer.zipCode = polNode.InnerText;
                                                        break;

                                                    case "town":
                                                        addrSer.town = polNode.InnerText;
                                                        break;

                                                    case "phone":
                                                        addrSer.phone = polNode.InnerText;
                                                        break;

                                                    case "fax":
                                                        addrSer.fax = polNode.InnerText;
                                                        break;

                                                    case "email":
                                                        addrSer.email = polNode.InnerText;
                                                        break;
                                                }
                                            }

                                            // Assigned even when no child matched. An
                                            // AddressForService that is present but empty
                                            // therefore gives an object with no fields set, not
                                            // null.
                                            p5Obj.addressForService = addrSer;

                                            break;

                                        // The element name is matched with this spelling, so input
                                        // files must use "RecordAttachements".
                                        case "recordattachements":

                                            // A fresh object is created, so the first attachment
                                            // of this record cannot share an instance with the
                                            // previous record's last one.
                                            p5RecAttach = new RecordAttachmentsObject();

                                            foreach (XmlNode polNode in e.ChildNodes)
                                            {
                                                switch (polNode.Name.ToLower())
                                                {
                                                    case "recordattachment":

                                                        // Only the four named fields are read; other
                                                        // children of a RecordAttachment are ignored.
                                                        foreach (XmlNode polIntNode in polNode.ChildNodes)
                                                        {
                                                            switch (polIntNode.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    p5RecAttach.fileDescription = polIntNode.InnerText;
                                                                    break;

                                                                case "fileextension":
                                                                    // Any dots are removed and a single leading dot is
                                                                    // added: "pdf" and ".pdf" both give ".pdf", "tar.gz"
                                                                    // gives ".targz", and an empty value gives ".".
                                                                    p5RecAttach.fileExtension = "." + polIntNode.InnerText.Replace(".", "");
                                                                    break;

                                                                case "filetype":
                                                                    p5RecAttach.fileType = polIntNode.InnerText;
                                                                    break;

                                                                case "filefield":
                                                                    p5RecAttach.fileField = polIntNode.InnerText;
                                                                    break;
                                                            }                                                            
                                                        }

                                                        break;
                                                }

                                                // As with applicants, every child of the attachments
                                                // element adds an entry, and the object is replaced
                                                // so stored entries are not overwritten.
                                                tmpP5RecAttachmentsList.Add(p5RecAttach);
                                                p5RecAttach = new RecordAttachmentsObject();
                                            }

                                            // Cleared after copying so attachments do not carry
                                            // over into the next record.
                                            p5RecAttachments = new RecordAttachmentsObject[tmpP5RecAttachmentsList.Count];
                                            // Attachments keep document order. An empty
                                            // attachments element gives a zero-length array, while
                                            // a record without that element leaves recAttachments
                                            // unset.
                                            tmpP5RecAttachmentsList.CopyTo(p5RecAttachments);
                                            tmpP5RecAttachmentsList.Clear();
                                            p5Obj.recAttachments = p5RecAttachments;

                                            break;
                                    }
                                }

                                // The record is stored only after all of its children are read,
                                // then replaced by a new instance for the next P5LateLodgement
                                // element.
                                tmpP5LodgementList.Add(p5Obj);
                                p5Obj = new P5LateLodgementObject();
                            }
                        }

                        //Set P5Late Lodgement in p5ArrayObj when all records has been processed
                        p5ArrayObj = new P5LateLodgementObject[tmpP5LodgementList.Count];
                        // If there are no P5LateLodgement children, this array has length zero,
                        // yet ret is still set. A non-null result can therefore hold no records.
                        // Without BatchDetails, p5ObjectArray.batchObj is never assigned in this
                        // method.
                        tmpP5LodgementList.CopyTo(p5ArrayObj);
                        tmpP5LodgementList.Clear();
                        // The temporary list was cleared just above, so all records now live only
                        // in this array.
                        p5ObjectArray.p5ArrayObj = p5ArrayObj;

                        // Set only here, after the whole batch element is processed, so a partial
                        // parse is never returned.
                        ret = p5ObjectArray;
                    }
                }
            }
            catch (Exception ex)
            {
                // The local log is written first so the error is recorded even when the online
                // call below fails.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                // Makes sure the caller sees null after any failure, whatever point the parse had
                // reached.
                ret = null;

                //Update Online Log
                try
                {
                    // Any failure in creating the client or making the call is swallowed by the
                    // empty catch below, so the online log can never replace the original error
                    // and the method still returns null.
                    ApplicationServicesSoapClient wsPost = new ApplicationServicesSoapClient();
                    // Sets the protocol for the whole process before the service call, so this and
                    // later connections use TLS 1.2.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The message carries the exception type, message and stack trace, together
                    // with the client version and the calling method name.
                    wsPost.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // Runs on success and failure, so the input file is released in both cases.
                reader.Close();
            }

            // Returns either the complete batch or null, never a half-filled object.
            return ret;
        }
        #endregion

        #region CreateTMNewMarksXML String Method
        /// <summary>
        /// Summary Will Create the individual XML file base on the Array
        /// </summary>
        /// <param name="p_batchFolderName"> Folder of the XML file</param>
        /// <param name="p_batchNumber"> XML file Name</param>
        /// <param name="p_to"> TM1NewMarksObject with specification</param>
        /// <param name="p_bo">BatchObject</param>
        /// <param name="p_listIndex"> Index appended to the file name</param>
        private void CreateTM1XMLFile(string p_batchFolderName, string p_batchNumber, TM1NewMarksObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Any exception while building or saving the document is logged and then rethrown.
            // Unlike GetP5ObjectArray, this method reports failure to its caller instead of
            // returning quietly.
            try
            {
                // Each call builds a new document and saves exactly one file. The path is the
                // folder, batch number, an underscore, the index and ".xml", joined with no
                // separator added. For example, folder "C:\out\", batch "B12" and index 3 give
                // "C:\out\B12_3.xml", and saving replaces any file already at that path.
                var objDoc = new XmlDocument();
                // The declaration must be the first child of the document, ahead of the root
                // element appended next.
                XmlNode docNode = objDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                objDoc.AppendChild(docNode);

                //Batch Node
                XmlNode batchNode = objDoc.CreateElement("TM1NEWMARKS_BATCH");
                // Output order follows the order of the AppendChild calls. The root holds
                // BatchDetails first and then a single TM1Application.
                objDoc.AppendChild(batchNode);

                //BatchDetails Node
                XmlNode batchDetailsNode = objDoc.CreateElement("BatchDetails");
                batchNode.AppendChild(batchDetailsNode);

                // These are declared up front but assigned only inside their matching if blocks,
                // so each is used only where its element is written.
                XmlNode batchNumberNode;
                XmlNode uniqueCodeNode;
                XmlNode userAccountNode;
                XmlNode recordCountNode;
                XmlNode estimatedBatchCostNode;
                XmlNode paymentMethodNode;
                XmlNode creationDateNode;

                // Batch fields that are null are left out entirely rather than written as empty
                // elements.
                if (p_bo.batchNumber != null)
                {
                    // CreateTextNode stores the raw string, and the document escapes characters
                    // such as & and < when it is saved.
                    batchNumberNode = objDoc.CreateElement("BatchNumber");
                    batchNumberNode.AppendChild(objDoc.CreateTextNode(p_bo.batchNumber));
                    batchDetailsNode.AppendChild(batchNumberNode);
                }

                if (p_bo.uniqueCode != null)
                {
                    uniqueCodeNode = objDoc.CreateElement("UniqueCode");
                    uniqueCodeNode.AppendChild(objDoc.CreateTextNode(p_bo.uniqueCode));
                    batchDetailsNode.AppendChild(uniqueCodeNode);
                }

                if (p_bo.userAccount != null)
                {
                    userAccountNode = objDoc.CreateElement("UserAccount");
                    userAccountNode.AppendChild(objDoc.CreateTextNode(p_bo.userAccount));
                    batchDetailsNode.AppendChild(userAccountNode);
                }

                // Always "1", because each file written here holds exactly one TM1Application.
                recordCountNode = objDoc.CreateElement("RecordCount");
                recordCountNode.AppendChild(objDoc.CreateTextNode("1"));
                batchDetailsNode.AppendChild(recordCountNode);

                // The cost is computed for a TM1 of this nature with a quantity of 1, and only
                // when a nature is set; with no nature the element is omitted.
                if (p_to.nature != null)
                {
                    estimatedBatchCostNode = objDoc.CreateElement("EstimatedBatchCost");
                    estimatedBatchCostNode.AppendChild(objDoc.CreateTextNode(cm.GetBatchCostNodeValue("TM1", p_to.nature, 1)));
                    batchDetailsNode.AppendChild(estimatedBatchCostNode);
                }

                if (p_bo.paymentMethod != null)
                {
                    paymentMethodNode = objDoc.CreateElement("PaymentMethod");
                    paymentMethodNode.AppendChild(objDoc.CreateTextNode(p_bo.paymentMethod));
                    batchDetailsNode.AppendChild(paymentMethodNode);
                }

                if (p_bo.creationDate != null)
                {
                    creationDateNode = objDoc.CreateElement("CreationDate");
                    creationDateNode.AppendChild(objDoc.CreateTextNode(p_bo.creationDate));
                    batchDetailsNode.AppendChild(creationDateNode);
                }

                //TM1Application Node
                XmlNode tm1AppNode = objDoc.CreateElement("TM1Application");
                // Every per-application element below goes inside this node, in the order the code
                // appends it.
                batchNode.AppendChild(tm1AppNode);

                //Unique Reference
                if (p_to.uniqueReference != null)
                {
                    // Like the batch fields, UniqueReference, InternationalClassificationNumber,
                    // GoodsAndServices and Denomination are left out when null.
                    XmlNode uniqueReferenceNode = objDoc.CreateElement("UniqueReference");
                    uniqueReferenceNode.AppendChild(objDoc.CreateTextNode(p_to.uniqueReference));
                    tm1AppNode.AppendChild(uniqueReferenceNode);
                }

                //InternationalClassificationNumber
                if (p_to.internationalClassificationNumber != null)
                {
                    XmlNode internationalClassificationNumberNode = objDoc.CreateElement("InternationalClassificationNumber");
                    internationalClassificationNumberNode.AppendChild(objDoc.CreateTextNode(p_to.internationalClassificationNumber));
                    tm1AppNode.AppendChild(internationalClassificationNumberNode);
                }

                //GoodsAndServices
                if (p_to.goodsAndServices != null)
                {
                    XmlNode goodsAndServicesNode = objDoc.CreateElement("GoodsAndServices");
                    goodsAndServicesNode.AppendChild(objDoc.CreateTextNode(p_to.goodsAndServices));
                    tm1AppNode.AppendChild(goodsAndServicesNode);
                }

                //Denomination
                if (p_to.denomination != null)
                {
                    XmlNode denominationNode = objDoc.CreateElement("Denomination");
                    denominationNode.AppendChild(objDoc.CreateTextNode(p_to.denomination));
                    tm1AppNode.AppendChild(denominationNode);
                }

                //DisplayDevice
                if (p_to.displayDevice)
                {
                    // The flags DisplayDevice, PreserveCase and RequestSeries are always written,
                    // as "1" when true and "0" when false.
                    XmlNode displayDeviceNode = objDoc.CreateElement("DisplayDevice");
                    displayDeviceNode.AppendChild(objDoc.CreateTextNode("1"));
                    tm1AppNode.AppendChild(displayDeviceNode);
                }
                else
                {
                    XmlNode displayDeviceNode = objDoc.CreateElement("DisplayDevice");
                    displayDeviceNode.AppendChild(objDoc.CreateTextNode("0"));
                    tm1AppNode.AppendChild(displayDeviceNode);
                }

                // The drawing is written only when the device is displayed and image data exists;
                // a drawing with DisplayDevice false is left out.
                if (p_to.displayDevice && p_to.drawing != null)
                {
                    //Image
                    XmlNode imageNode = objDoc.CreateElement("DRAWING");
                    tm1AppNode.AppendChild(imageNode);

                    //ImageExtension
                    XmlNode ImageExtentionNode = objDoc.CreateElement("DrawingFileExtension");
                    // The extension is written as it stands in the drawing object.
                    ImageExtentionNode.AppendChild(objDoc.CreateTextNode(p_to.drawing.extenstion));
                    imageNode.AppendChild(ImageExtentionNode);

                    //Image
                    XmlNode imageFieldNode = objDoc.CreateElement("DrawingField");
                    // The image is converted to text by imageToByteArray before it is placed in
                    // the element.
                    imageFieldNode.AppendChild(objDoc.CreateTextNode(imageToByteArray(p_to.drawing.imageData)));
                    imageNode.AppendChild(imageFieldNode);
                }

                //Nature
                XmlNode natureNode = objDoc.CreateElement("Nature");
                // Nature, Endorsement, GPANumber and SeriesKey are written without any null check.
                // This differs from the optional fields above, which are skipped when null.
                natureNode.AppendChild(objDoc.CreateTextNode(p_to.nature));
                tm1AppNode.AppendChild(natureNode);

                //Endorsement
                XmlNode endorsementNode = objDoc.CreateElement("Endorsement");
                endorsementNode.AppendChild(objDoc.CreateTextNode(p_to.endorsement));
                tm1AppNode.AppendChild(endorsementNode);

                //GPANumber
                XmlNode gpaNumberNode = objDoc.CreateElement("GPANumber");
                // Written in the order Nature, Endorsement, GPANumber, then the two flags and
                // SeriesKey, matching the order of the statements here.
                gpaNumberNode.AppendChild(objDoc.CreateTextNode(p_to.gpaNumber));
                tm1AppNode.AppendChild(gpaNumberNode);

                //PreserveCase
                if (p_to.preserveCase)
                {
                    XmlNode preserveCaseNode = objDoc.CreateElement("PreserveCase");
                    preserveCaseNode.AppendChild(objDoc.CreateTextNode("1"));
                    tm1AppNode.AppendChild(preserveCaseNode);
                }
                else
                {
                    XmlNode preserveCaseNode = objDoc.CreateElement("PreserveCase");
                    preserveCaseNode.AppendChild(objDoc.CreateTextNode("0"));
                    tm1AppNode.AppendChild(preserveCaseNode);
                }

                //RequestSeries
                if (p_to.requestSeries)
                {
                    XmlNode requestSeriesNode = objDoc.CreateElement("RequestSeries");
                    requestSeriesNode.AppendChild(objDoc.CreateTextNode("1"));
                    tm1AppNode.AppendChild(requestSeriesNode);
                }
                else
                {
                    XmlNode requestSeriesNode = objDoc.CreateElement("RequestSeries");
                    requestSeriesNode.AppendChild(objDoc.CreateTextNode("0"));
                    tm1AppNode.AppendChild(requestSeriesNode);
                }

                //SeriesKey
                XmlNode seriesKeyNode = objDoc.CreateElement("SeriesKey");
                seriesKeyNode.AppendChild(objDoc.CreateTextNode(p_to.seriesKey));
                tm1AppNode.AppendChild(seriesKeyNode);

                //Association Nodes
                if (p_to.association != null)
                {
                    // The ASSOCIATIONS wrapper is written only when the array is not null. An
                    // empty array still writes an ASSOCIATIONS element with no children.
                    XmlNode associationsNode = objDoc.CreateElement("ASSOCIATIONS");
                    tm1AppNode.AppendChild(associationsNode);

                    for (int i = 0; i < p_to.association.Length; i++)
                    {
                        XmlNode associationNode = objDoc.CreateElement("AssociationNumber");
                        // Each entry becomes one AssociationNumber element in array order; for
                        // example, three entries give three elements under ASSOCIATIONS.
                        associationNode.AppendChild(objDoc.CreateTextNode(p_to.association[i].association));
                        associationsNode.AppendChild(associationNode);
                    }
                }

                //Applicant Nodes
                if (p_to.applicant != null)
                {
                    // As with associations, an empty applicant array writes an APPLICANTS element
                    // with no APPLICANT children.
                    XmlNode applicantsNode = objDoc.CreateElement("APPLICANTS");
                    tm1AppNode.AppendChild(applicantsNode);

                    // All eight text fields are written for every applicant, with no null checks,
                    // in the order Name, Address, CountryCode, ZIPCode, Town, Phone, Fax, Email.
                    for (int i = 0; i < p_to.applicant.Length; i++)
                    {
                        //Applicant Node
                        XmlNode applicantNode = objDoc.CreateElement("APPLICANT");
                        applicantsNode.AppendChild(applicantNode);

                        //Name
                        XmlNode nameNode = objDoc.CreateElement("Name");
                        nameNode.AppendChild(objDoc.CreateTextNode(p_to.applicant[i].name));
                        applicantNode.AppendChild(nameNode);

                        //Address
                        XmlNode addressNode = objDoc.CreateElement("Address");
                        addressNode.AppendChild(objDoc.CreateTextNode(p_to.applicant[i].address));
                        applicantNode.AppendChild(addressNode);

                        //CountryCode
                        XmlNode countryCodeNode = objDoc.CreateElement("CountryCode");
                        countryCodeNode.AppendChild(objDoc.CreateTextNode(p_to.applicant[i].countryCode));
                        applicantNode.AppendChild(countryCodeNode);

                        //ZIPCode
                        XmlNode zIPCodeNode = objDoc.CreateElement("ZIPCode");
                        zIPCodeNode.AppendChild(objDoc.CreateTextNode(p_to.applicant[i].zipCode));
                        applicantNode.AppendChild(zIPCodeNode);

                        //Town
                        XmlNode townNode = objDoc.CreateElement("Town");
                        townNode.AppendChild(objDoc.CreateTextNode(p_to.applicant[i].town));
                        applicantNode.AppendChild(townNode);

                        //Phone
                        XmlNode phoneNode = objDoc.CreateElement("Phone");
                        phoneNode.AppendChild(objDoc.CreateTextNode(p_to.applicant[i].phone));
                        applicantNode.AppendChild(phoneNode);

                        //Fax
                        XmlNode faxNode = objDoc.CreateElement("Fax");
                        faxNode.AppendChild(objDoc.CreateTextNode(p_to.applicant[i].fax));
                        applicantNode.AppendChild(faxNode);

                        //Email
                        XmlNode emailNode = objDoc.CreateElement("Email");
                        emailNode.AppendChild(objDoc.CreateTextNode(p_to.applicant[i].email));
                        applicantNode.AppendChild(emailNode);

                        // Written as "1" or "0" for each applicant, never omitted.
                        if (p_to.applicant[i].displayOwnCountry)
                        {
                            XmlNode displayOwnCountryNode = objDoc.CreateElement("DisplayOwnCountry");
                            displayOwnCountryNode.AppendChild(objDoc.CreateTextNode("1"));
                            applicantNode.AppendChild(displayOwnCountryNode);
                        }
                        else
                        {
                            XmlNode displayOwnCountryNode = objDoc.CreateElement("DisplayOwnCountry");
                            displayOwnCountryNode.AppendChild(objDoc.CreateTextNode("0"));
                            applicantNode.AppendChild(displayOwnCountryNode);
                        }
                    }
                }

                //AddressForService Node
                if (p_to.addressForService != null)
                {
                    // Takes the same eight text fields as an applicant but has no
                    // DisplayOwnCountry element.
                    XmlNode addressForServiceNode = objDoc.CreateElement("ADDRESSFORSERVICE");
                    tm1AppNode.AppendChild(addressForServiceNode);

                    //Name
                    XmlNode nameNode = objDoc.CreateElement("Name");
                    nameNode.AppendChild(objDoc.CreateTextNode(p_to.addressForService.name));
                    addressForServiceNode.AppendChild(nameNode);

                    //Address
                    XmlNode addressNode = objDoc.CreateElement("Address");
                    addressNode.AppendChild(objDoc.CreateTextNode(p_to.addressForService.address));
                    addressForServiceNode.AppendChild(addressNode);

                    //CountryCode
                    XmlNode countryCodeNode = objDoc.CreateElement("CountryCode");
                    countryCodeNode.AppendChild(objDoc.CreateTextNode(p_to.addressForService.countryCode));
                    addressForServiceNode.AppendChild(countryCodeNode);

                    //ZIPCode
                    XmlNode zIPCodeNode = objDoc.CreateElement("ZIPCode");
                    zIPCodeNode.AppendChild(objDoc.CreateTextNode(p_to.addressForService.zipCode));
                    addressForServiceNode.AppendChild(zIPCodeNode);

                    //Town
                    XmlNode townNode = objDoc.CreateElement("Town");
                    townNode.AppendChild(objDoc.CreateTextNode(p_to.addressForService.town));
                    addressForServiceNode.AppendChild(townNode);

                    //Phone
                    XmlNode phoneNode = objDoc.CreateElement("Phone");
                    phoneNode.AppendChild(objDoc.CreateTextNode(p_to.addressForService.phone));
                    addressForServiceNode.AppendChild(phoneNode);

                    //Fax
                    XmlNode faxNode = objDoc.CreateElement("Fax");
                    faxNode.AppendChild(objDoc.CreateTextNode(p_to.addressForService.fax));
                    addressForServiceNode.AppendChild(faxNode);

                    //Email
                    XmlNode emailNode = objDoc.CreateElement("Email");
                    emailNode.AppendChild(objDoc.CreateTextNode(p_to.addressForService.email));
                    addressForServiceNode.AppendChild(emailNode);
                }

                //Priority Nodes
                if (p_to.priority != null)
                {
                    // Each PRIORITY holds five text elements taken directly from the array entry.
                    // PriorityDate is written as the stored string, with no date formatting.
                    XmlNode prioritiesNode = objDoc.CreateElement("PRIORITIES");
                    tm1AppNode.AppendChild(prioritiesNode);

                    for (int i = 0; i < p_to.priority.Length; i++)
                    {
                        XmlNode priorityNode = objDoc.CreateElement("PRIORITY");
                        prioritiesNode.AppendChild(priorityNode);

                        XmlNode priorityNoNode = objDoc.CreateElement("PriorityNo");
                        priorityNoNode.AppendChild(objDoc.CreateTextNode(p_to.priority[i].priorityNo));
                        priorityNode.AppendChild(priorityNoNode);

                        XmlNode priorityCountryNode = objDoc.CreateElement("PriorityCountry");
                        priorityCountryNode.AppendChild(objDoc.CreateTextNode(p_to.priority[i].priorityCountry));
                        priorityNode.AppendChild(priorityCountryNode);

                        XmlNode priorityDateNode = objDoc.CreateElement("PriorityDate");
                        priorityDateNode.AppendChild(objDoc.CreateTextNode(p_to.priority[i].priorityDate));
                        priorityNode.AppendChild(priorityDateNode);

                        XmlNode priorityTypeNode = objDoc.CreateElement("PriorityType");
                        priorityTypeNode.AppendChild(objDoc.CreateTextNode(p_to.priority[i].priorityType));
                        priorityNode.AppendChild(priorityTypeNode);

                        XmlNode restrictionsNode = objDoc.CreateElement("Restrictions");
                        restrictionsNode.AppendChild(objDoc.CreateTextNode(p_to.priority[i].restrictions));
                        priorityNode.AppendChild(restrictionsNode);
                    }
                }

                //RecAttachments Nodes
                if (p_to.recAttachments != null)
                {
                    // The group element name uses the same "ATTACHEMENTS" spelling that the reader
                    // expects.
                    XmlNode recAttachmentsNode = objDoc.CreateElement("RECORDATTACHEMENTS");
                    tm1AppNode.AppendChild(recAttachmentsNode);

                    // One RECORDATTACHMENT is written per array entry, in array order, each
                    // holding FileDescription, FileExtension, FileType and FileField.
                    for (int i = 0; i < p_to.recAttachments.Length; i++)
                    {
                        XmlNode recAttachmentNode = objDoc.CreateElement("RECORDATTACHMENT");
                        recAttachmentsNode.AppendChild(recAttachmentNode);

                        XmlNode fileDescriptionNode = objDoc.CreateElement("FileDescription");
                        fileDescriptionNode.AppendChild(objDoc.CreateTextNode(p_to.recAttachments[i].fileDescription));
                        recAttachmentNode.AppendChild(fileDescriptionNode);

                        XmlNode fileExtensionNode = objDoc.CreateElement("FileExtension");
                        // The extension is written as stored; values read by GetP5ObjectArray
                        // already carry a leading dot.
                        fileExtensionNode.AppendChild(objDoc.CreateTextNode(p_to.recAttachments[i].fileExtension));
                        recAttachmentNode.AppendChild(fileExtensionNode);

                        XmlNode fileTypeNode = objDoc.CreateElement("FileType");
                        fileTypeNode.AppendChild(objDoc.CreateTextNode(p_to.recAttachments[i].fileType));
                        recAttachmentNode.AppendChild(fileTypeNode);

                        XmlNode fileFieldNode = objDoc.CreateElement("FileField");
                        fileFieldNode.AppendChild(objDoc.CreateTextNode(p_to.recAttachments[i].fileField));
                        recAttachmentNode.AppendChild(fileFieldNode);
                    }
                }

                //Save doc in folder
                objDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception ex)
            {
                // The error goes to the local log first, then to the online service.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                //Update Online Log
                try
                {
                    // The error has already been written to the local log above; failures during
                    // this online report are swallowed so the rethrow below still runs.
                    ApplicationServicesSoapClient wsPost = new ApplicationServicesSoapClient();
                    // Forces TLS 1.2 for the process before the service call.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The message joins the exception type, message and stack trace, and adds the
                    // client version and the calling method name.
                    wsPost.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
                // A bare throw rethrows the original exception with its stack trace intact, after
                // both logging attempts have finished.
                throw;
            }
        }
        #endregion
    }
}

/*
 * Reads a TM1 new-marks batch file into an object tree and writes one renewal or restoration
 * request at a time out as a TM5 batch file. GetTM1ObjectArray loads the whole document, walks the
 * root, its BatchDetails and its TM1Application elements, and fills scratch objects that are
 * copied into typed arrays section by section. CreateTM5XMLFile does the reverse: it builds a new
 * XmlDocument from a TM5RestoreRenewObject and a BatchObject and saves it under a name made from
 * the batch number and list index. The two methods share no state. Both report failures the same
 * way, writing a local error log and then trying the remote error service. The reader swallows the
 * error and returns null, while the writer rethrows it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;

using TorteVik.Classes;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {

        /// <summary>
        /// Reads one TM1 new-marks batch file into a TM1NewMarksObjectArray that holds the batch
        /// details and one TM1NewMarksObject per application. It returns null if the root is not
        /// tm1newmarks_batch or if reading fails. Unknown elements are ignored at every level.
        /// </summary>
        private TM1NewMarksObjectArray GetTM1ObjectArray(string infile)
        {
            // Stays null unless a root named tm1newmarks_batch is found and fully read, so null
            // covers both a wrong root and a failed read.
            TM1NewMarksObjectArray result = null;
            // Collects the batch record and the application array. It reaches the caller only
            // through result, after the whole root has been processed.
            TM1NewMarksObjectArray tempObj = new TM1NewMarksObjectArray();
            // The application currently being filled. Every recognised child of a TM1Application
            // writes into it, and it is replaced by a new instance once that application is added
            // to the list.
            TM1NewMarksObject tm1Obj = new TM1NewMarksObject();
            // Scratch drawing, recreated for each Drawing element. It is attached to tm1Obj only
            // when it passes the completeness check further down.
            DrawingObject drawObj = new DrawingObject();
            // Like drawObj, these scratch objects are recreated at the start of their section and
            // again after each add, so no two array entries share an instance.
            AssociationsObject assObj = new AssociationsObject();
            ApplicantObject applicObj = new ApplicantObject();
            ApplicantObject applicantObj = new ApplicantObject();
            PriorityObject priorityObj = new PriorityObject();
            RecordAttachmentsObject recAttObj = new RecordAttachmentsObject();
            string fileName = Path.GetFileNameWithoutExtension(infile);
            BatchObject batchObj = new BatchObject();
            // Typed arrays built from the ArrayLists below with CopyTo. Each one is sized from the
            // list count just before the copy, so it matches the list exactly.
            TM1NewMarksObject[] tm1ObjCollectionArray;
            AssociationsObject[] assCollectionArray;
            ApplicantObject[] applicCollectionArray;
            PriorityObject[] priorityCollectionArray;
            RecordAttachmentsObject[] recAttCollectionArray;
            // Accumulators shared by every application in the file. Each is cleared right after
            // its contents are copied out, so a list only ever holds the entries of the section
            // being read.
            ArrayList tm1ObjCollection = new ArrayList();
            ArrayList assCollection = new ArrayList();
            ArrayList applicCollection = new ArrayList();
            ArrayList applicantCollection = new ArrayList();
            ArrayList priorityCollection = new ArrayList();
            ArrayList recAttCollection = new ArrayList();
            // The whole file is loaded into memory before any node is examined. The loops below
            // walk this in-memory tree and never read the file again.
            XmlDocument xmlDoc = new XmlDocument();
            // Declared outside the try block so that the finally block can close it.
            XmlTextReader xmlReader = null;

            try
            {
                // Parsing does not happen here but during Load below. Malformed XML surfaces as an
                // exception there and is handled by the catch block.
                xmlReader = new XmlTextReader(infile);
                // Whitespace-only nodes are dropped, so every child the loops below meet is an
                // element, comment or text node with content, not indentation.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // Turning off the resolver means the reader does not fetch any external DTD or
                // entity that the batch file refers to. Only the file's own content is loaded.
                xmlReader.XmlResolver = null;
                
                // Load reads the entire document through the configured reader. An exception
                // thrown here skips all of the mapping below, and result stays null.
                xmlDoc.Load(xmlReader);
                
                batchObj = new BatchObject();

                // The document's own child nodes include the XML declaration and any top-level
                // comments as well as the root element. Only the root element can match the name
                // test below.
                XmlNodeList xmlNodeList = xmlDoc.ChildNodes;

                // Nodes that are not the expected root, such as the declaration, are skipped
                // without any error.
                foreach (XmlNode xmlTopLevelNode in xmlNodeList)
                {
                    // Element names are lowercased before they are compared, so
                    // "TM1NEWMARKS_BATCH" and "tm1newmarks_batch" both match. Any other root
                    // leaves result null, and the method returns null without logging an error.
                    if (xmlTopLevelNode.Name.ToLower() == "tm1newmarks_batch")
                    {
                        // Second-level children are matched by name only, so BatchDetails and
                        // TM1Application may appear in any order and be interleaved.
                        XmlNodeList thev2ndLevelChildNodes = xmlTopLevelNode.ChildNodes;

                        foreach (XmlNode xml2ndLevelNode in thev2ndLevelChildNodes)
                        {
                            // batchObj is not recreated between BatchDetails elements. A second
                            // BatchDetails therefore overwrites the matching fields of the same
                            // object, and fields it lacks keep the values from the first.
                            if (xml2ndLevelNode.Name.ToLower() == "batchdetails")
                            {
                                
                                // Enumerating an XmlNode directly walks its child nodes. Text or
                                // comment children have names that match no case, so they are
                                // ignored.
                                foreach (XmlNode itemBatch in xml2ndLevelNode)
                                {
                                    // No default branch exists here, so unrecognised batch
                                    // elements are skipped without error.
                                    switch (itemBatch.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText joins the text of all descendants. Values
                                            // are stored exactly as they appear, with surrounding
                                            // spaces kept.
                                            batchObj.batchNumber = itemBatch.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = itemBatch.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = itemBatch.InnerText;
                                            break;
                                        case "recordcount":
                                            // The count is kept as text. It is not compared with
                                            // the number of TM1Application elements actually read.
                                            batchObj.recordCount = itemBatch.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only cost becomes "0", so
                                            // callers always get a parseable cost string once this
                                            // element is present.
                                            if (itemBatch.InnerText.Trim() != "")
                                            {
                                                // Trim is used only for the test, so a value of " 12
                                                // " is stored with its spaces.
                                                batchObj.estimatedBatchCost = itemBatch.InnerText;
                                            }
                                            else
                                            {
                                                batchObj.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            batchObj.paymentMethod = itemBatch.InnerText;
                                            break;
                                        case "creationdate":
                                            // The date is kept as text and its format is not
                                            // checked here.
                                            batchObj.creationDate = itemBatch.InnerText;
                                            break;
                                    }
                                }

                                // The batch record is attached after its child elements are read.
                                // If a file has no BatchDetails element, tempObj.batchObj keeps
                                // its default value.
                                tempObj.batchObj = batchObj;
                            }
                            else if (xml2ndLevelNode.Name.ToLower() == "tm1application")
                            {
                                // Repeated simple elements inside one application overwrite each
                                // other, so the last occurrence wins.
                                foreach (XmlNode itemBatch in xml2ndLevelNode)
                                {
                                    switch (itemBatch.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // Like the other text fields of an application, the
                                            // value is copied untrimmed and never checked for
                                            // emptiness.
                                            tm1Obj.uniqueReference = itemBatch.InnerText;
                                            break;
                                        case "internationalclassificationnumber":
                                            tm1Obj.internationalClassificationNumber = itemBatch.InnerText;
                                            break;
                                        case "goodsandservices":
                                            tm1Obj.goodsAndServices = itemBatch.InnerText;
                                            break;
                                        case "denomination":
                                            tm1Obj.denomination = itemBatch.InnerText;
                                            break;
                                        case "displaydevice":
                                            // Only "true" in any letter case or "1" counts as set.
                                            // "yes", "0", an empty string or any other text gives
                                            // false.
                                            if (itemBatch.InnerText.ToLower() == "true" || itemBatch.InnerText == "1")
                                            {
                                                // InnerText is not trimmed before this comparison,
                                                // so " true " with surrounding spaces gives false.
                                                tm1Obj.displayDevice = true;
                                            }
                                            else
                                            {
                                                tm1Obj.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            // A fresh drawing for each Drawing element prevents an
                                            // earlier element's extension or image from leaking
                                            // into this one. If this drawing is rejected below,
                                            // any drawing accepted earlier stays on tm1Obj.
                                            drawObj = new DrawingObject();

                                            
                                            // Only DrawingFileExtension and DrawingField are read.
                                            // If either one appears twice, the later value wins.
                                            foreach (XmlNode child in itemBatch.ChildNodes)
                                            {
                                                switch (child.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        // The extension is stored as given. Unlike
                                                        // attachment extensions it is not normalised, so
                                                        // "png" and ".png" stay different.
                                                        drawObj.extenstion = child.InnerText;
                                                        break;
                                                    case "drawingfield":
                                                        // An empty drawing field leaves imageData null.
                                                        // Together with the check below, this keeps
                                                        // tm1Obj.drawing unset rather than holding an empty
                                                        // image.
                                                        if (child.InnerText.Trim() != "")
                                                        {
                                                            // The untrimmed text is passed to Base64ToImage. Any
                                                            // exception it throws reaches the outer catch, and
                                                            // the whole read then returns null.
                                                            drawObj.imageData = Base64ToImage(child.InnerText);
                                                        }
                                                        else
                                                        {
                                                            drawObj.imageData = null;
                                                        }
                                                        break;
                                                    // Any other child element is ignored, so it can
                                                    // neither set nor clear the drawing fields.
                                                    default:
                                                        break;
                                                }
                                            }

                                            // The drawing is kept only when both an extension and
                                            // image data were read. A Drawing element that has
                                            // just one of the two is dropped.
                                            if (drawObj.extenstion != ""
                                                && drawObj.imageData != null)
                                            {
                                                // The accepted drawing is attached by reference.
                                                // Because drawObj is replaced at the next Drawing
                                                // element, later elements cannot change it.
                                                tm1Obj.drawing = drawObj;
                                            }
                                            break;
                                        case "nature":
                                            // Nature, endorsement and GPA number are stored as raw
                                            // text. Each one overwrites an earlier value from the
                                            // same application.
                                            tm1Obj.nature = itemBatch.InnerText;
                                            break;
                                        case "endorsement":
                                            tm1Obj.endorsement = itemBatch.InnerText;
                                            break;
                                        case "gpanumber":
                                            tm1Obj.gpaNumber = itemBatch.InnerText;
                                            break;
                                        case "preservecase":
                                            // Same rule as DisplayDevice. For example "TRUE" and
                                            // "1" give true, while "yes", "0" and an empty element
                                            // give false.
                                            if (itemBatch.InnerText.ToLower() == "true" || itemBatch.InnerText == "1")
                                            {
                                                tm1Obj.preserveCase = true;
                                            }
                                            else
                                            {
                                                tm1Obj.preserveCase = false;
                                            }
                                            break;
                                        case "requestseries":
                                            // Uses the same case-insensitive "true" or "1" test as
                                            // DisplayDevice.
                                            if (itemBatch.InnerText.ToLower() == "true" || itemBatch.InnerText == "1")
                                            {
                                                tm1Obj.requestSeries = true;
                                            }
                                            else
                                            {
                                                tm1Obj.requestSeries = false;
                                            }
                                            break;
                                        case "serieskey":
                                            // The series key is stored whether or not
                                            // RequestSeries is set. The two fields are not checked
                                            // against each other.
                                            tm1Obj.seriesKey = itemBatch.InnerText;
                                            break;
                                        case "associations":
                                            // Each AssociationNumber child is one association,
                                            // and a later Associations element replaces
                                            // tm1Obj.association instead of adding to it.
                                            assObj = new AssociationsObject();

                                            // Unlike the applicants and priorities sections, only
                                            // children named AssociationNumber add an entry. Other
                                            // children are skipped.
                                            foreach (XmlNode child in itemBatch.ChildNodes)
                                            {
                                                switch (child.Name.ToLower())
                                                {
                                                    case "associationnumber":
                                                        // For example, three AssociationNumber children give
                                                        // an array of three entries in file order, each
                                                        // holding one number as text.
                                                        assObj.association = child.InnerText;
                                                        assCollection.Add(assObj);
                                                        assObj = new AssociationsObject();
                                                        break;
                                                }
                                            }

                                            // The array is sized after the loop, so an
                                            // Associations element with no matching children gives
                                            // an empty array, not null.
                                            assCollectionArray = new AssociationsObject[assCollection.Count];

                                            assCollection.CopyTo(assCollectionArray);
                                            // The shared list is cleared after each copy, so the
                                            // next application does not inherit this one's
                                            // entries.
                                            assCollection.Clear();

                                            // An application with no Associations element leaves
                                            // the association field at its default.
                                            tm1Obj.association = assCollectionArray;

                                            break;
                                        case "applicants":

                                            // The first applicant gets a fresh object here. Every
                                            // following one is replaced after each add further
                                            // down.
                                            applicantObj = new ApplicantObject();

                                            // One ApplicantObject is added for every child node of
                                            // Applicants, whatever that child is called. A child
                                            // that is not an Applicant adds an entry with no
                                            // fields set.
                                            foreach (XmlNode child in itemBatch.ChildNodes)
                                            {
                                                // Only Applicant children fill fields. Every other
                                                // child node still reaches the add below.
                                                switch (child.Name.ToLower())
                                                {
                                                    case "applicant":

                                                        foreach (XmlNode grandChild in child.ChildNodes)
                                                        {
                                                            switch (grandChild.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    // Applicant fields are overwritten if a field
                                                                    // element repeats inside the same Applicant, so the
                                                                    // last one wins.
                                                                    applicantObj.name = grandChild.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantObj.address = grandChild.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantObj.countryCode = grandChild.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantObj.zipCode = grandChild.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantObj.town = grandChild.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantObj.phone = grandChild.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantObj.fax = grandChild.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantObj.email = grandChild.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Unlike the other flags, this comparison is
                                                                    // case-sensitive: "True" gives false here.
                                                                    if (grandChild.InnerText == "true" || grandChild.InnerText == "1")
                                                                    {
                                                                        applicantObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObj.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        // After the break the loop falls through to the add,
                                                        // whatever the child's name was.
                                                        break;
                                                }

                                                // An XML comment inside Applicants is also a child
                                                // node. For example, two Applicant elements and one
                                                // comment give an array of three entries, the last
                                                // with no fields set.
                                                applicantCollection.Add(applicantObj);
                                                // A new object is created after each add, so every
                                                // array entry is a distinct instance and no two
                                                // entries share fields.
                                                applicantObj = new ApplicantObject();
                                            }

                                            // The array length equals the number of child nodes of
                                            // Applicants, so an empty Applicants element gives a
                                            // zero-length array.
                                            applicCollectionArray = new ApplicantObject[applicantCollection.Count];

                                            applicantCollection.CopyTo(applicCollectionArray);
                                            // Clearing here keeps the next Applicants element, in
                                            // this application or the next one, from seeing these
                                            // entries.
                                            applicantCollection.Clear();

                                            // A second Applicants element in the same application
                                            // replaces this array rather than adding to it.
                                            tm1Obj.applicant = applicCollectionArray;

                                            break;
                                        case "addressforservice":
                                            // Address for service is a single record. Repeated
                                            // field elements overwrite earlier ones, and a second
                                            // AddressForService element replaces the first.
                                            applicObj = new ApplicantObject();

                                            // Only the eight contact fields are read. Any
                                            // DisplayOwnCountry child is ignored, so that flag is
                                            // never set on the address for service.
                                            foreach (XmlNode child in itemBatch.ChildNodes)
                                            {
                                                switch (child.Name.ToLower())
                                                {
                                                    case "name":
                                                        // Values are taken from direct children of
                                                        // AddressForService. There is no Applicant wrapper
                                                        // as in the applicants section.
                                                        applicObj.name = child.InnerText;
                                                        break;
                                                    case "address":
                                                        applicObj.address = child.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicObj.countryCode = child.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicObj.zipCode = child.InnerText;
                                                        break;
                                                    case "town":
                                                        applicObj.town = child.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicObj.phone = child.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicObj.fax = child.InnerText;
                                                        break;
                                                    case "email":
                                                        applicObj.email = child.InnerText;
                                                        break;
                                                }
                                            }

                                            // An application without this element leaves
                                            // addressForService at its default, so callers can
                                            // tell missing from empty.
                                            tm1Obj.addressForService = applicObj;

                                            break;
                                        case "priorities":
                                            // A fresh priority object is used for the first entry.
                                            // It is replaced after every add so that entries stay
                                            // distinct.
                                            priorityObj = new PriorityObject();

                                            // As with applicants, one PriorityObject is added for
                                            // every child node of Priorities. A child other than
                                            // Priority yields an empty entry.
                                            foreach (XmlNode child in itemBatch.ChildNodes)
                                            {
                                                // Only Priority children fill fields, but the add
                                                // below runs for every child node of Priorities.
                                                switch (child.Name.ToLower())
                                                {
                                                    case "priority":

                                                        foreach (XmlNode grandChild in child.ChildNodes)
                                                        {
                                                            switch (grandChild.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    // All priority fields are kept as raw text. The date
                                                                    // and country are not checked or parsed here.
                                                                    priorityObj.priorityNo = grandChild.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priorityObj.priorityCountry = grandChild.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priorityObj.priorityDate = grandChild.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priorityObj.priorityType = grandChild.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priorityObj.restrictions = grandChild.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // For example, Priorities with two Priority children
                                                // gives a two-entry array in file order.
                                                priorityCollection.Add(priorityObj);
                                                priorityObj = new PriorityObject();
                                            }

                                            // The array is sized from the count after the loop. An
                                            // empty Priorities element yields a zero-length array.
                                            priorityCollectionArray = new PriorityObject[priorityCollection.Count];

                                            priorityCollection.CopyTo(priorityCollectionArray);
                                            priorityCollection.Clear();

                                            // A second Priorities element in the same application
                                            // replaces this array rather than adding to it.
                                            tm1Obj.priority = priorityCollectionArray;

                                            break;
                                        // The element name is matched with this spelling,
                                        // "recordattachements". A file that spells it
                                        // "recordattachments" is not read into recAttachments.
                                        case "recordattachements":
                                            // Scratch attachment for the first child. Later ones
                                            // are created after each add.
                                            recAttObj = new RecordAttachmentsObject();

                                            // Each RecordAttachment child's grandchildren fill one
                                            // entry. Other child nodes still add an entry with no
                                            // fields set.
                                            foreach (XmlNode child in itemBatch.ChildNodes)
                                            {
                                                switch (child.Name.ToLower())
                                                {
                                                    case "recordattachment":

                                                        foreach (XmlNode grandChild in child.ChildNodes)
                                                        {
                                                            switch (grandChild.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    // The description is stored untrimmed. Repeated
                                                                    // FileDescription elements overwrite each other.
                                                                    recAttObj.fileDescription = grandChild.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    // Any dots in the given extension are removed and a
                                                                    // single leading dot is added. For example, "pdf",
                                                                    // ".pdf" and "..pdf" all become ".pdf", and an empty
                                                                    // value becomes ".".
                                                                    recAttObj.fileExtension = "." + grandChild.InnerText.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    recAttObj.fileType = grandChild.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    // The file content is stored as raw text and is not
                                                                    // decoded here, unlike the drawing, which goes
                                                                    // through Base64ToImage.
                                                                    recAttObj.fileField = grandChild.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // One attachment entry is added for every child node
                                                // of RecordAttachements, so the array length equals
                                                // that child count.
                                                recAttCollection.Add(recAttObj);
                                                // A new instance after every add keeps entries
                                                // independent, so changing one attachment later does
                                                // not affect another.
                                                recAttObj = new RecordAttachmentsObject();
                                            }

                                            // The array length equals the number of child nodes,
                                            // so an empty element gives a zero-length array.
                                            recAttCollectionArray = new RecordAttachmentsObject[recAttCollection.Count];

                                            recAttCollection.CopyTo(recAttCollectionArray);
                                            recAttCollection.Clear();

                                            // A later RecordAttachements element in the same
                                            // application replaces this array.
                                            tm1Obj.recAttachments = recAttCollectionArray;

                                            break;
                                    }
                                }

                                // Each TM1Application element becomes one record, in file order. A
                                // new object is created after each add so that the records do not
                                // share state.
                                tm1ObjCollection.Add(tm1Obj);
                                // The next TM1Application starts from a blank record, so fields
                                // missing from it stay at their defaults and are not copied from
                                // the previous application.
                                tm1Obj = new TM1NewMarksObject();

                            }
                        }

                        // The application array is built once for each matching root element. A
                        // batch with no TM1Application elements yields an empty array, not null.
                        tm1ObjCollectionArray = new TM1NewMarksObject[tm1ObjCollection.Count];

                        // Applications keep their file order in the array. Index 0 is the first
                        // TM1Application element.
                        tm1ObjCollection.CopyTo(tm1ObjCollectionArray);
                        tm1ObjCollection.Clear();

                        // If the document had more than one matching root, a later root would
                        // overwrite both parts of tempObj, but an XML document has only one root.
                        tempObj.tm1ArrayObj = tm1ObjCollectionArray;
                        // Result is set only after the whole batch has been read. Any exception
                        // before this point makes the method return null, never a partly filled
                        // batch.
                        result = tempObj;
                    }
                }
            }
            catch (Exception ex)
            {
                // The local log path is built by joining two configuration values directly. The
                // local entry carries only the exception message, while the remote report below
                // also sends the type and stack trace.
                AddErrorLog(
                GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()),
                GetCurrentMethod(),
                "Internal Error",
                "Error catched in the specific method." + ex.Message
                );

                // Callers must treat null as "file could not be read". The exception is not
                // rethrown.
                result = null;

                // Failures while reporting to the error service are swallowed, so a network
                // problem cannot replace the original error. The local log entry above has already
                // been written.
                try
                {
                    // The service client is created only when an error occurs. Any failure
                    // creating it is caught by the empty handler below.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient applServ = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // TLS 1.2 is forced before the error service is called. This setting applies
                    // to the whole process, not only to this call.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The user account and service key are taken from GlobalVariables. The method
                    // name comes from GetCurrentMethod, so both logs name the same method.
                    applServ.AddErrorLog(GlobalVariables.userAccount,
                                    GlobalVariables.userAccountPWD,
                                    "",
                                    "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace,
                                    "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                                    GetCurrentMethod(),
                                    GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The finally block runs after both the success path and the catch block,
                // releasing the file before the method returns. The loaded xmlDoc no longer
                // depends on the reader.
                xmlReader.Close();
            }

            // The return value is either the complete batch object or null. There is no partial
            // result.
            return result;
        }
        /// <summary>
        /// Writes one renewal or restoration request as a batch file named after the batch number
        /// and list index. For example, folder "C:\b\", batch "B12" and index 3 give
        /// "C:\b\B12_3.xml". The folder string is joined directly, so it must end with a separator.
        /// </summary>
        private void CreateTM5XMLFile(string p_batchFolderName, string p_batchNumber, TM5RestoreRenewObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Any exception from building or saving the document goes to the catch block, which
            // logs it and rethrows it.
            try
            {
                // A new document for each call means that nothing written for one request can
                // appear in another request's file.
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

                // The declaration states UTF-8. XmlDocument.Save uses the encoding named in the
                // declaration when it writes the file.
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(docNode);

                // The root is named TM5RENEW_RESTORE_BATCH. Its children are appended in code
                // order, BatchDetails first and then TM5RenewRestore.
                XmlNode bodyNode = xmlDoc.CreateElement("TM5RENEW_RESTORE_BATCH");
                xmlDoc.AppendChild(bodyNode);

                // BatchDetails is attached to the root before it is filled. Later appends into it
                // still appear in the saved output because nodes are live.
                XmlNode definitionNode = xmlDoc.CreateElement("BatchDetails");

                bodyNode.AppendChild(definitionNode);

                // itmNode is reused for each element in turn, while itmDetNode keeps the
                // TM5RenewRestore element that most of them are added to.
                XmlNode itmNode;
                XmlNode itmDetNode;

                // Null batch fields are left out of the file, but empty strings are still written
                // as empty elements.
                if (p_bo.batchNumber != null)
                {
                    // The batch-number check is separate from the file name. A null batch number
                    // leaves this element out, but p_batchNumber still names the file.
                    XmlNode itemNode = xmlDoc.CreateElement("BatchNumber");
                    itemNode.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    definitionNode.AppendChild(itemNode);
                }
                if (p_bo.uniqueCode != null)
                {
                    XmlNode itemNode = xmlDoc.CreateElement("UniqueCode");
                    itemNode.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    definitionNode.AppendChild(itemNode);
                }
                if (p_bo.userAccount != null)
                {
                    XmlNode itemNode = xmlDoc.CreateElement("UserAccount");
                    itemNode.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    definitionNode.AppendChild(itemNode);
                }
                // RecordCount is always written as "1" because each file holds exactly one
                // TM5RenewRestore record, whatever p_bo.recordCount says.
                itmNode = xmlDoc.CreateElement("RecordCount");
                // The hard-coded "1" agrees with the single TM5RenewRestore element appended
                // below.
                itmNode.AppendChild(xmlDoc.CreateTextNode("1"));
                definitionNode.AppendChild(itmNode);

                // Unlike the other batch fields, EstimatedBatchCost is written even when it is
                // null, which produces an empty element.
                itmNode = xmlDoc.CreateElement("EstimatedBatchCost");
                // The cost text is written exactly as held. No "0" default is applied here, unlike
                // when reading TM1 files.
                itmNode.AppendChild(xmlDoc.CreateTextNode(p_bo.estimatedBatchCost));
                definitionNode.AppendChild(itmNode);

                if (p_bo.paymentMethod != null)
                {
                    XmlNode itemNode = xmlDoc.CreateElement("PaymentMethod");
                    itemNode.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    // Batch elements are written in a fixed order whatever fields are set:
                    // BatchNumber, UniqueCode, UserAccount, RecordCount, EstimatedBatchCost,
                    // PaymentMethod and then CreationDate.
                    definitionNode.AppendChild(itemNode);
                }
                if (p_bo.creationDate != null)
                {
                    XmlNode itemNode = xmlDoc.CreateElement("CreationDate");
                    itemNode.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    definitionNode.AppendChild(itemNode);
                }

                // The request element holds every per-request field. Its children follow the order
                // of the checks below.
                itmDetNode = xmlDoc.CreateElement("TM5RenewRestore");

                bodyNode.AppendChild(itmDetNode);

                // Request fields are left out when they are null or empty, so an element that is
                // present always has content.
                if (p_to.applicationNumber != null && p_to.applicationNumber != "")
                {

                    // For example, an applicationNumber of "" and one of null both leave
                    // ApplicationNumber out of the file.
                    itmNode = xmlDoc.CreateElement("ApplicationNumber");
                    itmNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicationNumber));
                    itmDetNode.AppendChild(itmNode);
                }
                
                // The flag is always written, as "1" or "0", so a reader never has to assume a
                // default.
                if (p_to.useOfficeData)
                {
                    // Both branches create the same element and differ only in its text, so the
                    // element's position in the output never changes.
                    itmNode = xmlDoc.CreateElement("UseOfficeData");
                    itmNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    itmDetNode.AppendChild(itmNode);
                }
                else
                {
                    itmNode = xmlDoc.CreateElement("UseOfficeData");
                    itmNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    itmDetNode.AppendChild(itmNode);
                }
                
                if (p_to.internationalClassificationNumber != null && p_to.internationalClassificationNumber != "")
                {
                    // The classification number is written as held. It is not checked against any
                    // list here.
                    itmNode = xmlDoc.CreateElement("InternationalClassificationNumber");
                    itmNode.AppendChild(xmlDoc.CreateTextNode(p_to.internationalClassificationNumber));
                    itmDetNode.AppendChild(itmNode);
                }
                if (p_to.denomination != null && p_to.denomination != "")
                {
                    itmNode = xmlDoc.CreateElement("Denomination");
                    itmNode.AppendChild(xmlDoc.CreateTextNode(p_to.denomination));
                    itmDetNode.AppendChild(itmNode);
                }

                if (p_to.displayDevice)
                {
                    // As with UseOfficeData, DisplayDevice always appears, as either "1" or "0".
                    itmNode = xmlDoc.CreateElement("DisplayDevice");
                    itmNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    itmDetNode.AppendChild(itmNode);
                }
                else
                {
                    itmNode = xmlDoc.CreateElement("DisplayDevice");
                    itmNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    itmDetNode.AppendChild(itmNode);
                }

                // A drawing is written only when DisplayDevice is set and a drawing exists.
                // Otherwise DisplayDevice="1" can appear without a DRAWING element.
                if (p_to.displayDevice && p_to.drawing != null)
                {
                    //Drawing fields
                    itmNode = xmlDoc.CreateElement("DRAWING");
                    // The DRAWING wrapper is appended before its two children are built. Its
                    // children are DrawingFileExtension and DrawingField, in that order.
                    itmDetNode.AppendChild(itmNode);

                    //Drawing extension
                    XmlNode drawNode = xmlDoc.CreateElement("DrawingFileExtension");
                    // The extension is written as stored. A null extension gives an empty element.
                    drawNode.AppendChild(xmlDoc.CreateTextNode(p_to.drawing.extenstion));
                    itmNode.AppendChild(drawNode);

                    //Drawing Image
                    drawNode = xmlDoc.CreateElement("DrawingField");
                    
                    // Office data carries the drawing as raw bytes in imageDataArray, while
                    // user-entered data carries an image in imageData. Each source needs its own
                    // conversion to text.
                    if (p_to.useOfficeData)
                    {
                        // With office data only imageDataArray is used, and imageData is ignored
                        // even if it is set.
                        drawNode.AppendChild(xmlDoc.CreateTextNode(byteArrayToBase64(p_to.drawing.imageDataArray)));    
                    }
                    else
                    {
                        // With user-entered data only imageData is used. The result of
                        // imageToByteArray becomes the element text directly.
                        drawNode.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.drawing.imageData)));
                    }

                    itmNode.AppendChild(drawNode);
                }

                if (p_to.gpaNumber != null && p_to.gpaNumber != "")
                {
                    // The GPA number is written only when it is present and not empty.
                    itmNode = xmlDoc.CreateElement("GPANumber");
                    itmNode.AppendChild(xmlDoc.CreateTextNode(p_to.gpaNumber));
                    itmDetNode.AppendChild(itmNode);
                }
                if (p_to.expiryDate != null && p_to.expiryDate != "")
                {
                    // The expiry date is copied as text, so its format is whatever the caller
                    // supplied.
                    itmNode = xmlDoc.CreateElement("ExpiryDate");
                    itmNode.AppendChild(xmlDoc.CreateTextNode(p_to.expiryDate));
                    itmDetNode.AppendChild(itmNode);
                }
                if (p_to.comments != null && p_to.comments != "")
                {
                    // Free-text comments are written as a text node, so XmlDocument escapes
                    // characters such as < and & on save.
                    itmNode = xmlDoc.CreateElement("Comments");
                    itmNode.AppendChild(xmlDoc.CreateTextNode(p_to.comments));
                    itmDetNode.AppendChild(itmNode);
                }

                // Each fee flag is always written as "1" or "0" inside FEES_PAYABLE. Estimated
                // amounts appear only when they are not empty.
                if (p_to.feesPayable != null)
                {
                    // FEES_PAYABLE appears only when a fees object exists. When it does, all three
                    // flags are present.
                    itmNode = xmlDoc.CreateElement("FEES_PAYABLE");
                    itmDetNode.AppendChild(itmNode);

                    XmlNode feeNode;

                    if (p_to.feesPayable.renewalFees)
                    {
                        // The order inside FEES_PAYABLE is fixed: each flag is followed by its
                        // estimated amount, for renewal, then additional, then restoration fees.
                        feeNode = xmlDoc.CreateElement("RenewalFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode("1"));
                        itmNode.AppendChild(feeNode);
                    }
                    else
                    {
                        feeNode = xmlDoc.CreateElement("RenewalFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode("0"));
                        itmNode.AppendChild(feeNode);
                    }

                    // For example, a renewal estimate of "" leaves out EstimatedRenewalFees, while
                    // RenewalFees is still written.
                    if (p_to.feesPayable.estimatedRenewalFees != null && p_to.feesPayable.estimatedRenewalFees != "")
                    {
                        feeNode = xmlDoc.CreateElement("EstimatedRenewalFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode(p_to.feesPayable.estimatedRenewalFees));
                        itmNode.AppendChild(feeNode);
                    }

                    if (p_to.feesPayable.additionalFees)
                    {
                        feeNode = xmlDoc.CreateElement("AdditionalFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode("1"));
                        itmNode.AppendChild(feeNode);
                    }
                    else
                    {
                        feeNode = xmlDoc.CreateElement("AdditionalFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode("0"));
                        itmNode.AppendChild(feeNode);
                    }

                    if (p_to.feesPayable.estimatedAdditionalFees != null && p_to.feesPayable.estimatedAdditionalFees != "")
                    {
                        feeNode = xmlDoc.CreateElement("EstimatedAdditionalFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode(p_to.feesPayable.estimatedAdditionalFees));
                        itmNode.AppendChild(feeNode);
                    }

                    if (p_to.feesPayable.restorationFees)
                    {
                        feeNode = xmlDoc.CreateElement("RestorationFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode("1"));
                        itmNode.AppendChild(feeNode);
                    }
                    else
                    {
                        feeNode = xmlDoc.CreateElement("RestorationFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode("0"));
                        itmNode.AppendChild(feeNode);
                    }

                    if (p_to.feesPayable.estimatedRestorationFees != null && p_to.feesPayable.estimatedRestorationFees != "")
                    {
                        feeNode = xmlDoc.CreateElement("EstimatedRestorationFees");
                        feeNode.AppendChild(xmlDoc.CreateTextNode(p_to.feesPayable.estimatedRestorationFees));
                        itmNode.AppendChild(feeNode);
                    }

                }

                // An empty applicant array still writes an empty APPLICANTS element. Only a null
                // array leaves it out.
                if (p_to.applicant != null)
                {
                    // APPLICANTS is appended before its entries are built, so it appears even if
                    // the array has no entries.
                    itmNode = xmlDoc.CreateElement("APPLICANTS");
                    itmDetNode.AppendChild(itmNode);


                    // One APPLICANT element is written per array entry, in array order.
                    for (int i = 0; i < p_to.applicant.Length; i++)
                    {
                        // Each APPLICANT is attached to APPLICANTS before its fields are added.
                        // Fields follow a fixed order from Name to DisplayOwnCountry.
                        XmlNode node2 = xmlDoc.CreateElement("APPLICANT");
                        
                        itmNode.AppendChild(node2);

                        if (p_to.applicant[i].name != null && p_to.applicant[i].name != "")
                        {
                            XmlNode node3 = xmlDoc.CreateElement("Name");
                            node3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].name));
                            node2.AppendChild(node3);
                        }
                        if (p_to.applicant[i].address != null && p_to.applicant[i].address != "")
                        {
                            XmlNode node3 = xmlDoc.CreateElement("Address");
                            node3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].address));
                            node2.AppendChild(node3);
                        }
                        if (p_to.applicant[i].countryCode != null && p_to.applicant[i].countryCode != "")
                        {
                            XmlNode node3 = xmlDoc.CreateElement("CountryCode");
                            node3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].countryCode));
                            node2.AppendChild(node3);

                        }
                        if (p_to.applicant[i].zipCode != null && p_to.applicant[i].zipCode != "")
                        {
                            // The element is written as ZIPCode, with this capitalisation, from
                            // the zipCode field.
                            XmlNode node3 = xmlDoc.CreateElement("ZIPCode");
                            node3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].zipCode));
                            node2.AppendChild(node3);
                        }
                        if (p_to.applicant[i].town != null && p_to.applicant[i].town != "")
                        {
                            XmlNode node3 = xmlDoc.CreateElement("Town");
                            node3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].town));
                            node2.AppendChild(node3);
                        }
                        if (p_to.applicant[i].phone != null && p_to.applicant[i].phone != "")
                        {
                            XmlNode node3 = xmlDoc.CreateElement("Phone");
                            node3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].phone));
                            node2.AppendChild(node3);
                        }
                        if (p_to.applicant[i].fax != null && p_to.applicant[i].fax != "")
                        {
                            XmlNode node3 = xmlDoc.CreateElement("Fax");
                            node3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].fax));
                            node2.AppendChild(node3);
                        }
                        if (p_to.applicant[i].email != null && p_to.applicant[i].email != "")
                        {
                            XmlNode node3 = xmlDoc.CreateElement("Email");
                            node3.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].email));
                            node2.AppendChild(node3);
                        }
                        // DisplayOwnCountry is always written for each applicant, even when no
                        // other applicant field is set.
                        if (p_to.applicant[i].displayOwnCountry)
                        {
                            // The flag is written as "1" or "0" in the same way as the other
                            // boolean fields.
                            XmlNode node3 = xmlDoc.CreateElement("DisplayOwnCountry");
                            node3.AppendChild(xmlDoc.CreateTextNode("1"));
                            node2.AppendChild(node3);
                        }
                        else
                        {
                            XmlNode node3 = xmlDoc.CreateElement("DisplayOwnCountry");
                            node3.AppendChild(xmlDoc.CreateTextNode("0"));
                            node2.AppendChild(node3);
                        }
                    }
                }

                if (p_to.addressForService != null)
                {
                    // Unlike applicants, the address for service has no DisplayOwnCountry element.
                    // Only its non-empty text fields are written.
                    itmNode = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    itmDetNode.AppendChild(itmNode);

                    if (p_to.addressForService.name != null && p_to.addressForService.name != "")
                    {
                        XmlNode node2 = xmlDoc.CreateElement("Name");
                        node2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                        itmNode.AppendChild(node2);
                    }
                    if (p_to.addressForService.address != null && p_to.addressForService.address != "")
                    {
                        XmlNode node2 = xmlDoc.CreateElement("Address");
                        node2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                        itmNode.AppendChild(node2);

                    }
                    if (p_to.addressForService.countryCode != null && p_to.addressForService.countryCode != "")
                    {
                        XmlNode node2 = xmlDoc.CreateElement("CountryCode");
                        node2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                        itmNode.AppendChild(node2);

                    }
                    if (p_to.addressForService.zipCode != null && p_to.addressForService.zipCode != "")
                    {
                        XmlNode node2 = xmlDoc.CreateElement("ZIPCode");
                        node2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                        itmNode.AppendChild(node2);
                    }
                    if (p_to.addressForService.town != null && p_to.addressForService.town != "")
                    {
                        XmlNode node2 = xmlDoc.CreateElement("Town");
                        node2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                        itmNode.AppendChild(node2);
                    }
                    if (p_to.addressForService.phone != null && p_to.addressForService.phone != "")
                    {
                        XmlNode node2 = xmlDoc.CreateElement("Phone");
                        node2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                        itmNode.AppendChild(node2);

                    }
                    if (p_to.addressForService.fax != null && p_to.addressForService.fax != "")
                    {
                        XmlNode node2 = xmlDoc.CreateElement("Fax");
                        node2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                        itmNode.AppendChild(node2);
                    }
                    if (p_to.addressForService.email != null && p_to.addressForService.email != "")
                    {
                        XmlNode node2 = xmlDoc.CreateElement("Email");
                        node2.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                        itmNode.AppendChild(node2);
                    }
                }

                // Attachment fields are written without empty checks. A null field produces an
                // empty element, so the four child elements are always present.
                if (p_to.recAttachments != null)
                {
                    // Spelled RECORDATTACHEMENTS, the same spelling the TM1 reader matches when it
                    // lowercases names.
                    itmNode = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                    itmDetNode.AppendChild(itmNode);

                    for (int i = 0; i < p_to.recAttachments.Length; i++)
                    {
                        // One RECORDATTACHMENT per array entry, each with FileDescription,
                        // FileExtension, FileType and FileField in that order.
                        XmlNode node2 = xmlDoc.CreateElement("RECORDATTACHMENT");
                        itmNode.AppendChild(node2);

                        XmlNode node3 = xmlDoc.CreateElement("FileDescription");
                        node3.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileDescription));
                        node2.AppendChild(node3);

                        XmlNode node4 = xmlDoc.CreateElement("FileExtension");
                        // The extension is written as stored. Values that came through the TM1
                        // reader already carry a single leading dot.
                        node4.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileExtension));
                        node2.AppendChild(node4);

                        XmlNode node5 = xmlDoc.CreateElement("FileType");
                        node5.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileType));
                        node2.AppendChild(node5);

                        XmlNode node6 = xmlDoc.CreateElement("FileField");
                        // The file content is copied as stored text, with no encoding step here.
                        node6.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileField));
                        node2.AppendChild(node6);
                    }
                }

                // Save overwrites an existing file with the same batch number and index.
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown, so callers know that the file was not
                // written.
                AddErrorLog(
                GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()),
                GetCurrentMethod(),
                "Internal Error",
                "Error catched in the specific method. - " + ex.Message
                );

                // Remote reporting is wrapped in its own try block, so a failure there cannot stop
                // the rethrow below.
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient applServ = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // As in the reader's error path, this sets TLS 1.2 for the whole process
                    // before the call.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    applServ.AddErrorLog(GlobalVariables.userAccount,
                                    GlobalVariables.userAccountPWD,
                                    "",
                                    "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace,
                                    "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                                    GetCurrentMethod(),
                                    GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }
    }
}

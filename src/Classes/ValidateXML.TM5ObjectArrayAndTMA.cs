/*
 * Turns two kinds of batch XML files into upload objects, and checks one kind before upload.
 * GetTM5ObjectArray walks a renewal and restoration batch as an in-memory XmlDocument. It builds
 * one record object per record element and adds each TM2 and TM6 fee to the shared batch cost
 * string as it goes. GetTMAObjectArray reads an advertisement batch, takes only application
 * numbers from the file and fills the other fields through a lookup on cm. DetailedTMAValidation
 * calls GetTMAObjectArray, checks the batch fields and asks the journal service whether the batch
 * number is already used. Both readers reuse list objects across records and must clear them after
 * each copy; both log any exception locally and to the server, then return null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Data.SqlClient;


namespace TorteVik.Classes
{
   public partial class ValidateXML
    {
        #region GET_XML_OBJECT
        /// <summary>
        /// Reads one renewal/restoration batch file into a TM5RestoreRenewObjectArray holding the
        /// batch details and one TM5RestoreRenewObject per record. Fees found in TM2 and TM6
        /// transactions are added to the batch's estimatedBatchCost as the file is read. Returns
        /// null when the file cannot be read or parsed, and also when the root element is not
        /// tm5renew_restore_batch. Callers must check for null before use.
        /// </summary>
        private TM5RestoreRenewObjectArray GetTM5ObjectArray(string infile)
        {
            // Stays null unless the root element named tm5renew_restore_batch is found and fully
            // read, and is set back to null in the catch block. So it is null for a missing or
            // misnamed root, an unreadable file, or any exception thrown while parsing.
            TM5RestoreRenewObjectArray uploadArrays = null;
            // Collects the batch details and the record array. It reaches the caller only through
            // uploadArrays, which is set after every child of the root element has been read, so a
            // half-built object is never returned.
            TM5RestoreRenewObjectArray paymentObj = new TM5RestoreRenewObjectArray();
            // The instance made here is replaced at the start of each tm5renewrestore element
            // before any field is set, and again after each record is added, so no record begins
            // with data left from another.
            TM5RestoreRenewObject tm5Object = new TM5RestoreRenewObject();//WE USE THIS OBJECT TO COMMUNICATE WITH WEB SERVICES. TOTALLY INDEPENDENT FROM CLASSES USED TO READ XMLS FROM DESKTOP CLIENT
            // tm2new and tm6new are rebuilt each time their element is met. Only the last
            // tm2requesttoregistrar and the last tm6rightstransaction of a record stay attached to
            // it, although the fees from each one read are added to the batch cost.
            TM2RequestToRegistrarObject tm2new = new TM2RequestToRegistrarObject();
            TM6RightsTransactionObject tm6new = new TM6RightsTransactionObject();
            // Rebuilt at every drawing node; it is attached to the record only when both its
            // extension and its image data are set.
            DrawingObject drawingObject = new DrawingObject();
            // Rebuilt at every fees_payable node, so one record's fee flags never carry into the
            // next record.
            TM5FeesPayableObject tm5FeesPayableObject = new TM5FeesPayableObject();
            // Holds the address for service of the record being read; a new object is made for
            // each addressforservice node.
            ApplicantObject addressForServices = new ApplicantObject();
            ApplicantObject applicantTMA = new ApplicantObject();//PROYECT: COMMON CLASSES -> ONE VIEW FOR MULTIPLE APPLICANTS. IN TMA, TM4 and TM7 TYPOLOGYS WE ONLY HAVE ONE APPLICANT
            ApplicantObject applicantTM5 = new ApplicantObject();//EACH TIME WE READ AN APPLICANT WE MUST ASSIGN AS AN OBJECT OF A COLLECTION
            // current and proposed each hold one applicant while the current_applicants or
            // proposed_applicants list of a TM6 rights transaction is read. Each is replaced by a
            // new object right after it is added to its list.
            ApplicantObject current = new ApplicantObject();
            ApplicantObject proposed = new ApplicantObject();
            // Holds the attachment being filled. After each child of a recordattachements node it
            // is added to the shared list, or for transactions kept out by the filter, and then
            // replaced.
            RecordAttachmentsObject recordAttachements = new RecordAttachmentsObject();
            // transactions and rightsTransactions hold the TM2 or TM6 entry being built. Each is
            // added to its list and replaced after every child of requests or rights_transactions.
            TransactionDetailsObject transactions = new TransactionDetailsObject();
            RightsTransactionDetailsObject rightsTransactions = new RightsTransactionDetailsObject();

            string batchFileName = Path.GetFileNameWithoutExtension(infile);
            BatchObject batchobj = new BatchObject();//WE USE THIS OBJECT TO COMMUNICATE WITH WEB SERVICES. TOTALLY INDEPENDENT FROM CLASSES USED TO READ XMLS FROM DESKTOP CLIENT
            // These arrays receive copies taken out of the ArrayLists below. Each CopyTo fills a
            // newly created array, so clearing the list afterwards does not empty the array
            // already attached to a record or transaction.
            TransactionDetailsObject[] allTransactions;
            RightsTransactionDetailsObject[] allRightsTransactions;
            TM5RestoreRenewObject[] tm5Objects;
            ApplicantObject[] allApplicantsTM5;
            RecordAttachmentsObject[] recAttachments;
            ApplicantObject[] currentAttach, proposedAttach;

            // Records are added in file order and copied into tm5Objects once every child of the
            // root element has been read.
            System.Collections.ArrayList filearraylist = new System.Collections.ArrayList();//BATCH OBJECT ARRAY WITH THE RECORD TO BE UPLOADED
            // The lists here are made once and shared by every record and group in the file. Each
            // section copies its list into an array and clears it at once; that clearing is what
            // keeps one group's entries out of the next group. Removing a Clear call would make
            // later records repeat earlier entries.
            System.Collections.ArrayList transactionArray = new System.Collections.ArrayList();
            System.Collections.ArrayList applicantTM5Array = new System.Collections.ArrayList();
            // recAttachmentsArray serves record-level, TM2 and TM6 attachments alike. The uses
            // never overlap, because each case copies and clears the list before it ends.
            System.Collections.ArrayList recAttachmentsArray = new System.Collections.ArrayList();
            System.Collections.ArrayList rightsTransactionArray = new System.Collections.ArrayList();
            System.Collections.ArrayList currentArray = new System.Collections.ArrayList();
            System.Collections.ArrayList propsoedArray = new System.Collections.ArrayList();

            // XmlDocument loads the whole file into a tree, so the nested loops below walk
            // ChildNodes in memory and can visit any level in any order.
            XmlDocument xmldoc = new XmlDocument();
            // Declared outside the try block so the finally block can reach it and close the file
            // after both success and failure.
            XmlTextReader xmltetr = null;
            try
            {


                // The reader opens the file by path. A missing or locked file throws here, and the
                // catch block turns that into a null result after logging.
                xmltetr = new XmlTextReader(infile);
                // Dropping whitespace keeps indentation text nodes out of ChildNodes. The loops
                // below add one object per child node, so whitespace nodes would otherwise turn
                // into empty entries.
                xmltetr.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities named in the file are never fetched
                // while the document loads.
                xmltetr.XmlResolver = null;
                // Malformed XML throws here, before any object is filled, and the method returns
                // null after logging. A file that loads but has a different root element also
                // returns null, but with no log entry.
                xmldoc.Load(xmltetr);
                // batchobj is recreated after the load. It is attached to paymentObj only when a
                // batchdetails node is read, so without one paymentObj.batchObj is never set by
                // this method.
                batchobj = new BatchObject();
                // The document's own children include any XML declaration and comments as well as
                // the root element. Only an element named tm5renew_restore_batch is processed;
                // everything else at this level is skipped.
                XmlNodeList firstlevelnodes = xmldoc.ChildNodes;
                foreach (XmlNode node in firstlevelnodes)
                {
                    // Element names are lower-cased before matching, so tag case in the file does
                    // not matter. This holds for every switch in this method.
                    if (node.Name.ToLower() == "tm5renew_restore_batch")
                    {
                        // Only batchdetails and tm5renewrestore children of the root are acted on.
                        // A child with any other name matches neither branch and is ignored
                        // without notice.
                        XmlNodeList secondlevelnodes = node.ChildNodes;
                        foreach (XmlNode node1 in secondlevelnodes)
                        {

                            #region BATCH NODES
                            if (node1.Name.ToLower() == "batchdetails")//ADD THE BATCH DETAILS TO THE BATCH OBJECT.
                            {
                                // Enumerating an XmlNode directly walks its child nodes, the same
                                // as ChildNodes. Unknown field names fall through the switch, and
                                // a repeated field keeps its last value.
                                foreach (XmlNode batchnode in node1)
                                {
                                    switch (batchnode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText joins the text of all descendants, and the
                                            // fields here are stored with no trimming or type
                                            // check. For example, a batch number written with
                                            // spaces around it keeps those spaces.
                                            batchobj.batchNumber = batchnode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchobj.uniqueCode = batchnode.InnerText;

                                            break;
                                        case "useraccount":
                                            batchobj.userAccount = batchnode.InnerText;
                                            break;
                                        case "recordcount":
                                            // Kept as text. Nothing in this method compares it
                                            // with the number of tm5renewrestore records actually
                                            // read.
                                            batchobj.recordCount = batchnode.InnerText;
                                            break;
                                        // Record fees are added into this same estimatedBatchCost,
                                        // so the batch cost is expected in the file before those
                                        // records. A batchdetails node read after some records
                                        // sets the value again from the file, and the sum built so
                                        // far is replaced.
                                        case "estimatedbatchcost":
                                            // An empty or blank cost is stored as "0" so that the
                                            // double.Parse calls in the TM2 and TM6 branches
                                            // always get a number.
                                            if (batchnode.InnerText.Trim() != "")
                                            {
                                                batchobj.estimatedBatchCost = batchnode.InnerText;
                                            }
                                            else
                                            {
                                                batchobj.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            batchobj.paymentMethod = batchnode.InnerText;
                                            break;
                                        case "creationdate":
                                            // The creation date is stored as text, so its format
                                            // is whatever the file holds.
                                            batchobj.creationDate = batchnode.InnerText;
                                            break;
                                    }
                                }
                                // The batch object is attached as soon as its details are read.
                                // Later records change this same instance when they add their fees
                                // to estimatedBatchCost.
                                paymentObj.batchObj = batchobj;
                            }
                            #endregion

                            #region RECORDS NODES
                            else if (node1.Name.ToLower() == "tm5renewrestore")//DETECT THE START OF ONE RECORD
                            {

                                //AS THIS LEVEL BELONGS TO THE RECORD. INITIALIZE THE TM5 OBJECT THAT WE USE TO COMMUNICATE THE DESKTOP CLIENT WITH THE SQL SERVER.
                                // THIS OBJECT WILL BE ADDED TO AN ARRAY OF OBJECTS THAT WILL BE UPLOADED TO SQL SERVER AS THE UPLOAD INFORMATION
                                tm5Object = new TM5RestoreRenewObject();
                                // Each record starts its fee totals at zero, so fees from one
                                // record are never counted twice across records.
                                double tracTotal = 0;
                                // trroTotal sums the TM6 fees of this record the way tracTotal
                                // sums TM2 fees. recTotal holds the new batch cost computed after
                                // each TM2 or TM6 node.
                                double trroTotal = 0;
                                double recTotal = 0;
                                // Record children are matched by their lower-cased name. A child
                                // whose name matches no case is ignored, and the record is still
                                // added after the loop.
                                foreach (XmlNode node2 in node1)//CLONED METHOD FOR VALIDATING A TM5 TYPOLOGY USING POSTINGANDPAYMENT NEW APPROACH
                                {
                                    switch (node2.Name.ToLower())
                                    {
                                        #region TM5

                                        case "applicationnumber":
                                            // The application number is stored as given, with no
                                            // trimming or format check.
                                            tm5Object.applicationNumber = node2.InnerText;
                                            break;
                                        case "useofficedata":
                                            // "true" is matched in any letter case, and so is "1".
                                            // Any other text, including empty, gives false.
                                            if (node2.InnerText.ToLower() == "true" || node2.InnerText == "1")
                                            {
                                                tm5Object.useOfficeData = true;
                                            }
                                            else
                                            {
                                                tm5Object.useOfficeData = false;
                                            }
                                            break;
                                        case "internationalclassificationnumber":
                                            tm5Object.internationalClassificationNumber = node2.InnerText;
                                            break;
                                        case "denomination":
                                            tm5Object.denomination = node2.InnerText;
                                            break;
                                        case "displaydevice":
                                            // Same flag rule as useofficedata: "true" in any
                                            // letter case or "1" gives true, and any other text,
                                            // including an empty element, gives false.
                                            if (node2.InnerText.ToLower() == "true" || node2.InnerText == "1")
                                            {
                                                tm5Object.displayDevice = true;
                                            }
                                            else
                                            {
                                                tm5Object.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            //GET THE DRAWING OBJECT INFORMATION USING ANOTHER FOR LOOP FOR LEVLES IN THE XML STRUCTURE
                                            drawingObject = new DrawingObject();
                                            foreach (XmlNode drawingAttachment in node2.ChildNodes)
                                            {
                                                switch (drawingAttachment.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        // The drawing extension is kept exactly as written,
                                                        // with no dot added, unlike the record-level
                                                        // attachment extensions below.
                                                        drawingObject.extenstion = drawingAttachment.InnerText;
                                                        break;
                                                    case "drawingfield":
                                                        if (drawingAttachment.InnerText.Trim() != "")
                                                        {
                                                            // Only non-blank text reaches Base64ToImage. Blank
                                                            // text leaves imageData null, and that stops the
                                                            // drawing from being attached after the loop.
                                                            drawingObject.imageData = Base64ToImage(drawingAttachment.InnerText);
                                                        }
                                                        else
                                                        {
                                                            // Setting null here also clears an image set by an
                                                            // earlier drawingfield in the same node, so the last
                                                            // drawingfield decides whether the drawing is kept.
                                                            drawingObject.imageData = null;
                                                        }
                                                        break;

                                                }
                                            }
                                            // The drawing is attached only when an extension was
                                            // given and image data was decoded. Otherwise
                                            // tm5Object.drawing keeps whatever it had before this
                                            // node.
                                            if ((drawingObject.extenstion != "") && (drawingObject.imageData != null))
                                            {
                                                // The next drawing node creates a new object, so the
                                                // drawing attached here is not changed by later
                                                // nodes.
                                                tm5Object.drawing = drawingObject;

                                            }
                                            break;

                                        // The GPA number, expiry date and comments are stored as
                                        // raw text. The expiry date is not parsed as a date here,
                                        // so any format in the file passes through.
                                        case "gpanumber":
                                            tm5Object.gpaNumber = node2.InnerText;
                                            break;
                                        case "expirydate":
                                            tm5Object.expiryDate = node2.InnerText;
                                            break;
                                        case "comments":
                                            tm5Object.comments = node2.InnerText;
                                            break;
                                        case "fees_payable":
                                            // Each fees_payable node gets its own fees object. If
                                            // a record has two, the second replaces the first when
                                            // it is attached after its loop.
                                            tm5FeesPayableObject = new TM5FeesPayableObject();
                                            foreach (XmlNode tm5FeesPayable in node2.ChildNodes)
                                            {
                                                switch (tm5FeesPayable.Name.ToLower())
                                                {
                                                    // Each fee flag follows one rule: "true" in any
                                                    // letter case or "1" gives true, and anything else,
                                                    // including an empty element, gives false.
                                                    case "renewalfees":
                                                        if (tm5FeesPayable.InnerText.ToLower() == "true" || tm5FeesPayable.InnerText == "1")//CHECK FOR BOTH, TRUE AND 1
                                                        {
                                                            tm5FeesPayableObject.renewalFees = true;
                                                        }
                                                        else
                                                        {
                                                            tm5FeesPayableObject.renewalFees = false;
                                                        }

                                                        break;
                                                    // The estimated fee amounts in fees_payable are kept
                                                    // as text and are never added to estimatedBatchCost.
                                                    // Only TM2 and TM6 fees change the batch cost in
                                                    // this method.
                                                    case "estimatedrenewalfees":
                                                        tm5FeesPayableObject.estimatedRenewalFees = tm5FeesPayable.InnerText;//ADDED ON 4 OCT 2018
                                                        break;

                                                    case "additionalfees":
                                                        if (tm5FeesPayable.InnerText.ToLower() == "true" || tm5FeesPayable.InnerText == "1")//CHECK FOR BOTH, TRUE AND 1
                                                        {
                                                            tm5FeesPayableObject.additionalFees = true;
                                                        }
                                                        else
                                                        {
                                                            tm5FeesPayableObject.additionalFees = false;
                                                        }
                                                        break;
                                                    case "estimatedadditionalfees":
                                                        tm5FeesPayableObject.estimatedAdditionalFees = tm5FeesPayable.InnerText;//ADDED ON 4 OCT 2018
                                                        break;
                                                    case "restorationfees":
                                                        if (tm5FeesPayable.InnerText.ToLower() == "true" || tm5FeesPayable.InnerText == "1")//CHECK FOR BOTH, TRUE AND 1
                                                        {
                                                            tm5FeesPayableObject.restorationFees = true;
                                                        }
                                                        else
                                                        {
                                                            tm5FeesPayableObject.restorationFees = false;
                                                        }
                                                        break;
                                                    case "estimatedrestorationfees":
                                                        tm5FeesPayableObject.estimatedRestorationFees = tm5FeesPayable.InnerText;//ADDED ON 4 OCT 2018

                                                        break;
                                                }
                                            }
                                            // Attached after all fee children are read, so a
                                            // fees_payable node with no known children still
                                            // attaches a fees object.
                                            tm5Object.feesPayable = tm5FeesPayableObject;
                                            break;
                                        case "applicants":

                                            // A fresh applicant is built for each child of the
                                            // applicants node. Every child is added to the list,
                                            // whatever its name, so the array length equals the
                                            // number of child elements.
                                            applicantTM5 = new ApplicantObject();
                                            foreach (XmlNode applicant in node2.ChildNodes)
                                            {
                                                switch (applicant.Name.ToLower())
                                                {
                                                    // Inside an applicant element, fields are read by
                                                    // lower-cased name. Unknown field names are skipped,
                                                    // and a field repeated inside one applicant keeps
                                                    // its last value.
                                                    case "applicant":
                                                        //GO INTO THE APPLICANT STRUCTURE FOR GETING THE DATA LEVELS.
                                                        foreach (XmlNode applicantData in applicant.ChildNodes)
                                                        {
                                                            switch (applicantData.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    // Applicant contact fields are stored as plain text
                                                                    // with no trimming or format check.
                                                                    applicantTM5.name = applicantData.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantTM5.address = applicantData.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantTM5.countryCode = applicantData.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantTM5.zipCode = applicantData.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantTM5.town = applicantData.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantTM5.phone = applicantData.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantTM5.fax = applicantData.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantTM5.email = applicantData.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Unlike the other flags, this comparison is
                                                                    // case-sensitive. "True" or "TRUE" give false here;
                                                                    // only "true" or "1" give true.
                                                                    if (applicantData.InnerText == "true" || applicantData.InnerText == "1")//CHECK FOR BOTH, TRUE AND 1
                                                                    {
                                                                        applicantTM5.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantTM5.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicantTM5Array.Add(applicantTM5);
                                                // A new object for each child keeps the list entries
                                                // apart. Reusing one instance would make every entry
                                                // the same object, all holding the last applicant's
                                                // values.
                                                applicantTM5 = new ApplicantObject();
                                            }
                                            // An applicants node with no children gives a
                                            // zero-length array on the record, not null.
                                            allApplicantsTM5 = new ApplicantObject[applicantTM5Array.Count];//GET THE APPLICANT OBJECT ARRAY FROM THE COLLECTION.
                                            applicantTM5Array.CopyTo(allApplicantsTM5);
                                            // The list is shared across all records and groups.
                                            // Clearing it after the copy makes the next applicants
                                            // node start empty.
                                            applicantTM5Array.Clear();
                                            // A second applicants node in the same record replaces
                                            // this array rather than adding to it.
                                            tm5Object.applicant = allApplicantsTM5;//ASSIGN THE CORRESPONDING PROPERTY.
                                            break;
                                        case "addressforservice":
                                            // The address for service is one ApplicantObject, not
                                            // an array. It reads the same contact fields as an
                                            // applicant but has no displayowncountry flag.
                                            addressForServices = new ApplicantObject();
                                            foreach (XmlNode addrforserve in node2.ChildNodes)
                                            {

                                                switch (addrforserve.Name.ToLower())
                                                {
                                                    case "name":
                                                        // Address fields are stored as text; a repeated
                                                        // field name keeps the value that comes last in the
                                                        // file.
                                                        addressForServices.name = addrforserve.InnerText;
                                                        break;
                                                    case "address":
                                                        addressForServices.address = addrforserve.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        addressForServices.countryCode = addrforserve.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        addressForServices.zipCode = addrforserve.InnerText;
                                                        break;
                                                    case "town":
                                                        addressForServices.town = addrforserve.InnerText;
                                                        break;
                                                    case "phone":
                                                        addressForServices.phone = addrforserve.InnerText;
                                                        break;
                                                    case "fax":
                                                        addressForServices.fax = addrforserve.InnerText;
                                                        break;
                                                    case "email":
                                                        addressForServices.email = addrforserve.InnerText;
                                                        break;

                                                }
                                            }
                                            //ADD THE PROPERTY APPLICANT OF THE UPLOAD OBJECT.
                                            tm5Object.addressForService = addressForServices;
                                            break;
                                        // The element name is matched as spelled,
                                        // recordattachements, after lower-casing. The same
                                        // spelling is used inside TM2 and TM6 transactions.
                                        case "recordattachements":
                                            recordAttachements = new RecordAttachmentsObject();
                                            foreach (XmlNode recordAttachments in node2.ChildNodes)
                                            {

                                                switch (recordAttachments.Name.ToLower())
                                                {
                                                    // All fields of one recordattachment go into
                                                    // recordAttachements. A field repeated inside one
                                                    // attachment keeps its last value.
                                                    case "recordattachment":
                                                        //THIS ARE THE ATTACHED FILE.IS POSSIBLE TO HAVE MORE THAN ONE ATTACHMENT.
                                                        //CAPTURE THE DATA OF EACH FILE USING THE CORRESPONDENT FOR LOOP.

                                                        foreach (XmlNode attachment in recordAttachments.ChildNodes)
                                                        {
                                                            switch (attachment.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    // Description, type and the file field are stored as
                                                                    // the element's text; fileField is not decoded or
                                                                    // checked here.
                                                                    recordAttachements.fileDescription = attachment.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    // Any dots are stripped and one leading dot is
                                                                    // added. For example, "pdf" and ".pdf" both become
                                                                    // ".pdf", and "tar.gz" becomes ".targz". An empty
                                                                    // value becomes ".".
                                                                    recordAttachements.fileExtension = "." + attachment.InnerText.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    recordAttachements.fileType = attachment.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recordAttachements.fileField = attachment.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Record-level attachments are added without
                                                // checking any fields. This differs from the
                                                // transaction attachments, which are filtered.
                                                recAttachmentsArray.Add(recordAttachements);

                                                // A new object for each child keeps the list entries
                                                // separate, so each attachment keeps its own fields.
                                                recordAttachements = new RecordAttachmentsObject();
                                            }
                                            //AT THIS LEVEL WE APPEND THE RECORDS ATTACHMENTS TO THE UPLOAD OBJECT.
                                            recAttachments = new RecordAttachmentsObject[recAttachmentsArray.Count];
                                            recAttachmentsArray.CopyTo(recAttachments);
                                            // Clearing after the copy keeps these attachments out
                                            // of the next attachments group, which reuses the same
                                            // list.
                                            recAttachmentsArray.Clear();
                                            // A second recordattachements node in the same record
                                            // replaces this array rather than adding to it.
                                            tm5Object.recAttachments = recAttachments;//ATTACHMENTS ARRAY
                                            break;
                                        #endregion

                                        #region TM2
                                        // Only children named requests are read inside
                                        // tm2requesttoregistrar. tracTotal keeps growing across
                                        // every requests node of the record, and it is added to
                                        // the batch cost once the node's loop ends.
                                        case "tm2requesttoregistrar":
                                            tm2new = new TM2RequestToRegistrarObject();
                                            foreach (XmlNode reqRegnode in node2.ChildNodes)
                                            {
                                                switch (reqRegnode.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // A new transaction is made before the loop and
                                                        // again after each child is added, so no two entries
                                                        // share an instance.
                                                        transactions = new TransactionDetailsObject();
                                                        foreach (XmlNode requestsNodes in reqRegnode.ChildNodes)
                                                        {
                                                            switch (requestsNodes.Name.ToLower())
                                                            {
                                                                // The fields of one details_of_transaction go into
                                                                // the current transactions object. Unknown names are
                                                                // skipped, and a repeated name keeps its last value.
                                                                case "details_of_transaction":
                                                                    //WE NEED TO SEARCH TO THE NEXT LEVEL OF THE OBJECTS STRUCTURE
                                                                    foreach (XmlNode requestsNodesInside in requestsNodes.ChildNodes)
                                                                    {
                                                                        switch (requestsNodesInside.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                transactions.section = requestsNodesInside.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transactions.regulation = requestsNodesInside.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transactions.transactionCode = requestsNodesInside.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                transactions.transDescription = requestsNodesInside.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // Same flag rule as the other TM5 flags: "true" in
                                                                                // any letter case or "1" gives true, anything else
                                                                                // false.
                                                                                if (requestsNodesInside.InnerText.ToLower() == "true" || requestsNodesInside.InnerText == "1")//CHECK FOR BOTH, TRUE AND 1
                                                                                {
                                                                                    transactions.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transactions.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            // Both description and descriptionfordisplay write
                                                                            // to transDescription, so whichever comes later in
                                                                            // the file wins.
                                                                            case "descriptionfordisplay":
                                                                                transactions.transDescription = requestsNodesInside.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                transactions.effectiveDate = requestsNodesInside.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                transactions.estimatedFee = requestsNodesInside.InnerText;
                                                                                // Blank fees are stored as-is but not summed.
                                                                                // Non-blank fees must parse as invariant-culture
                                                                                // numbers such as "12.50"; otherwise Convert throws
                                                                                // and the whole file returns null.
                                                                                if (transactions.estimatedFee.Trim() != "")
                                                                                {
                                                                                    tracTotal = tracTotal + Convert.ToDouble(transactions.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            case "recordattachements":
                                                                                // Transaction attachments reuse the shared
                                                                                // recAttachmentsArray, which every other case leaves
                                                                                // empty after copying, so these entries start from
                                                                                // an empty list.
                                                                                recordAttachements = new RecordAttachmentsObject();
                                                                                foreach (XmlNode recordAttachments in requestsNodesInside.ChildNodes)
                                                                                {
                                                                                    switch (recordAttachments.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment"://THIS ARE THE ATTACHED FILE.IS POSSIBLE TO HAVE MORE THAN ONE ATTACHMENT.
                                                                                            foreach (XmlNode attachment in recordAttachments.ChildNodes)
                                                                                            {
                                                                                                switch (attachment.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recordAttachements.fileDescription = attachment.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        // Here the extension is stored as written, without
                                                                                                        // the leading dot that record-level attachments get.
                                                                                                        // For example, "pdf" stays "pdf".
                                                                                                        recordAttachements.fileExtension = attachment.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recordAttachements.fileType = attachment.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recordAttachements.fileField = attachment.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // An attachment is kept only when none of
                                                                                    // description, type and extension equals an empty
                                                                                    // string. Entries that fail this check are dropped
                                                                                    // without notice.
                                                                                    if (recordAttachements.fileDescription != "" && recordAttachements.fileType != "" && recordAttachements.fileExtension != "")//FIX THIS PROBLEM WITH SOMETIMES XMLS COMES WITHOUT FILENAME.
                                                                                    {
                                                                                        recAttachmentsArray.Add(recordAttachements);
                                                                                    }
                                                                                    recordAttachements = new RecordAttachmentsObject();
                                                                                }
                                                                                //AT THIS LEVEL WE APPEND THE RECORDS ATTACHMENTS OF THE TRANSACTION TO THE UPLOAD OBJECT.
                                                                                recAttachments = new RecordAttachmentsObject[recAttachmentsArray.Count];
                                                                                // The kept attachments are copied into a new array
                                                                                // and the shared list is then cleared for the next
                                                                                // group.
                                                                                recAttachmentsArray.CopyTo(recAttachments);
                                                                                recAttachmentsArray.Clear();
                                                                                // A second recordattachements node inside one
                                                                                // details_of_transaction replaces the first array on
                                                                                // that transaction.
                                                                                transactions.recAttachments = recAttachments;//ATTACHMENTS ARRAY
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // One transaction entry is added for every child of
                                                            // requests, not only for details_of_transaction
                                                            // children.
                                                            transactionArray.Add(transactions);
                                                            // The new object means the next child of requests
                                                            // starts with no fields or attachments set.
                                                            transactions = new TransactionDetailsObject();
                                                        }
                                                        //AT THIS LEVEL WE APPEND THE RECORDS TRANSACTIONS TO THE UPLOAD OBJECT.
                                                        allTransactions = new TransactionDetailsObject[transactionArray.Count];
                                                        transactionArray.CopyTo(allTransactions);
                                                        // Cleared so the next requests node, in this record
                                                        // or a later one, starts with no transactions.
                                                        transactionArray.Clear();
                                                        // If tm2requesttoregistrar holds more than one
                                                        // requests node, the last one's transactions replace
                                                        // the earlier ones on tm2new, while all their fees
                                                        // stay in tracTotal.
                                                        tm2new.transactionDetails = allTransactions;
                                                        break;
                                                }
                                            }
                                            // The record's TM2 fee total is added to the running
                                            // batch cost, which is kept as an invariant-culture
                                            // string. Example: a batch cost of "10" with fees "5"
                                            // and "2.5" gives "17.5". If a record holds more than
                                            // one tm2requesttoregistrar node, the running
                                            // tracTotal is added again each time.
                                            recTotal = double.Parse(batchobj.estimatedBatchCost, System.Globalization.CultureInfo.InvariantCulture) + tracTotal;
                                            // The cost is written back with InvariantCulture so
                                            // that the next double.Parse reads it the same way on
                                            // any machine locale.
                                            batchobj.estimatedBatchCost = recTotal.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                            // The TM2 object is attached after the cost update. A
                                            // later tm2requesttoregistrar in the same record
                                            // replaces it, while its fees are still added to the
                                            // batch cost.
                                            tm5Object.tm2RequestToRegistrar = tm2new;//ADD OUR TM5 OBBJECT TO THE ARRAY TO BE UPLOADED.
                                            break;
                                        #endregion


                                        #region TM6
                                        // TM6 follows the TM2 pattern but reads
                                        // rights_transactions, with lists of current and proposed
                                        // applicants on each transaction and a reason for
                                        // application.
                                        case "tm6rightstransaction":
                                            tm6new = new TM6RightsTransactionObject();
                                            foreach (XmlNode rightsTranNode in node2.ChildNodes)
                                            {
                                                switch (rightsTranNode.Name.ToLower())
                                                {
                                                    case "rights_transactions":
                                                        // Made before the loop and again after each add, so
                                                        // each rights transaction entry is its own object.
                                                        rightsTransactions = new RightsTransactionDetailsObject();
                                                        foreach (XmlNode rightsTransInsideNode in rightsTranNode.ChildNodes)
                                                        {
                                                            switch (rightsTransInsideNode.Name.ToLower())
                                                            {
                                                                // The fields of one details_of_transaction go into
                                                                // rightsTransactions. Unknown names are skipped, and
                                                                // a repeated name keeps its last value.
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode rightInsideNode in rightsTransInsideNode.ChildNodes)
                                                                    {
                                                                        switch (rightInsideNode.Name.ToLower())
                                                                        {
                                                                            case "description":
                                                                                rightsTransactions.transDescription = rightInsideNode.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                rightsTransactions.transactionCode = rightInsideNode.InnerText;
                                                                                break;
                                                                            case "section":
                                                                                rightsTransactions.section = rightInsideNode.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                rightsTransactions.regulation = rightInsideNode.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                rightsTransactions.effectiveDate = rightInsideNode.InnerText;
                                                                                break;
                                                                            case "reasonforapplication":
                                                                                // reasonForApplication is read only for TM6
                                                                                // transactions; the TM2 branch has no case for it.
                                                                                rightsTransactions.reasonForApplication = rightInsideNode.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                rightsTransactions.estimatedFee = rightInsideNode.InnerText;
                                                                                if (rightsTransactions.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // Summed the same way as TM2 fees: blank is skipped,
                                                                                    // and non-numeric text throws and fails the whole
                                                                                    // file.
                                                                                    trroTotal = trroTotal + Convert.ToDouble(rightsTransactions.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            case "current_applicants":
                                                                                // current_applicants becomes an array on the rights
                                                                                // transaction being built; each child adds one
                                                                                // applicant to currentArray.
                                                                                current = new ApplicantObject();
                                                                                foreach (XmlNode currentNode in rightInsideNode.ChildNodes)
                                                                                {
                                                                                    switch (currentNode.Name.ToLower())
                                                                                    {
                                                                                        case "applicant":
                                                                                            foreach (XmlNode applicant in currentNode.ChildNodes)
                                                                                            {
                                                                                                switch (applicant.Name.ToLower())
                                                                                                {
                                                                                                    case "name":
                                                                                                        current.name = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "address":
                                                                                                        current.address = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "countrycode":
                                                                                                        current.countryCode = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "zipcode":
                                                                                                        current.zipCode = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "town":
                                                                                                        current.town = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "phone":
                                                                                                        current.phone = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "fax":
                                                                                                        current.fax = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "email":
                                                                                                        current.email = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "displayowncountry":
                                                                                                        // Same case-sensitive test as for the TM5 applicant
                                                                                                        // flag: only an exact "true" or "1" gives true.
                                                                                                        if (applicant.InnerText == "true" || applicant.InnerText == "1")//CHECK FOR BOTH, TRUE AND 1
                                                                                                        {
                                                                                                            current.displayOwnCountry = true;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            current.displayOwnCountry = false;
                                                                                                        }
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // One current applicant is added for every child of
                                                                                    // current_applicants, whatever its name.
                                                                                    currentArray.Add(current);
                                                                                    current = new ApplicantObject();
                                                                                }
                                                                                //AT THIS LEVEL WE APPEND THE RECORDS CURRENT APPLICANTS TO THE UPLOAD OBJECT. WE USE THIS COLLECTION SINCE CURRENT
                                                                                //AND PROPOSED APPLICANTS ARE NOT CONNECTED TO THE TRANSACTION. IS THE ONLY CASE. THE REST THE SAME THAN IN TM7 OR TM5
                                                                                currentAttach = new ApplicantObject[currentArray.Count];
                                                                                currentArray.CopyTo(currentAttach);
                                                                                currentArray.Clear();
                                                                                rightsTransactions.currentApplicants = currentAttach;
                                                                                break;
                                                                            case "proposed_applicants":
                                                                                current = new ApplicantObject();
                                                                                // Each child of proposed_applicants adds the
                                                                                // proposed object to propsoedArray, with fields
                                                                                // taken from any applicant element inside that
                                                                                // child.
                                                                                foreach (XmlNode currentNode in rightInsideNode.ChildNodes)
                                                                                {
                                                                                    switch (currentNode.Name.ToLower())
                                                                                    {
                                                                                        case "applicant":
                                                                                            foreach (XmlNode applicant in currentNode.ChildNodes)
                                                                                            {
                                                                                                switch (applicant.Name.ToLower())
                                                                                                {
                                                                                                    case "name":
                                                                                                        proposed.name = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "address":
                                                                                                        proposed.address = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "countrycode":
                                                                                                        proposed.countryCode = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "zipcode":
                                                                                                        proposed.zipCode = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "town":
                                                                                                        proposed.town = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "phone":
                                                                                                        proposed.phone = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "fax":
                                                                                                        proposed.fax = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "email":
                                                                                                        proposed.email = applicant.InnerText;
                                                                                                        break;
                                                                                                    case "displayowncountry":
                                                                                                        // Only an exact "true" or "1" gives true, as for
                                                                                                        // current applicants.
                                                                                                        if (applicant.InnerText == "true" || applicant.InnerText == "1")//CHECK FOR BOTH, TRUE AND 1
                                                                                                        {
                                                                                                            proposed.displayOwnCountry = true;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            proposed.displayOwnCountry = false;
                                                                                                        }
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // Proposed applicants are filled through the
                                                                                    // proposed variable. The current variable reset just
                                                                                    // above does not affect this list.
                                                                                    propsoedArray.Add(proposed);
                                                                                    proposed = new ApplicantObject();
                                                                                }
                                                                                //AT THIS LEVEL WE APPEND THE RECORDS PROPOSED APPLICANT TO THE UPLOAD OBJECT. WE USE THIS COLLECTION SINCE CURRENT
                                                                                //AND PROPOSED APPLICANTS ARE NOT CONNECTED TO THE TRANSACTION. IS THE ONLY CASE. THE REST THE SAME THAN IN TM7 OR TM5
                                                                                proposedAttach = new ApplicantObject[propsoedArray.Count];
                                                                                propsoedArray.CopyTo(proposedAttach);
                                                                                propsoedArray.Clear();
                                                                                // A second proposed_applicants node in one
                                                                                // transaction replaces this array rather than adding
                                                                                // to it.
                                                                                rightsTransactions.proposedApplicants = proposedAttach;
                                                                                break;
                                                                            // TM6 attachments use the same field handling as TM2
                                                                            // attachments, including keeping the extension as
                                                                            // written with no dot added.
                                                                            case "recordattachements":
                                                                                recordAttachements = new RecordAttachmentsObject();
                                                                                foreach (XmlNode recordAttachments in rightInsideNode.ChildNodes)
                                                                                {
                                                                                    switch (recordAttachments.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment"://THIS ARE THE ATTACHED FILE.IS POSSIBLE TO HAVE MORE THAN ONE ATTACHMENT.
                                                                                            foreach (XmlNode attachment in recordAttachments.ChildNodes)
                                                                                            {
                                                                                                switch (attachment.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recordAttachements.fileDescription = attachment.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recordAttachements.fileExtension = attachment.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recordAttachements.fileType = attachment.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recordAttachements.fileField = attachment.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // Same filter as for TM2 attachments: an entry is
                                                                                    // kept only when none of description, type and
                                                                                    // extension equals an empty string.
                                                                                    if (recordAttachements.fileDescription != "" && recordAttachements.fileType != "" && recordAttachements.fileExtension != "")//FIX THIS PROBLEM WITH SOMETIMES XMLS COMES WITHOUT FILENAME.
                                                                                    {
                                                                                        recAttachmentsArray.Add(recordAttachements);
                                                                                    }
                                                                                    recordAttachements = new RecordAttachmentsObject();
                                                                                }
                                                                                //AT THIS LEVEL WE APPEND THE RECORDS ATTACHMENTS OF THE TRANSACTION TO THE UPLOAD OBJECT.
                                                                                recAttachments = new RecordAttachmentsObject[recAttachmentsArray.Count];
                                                                                recAttachmentsArray.CopyTo(recAttachments);
                                                                                recAttachmentsArray.Clear();
                                                                                // A second recordattachements node in one
                                                                                // details_of_transaction replaces this array.
                                                                                rightsTransactions.recAttachments = recAttachments;//ATTACHMENTS ARRAY
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // One rights transaction entry is added for every
                                                            // child of rights_transactions.
                                                            rightsTransactionArray.Add(rightsTransactions);
                                                            // A new object so the next rights transaction never
                                                            // shares applicants or attachments with this one.
                                                            rightsTransactions = new RightsTransactionDetailsObject();
                                                        }
                                                        //AT THIS LEVEL WE APPEND THE RECORDS TRANSACTIONS TO THE UPLOAD OBJECT.
                                                        allRightsTransactions = new RightsTransactionDetailsObject[rightsTransactionArray.Count];
                                                        rightsTransactionArray.CopyTo(allRightsTransactions);
                                                        rightsTransactionArray.Clear();
                                                        // A second rights_transactions node in the same
                                                        // tm6rightstransaction replaces this array, while
                                                        // its fees stay in trroTotal.
                                                        tm6new.rightsTransactionDetails = allRightsTransactions;
                                                        break;
                                                }
                                            }
                                            // Same accumulation as for TM2, using the record's TM6
                                            // fee total. Example: a running cost of "17.5" plus
                                            // TM6 fees of "3" gives "20.5".
                                            recTotal = double.Parse(batchobj.estimatedBatchCost, System.Globalization.CultureInfo.InvariantCulture) + trroTotal;
                                            // Written back with InvariantCulture, as in the TM2
                                            // branch, so the next Parse of this string gives the
                                            // same number on any locale.
                                            batchobj.estimatedBatchCost = recTotal.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                            // A later tm6rightstransaction in the same record
                                            // replaces this object, while its fees are still added
                                            // to the batch cost.
                                            tm5Object.tm6RightsTransaction = tm6new;//ADD OUR TM6 OBBJECT TO THE ARRAY TO BE UPLOADED.
                                            break;
                                        #endregion
                                    }

                                }
                                // Every tm5renewrestore element becomes an upload record, even
                                // when none of its children matched.
                                filearraylist.Add(tm5Object); //SINCE WE USE THE GENERIC TM5 OBJECT FOR UPLOADING 7, TMA AND THE RENEW TYPOLOGY, SAME ARRAY USED.
                                // A new object is created so the next record never shares
                                // references with the one just added.
                                tm5Object = new TM5RestoreRenewObject();//PROYECT: COMMON CLASSES -> ONE VIEW FOR MULTIPLE APPLICANTS
                            }
                            #endregion
                        }
                        //ADD THE ARRAY OF RECORDS TO THE UPLOAD OBJECT BEFORE RETURN THE OBJECT.
                        tm5Objects = new TM5RestoreRenewObject[filearraylist.Count];
                        // A root with no tm5renewrestore children gives a zero-length record
                        // array, not null.
                        filearraylist.CopyTo(tm5Objects);
                        filearraylist.Clear();

                        // Records are attached here. Batch details are attached separately, and
                        // only when a batchdetails node was present.
                        paymentObj.tm5ArrayObj = tm5Objects;
                        // uploadArrays is set only here, so a document whose root has another name
                        // returns null without an error being logged.
                        uploadArrays = paymentObj;
                    }


                }
            }

            catch (Exception ex)
            {
                // The error is logged locally first, so it is recorded even when the server call
                // below fails.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Any exception throws away everything read so far; the caller gets null even when
                // most records were already built.
                uploadArrays = null;
                // The server report sits in its own try block, so a failure to build the client or
                // to reach the service never leaves this method.
                try
                {

                    // A new service client is created for each report and used for this single
                    // call.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient obj = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This sets the protocol for the whole process, not just this client, and it
                    // is set before the call so the connection uses TLS 1.2.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // Sends the error with its type, message and stack trace to the server, tagged
                    // with the client version and method name.
                    obj.AddErrorLog(GlobalVariables.userAccount,
                     GlobalVariables.userAccountPWD,
                     "",
                    "Error catched in the specific method." + ex.GetType().ToString() + " - " +ex.Message + " - " + ex.StackTrace,
                    "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                    GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception e)
                {
                    //THIS TRY-CATCH PREVENT TO SHOW ANOTHER ERROR MESSASGE IS THE WEB SERVICES IS DOWN.
                    //THE FIRST ERROR MESSASGE IS THE IMPORTANT FOR THE USER
                }
            }
            finally
            {
                //be sure to close the file in case on any exception 
                xmltetr.Close();
            }

            // Returns the filled object, or null for a wrong root or any error; callers must test
            // for null.
            return uploadArrays;
        }

        /// <summary>
        /// Checks a TMA batch file and returns the problems found, joined into errorMessage. Each
        /// check appends its own message, so several problems are reported together. Any exception
        /// replaces the collected messages with the exception text.
        /// </summary>
        private xmlValidationObject DetailedTMAValidation(string infile, string userPKID)
        {
            // The validation object is returned in every case, and each failed check appends its
            // own line to errorMessage.
            xmlValidationObject xmlValidation = new xmlValidationObject();
            // Every step, service calls included, sits in this try block, and the catch turns any
            // exception into one message.
            try
            {

                // The journal service client is built before the file is read. If its construction
                // throws, the catch keeps only that exception's message.
                TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoapClient objBatch = new TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoapClient();
                // Sets TLS 1.2 for the whole process before the service call below.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                // Reading the file also runs the public lookup for each record child inside
                // GetTMAObjectArray, so validation depends on that lookup as well as on the file.
                TMAObjectArray uploadArrays = GetTMAObjectArray(infile);
                // When GetTMAObjectArray returns null or has no batch details, this access throws,
                // and only the exception message is returned.
                if (uploadArrays.batchObj.batchNumber == "")
                {
                    // Each message ends with "\n\r", so messages appear one per line when shown
                    // together.
                    xmlValidation.errorMessage = xmlValidation.errorMessage + "Batch number cannot empty.\n\r";
                }
                // The batch number and file name are checked against the journal service for this
                // user.
                TorteVik.EJournalApplicationWS.operationResponseEJO myBatch = objBatch.CheckBatchExistence(uploadArrays.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "2", GlobalVariables.servKey);
                // The batch counts as already submitted only when the service reports no error and
                // returns something other than "0". If the service reports an error, no duplicate
                // message is added.
                if (myBatch.noError)
                {
                    // A value of "0" from the service means no earlier batch matched this number
                    // and file name for this user.
                    if (myBatch.stringValue != "0")
                    {
                        xmlValidation.errorMessage = xmlValidation.errorMessage + "Batch number already submitted.\n\r";
                    }
                }
                // Empty, "0" and null all count as a zero record count. Other values are not
                // checked here to be numbers.
                if ((uploadArrays.batchObj.recordCount == "") || (uploadArrays.batchObj.recordCount == "0") || uploadArrays.batchObj.recordCount == null)
                {
                    // Only the exact strings are matched, so values such as "00" or "0 " pass this
                    // check.
                    xmlValidation.errorMessage = xmlValidation.errorMessage + "Record count in the batch cannot be zero.\n\r";
                }
            }
            catch (Exception ex)
            {
                // The exception message replaces any messages already collected, so findings from
                // earlier checks are lost when a later step throws.
                xmlValidation.errorMessage = ex.Message;
            }
            // Callers read errorMessage; when no check appended a message, every check passed.
            return xmlValidation;
        }

        /// <summary>
        /// Reads one advertisement batch file into a TMAObjectArray. Only the application number
        /// comes from the file. The class, goods and services, denomination, device, drawing and
        /// endorsement are filled from the public trademark lookup. Returns null on any error, or
        /// when the root is not tmadvertisement_batch.
        /// </summary>
        private TMAObjectArray GetTMAObjectArray(string infile)
        {
            // Stays null unless the root element named tmadvertisement_batch is found, and is set
            // back to null in the catch block.
            TMAObjectArray uploadArrays = null;

            // Collects the batch details and the advertisement records, and is returned only
            // through uploadArrays.
            TMAObjectArray paymentObj = new TMAObjectArray();
            // Replaced at the start and end of each tmadvertisement element, so each record begins
            // empty.
            TMAObject tmaObject = new TMAObject();//WE USE THIS OBJECT TO COMMUNICATE WITH WEB SERVICES. TOTALLY INDEPENDENT FROM CLASSES USED TO READ XMLS FROM DESKTOP CLIENT
            DrawingObject drawingObject = new DrawingObject();
            AssociationsObject associationsObject = new AssociationsObject();
            ApplicantObject addressForServices = new ApplicantObject();
            ApplicantObject applicantObj = new ApplicantObject();
            PriorityObject priorityObj = new PriorityObject();
            IPClassObject ipClassOb = new IPClassObject();


            string batchFileName = Path.GetFileNameWithoutExtension(infile);
            BatchObject batchobj = new BatchObject();//WE USE THIS OBJECT TO COMMUNICATE WITH WEB SERVICES. TOTALLY INDEPENDENT FROM CLASSES USED TO READ XMLS FROM DESKTOP CLIENT
            TMAObject[] tmaObjects;
            ApplicantObject[] allApplicants;
            PriorityObject[] allBasePriorities;
            AssociationsObject[] allAssociations;
            // Records are added in file order and copied into tmaObjects after every child of the
            // root has been read.
            System.Collections.ArrayList filearraylist = new System.Collections.ArrayList();//BATCH OBJECT ARRAY WITH THE RECORD TO BE UPLOADED
            System.Collections.ArrayList priorityArray = new System.Collections.ArrayList();
            System.Collections.ArrayList associationsArray = new System.Collections.ArrayList();
            System.Collections.ArrayList ipClassArray = new System.Collections.ArrayList();
            System.Collections.ArrayList applicantArray = new System.Collections.ArrayList();

            System.Collections.ArrayList recAttachmentsArray = new System.Collections.ArrayList();

            XmlDocument xmldoc = new XmlDocument();
            XmlTextReader xmltetr = null;
            try
            {


                // Opened, configured and loaded the same way as in GetTM5ObjectArray: whitespace
                // nodes are dropped, and with no resolver no external DTD or entity is fetched.
                xmltetr = new XmlTextReader(infile);
                xmltetr.WhitespaceHandling = WhitespaceHandling.None;
                xmltetr.XmlResolver = null;
                // Malformed XML throws here; the catch logs it and the method returns null.
                xmldoc.Load(xmltetr);
                batchobj = new BatchObject();
                // Only the element named tmadvertisement_batch among the document's children is
                // read; anything else at this level is skipped.
                XmlNodeList firstlevelnodes = xmldoc.ChildNodes;
                foreach (XmlNode node in firstlevelnodes)
                {
                    if (node.Name.ToLower() == "tmadvertisement_batch")
                    {
                        XmlNodeList secondlevelnodes = node.ChildNodes;
                        foreach (XmlNode node1 in secondlevelnodes)
                        {

                            #region BATCH NODES
                            // Batch details are read the same way as for TM5 batches, except that
                            // the estimated cost from the file is not kept.
                            if (node1.Name.ToLower() == "batchdetails")//ADD THE BATCH DETAILS TO THE BATCH OBJECT.
                            {
                                foreach (XmlNode batchnode in node1)
                                {
                                    switch (batchnode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // The batch number is stored as text;
                                            // DetailedTMAValidation adds an error message when it
                                            // equals an empty string.
                                            batchobj.batchNumber = batchnode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchobj.uniqueCode = batchnode.InnerText;
                                            break;
                                        case "useraccount":
                                            batchobj.userAccount = batchnode.InnerText;
                                            break;
                                        case "recordcount":
                                            // The record count is stored as text;
                                            // DetailedTMAValidation rejects empty, null or "0" but
                                            // never compares it with the number of records read.
                                            batchobj.recordCount = batchnode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // Whatever value the file holds, the cost for this
                                            // batch is always set to "0".
                                            batchobj.estimatedBatchCost = "0";//NO ESTIMATED FEES FOR THIS TYPOLOGY SINCE IT IS THE SOAP THE ONE CALCULATE THIS VALUE.
                                            break;
                                        case "paymentmethod":
                                            batchobj.paymentMethod = batchnode.InnerText;
                                            break;
                                        case "creationdate":
                                            batchobj.creationDate = batchnode.InnerText;
                                            break;
                                    }
                                }
                                // Attached as soon as the details are read; DetailedTMAValidation
                                // later reads batchNumber and recordCount from this object.
                                paymentObj.batchObj = batchobj;
                            }
                            #endregion

                            #region RECORDS NODES
                            else if (node1.Name.ToLower() == "tmadvertisement")//DETECT THE START OF ONE RECORD
                            {

                                //AS THIS LEVEL BELONGS TO THE RECORD. INITIALIZE THE TMA OBJECT THAT WE USE TO COMMUNICATE THE DESKTOP CLIENT WITH THE SQL SERVER.
                                // THIS OBJECT WILL BE ADDED TO AN ARRAY OF OBJECTS THAT WILL BE UPLOADED TO SQL SERVER AS THE UPLOAD INFORMATION
                                tmaObject = new TMAObject();
                                // The lookup below runs once for every child of the record, not
                                // once per record. It uses whatever applicationNumber has been
                                // read so far.
                                foreach (XmlNode node2 in node1)
                                {
                                    // Only applicationnumber is read from the record's children.
                                    // Any other child name is ignored by the switch but still
                                    // triggers the lookup below.
                                    switch (node2.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            // Stored as written; this string is the key passed to
                                            // the public lookup.
                                            tmaObject.applicationNumber = node2.InnerText;
                                            break;
                                    }


                                    // Each child of the record calls the lookup with the current
                                    // applicationNumber. Before the applicationnumber child is
                                    // reached, it passes whatever the new TMAObject holds. For
                                    // example, children applicationnumber then comments give two
                                    // lookups, both with the number just read. Because a null
                                    // result changes nothing, the fields come from the last lookup
                                    // that returned an object.
                                    TorteVik.EJournalApplicationWS.PublicTradeMarkObject publicTMAObject = cm.getPublicTMAtObject(tmaObject.applicationNumber);

                                    // When the lookup returns null, the record keeps only its
                                    // application number.
                                    if (publicTMAObject != null)
                                    {


                                        // The class number and the goods and services come from
                                        // the lookup, not from the file.
                                        tmaObject.internationalClassificationNumber = publicTMAObject.tmClass;
                                        tmaObject.goodsAndServices = publicTMAObject.goodsAndServices;


                                        tmaObject.denomination = publicTMAObject.denomination;
                                        // displayDevice is copied whatever its value, and it also
                                        // decides below whether the drawing is copied.
                                        tmaObject.displayDevice = publicTMAObject.displayDevice;
                                        // The drawing is copied only when the public record shows
                                        // a device.
                                        if (publicTMAObject.displayDevice)
                                        {
                                            // The drawing is built from the lookup's extension and
                                            // imageDataArray rather than decoded from base64 text,
                                            // unlike the TM5 reader, which fills imageData.
                                            DrawingObject drawingObject1 = new DrawingObject();
                                            drawingObject1.extenstion = publicTMAObject.drawing.extenstion;
                                            drawingObject1.imageDataArray = publicTMAObject.drawing.imageDataArray;
                                            tmaObject.drawing = drawingObject1;
                                        }
                                        // The endorsement also comes from the lookup, never from
                                        // the file.
                                        tmaObject.endorsement = publicTMAObject.endorsement;
                                        AssociationsObject associationsObject1 = new AssociationsObject();
                                    }


                                }
                                // A record is added for every tmadvertisement element, whether or
                                // not the lookup found it.
                                filearraylist.Add(tmaObject);
                                // A new object so the next record never shares fields with this
                                // one.
                                tmaObject = new TMAObject();
                            }
                            #endregion
                        }
                        //ADD THE ARRAY OF RECORDS TO THE UPLOAD OBJECT BEFORE RETURN THE OBJECT.
                        tmaObjects = new TMAObject[filearraylist.Count];
                        // A root with no tmadvertisement children gives a zero-length record
                        // array, not null.
                        filearraylist.CopyTo(tmaObjects);
                        filearraylist.Clear();

                        // Records are attached here; batchObj is attached only if a batchdetails
                        // node was read.
                        paymentObj.tmaArrayObj = tmaObjects;
                        // uploadArrays is set only here, so a root with another name returns null
                        // without a log entry.
                        uploadArrays = paymentObj;
                    }


                }
            }

            catch (Exception ex)
            {
                // Same error handling as in GetTM5ObjectArray: a local log first, then a
                // best-effort report to the server. The caller then receives null.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Partial results are thrown away and the caller receives null.
                uploadArrays = null;
                // The report is wrapped in its own try block, so a service failure does not raise
                // a second error for the user.
                try
                {

                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient obj = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Sets TLS 1.2 for the whole process before the report call.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    obj.AddErrorLog(GlobalVariables.userAccount,
                     GlobalVariables.userAccountPWD,
                     "",
                    "Error catched in the specific method." + ex.GetType().ToString() + " - " +ex.Message + " - " + ex.StackTrace,
                    "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                    GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception e)
                {
                    //THIS TRY-CATCH PREVENT TO SHOW ANOTHER ERROR MESSASGE IS THE WEB SERVICES IS DOWN.
                    //THE FIRST ERROR MESSASGE IS THE IMPORTANT FOR THE USER
                }
            }
            finally
            {
                //be sure to close the file in case on any exception 
                xmltetr.Close();
            }

            // Returns the filled object, or null for a wrong root or any error; callers must test
            // for null before use.
            return uploadArrays;
        }
        #endregion
    }
}

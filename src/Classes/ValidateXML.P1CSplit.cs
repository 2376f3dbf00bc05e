/*
 * Reads a P1C batch XML file into memory and walks it once, turning each p1newcomplete record into
 * a P1CompleteObject and passing it to CreateP1CXMLFile along with the folder created for the
 * batch. The batchdetails element supplies one BatchObject that every later record shares, and its
 * estimatedBatchCost field is rewritten with each record's own cost before that record is written.
 * A running total of all record costs is then handed to UpdateXMLBatchCostCount for the original
 * file name. Working lists are reused across sections and records, so each one is copied into a
 * new array and cleared after use. A failure at any point is logged locally and to the server, and
 * its message becomes the return value.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Media;
using System.Net;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using TorteVik.CUBAApplicationWS;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Splits a P1C batch file into one file per p1newcomplete record and returns an empty
        /// string on success or the exception message on failure. Each record file carries the
        /// batch details, with the estimated cost set to that record's own cost. The batch file is
        /// then updated with the summed cost of all records written.
        /// </summary>
        private string SplitP1CBatch(string infile)
        {
            // Only the catch block assigns this, and nothing on the normal path changes it. A
            // record that lacks elements still produces a file and leaves this empty.
            string error = "";
            // Holds the folder returned by CreateNewValidationFolder for the current batchdetails
            // element. Until a batchdetails element has been read it stays empty, and that empty
            // path is what CreateP1CXMLFile receives for any record placed before it. A second
            // batchdetails element switches all later records to a new folder.
            string sFileBatchDir = "";

            // Declared outside the loops so the check after the loop can see it. A new instance
            // replaces it for every p1newcomplete element, so the object handed to
            // CreateP1CXMLFile only ever describes one record.
            P1CompleteObject p1CompleteObject = new P1CompleteObject();
            BatchObject batchObject = new BatchObject();

            // Records are read from this in-memory tree through ChildNodes rather than streamed,
            // so the whole batch is held in memory for the duration of the split.
            XmlDocument sourceDoc = new XmlDocument();
            // Declared outside the try so the finally block can reach it after either outcome.
            XmlTextReader reader = null;
            // Each of these working objects is replaced with a new instance at the start of the
            // section that fills it. The instances created here are therefore never stored in a
            // record.
            DrawingObject drawingObject = new DrawingObject();
            ApplicantObject applicantObject = new ApplicantObject();
            ApplicantObject addressForServiceObject = new ApplicantObject();
            PriorityObject priorityObject = new PriorityObject();
            RecordAttachmentsObject recordAttachmentsObject = new RecordAttachmentsObject();
            P2RegisterObject p2RegisterObject = new P2RegisterObject();
            P4RequestToRegistrarObject p4RequestToRegistrarObject = new P4RequestToRegistrarObject();
            P8PublicationObject p8PublicationObject = new P8PublicationObject();
            TransactionDetailsObject transactionDetailsObject = new TransactionDetailsObject();
            IPCNumberObject ipcNumberObject = new IPCNumberObject();

            string sFileName = Path.GetFileNameWithoutExtension(infile);
            // Holds the current batch details and, while a record is processed, that record's
            // cost. CreateP1CXMLFile receives this same instance for every record, so once the
            // loop ends its estimatedBatchCost holds the cost of the last record processed.
            BatchObject batchObjectTemp = new BatchObject();
            // These typed arrays receive a copy of a list's contents just before the list is
            // cleared. A new array is allocated each time, so an array already stored on a record
            // is not changed when the list is reused later.
            ApplicantObject[] bufferAppObject;
            PriorityObject[] bufferPriorityObject;
            RecordAttachmentsObject[] bufferRecordObject;
            TransactionDetailsObject[] bufferTransactionDetaislObject;
            IPCNumberObject[] bufferBFipcNumberObject;
            // arrObjects2 collects applicants, substituted applicants, assignees and inventors;
            // arrObjects3 collects priorities; arrObjects4 collects attachments at every level;
            // arrObjects6 collects transactions; arrObjects9 collects IPC numbers. Each is filled,
            // copied and cleared within one section, so it is empty whenever a section begins.
            ArrayList arrObjects = new ArrayList();
            ArrayList arrObjects2 = new ArrayList();
            ArrayList arrObjects3 = new ArrayList();
            ArrayList arrObjects4 = new ArrayList();
            ArrayList arrObjects5 = new ArrayList();
            ArrayList arrObjects6 = new ArrayList();
            ArrayList arrObjects7 = new ArrayList();
            ArrayList arrObjects8 = new ArrayList();
            ArrayList arrObjects9 = new ArrayList();

            // Everything from opening the file to the final cost update runs inside this one try.
            // An exception from loading, parsing a fee, decoding an image or writing a record
            // stops processing at that point. Later records are then not written, and the batch
            // cost update is skipped.
            try
            {
                // A missing or unreadable file fails either while the reader is created or while
                // the document loads. In both cases the message reaches the catch block and is
                // returned.
                reader = new XmlTextReader(infile);
                // Dropping whitespace nodes means the child loops below see only elements,
                // comments and text. This matters because several of those loops add one object
                // per child node.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities in the uploaded file are not
                // fetched while loading.
                reader.XmlResolver = null;
                // Load pulls the entire file through the reader before anything else runs.
                // Malformed XML therefore throws here, before any folder is created or any record
                // file is written.
                sourceDoc.Load(reader);

                // get batch details
                batchObjectTemp = new BatchObject();
                // This is the zero-based position of the next record within the batch. It is
                // passed to CreateP1CXMLFile and advanced only after a record file is written.
                int rangeStart = 0;
                // This is the running total of the costs of every record written. It becomes the
                // batch cost stored by UpdateXMLBatchCostCount.
                double batchEstimationCost = 0;

                //There is only a ROOT NODE
                foreach (XmlNode oNode in sourceDoc.ChildNodes)
                {
                    // Element names are compared in lower case, so tag casing in the upload does
                    // not matter.
                    if (oNode.Name.ToLower() == "p1complete_batch")
                    {
                        // Children of the root are handled in document order. Only batchdetails
                        // and p1newcomplete are acted on, and any other element, comment or text
                        // child is skipped. The folder and batch number come from batchdetails, so
                        // that element needs to appear before the records that rely on it.
                        foreach (XmlNode oTempNode in oNode.ChildNodes)
                        {
                            // The folder for the batch is created only after every child of
                            // batchdetails has been read, from P1C followed by the batch number
                            // found in them. Each further batchdetails element creates another
                            // folder.
                            if (oTempNode.Name.ToLower() == "batchdetails")
                            {
                                // A batchdetails element replaces the batch object. Records that
                                // follow it then use these details.
                                batchObjectTemp = new BatchObject();
                                // Children not named in the switch are ignored. If a child name
                                // repeats, the last one wins, because each case overwrites its
                                // field.
                                foreach (XmlNode oTempNode2 in oTempNode)
                                {
                                    switch (oTempNode2.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // The batch number is used in three places: in the
                                            // folder name, as the batch number argument for every
                                            // record file, and in the final cost update for the
                                            // source file.
                                            batchObjectTemp.batchNumber = oTempNode2.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObjectTemp.uniqueCode = oTempNode2.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObjectTemp.userAccount = oTempNode2.InnerText;
                                            break;
                                        case "recordcount":
                                            // Stored without parsing, so a non-numeric value does
                                            // not stop the split at this point.
                                            batchObjectTemp.recordCount = oTempNode2.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The value comes from the validator with fixed
                                            // arguments, not from the node text. It is overwritten
                                            // for each record further down.
                                            batchObjectTemp.estimatedBatchCost =
                                                cm.GetBatchCostNodeValue("P1C", "", 1).ToString();
                                            break;
                                        case "paymentmethod":
                                            // Payment method and creation date are copied as raw
                                            // text with no format checks.
                                            batchObjectTemp.paymentMethod = oTempNode2.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObjectTemp.creationDate = oTempNode2.InnerText;
                                            break;
                                    }
                                }

                                //Create Folder for Splitted Batch				
                                sFileBatchDir = CreateNewValidationFolder("P1C" + batchObjectTemp.batchNumber);
                            }
                            else if (oTempNode.Name.ToLower() == "p1newcomplete")
                            {
                                // Each record starts from a fresh object, so fields missing from
                                // this record are not carried over from the previous one.
                                p1CompleteObject = new P1CompleteObject();

                                //Batch Cost processing
                                double recordCostCahlc = 0;
                                // This is the sum of the estimated fees of every transaction in
                                // this record's p4requesttoregistrar. It is reset for each record.
                                double utilityCost = 0;

                                // After every child, including unrecognised ones, the batch
                                // object's estimatedBatchCost is overwritten with the base cost
                                // plus the utility cost so far, so when the loop ends it holds the
                                // full record cost. For example, if the base cost were 100 and the
                                // fees were 150 and 75.5, the stored text would be "325.5". If the
                                // record has no children the loop body never runs, and the cost
                                // left by the previous record or by batchdetails stays in place.
                                foreach (XmlNode oItemNode in oTempNode)
                                {
                                    // Element names that match no case are ignored, but they still
                                    // trigger the cost update that follows the switch.
                                    switch (oItemNode.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // The base cost for the record is set only when
                                            // uniquereference is reached. A record without that
                                            // element keeps a base cost of 0, and only its
                                            // transaction fees are counted. The cost is parsed
                                            // with the invariant culture so the decimal point does
                                            // not depend on the machine's regional settings.
                                            recordCostCahlc =  double.Parse(cm.GetBatchCostNodeValue("P1C", "", 1).ToString(), CultureInfo.InvariantCulture);
                                            // A second uniquereference element overwrites the
                                            // reference and sets the base cost again from the same
                                            // call. The base is assigned rather than added, so it
                                            // is not counted twice.
                                            p1CompleteObject.uniqueReference = oItemNode.InnerText;
                                            break;
                                        case "title":
                                            p1CompleteObject.patentTitle = oItemNode.InnerText;
                                            break;
                                        case "applicants":
                                            // A fresh object is needed before the first child is
                                            // read. After that, the loop creates the next one
                                            // after each add.
                                            applicantObject = new ApplicantObject();
                                            // Each direct child of applicants becomes one array
                                            // entry, in the order the children appear.
                                            foreach (XmlNode oAppNode in oItemNode.ChildNodes)
                                            {
                                                switch (oAppNode.Name.ToLower())
                                                {
                                                    // Only applicant children have their fields read.
                                                    // Within one applicant a repeated field keeps its
                                                    // last value, and unknown field names are ignored.
                                                    case "applicant":
                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantObject.name = oAppNode2.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantObject.address = oAppNode2.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantObject.countryCode = oAppNode2.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantObject.zipCode = oAppNode2.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantObject.town = oAppNode2.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantObject.phone = oAppNode2.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantObject.fax = oAppNode2.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantObject.email = oAppNode2.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact text "true" or "1" sets the flag.
                                                                    // Any other text, including "True" or text with
                                                                    // spaces around it, gives false. The same rule
                                                                    // applies to the other lodged and display flags
                                                                    // below.
                                                                    if (oAppNode2.InnerText == "true" || oAppNode2.InnerText == "1")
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

                                                // One entry is added for every child node of
                                                // applicants, not only for applicant elements. Any
                                                // other child adds an empty ApplicantObject.
                                                arrObjects2.Add(applicantObject);
                                                // Creating a new instance after every add keeps the
                                                // list entries separate. Without it, every entry
                                                // would be the same object, and all of them would
                                                // show the values of the last applicant read.
                                                applicantObject = new ApplicantObject();
                                            }
                                            // The array is sized to the exact list count. An
                                            // applicants element with no children gives a
                                            // zero-length array rather than null.
                                            bufferAppObject = new ApplicantObject[arrObjects2.Count];
                                            // CopyTo places the same objects in the array rather
                                            // than duplicates, which is why clearing the list
                                            // afterwards does not empty the array.
                                            arrObjects2.CopyTo(bufferAppObject);
                                            // The list is cleared after copying because the same
                                            // list is reused for applicants, substituted
                                            // applicants, assignees and inventors. Without the
                                            // clear, each array would include the entries of the
                                            // previous one.
                                            arrObjects2.Clear();
                                            // A second applicants element in the same record
                                            // replaces this array rather than adding to it.
                                            p1CompleteObject.applicant = bufferAppObject;

                                            break;
                                        case "addressforservice":

                                            // The address for service is a single object rather
                                            // than an array. A later addressforservice element in
                                            // the same record replaces it.
                                            addressForServiceObject = new ApplicantObject();

                                            // Fields are read from direct children here, with no
                                            // wrapper element. There is no displayowncountry case,
                                            // so that flag is never set on the address for
                                            // service.
                                            foreach (XmlNode oAppNode in oItemNode.ChildNodes)
                                            {
                                                switch (oAppNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        addressForServiceObject.name = oAppNode.InnerText;
                                                        break;
                                                    case "address":
                                                        addressForServiceObject.address = oAppNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        addressForServiceObject.countryCode = oAppNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        addressForServiceObject.zipCode = oAppNode.InnerText;
                                                        break;
                                                    case "town":
                                                        addressForServiceObject.town = oAppNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        addressForServiceObject.phone = oAppNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        addressForServiceObject.fax = oAppNode.InnerText;
                                                        break;
                                                    case "email":
                                                        addressForServiceObject.email = oAppNode.InnerText;
                                                        break;
                                                }
                                            }

                                            // Assigned after the loop, so an addressforservice
                                            // element with no matching children still sets an
                                            // empty object on the record.
                                            p1CompleteObject.addressForService = addressForServiceObject;

                                            break;
                                        // Text that is present but empty or unexpected gives
                                        // false. An absent element leaves whatever value the new
                                        // P1CompleteObject starts with, since no case runs for it.
                                        case "p2registerlodged":
                                            if (oItemNode.InnerText == "true" || oItemNode.InnerText == "1")
                                            {
                                                p1CompleteObject.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                p1CompleteObject.p2RegisterLodged = false;
                                            }
                                            break;
                                        case "p3declarationlodged":
                                            if (oItemNode.InnerText == "true" || oItemNode.InnerText == "1")
                                            {
                                                p1CompleteObject.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                p1CompleteObject.p3DeclarationLodged = false;
                                            }
                                            break;
                                        case "p4requesttoregistrarlodged":
                                            if (oItemNode.InnerText == "true" || oItemNode.InnerText == "1")
                                            {
                                                p1CompleteObject.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                p1CompleteObject.p4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "p7specificationlodged":
                                            if (oItemNode.InnerText == "true" || oItemNode.InnerText == "1")
                                            {
                                                p1CompleteObject.p7SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                p1CompleteObject.p7SpecificationLodged = false;
                                            }
                                            break;
                                        case "p8publicationlodged":
                                            if (oItemNode.InnerText == "true" || oItemNode.InnerText == "1")
                                            {
                                                p1CompleteObject.p8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                p1CompleteObject.p8PublicationLodged = false;
                                            }
                                            break;
                                        case "p26statementlodged":
                                            if (oItemNode.InnerText == "true" || oItemNode.InnerText == "1")
                                            {
                                                p1CompleteObject.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                p1CompleteObject.p26StatementLodged = false;
                                            }
                                            break;
                                        // Page counts are stored as raw text and are not parsed
                                        // here.
                                        case "specificationpages":
                                            p1CompleteObject.specificationPages = oItemNode.InnerText;
                                            break;
                                        case "drawingpages":
                                            p1CompleteObject.drawingPages = oItemNode.InnerText;
                                            break;
                                        // Record-level attachments are read here. Attachments
                                        // inside a transaction and inside p8publication are read
                                        // by separate cases that use the same element layout.
                                        case "recordattachements":
                                            recordAttachmentsObject = new RecordAttachmentsObject();
                                            foreach (XmlNode oAppNode in oItemNode.ChildNodes)
                                            {
                                                switch (oAppNode.Name.ToLower())
                                                {
                                                    // Only recordattachment children supply fields. The
                                                    // content in filefield is stored as text exactly as
                                                    // given, whereas drawing content in p8publication is
                                                    // decoded into an image as it is read.
                                                    case "recordattachment":
                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recordAttachmentsObject.fileDescription = oAppNode2.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recordAttachmentsObject.fileExtension = oAppNode2.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recordAttachmentsObject.fileType = oAppNode2.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recordAttachmentsObject.fileField = oAppNode2.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // As with applicants, every child node of
                                                // recordattachements adds an entry, so a
                                                // non-attachment child gives an empty attachment.
                                                arrObjects4.Add(recordAttachmentsObject);
                                                // As with applicants, a new instance after each add
                                                // keeps each list entry distinct.
                                                recordAttachmentsObject = new RecordAttachmentsObject();
                                            }
                                            // A recordattachements element with no children gives
                                            // a zero-length array.
                                            bufferRecordObject = new RecordAttachmentsObject[arrObjects4.Count];
                                            arrObjects4.CopyTo(bufferRecordObject);
                                            // arrObjects4 is shared by the attachment lists of the
                                            // record, of each transaction and of the publication.
                                            // It must be empty before each use.
                                            arrObjects4.Clear();

                                            // A later recordattachements element at the record
                                            // level replaces this array.
                                            p1CompleteObject.recAttachments = bufferRecordObject;
                                            break;
                                        case "p2register":
                                            // A new P2RegisterObject is created for each
                                            // p2register element, so when a record has two such
                                            // elements only the second is kept.
                                            p2RegisterObject = new P2RegisterObject();

                                            // Direct children of p2register are matched by name,
                                            // and unknown names are ignored.
                                            foreach (XmlNode oAppNode in oItemNode.ChildNodes)
                                            {
                                                switch (oAppNode.Name.ToLower())
                                                {
                                                    case "provisionalapplicationnumber":
                                                        // The provisional application number and lodging
                                                        // date are stored as text with no format check.
                                                        p2RegisterObject.provApplicationNumber = oAppNode.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        p2RegisterObject.provisionalLodgingDate = oAppNode.InnerText;
                                                        break;
                                                    case "ipc":
                                                        // The IPC object is created before the loop and
                                                        // again after each add, so entries never share an
                                                        // instance.
                                                        ipcNumberObject = new IPCNumberObject();

                                                        foreach (XmlNode ipcNode in oAppNode.ChildNodes)
                                                        {
                                                            switch (ipcNode.Name.ToLower())
                                                            {
                                                                // Only internationalclassificationnumber children
                                                                // are read, and only their section, class and
                                                                // subclass children are used.
                                                                case "internationalclassificationnumber":
                                                                    foreach (XmlNode ipcNode2 in ipcNode.ChildNodes)
                                                                    {
                                                                        switch (ipcNode2.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                ipcNumberObject.section = ipcNode2.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                ipcNumberObject.ipcClass = ipcNode2.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                ipcNumberObject.subClass = ipcNode2.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // One IPC entry is added per child of ipc, whether
                                                            // or not that child is
                                                            // internationalclassificationnumber.
                                                            arrObjects9.Add(ipcNumberObject);
                                                            ipcNumberObject = new IPCNumberObject();
                                                        }
                                                        // The array is sized to the number of children of
                                                        // ipc, including children that did not match.
                                                        bufferBFipcNumberObject = new IPCNumberObject[arrObjects9.Count];
                                                        arrObjects9.CopyTo(bufferBFipcNumberObject);
                                                        // arrObjects9 is cleared so that a second ipc
                                                        // element does not include the entries of the first.
                                                        arrObjects9.Clear();
                                                        // This replaces any array set by an earlier ipc
                                                        // element in the same p2register.
                                                        p2RegisterObject.internationalClassificationNumber = bufferBFipcNumberObject;
                                                        break;
                                                    // Substituted applicants have the same field cases
                                                    // as applicants except displayowncountry, which is
                                                    // ignored here.
                                                    case "applicantssubstituted":
                                                        applicantObject = new ApplicantObject();
                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode oAppNode3 in oAppNode2.ChildNodes)
                                                                    {
                                                                        switch (oAppNode3.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicantObject.name = oAppNode3.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicantObject.address = oAppNode3.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicantObject.countryCode = oAppNode3.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicantObject.zipCode = oAppNode3.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicantObject.town = oAppNode3.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicantObject.phone = oAppNode3.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicantObject.fax = oAppNode3.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicantObject.email = oAppNode3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // Substituted applicants reuse arrObjects2 and the
                                                            // same one-entry-per-child rule as applicants.
                                                            arrObjects2.Add(applicantObject);
                                                            applicantObject = new ApplicantObject();
                                                        }
                                                        bufferAppObject = new ApplicantObject[arrObjects2.Count];
                                                        arrObjects2.CopyTo(bufferAppObject);
                                                        arrObjects2.Clear();
                                                        // Stored on the register object, not on the record's
                                                        // applicant list, so the two lists stay separate
                                                        // even though both are built in arrObjects2.
                                                        p2RegisterObject.applicantSubstituted = bufferAppObject;
                                                        break;
                                                    // Assignee elements carry the same name, address and
                                                    // contact fields as applicants and are stored as
                                                    // ApplicantObject instances.
                                                    case "assignees":
                                                        applicantObject = new ApplicantObject();
                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode oAppNode4 in
                                                                        oAppNode2.ChildNodes)
                                                                    {
                                                                        switch (oAppNode4.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicantObject.name = oAppNode4.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicantObject.address = oAppNode4.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicantObject.countryCode = oAppNode4.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicantObject.zipCode = oAppNode4.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicantObject.town = oAppNode4.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicantObject.phone = oAppNode4.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicantObject.fax = oAppNode4.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicantObject.email = oAppNode4.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // Assignees are read from assignee elements into
                                                            // ApplicantObject instances and share arrObjects2.
                                                            arrObjects2.Add(applicantObject);
                                                            applicantObject = new ApplicantObject();
                                                        }
                                                        bufferAppObject = new ApplicantObject[arrObjects2.Count];
                                                        arrObjects2.CopyTo(bufferAppObject);
                                                        arrObjects2.Clear();
                                                        p2RegisterObject.assignees = bufferAppObject;
                                                        break;
                                                    // Inventors follow the same layout as assignees.
                                                    // Only the wrapper element names differ.
                                                    case "inventors":
                                                        applicantObject = new ApplicantObject();
                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                case "inventor":
                                                                    foreach (XmlNode oAppNode3 in
                                                                        oAppNode2.ChildNodes)
                                                                    {
                                                                        switch (oAppNode3.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicantObject.name = oAppNode3.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicantObject.address = oAppNode3.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicantObject.countryCode = oAppNode3.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicantObject.zipCode = oAppNode3.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicantObject.town = oAppNode3.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicantObject.phone = oAppNode3.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicantObject.fax = oAppNode3.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicantObject.email = oAppNode3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // Inventors are read from inventor elements into
                                                            // ApplicantObject instances and share arrObjects2.
                                                            arrObjects2.Add(applicantObject);
                                                            applicantObject = new ApplicantObject();
                                                        }
                                                        bufferAppObject = new ApplicantObject[arrObjects2.Count];
                                                        arrObjects2.CopyTo(bufferAppObject);
                                                        arrObjects2.Clear();
                                                        p2RegisterObject.inventors = bufferAppObject;
                                                        break;
                                                    case "priorities":
                                                        // Created before the loop. priorities is the only
                                                        // section that uses arrObjects3.
                                                        priorityObject = new PriorityObject();

                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                // Only priority children are read. Numbers,
                                                                // countries, dates, types and restrictions are all
                                                                // stored as text without checks.
                                                                case "priority":
                                                                    foreach (XmlNode oAppNode3 in oAppNode2.ChildNodes)
                                                                    {
                                                                        switch (oAppNode3.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                priorityObject.priorityNo = oAppNode3.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                priorityObject.priorityCountry = oAppNode3.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                priorityObject.priorityDate = oAppNode3.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                priorityObject.priorityType = oAppNode3.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                priorityObject.restrictions = oAppNode3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // One priority is added per child of priorities.
                                                            arrObjects3.Add(priorityObject);
                                                            // A new priority object after each add keeps the
                                                            // entries separate.
                                                            priorityObject = new PriorityObject();
                                                        }

                                                        bufferPriorityObject = new PriorityObject[arrObjects3.Count];
                                                        arrObjects3.CopyTo(bufferPriorityObject);
                                                        // The list is cleared so that later priorities
                                                        // elements in other records start empty.
                                                        arrObjects3.Clear();
                                                        p2RegisterObject.priority = bufferPriorityObject;
                                                        break;
                                                    // These three fields are copied as raw text.
                                                    case "additiontopatentno":
                                                        p2RegisterObject.additionToPatentNo = oAppNode.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        p2RegisterObject.freshApplicationBasedOn = oAppNode.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        p2RegisterObject.dateOfAnyChange = oAppNode.InnerText;
                                                        break;
                                                }
                                            }

                                            // Attached after all children have been read, so an
                                            // empty p2register element still sets a blank register
                                            // object on the record.
                                            p1CompleteObject.p2Register = p2RegisterObject;
                                            break;
                                        case "p4requesttoregistrar":
                                            // A new request object is created for each
                                            // p4requesttoregistrar element, so only the last one
                                            // in a record ends up on the record.
                                            p4RequestToRegistrarObject = new P4RequestToRegistrarObject();

                                            // Only requests children are handled. Anything else
                                            // under p4requesttoregistrar is ignored.
                                            foreach (XmlNode oAppNode in oItemNode.ChildNodes)
                                            {
                                                switch (oAppNode.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // The first transaction object is created before the
                                                        // loop. Each later one is created after the previous
                                                        // one has been added.
                                                        transactionDetailsObject = new TransactionDetailsObject();

                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                // Fields inside details_of_transaction are matched
                                                                // by name, and a repeated field keeps its last
                                                                // value.
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode oAppNode3 in oAppNode2.ChildNodes)
                                                                    {
                                                                        switch (oAppNode3.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                transactionDetailsObject.section = oAppNode3.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transactionDetailsObject.regulation = oAppNode3.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transactionDetailsObject.transactionCode = oAppNode3.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                transactionDetailsObject.transDescription = oAppNode3.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // Unlike the other flags, this one is trimmed, and
                                                                                // "true" is matched in any case.
                                                                                if (oAppNode3.InnerText.ToLower().Trim() == "true" || oAppNode3.InnerText.Trim() == "1")
                                                                                {
                                                                                    transactionDetailsObject.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transactionDetailsObject.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                // The display description is stored whatever the
                                                                                // useowndescription flag says. No choice between the
                                                                                // two descriptions is made here.
                                                                                transactionDetailsObject.descriptionForDisplay = oAppNode3.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // The effective date is kept as text without
                                                                                // parsing.
                                                                                transactionDetailsObject.effectiveDate = oAppNode3.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The raw text, with any surrounding spaces, is what
                                                                                // is stored on the transaction. Only the copy used
                                                                                // for the cost is trimmed.
                                                                                transactionDetailsObject.estimatedFee = oAppNode3.InnerText;
                                                                                // Blank fees are skipped and add nothing to the
                                                                                // cost. Non-numeric text makes double.Parse throw.
                                                                                // That ends the whole split, and record files
                                                                                // written before it stay on disk.
                                                                                if (transactionDetailsObject.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // The fee adds to the record's utility cost. For
                                                                                    // example, fees "150.00" and "75.50" give a utility
                                                                                    // cost of 225.5.
                                                                                    utilityCost = utilityCost + double.Parse(transactionDetailsObject.estimatedFee.Trim(),CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            // Attachments nested in a transaction use the same
                                                                            // element layout as record-level ones.
                                                                            case "recordattachements":
                                                                                recordAttachmentsObject = new RecordAttachmentsObject();

                                                                                // Every child of this recordattachements element
                                                                                // adds one attachment to the current transaction.
                                                                                foreach (XmlNode oAppNode4 in oAppNode3.ChildNodes)
                                                                                {
                                                                                    switch (oAppNode4.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode ra2Node in oAppNode4.ChildNodes)
                                                                                            {
                                                                                                switch (ra2Node.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recordAttachmentsObject.fileDescription = ra2Node.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recordAttachmentsObject.fileExtension = ra2Node.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recordAttachmentsObject.fileType = ra2Node.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recordAttachmentsObject.fileField = ra2Node.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }

                                                                                    arrObjects4.Add(recordAttachmentsObject);
                                                                                    recordAttachmentsObject = new RecordAttachmentsObject();
                                                                                }

                                                                                // A transaction with an empty recordattachements
                                                                                // element ends up with a zero-length array.
                                                                                bufferRecordObject = new RecordAttachmentsObject[arrObjects4.Count];
                                                                                arrObjects4.CopyTo(bufferRecordObject);
                                                                                // Transaction attachments also use arrObjects4.
                                                                                // Clearing it here keeps them out of the
                                                                                // transaction's own list and the next list.
                                                                                arrObjects4.Clear();
                                                                                // These attachments belong only to this transaction.
                                                                                // The next transaction starts from an empty list.
                                                                                transactionDetailsObject.recAttachments = bufferRecordObject;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // One transaction is added per child of requests,
                                                            // whether or not it is details_of_transaction.
                                                            arrObjects6.Add(transactionDetailsObject);
                                                            // A new object after each add keeps transactions
                                                            // separate. Otherwise every entry would share the
                                                            // fields of the last transaction read.
                                                            transactionDetailsObject = new TransactionDetailsObject();
                                                        }
                                                        // The array is sized to the number of children of
                                                        // requests.
                                                        bufferTransactionDetaislObject = new TransactionDetailsObject[arrObjects6.Count];
                                                        arrObjects6.CopyTo(bufferTransactionDetaislObject);
                                                        arrObjects6.Clear();
                                                        // Only the last requests element in a
                                                        // p4requesttoregistrar is kept, because each one
                                                        // replaces transactionDetails.
                                                        p4RequestToRegistrarObject.transactionDetails = bufferTransactionDetaislObject;

                                                        break;
                                                }
                                            }

                                            // Attached after the loop, so an empty
                                            // p4requesttoregistrar element still sets an object
                                            // whose transaction details keep the default value of
                                            // a new object.
                                            p1CompleteObject.p4RequestToRegistrar = p4RequestToRegistrarObject;
                                            break;
                                        case "p8publication":
                                            // A new publication object is created for each
                                            // p8publication element, so a later one in the same
                                            // record replaces the earlier one entirely.
                                            p8PublicationObject = new P8PublicationObject();

                                            foreach (XmlNode oAppNode in oItemNode.ChildNodes)
                                            {
                                                switch (oAppNode.Name.ToLower())
                                                {
                                                    case "abstract":
                                                        // The abstract text is copied as given, including
                                                        // its whitespace.
                                                        p8PublicationObject.patentAbstract = oAppNode.InnerText;
                                                        break;
                                                    // displaydrawing sets displayDevice, and
                                                    // displayabstractimage below sets
                                                    // displayAbstractDevice. Both use the exact-match
                                                    // flag rule.
                                                    case "displaydrawing":
                                                        if (oAppNode.InnerText == "true" || oAppNode.InnerText == "1")
                                                        {
                                                            p8PublicationObject.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8PublicationObject.displayDevice = false;
                                                        }
                                                        break;
                                                    case "drawing":
                                                        // A new drawing object for each drawing element, so
                                                        // an abstract image read earlier into the same
                                                        // variable does not leak into it.
                                                        drawingObject = new DrawingObject();
                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    // The extension is copied as given, with no check
                                                                    // against the decoded image.
                                                                    drawingObject.extenstion = oAppNode2.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // The drawing is decoded from base64 into an image
                                                                    // here. Bad data fails in Base64ToImage, outside
                                                                    // this method.
                                                                    drawingObject.imageData =
                                                                        cm.Base64ToImage(oAppNode2.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        // The drawing is attached only when both the
                                                        // extension and the decoded image are present.
                                                        // Otherwise the publication has no drawing, since
                                                        // the publication object is new for each
                                                        // p8publication.
                                                        if (drawingObject.extenstion != "" &&
                                                            drawingObject.imageData != null)
                                                        {
                                                            p8PublicationObject.drawing = drawingObject;
                                                        }
                                                        break;
                                                    case "displayabstractimage":
                                                        if (oAppNode.InnerText == "true" || oAppNode.InnerText == "1")
                                                        {
                                                            p8PublicationObject.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8PublicationObject.displayAbstractDevice = false;
                                                        }
                                                        break;
                                                    case "abstractimage":
                                                        // A fresh DrawingObject here keeps the abstract
                                                        // image separate from the main drawing, since both
                                                        // are built in the same variable.
                                                        drawingObject = new DrawingObject();
                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                case "abstractfileextension":
                                                                    drawingObject.extenstion = oAppNode2.InnerText;
                                                                    break;
                                                                case "abstractfield":
                                                                    drawingObject.imageData =
                                                                        cm.Base64ToImage(oAppNode2.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        // The same both-present rule applies to the abstract
                                                        // image.
                                                        if (drawingObject.extenstion != "" &&
                                                            drawingObject.imageData != null)
                                                        {
                                                            p8PublicationObject.abstractDrawing = drawingObject;
                                                        }
                                                        break;
                                                    case "recordattachements":
                                                        recordAttachmentsObject = new RecordAttachmentsObject();
                                                        // Publication attachments are read with the same
                                                        // layout, and into the same shared list, as
                                                        // record-level attachments.
                                                        foreach (XmlNode oAppNode2 in oAppNode.ChildNodes)
                                                        {
                                                            switch (oAppNode2.Name.ToLower())
                                                            {
                                                                case "recordattachment":
                                                                    foreach (XmlNode oAppNode3 in oAppNode2.ChildNodes)
                                                                    {
                                                                        switch (oAppNode3.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                recordAttachmentsObject.fileDescription =
                                                                                    oAppNode3.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                recordAttachmentsObject.fileExtension =
                                                                                    oAppNode3.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                recordAttachmentsObject.fileType =
                                                                                    oAppNode3.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                recordAttachmentsObject.fileField =
                                                                                    oAppNode3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            arrObjects4.Add(recordAttachmentsObject);
                                                            recordAttachmentsObject = new RecordAttachmentsObject();
                                                        }
                                                        bufferRecordObject = new RecordAttachmentsObject[arrObjects4.Count];
                                                        arrObjects4.CopyTo(bufferRecordObject);
                                                        arrObjects4.Clear();
                                                        // Attachments on the publication are stored
                                                        // separately from the record's own attachments.
                                                        p8PublicationObject.recAttachments = bufferRecordObject;
                                                        break;
                                                }
                                            }

                                            // Attached after all children have been read. A
                                            // p8publication element with no drawing children
                                            // leaves drawing and abstractDrawing at the defaults
                                            // of a new object.
                                            p1CompleteObject.p8Publication = p8PublicationObject;
                                            break;
                                    }
                                    //Update record estimated cost
                                    batchObjectTemp.estimatedBatchCost =
                                        (recordCostCahlc + utilityCost).ToString();
                                }

                                // This runs only after every child of the record has been read, so
                                // the file reflects the whole record and its final cost. For
                                // example, two records costing 325.5 and 100 leave
                                // batchEstimationCost at 425.5 and rangeStart at 2.
                                if (batchObjectTemp != null && p1CompleteObject != null)
                                {
                                    // The same batch object is passed for every record, and only
                                    // its cost differs from one record to the next.
                                    this.CreateP1CXMLFile(sFileBatchDir, batchObjectTemp.batchNumber,
                                        p1CompleteObject, batchObjectTemp, rangeStart);

                                    // The index advances only after a record file is written, so
                                    // record files are numbered in document order starting at 0.
                                    rangeStart = rangeStart + 1;
                                    //Total current batch cost
                                    batchEstimationCost = batchEstimationCost + recordCostCahlc + utilityCost;
                                }
                            }
                        }
                    }
                }
                // End foreach

                //Update batch cost for the full batch
                if (batchObjectTemp != null && p1CompleteObject != null)
                {
                    // The record count passed here is the recordcount text from batchdetails, not
                    // the number of records actually written.
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), batchObjectTemp.batchNumber,
                        batchEstimationCost.ToString(CultureInfo.InvariantCulture), batchObjectTemp.recordCount);
                }
            }
            catch (Exception ex)
            {
                // The error is written to the local log first, so it is recorded even if the
                // server call below fails.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), this.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The message is returned to the caller, which makes a non-empty return value mean
                // failure.
                error = ex.Message;

                // log error message to the CUBA server side
                try
                {
                    // Any failure while creating this client or calling it is absorbed by the
                    // inner catch. The message already stored in error is therefore still what the
                    // method returns.
                    ApplicationServicesSoapClient oSrv = new ApplicationServicesSoapClient();
                    // The setting applies to the whole process and must be in place before the
                    // service call opens its connection.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The server log includes the exception type and stack trace, which are not
                    // written to the local log.
                    oSrv.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    // do not display any msgbox
                }


            }
            finally
            {
                // The reader is closed on both success and failure, releasing the input file.
                reader.Close();
            }

            // An empty string means every record was processed without an exception.
            return error;
        }
    }
}

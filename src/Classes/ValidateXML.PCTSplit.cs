/*
 * Reads a PCT batch XML file into memory and splits it into one output file per p25newpct record,
 * each written by CreatePCTXMLFile together with the batch header from the most recent
 * batchdetails element. For every record the code adds a base fee, taken from the cost table
 * through cm, to the estimated fees of its requests. It stores that figure on the header passed
 * with the record and adds it to a running batch total. Working objects and ArrayLists are
 * declared once, renewed for each section and emptied after each copy into a typed array. After
 * the last record, UpdateXMLBatchCostCount receives the total and the header's recordcount; an
 * exception is instead logged locally and to the web service, and its message is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Xml.Schema;
using System.IO;
using System.Net;
using System.Security;
using TorteVik.CUBAApplicationWS;
using System.Diagnostics;
using System.Net.NetworkInformation;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region SplitPCTBatch
        /// <summary>
        /// Splits the PCT batch in every single PCT record
        /// </summary>
        /// <param name="infile">The PCT batch</param>
        /// <returns>The error message, empty if none</returns>
        private string SplitPCTBatch(string infile)
        {
            // Stays empty unless an exception is caught, so an empty result means every record was
            // written and the batch file updated.
            string error = "";
            // Holds the folder returned by CreateNewValidationFolder for the latest batchdetails
            // element. It stays empty until one is read, and each record file is written into
            // whatever value it holds at that moment.
            string validationFolder = "";

            #region Variables
            // Holds the record being built. It is replaced at every p25newpct element. After the
            // loops it holds the last record read, or this first empty object when the batch
            // contains no record at all.
            P25PCTObject pct = new P25PCTObject();
            BatchObject batchDetails = new BatchObject();

            // Receives the whole parsed batch. Every value below is read by walking this node
            // tree, and the reader serves only as the source for the load.
            XmlDocument xmldoc = new XmlDocument();
            // Declared outside the try so that the finally block, which closes it, can reach it.
            XmlTextReader reader = null;

            // The working objects from here down are declared once for the whole method. Each is
            // replaced by a fresh instance where its section starts, so an object already stored
            // on a record or in a list is never written to again by a later section or record.
            DrawingObject drawing = new DrawingObject();
            // Used only for the address for service, which is a single flat object rather than a
            // list of entries.
            ApplicantObject application = new ApplicantObject();
            // Shared by the applicants, substituted applicants, assignees and inventors sections.
            // Each of them renews it before its loop and again after every entry it adds.
            ApplicantObject applicant = new ApplicantObject();
            // Renewed at each priorities element and after every entry added to the priority list.
            PriorityObject priority = new PriorityObject();
            // Shared by record, transaction and publication attachments. Each section renews it
            // before reading and after each entry it adds.
            RecordAttachmentsObject attachment = new RecordAttachmentsObject();
            // Register details of the current record, renewed at each p2register element.
            P2RegisterObject p2 = new P2RegisterObject();
            // Request section of the current record, renewed at each p4requesttoregistrar element,
            // where the request fee sum is reset as well.
            P4RequestToRegistrarObject p4 = new P4RequestToRegistrarObject();
            // Publication section of the current record, renewed at each p8publication element.
            P8PublicationObject p8 = new P8PublicationObject();
            // One request of the request section, renewed before each requests loop and after each
            // transaction added.
            TransactionDetailsObject transaction = new TransactionDetailsObject();
            // One classification entry, renewed at each ipc element and after every entry added.
            IPCNumberObject ipcNumber = new IPCNumberObject();


            string tempFile = Path.GetFileNameWithoutExtension(infile);

            // The batch header handed to CreatePCTXMLFile with each record. It is replaced at
            // every batchdetails element. Its estimatedBatchCost is overwritten with the current
            // record's cost after each child of a record is read, so it never holds a batch total
            // while records are being written.
            BatchObject batchObject = new BatchObject();
            // The typed arrays below are created at the exact size of their list just before each
            // copy. Every section and record therefore receives its own array instance even though
            // these variables are reused.
            IPCNumberObject[] IPCNumberArray;
            ApplicantObject[] ApplicantArray;
            PriorityObject[] PriorityArray;
            RecordAttachmentsObject[] att;
            TransactionDetailsObject[] transArr;
            // Collects one applicants, substituted applicants, assignees or inventors section at a
            // time. CopyTo into the typed ApplicantObject array works because only ApplicantObject
            // instances are ever added to it.
            ArrayList applicantArrayList = new ArrayList();
            // Collects the entries of one priorities element before they are copied into
            // PriorityArray.
            ArrayList priorityArrayList = new ArrayList();
            // Collects the entries of one attachment element, whether it sits on the record, on a
            // transaction or on the publication.
            ArrayList attachmentArrayList = new ArrayList();
            ArrayList ipcArrayList = new ArrayList();
            // Collects the transactions of one requests element before they are copied into
            // transArr.
            ArrayList transArrayList = new ArrayList();
            // Collects the classification entries of one ipc element before they are copied into
            // IPCNumberArray.
            ArrayList ipcNumberArrayList = new ArrayList();
            #endregion

            // Any exception from here on ends the whole batch. It is logged, reported to the
            // service and its message returned, and records after the failing one are not
            // processed.
            try
            {
                // Reads the batch from the path in infile. A missing or unreadable file raises an
                // exception inside this try, so the catch below handles it like any other failure.
                reader = new XmlTextReader(infile);
                // Whitespace nodes are not reported, so they never reach the list loops below,
                // which add one entry for every child node they see.
                reader.WhitespaceHandling = WhitespaceHandling.None;

                // The whole batch, including Base64 images and attachment data, is loaded into
                // memory at once. Malformed XML throws here, before any folder or file is created.
                xmldoc.Load(reader);
                // Renewed after the load, so the header holds no fields until a batchdetails
                // element fills it.
                batchObject = new BatchObject();

                // Serves both as the index given to each record file and as the count of records
                // written so far.
                int fileCount = 0;
                // Sum of the costs of all records written so far. Each record adds its base fee
                // and request fees once, right after its file is written, so a record whose
                // parsing fails adds nothing.
                double fileCost = 0;

                // The document's direct children, such as the XML declaration, comments and the
                // single root element. Only a root named p25pct_batch is walked, so a file with
                // any other root writes no record files.
                XmlNodeList DocumentNodes = xmldoc.ChildNodes;

                // Go through all childnodes for processing
                foreach (XmlNode docNode in DocumentNodes)
                {
                    // Element names are lower-cased before every comparison, so matching ignores
                    // case. Top-level nodes other than the batch root, such as the XML
                    // declaration, are skipped.
                    if (docNode.Name.ToLower() == "p25pct_batch")
                    {
                        // Children of the root in document order. Batchdetails and p25newpct
                        // elements are handled, and any other name is passed over without effect.
                        XmlNodeList ChildNodes = docNode.ChildNodes;

                        // Records are written as soon as they are read. Each one is therefore
                        // paired with the header and folder of the last batchdetails element
                        // before it in the file. For example, in the order batchdetails A, record
                        // 1, batchdetails B, record 2, record 1 goes into A's folder and record 2
                        // into B's.
                        foreach (XmlNode Item in ChildNodes)
                        {
                            if (Item.Name.ToLower() == "batchdetails")
                            {
                                // A further batchdetails element starts a new header and folder
                                // for the records after it. fileCount and fileCost keep counting
                                // across both.
                                batchObject = new BatchObject();

                                // Header children may come in any order. Names not listed in the
                                // switch are ignored, and a repeated child overwrites the value of
                                // the earlier one.
                                foreach (XmlNode batchitem in Item)
                                {
                                    switch (batchitem.Name.ToLower())
                                    {
                                        // The batch number names the validation folder as "PCT"
                                        // followed by this text, and it is passed with every
                                        // record that follows this header.
                                        case "batchnumber":
                                            // InnerText joins all text under the element and is
                                            // kept as written, without trimming or any check. An
                                            // empty element gives an empty batch number, and the
                                            // folder name is then just "PCT".
                                            batchObject.batchNumber = batchitem.InnerText;
                                            break;
                                        // Kept as text on the header and passed unchanged with
                                        // every record.
                                        case "uniquecode":
                                            batchObject.uniqueCode = batchitem.InnerText;
                                            break;
                                        // Kept as text on the header. Error reports below send
                                        // GlobalVariables.userAccount, not this value.
                                        case "useraccount":
                                            batchObject.userAccount = batchitem.InnerText;
                                            break;
                                        case "recordcount":
                                            // Kept as text and passed unchanged to the batch
                                            // update at the end.
                                            batchObject.recordCount = batchitem.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The file's own estimatedbatchcost value is ignored,
                                            // and the table cost for one PCT record is stored
                                            // instead. Once records are read, each record's cost
                                            // overwrites it.
                                            batchObject.estimatedBatchCost = cm.GetBatchCostNodeValue("PCT", "", 1).ToString();
                                            break;
                                        // Kept as text, with no check against any list of methods.
                                        case "paymentmethod":
                                            batchObject.paymentMethod = batchitem.InnerText;
                                            break;
                                        // Kept as text and not parsed as a date, so any date
                                        // format in the file passes through unchanged.
                                        case "creationdate":
                                            batchObject.creationDate = batchitem.InnerText;
                                            break;

                                    }
                                }
                                // The folder is named from the batch number and is created only
                                // once batchdetails has been read. Batchdetails must therefore
                                // come before the records in the file. A record ahead of it is
                                // written with an empty folder path and a batch header with no
                                // fields read.
                                validationFolder = CreateNewValidationFolder("PCT" + batchObject.batchNumber);
                            }
                            else if (Item.Name.ToLower() == "p25newpct")
                            {
                                // A new object per record, so no field from the previous
                                // application carries into this one.
                                pct = new P25PCTObject();
                                // Both costs start at zero for each record. pctCost holds the base
                                // fee and pct2Cost the sum of request fees.
                                double pctCost = 0;
                                double pct2Cost = 0;
                                
                                // Children may come in any order; the record cost is recomputed
                                // after each one.
                                foreach (XmlNode item in Item)
                                {
                                    // Each child of the record is matched by its lower-cased name.
                                    // A child whose name matches no case sets nothing, but the
                                    // cost update after the switch still runs for it. For example,
                                    // a record with uniquereference and then an unknown element
                                    // ends with the same cost as one without the unknown element.
                                    switch (item.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // The base fee for one application comes from the cost
                                            // table, not from the file. It is charged only when
                                            // the record has a uniquereference element, so a
                                            // record without one is charged only its request fees.
                                            // InvariantCulture makes the text parse the same
                                            // whatever the machine's locale.
                                            pctCost = double.Parse(cm.GetBatchCostNodeValue("PCT", "", 1).ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                            // Stored as written. The fee charged above depends
                                            // only on the element being present, not on its text,
                                            // so an empty uniquereference still charges the base
                                            // fee.
                                            pct.uniqueReference = item.InnerText;
                                            break;
                                        // PCT number, title and international filing date are kept
                                        // as text. The filing date is not parsed here, so any
                                        // format reaches the record file unchanged.
                                        case "pctnumber":
                                            pct.pctNumber = item.InnerText;
                                            break;
                                        case "title":
                                            pct.patentTitle = item.InnerText;
                                            break;
                                        case "internationalfilingdate":
                                            pct.internationalFilingDate = item.InnerText;
                                            break;
                                        // An applicants element replaces any earlier applicant
                                        // list of this record with the entries found inside it.
                                        case "applicants":
                                            // Renewed before the loop so the first entry does not
                                            // share the object stored by a previous section.
                                            applicant = new ApplicantObject();

                                            // Each child of applicants is one entry, taken in
                                            // document order. For example, two applicant elements
                                            // give an array of two, with the first element's
                                            // fields in the first slot.
                                            foreach (XmlNode applicants in item.ChildNodes)
                                            {
                                                // Because the name is lower-cased first, an element
                                                // written as Applicant or APPLICANT is read the same
                                                // way.
                                                switch (applicants.Name.ToLower())
                                                {
                                                    case "applicant":

                                                        // Fields may come in any order. A field given twice
                                                        // keeps the later value, and unknown field names are
                                                        // ignored.
                                                        foreach (XmlNode innerdata in applicants.ChildNodes)
                                                        {
                                                            switch (innerdata.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicant.name = innerdata.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicant.address = innerdata.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicant.countryCode = innerdata.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicant.zipCode = innerdata.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicant.town = innerdata.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicant.phone = innerdata.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicant.fax = innerdata.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicant.email = innerdata.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                     // Only exact "true" or "1" set the flag; "True",
                                                                     // "yes" or padded text give false. Only the main
                                                                     // applicants list reads this field. Substituted
                                                                     // applicants, assignees and inventors leave it at
                                                                     // the object's default.
                                                                     if (innerdata.InnerText == "true" || innerdata.InnerText == "1")
                                                                        {
                                                                            applicant.displayOwnCountry = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            applicant.displayOwnCountry = false;
                                                                        }                                                                    
                                                                    break;
                                                            }
                                                        }
                                                       break;
                                                }
                                                // Added for every child node of applicants, whatever
                                                // its name. A child that is not an applicant
                                                // element, such as a comment, adds an entry with no
                                                // fields set.
                                                applicantArrayList.Add(applicant);
                                                // A fresh instance is needed for each entry because
                                                // the list holds references. Reusing one object
                                                // would make every entry show the last applicant's
                                                // fields.
                                                applicant = new ApplicantObject();
                                            }
                                            // Sized to the entries just collected. An applicants
                                            // element with no children gives an empty array rather
                                            // than leaving the field unset.
                                            ApplicantArray = new ApplicantObject[applicantArrayList.Count];
                                            applicantArrayList.CopyTo(ApplicantArray);
                                            // The array lists are shared by every section and
                                            // every record, so each is emptied straight after
                                            // copying. Otherwise entries from one list or record
                                            // would turn up in the next.
                                            applicantArrayList.Clear();
                                            // A second applicants element in the same record
                                            // replaces this array rather than adding to it.
                                            pct.applicant = ApplicantArray;

                                            break;
                                        // Unlike applicants, the address for service is one flat
                                        // element whose fields sit directly under it, not a list
                                        // of entries.
                                        case "addressforservice":
                                            // Renewed so this record's address never shares an
                                            // object with the previous record's.
                                            application = new ApplicantObject();

                                            // A field repeated inside the element keeps the later
                                            // value, and any other child name is ignored.
                                            foreach (XmlNode applicants in item.ChildNodes)
                                            {
                                                switch (applicants.Name.ToLower())
                                                {
                                                    case "name":
                                                        application.name = applicants.InnerText;
                                                        break;
                                                    case "address":
                                                        application.address = applicants.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        application.countryCode = applicants.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        application.zipCode = applicants.InnerText;
                                                        break;
                                                    case "town":
                                                        application.town = applicants.InnerText;
                                                        break;
                                                    case "phone":
                                                        application.phone = applicants.InnerText;
                                                        break;
                                                    case "fax":
                                                        application.fax = applicants.InnerText;
                                                        break;
                                                    case "email":
                                                        application.email = applicants.InnerText;
                                                        break;
                                                }
                                            }
                                            // If the record holds more than one addressforservice
                                            // element, only the last is kept.
                                            pct.addressForService = application;
                                            break;
                                        case "filedinenglish":
                                            // The same exact-match rule applies to every lodged
                                            // flag below. Only "true" or "1" give true, and an
                                            // empty element gives false. A missing element leaves
                                            // the flag at the object's default.
                                            if (item.InnerText == "true" || item.InnerText == "1")
                                            {
                                                pct.filedInEnglish = true;
                                            }
                                            else
                                            {
                                                pct.filedInEnglish = false;
                                            }
                                            break;
                                        case "p2registerlodged":
                                            if (item.InnerText == "true" || item.InnerText == "1")
                                            {
                                                pct.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                pct.p2RegisterLodged = false;
                                            }
                                            break;
                                        case "p3declarationlodged":
                                            if (item.InnerText == "true" || item.InnerText == "1")
                                            {
                                                pct.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                pct.p3DeclarationLodged = false;
                                            }
                                            break;
                                        case "p4requesttoregistrarlodged":
                                            if (item.InnerText == "true" || item.InnerText == "1")
                                            {
                                                pct.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                pct.p4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "p7specificationlodged":
                                            if (item.InnerText == "true" || item.InnerText == "1")
                                            {
                                                pct.p7SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                pct.p7SpecificationLodged = false;
                                            }
                                            break;
                                        case "p8publicationlodged":
                                            if (item.InnerText == "true" || item.InnerText == "1")
                                            {
                                                pct.p8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                pct.p8PublicationLodged = false;
                                            }
                                            break;
                                        case "p26statementlodged":
                                            if (item.InnerText == "true" || item.InnerText == "1")
                                            {
                                                pct.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                pct.p26StatementLodged = false;
                                            }
                                            break;
                                        // Page counts are stored as text and are not parsed, so a
                                        // non-numeric value does not fail here and adds nothing to
                                        // the cost.
                                        case "specificationpages":
                                            pct.specificationPages = item.InnerText;
                                            break;
                                        case "drawingpages":
                                            pct.drawingPages = item.InnerText;
                                            break;
                                        case "recordattachements":
                                            // Attachments of the record itself. Each child node of
                                            // this element adds one entry, and only
                                            // recordattachment children get fields.
                                            attachment = new RecordAttachmentsObject();

                                            // For example, an element holding two recordattachment
                                            // children gives an array of two attachments in
                                            // document order.
                                            foreach (XmlNode attachments in item.ChildNodes)
                                            {
                                                switch (attachments.Name.ToLower())
                                                {

                                                    case "recordattachment":

                                                        // The file content arrives as text in filefield and
                                                        // is stored unchanged. Only drawings and abstract
                                                        // images are converted into image data.
                                                        foreach (XmlNode innerdata in attachments.ChildNodes)
                                                        {
                                                            switch (innerdata.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    attachment.fileDescription = innerdata.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    attachment.fileExtension = innerdata.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    attachment.fileType = innerdata.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    attachment.fileField = innerdata.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                attachmentArrayList.Add(attachment);
                                                // Renewed after each add so every list entry is a
                                                // distinct object.
                                                attachment = new RecordAttachmentsObject();
                                            }
                                            att = new RecordAttachmentsObject[attachmentArrayList.Count];
                                            attachmentArrayList.CopyTo(att);
                                            attachmentArrayList.Clear();
                                            // A second recordattachements element in the record
                                            // replaces this array.
                                            pct.recAttachments = att;
                                            break;
                                        // A record without p2register keeps whatever the new
                                        // P25PCTObject holds for p2Register, since nothing here
                                        // assigns it.
                                        case "p2register":
                                            // Renewed so no register value from the previous
                                            // record remains in the object being filled.
                                            p2 = new P2RegisterObject();

                                            // Register children mix plain text fields with nested
                                            // lists for classifications, substituted applicants,
                                            // assignees, inventors and priorities, and may come in
                                            // any order.
                                            foreach (XmlNode p2arr in item.ChildNodes)
                                            {
                                                switch (p2arr.Name.ToLower())
                                                {
                                                    // Provisional application number and lodging date
                                                    // are kept as text; the date is not parsed.
                                                    case "provisionalapplicationnumber":
                                                        p2.provApplicationNumber = p2arr.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        p2.provisionalLodgingDate = p2arr.InnerText;
                                                        break;

                                                    // Each ipc element builds a fresh classification
                                                    // array, replacing any array set by an earlier ipc
                                                    // element in this register.
                                                    case "ipc":
                                                        // Renewed before the loop so the first entry is a
                                                        // new object.
                                                        ipcNumber = new IPCNumberObject();
                                                        // Each child node of ipc adds one classification
                                                        // entry. Only internationalclassificationnumber
                                                        // children get section, class and subclass.
                                                        foreach (XmlNode ipchld in p2arr.ChildNodes)
                                                        {
                                                            switch (ipchld.Name.ToLower())
                                                            {
                                                                case "internationalclassificationnumber":
                                                                    // Section, class and subclass may come in any order,
                                                                    // and a repeated one keeps the later value.
                                                                    foreach (XmlNode innerdata in ipchld.ChildNodes)
                                                                    {
                                                                        switch (innerdata.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                ipcNumber.section = innerdata.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                ipcNumber.ipcClass = innerdata.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                ipcNumber.subClass = innerdata.InnerText;
                                                                                break;
                                                                        }
                                                                    }                                                                   
                                                                        break;
                                                                }
                                                            // Added once for each child of ipc, after its
                                                            // fields, if any, have been set.
                                                            ipcNumberArrayList.Add(ipcNumber);
                                                            // Renewed after each add so the entries stay
                                                            // distinct.
                                                            ipcNumber = new IPCNumberObject();
                                                            }
                                                        // Copied into a fixed array for the register object,
                                                        // then the shared list is emptied for the next ipc
                                                        // element or record.
                                                        IPCNumberArray = new IPCNumberObject[ipcNumberArrayList.Count];
                                                        ipcNumberArrayList.CopyTo(IPCNumberArray);
                                                        ipcNumberArrayList.Clear();
                                                        // A register with two ipc elements keeps only the
                                                        // array from the later one.
                                                        p2.internationalClassificationNumber = IPCNumberArray;

                                                        break;

                                                    // Substituted applicants, assignees and inventors
                                                    // all reuse the applicant object and list. Each
                                                    // section renews and empties them, so no entry
                                                    // crosses from one section to another.
                                                    case "applicantssubstituted":
                                                        applicant = new ApplicantObject();

                                                        // Entries get fields only from children named
                                                        // applicant. As in the record's applicants section,
                                                        // every child of any name adds one entry.
                                                        foreach (XmlNode applicants in p2arr.ChildNodes)
                                                        {
                                                            switch (applicants.Name.ToLower())
                                                            {
                                                                case "applicant":

                                                                    foreach (XmlNode innerdata in applicants.ChildNodes)
                                                                    {
                                                                        switch (innerdata.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = innerdata.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = innerdata.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = innerdata.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = innerdata.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicant.town = innerdata.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicant.phone = innerdata.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicant.fax = innerdata.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicant.email = innerdata.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            applicantArrayList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        ApplicantArray = new ApplicantObject[applicantArrayList.Count];
                                                        applicantArrayList.CopyTo(ApplicantArray);
                                                        applicantArrayList.Clear();
                                                        // Stored on the register, not on the record. The
                                                        // record's own applicant list comes only from the
                                                        // applicants element.
                                                        p2.applicantSubstituted = ApplicantArray;
                                                        break;

                                                    // Children of assignees must be named assignee to
                                                    // get fields. An applicant element placed here adds
                                                    // an entry with no fields set.
                                                    case "assignees":
                                                        applicant = new ApplicantObject();

                                                        foreach (XmlNode applicants in p2arr.ChildNodes)
                                                        {
                                                            switch (applicants.Name.ToLower())
                                                            {

                                                                case "assignee":

                                                                    foreach (XmlNode innerdata in applicants.ChildNodes)
                                                                    {
                                                                        switch (innerdata.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = innerdata.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = innerdata.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = innerdata.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = innerdata.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicant.town = innerdata.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicant.phone = innerdata.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicant.fax = innerdata.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicant.email = innerdata.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            applicantArrayList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        ApplicantArray = new ApplicantObject[applicantArrayList.Count];
                                                        applicantArrayList.CopyTo(ApplicantArray);
                                                        applicantArrayList.Clear();
                                                        // A second assignees element in the register
                                                        // replaces this array.
                                                        p2.assignees = ApplicantArray;
                                                        break;

                                                    // Children of inventors must be named inventor to
                                                    // get fields. Any other child still adds one empty
                                                    // entry.
                                                    case "inventors":
                                                        applicant = new ApplicantObject();

                                                        foreach (XmlNode applicants in p2arr.ChildNodes)
                                                        {
                                                            switch (applicants.Name.ToLower())
                                                            {
                                                                case "inventor":

                                                                    foreach (XmlNode innerdata in applicants.ChildNodes)
                                                                    {
                                                                        switch (innerdata.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = innerdata.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = innerdata.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = innerdata.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = innerdata.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicant.town = innerdata.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicant.phone = innerdata.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicant.fax = innerdata.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicant.email = innerdata.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            applicantArrayList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        ApplicantArray = new ApplicantObject[applicantArrayList.Count];
                                                        applicantArrayList.CopyTo(ApplicantArray);
                                                        applicantArrayList.Clear();
                                                        p2.inventors = ApplicantArray;
                                                        break;
                                                    case "priorities":
                                                        // Each child node of priorities adds one priority
                                                        // entry. Only priority children get fields.
                                                        priority = new PriorityObject();

                                                        // For example, two priority elements give an array
                                                        // of two entries in document order.
                                                        foreach (XmlNode priorities in p2arr.ChildNodes)
                                                        {
                                                            switch (priorities.Name.ToLower())
                                                            {
                                                                case "priority":

                                                                    foreach (XmlNode innerdata in priorities.ChildNodes)
                                                                    {
                                                                        switch (innerdata.Name.ToLower())
                                                                        {
                                                                            // Priority number, country, date, type and
                                                                            // restrictions are all kept as text; the date is not
                                                                            // parsed.
                                                                            case "priorityno":
                                                                                priority.priorityNo = innerdata.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                priority.priorityCountry = innerdata.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                priority.priorityDate = innerdata.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                priority.priorityType = innerdata.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                priority.restrictions = innerdata.InnerText;
                                                                                break;
                                                                        }

                                                                    }
                                                                    break;
                                                            }
                                                            priorityArrayList.Add(priority);
                                                            // Renewed after each add so the entries stay
                                                            // distinct.
                                                            priority = new PriorityObject();
                                                        }
                                                        // The priority list is emptied after copying so the
                                                        // next record starts with none.
                                                        PriorityArray = new PriorityObject[priorityArrayList.Count];
                                                        priorityArrayList.CopyTo(PriorityArray);
                                                        priorityArrayList.Clear();
                                                        p2.priority = PriorityArray;
                                                        break;
                                                    // These three register fields are taken from the
                                                    // element's text unchanged, with no parsing of the
                                                    // change date.
                                                    case "additiontopatentno":
                                                        p2.additionToPatentNo = p2arr.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        p2.freshApplicationBasedOn = p2arr.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        p2.dateOfAnyChange = p2arr.InnerText;
                                                        break;
                                                }
                                            }

                                            // Set once all register children are read. A second
                                            // p2register element in the record replaces the first.
                                            pct.p2Register = p2;
                                            break;
                                        case "p4requesttoregistrar":
                                            // Reset here so the sum covers only the requests in
                                            // this p4requesttoregistrar element. If a record held
                                            // two of them, only the fees of the last one would
                                            // count toward the record's cost.
                                            pct2Cost = 0;
                                            // Renewed so the request section already stored on the
                                            // previous record is never changed by this one.
                                            p4 = new P4RequestToRegistrarObject();

                                            // Only a requests child is read, and other children of
                                            // this element are ignored. Without a requests child,
                                            // the section's transaction list stays at the object's
                                            // default.
                                            foreach (XmlNode p4arr in item.ChildNodes)
                                            {
                                                switch (p4arr.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // Prepared before the loop and replaced after each
                                                        // add, so every list entry is a separate object.
                                                        transaction = new TransactionDetailsObject();
                                                        // Each child of requests becomes one transaction in
                                                        // document order. For example, three
                                                        // details_of_transaction elements give an array of
                                                        // three.
                                                        foreach (XmlNode requests in p4arr.ChildNodes)
                                                        {
                                                           
                                                            switch (requests.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    // Fields may come in any order, and a repeated field
                                                                    // keeps the later value. The exception is
                                                                    // estimatedfee: every occurrence is added to the
                                                                    // cost, while only the last text is stored.
                                                                    foreach (XmlNode innerdata in requests.ChildNodes)
                                                                    {
                                                                        switch (innerdata.Name.ToLower())
                                                                        {
                                                                            // Section, regulation, transaction code and
                                                                            // description are kept as text.
                                                                            case "section":
                                                                                transaction.section = innerdata.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transaction.regulation = innerdata.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transaction.transactionCode = innerdata.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                transaction.transDescription = innerdata.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // Unlike the other flags, this one is trimmed and
                                                                                // compared without case, so " True " counts as true
                                                                                // here. The same text would give false in the other
                                                                                // flags, which accept only exact "true" or "1".
                                                                                if (innerdata.InnerText.ToLower().Trim() == "true" || innerdata.InnerText.Trim() == "1")
                                                                                {
                                                                                    transaction.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transaction.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            // Display description and effective date are kept as
                                                                            // text; the date is not parsed.
                                                                            case "descriptionfordisplay":
                                                                                transaction.descriptionForDisplay = innerdata.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                transaction.effectiveDate = innerdata.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The text is stored unchanged on the transaction;
                                                                                // only the trimmed value is added to the cost.
                                                                                transaction.estimatedFee = innerdata.InnerText;
                                                                                if (transaction.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // Blank or whitespace-only fees add nothing. Any
                                                                                    // other text must parse as an invariant number, or
                                                                                    // the FormatException ends the whole batch in the
                                                                                    // catch below. A comma is read as a thousands
                                                                                    // separator, so "1,250.50" adds 1250.5 and "1250,50"
                                                                                    // adds 125050.
                                                                                    pct2Cost += double.Parse(transaction.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            // Attachments nested inside a transaction's
                                                                            // details_of_transaction element, read with the same
                                                                            // one-entry-per-child rule as the record's
                                                                            // attachments.
                                                                            case "recordattachements":
                                                                                attachment = new RecordAttachmentsObject();

                                                                                foreach (XmlNode recattachments in innerdata.ChildNodes)
                                                                                {
                                                                                    switch (recattachments.Name.ToLower())
                                                                                    {

                                                                                        case "recordattachment":

                                                                                            foreach (XmlNode recattachment in recattachments.ChildNodes)
                                                                                            {
                                                                                                switch (recattachment.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        attachment.fileDescription = recattachment.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        attachment.fileExtension = recattachment.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        attachment.fileType = recattachment.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        attachment.fileField = recattachment.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    attachmentArrayList.Add(attachment);
                                                                                    attachment = new RecordAttachmentsObject();
                                                                                }
                                                                                att = new RecordAttachmentsObject[attachmentArrayList.Count];
                                                                                attachmentArrayList.CopyTo(att);
                                                                                attachmentArrayList.Clear();
                                                                                // Attachments on a transaction use the same shared
                                                                                // list as record and publication attachments,
                                                                                // emptied right after copying.
                                                                                transaction.recAttachments = att;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Every child node of requests adds a transaction. A
                                                            // child not named details_of_transaction adds one
                                                            // with no fields set, but it adds no fee.
                                                            transArrayList.Add(transaction);
                                                            // Renewed after each add so each transaction in the
                                                            // list is a distinct object.
                                                            transaction = new TransactionDetailsObject();
                                                        }
                                                        // For example, a requests element with two
                                                        // details_of_transaction children whose fees are 100
                                                        // and 250 gives two transactions here and a pct2Cost
                                                        // of 350.
                                                        transArr = new TransactionDetailsObject[transArrayList.Count];
                                                        transArrayList.CopyTo(transArr);
                                                        transArrayList.Clear();
                                                        // A second requests element in the same section
                                                        // replaces this array, but the fees of both have
                                                        // already been added to pct2Cost, since the sum is
                                                        // reset only at p4requesttoregistrar.
                                                        p4.transactionDetails = transArr;
                                                        break;
                                                }
                                            }

                                            // A second p4requesttoregistrar element replaces the
                                            // first here, matching the fee reset above.
                                            pct.p4RequestToRegistrar = p4;
                                            break;
                                        case "p8publication":
                                            // Renewed so the previous record's publication object
                                            // is not changed.
                                            p8 = new P8PublicationObject();

                                            // Publication children may come in any order, and a
                                            // repeated text or flag field keeps the later value.
                                            foreach (XmlNode publication in item.ChildNodes)
                                            {
                                                switch (publication.Name.ToLower())
                                                {
                                                    // The abstract text is stored as written.
                                                    case "abstract":
                                                        p8.patentAbstract = publication.InnerText;
                                                        break;
                                                    // The displaydrawing element sets the displayDevice
                                                    // field, by the same exact "true" or "1" rule as the
                                                    // lodged flags.
                                                    case "displaydrawing":
                                                        if (publication.InnerText == "true" || publication.InnerText == "1")
                                                        {
                                                            p8.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8.displayDevice = false;
                                                        }
                                                        break;
                                                    case "drawing":
                                                        // A new object for each drawing element, so the
                                                        // publication drawing and the abstract image never
                                                        // share one instance.
                                                        drawing = new DrawingObject();
                                                        // Reads the extension and the Base64 image text;
                                                        // other child names are ignored.
                                                        foreach (XmlNode drawng in publication.ChildNodes)
                                                        {
                                                            switch (drawng.Name.ToLower())
                                                            {
                                                                // Stored in the extenstion field, which the check
                                                                // below needs to be non-empty.
                                                                case "drawingfileextension":
                                                                    drawing.extenstion = drawng.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // The Base64 text is turned into image data here.
                                                                    // The check after the loop decides whether the
                                                                    // drawing is kept.
                                                                    drawing.imageData = cm.Base64ToImage(drawng.InnerText);
                                                                    break;
                                                            }
                                                        }

                                                        // The drawing is kept only when image data was
                                                        // produced and the extension is not empty. Otherwise
                                                        // this element leaves p8.drawing as it was.
                                                        if (drawing.extenstion != "" && drawing.imageData != null)
                                                        {
                                                            // A later drawing element that passes the check
                                                            // replaces this one, while one that fails leaves
                                                            // this one in place.
                                                            p8.drawing = drawing;
                                                        }
                                                        break;
                                                    // Sets displayAbstractDevice by the exact "true" or
                                                    // "1" rule.
                                                    case "displayabstractimage":
                                                        if (publication.InnerText == "true" || publication.InnerText == "1")
                                                        {
                                                            p8.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8.displayAbstractDevice = false;
                                                        }
                                                        break;
                                                    case "abstractimage":
                                                        // Renewed so this abstract image does not overwrite
                                                        // the drawing already stored on p8.
                                                        drawing = new DrawingObject();
                                                        foreach (XmlNode drawng in publication.ChildNodes)
                                                        {
                                                            switch (drawng.Name.ToLower())
                                                            {
                                                                // The abstract image uses its own element names,
                                                                // abstractfileextension and abstractfield, so
                                                                // drawing-named children inside it are ignored.
                                                                case "abstractfileextension":
                                                                    drawing.extenstion = drawng.InnerText;
                                                                    break;
                                                                case "abstractfield":
                                                                    // Converted by cm.Base64ToImage as for the drawing;
                                                                    // the check below decides whether the result is
                                                                    // kept.
                                                                    drawing.imageData = cm.Base64ToImage(drawng.InnerText);
                                                                    break;
                                                            }
                                                        }

                                                        // Same rule for the abstract image: it needs both a
                                                        // non-empty extension and image data to be kept.
                                                        if (drawing.extenstion != "" && drawing.imageData != null)
                                                        {
                                                            // A later abstractimage that passes the check
                                                            // replaces this one.
                                                            p8.abstractDrawing = drawing;
                                                        }
                                                        break;
                                                    // Attachments of the publication, read from children
                                                    // named recordattachment.
                                                    case "recordattachements":
                                                        attachment = new RecordAttachmentsObject();

                                                        foreach (XmlNode recattachments in publication.ChildNodes)
                                                        {
                                                            switch (recattachments.Name.ToLower())
                                                            {

                                                                case "recordattachment":

                                                                    // A repeated field keeps the later value, and file
                                                                    // content stays as text.
                                                                    foreach (XmlNode innerdata in recattachments.ChildNodes)
                                                                    {
                                                                        switch (innerdata.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                attachment.fileDescription = innerdata.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                attachment.fileExtension = innerdata.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                attachment.fileType = innerdata.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                attachment.fileField = innerdata.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            attachmentArrayList.Add(attachment);
                                                            attachment = new RecordAttachmentsObject();
                                                        }
                                                        att = new RecordAttachmentsObject[attachmentArrayList.Count];
                                                        attachmentArrayList.CopyTo(att);
                                                        attachmentArrayList.Clear();
                                                        // Publication attachments, built with the same
                                                        // shared list and the same one-entry-per-child rule.
                                                        p8.recAttachments = att;

                                                        break;
                                                }
                                            }
                                            // A second p8publication element in the record
                                            // replaces the first.
                                            pct.p8Publication = p8;

                                            break;

                                    }


                                    // Runs after every child element of the record, so once the
                                    // last child is read the batch header holds this record's own
                                    // cost, not the batch total. The header passed to
                                    // CreatePCTXMLFile therefore carries a per-record figure. For
                                    // example, a base fee of 500 and request fees of 100 and 250
                                    // give "850".
                                    batchObject.estimatedBatchCost = (pctCost + pct2Cost).ToString(); 
                                }

                                // The record is written as soon as its last child has been read,
                                // before the next child of the batch root is looked at.
                                if (batchObject != null && pct != null)
                                {
                                    // The index starts at 0 and is incremented only after the file
                                    // is written. Three records are written with indexes 0, 1 and
                                    // 2, and fileCount ends at 3. An exception while writing stops
                                    // the loop, and earlier files are left in place.
                                    CreatePCTXMLFile(validationFolder, batchObject.batchNumber, pct, batchObject, fileCount);
                                    fileCount++;
                                    // Running total of every record written so far, which becomes
                                    // the batch cost stored at the end. With records costing 850
                                    // and 500 it ends at 1350.
                                    fileCost = fileCost + pctCost + pct2Cost;
                                }
                            }
                        }
                    }
                }


                // When the batch holds no p25newpct element, pct still holds the object created at
                // the start, so this update runs with a total of "0". The total is formatted with
                // the invariant culture, so it always uses a point as decimal separator, such as
                // "1350.5", whatever the machine's locale.
                if (batchObject != null && pct != null)
                {
                    // Reached only when every record was parsed and written. An exception earlier
                    // skips it, leaving the batch file's cost and count as they were, while split
                    // files already written stay in the validation folder. The count passed on is
                    // the batch's own recordcount text, not the number of files written.
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), batchObject.batchNumber, fileCost.ToString(System.Globalization.CultureInfo.InvariantCulture), batchObject.recordCount);
                }
            }
            catch (Exception ex)
            {
                // Logged locally first, so the error is kept even when the web service cannot be
                // reached.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Only the message is returned. The exception type and stack trace go to the
                // service report alone.
                error = ex.Message;
                // A failure to report is swallowed, so the returned message is always that of the
                // original error, not of the reporting call.
                try
                {
                    // The client serves only this one report. A failure in creating it or in the
                    // call ends in the empty catch below.
                    ApplicationServicesSoapClient client = new ApplicationServicesSoapClient();
                    // Set before the client call because the connection is opened by that call;
                    // the .NET Framework 4.5 default does not include TLS 1.2. The setting is
                    // process-wide and stays in force for every later connection.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The report carries the exception type, message and stack trace, with the
                    // client version and method name, so the error can be traced without the local
                    // log.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch(Exception) { }
            }
            finally
            {
                // Closes the batch file whatever the outcome, including after a parse failure.
                reader.Close();
            }

            // Returned after the finally block has closed the reader.
            return error;

        }
        #endregion
    }
}

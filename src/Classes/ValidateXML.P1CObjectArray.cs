/*
 * Parses one batch XML file into a P1CompleteObjectArray that holds the batch header fields and
 * one P1CompleteObject per record. Each record carries its applicants, address for service, lodged
 * flags, attachments, P2 register data, P4 transaction requests and P8 publication data. The file
 * is loaded whole into an XmlDocument and then walked with nested foreach loops and switch
 * statements on lower-cased element names. Objects are built bottom-up: leaf text is copied into
 * fields, and repeated children are gathered in shared ArrayLists that are copied into typed
 * arrays and then cleared for the next group. Any exception is logged locally and reported to the
 * remote service, and the caller then receives null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Reads one batch file and builds the upload object: batch details plus one
        /// P1CompleteObject per p1newcomplete element. It returns null when the file has no
        /// p1complete_batch root or when any exception is thrown while parsing.
        /// </summary>
        private P1CompleteObjectArray GetP1CObjectArray(string infile)
        {
            // Holds the value the method returns. It is assigned only after the p1complete_batch
            // element has been walked to its end, and the catch block sets it back to null, so
            // callers get either the full result or null.
            P1CompleteObjectArray pt1ArrayObj = null;
            // The result object filled during the walk: its batchObj comes from batchdetails and
            // its pt1ArrayObj from the collected records. It is created before the try, so it
            // exists even for a file without the batch root, but it is handed out only when that
            // root was processed.
            P1CompleteObjectArray p1CObjectArrayFinal = new P1CompleteObjectArray();
            // Holds the record being filled. Each p1newcomplete replaces it with a new object
            // before reading children, so the instance created here is not the one that gets
            // stored.
            P1CompleteObject p1CObj = new P1CompleteObject();
            // Each of these working objects is replaced with a new instance at the start of the
            // block that fills it, so one record's or group's data cannot leak into the next
            // through these variables. The instances created here only give the variables a value
            // before the try.
            DrawingObject drawingObjP8 = new DrawingObject();
            AssociationsObject assoc = new AssociationsObject();
            ApplicantObject applicant = new ApplicantObject();
            ApplicantObject applicant1 = new ApplicantObject();
            TransactionDetailsObject transactionDetailsObj = new TransactionDetailsObject();
            PriorityObject priorityObj = new PriorityObject();
            RecordAttachmentsObject recAttachmentsObj = new RecordAttachmentsObject();
            P2RegisterObject p2RegisterObj = new P2RegisterObject();
            P4RequestToRegistrarObject p4ReqToRegObj = new P4RequestToRegistrarObject();
            P8PublicationObject p8pubObj = new P8PublicationObject();
            IPCNumberObject IPCNumberObj = new IPCNumberObject();
            string batchNo = Path.GetFileNameWithoutExtension(infile);
            BatchObject batchObj = new BatchObject();

            // Each typed array is rebuilt from a staging list when its group ends, sized to that
            // list's count, and then handed to the owning object, so every group gets its own
            // array instance even though the variable is reused.
            P1CompleteObject[] pt1CArrayObj; //0
            IPCNumberObject[] internationalClassificationNumber;//9.0
            TransactionDetailsObject[] transactionsObjArray;//11.0
            ApplicantObject[] asobjArray;//5.0-9.1-9.2-11.1-11.2-11.3
            PriorityObject[] priorityObjArray;//9.3
            RecordAttachmentsObject[] recAttachmentObjArray;//1.2-3.2-11.0.3-12.0.8

            // The ArrayLists are untyped staging buffers. ptIArrayList gathers finished records,
            // pcbjArrayList gathers applicant-shaped entries for applicants, substituted
            // applicants, assignees and inventors, and ipcArrayList gathers classification
            // entries. Each is cleared right after its contents are copied out, which is what lets
            // one list serve several groups in turn.
            ArrayList ptIArrayList = new ArrayList();
            ArrayList pcbjArrayList = new ArrayList();
            ArrayList ptArrayList = new ArrayList();
            ArrayList ipcArrayList = new ArrayList();
            ArrayList aoArrayList = new ArrayList();

            // The transaction, priority and attachment buffers work the same way.
            // recAttachmentsArrList serves four attachment blocks, one of them nested inside a
            // transaction, so the clear after each copy is what keeps those blocks apart.
            ArrayList transactionDetailsArrList = new ArrayList();
            ArrayList priorityArrayList = new ArrayList();
            ArrayList recAttachmentsArrList = new ArrayList();

            // The whole file is loaded into this in-memory tree before any field is read, so
            // embedded Base64 content in drawings and attachments is held in memory in full while
            // the walk runs.
            XmlDocument xmDoc = new XmlDocument();
            // Declared outside the try so the finally block can reach it on both the success and
            // the error path.
            XmlTextReader reader = null;
            try
            {
                // The file is opened by path inside the try, so a missing or locked file raises an
                // exception that goes to the same catch block as a parse error and is logged and
                // reported the same way.
                reader = new XmlTextReader(infile);
                // Whitespace nodes are dropped. Without this, indentation text would appear in
                // ChildNodes, and every list loop below would add an extra empty entry for it.
                reader.WhitespaceHandling = WhitespaceHandling.None; 
                // No resolver is set, so DTDs and external entities referenced by the file are
                // never fetched while it loads.
                reader.XmlResolver = null;
                // Load reads the entire document through the configured reader. Text that is not
                // well-formed XML throws here, before any object is filled, and control passes to
                // the catch block.
                xmDoc.Load(reader);
                //first loop -batch details
                batchObj = new BatchObject();
                // Element names are compared after ToLower, so tag case in the file does not
                // matter. Unknown elements at every level are skipped without error.
                foreach (XmlNode nodeBatch in xmDoc.ChildNodes)
                {
                    // Only the element named p1complete_batch is walked. Other top-level nodes of
                    // the document, such as the XML declaration or comments, have names that do
                    // not match and are passed over without effect.
                    if (nodeBatch.Name.ToLower() == "p1complete_batch")
                    {
                        // Children of the root are handled in document order, and batchdetails and
                        // p1newcomplete elements may appear in any order or be interleaved. Each
                        // p1newcomplete adds one record wherever batchdetails sits.
                        foreach (XmlNode nodeMain in nodeBatch.ChildNodes)
                        {
                            // batchObj is not renewed per batchdetails element, so if the root
                            // holds two of them, the second overwrites the fields it contains and
                            // the fields it lacks keep the values from the first.
                            if (nodeMain.Name.ToLower() == "batchdetails")
                            {
                                // Enumerating an XmlNode directly walks its child nodes, the same
                                // as using ChildNodes elsewhere in the method.
                                foreach (XmlNode pt1node in nodeMain)
                                {
                                    switch (pt1node.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText returns the joined text of the element and
                                            // all its descendants. Every batch value here is
                                            // stored as that raw string, with no trimming or type
                                            // check.
                                            batchObj.batchNumber = pt1node.InnerText;
                                            break;
                                        case "uniquecode":
                                            // The unique code is copied as text; nothing in this
                                            // method compares it with other batches or with the
                                            // file being read.
                                            batchObj.uniqueCode = pt1node.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = pt1node.InnerText;
                                            break;
                                        case "recordcount":
                                            // The record count is kept as text and is not compared
                                            // here with the number of p1newcomplete elements
                                            // actually read, so a mismatch does not stop the
                                            // parse.
                                            batchObj.recordCount = pt1node.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only cost is stored as "0", so
                                            // the cost is never an empty string. Non-blank text is
                                            // stored untrimmed and is not checked to be a number.
                                            if (pt1node.InnerText.Trim() != "")
                                            {
                                                batchObj.estimatedBatchCost = pt1node.InnerText;
                                            }
                                            else
                                            {
                                                batchObj.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            // The payment method is copied as text; this method
                                            // does not check it against any set of allowed values.
                                            batchObj.paymentMethod = pt1node.InnerText;
                                            break;
                                        case "creationdate":
                                            // The creation date is stored exactly as written; no
                                            // date format is parsed or enforced.
                                            batchObj.creationDate = pt1node.InnerText;
                                            break;

                                    }
                                }
                                // batchObj is attached only when a batchdetails element exists.
                                // Otherwise the batchObj on the result keeps whatever the new
                                // P1CompleteObjectArray started with.
                                p1CObjectArrayFinal.batchObj = batchObj;
                            }
                            else if (nodeMain.Name.ToLower() == "p1newcomplete")
                            {
                                // Each p1newcomplete element starts a fresh record, so fields from
                                // the previous record never carry over.
                                p1CObj = new P1CompleteObject();
                                // The fee totals start at zero for each record and are not carried
                                // across records.
                                double estimatedFeeTotalVal = 0.00;
                                double accAmtTotalVal = 0.00;
                                // Each child element of the record is matched once against the
                                // cases below. A field element that appears twice is read twice,
                                // and the later value replaces the earlier one.
                                foreach (XmlNode node in nodeMain.ChildNodes)
                                {
                                    //main
                                    switch (node.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // The unique reference is copied as text; nothing here
                                            // checks that it differs from the references of other
                                            // records in the same batch.
                                            p1CObj.uniqueReference = node.InnerText;
                                            break;
                                        case "title":
                                            p1CObj.patentTitle = node.InnerText;
                                            break;
                                        case "applicants":
                                            // applicant1 is used only for the applicants group.
                                            // The separate applicant variable serves the address
                                            // for service and the P2 groups, so the two never
                                            // share an object.
                                            applicant1 = new ApplicantObject();
                                            // One entry is produced per child node of applicants,
                                            // so the resulting array length equals that child
                                            // count.
                                            foreach (XmlNode node1 in node.ChildNodes)
                                            {
                                                switch (node1.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // Within one applicant element, a repeated field
                                                        // element such as two name elements leaves the last
                                                        // value, because the same object is written each
                                                        // time.
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicant1.name = node2.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicant1.address = node2.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicant1.countryCode = node2.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicant1.zipCode = node2.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicant1.town = node2.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicant1.phone = node2.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicant1.fax = node2.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicant1.email = node2.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact text "true" or "1" counts as true.
                                                                    // "True", "yes" or surrounding spaces give false.
                                                                    // The other flag elements below follow the same
                                                                    // rule.
                                                                    if (node2.InnerText == "true" || node2.InnerText == "1")
                                                                    {
                                                                        applicant1.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicant1.displayOwnCountry = false;
                                                                    }

                                                                    break;
                                                            }
                                                        }
                                                        // This break only leaves the inner switch, so the
                                                        // add below still runs for this child.
                                                        break;
                                                }

                                               
                                                // Every child element of applicants adds an entry,
                                                // not only applicant elements. Any other child adds
                                                // an empty ApplicantObject.
                                                pcbjArrayList.Add(applicant1);
                                                // A new object is created after each add because the
                                                // list holds the reference. Reusing it would make
                                                // every entry point to the same applicant.
                                                applicant1 = new ApplicantObject();
                                            }
                                            // The array length equals the number of children
                                            // collected. For example, three applicant elements
                                            // give an array of length 3, and an applicants element
                                            // with no children gives an empty array rather than
                                            // null.
                                            asobjArray = new ApplicantObject[pcbjArrayList.Count];
                                            // CopyTo copies the references, so the array entries
                                            // are the same objects the list held. Clearing the
                                            // list afterwards drops only the list's references and
                                            // leaves the array intact.
                                            pcbjArrayList.CopyTo(asobjArray);
                                            // The shared list is cleared after copying, so it is
                                            // empty when the next group (substituted applicants,
                                            // assignees, inventors) starts filling it.
                                            pcbjArrayList.Clear();
                                            // If a record holds two applicants elements, the
                                            // second array replaces the first, because the list
                                            // was cleared after the first copy and only the latest
                                            // array is assigned.
                                            p1CObj.applicant = asobjArray;
                                            break;
                                        case "addressforservice":
                                            // Unlike applicants, the address for service is one
                                            // object whose fields sit directly under the
                                            // addressforservice element, with no nested applicant
                                            // element, and no displayowncountry flag is read for
                                            // it.
                                            applicant = new ApplicantObject();
                                            foreach (XmlNode node1 in node.ChildNodes)
                                            {
                                                switch (node1.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicant.name = node1.InnerText;
                                                        break;
                                                    case "address":
                                                        applicant.address = node1.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicant.countryCode = node1.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicant.zipCode = node1.InnerText;
                                                        break;
                                                    case "town":
                                                        applicant.town = node1.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicant.phone = node1.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicant.fax = node1.InnerText;
                                                        break;
                                                    case "email":
                                                        applicant.email = node1.InnerText;
                                                        break;
                                                }
                                            }
                                            // If addressforservice appears more than once, the
                                            // last one wins. The same holds for p2register,
                                            // p4requesttoregistrar and p8publication.
                                            p1CObj.addressForService = applicant;
                                            break;
                                        // The lodged flags are read on their own. Nothing here
                                        // checks that a matching p2register, p4requesttoregistrar
                                        // or p8publication element is present when a flag is true,
                                        // or absent when it is false.
                                        case "p2registerlodged":
                                            if (node.InnerText == "true" || node.InnerText == "1")
                                            {
                                                p1CObj.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                p1CObj.p2RegisterLodged = false;
                                            }
                                            break;
                                        // A flag element that is absent leaves the field at the
                                        // value the new P1CompleteObject was created with. Only a
                                        // present element sets it explicitly to true or false.
                                        case "p3declarationlodged":
                                            if (node.InnerText == "true" || node.InnerText == "1")
                                            {
                                                p1CObj.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                p1CObj.p3DeclarationLodged = false;
                                            }
                                            break;
                                        case "p4requesttoregistrarlodged":
                                            if (node.InnerText == "true" || node.InnerText == "1")
                                            {
                                                p1CObj.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                p1CObj.p4RequestToRegistrarLodged = false;
                                            }
                                            break;

                                        case "p7specificationlodged":
                                            if (node.InnerText == "true" || node.InnerText == "1")
                                            {
                                                p1CObj.p7SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                p1CObj.p7SpecificationLodged = false;
                                            }
                                            break;
                                        case "p8publicationlodged":
                                            if (node.InnerText == "true" || node.InnerText == "1")
                                            {
                                                p1CObj.p8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                p1CObj.p8PublicationLodged = false;
                                            }
                                            break;
                                        case "p26statementlodged":
                                            if (node.InnerText == "true" || node.InnerText == "1")
                                            {
                                                p1CObj.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                p1CObj.p26StatementLodged = false;
                                            }
                                            break;
                                        case "specificationpages":
                                            // Page counts are stored as text and are not parsed,
                                            // so a non-numeric value passes through here without
                                            // error.
                                            p1CObj.specificationPages = node.InnerText;
                                            break;
                                        case "drawingpages":
                                            // Drawing pages follow the same rule as specification
                                            // pages: the text is kept as written.
                                            p1CObj.drawingPages = node.InnerText;
                                            break;
                                        // The element name is matched as spelled here,
                                        // "recordattachements", so the file must use that
                                        // spelling.
                                        case "recordattachements":
                                            // Record-level attachments use the shared attachment
                                            // list. It is empty at this point because every
                                            // attachment block clears it right after copying.
                                            recAttachmentsObj = new RecordAttachmentsObject();
                                            foreach (XmlNode node1 in node.ChildNodes)
                                            {
                                                switch (node1.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttachmentsObj.fileDescription = node2.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttachmentsObj.fileExtension = node2.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttachmentsObj.fileType = node2.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    // The file field text is stored as written. Unlike
                                                                    // the P8 drawing and abstract image, attachment
                                                                    // content is not decoded in this method.
                                                                    recAttachmentsObj.fileField = node2.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, each child of the attachments
                                                // element adds one entry, whether or not it is a
                                                // recordattachment.
                                                recAttachmentsArrList.Add(recAttachmentsObj);
                                                recAttachmentsObj = new RecordAttachmentsObject();
                                            }
                                            // For example, two recordattachment children give an
                                            // array of two objects in file order, and an empty
                                            // recordattachements element gives an empty array.
                                            recAttachmentObjArray = new RecordAttachmentsObject[recAttachmentsArrList.Count];
                                            recAttachmentsArrList.CopyTo(recAttachmentObjArray);
                                            // recAttachmentsArrList is shared by the record,
                                            // request and publication attachment blocks, so it
                                            // must be empty again after each copy.
                                            recAttachmentsArrList.Clear();
                                            // A second recordattachements element in the same
                                            // record replaces this array rather than adding to it.
                                            p1CObj.recAttachments = recAttachmentObjArray;
                                            break;

                                        //P2 Register
                                        case "p2register":
                                            // A new P2RegisterObject is built for each p2register
                                            // element, so any sub-group missing from the file
                                            // leaves its property as the new object set it.
                                            p2RegisterObj = new P2RegisterObject();
                                            foreach (XmlNode node1 in node.ChildNodes)
                                            {
                                                switch (node1.Name.ToLower())
                                                {
                                                    case "provisionalapplicationnumber":
                                                        // Provisional number and lodging date are kept as
                                                        // text with no format check.
                                                        p2RegisterObj.provApplicationNumber = node1.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        p2RegisterObj.provisionalLodgingDate = node1.InnerText;
                                                        break;
                                                    // Every child of ipc adds one classification entry.
                                                    // Only internationalclassificationnumber children
                                                    // get their section, class and subclass filled.
                                                    case "ipc":
                                                        // IPCNumberObj is renewed after every child of ipc,
                                                        // so each list entry is a separate object.
                                                        IPCNumberObj = new IPCNumberObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "internationalclassificationnumber":
                                                                    // Section, class and subclass are read from child
                                                                    // elements. If one is missing, that property of the
                                                                    // entry stays as the new object set it.
                                                                    foreach (XmlNode node3 in node2.ChildNodes)
                                                                    {
                                                                        switch (node3.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                IPCNumberObj.section = node3.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                IPCNumberObj.ipcClass = node3.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                IPCNumberObj.subClass = node3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Entries are added in file order, so the
                                                            // classifications keep the order in which they are
                                                            // listed.
                                                            ipcArrayList.Add(IPCNumberObj);
                                                            IPCNumberObj = new IPCNumberObject();
                                                        }
                                                        // For example, an ipc element with children for two
                                                        // classifications gives an array of length 2, with
                                                        // the first listed classification at index 0.
                                                        internationalClassificationNumber = new IPCNumberObject[ipcArrayList.Count];
                                                        ipcArrayList.CopyTo(internationalClassificationNumber);
                                                        ipcArrayList.Clear();
                                                        // The classification array belongs to the P2
                                                        // register, not to the record itself.
                                                        p2RegisterObj.internationalClassificationNumber = internationalClassificationNumber;
                                                        break;
                                                    case "applicantssubstituted":
                                                        // Assigning a new object to applicant here does not
                                                        // touch the address for service already stored,
                                                        // because that property still points to the earlier
                                                        // object.
                                                        applicant = new ApplicantObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    // Substituted applicants read the same eight contact
                                                                    // fields as the address for service. The
                                                                    // displayowncountry flag is read only in the
                                                                    // applicants group.
                                                                    foreach (XmlNode node3 in node2.ChildNodes)
                                                                    {
                                                                        switch (node3.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = node3.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = node3.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = node3.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = node3.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicant.town = node3.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicant.phone = node3.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicant.fax = node3.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicant.email = node3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            pcbjArrayList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        // The shared applicant list is empty when this group
                                                        // starts because the applicants block and every P2
                                                        // applicant-shaped group clear it after copying; a
                                                        // leftover entry would otherwise appear in this
                                                        // array.
                                                        asobjArray = new ApplicantObject[pcbjArrayList.Count];
                                                        pcbjArrayList.CopyTo(asobjArray);
                                                        pcbjArrayList.Clear();
                                                        p2RegisterObj.applicantSubstituted = asobjArray;
                                                        break;
                                                    case "assignees":
                                                        // Assignees are stored as ApplicantObject entries
                                                        // with the same field set as substituted applicants.
                                                        applicant = new ApplicantObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    // Only assignee children get fields filled. Any
                                                                    // other child of assignees still adds an empty entry
                                                                    // below.
                                                                    foreach (XmlNode node3 in node2.ChildNodes)
                                                                    {
                                                                        switch (node3.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = node3.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = node3.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = node3.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = node3.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicant.town = node3.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicant.phone = node3.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicant.fax = node3.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicant.email = node3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            pcbjArrayList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        asobjArray = new ApplicantObject[pcbjArrayList.Count];
                                                        pcbjArrayList.CopyTo(asobjArray);
                                                        pcbjArrayList.Clear();
                                                        // The assignee array is attached to the P2 register
                                                        // and is separate from the record's own applicants
                                                        // array.
                                                        p2RegisterObj.assignees = asobjArray;
                                                        break;
                                                    // Inventors read only name, address, country code
                                                    // and zip code. Other applicant fields in an
                                                    // inventor element are ignored.
                                                    case "inventors":
                                                        applicant = new ApplicantObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "inventor":
                                                                    foreach (XmlNode node3 in node2.ChildNodes)
                                                                    {
                                                                        switch (node3.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = node3.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = node3.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = node3.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = node3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // As in the other groups, each child of inventors
                                                            // adds one entry, so the array length matches the
                                                            // number of child nodes.
                                                            pcbjArrayList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        asobjArray = new ApplicantObject[pcbjArrayList.Count];
                                                        pcbjArrayList.CopyTo(asobjArray);
                                                        pcbjArrayList.Clear();
                                                        // Inventors end up in their own array on the P2
                                                        // register.
                                                        p2RegisterObj.inventors = asobjArray;
                                                        break;
                                                    case "priorities":
                                                        // priorityObj is renewed after each child, so each
                                                        // priority in the array is a separate object with
                                                        // its own five text fields.
                                                        priorityObj = new PriorityObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "priority":
                                                                    foreach (XmlNode node3 in node2.ChildNodes)
                                                                    {
                                                                        switch (node3.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                priorityObj.priorityNo = node3.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                priorityObj.priorityCountry = node3.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                priorityObj.priorityDate = node3.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                priorityObj.priorityType = node3.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                priorityObj.restrictions = node3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Each child of priorities adds one PriorityObject.
                                                            // The dates and numbers are kept as raw text, with
                                                            // no parsing or validation.
                                                            priorityArrayList.Add(priorityObj);
                                                            priorityObj = new PriorityObject();
                                                        }
                                                        // For example, two priority elements give an array
                                                        // of length 2 in file order, and a priorities
                                                        // element with no children gives an empty array.
                                                        priorityObjArray = new PriorityObject[priorityArrayList.Count];
                                                        priorityArrayList.CopyTo(priorityObjArray);
                                                        priorityArrayList.Clear();
                                                        p2RegisterObj.priority = priorityObjArray;
                                                        break;
                                                    case "additiontopatentno":
                                                        // The addition-to-patent number and the
                                                        // fresh-application basis below are copied as text
                                                        // without checks.
                                                        p2RegisterObj.additionToPatentNo = node1.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        p2RegisterObj.freshApplicationBasedOn = node1.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        // The date of any change is text; no date parsing is
                                                        // done.
                                                        p2RegisterObj.dateOfAnyChange = node1.InnerText;
                                                        break;
                                                }
                                            }
                                            // The P2 register is assigned after all its children
                                            // are read. A second p2register element builds a new
                                            // object and replaces this one.
                                            p1CObj.p2Register = p2RegisterObj;
                                            break;
                                        //P4 Request To Registrar
                                        case "p4requesttoregistrar":
                                            // A new P4RequestToRegistrarObject is built per
                                            // element. Only its requests child is read; other
                                            // children are ignored.
                                            p4ReqToRegObj = new P4RequestToRegistrarObject();
                                            foreach (XmlNode node1 in node.ChildNodes)
                                            {
                                                switch (node1.Name.ToLower())
                                                {
                                                    // If requests appears twice, the second transaction
                                                    // array replaces the first on the same P4 object.
                                                    case "requests":
                                                        // One TransactionDetailsObject is built per child of
                                                        // requests, and each one has its own attachments
                                                        // array.
                                                        transactionDetailsObj = new TransactionDetailsObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                // Names are matched after ToLower, which leaves
                                                                // underscores in place, so the file must write
                                                                // details_of_transaction with underscores.
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode node3 in node2.ChildNodes)
                                                                    {
                                                                        switch (node3.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                // This section belongs to the transaction and is
                                                                                // separate from the IPC section read in the P2
                                                                                // register.
                                                                                transactionDetailsObj.section = node3.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transactionDetailsObj.regulation = node3.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transactionDetailsObj.transactionCode = node3.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                // The description text goes to transDescription.
                                                                                // descriptionfordisplay is a separate element stored
                                                                                // in its own property.
                                                                                transactionDetailsObj.transDescription = node3.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                if (node3.InnerText == "true" || node3.InnerText == "1")
                                                                                {
                                                                                    transactionDetailsObj.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transactionDetailsObj.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                transactionDetailsObj.descriptionForDisplay = node3.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // The effective date is kept as text with no
                                                                                // parsing, unlike the estimated fee below, whose
                                                                                // trimmed value is parsed into the running total.
                                                                                transactionDetailsObj.effectiveDate = node3.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The fee text is stored as given, including spaces.
                                                                                // Only the running total uses the trimmed value, and
                                                                                // blank fees add nothing to it.
                                                                                transactionDetailsObj.estimatedFee = node3.InnerText;
                                                                                if (transactionDetailsObj.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // The fee is parsed with the invariant culture, so
                                                                                    // "12.50" reads as 12.5 on any machine locale. Fees
                                                                                    // of 12.50 and 7.50 give a total of 20.0. Text that
                                                                                    // is not a number throws, and the whole batch then
                                                                                    // returns null.
                                                                                    estimatedFeeTotalVal = estimatedFeeTotalVal + Double.Parse(transactionDetailsObj.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            case "recordattachements":
                                                                                // Attachments of a transaction are built the same
                                                                                // way as record-level attachments, but the resulting
                                                                                // array is stored on the transaction, not on the
                                                                                // record.
                                                                                recAttachmentsObj = new RecordAttachmentsObject();
                                                                                foreach (XmlNode node4 in node3.ChildNodes)
                                                                                {
                                                                                    switch (node4.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode node5 in node4.ChildNodes)
                                                                                            {
                                                                                                switch (node5.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recAttachmentsObj.fileDescription = node5.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recAttachmentsObj.fileExtension = node5.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recAttachmentsObj.fileType = node5.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recAttachmentsObj.fileField = node5.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    recAttachmentsArrList.Add(recAttachmentsObj);
                                                                                    recAttachmentsObj = new RecordAttachmentsObject();
                                                                                }
                                                                                // Attachments nested in a transaction use the same
                                                                                // shared list. It is cleared here before the outer
                                                                                // transaction list is copied.
                                                                                recAttachmentObjArray = new RecordAttachmentsObject[recAttachmentsArrList.Count];
                                                                                recAttachmentsArrList.CopyTo(recAttachmentObjArray);
                                                                                recAttachmentsArrList.Clear();
                                                                                // Each transaction gets its own attachment array,
                                                                                // even when two transactions list the same
                                                                                // attachments in the file.
                                                                                transactionDetailsObj.recAttachments = recAttachmentObjArray;
                                                                                break;
                                                                        }
                                                                    }
                                                                    // This break only leaves the inner switch, so the
                                                                    // transaction is still added below.
                                                                    break;
                                                            }
                                                            // Each child of requests adds one transaction,
                                                            // whether or not it is details_of_transaction. Any
                                                            // other child adds a transaction with no fields set.
                                                            transactionDetailsArrList.Add(transactionDetailsObj);
                                                            transactionDetailsObj = new TransactionDetailsObject();
                                                        }
                                                        // For example, a requests element holding three
                                                        // details_of_transaction elements gives an array of
                                                        // three transactions, each with its own fee text and
                                                        // attachment array.
                                                        transactionsObjArray = new TransactionDetailsObject[transactionDetailsArrList.Count];
                                                        transactionDetailsArrList.CopyTo(transactionsObjArray);
                                                        transactionDetailsArrList.Clear();
                                                        p4ReqToRegObj.transactionDetails = transactionsObjArray;
                                                        break;
                                                }
                                            }
                                            // A second p4requesttoregistrar element replaces this
                                            // object.
                                            p1CObj.p4RequestToRegistrar = p4ReqToRegObj;
                                            break;
                                        //P8 Publication
                                        case "p8publication":
                                            // A new publication object is built per p8publication
                                            // element. Its drawing and abstract image stay as the
                                            // new object set them unless a usable image is read.
                                            p8pubObj = new P8PublicationObject();
                                            foreach (XmlNode node1 in node.ChildNodes)
                                            {
                                                switch (node1.Name.ToLower())
                                                {
                                                    case "abstract":
                                                        p8pubObj.patentAbstract = node1.InnerText;
                                                        break;
                                                    case "displaydrawing":
                                                        // The displaydrawing element sets displayDevice, and
                                                        // displayabstractimage further down sets
                                                        // displayAbstractDevice. Both use the same
                                                        // exact-text rule as the other flags.
                                                        if (node1.InnerText == "true" || node1.InnerText == "1")
                                                        {
                                                            p8pubObj.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8pubObj.displayDevice = false;
                                                        }
                                                        break;
                                                    case "drawing":
                                                        // drawingObjP8 is shared by the drawing and the
                                                        // abstract image, and a new object is assigned
                                                        // before each one, so an abstract image read later
                                                        // does not change the drawing already stored.
                                                        drawingObjP8 = new DrawingObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    // The extension is stored in the property spelled
                                                                    // extenstion, as the object defines it.
                                                                    drawingObjP8.extenstion = node2.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // The drawing is decoded from Base64 text into an
                                                                    // image here. A decode failure throws and ends the
                                                                    // parse for the whole file.
                                                                    drawingObjP8.imageData = cm.Base64ToImage(node2.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        // The drawing is attached only when the extension is
                                                        // not the empty string and image data was produced.
                                                        // Otherwise p8pubObj.drawing keeps its previous
                                                        // value.
                                                        if (drawingObjP8.extenstion != "" && drawingObjP8.imageData != null)
                                                        {
                                                            p8pubObj.drawing = drawingObjP8;
                                                        }
                                                        break;
                                                    case "displayabstractimage":
                                                        if (node1.InnerText == "true" || node1.InnerText == "1")
                                                        {
                                                            p8pubObj.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8pubObj.displayAbstractDevice = false;
                                                        }
                                                        break;
                                                    case "abstractimage":
                                                        // Renewing the shared object here keeps the drawing
                                                        // already attached to p8pubObj unchanged.
                                                        drawingObjP8 = new DrawingObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "abstractfileextension":
                                                                    drawingObjP8.extenstion = node2.InnerText;
                                                                    break;
                                                                case "abstractfield":
                                                                    // Like the drawing field, the abstract field is
                                                                    // decoded during the parse, so a value that cannot
                                                                    // be decoded also ends the whole file's parse in the
                                                                    // catch block.
                                                                    drawingObjP8.imageData = cm.Base64ToImage(node2.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        // The abstract image follows the same rule as the
                                                        // drawing, using its own extension and field element
                                                        // names.
                                                        if (drawingObjP8.extenstion != "" && drawingObjP8.imageData != null)
                                                        {
                                                            p8pubObj.abstractDrawing = drawingObjP8;
                                                        }
                                                        break;
                                                    case "recordattachements":
                                                        // Publication attachments go to p8pubObj, separate
                                                        // from the record-level and transaction attachments,
                                                        // though all three use the same staging list.
                                                        recAttachmentsObj = new RecordAttachmentsObject();
                                                        foreach (XmlNode node2 in node1.ChildNodes)
                                                        {
                                                            switch (node2.Name.ToLower())
                                                            {
                                                                case "recordattachment":
                                                                    foreach (XmlNode node3 in node2.ChildNodes)
                                                                    {
                                                                        switch (node3.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                recAttachmentsObj.fileDescription = node3.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                recAttachmentsObj.fileExtension = node3.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                recAttachmentsObj.fileType = node3.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                recAttachmentsObj.fileField = node3.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            recAttachmentsArrList.Add(recAttachmentsObj);
                                                            recAttachmentsObj = new RecordAttachmentsObject();
                                                        }
                                                        recAttachmentObjArray = new RecordAttachmentsObject[recAttachmentsArrList.Count];
                                                        recAttachmentsArrList.CopyTo(recAttachmentObjArray);
                                                        recAttachmentsArrList.Clear();
                                                        // A second recordattachements element inside the
                                                        // same publication replaces this array.
                                                        p8pubObj.recAttachments = recAttachmentObjArray;
                                                        break;
                                                }
                                            }
                                            // The publication object is attached after all its
                                            // children are read. A second p8publication element
                                            // replaces it.
                                            p1CObj.p8Publication = p8pubObj;
                                            break;
                                    }
                                }
                                // The record is added after all its children are walked, so a
                                // p1newcomplete element with no children still adds a record with
                                // every field as the new object set it.
                                ptIArrayList.Add(p1CObj);
                                // A fresh object is created after the add, so a stray reference
                                // can never change the stored record.
                                p1CObj = new P1CompleteObject();
                            }
                        }
                        // Records keep the order of their p1newcomplete elements in the file. The
                        // list is cleared so it stays empty for any later batch root.
                        pt1CArrayObj = new P1CompleteObject[ptIArrayList.Count];
                        // For example, a batch root holding four p1newcomplete elements gives an
                        // array of length 4. A root with none gives an empty array, and the result
                        // is still returned rather than null.
                        ptIArrayList.CopyTo(pt1CArrayObj);
                        ptIArrayList.Clear();
                        // The records array is stored even when batchdetails is missing, so a
                        // result can carry records with no batch details attached.
                        p1CObjectArrayFinal.pt1ArrayObj = pt1CArrayObj;
                        // The result is set only inside the p1complete_batch branch. A file
                        // without that root element yields null, not an empty array.
                        pt1ArrayObj = p1CObjectArrayFinal;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is first written to the local log file, whose folder and file name
                // come from configuration.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod() , "Internal Error", "Error catched in the specific method."+ ex.Message );
                // Any parse failure discards all records already read. The caller gets null, never
                // a partly filled batch.
                pt1ArrayObj = null;
                // Failures while reporting to the service are swallowed, so a network error cannot
                // replace the null result with a new exception.
                try
                {
                    // The client is created inside the inner try, so a failure to construct it is
                    // swallowed along with any failure of the call.
                    ApplicationServicesSoapClient aSS = new ApplicationServicesSoapClient();
                    // TLS 1.2 is set on the process-wide ServicePointManager before the remote
                    // call is made, so it also affects later connections in this process.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The report carries the exception type, message and stack trace, the client
                    // version and the method name, and is sent with the stored user credentials.
                    aSS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - Version " + cm.AssemblyVersion, GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {

                }
            }
            finally
            {
                // The reader is closed on both the success and the error path, which releases the
                // file handle.
                reader.Close();
            }
            // The value returned is either the result built inside the batch root branch, or null
            // from a missing root or from the catch block.
            return pt1ArrayObj;
        }
    }
}

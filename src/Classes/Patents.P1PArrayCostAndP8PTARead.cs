/*
 * Reads patent batch XML files into in-memory objects, using the whole-document XmlDocument model.
 * P1PReadObjectArray walks the children of a provisional batch root and builds one
 * P1ProvisionalObject per record, with nested arrays for applicants, register details, requests
 * and attachments. As it reads each record's request fees, it adds them to a running cost total
 * kept in a local BatchObject. GetP1PCostReference reads the same kind of file again through fixed
 * XPath paths and returns only the batch cost text and the last unique reference. P8PTARead reads
 * a publication batch into a six-column DataView, one row per record. All three methods handle
 * errors in the same way: log the exception, try to report it to a SOAP service, and return null
 * or a partly filled result.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using TorteVik.CUBAApplicationWS;
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;

namespace TorteVik.Classes
{
    partial class Patents
    {
        // function for retrieving the P1 Provisional data from XML
        public P1ProvisionalObject[] P1PReadObjectArray(String xmlFile)
        {
            // set up grid view headers
            DataView dView = new DataView(new DataTable("XmlData"));

            // These four columns are set up but this method never adds rows to the view, and the
            // catch block sets it to null. The records go back through the returned array instead.
            dView.Table.Columns.Add("UniqueNo");
            dView.Table.Columns.Add("Title");
            dView.Table.Columns.Add("Class");
            dView.Table.Columns.Add("Status");

            // p1New is given a starting object here, but each p1newprovisional element replaces it
            // before any field is set. It is replaced again after the record is added to arrR, so
            // no two records share one instance.
            P1ProvisionalObject p1New = new P1ProvisionalObject();
            // batchDetails holds the header fields, and in estimatedBatchCost it keeps the running
            // cost total as invariant-culture text. It lives only inside this method, and the
            // returned records carry none of its values. If no BatchDetails element comes before a
            // record, the cost step parses estimatedBatchCost from a freshly built object, so that
            // field's default decides what the parse sees.
            BatchObject batchDetails = new BatchObject();

            // The whole file is loaded into this document model before any record is read, so
            // memory use grows with the file size and nothing is returned until the last element
            // has been walked.
            XmlDocument xmlDoc = new XmlDocument();
            // Declared null here so that the finally block can refer to it. It is only assigned
            // once the try block starts.
            XmlTextReader txtReader = null;
            // arrR gathers finished records in document order, so the returned array keeps the
            // order of the p1newprovisional elements in the file.
            ArrayList arrR = new ArrayList();
            // arrRecords is the only value the method hands back to its caller.
            P1ProvisionalObject[] arrRecords = null;

            DrawingObject attachments = new DrawingObject();

            // applicantDetails is a scratch object for the applicants section only. It is filled
            // from one child element, added to arrApplicant and then replaced.
            ApplicantObject applicantDetails = new ApplicantObject();
            // prevApptDetails is a second scratch object, reused for the address for service and
            // for the substituted applicants, assignees and inventors inside the P2 register. Each
            // of those sections creates a fresh one first, so values from one section never flow
            // into the next.
            ApplicantObject prevApptDetails = new ApplicantObject();
            // transDetails, priorityDetails and recAttach follow the same cycle: create, fill from
            // one child element, add to a shared list, create again. recAttach serves both the
            // transaction-level and the record-level attachments.
            TransactionDetailsObject transDetails = new TransactionDetailsObject();
            PriorityObject priorityDetails = new PriorityObject();
            RecordAttachmentsObject recAttach = new RecordAttachmentsObject();
            // p2RegisterObj and p4ReqObj are rebuilt at the start of their sections and attached
            // to the record as a whole when the section ends.
            P2RegisterObject p2RegisterObj = new P2RegisterObject();
            P4RequestToRegistrarObject p4ReqObj = new P4RequestToRegistrarObject();
            // ipcNumObj collects one classification entry. It is added to the arrIPC list before
            // arrIpc receives the copy for the register.
            IPCNumberObject ipcNumObj = new IPCNumberObject();
            IPCNumberObject[] arrIpc;
            ArrayList arrIPC = new ArrayList();

            // This is the file name without folder or extension, for example "B0042" from
            // "C:\in\B0042.xml". It is worked out here but not read again in this method.
            string batchNo = Path.GetFileNameWithoutExtension(xmlFile);

            // Transaction Details and Applicant Details arrays
            TransactionDetailsObject[] arrTransDetails;
            // These typed arrays are reassigned for every section, so the array given to one
            // record is never the same array object as another record's.
            ApplicantObject[] arrApplicantDetails;
            PriorityObject[] arrPriority;
            RecordAttachmentsObject[] arrRecAttach;

            // These lists are shared by every section of every record. Each one is copied into a
            // typed array and then cleared, so the next section starts empty. If a Clear call is
            // dropped, entries from one record would leak into the next.
            ArrayList arrApplicant = new ArrayList();
            // arrTransactions gathers the transactions of one requests element and is emptied as
            // soon as they are copied into the request object.
            ArrayList arrTransactions = new ArrayList();
            // arrPriorities gathers the priority entries of one priorities element and is emptied
            // after each copy.
            ArrayList arrPriorities = new ArrayList();
            ArrayList arrRequests = new ArrayList();
            ArrayList arrAttachments = new ArrayList();
            // arrAttachmentsLodge is used both for the attachments inside one transaction and for
            // the attachments of the whole record. The transaction-level use is nested inside the
            // p4requesttoregistrar case and ends with a Clear before the record-level case can
            // run, so the two sets never mix.
            ArrayList arrAttachmentsLodge = new ArrayList();

            // Any exception in this block leaves arrRecords as null, because it is only assigned
            // after a whole batch root has been read. One bad value, such as a fee that is not a
            // number, therefore loses every record in the file.
            try
            {
                // A missing or unreadable file throws here, and the method then takes the catch
                // path without reading any record.
                txtReader = new XmlTextReader(xmlFile);
                // Ignoring whitespace keeps formatting text out of ChildNodes, so the loops below
                // see only elements. The case labels do not handle text nodes, but some loops
                // still add one entry per child node.
                txtReader.WhitespaceHandling = WhitespaceHandling.None;
                // Load parses the whole file in one step. Malformed XML throws an XmlException, so
                // no records are built and the method returns null.
                xmlDoc.Load(txtReader);
                batchDetails = new BatchObject();

                // The document's ChildNodes can hold the XML declaration, comments and processing
                // instructions as well as the single root element. The loop tests each node's
                // name, so those other nodes are passed over.
                XmlNodeList nodeList = xmlDoc.ChildNodes;

                // 1st layer root node
                foreach (XmlNode node in nodeList)
                {
                    // Names are compared in lower case, so "P1PROVISIONAL_BATCH" and
                    // "p1provisional_batch" both match. The XPath queries in GetP1PCostReference
                    // are case-sensitive, though, so the two methods do not accept quite the same
                    // files.
                    if (node.Name.ToLower() == "p1provisional_batch")
                    {
                        // 2nd layer for each record
                        XmlNodeList childNodeList = node.ChildNodes;
                        // Children of the root other than batchdetails and p1newprovisional fall
                        // through both tests and are ignored, for example comments or unknown
                        // elements.
                        foreach (XmlNode childNode in childNodeList)
                        {
                            // batch details node
                            if (childNode.Name.ToLower() == "batchdetails")
                            {
                                // A new BatchObject replaces any earlier one, including the
                                // running cost total. A second BatchDetails element, or one placed
                                // after the records, would therefore reset the total. BatchDetails
                                // has to come before the records for their fees to be added to it.
                                batchDetails = new BatchObject();
                                // batch details subnodes
                                foreach (XmlNode subNode in childNode)
                                {
                                    // A sub-element not listed in the cases is skipped. When the
                                    // same sub-element appears twice, the later value overwrites
                                    // the earlier one.
                                    switch (subNode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // The batch number is stored on batchDetails only. It
                                            // is not copied onto any record, so the returned
                                            // records do not carry it.
                                            batchDetails.batchNumber = subNode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchDetails.uniqueCode = subNode.InnerText;
                                            break;
                                        case "useraccount":
                                            // The user account from the file is kept on
                                            // batchDetails, and nothing in this method checks it.
                                            batchDetails.userAccount = subNode.InnerText;
                                            break;
                                        case "recordcount":
                                            // recordCount is kept as text and is not compared with
                                            // the number of p1newprovisional elements actually
                                            // read.
                                            batchDetails.recordCount = subNode.InnerText;
                                            break;
                                        // A blank or whitespace-only cost is stored as "0". The
                                        // total further down can then parse it instead of failing
                                        // on an empty string.
                                        case "estimatedbatchcost":
                                            //REMARKING - BATCH COST
                                            if (subNode.InnerText.Trim() != "")
                                            {
                                                // The original text is kept untrimmed. The later
                                                // double.Parse accepts leading and trailing white
                                                // space, so a value such as " 40 " still parses to
                                                // 40.
                                                batchDetails.estimatedBatchCost = subNode.InnerText;
                                            }
                                            else
                                            {
                                                batchDetails.estimatedBatchCost = "0"; // DEFAULT TO 0
                                            }
                                            break;
                                        case "paymentmethod":
                                            // The payment method is stored as text, and no list of
                                            // allowed values is checked.
                                            batchDetails.paymentMethod = subNode.InnerText;
                                            break;
                                        case "creationdate":
                                            // The creation date is stored exactly as written, and
                                            // no date format is checked here.
                                            batchDetails.creationDate = subNode.InnerText;
                                            break;
                                    }
                                }
                            }

                            else if (childNode.Name.ToLower() == "p1newprovisional")
                            {
                                // Each record starts from a fresh object, so fields missing from
                                // one record are not carried over from the record before it.
                                p1New = new P1ProvisionalObject();

                                // These two totals are reset for every record. dblActualCost adds
                                // up only the fees of this record's requests.
                                double dblTotalBatchCost = 0;
                                double dblActualCost = 0;

                                // Each case below handles one section of the record. Sections may
                                // come in any order, and a section that appears twice replaces
                                // what the first one stored on p1New.
                                foreach (XmlNode candidateSubNode in childNode)
                                {
                                    switch (candidateSubNode.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // The unique reference is taken as raw text, including
                                            // any surrounding white space. Nothing here trims or
                                            // validates it.
                                            p1New.uniqueReference = candidateSubNode.InnerText;
                                            break;
                                        case "title":
                                            // InnerText joins the text of all descendants, so any
                                            // markup inside the title is flattened into one plain
                                            // string.
                                            p1New.patentTitle = candidateSubNode.InnerText;
                                            break;
                                        
                                        case "applicants":
                                            // One applicant object is added for every child node
                                            // of the applicants element, not only for "applicant"
                                            // elements. An element with another name still adds an
                                            // empty entry.
                                            applicantDetails = new ApplicantObject();
                                            foreach (XmlNode subNode in candidateSubNode.ChildNodes)
                                            {
                                                switch (subNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // Only the fields named below are copied. A field
                                                        // missing from the XML keeps whatever value a new
                                                        // ApplicantObject starts with.
                                                        foreach (XmlNode testSubNode in subNode.ChildNodes)
                                                        {
                                                            switch (testSubNode.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    // Each contact field is copied from InnerText as is,
                                                                    // so entities arrive already decoded and surrounding
                                                                    // spaces are kept.
                                                                    applicantDetails.name = testSubNode.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantDetails.address = testSubNode.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantDetails.countryCode = testSubNode.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantDetails.zipCode = testSubNode.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantDetails.town = testSubNode.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantDetails.phone = testSubNode.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantDetails.fax = testSubNode.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantDetails.email = testSubNode.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact text "true" or "1" counts as true.
                                                                    // "True" or "TRUE" reads as false here, while
                                                                    // useowndescription further down ignores case.
                                                                    if (testSubNode.InnerText == "true" || testSubNode.InnerText == "1")
                                                                    {
                                                                        applicantDetails.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantDetails.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // The object is added and then replaced, so each
                                                // entry in the list is a separate instance. If the
                                                // reset below is removed, every entry would point to
                                                // the same object.
                                                arrApplicant.Add(applicantDetails);
                                                applicantDetails = new ApplicantObject();
                                            }
                                            // If the element has no children, this produces an
                                            // empty array rather than null.
                                            arrApplicantDetails = new ApplicantObject[arrApplicant.Count];
                                            arrApplicant.CopyTo(arrApplicantDetails);
                                            arrApplicant.Clear();
                                            p1New.applicant = arrApplicantDetails;
                                            break;
                                        // The address for service is a single object, not a list.
                                        // If the element appears more than once, the last one
                                        // wins.
                                        case "addressforservice":
                                            // A fresh object is made even when the element is
                                            // empty. p1New.addressForService is then set to an
                                            // object with default fields rather than left unset.
                                            prevApptDetails = new ApplicantObject();

                                            foreach (XmlNode subNode in candidateSubNode.ChildNodes)
                                            {
                                                switch (subNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        // Here the contact fields are read directly under
                                                        // addressforservice, with no inner applicant wrapper
                                                        // as in the applicants section.
                                                        prevApptDetails.name = subNode.InnerText;
                                                        break;
                                                    case "address":
                                                        prevApptDetails.address = subNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        prevApptDetails.countryCode = subNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        prevApptDetails.zipCode = subNode.InnerText;
                                                        break;
                                                    case "town":
                                                        prevApptDetails.town = subNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        prevApptDetails.phone = subNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        prevApptDetails.fax = subNode.InnerText;
                                                        break;
                                                    case "email":
                                                        prevApptDetails.email = subNode.InnerText;
                                                        break;
                                                }
                                            }
                                            // subnodes of candidate node
                                            p1New.addressForService = prevApptDetails;
                                            break;
                                        case "p2registerlodged":
                                            // As with displayOwnCountry, only "true" or "1" in
                                            // exact case set this flag. Anything else, including
                                            // an empty element, gives false.
                                            if (candidateSubNode.InnerText == "true" || candidateSubNode.InnerText == "1")
                                            {
                                                p1New.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                p1New.p2RegisterLodged = false;
                                            }
                                            break;
                                        // P3, P4, P6 and P26 use the same exact-case test as P2. A
                                        // flag whose element is missing from the record is never
                                        // assigned, so it keeps the default of a new
                                        // P1ProvisionalObject instead of being set to false here.
                                        case "p3declarationlodged":
                                            if (candidateSubNode.InnerText == "true" || candidateSubNode.InnerText == "1")
                                            {
                                                p1New.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                p1New.p3DeclarationLodged = false;
                                            }
                                            break;
                                        case "p4requesttoregistrarlodged":
                                            if (candidateSubNode.InnerText == "true" || candidateSubNode.InnerText == "1")
                                            {
                                                p1New.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                p1New.p4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "p6specificationlodged":
                                            if (candidateSubNode.InnerText == "true" || candidateSubNode.InnerText == "1")
                                            {
                                                p1New.p6SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                p1New.p6SpecificationLodged = false;
                                            }
                                            break;
                                        case "p26statementlodged":
                                            if (candidateSubNode.InnerText == "true" || candidateSubNode.InnerText == "1")
                                            {
                                                p1New.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                p1New.p26StatementLodged = false;
                                            }
                                            break;
                                        // Page counts are kept as text and are not checked to be
                                        // numbers.
                                        case "specificationpages":
                                            // The page count text is passed on as written, so " 12
                                            // " or "twelve" reaches the record unchanged.
                                            p1New.specificationPages = candidateSubNode.InnerText;
                                            break;
                                        case "drawingpages":
                                            p1New.drawingPages = candidateSubNode.InnerText;
                                            break;
                                        case "p2register":
                                            // Unlike the applicant lists, this object is assigned
                                            // as a whole after the loop. The IPC, substituted
                                            // applicant, assignee, inventor and priority arrays
                                            // inside it all use the shared temporary lists, which
                                            // are cleared after each copy.
                                            p2RegisterObj = new P2RegisterObject();

                                            // Only the sub-elements listed below are read. Scalar
                                            // fields are copied as plain text, and each list
                                            // section builds its own array through the shared
                                            // temporary lists.
                                            foreach (XmlNode subNode in candidateSubNode.ChildNodes)
                                            {
                                                switch (subNode.Name.ToLower())
                                                {
                                                    case "provisionalapplicationnumber":
                                                        // The provisional application number and lodging
                                                        // date are kept as text, and the date is not parsed.
                                                        p2RegisterObj.provApplicationNumber = subNode.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        p2RegisterObj.provisionalLodgingDate = subNode.InnerText;
                                                        break;
                                                    case "ipc":
                                                        // Every child of the ipc element adds one entry,
                                                        // even one that is not
                                                        // "internationalclassificationnumber". An unexpected
                                                        // child therefore adds an IPC object with no values.
                                                        ipcNumObj = new IPCNumberObject();
                                                        // Each child of the ipc element becomes one
                                                        // IPCNumberObject. For example, two
                                                        // internationalclassificationnumber children give an
                                                        // array of two entries, in document order.
                                                        foreach (XmlNode subSubNode in subNode.ChildNodes)
                                                        {
                                                            switch (subSubNode.Name.ToLower())
                                                            {
                                                                case "internationalclassificationnumber":
                                                                    // retrieve subsub nodes
                                                                    foreach (XmlNode subSubSubNode in subSubNode.ChildNodes)
                                                                    {
                                                                        switch (subSubSubNode.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                ipcNumObj.section = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                ipcNumObj.ipcClass = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                ipcNumObj.subClass = subSubSubNode.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // The entry is added for each child node whether or
                                                            // not its section, class or subclass were found.
                                                            arrIPC.Add(ipcNumObj);
                                                            ipcNumObj = new IPCNumberObject();
                                                        }
                                                        arrIpc = new IPCNumberObject[arrIPC.Count];
                                                        arrIPC.CopyTo(arrIpc);
                                                        arrIPC.Clear();
                                                        // A second ipc element in the same P2 register
                                                        // replaces this array rather than adding to it.
                                                        p2RegisterObj.internationalClassificationNumber = arrIpc;
                                                        break;
                                                    case "applicantssubstituted":
                                                        // This uses the same shared arrApplicant list as the
                                                        // applicants section above. That only works because
                                                        // that section clears the list once it has been
                                                        // copied.
                                                        prevApptDetails = new ApplicantObject();

                                                        // Each child of applicantssubstituted becomes one
                                                        // entry, filled from the eight contact fields also
                                                        // used for address for service. displayowncountry is
                                                        // not read here, so these entries keep that field's
                                                        // default.
                                                        foreach (XmlNode subSubNode in subNode.ChildNodes)
                                                        {
                                                            switch (subSubNode.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode subSubSubNode in subSubNode.ChildNodes)
                                                                    {
                                                                        switch (subSubSubNode.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                prevApptDetails.name = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                prevApptDetails.address = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                prevApptDetails.countryCode = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                prevApptDetails.zipCode = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                prevApptDetails.town = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                prevApptDetails.phone = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                prevApptDetails.fax = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                prevApptDetails.email = subSubSubNode.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    // subsub of candidatenode
                                                                    break;
                                                            }
                                                            // Any child node adds an entry, even one not named
                                                            // "applicant".
                                                            arrApplicant.Add(prevApptDetails);
                                                            prevApptDetails = new ApplicantObject();
                                                        }
                                                        arrApplicantDetails = new ApplicantObject[arrApplicant.Count];
                                                        arrApplicant.CopyTo(arrApplicantDetails);
                                                        arrApplicant.Clear();
                                                        // As with the IPC array, a repeated
                                                        // applicantssubstituted element replaces the earlier
                                                        // array instead of extending it.
                                                        p2RegisterObj.applicantSubstituted = arrApplicantDetails;
                                                        break;
                                                    case "assignees":
                                                        // Assignees are read into the same ApplicantObject
                                                        // type and the same shared list as applicants.
                                                        prevApptDetails = new ApplicantObject();
                                                        // Each assignee child is read into the same eight
                                                        // contact fields. An assignee element with none of
                                                        // these children still gives an entry with default
                                                        // values.
                                                        foreach (XmlNode subSubNode in subNode.ChildNodes)
                                                        {
                                                            switch (subSubNode.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode subSubSubNode in subSubNode.ChildNodes)
                                                                    {
                                                                        switch (subSubSubNode.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                prevApptDetails.name = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                prevApptDetails.address = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                prevApptDetails.countryCode = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                prevApptDetails.zipCode = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                prevApptDetails.town = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                prevApptDetails.phone = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                prevApptDetails.fax = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                prevApptDetails.email = subSubSubNode.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break; // subsub of candidatenode
                                                            }
                                                            arrApplicant.Add(prevApptDetails);
                                                            prevApptDetails = new ApplicantObject();
                                                        }
                                                        arrApplicantDetails = new ApplicantObject[arrApplicant.Count];
                                                        arrApplicant.CopyTo(arrApplicantDetails);
                                                        arrApplicant.Clear();
                                                        p2RegisterObj.assignees = arrApplicantDetails;
                                                        break;
                                                    case "inventors":
                                                        // Inventors reuse the same applicant shape and the
                                                        // same shared list.
                                                        prevApptDetails = new ApplicantObject();
                                                        // The inventors list is built the same way, one
                                                        // entry per child node in document order, with the
                                                        // fields read from each inventor element.
                                                        foreach (XmlNode subSubNode in subNode.ChildNodes)
                                                        {
                                                            switch (subSubNode.Name.ToLower())
                                                            {
                                                                case "inventor":
                                                                    foreach (XmlNode subSubSubNode in subSubNode.ChildNodes)
                                                                    {
                                                                        switch (subSubSubNode.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                prevApptDetails.name = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                prevApptDetails.address = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                prevApptDetails.countryCode = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                prevApptDetails.zipCode = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                prevApptDetails.town = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                prevApptDetails.phone = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                prevApptDetails.fax = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                prevApptDetails.email = subSubSubNode.InnerText;
                                                                                break;
                                                                        }
                                                                    } // subsub of candidatenode
                                                                    break;
                                                            }
                                                            arrApplicant.Add(prevApptDetails);
                                                            prevApptDetails = new ApplicantObject();
                                                        }
                                                        arrApplicantDetails = new ApplicantObject[arrApplicant.Count];
                                                        arrApplicant.CopyTo(arrApplicantDetails);
                                                        arrApplicant.Clear();
                                                        p2RegisterObj.inventors = arrApplicantDetails;
                                                        break;
                                                    case "priorities":
                                                        // One PriorityObject is added for each child of the
                                                        // priorities element. Dates and types are kept as
                                                        // raw text.
                                                        priorityDetails = new PriorityObject();

                                                        // A PriorityObject is filled for each child, added
                                                        // to arrPriorities and then replaced by a new one,
                                                        // so each entry is a separate instance.
                                                        foreach (XmlNode subSubNode in subNode.ChildNodes)
                                                        {
                                                            switch (subSubNode.Name.ToLower())
                                                            {
                                                                case "priority":
                                                                    // retrieve subsub nodes
                                                                    foreach (XmlNode subSubSubNode in subSubNode.ChildNodes)
                                                                    {
                                                                        switch (subSubSubNode.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                // Priority number and country are copied as text. A
                                                                                // missing one keeps a new PriorityObject's default.
                                                                                priorityDetails.priorityNo = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                priorityDetails.priorityCountry = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                priorityDetails.priorityDate = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                priorityDetails.priorityType = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                // The restrictions text is stored as one string, and
                                                                                // nothing splits or checks it.
                                                                                priorityDetails.restrictions = subSubSubNode.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break; // subsub of candidatenode
                                                            }
                                                            // The entry is added whatever the child's name, so
                                                            // the array length equals the number of child nodes.
                                                            arrPriorities.Add(priorityDetails);
                                                            priorityDetails = new PriorityObject();
                                                        }
                                                        arrPriority = new PriorityObject[arrPriorities.Count];
                                                        arrPriorities.CopyTo(arrPriority);
                                                        arrPriorities.Clear();
                                                        // A repeated priorities element replaces this array,
                                                        // and entries are not merged across elements.
                                                        p2RegisterObj.priority = arrPriority;

                                                        break;
                                                    case "additiontopatentno":
                                                        // These three fields are plain text copied without
                                                        // checks. A missing element leaves the field at the
                                                        // P2RegisterObject default.
                                                        p2RegisterObj.additionToPatentNo = subNode.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        p2RegisterObj.freshApplicationBasedOn = subNode.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        p2RegisterObj.dateOfAnyChange = subNode.InnerText;
                                                        break;
                                                } // candidate subnode
                                            }
                                            // The register object is attached even when none of
                                            // its sub-elements matched. An empty p2register
                                            // element still gives the record a P2RegisterObject
                                            // with default fields.
                                            p1New.p2Register = p2RegisterObj;
                                            break;
                                        case "p4requesttoregistrar":
                                            // Each p4requesttoregistrar element starts a new
                                            // request object. The fee total below is added to the
                                            // batch cost once for each of these elements.
                                            p4ReqObj = new P4RequestToRegistrarObject();

                                            // Only the requests child is handled. Any other child
                                            // of p4requesttoregistrar is ignored, and its text
                                            // does not affect the cost.
                                            foreach (XmlNode subNode in candidateSubNode.ChildNodes)
                                            {
                                                switch (subNode.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // One TransactionDetailsObject is added for each
                                                        // child of the requests element. Its fees are added
                                                        // to dblActualCost as they are read.
                                                        transDetails = new TransactionDetailsObject();
                                                        // transaction details
                                                        foreach (XmlNode subSubNode in subNode.ChildNodes)
                                                        {
                                                            switch (subSubNode.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    // Fields of one transaction are read in document
                                                                    // order, and a repeated element overwrites the value
                                                                    // read before it.
                                                                    foreach (XmlNode subSubSubNode in subSubNode.ChildNodes)
                                                                    {
                                                                        switch (subSubSubNode.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                // Section, regulation and transaction code are
                                                                                // copied as text, with no lookup.
                                                                                transDetails.section = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transDetails.regulation = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                // The transaction code is stored as text and takes
                                                                                // no part in the fee sum.
                                                                                transDetails.transactionCode = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                transDetails.transDescription = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // Unlike the other flags, the case is ignored here,
                                                                                // so "True" and "TRUE" also count as true.
                                                                                if (subSubSubNode.InnerText.ToLower() == "true" || subSubSubNode.InnerText == "1")
                                                                                {
                                                                                    transDetails.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transDetails.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                // This writes to the same field as description.
                                                                                // Whichever of the two elements comes later in the
                                                                                // document decides the text that is kept.
                                                                                transDetails.transDescription = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // The effective date is stored as written, and no
                                                                                // date parsing happens here.
                                                                                transDetails.effectiveDate = subSubSubNode.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The raw fee text is stored even when it is blank.
                                                                                // Only the sum below skips blank values.
                                                                                transDetails.estimatedFee = subSubSubNode.InnerText;
                                                                                //REMARKING - TOTAL TRANSACTION COST ESTIMATE PER FILE
                                                                                if (transDetails.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // The fee is parsed with the invariant culture, so
                                                                                    // "12.50" means twelve and a half whatever the
                                                                                    // machine's regional settings. A value such as
                                                                                    // "12,50" or "abc" throws a FormatException, which
                                                                                    // ends the read for the whole file. For example,
                                                                                    // fees "100" and "" and "25.5" give dblActualCost =
                                                                                    // 125.5.
                                                                                    dblActualCost = dblActualCost + double.Parse(transDetails.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            // The element name is spelled "recordattachements"
                                                                            // here and in the record-level case below. The
                                                                            // element in the XML must use the same spelling.
                                                                            case "recordattachements":
                                                                                // recAttach is created before the first attachment
                                                                                // and again after each one, so an attachment that
                                                                                // fails the filter below leaves no values behind for
                                                                                // the next.
                                                                                recAttach = new RecordAttachmentsObject();

                                                                                foreach (XmlNode subSubSubSubNode in subSubSubNode.ChildNodes)
                                                                                {
                                                                                    switch (subSubSubSubNode.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            // Only the four listed fields are read. fileField is
                                                                                            // copied but plays no part in the filter below, so
                                                                                            // an attachment is kept or dropped without regard to
                                                                                            // it.
                                                                                            foreach (XmlNode subNodeRecAtt in subSubSubSubNode.ChildNodes)
                                                                                            {
                                                                                                switch (subNodeRecAtt.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recAttach.fileDescription = subNodeRecAtt.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recAttach.fileExtension = subNodeRecAtt.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recAttach.fileType = subNodeRecAtt.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recAttach.fileField = subNodeRecAtt.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }

                                                                                    // ADD TO TEMP ARRAY FOR TRANSACTION 
                                                                                    if (recAttach.fileDescription != "" && recAttach.fileType != "" && recAttach.fileExtension != "")
                                                                                    {
                                                                                        arrAttachmentsLodge.Add(recAttach);
                                                                                    }
                                                                                    recAttach = new RecordAttachmentsObject();

                                                                                }
                                                                                // arrAttachmentsLodge is shared with the
                                                                                // record-level attachments below and is cleared
                                                                                // after each copy, so each transaction gets only its
                                                                                // own attachments.
                                                                                arrRecAttach = new RecordAttachmentsObject[arrAttachmentsLodge.Count];
                                                                                arrAttachmentsLodge.CopyTo(arrRecAttach);
                                                                                arrAttachmentsLodge.Clear();
                                                                                transDetails.recAttachments = arrRecAttach;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break; // subsub of candidatenode
                                                            }
                                                            // A transaction is added for every child of
                                                            // requests, whatever its name, so the array length
                                                            // equals the number of children. Fees are summed
                                                            // while each child is read, before the transaction
                                                            // is added.
                                                            arrTransactions.Add(transDetails);
                                                            transDetails = new TransactionDetailsObject();
                                                        }
                                                        arrTransDetails = new TransactionDetailsObject[arrTransactions.Count];
                                                        arrTransactions.CopyTo(arrTransDetails);
                                                        arrTransactions.Clear();
                                                        // A second requests element in the same
                                                        // p4requesttoregistrar replaces this transaction
                                                        // array.
                                                        p4ReqObj.transactionDetails = arrTransDetails;
                                                        break;
                                                }
                                            }

                                            // REMARKING THE BATCH & P1 COST TO SHOW TOTAL COST
                                            dblTotalBatchCost = double.Parse(batchDetails.estimatedBatchCost, CultureInfo.InvariantCulture) + dblActualCost;
                                            // The sum is written with the invariant culture, which
                                            // keeps a dot as the decimal mark, so the parse for
                                            // the next record reads the same number back.
                                            batchDetails.estimatedBatchCost = dblTotalBatchCost.ToString(CultureInfo.InvariantCulture);

                                            // The request object is attached after the total is
                                            // updated. If the parse above throws, this record is
                                            // never added.
                                            p1New.p4RequestToRegistrar = p4ReqObj;
                                            break;
                                        // These are attachments for the whole record, separate
                                        // from the ones attached to each transaction above. The
                                        // same filter applies: all three of description, type and
                                        // extension must be non-empty.
                                        case "recordattachements":
                                            // recAttach is recreated before and after each child,
                                            // as with the transaction-level attachments, so
                                            // entries that are filtered out leave nothing behind.
                                            recAttach = new RecordAttachmentsObject();

                                            foreach (XmlNode subSubNode in candidateSubNode.ChildNodes)
                                            {
                                                switch (subSubNode.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        // Field names are matched in lower case, so
                                                        // FileDescription and filedescription both count.
                                                        foreach (XmlNode subSubSubNode in subSubNode.ChildNodes)
                                                        {
                                                            switch (subSubSubNode.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttach.fileDescription = subSubSubNode.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttach.fileExtension = subSubSubNode.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttach.fileType = subSubSubNode.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recAttach.fileField = subSubSubNode.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // ADD TO TEMP ARRAY FOR TRANSACTION 
                                                if (recAttach.fileDescription != "" && recAttach.fileType != "" && recAttach.fileExtension != "")
                                                {
                                                    arrAttachmentsLodge.Add(recAttach);
                                                }
                                                recAttach = new RecordAttachmentsObject();

                                            }
                                            arrRecAttach = new RecordAttachmentsObject[arrAttachmentsLodge.Count];
                                            arrAttachmentsLodge.CopyTo(arrRecAttach);
                                            arrAttachmentsLodge.Clear();
                                            // A second recordattachements element in the same
                                            // record replaces this array rather than adding to it.
                                            p1New.recAttachments = arrRecAttach;
                                            break;
                                    }
                                }
                                // The record is added even if it has no unique reference or title.
                                // Nothing here checks that the required parts are present.
                                arrR.Add(p1New);
                                p1New = new P1ProvisionalObject();
                            }
                        }
                        // This is assigned once per matching root element. The method returns null
                        // when the root is not "p1provisional_batch", and an empty array when the
                        // root has no records.
                        arrRecords = new P1ProvisionalObject[arrR.Count];
                        arrR.CopyTo(arrRecords);
                        arrR.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is first written to the local error log. The web service call follows,
                // so a local record exists even when there is no network.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                dView = null;
                // Failures while reporting to the service are caught and ignored, so an offline
                // client still returns normally, with a null result.
                try
                {
                    // The service client is only built on the error path, so a successful read
                    // makes no network call.
                    ApplicationServicesSoapClient cubaService = new ApplicationServicesSoapClient();

                    // This sets TLS 1.2 for the whole process, not just for this client. It has to
                    // happen before the call below opens its connection.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // The message sent to the service includes the exception type and stack trace,
                    // while the local log above gets only the message.
                    cubaService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                        "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Closing the reader releases the file. XmlDocument.Load does not close a reader
                // passed to it, so this close is what frees the handle.
                txtReader.Close();
            }
            // Callers must read null as a failed or unrecognised file, and an empty array as a
            // valid batch without records.
            return arrRecords;
        }

        //function for retrieving the cost reference for a patent P1 Provisional type
        public PTCostRefObject GetP1PCostReference(String xmlFile)
        {
            // patentRef is created up front, so the method always returns an object. fileCost and
            // uniqueReference stay at their defaults when the paths match nothing.
            PTCostRefObject patentRef = new PTCostRefObject();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader txtReader = null;
            try
            {
                // The file is loaded whole, in the same way as in P1PReadObjectArray, before
                // either XPath query runs.
                txtReader = new XmlTextReader(xmlFile);
                txtReader.WhitespaceHandling = WhitespaceHandling.None;
                xmlDoc.Load(txtReader);

                // XPath matching is case-sensitive. Only a root named exactly
                // "P1PROVISIONAL_BATCH" with a child "BatchDetails" matches here; other casings
                // leave fileCost unset.
                XmlNodeList nodeListBatchDetails = xmlDoc.SelectNodes("/P1PROVISIONAL_BATCH/BatchDetails");
                // If the root holds more than one BatchDetails element, each one is visited and
                // the last estimatedbatchcost found wins.
                foreach (XmlNode node in nodeListBatchDetails)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // Only estimatedbatchcost is read here. The other batch header fields are
                        // skipped.
                        switch (childNode.Name.ToLower())
                        {
                            case "estimatedbatchcost":
                                // A blank cost becomes "0", the same as in P1PReadObjectArray.
                                if (childNode.InnerText.Trim() != "")
                                {
                                    // The value is returned as the file's text, untrimmed and
                                    // unparsed, so a non-numeric cost is passed on instead of
                                    // raising an error here. No record fees are added, so this is
                                    // the batch cost as written in the file, not the total that
                                    // P1PReadObjectArray works out.
                                    patentRef.fileCost = childNode.InnerText;
                                }
                                else
                                {
                                    patentRef.fileCost = "0";
                                }
                                break;
                        }
                    }
                }
                // When a batch holds several records, each overwrites uniqueReference, so only the
                // last record's reference is returned.
                XmlNodeList nodeListP1 = xmlDoc.SelectNodes("/P1PROVISIONAL_BATCH/P1NewProvisional");
                // Each P1NewProvisional element is scanned for its uniquereference child, and its
                // other children are skipped.
                foreach (XmlNode node in nodeListP1)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        switch (childNode.Name.ToLower())
                        {
                            case "uniquereference":
                                patentRef.uniqueReference = childNode.InnerText;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go through the same logging and reporting steps as in
                // P1PReadObjectArray. patentRef is not cleared, so a failed read that set no field
                // looks the same to the caller as a file without the expected elements.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    ApplicationServicesSoapClient cubaService = new ApplicationServicesSoapClient();

                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // Any failure of this call, for example with no network, is swallowed by the
                    // empty catch below, and the method goes on to return patentRef as it stands.
                    cubaService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                        "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The reader is closed whether or not the load and the queries succeeded.
                txtReader.Close();
            }
            // If an error occurs, the object is still returned, holding whatever fields were set
            // before the failure.
            return patentRef;
        }

 // FUNCTION FOR RETRIEVING P8P DATA FROM XML
        public DataView P8PTARead(String xmlFile)
        {
            // set up grid view headers
            DataView dView = new DataView(new DataTable("XmlData"));

            // The first four columns match those set up in P1PReadObjectArray, in the same order.
            // Rows.Add below fills columns by position, so this order has to match the order of
            // its arguments.
            dView.Table.Columns.Add("UniqueNo");
            dView.Table.Columns.Add("Title");
            dView.Table.Columns.Add("Class");
            dView.Table.Columns.Add("Status");
            // BatchNo and XMLType are extra columns that the grid needs for this batch type. Every
            // row gets "PTA" as its XMLType.
            dView.Table.Columns.Add("BatchNo");
            dView.Table.Columns.Add("XMLType");

            // p8pNew gets a starting object here, and each p8publication element replaces it
            // before reading.
            P8PObject p8pNew = new P8PObject();
            BatchObject batchDetails = new BatchObject();

            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader txtReader = null;
            IPClassObject ipCObj = new IPClassObject();

            // batchNo is the file name without folder or extension. The BatchNo column is filled
            // from the BatchDetails element instead, so a file whose name differs from its batch
            // number shows the number inside the file.
            string batchNo = Path.GetFileNameWithoutExtension(xmlFile);

            try
            {
                // A missing file, or malformed XML at Load, throws before any row is added, and
                // the method takes the catch path.
                txtReader = new XmlTextReader(xmlFile);
                txtReader.WhitespaceHandling = WhitespaceHandling.None;
                xmlDoc.Load(txtReader);
                batchDetails = new BatchObject();

                // Besides the root element, the document's children can include a declaration and
                // comments. Only an element with the expected root name is processed.
                XmlNodeList nodeList = xmlDoc.ChildNodes;

                // 1st layer root node
                foreach (XmlNode node in nodeList)
                {
                    // The root name is compared in lower case, so any casing of
                    // "p8publication_batch" is accepted.
                    if (node.Name.ToLower() == "p8publication_batch")
                    {
                        // 2nd layer for each record
                        XmlNodeList childNodeList = node.ChildNodes;
                        // Root children other than batchdetails and p8publication are ignored.
                        foreach (XmlNode childNode in childNodeList)
                        {
                            // batch details node
                            if (childNode.Name.ToLower() == "batchdetails")
                            {
                                // BatchDetails must come before the publication records, because
                                // each row copies batchDetails.batchNumber when it is added.
                                batchDetails = new BatchObject();
                                foreach (XmlNode subNode in childNode)
                                {
                                    // Header fields are copied as text. Unknown names are skipped,
                                    // and a repeated field overwrites the earlier value.
                                    switch (subNode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchDetails.batchNumber = subNode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchDetails.uniqueCode = subNode.InnerText;
                                            break;
                                        case "useraccount":
                                            batchDetails.userAccount = subNode.InnerText;
                                            break;
                                        case "recordcount":
                                            batchDetails.recordCount = subNode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The cost in the file is ignored, and publication
                                            // batches always carry a cost of "0".
                                            batchDetails.estimatedBatchCost = "0";
                                            break;
                                        case "paymentmethod":
                                            batchDetails.paymentMethod = subNode.InnerText;
                                            break;
                                        case "creationdate":
                                            batchDetails.creationDate = subNode.InnerText;
                                            break;
                                    }
                                }

                            }
                            else if (childNode.Name.ToLower() == "p8publication")
                            {
                                // Each publication starts from a fresh object, so fields do not
                                // carry over between records.
                                p8pNew = new P8PObject();

                                // Each child of a publication is matched by its lower-cased name.
                                // Unknown children are skipped, and a repeated child overwrites
                                // the earlier value.
                                foreach (XmlNode records in childNode)
                                {
                                    switch (records.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            // The application number becomes the row's UniqueNo
                                            // column.
                                            p8pNew.applicationNumber = records.InnerText;
                                            break;
                                        case "filingdate":
                                            p8pNew.filingDate = records.InnerText;
                                            break;
                                        case "acceptancedate":
                                            // Filing date, acceptance date and abstract are stored
                                            // on p8pNew, but the row below has no columns for
                                            // them, so they do not reach the returned view.
                                            p8pNew.acceptanceDate = records.InnerText;
                                            break;
                                        case "title":
                                            p8pNew.patentTitle = records.InnerText;
                                            break;
                                        case "abstract":
                                            p8pNew.patentAbstract = records.InnerText;
                                            // InnerText joins the text of all descendants, so any
                                            // markup inside the abstract is flattened into one
                                            // string.
                                            break;
                                    }
                                }

                                // Every row read from the file starts as "Not Submitted". The file
                                // gives no other status.
                                p8pNew.recordStatus = "Not Submitted";
                                // No classification is read from the XML in this method, so the
                                // Class column comes from whatever
                                // internationalClassificationNumber holds on a new P8PObject.
                                dView.Table.Rows.Add(p8pNew.applicationNumber, p8pNew.patentTitle, p8pNew.internationalClassificationNumber.ToString(), p8pNew.recordStatus, batchDetails.batchNumber, "PTA");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported in the same way as in the other two methods of
                // this file.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // If an error occurs, the caller gets null instead of a partly filled view, even
                // when some rows were already added.
                dView = null;
                try
                {
                    ApplicationServicesSoapClient cubaService = new ApplicationServicesSoapClient();

                    // As in the other methods, TLS 1.2 is set for the whole process before the
                    // error is sent to the service.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    cubaService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                        "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }                
            }
            finally
            {
                // The reader is closed in every case, which releases the file for the caller.
                txtReader.Close();
            }

            // A file whose root is not "p8publication_batch" returns an empty view that still has
            // all six columns.
            return dView;
        }

    }
}

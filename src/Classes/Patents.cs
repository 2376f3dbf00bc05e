/*
 * Reads a batch XML file of complete patent applications and maps its elements onto in-memory
 * objects. P1CReadObject loads the whole file into an XmlDocument and copies the batch header into
 * a BatchObject. It then walks each P1NewComplete record with nested switch statements on
 * lower-cased element names, filling applicant, register, request, publication and attachment
 * objects. Repeated child elements are gathered in shared ArrayLists, which are copied to typed
 * arrays and cleared after each group, and the fees of the transaction details are added to the
 * batch's estimated cost. Any exception is logged locally and to a remote service before the
 * reader is closed, and GetCurrentMethod supplies the calling method's name for that log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Globalization;
using System.Collections;

namespace TorteVik.Classes
{
    partial class Patents
    {
        /// <summary>
        /// Parses the batch file at xmlFile and returns a P1CompleteObject. With no P1NewComplete
        /// records, or on an exception before the first one, it is the empty object created below;
        /// otherwise it is the object of the last record reached, since each record replaces
        /// p1Complete. Errors raised while parsing do not escape this method; they are logged and
        /// the partly filled object is returned.
        /// </summary>
        public P1CompleteObject P1CReadObject(String xmlFile)
        {
            // A table of one row per parsed record, holding the record's reference, title, joined
            // IPC codes and status in that column order. Rows are added at the end of each record
            // loop with values given by position, so the order of the columns here must match the
            // order of the arguments to Rows.Add below.
            DataView dataView = new DataView(new DataTable("XmlData"));
            dataView.Table.Columns.Add("UniqueNo");
            dataView.Table.Columns.Add("Title");
            dataView.Table.Columns.Add("Class");
            dataView.Table.Columns.Add("Status");

            // Starts as an empty object so that the method returns a non-null value even when the
            // file has no records or loading fails.
            P1CompleteObject p1Complete = new P1CompleteObject();
            BatchObject batchDetails = new BatchObject();
            XmlDocument xmlDoc = new XmlDocument();
            // Declared outside the try so the finally block can close it even when loading fails
            // part way.
            XmlTextReader reader = null;
            DrawingObject drawing = new DrawingObject();
            ApplicantObject applicant = new ApplicantObject();
            TransactionDetailsObject transactionDetails = new TransactionDetailsObject();
            // assignee is shared by the applicants, substituted applicants, assignees and
            // inventors groups. applicant is used only for the address for service.
            ApplicantObject assignee = new ApplicantObject();
            PriorityObject priority = new PriorityObject();
            // Each of these holds the object currently being filled. Every section creates a fresh
            // one before reading, so values from an earlier record or group never carry over.
            RecordAttachmentsObject recAttachment = new RecordAttachmentsObject();
            P2RegisterObject p2Register = new P2RegisterObject();
            P4RequestToRegistrarObject p4RequestToRegistrar = new P4RequestToRegistrarObject();
            P8PublicationObject p8Publication = new P8PublicationObject();
            IPCNumberObject ipcNo = new IPCNumberObject();
            String p1CompleteFile = Path.GetFileNameWithoutExtension(xmlFile);

            try
            {
                // The file is opened and read through this reader. A missing or malformed file
                // throws into the catch below, leaving p1Complete as the empty object.
                reader = new XmlTextReader(xmlFile);
                // Dropping whitespace means ChildNodes below holds no formatting text nodes. This
                // matters because the collection loops add one entry per child node, so
                // indentation between elements would otherwise yield empty applicants, priorities
                // or attachments.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, the reader does not fetch external resources, such as a DTD
                // named in the file, while loading.
                reader.XmlResolver = null;
                // Load consumes the reader to the end and builds the full tree in memory, so every
                // later lookup works on the document rather than on the stream.
                xmlDoc.Load(reader);
                // Batch header values are gathered here, and the fee total of each record is later
                // added to the estimated cost.
                batchDetails = new BatchObject();
                // Declared once and reassigned per group. Each array is a fresh copy of a list's
                // contents, so clearing the list afterwards does not empty an array already stored
                // on an object.
                IPCNumberObject[] ipcNumberArray;
                TransactionDetailsObject[] transactionDetailsArray;
                ApplicantObject[] applicantArray;
                PriorityObject[] priorityArray;
                RecordAttachmentsObject[] recordAttachmentsArray;
                // These lists are reused by every group of their kind across all records; for
                // example, applicantList serves applicants, substituted applicants, assignees and
                // inventors. Each must be cleared right after its contents are copied out, or the
                // next group would inherit them.
                ArrayList transactionDetailsList = new ArrayList();
                ArrayList applicantList = new ArrayList();
                ArrayList priorityList = new ArrayList();
                ArrayList attachmentList = new ArrayList();
                ArrayList ipcNumberList = new ArrayList();

                // Every BatchDetails element under the root is read. If there are several, a later
                // one overwrites fields of the same name; if there are none, the batch fields keep
                // their initial values.
                foreach (XmlNode node in xmlDoc.SelectNodes("/P1COMPLETE_BATCH/BatchDetails"))
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // Element names are compared in lower case, so BatchNumber and batchnumber
                        // both match. Unknown elements fall through the switch and are ignored.
                        switch (childNode.Name.ToLower())
                        {
                            case "batchnumber":
                                // Batch header values are stored as text exactly as written,
                                // including any surrounding spaces.
                                batchDetails.batchNumber = childNode.InnerText;
                                break;
                            case "uniquecode":
                                batchDetails.uniqueCode = childNode.InnerText;
                                break;
                            case "useraccount":
                                batchDetails.userAccount = childNode.InnerText;
                                break;
                            case "estimatedbatchcost":
                                // A blank or whitespace-only cost is stored as "0" so that it can
                                // be parsed as a number when transaction fees are added to it
                                // later. A non-blank value is kept as written; double.Parse later
                                // accepts leading and trailing spaces.
                                if (childNode.InnerText.Trim() != "")
                                {
                                    batchDetails.estimatedBatchCost = childNode.InnerText;
                                }
                                else {
                                    batchDetails.estimatedBatchCost = "0";
                                }
                                break;
                            case "paymentmethod":
                                batchDetails.paymentMethod = childNode.InnerText;
                                break;
                            case "creationdate":
                                // The creation date is kept as text; no date format is parsed or
                                // checked.
                                batchDetails.creationDate = childNode.InnerText;
                                break;
                        }
                    }
                }

                // Each P1NewComplete element is one application record.
                XmlNodeList p1CompleteNodeList = xmlDoc.SelectNodes("/P1COMPLETE_BATCH/P1NewComplete");
                // The count is taken from the node list before any record is parsed, so it reports
                // every record element in the file. For example, three elements give "3", even if
                // parsing stops at an error in the first.
                batchDetails.recordCount = p1CompleteNodeList.Count.ToString();

                foreach (XmlNode node in p1CompleteNodeList)
                {
                    // A new object is created per record. The variable keeps only the current one,
                    // so after the loop it refers to the last record.
                    p1Complete = new P1CompleteObject();
                    // transactionFee sums the estimated fees in this record's request details and
                    // starts at zero for every record. applicationFee receives the batch cost plus
                    // that sum.
                    Double applicationFee = 0;
                    Double transactionFee = 0;
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        switch (childNode.Name.ToLower())
                        {
                            case "uniquereference":
                                // Fields are set in the order their elements appear, so a repeated
                                // element such as title replaces the earlier value.
                                p1Complete.uniqueReference = childNode.InnerText;
                                break;
                            case "title":
                                p1Complete.patentTitle = childNode.InnerText;
                                break;
                            case "applicants":
                                // One ApplicantObject is built per child of applicants. Fields are
                                // filled only when the child is named applicant, but the object is
                                // added after the switch for every child node, so a child with any
                                // other name adds an entry with no fields set.
                                assignee = new ApplicantObject();
                                foreach (XmlNode childNode1 in childNode.ChildNodes)
                                {
                                    switch (childNode1.Name.ToLower())
                                    {
                                        case "applicant":

                                            // Only the applicant's direct children are read. The
                                            // displayowncountry flag is read only in this group,
                                            // not in the substituted, assignee or inventor groups.
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "name":
                                                        assignee.name = childNode2.InnerText;
                                                        break;
                                                    case "address":
                                                        assignee.address = childNode2.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        assignee.countryCode = childNode2.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        assignee.zipCode = childNode2.InnerText;
                                                        break;
                                                    case "town":
                                                        assignee.town = childNode2.InnerText;
                                                        break;
                                                    case "phone":
                                                        assignee.phone = childNode2.InnerText;
                                                        break;
                                                    case "fax":
                                                        assignee.fax = childNode2.InnerText;
                                                        break;
                                                    case "email":
                                                        assignee.email = childNode2.InnerText;
                                                        break;
                                                    case "displayowncountry": 
                                                           // Only the exact strings "true" and "1" set the
                                                           // flag. "True", "yes" or an empty element all give
                                                           // false.
                                                           if(childNode2.InnerText == "true" || childNode2.InnerText == "1"){
                                                            assignee.displayOwnCountry = true;
                                                        }
                                                        else
                                                        {
                                                            assignee.displayOwnCountry = false;
                                                        }
                                                        break;    
                                                        
                                                }
                                            }

                                            break;

                                    }
                                    // The object is added and then replaced with a new one, so
                                    // each list entry is a distinct instance and later writes do
                                    // not alter earlier entries.
                                    applicantList.Add(assignee);
                                    assignee = new ApplicantObject();
                                }
                                // The array is sized to the list, so it has exactly the group's
                                // entries. An applicants element with no child nodes gives the
                                // property an empty array rather than null.
                                applicantArray = new ApplicantObject[applicantList.Count];
                                applicantList.CopyTo(applicantArray);
                                applicantList.Clear();
                                p1Complete.applicant = applicantArray;
                                break;
                            // The address for service is a single object, not a list. If the same
                            // field element appears more than once, the last one wins.
                            case "addressforservice":
                                applicant = new ApplicantObject();
                                foreach (XmlNode childNode1 in childNode.ChildNodes)
                                {
                                    switch (childNode1.Name.ToLower())
                                    {
                                        case "name":
                                            applicant.name = childNode1.InnerText;
                                            break;
                                        case "address":
                                            applicant.address = childNode1.InnerText;
                                            break;
                                        case "countrycode":
                                            applicant.countryCode = childNode1.InnerText;
                                            break;
                                        case "zipcode":
                                            applicant.zipCode = childNode1.InnerText;
                                            break;
                                        case "town":
                                            applicant.town = childNode1.InnerText;
                                            break;
                                        case "phone":
                                            applicant.phone = childNode1.InnerText;
                                            break;
                                        case "fax":
                                            applicant.fax = childNode1.InnerText;
                                            break;
                                        case "email":
                                            applicant.email = childNode1.InnerText;
                                            break;
                                    }
                                }
                                // Assigned even when the element had no recognised children, so an
                                // empty addressforservice element still sets the property to a
                                // blank ApplicantObject.
                                p1Complete.addressForService = applicant;
                                break;
                            // Each lodged flag accepts only the exact text "true" or "1". Any
                            // other content, including "True", stores false.
                            case "p2registerlodged":
                                if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                {
                                    p1Complete.p2RegisterLodged = true;
                                }
                                else
                                {
                                    p1Complete.p2RegisterLodged = false;
                                }
                                break;
                            case "p3declarationlodged":
                                if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                {
                                    p1Complete.p3DeclarationLodged = true;
                                }
                                else
                                {
                                    p1Complete.p3DeclarationLodged = false;
                                }
                                break;
                            case "p4requesttoregistrarlodged":
                                if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                {
                                    p1Complete.p4RequestToRegistrarLodged = true;
                                }
                                else
                                {
                                    p1Complete.p4RequestToRegistrarLodged = false;
                                }
                                break;
                            case "p7specificationlodged":
                                if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                {
                                    p1Complete.p7SpecificationLodged = true;
                                }
                                else
                                {
                                    p1Complete.p7SpecificationLodged = false;
                                }
                                break;
                            case "p8publicationlodged":
                                if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                {
                                    p1Complete.p8PublicationLodged = true;
                                }
                                else
                                {
                                    p1Complete.p8PublicationLodged = false;
                                }
                                break;
                            case "p26statementlodged":
                                if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                {
                                    p1Complete.p26StatementLodged = true;
                                }
                                else
                                {
                                    p1Complete.p26StatementLodged = false;
                                }
                                break;
                            // Page counts are kept as raw text, with no check that they are
                            // numbers.
                            case "specificationpages":
                                p1Complete.specificationPages = childNode.InnerText;
                                break;
                            case "drawingpages":
                                p1Complete.drawingPages = childNode.InnerText;
                                break;
                            // A new P2RegisterObject is created per p2register element, and each
                            // of its nested groups rebuilds its array from the shared lists.
                            case "p2register":
                                p2Register = new P2RegisterObject();
                                foreach (XmlNode childNode1 in childNode.ChildNodes)
                                {
                                    switch (childNode1.Name.ToLower())
                                    {
                                        case "provisionalapplicationnumber":
                                            p2Register.provApplicationNumber = childNode1.InnerText;
                                            break;
                                        case "provisionallodgingdate":
                                            p2Register.provisionalLodgingDate = childNode1.InnerText;
                                            break;
                                        case "ipc":
                                            // One IPCNumberObject is built per child of ipc. It is
                                            // filled only from an
                                            // internationalclassificationnumber child's section,
                                            // class and subclass elements, but every child,
                                            // whatever its name, adds an entry.
                                            ipcNo = new IPCNumberObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    // Only this child name fills the classification. Its
                                                    // section, class and subclass parts are later joined
                                                    // into the IPC string for the record's row.
                                                    case "internationalclassificationnumber":
                                                        foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                                        {
                                                            switch (childNode3.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    ipcNo.section = childNode3.InnerText;
                                                                    break;
                                                                case "class":
                                                                    ipcNo.ipcClass = childNode3.InnerText;
                                                                    break;
                                                                case "subclass":
                                                                    ipcNo.subClass = childNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // The object is added after the switch and then
                                                // replaced, so the next classification starts with
                                                // no fields set.
                                                ipcNumberList.Add(ipcNo);
                                                ipcNo = new IPCNumberObject();
                                            }
                                            // ipcNumberList is used only here. Clearing it after
                                            // the copy keeps the entries of one ipc element out of
                                            // the next record's array.
                                            ipcNumberArray = new IPCNumberObject[ipcNumberList.Count];
                                            ipcNumberList.CopyTo(ipcNumberArray);
                                            ipcNumberList.Clear();
                                            p2Register.internationalClassificationNumber = ipcNumberArray;
                                            break;
                                        // Substituted applicants, assignees and inventors use the
                                        // same field mapping as the applicants group. They differ
                                        // only in the child element name each expects (applicant,
                                        // assignee, inventor), and all three share applicantList
                                        // and the assignee variable.
                                        case "applicantssubstituted":
                                            assignee = new ApplicantObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                                        {
                                                            switch (childNode3.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    assignee.name = childNode3.InnerText;
                                                                    break;
                                                                case "address":
                                                                    assignee.address = childNode3.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    assignee.countryCode = childNode3.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    assignee.zipCode = childNode3.InnerText;
                                                                    break;
                                                                case "town":
                                                                    assignee.town = childNode3.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    assignee.phone = childNode3.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    assignee.fax = childNode3.InnerText;
                                                                    break;
                                                                case "email":
                                                                    assignee.email = childNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicantList.Add(assignee);
                                                assignee = new ApplicantObject();
                                            }
                                            // Clearing immediately after the copy is what lets the
                                            // assignees and inventors groups below reuse the same
                                            // list.
                                            applicantArray = new ApplicantObject[applicantList.Count];
                                            applicantList.CopyTo(applicantArray);
                                            applicantList.Clear();
                                            p2Register.applicantSubstituted = applicantArray;
                                            break;
                                        case "assignees":
                                            // Same pattern as above. Only children named assignee
                                            // are filled, but every child adds an entry.
                                            assignee = new ApplicantObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "assignee":
                                                        foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                                        {
                                                            switch (childNode3.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    assignee.name = childNode3.InnerText;
                                                                    break;
                                                                case "address":
                                                                    assignee.address = childNode3.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    assignee.countryCode = childNode3.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    assignee.zipCode = childNode3.InnerText;
                                                                    break;
                                                                case "town":
                                                                    assignee.town = childNode3.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    assignee.phone = childNode3.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    assignee.fax = childNode3.InnerText;
                                                                    break;
                                                                case "email":
                                                                    assignee.email = childNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicantList.Add(assignee);
                                                assignee = new ApplicantObject();
                                            }
                                            applicantArray = new ApplicantObject[applicantList.Count];
                                            applicantList.CopyTo(applicantArray);
                                            applicantList.Clear();
                                            p2Register.assignees = applicantArray;
                                            break;
                                        case "inventors":
                                            // Same pattern, keyed on children named inventor; the
                                            // result goes to p2Register.inventors.
                                            assignee = new ApplicantObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "inventor":
                                                        foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                                        {
                                                            switch (childNode3.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    assignee.name = childNode3.InnerText;
                                                                    break;
                                                                case "address":
                                                                    assignee.address = childNode3.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    assignee.countryCode = childNode3.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    assignee.zipCode = childNode3.InnerText;
                                                                    break;
                                                                case "town":
                                                                    assignee.town = childNode3.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    assignee.phone = childNode3.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    assignee.fax = childNode3.InnerText;
                                                                    break;
                                                                case "email":
                                                                    assignee.email = childNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicantList.Add(assignee);
                                                assignee = new ApplicantObject();
                                            }
                                            applicantArray = new ApplicantObject[applicantList.Count];
                                            applicantList.CopyTo(applicantArray);
                                            applicantList.Clear();
                                            p2Register.inventors = applicantArray;
                                            break;
                                        // Priority claims keep all five fields as raw text, and
                                        // dates are not parsed or checked. Like the other groups,
                                        // every child of priorities adds one PriorityObject, but
                                        // only a child named priority fills it.
                                        case "priorities":
                                            priority = new PriorityObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                                        {
                                                            switch (childNode3.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    priority.priorityNo = childNode3.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priority.priorityCountry = childNode3.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priority.priorityDate = childNode3.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priority.priorityType = childNode3.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priority.restrictions = childNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                priorityList.Add(priority);
                                                priority = new PriorityObject();
                                            }
                                            // priorityList is used only by this group and is
                                            // cleared after the copy, so each record's priorities
                                            // start from an empty list.
                                            priorityArray = new PriorityObject[priorityList.Count];
                                            priorityList.CopyTo(priorityArray);
                                            priorityList.Clear();
                                            p2Register.priority = priorityArray;
                                            break;
                                        // These three p2register fields are single values copied
                                        // as text.
                                        case "additiontopatentno":
                                            p2Register.additionToPatentNo = childNode1.InnerText;
                                            break;
                                        case "freshapplicationbasedon":
                                            p2Register.freshApplicationBasedOn = childNode1.InnerText;
                                            break;
                                        case "dateofanychange":
                                            p2Register.dateOfAnyChange = childNode1.InnerText;
                                            break;
                                    }
                                }
                                // Set once all children are read. A later p2register element in
                                // the same record would replace this object entirely.
                                p1Complete.p2Register = p2Register;
                                break;
                            // Request details are read here, and each detail's estimated fee is
                            // added to transactionFee. That sum is folded into the batch's
                            // estimated cost once this element has been fully read.
                            case "p4requesttoregistrar":
                                p4RequestToRegistrar = new P4RequestToRegistrarObject();
                                foreach (XmlNode childNode1 in childNode.ChildNodes)
                                {
                                    switch (childNode1.Name.ToLower())
                                    {
                                        case "requests":
                                            // Same pattern: one TransactionDetailsObject is built
                                            // per child of requests, filled only from a
                                            // details_of_transaction child.
                                            transactionDetails = new TransactionDetailsObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "details_of_transaction":
                                                        // Children are read in document order, so
                                                        // estimatedfee adds to transactionFee as soon as it
                                                        // is met, before later fields of the same detail are
                                                        // read.
                                                        foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                                        {
                                                            switch (childNode3.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    transactionDetails.section = childNode3.InnerText;
                                                                    break;
                                                                case "regulation":
                                                                    transactionDetails.regulation = childNode3.InnerText;
                                                                    break;
                                                                case "transactioncode":
                                                                    transactionDetails.transactionCode = childNode3.InnerText;
                                                                    break;
                                                                // description and descriptionfordisplay both write
                                                                // transDescription, so whichever comes later in the
                                                                // file decides the stored text.
                                                                case "description":
                                                                    transactionDetails.transDescription = childNode3.InnerText;
                                                                    break;
                                                                case "useowndescription":
                                                                    // Unlike the other flags, this comparison
                                                                    // lower-cases the text first, so "True" and "TRUE"
                                                                    // are accepted as well as "1".
                                                                    if (childNode3.InnerText.ToLower() == "true" || childNode3.InnerText == "1")
                                                                    {
                                                                        transactionDetails.useOwnDescription = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        transactionDetails.useOwnDescription = false;
                                                                    }
                                                                    break;
                                                                case "descriptionfordisplay":
                                                                    transactionDetails.transDescription = childNode3.InnerText;
                                                                    break;
                                                                case "effectivedate":
                                                                    transactionDetails.effectiveDate = childNode3.InnerText;
                                                                    break;
                                                                // The fee is stored as text and, if not blank,
                                                                // parsed with the invariant culture, so '.' is
                                                                // always the decimal separator whatever the
                                                                // machine's regional settings. For example, "25.50"
                                                                // adds 25.5. Text that is not a number throws
                                                                // FormatException and ends the whole parse in the
                                                                // catch.
                                                                case "estimatedfee":
                                                                    transactionDetails.estimatedFee = childNode3.InnerText;
                                                                    if (transactionDetails.estimatedFee.Trim() != "")
                                                                    {
                                                                        transactionFee = transactionFee + double.Parse(transactionDetails.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;
                                                                // The attachments of a transaction detail are
                                                                // gathered into attachmentList. The same list is
                                                                // also used by the publication and record-level
                                                                // attachment groups.
                                                                case "recordattachements":
                                                                    recAttachment = new RecordAttachmentsObject();
                                                                    // One RecordAttachmentsObject is built per child of
                                                                    // recordattachements, filled only from a
                                                                    // recordattachment child. The check after the switch
                                                                    // decides whether it is kept.
                                                                    foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                                    {
                                                                        switch (childNode4.Name.ToLower())
                                                                        {
                                                                            case "recordattachment":
                                                                                foreach (XmlNode childNode5 in childNode4.ChildNodes)
                                                                                {
                                                                                    switch (childNode5.Name.ToLower())
                                                                                    {
                                                                                        case "filedescription":
                                                                                            recAttachment.fileDescription = childNode5.InnerText;
                                                                                            break;
                                                                                        case "fileextension":
                                                                                            recAttachment.fileExtension = childNode5.InnerText;
                                                                                            break;
                                                                                        case "filetype":
                                                                                            recAttachment.fileType = childNode5.InnerText;
                                                                                            break;
                                                                                        case "filefield":
                                                                                            // fileField is stored as the element's text,
                                                                                            // unchanged.
                                                                                            recAttachment.fileField = childNode5.InnerText;
                                                                                            break;
                                                                                    }
                                                                                }
                                                                                break;
                                                                        }

                                                                        // An attachment is kept only if its description,
                                                                        // type and extension all differ from the empty
                                                                        // string; fileField is not part of this check.
                                                                        // Entries that fail the check are dropped without
                                                                        // any log.
                                                                        if (recAttachment.fileDescription != "" && recAttachment.fileType != "" && recAttachment.fileExtension != "")
                                                                        {
                                                                            attachmentList.Add(recAttachment);
                                                                        }
                                                                        // Replaced after every child, whether that child was
                                                                        // kept or dropped, so a dropped entry never carries
                                                                        // its fields into the next one.
                                                                        recAttachment = new RecordAttachmentsObject();
                                                                    }

                                                                    // Cleared right away, so these attachments do not
                                                                    // appear in the next detail's array or in the
                                                                    // publication's array.
                                                                    recordAttachmentsArray = new RecordAttachmentsObject[attachmentList.Count];
                                                                    attachmentList.CopyTo(recordAttachmentsArray);
                                                                    attachmentList.Clear();
                                                                    // A detail whose recordattachements element yields
                                                                    // no kept entries gets an empty array.
                                                                    transactionDetails.recAttachments = recordAttachmentsArray;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Each child of requests adds one detail, including
                                                // a child with another name, which adds a detail
                                                // with no fields set.
                                                transactionDetailsList.Add(transactionDetails);
                                                transactionDetails = new TransactionDetailsObject();
                                            }
                                            transactionDetailsArray = new TransactionDetailsObject[transactionDetailsList.Count];
                                            transactionDetailsList.CopyTo(transactionDetailsArray);
                                            transactionDetailsList.Clear();
                                            p4RequestToRegistrar.transactionDetails = transactionDetailsArray;
                                            break;
                                    }
                                }
                                // Adds this record's fee sum to the running batch cost and writes
                                // it back as text, so the total grows record by record. For
                                // example, a cost of "100" with fees 20 and 30.5 becomes "150.5",
                                // and a next record with a fee of 10 makes it "160.5". The parse
                                // throws if the stored cost is not numeric.
                                applicationFee = double.Parse(batchDetails.estimatedBatchCost, CultureInfo.InvariantCulture) + transactionFee;
                                // Formatting with the invariant culture keeps '.' as the
                                // separator, so the next record's parse reads the value back
                                // unchanged.
                                batchDetails.estimatedBatchCost = applicationFee.ToString(CultureInfo.InvariantCulture);
                                
                                // Stored after the fee has been folded into the batch cost. If
                                // that parse throws, this record is left without its request
                                // object.
                                p1Complete.p4RequestToRegistrar = p4RequestToRegistrar;
                                break;
                            case "p8publication":
                                // Publication data covers the abstract text, two display flags, a
                                // drawing, an abstract image and attachments.
                                p8Publication = new P8PublicationObject();
                                foreach (XmlNode childNode1 in childNode.ChildNodes)
                                {
                                    switch (childNode1.Name.ToLower())
                                    {
                                        case "abstract":
                                            p8Publication.patentAbstract = childNode1.InnerText;
                                            break;
                                        case "displaydrawing":
                                            // The displaydrawing element sets displayDevice. Only
                                            // the exact text "true" or "1" gives true.
                                            if (childNode1.InnerText == "true" || childNode1.InnerText == "1")
                                            {
                                                p8Publication.displayDevice = true;
                                            }
                                            else
                                            {
                                                p8Publication.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            // The drawing's extension is kept as text, and
                                            // imageData receives what cm.Base64ToImage returns for
                                            // the drawingfield text.
                                            drawing = new DrawingObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        drawing.extenstion = childNode2.InnerText;
                                                        break;
                                                    case "drawingfield":
                                                        drawing.imageData = cm.Base64ToImage(childNode2.InnerText);
                                                        break;
                                                }
                                            }
                                            p8Publication.drawing = drawing;
                                            break;
                                        case "displayabstractimage":
                                            // The displayabstractimage element sets
                                            // displayAbstractDevice, using the same exact "true"
                                            // or "1" test.
                                            if (childNode1.InnerText == "true" || childNode1.InnerText == "1")
                                            {
                                                p8Publication.displayAbstractDevice = true;
                                            }
                                            else
                                            {
                                                p8Publication.displayAbstractDevice = false;
                                            }
                                            break;
                                        case "abstractimage":
                                            // A fresh DrawingObject is needed here. The previous
                                            // one is already stored as the publication drawing,
                                            // and writing to it would change that drawing as well.
                                            drawing = new DrawingObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "abstractfileextension":
                                                        drawing.extenstion = childNode2.InnerText;
                                                        break;
                                                    case "abstractfield":
                                                        drawing.imageData = cm.Base64ToImage(childNode2.InnerText);
                                                        break;
                                                }
                                            }
                                            p8Publication.abstractDrawing = drawing;
                                            break;
                                        // Publication attachments follow the same per-child
                                        // building, empty-field filter and list clearing as
                                        // transaction attachments.
                                        case "recordattachements":
                                            recAttachment = new RecordAttachmentsObject();
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                                        {
                                                            switch (childNode3.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttachment.fileDescription = childNode3.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttachment.fileExtension = childNode3.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttachment.fileType = childNode3.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recAttachment.fileField = childNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                
                                                if (recAttachment.fileDescription != "" && recAttachment.fileType != "" && recAttachment.fileExtension != "")
                                                {
                                                    attachmentList.Add(recAttachment);
                                                }
                                                recAttachment = new RecordAttachmentsObject();
                                            }
                                            recordAttachmentsArray = new RecordAttachmentsObject[attachmentList.Count];
                                            attachmentList.CopyTo(recordAttachmentsArray);
                                            attachmentList.Clear();
                                            // Because the list was cleared after every earlier
                                            // group, this array holds only the attachments of this
                                            // publication element.
                                            p8Publication.recAttachments = recordAttachmentsArray;
                                            break;
                                    }
                                }
                                p1Complete.p8Publication = p8Publication;
                                break;
                            // Record-level attachments sit directly under P1NewComplete. They
                            // share attachmentList and the same empty-field filter with the other
                            // attachment groups.
                            case "recordattachements":
                                recAttachment = new RecordAttachmentsObject();
                                foreach (XmlNode childNode1 in childNode.ChildNodes)
                                {
                                    switch (childNode1.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                                            {
                                                switch (childNode2.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        recAttachment.fileDescription = childNode2.InnerText;
                                                        break;
                                                    case "fileextension":
                                                        recAttachment.fileExtension = childNode2.InnerText;
                                                        break;
                                                    case "filetype":
                                                        recAttachment.fileType = childNode2.InnerText;
                                                        break;
                                                    case "filefield":
                                                        recAttachment.fileField = childNode2.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    if (recAttachment.fileDescription != "" && recAttachment.fileType != "" && recAttachment.fileExtension != "")
                                    {
                                        attachmentList.Add(recAttachment);
                                    }
                                    // A new object after each child keeps kept and dropped entries
                                    // independent of the next child.
                                    recAttachment = new RecordAttachmentsObject();
                                }
                                recordAttachmentsArray = new RecordAttachmentsObject[attachmentList.Count];
                                attachmentList.CopyTo(recordAttachmentsArray);
                                attachmentList.Clear();
                                // Clearing before this assignment leaves attachmentList empty for
                                // the next record.
                                p1Complete.recAttachments = recordAttachmentsArray;
                                break;
                        }
                    }
                    // Every parsed record is marked Pending; this method assigns no other status.
                    p1Complete.recordStatus = "Pending";
                    // Each classification is joined as ";" plus its section, class and subclass
                    // with spaces trimmed. Entries A/61/K and B/01/D give ";A61K;B01D" before the
                    // cm.CleanUpValues call.
                    String ipcConcat = "";
                    // This reads p1Complete.p2Register directly. If p2Register is null, or a
                    // section, class or subclass is null at Trim, a NullReferenceException ends
                    // the parse in the catch.
                    if (p1Complete.p2Register.internationalClassificationNumber != null)
                    {
                        // The loop follows array order, so the joined string keeps the order of
                        // the ipc children in the file.
                        for (int i = 0; i < p1Complete.p2Register.internationalClassificationNumber.Length; i++)
                        {
                            ipcConcat = ipcConcat + ";" + p1Complete.p2Register.internationalClassificationNumber[i].section.Trim() + p1Complete.p2Register.internationalClassificationNumber[i].ipcClass.Trim() + p1Complete.p2Register.internationalClassificationNumber[i].subClass.Trim();
                        }
                        ipcConcat = cm.CleanUpValues(ipcConcat);
                    }
                    // Values are passed in the table's column order: reference, title, IPC string,
                    // status. A record with no IPC numbers gets an empty IPC string.
                    dataView.Table.Rows.Add(p1Complete.uniqueReference, p1Complete.patentTitle, ipcConcat, p1Complete.recordStatus);
                }
            }
            catch (Exception ex)
            {
                // Local logging runs first and outside the inner try. If it throws, that exception
                // leaves this method after the finally block, and the remote log call below is
                // skipped.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The table is dropped on any error, so rows already added for earlier records are
                // not kept.
                dataView = null;

                // Reporting to the remote service is best effort. Any failure while creating the
                // client or calling it is swallowed by the empty catch, so the method still goes
                // on to close the reader and return p1Complete.
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient wsCubaPatents = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // TLS 1.2 is set process-wide before the call so that the connection the call
                    // opens uses it. The setting stays in effect for later connections in the
                    // process as well.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // Sends the account, password and key from GlobalVariables together with the
                    // exception type, message and stack trace, a label carrying the assembly
                    // version, and the method name. Because GetCurrentMethod returns its caller,
                    // that name is P1CReadObject's signature.
                    wsCubaPatents.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Closing here runs on success and on error. The null check covers the case where
                // the XmlTextReader constructor itself throws, before reader is assigned.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            // Returned after the finally block has closed the reader; which record this object
            // holds is set out in the method comment.
            return p1Complete;
        }

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so frame 1 is always the caller
        /// that asked for its name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            // GetFrame(1) skips frame 0, which is this method, and returns the frame of whichever
            // method called it.
            StackFrame frame = new StackTrace().GetFrame(1);
            // The MethodBase text includes the return type and parameter types, not just the bare
            // method name.
            return frame.GetMethod().ToString();
        }
    }
}

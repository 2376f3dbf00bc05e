/*
 * Turns a provisional patent batch file in XML into objects. The document is loaded in one pass,
 * and the BatchDetails header fills a batch record. Each P1NewProvisional entry is then walked
 * child by child into a provisional record with applicants, an address for service, lodged flags,
 * a P2 register, a P4 request with its transactions, and attachment lists. Elements are matched by
 * lower-cased name at every level, and most list loops add one item per child whatever its name.
 * Repeated items are gathered in ArrayList buffers, copied into typed arrays and cleared before
 * the next list reuses them, while each entry's request fees are added to a running batch cost
 * kept as invariant-culture text and one summary row per entry is collected. Any exception ends
 * the read, is logged locally and to a web service, and leads to a null result, and the reader is
 * closed in every case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace TorteVik.Classes
{
    internal partial class Patents
    {
        /// <summary>
        /// Reads a P1 provisional batch file and returns the object built for the last
        /// P1NewProvisional entry. If the file has no entries, the empty object created below is
        /// returned. Along the way it fills a batch record and a summary table with one row per
        /// entry. Any exception is caught here: it is logged locally and reported to the web
        /// service, and the caller gets null.
        /// </summary>
        public P1ProvisionalObject P1PReadObject(string xmlFile)
        {
            // Summary table with one row per entry. The row values at the end of the entry loop
            // must keep this column order: reference, title, joined IPC codes, status.
            var tmpdsXMLData = new DataView(new DataTable("XmlData"));
            // Columns.Add with only a name gives string columns, so the four text values of each
            // entry go in without conversion. The DataView only wraps the table, and rows are
            // reached through its Table property.
            tmpdsXMLData.Table.Columns.Add("UniqueNo");
            tmpdsXMLData.Table.Columns.Add("Title");
            tmpdsXMLData.Table.Columns.Add("Class");
            tmpdsXMLData.Table.Columns.Add("Status");

            // Replaced for each entry, so after the loop it holds the last entry. Without entries
            // it stays this empty instance.
            var newRecord = new P1ProvisionalObject();
            var batchRecord = new BatchObject();
            // Holds the whole file in memory, so the XPath queries below can select the header and
            // the entries separately, each by its own absolute path.
            var doc = new XmlDocument();
            // Declared before the try block and left null until the constructor succeeds, so the
            // finally block closes it only when a reader was actually opened.
            XmlTextReader reader = null;

            var drawing = new DrawingObject();
            // Working objects for the nested sections. Each is replaced by a new instance when its
            // section starts, and the list items are replaced again after each one is stored, so
            // fields set for one item never carry into the next.
            var applicant = new ApplicantObject();
            var transDetails = new TransactionDetailsObject();
            var applicants = new ApplicantObject();
            var priority = new PriorityObject();
            var recAttachments = new RecordAttachmentsObject();
            var p2Register = new P2RegisterObject();
            var p4Request = new P4RequestToRegistrarObject();
            var p8Document = new P8PublicationObject();

            // Working object for one classification code inside an ipc element. It is renewed
            // after each child is added to ipcArr, so each code in the array is a separate
            // instance.
            var ipcObject = new IPCNumberObject();
            IPCNumberObject[] ipcObjectArr;
            // The ArrayList buffers below are shared by every section and every entry. Each use
            // copies the buffer into a typed array and then clears it, so entries do not leak into
            // the next list.
            var ipcArr = new ArrayList();

            var tmpXMLFile = Path.GetFileNameWithoutExtension(xmlFile);
            TransactionDetailsObject[] transactionDetailsObjectArr;
            ApplicantObject[] applicantObjectArr;
            PriorityObject[] priorityObjectArr;
            RecordAttachmentsObject[] recAttachmentArr;
            var transDetailsArr = new ArrayList();
            var recAttachmentsArr = new ArrayList();
            var applicantsArr = new ArrayList();
            var applicantArr = new ArrayList();
            var priorityArr = new ArrayList();
            var recAttachmentArr2 = new ArrayList();
            var p2IPCArr = new ArrayList();
            try
            {
                // The file is opened by path inside the try, so a missing or unreadable file
                // raises an exception that is logged and turns into a null result instead of
                // reaching the caller.
                reader = new XmlTextReader(xmlFile);
                // Whitespace-only text is dropped, so ChildNodes holds only real nodes. Comment
                // nodes are still children and still pass through the loops below.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities in the batch file are not fetched
                // while loading.
                reader.XmlResolver = null;
                // Load reads the whole document through the reader. A file that is not well-formed
                // XML throws here, before any header or entry is read, and the method then returns
                // null.
                doc.Load(reader);

                // The header is read before any entry, so the estimatedBatchCost stored here is
                // the starting value that each entry's request fees are added to.
                batchRecord = new BatchObject();
                // Element names in the XPath are case-sensitive. Child names below are lower-cased
                // before matching, so they match in any case.
                var xmlNodeList1 = doc.SelectNodes("/P1PROVISIONAL_BATCH/BatchDetails");
                // SelectNodes returns every matching BatchDetails element in document order. With
                // several, a later one overwrites the fields an earlier one set. With none, the
                // batch record keeps its default fields. Because the path has no prefix, a root
                // element that declares a default namespace matches nothing here.
                foreach (XmlNode tmpNode_1 in xmlNodeList1)
                {
                    // Only direct children are matched by name. Their InnerText joins the text of
                    // all descendants, so a value split across nested elements is still read as
                    // one string.
                    foreach (XmlNode tmpNode_2 in tmpNode_1.ChildNodes)
                    {
                        switch (tmpNode_2.Name.ToLower())
                        {
                            case "batchnumber":
                                // Header text is stored without trimming, so surrounding spaces in
                                // the batch number or any other header field are kept as they
                                // appear in the file.
                                batchRecord.batchNumber = tmpNode_2.InnerText;
                                break;
                            case "uniquecode":
                                batchRecord.uniqueCode = tmpNode_2.InnerText;
                                break;
                            case "useraccount":
                                batchRecord.userAccount = tmpNode_2.InnerText;
                                break;
                            case "estimatedbatchcost":
                                // An empty or blank cost becomes "0", so the double.Parse of the
                                // running batch total has a number to start from.
                                if (tmpNode_2.InnerText.Trim() != "")
                                {
                                    // The text is kept untrimmed. The invariant-culture parse
                                    // later accepts leading and trailing spaces, so " 100 " still
                                    // counts as 100 when the first fees are added.
                                    batchRecord.estimatedBatchCost = tmpNode_2.InnerText;
                                }
                                else
                                {
                                    batchRecord.estimatedBatchCost = "0";
                                }

                                break;
                            // Stored as given. The payment method plays no part in the cost total
                            // worked out for the entries.
                            case "paymentmethod":
                                batchRecord.paymentMethod = tmpNode_2.InnerText;
                                break;
                            case "creationdate":
                                // The creation date is kept as text, and no date parsing happens
                                // here, so any format in the file is accepted without error.
                                batchRecord.creationDate = tmpNode_2.InnerText;
                                break;
                        }
                    }
                }

                // Only P1NewProvisional elements that sit directly under the root are read. An
                // element of the same name at a deeper level is not selected by this absolute
                // path.
                var xmlNodeList2 = doc.SelectNodes("/P1PROVISIONAL_BATCH/P1NewProvisional");
                // Counts every P1NewProvisional element, including entries that later fail to
                // parse.
                batchRecord.recordCount = xmlNodeList2.Count.ToString();
                // Each pass builds one record, updates the running batch cost when a
                // p4requesttoregistrar is present, and adds one summary row. With zero entries the
                // loop does not run, the table stays empty and recordCount is "0".
                foreach (XmlNode tmpNode_1 in xmlNodeList2)
                {
                    // A new record for each entry means a field set by an earlier entry never
                    // shows up in a later one, even when the later entry lacks that element.
                    newRecord = new P1ProvisionalObject();

                    // Reset for each entry. totalBatchCostRQ holds only this entry's request fees
                    // before they are added to the batch total.
                    var totalBatchCost = 0.0;
                    var totalBatchCostRQ = 0.0;
                    // Children are handled in file order, so when a section repeats inside one
                    // entry, the later element replaces what the earlier one set on the record.
                    foreach (XmlNode tmpNode_2 in tmpNode_1.ChildNodes)
                    {
                        switch (tmpNode_2.Name.ToLower())
                        {
                            // The reference and the title go onto the record and also into the
                            // first two columns of this entry's summary row.
                            case "uniquereference":
                                newRecord.uniqueReference = tmpNode_2.InnerText;
                                break;
                            case "title":
                                newRecord.patentTitle = tmpNode_2.InnerText;
                                break;
                            // Builds the main applicant list. Each applicant child is read into
                            // one ApplicantObject, including the displayowncountry flag that the
                            // substituted, assignee and inventor lists do not read.
                            case "applicants":
                                applicants = new ApplicantObject();
                                foreach (XmlNode tmpNode_3 in tmpNode_2.ChildNodes)
                                {
                                    switch (tmpNode_3.Name.ToLower())
                                    {
                                        // If one applicant element repeats a field such as name,
                                        // the later value wins, because each case simply assigns
                                        // the text.
                                        case "applicant":
                                            foreach (XmlNode tmpNode_4 in tmpNode_3.ChildNodes)
                                            {
                                                switch (tmpNode_4.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicants.name = tmpNode_4.InnerText;
                                                        break;
                                                    case "address":
                                                        applicants.address = tmpNode_4.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicants.countryCode = tmpNode_4.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicants.zipCode = tmpNode_4.InnerText;
                                                        break;
                                                    case "town":
                                                        applicants.town = tmpNode_4.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicants.phone = tmpNode_4.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicants.fax = tmpNode_4.InnerText;
                                                        break;
                                                    case "email":
                                                        applicants.email = tmpNode_4.InnerText;
                                                        break;
                                                    case "displayowncountry":
                                                        // Only the exact text "true" or "1" counts as true.
                                                        // Unlike useOwnDescription, "True" here gives false.
                                                        if (tmpNode_4.InnerText == "true" ||
                                                            tmpNode_4.InnerText == "1")
                                                        {
                                                            applicants.displayOwnCountry = true;
                                                        }
                                                        else
                                                        {
                                                            applicants.displayOwnCountry = false;
                                                        }

                                                        break;
                                                }
                                            }

                                            break;
                                    }

                                    // One object is added for every child of applicants, not only
                                    // for applicant elements. A child of another name adds an
                                    // object with only default fields.
                                    applicantArr.Add(applicants);
                                    // A comment inside applicants is also a child. Its name
                                    // "#comment" matches no case, so it too adds an applicant with
                                    // default fields, and so does stray text, whose name is
                                    // "#text".
                                    applicants = new ApplicantObject();
                                }

                                // CopyTo fills a new array of exactly the buffer's size, so the
                                // Clear that follows empties only the buffer and leaves this
                                // array's items in place. An applicants element with three
                                // children gives an array of three.
                                applicantObjectArr = new ApplicantObject[applicantArr.Count];
                                applicantArr.CopyTo(applicantObjectArr);
                                // The buffer is shared with the substituted applicants, assignees
                                // and inventors lists, so it must be empty before the next use.
                                applicantArr.Clear();

                                // A second applicants element in the same entry replaces this
                                // array on the record rather than appending to it.
                                newRecord.applicant = applicantObjectArr;
                                break;
                            case "addressforservice":
                                // A single object. If the same element appears more than once,
                                // later values overwrite earlier ones field by field.
                                applicant = new ApplicantObject();
                                // Fields are read straight from the children of addressforservice,
                                // with no applicant wrapper in between and no displayowncountry
                                // case.
                                foreach (XmlNode tmpNode_3 in tmpNode_2.ChildNodes)
                                {
                                    switch (tmpNode_3.Name.ToLower())
                                    {
                                        case "name":
                                            applicant.name = tmpNode_3.InnerText;
                                            break;
                                        case "address":
                                            applicant.address = tmpNode_3.InnerText;
                                            break;
                                        case "countrycode":
                                            applicant.countryCode = tmpNode_3.InnerText;
                                            break;
                                        case "zipcode":
                                            applicant.zipCode = tmpNode_3.InnerText;
                                            break;
                                        case "town":
                                            applicant.town = tmpNode_3.InnerText;
                                            break;
                                        case "phone":
                                            applicant.phone = tmpNode_3.InnerText;
                                            break;
                                        case "fax":
                                            applicant.fax = tmpNode_3.InnerText;
                                            break;
                                        case "email":
                                            applicant.email = tmpNode_3.InnerText;
                                            break;
                                    }
                                }

                                // Assigned even when the element has no known children, so an
                                // empty addressforservice still gives the record an object with
                                // default fields.
                                newRecord.addressForService = applicant;
                                break;
                            case "p2registerlodged":
                                // The lodged flags are case-sensitive: only "true" or "1" sets
                                // them.
                                if (tmpNode_2.InnerText == "true" || tmpNode_2.InnerText == "1")
                                {
                                    newRecord.p2RegisterLodged = true;
                                }
                                else
                                {
                                    newRecord.p2RegisterLodged = false;
                                }

                                break;
                            case "p3declarationlodged":
                                // As with p2RegisterLodged, the text is compared unchanged:
                                // "TRUE", or " 1" with a leading space, gives false.
                                if (tmpNode_2.InnerText == "true" || tmpNode_2.InnerText == "1")
                                {
                                    newRecord.p3DeclarationLodged = true;
                                }
                                else
                                {
                                    newRecord.p3DeclarationLodged = false;
                                }

                                break;
                            case "p4requesttoregistrarlodged":
                                // An empty element sets the flag to false. A missing element
                                // leaves the flag at the record's default, since no case runs for
                                // it.
                                if (tmpNode_2.InnerText == "true" || tmpNode_2.InnerText == "1")
                                {
                                    newRecord.p4RequestToRegistrarLodged = true;
                                }
                                else
                                {
                                    newRecord.p4RequestToRegistrarLodged = false;
                                }

                                break;
                            case "p6specificationlodged":
                                // Any text other than exactly "true" or "1", such as "yes" or
                                // "True", sets this flag to false.
                                if (tmpNode_2.InnerText == "true" || tmpNode_2.InnerText == "1")
                                {
                                    newRecord.p6SpecificationLodged = true;
                                }
                                else
                                {
                                    newRecord.p6SpecificationLodged = false;
                                }

                                break;
                            case "p26statementlodged":
                                // If the element appears twice in one entry, the later one decides
                                // the flag, since each occurrence assigns it again.
                                if (tmpNode_2.InnerText == "true" || tmpNode_2.InnerText == "1")
                                {
                                    newRecord.p26StatementLodged = true;
                                }
                                else
                                {
                                    newRecord.p26StatementLodged = false;
                                }

                                break;
                            // Page counts are stored as text with no number check, so a value that
                            // is not a number does not stop the read here.
                            case "specificationpages":
                                newRecord.specificationPages = tmpNode_2.InnerText;
                                break;
                            case "drawingpages":
                                newRecord.drawingPages = tmpNode_2.InnerText;
                                break;
                            case "p2register":
                                // Each p2register element starts a new object, so a second one in
                                // the same entry replaces the first on the record instead of
                                // merging with it.
                                p2Register = new P2RegisterObject();
                                foreach (XmlNode tmpNode_3 in tmpNode_2.ChildNodes)
                                {
                                    // Child names are matched case-insensitively. A child whose
                                    // name matches no case leaves the register unchanged and is
                                    // skipped without error.
                                    switch (tmpNode_3.Name.ToLower())
                                    {
                                        case "provisionalapplicationnumber":
                                            p2Register.provApplicationNumber = tmpNode_3.InnerText;
                                            break;
                                        case "provisionallodgingdate":
                                            p2Register.provisionalLodgingDate = tmpNode_3.InnerText;
                                            break;

                                        // Each ipc element replaces the whole classification
                                        // array. Only the last ipc element in p2register is kept.
                                        case "ipc":
                                            // Started fresh for each ipc element, so fields from
                                            // the last code of an earlier ipc element cannot leak
                                            // into the first item of this one.
                                            ipcObject = new IPCNumberObject();
                                            foreach (XmlNode tmpNode_4 in tmpNode_3.ChildNodes)
                                            {
                                                switch (tmpNode_4.Name.ToLower())
                                                {
                                                    // Each internationalclassificationnumber holds one
                                                    // code made of section, class and subclass. Those
                                                    // three parts are later joined into the Class value
                                                    // of the summary row.
                                                    case "internationalclassificationnumber":
                                                        foreach (XmlNode tmpNode_5 in tmpNode_4.ChildNodes)
                                                        {
                                                            switch (tmpNode_5.Name.ToLower())
                                                            {
                                                                // A repeated part inside one code, such as two
                                                                // section elements, keeps the later value.
                                                                case "section":
                                                                    ipcObject.section = tmpNode_5.InnerText;
                                                                    break;
                                                                case "class":
                                                                    ipcObject.ipcClass = tmpNode_5.InnerText;
                                                                    break;
                                                                case "subclass":
                                                                    ipcObject.subClass = tmpNode_5.InnerText;
                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }

                                                // One IPC object is added per child of ipc, whatever
                                                // its name. A child that is not
                                                // internationalclassificationnumber adds an object
                                                // with default fields.
                                                ipcArr.Add(ipcObject);
                                                ipcObject = new IPCNumberObject();
                                            }

                                            // The same copy-then-clear step as the applicant
                                            // lists. An ipc element with two
                                            // internationalclassificationnumber children yields a
                                            // two-item array.
                                            ipcObjectArr = new IPCNumberObject[ipcArr.Count];
                                            ipcArr.CopyTo(ipcObjectArr);
                                            // Cleared so the next ipc element, or the next entry,
                                            // starts with an empty list.
                                            ipcArr.Clear();

                                            // This array is what the summary row reads when it
                                            // builds the Class value for the entry.
                                            p2Register.internationalClassificationNumber = ipcObjectArr;

                                            break;
                                        // Builds the substituted-applicant list from applicant
                                        // children. Unlike the main applicants list,
                                        // displayowncountry is not read, so that flag keeps its
                                        // default on these objects.
                                        case "applicantssubstituted":
                                            applicants = new ApplicantObject();
                                            foreach (XmlNode tmpNode_4 in tmpNode_3.ChildNodes)
                                            {
                                                switch (tmpNode_4.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode tmpNode_5 in tmpNode_4.ChildNodes)
                                                        {
                                                            switch (tmpNode_5.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicants.name = tmpNode_5.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicants.address = tmpNode_5.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicants.countryCode = tmpNode_5.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicants.zipCode = tmpNode_5.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicants.town = tmpNode_5.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicants.phone = tmpNode_5.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicants.fax = tmpNode_5.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicants.email = tmpNode_5.InnerText;
                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }

                                                // Shares applicantArr with the other applicant
                                                // lists. The Clear after the copy keeps the lists
                                                // apart.
                                                applicantArr.Add(applicants);
                                                applicants = new ApplicantObject();
                                            }

                                            // The array is sized after the loop, so a list element
                                            // with no children gives an empty array rather than
                                            // null.
                                            applicantObjectArr = new ApplicantObject[applicantArr.Count];
                                            applicantArr.CopyTo(applicantObjectArr);
                                            applicantArr.Clear();

                                            p2Register.applicantSubstituted = applicantObjectArr;

                                            break;
                                        // Assignees use the same ApplicantObject type and the same
                                        // fields as applicants, matched on assignee children
                                        // instead of applicant ones, and again without the
                                        // displayowncountry flag.
                                        case "assignees":
                                            applicants = new ApplicantObject();
                                            foreach (XmlNode tmpNode_4 in tmpNode_3.ChildNodes)
                                            {
                                                switch (tmpNode_4.Name.ToLower())
                                                {
                                                    case "assignee":
                                                        foreach (XmlNode tmpNode_5 in tmpNode_4.ChildNodes)
                                                        {
                                                            switch (tmpNode_5.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicants.name = tmpNode_5.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicants.address = tmpNode_5.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicants.countryCode = tmpNode_5.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicants.zipCode = tmpNode_5.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicants.town = tmpNode_5.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicants.phone = tmpNode_5.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicants.fax = tmpNode_5.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicants.email = tmpNode_5.InnerText;
                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }

                                                // The buffer holds only this list's items here,
                                                // because each earlier applicant list in this
                                                // register ends with Clear after its copy.
                                                applicantArr.Add(applicants);
                                                applicants = new ApplicantObject();
                                            }

                                            applicantObjectArr = new ApplicantObject[applicantArr.Count];
                                            applicantArr.CopyTo(applicantObjectArr);
                                            applicantArr.Clear();

                                            p2Register.assignees = applicantObjectArr;

                                            break;
                                        // Inventors follow the same pattern on inventor children.
                                        // As with assignees, no displayowncountry flag is read.
                                        case "inventors":
                                            applicants = new ApplicantObject();
                                            foreach (XmlNode tmpNode_4 in tmpNode_3.ChildNodes)
                                            {
                                                switch (tmpNode_4.Name.ToLower())
                                                {
                                                    case "inventor":
                                                        foreach (XmlNode tmpNode_5 in tmpNode_4.ChildNodes)
                                                        {
                                                            switch (tmpNode_5.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicants.name = tmpNode_5.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicants.address = tmpNode_5.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicants.countryCode = tmpNode_5.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicants.zipCode = tmpNode_5.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicants.town = tmpNode_5.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicants.phone = tmpNode_5.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicants.fax = tmpNode_5.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicants.email = tmpNode_5.InnerText;
                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }

                                                applicantArr.Add(applicants);
                                                applicants = new ApplicantObject();
                                            }

                                            applicantObjectArr = new ApplicantObject[applicantArr.Count];
                                            applicantArr.CopyTo(applicantObjectArr);
                                            applicantArr.Clear();

                                            p2Register.inventors = applicantObjectArr;

                                            break;
                                        // Builds the priority list. Each priority child fills one
                                        // PriorityObject, whose fields, the date included, are
                                        // stored as text without parsing.
                                        case "priorities":
                                            priority = new PriorityObject();
                                            foreach (XmlNode tmpNode_4 in tmpNode_3.ChildNodes)
                                            {
                                                switch (tmpNode_4.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode tmpNode_5 in tmpNode_4.ChildNodes)
                                                        {
                                                            switch (tmpNode_5.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    priority.priorityNo = tmpNode_5.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priority.priorityCountry = tmpNode_5.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priority.priorityDate = tmpNode_5.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priority.priorityType = tmpNode_5.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priority.restrictions = tmpNode_5.InnerText;
                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }

                                                // One priority is added per child of priorities,
                                                // even for children of another name.
                                                priorityArr.Add(priority);
                                                priority = new PriorityObject();
                                            }

                                            // Two priority children give a two-item array. The
                                            // buffer is then emptied for the next priorities
                                            // element or the next entry.
                                            priorityObjectArr = new PriorityObject[priorityArr.Count];
                                            priorityArr.CopyTo(priorityObjectArr);
                                            priorityArr.Clear();

                                            p2Register.priority = priorityObjectArr;

                                            break;
                                        // This and the text fields below are stored as they
                                        // appear, with no trimming or format check. The date of
                                        // any change is not parsed.
                                        case "additiontopatentno":
                                            p2Register.additionToPatentNo = tmpNode_3.InnerText;
                                            break;
                                        case "freshapplicationbasedon":
                                            p2Register.freshApplicationBasedOn = tmpNode_3.InnerText;
                                            break;
                                        case "dateofanychange":
                                            p2Register.dateOfAnyChange = tmpNode_3.InnerText;
                                            break;
                                    }
                                }

                                // Assigned after the loop, so the record gets the register even
                                // when it has no recognised children.
                                newRecord.p2Register = p2Register;

                                break;
                            // Reads the request to the registrar. Only requests children are
                            // processed, and the running batch cost is updated when this element
                            // has been read, whether or not any fees were found.
                            case "p4requesttoregistrar":
                                p4Request = new P4RequestToRegistrarObject();
                                foreach (XmlNode tmpNode_3 in tmpNode_2.ChildNodes)
                                {
                                    switch (tmpNode_3.Name.ToLower())
                                    {
                                        // Builds the list of transactions from the children of
                                        // requests. Each details_of_transaction child fills one
                                        // TransactionDetailsObject.
                                        case "requests":
                                            transDetails = new TransactionDetailsObject();
                                            foreach (XmlNode tmpNode_4 in tmpNode_3.ChildNodes)
                                            {
                                                switch (tmpNode_4.Name.ToLower())
                                                {
                                                    case "details_of_transaction":
                                                        foreach (XmlNode tmpNode_5 in tmpNode_4.ChildNodes)
                                                        {
                                                            switch (tmpNode_5.Name.ToLower())
                                                            {
                                                                // Section, regulation and transaction code are kept
                                                                // as text. Nothing here checks them against each
                                                                // other or against the fee.
                                                                case "section":
                                                                    transDetails.section = tmpNode_5.InnerText;
                                                                    break;
                                                                case "regulation":
                                                                    transDetails.regulation = tmpNode_5.InnerText;
                                                                    break;
                                                                case "transactioncode":
                                                                    transDetails.transactionCode = tmpNode_5.InnerText;
                                                                    break;
                                                                case "description":
                                                                    transDetails.transDescription = tmpNode_5.InnerText;
                                                                    break;
                                                                case "useowndescription":
                                                                    // Matches "true" in any case, or "1". Any other text
                                                                    // gives false.
                                                                    if (tmpNode_5.InnerText.ToLower() == "true" ||
                                                                        tmpNode_5.InnerText == "1")
                                                                    {
                                                                        transDetails.useOwnDescription = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        transDetails.useOwnDescription = false;
                                                                    }

                                                                    break;
                                                                // Writes to the same field as description. Whichever
                                                                // element comes later in the file wins.
                                                                case "descriptionfordisplay":
                                                                    transDetails.transDescription = tmpNode_5.InnerText;
                                                                    break;
                                                                case "effectivedate":
                                                                    transDetails.effectiveDate = tmpNode_5.InnerText;
                                                                    break;
                                                                case "estimatedfee":
                                                                    // The raw text is stored as it is. Only the trimmed
                                                                    // text is parsed for the total.
                                                                    transDetails.estimatedFee = tmpNode_5.InnerText;
                                                                    // Fees from every transaction in every requests
                                                                    // element of this entry are summed into
                                                                    // totalBatchCostRQ before the batch total is
                                                                    // updated. For example, fees "7.25" and "2.75" add
                                                                    // up to 10. A group separator is accepted, so
                                                                    // "1,250.75" adds 1250.75.
                                                                    if (transDetails.estimatedFee.Trim() != "")
                                                                    {
                                                                        // Parsed with the invariant culture, so "12.50"
                                                                        // always means 12.5 whatever the machine's locale. A
                                                                        // blank fee is skipped. Text that is not a number
                                                                        // throws, which ends the whole read in the catch
                                                                        // block.
                                                                        totalBatchCostRQ = totalBatchCostRQ + double.Parse(transDetails.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                    }

                                                                    break;
                                                                // Attachments for one transaction, read from
                                                                // recordattachment children. Each child gets its own
                                                                // object, which is kept only if it passes the filter
                                                                // below.
                                                                case "recordattachements":
                                                                    recAttachments = new RecordAttachmentsObject();
                                                                    foreach (XmlNode tmpNode_6 in tmpNode_5.ChildNodes)
                                                                    {
                                                                        switch (tmpNode_6.Name.ToLower())
                                                                        {
                                                                            case "recordattachment":
                                                                                foreach (XmlNode tmpNode_7 in tmpNode_6.ChildNodes)
                                                                                {
                                                                                    switch (tmpNode_7.Name.ToLower())
                                                                                    {
                                                                                        case "filedescription":
                                                                                            recAttachments.fileDescription = tmpNode_7.InnerText;
                                                                                            break;
                                                                                        case "fileextension":
                                                                                            recAttachments.fileExtension = tmpNode_7.InnerText;
                                                                                            break;
                                                                                        case "filetype":
                                                                                            recAttachments.fileType = tmpNode_7.InnerText;
                                                                                            break;
                                                                                        case "filefield":
                                                                                            // The file field is stored as the element's text,
                                                                                            // with no conversion of any kind.
                                                                                            recAttachments.fileField = tmpNode_7.InnerText;
                                                                                            break;
                                                                                    }
                                                                                }

                                                                                break;
                                                                        }

                                                                        // An attachment is kept only when description, type
                                                                        // and extension are all non-empty. fileField is not
                                                                        // checked. A child that is not recordattachment is
                                                                        // dropped here only if its fields fail this check.
                                                                        if (recAttachments.fileDescription != "" &&
                                                                            recAttachments.fileType != "" &&
                                                                            recAttachments.fileExtension != "")
                                                                        {
                                                                            recAttachmentArr2.Add(recAttachments);
                                                                        }

                                                                        // A new object for each child, so a child that fails
                                                                        // the filter does not pass its fields on to the next
                                                                        // one.
                                                                        recAttachments = new RecordAttachmentsObject();
                                                                    }

                                                                    // When every child fails the filter, or there are
                                                                    // none, the array is empty, not null.
                                                                    recAttachmentArr = new RecordAttachmentsObject[
                                                                        recAttachmentArr2.Count];
                                                                    recAttachmentArr2.CopyTo(recAttachmentArr);
                                                                    // Shared with the record-level attachment list
                                                                    // further down, so it must be empty after each copy.
                                                                    recAttachmentArr2.Clear();

                                                                    // Each transaction holds its own attachment array,
                                                                    // separate from the entry-level array read further
                                                                    // down.
                                                                    transDetails.recAttachments = recAttachmentArr;

                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }

                                                // One transaction is added per child of requests,
                                                // including children not named
                                                // details_of_transaction.
                                                transDetailsArr.Add(transDetails);
                                                transDetails = new TransactionDetailsObject();
                                            }

                                            // The transaction array keeps the order of the
                                            // children of requests, including the items added for
                                            // children of other names.
                                            transactionDetailsObjectArr = new TransactionDetailsObject[
                                                transDetailsArr.Count];
                                            transDetailsArr.CopyTo(transactionDetailsObjectArr);
                                            transDetailsArr.Clear();

                                            // A second requests element in the same p4 element
                                            // replaces this array. Its fees, and those of the
                                            // first, have already been added to totalBatchCostRQ.
                                            p4Request.transactionDetails = transactionDetailsObjectArr;
                                            break;
                                    }
                                }

                                // Adds this entry's fees to the running batch total, so the batch
                                // cost grows across entries. For example, a batch cost of 100 plus
                                // fees of 25.5 and 10 gives 135.5. The new total is stored back as
                                // text and read again by the next entry's p4 request.
                                totalBatchCost = double.Parse(batchRecord.estimatedBatchCost, CultureInfo.InvariantCulture) + totalBatchCostRQ;
                                // Stored with the invariant culture so the next entry parses it back the same way.
                                batchRecord.estimatedBatchCost = totalBatchCost.ToString(CultureInfo.InvariantCulture);

                                // Assigned after the batch cost update, so the record gets the
                                // request even when it holds no requests child.
                                newRecord.p4RequestToRegistrar = p4Request;
                                break;
                            // Entry-level attachments, read like the transaction attachments but
                            // stored on the record itself.
                            case "recordattachements":
                                recAttachments = new RecordAttachmentsObject();
                                foreach (XmlNode tmpNode_3 in tmpNode_2.ChildNodes)
                                {
                                    switch (tmpNode_3.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode tmpNode_4 in tmpNode_3.ChildNodes)
                                            {
                                                switch (tmpNode_4.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        recAttachments.fileDescription = tmpNode_4.InnerText;
                                                        break;
                                                    case "fileextension":
                                                        recAttachments.fileExtension = tmpNode_4.InnerText;
                                                        break;
                                                    case "filetype":
                                                        recAttachments.fileType = tmpNode_4.InnerText;
                                                        break;
                                                    case "filefield":
                                                        recAttachments.fileField = tmpNode_4.InnerText;
                                                        break;
                                                }
                                            }

                                            break;
                                    }

                                    // The same filter as for request attachments: description,
                                    // type and extension must all be non-empty.
                                    if (recAttachments.fileDescription != "" && recAttachments.fileType != "" &&
                                        recAttachments.fileExtension != "")
                                    {
                                        recAttachmentArr2.Add(recAttachments);
                                    }

                                    recAttachments = new RecordAttachmentsObject();
                                }

                                // The buffer is empty here because the transaction-level copy
                                // cleared it, so only this element's attachments are counted.
                                recAttachmentArr = new RecordAttachmentsObject[recAttachmentArr2.Count];
                                recAttachmentArr2.CopyTo(recAttachmentArr);
                                recAttachmentArr2.Clear();

                                newRecord.recAttachments = recAttachmentArr;
                                break;
                        }
                    }

                    //Save transaction records with default record status
                    newRecord.recordStatus = "Pending";
                    // Stays empty when the entry has no classification array, so the Class cell of
                    // that row is blank.
                    var IPCno = "";
                    // The array is set only by an ipc element inside p2register. This test decides
                    // whether any codes are joined for the summary row.
                    if (newRecord.p2Register.internationalClassificationNumber != null)
                    {
                        // Joins the codes as ";" + section + class + subclass for each code. For
                        // example, A/01/B and C/07/D give ";A01B;C07D" before cleanup. Each part
                        // is trimmed, so a null part throws into the catch block.
                        for (var i = 0; i < newRecord.p2Register.internationalClassificationNumber.Length; i++)
                        {
                            // Codes are joined in the order of the children of the last ipc
                            // element read, so reordering them in the file changes the Class text.
                            IPCno = IPCno + ";" + newRecord.p2Register.internationalClassificationNumber[i].section.Trim() + newRecord.p2Register.internationalClassificationNumber[i].ipcClass.Trim() + newRecord.p2Register.internationalClassificationNumber[i].subClass.Trim();
                        }

                        // The value starts with ";", so it is passed through cm.CleanUpValues
                        // before it goes into the row.
                        IPCno = cm.CleanUpValues(IPCno);
                    }

                    // Values must match the column order set up at the top: UniqueNo, Title,
                    // Class, Status.
                    tmpdsXMLData.Table.Rows.Add(new[]{ newRecord.uniqueReference,
                        newRecord.patentTitle, IPCno, newRecord.recordStatus });
                }
            }
            catch (Exception ex)
            {
                // The local log comes first, so the error is recorded even when the web service
                // cannot be reached.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                    cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Any rows read before the failure are discarded, and so is the record.
                tmpdsXMLData = null;
                newRecord = null;

                // An error while reporting is swallowed, so the method still returns null to its
                // caller instead of throwing from the catch block.
                try
                {
                    // The client is created inside the inner try, so a failure to build it is
                    // swallowed in the same way as a failed call.
                    var appWebservice =
                        new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // The protocol is set before the call so the request uses TLS 1.2. The setting
                    // is process-wide.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Sends the exception type, message and stack trace together with the client
                    // version and the method name.
                    appWebservice.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                            "Error catched in the specific method."
                            + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace,
                            "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(),
                        GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    //Do nothing
                }
            }
            finally
            {
                // Runs on success and on failure, so the file handle is released even when Load
                // throws.
                reader?.Close(); // closes the input stream.
            }

            // This returns the last record built. After an error, it is null.
            return newRecord;
        }
    }
}

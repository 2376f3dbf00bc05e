/*
 * Reads a PCT patent batch XML file into objects in a single pass. The batch details are read
 * first, then one P25PCTObject for each P25NewPCT element, and each element's children are walked
 * with nested switches on lower-cased names. Each nested group (applicants, classifications,
 * transactions, priorities, attachments) is collected in an ArrayList, copied to a typed array and
 * cleared. The lists are therefore scratch space that must be empty before the next group starts.
 * The batch object carries a running cost total as text across records, and publication drawings
 * are decoded and written to disk while the file is read. Any exception ends the whole read and is
 * logged both to a local file and through a web service.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing.Imaging;
using System.Configuration;
using System.Web;
using System.Collections;
using System.Xml;

namespace TorteVik.Classes
{
    internal partial class Patents
    {

    /// <summary>
    /// Set of functions that will open the patent PCT XML and read the data into a PCT object that contains fields and objects
    /// </summary>
    /// <param name="xmlFile" >This string sets the patent XML file drive location and name e.g. "D:\\data\\poll\\" + filename</param>
    /// <param name="imageName" >This string sets the filename name for any images contained within the XML file</param>
    /// <returns >This function returns the last PCT patent object read, with its fields, objects and values.</returns>
    public P25PCTObject PCTReadObject(string xmlFile, string imageName)
    {
        //Setup Data table which will hold the XML info
        DataView dv = new DataView(new DataTable("XmlData"));
        // Columns added by name only are of type string, so every value stored in the table is
        // text. Rows.Add fills the columns by position, so changing this order also means changing
        // the argument order of the row added for each record.
        dv.Table.Columns.Add("UniqueNo");
        dv.Table.Columns.Add("Title");
        dv.Table.Columns.Add("Class");
        dv.Table.Columns.Add("Status");

        // Path.GetFileNameWithoutExtension drops the folder and only the last extension. For
        // example, a path ending in poll\batch1.xml gives batch1, and one ending in batch1.old.xml
        // gives batch1.old.
        string xmlFileName = Path.GetFileNameWithoutExtension(xmlFile);
        // _PCT is replaced by a new object at the start of each record. Records read earlier
        // survive only as rows in the local table, not as objects.
        P25PCTObject _PCT = new P25PCTObject();
        // batch gathers the BatchDetails values, the record count and the running cost total. It
        // is a single object for the whole file and is shared by every record iteration, unlike
        // the per-record objects.
        BatchObject batch = new BatchObject();
        XmlDocument xmlDoc = new XmlDocument();
        // reader starts as null so the finally block can tell whether the XmlTextReader was ever
        // created. If the constructor throws, the null check skips the Close call because there is
        // nothing to close.
        XmlTextReader reader = null;
        // Each branch below gives these working objects a fresh instance before reading its group,
        // so the first instances are only placeholders until a matching element appears. The
        // variables outlive a single record, which is why every branch creates a new object
        // instead of reusing the one already there.
        DrawingObject drawing = new DrawingObject();
        ApplicantObject applicant = new ApplicantObject();
        TransactionDetailsObject transDetail = new TransactionDetailsObject();
        ApplicantObject requestApplicant = new ApplicantObject();
        PriorityObject priority = new PriorityObject();
        RecordAttachmentsObject recFile = new RecordAttachmentsObject();
        P2RegisterObject p2Register = new P2RegisterObject();
        P4RequestToRegistrarObject p4Request = new P4RequestToRegistrarObject();
        P8PublicationObject p8Publication = new P8PublicationObject();
        IPCNumberObject ipc = new IPCNumberObject();
        // The typed arrays are left unassigned here and are set just before each use. Each one is
        // sized from its ArrayList, so a group with no children gives a zero-length array rather
        // than null.
        IPCNumberObject[] ipcNumberObjectArray;

        TransactionDetailsObject[] transDetailsArray;
        ApplicantObject[] ApplicantArray;
        PriorityObject[] p8PriorityArray;
        RecordAttachmentsObject[] recordsAttachmentArray;
        // The ArrayLists hold plain object references. CopyTo into a typed array casts each
        // element, so a list may only receive objects of its target array's element type,
        // otherwise the copy throws.
        ArrayList audList = new ArrayList();
        // transDetailarr collects the transactions of one requests element. Like the other scratch
        // lists, it is emptied after each copy.
        ArrayList transDetailarr = new ArrayList();
        // InventorList is the scratch list for the person groups inside p2register. Record-level
        // applicants use audList instead, so entries from the two levels never meet in one list.
        ArrayList InventorList = new ArrayList();
        ArrayList CompanyList = new ArrayList();
        // p2p4priorityList collects the entries of one priorities group inside p2register.
        ArrayList p2p4priorityList = new ArrayList();
        ArrayList p8priorityList = new ArrayList();
        // recFileList only ever receives attachment entries that pass the non-empty filter.
        // Dropped entries are never added.
        ArrayList recFileList = new ArrayList();
        // ipcArr collects the classifications of one ipc element inside p2register.
        ArrayList ipcArr = new ArrayList();

        // The try covers loading and every record. An exception in any record stops the loop at
        // that point, so later records in the same file are not read at all.
        try
        {
            // Load the XML file in the XmlDocument.
            reader = new XmlTextReader(xmlFile);
            // Whitespace nodes are dropped, so each ChildNodes loop sees only elements and text.
            reader.WhitespaceHandling = WhitespaceHandling.None;  //ignore the whitespaces in the xml.
            // Setting XmlResolver to null stops the reader from fetching external DTDs or entities
            // named in the batch file.
            reader.XmlResolver = null;
            // Load parses the whole file into memory before any node is visited. A file that is
            // not well-formed XML throws here, before any batch or record field is set.
            xmlDoc.Load(reader);

            //Read Batch Element Tree
            batch = new BatchObject();
            // elemList1 is declared here but filled only after the batch details have been read,
            // with the list of record elements.
            XmlNodeList elemList1;
            // The XPath is matched exactly, so the root and BatchDetails names must appear with
            // this case, unlike the child names, which are lower-cased before the switch. When a
            // file has several BatchDetails elements, they are read in order and later values
            // overwrite earlier ones.
            foreach (XmlNode node in xmlDoc.SelectNodes("/P25PCT_BATCH/BatchDetails"))
            {
                // Only direct children of BatchDetails are switched on. InnerText joins all the
                // text inside a child, including text in nested elements, so a child with nested
                // markup still yields a single string.
                foreach (XmlNode current in node.ChildNodes)
                {
                    // Element names are lower-cased before matching, so tag case in the file does
                    // not matter. Unknown tags are skipped without error.
                    switch (current.Name.ToLower())
                    {
                        case "batchnumber":
                            // Batch values are stored as raw text without trimming or checks. The
                            // estimated cost is the one exception, because it is parsed as a
                            // number later.
                            batch.batchNumber = current.InnerText;
                            break;
                        case "uniquecode":
                            batch.uniqueCode = current.InnerText;
                            break;
                        case "useraccount":
                            batch.userAccount = current.InnerText;
                            break;
                        case "estimatedbatchcost":
                            // An empty or whitespace-only batch cost becomes "0". The later
                            // double.Parse of the batch total then always has a number to parse.
                            if (current.InnerText.Trim() != "")
                            {
                                // A non-blank cost is kept exactly as given, including outer
                                // spaces. The later parse allows leading and trailing white space
                                // and, under the invariant culture, treats a comma as a thousands
                                // separator. For example, " 12.5 " gives 12.5, while "12,5" gives
                                // 125.
                                batch.estimatedBatchCost = current.InnerText;
                            }
                            else
                            {
                                batch.estimatedBatchCost = "0";
                            }
                            break;
                        case "paymentmethod":
                            batch.paymentMethod = current.InnerText;
                            break;
                        case "creationdate":
                            // The creation date is kept as text, and no date format is checked or
                            // converted here.
                            batch.creationDate = current.InnerText;
                            break;
                    }
                }
            }
            //Build Record Count
            elemList1 = xmlDoc.SelectNodes("/P25PCT_BATCH/P25NewPCT");
            // The record count is the number of P25NewPCT elements, and it is taken before any of
            // them are read.
            batch.recordCount = elemList1.Count.ToString();


            // Each P25NewPCT element is read into a new record object. Fields that the element
            // does not contain keep the defaults of that object.
            foreach (XmlNode node in elemList1)
            {
                // A new object for each record means that no field value or group array from the
                // previous record can carry over into this one, even though the working objects
                // declared at the top persist across records.
                _PCT = new P25PCTObject();
                // estimatedCost is assigned only in the p4requesttoregistrar branch. There it
                // briefly holds the new batch total before that total is written back to the batch
                // as text.
                double estimatedCost = 0;
                // The request cost total starts at zero for each record, so one record's fees are
                // never added to the batch twice. Records without a p4requesttoregistrar element
                // leave the batch total unchanged.
                double estimatedTransProcessCost = 0;
                // Children are visited in document order. When a simple element such as title
                // appears twice, the later value wins. A repeated group element replaces the array
                // or object built from the earlier one.
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    // The group branches below nest several switch levels deep, down to the fields
                    // of an attachment inside a transaction. Each level matches only direct
                    // children of the node above it, so a field placed one level too deep or too
                    // shallow is passed over without any error.
                    switch (node2.Name.ToLower())
                    {
                        case "uniquereference":
                            // The unique reference also becomes the first column of this record's
                            // row in the local table.
                            _PCT.uniqueReference = node2.InnerText;
                            break;
                        case "pctnumber":
                            // The PCT number is stored as text, with no format check.
                            _PCT.pctNumber = node2.InnerText;
                            break;
                        case "title":
                            // The title also becomes the second column of this record's row in the
                            // local table.
                            _PCT.patentTitle = node2.InnerText;
                            break;
                        case "internationalfilingdate":
                            // The international filing date is kept as raw text and is not parsed.
                            _PCT.internationalFilingDate = node2.InnerText;
                            break;
                        case "applicants":
                            requestApplicant = new ApplicantObject();
                            // Each child of applicants becomes one array entry, in document order.
                            // For example, an applicants element with two applicant children
                            // yields an array of length two.
                            foreach (XmlNode node3 in node2.ChildNodes)
                            {
                                switch (node3.Name.ToLower())
                                {
                                    case "applicant":
                                        // The applicant's fields are taken from its direct
                                        // children. Values are stored untrimmed, because the
                                        // whitespace setting only drops text nodes that are wholly
                                        // whitespace, so spaces around real text stay in the
                                        // value.
                                        foreach (XmlNode current in node3.ChildNodes)
                                        {
                                            switch (current.Name.ToLower())
                                            {
                                                case "name":
                                                    requestApplicant.name = current.InnerText;
                                                    break;
                                                case "address":
                                                    requestApplicant.address = current.InnerText;
                                                    break;
                                                case "countrycode":
                                                    requestApplicant.countryCode = current.InnerText;
                                                    break;
                                                case "zipcode":
                                                    requestApplicant.zipCode = current.InnerText;
                                                    break;
                                                case "town":
                                                    requestApplicant.town = current.InnerText;
                                                    break;
                                                case "phone":
                                                    requestApplicant.phone = current.InnerText;
                                                    break;
                                                case "fax":
                                                    requestApplicant.fax = current.InnerText;
                                                    break;
                                                case "email":
                                                    requestApplicant.email = current.InnerText;
                                                    break;
                                                case "displayowncountry":
                                                    // Only the exact text "true" or "1" sets the flag.
                                                    // "True", "TRUE" and an empty value all give false.
                                                    if (current.InnerText == "true" || current.InnerText == "1")
                                                    {
                                                        requestApplicant.displayOwnCountry = true;
                                                    }
                                                    else
                                                    {
                                                        requestApplicant.displayOwnCountry = false;
                                                    }
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                // An applicant entry is added for every child node of applicants,
                                // whether or not it is named applicant. A node with any other name
                                // adds an empty applicant.
                                audList.Add(requestApplicant);
                                // A fresh object is needed for each entry, because the list keeps
                                // a reference and would otherwise see later fields overwrite
                                // earlier ones.
                                requestApplicant = new ApplicantObject();
                            }
                            // The shared list is copied to an array and then cleared, so the next
                            // applicants group, in this record or the next, starts empty.
                            ApplicantArray = new ApplicantObject[audList.Count];
                            // CopyTo fills the new array from index 0 in list order. An applicants
                            // element with no children gives a zero-length array rather than null.
                            audList.CopyTo(ApplicantArray);
                            audList.Clear();
                            // A second applicants element in the same record replaces the array
                            // set by the first one rather than adding to it.
                            _PCT.applicant = ApplicantArray;
                            break;
                        case "addressforservice":
                            // The address for service is read as a single object. Its fields sit
                            // directly under addressforservice, with no inner applicant element.
                            // There is no displayowncountry case here, so that flag keeps the
                            // default of ApplicantObject.
                            applicant = new ApplicantObject();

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
                            // The object is assigned only after all its children are read. When
                            // the record has no addressforservice element, the field keeps the
                            // default that P25PCTObject gives it.
                            _PCT.addressForService = applicant;
                            break;
                        case "filedinenglish":
                            // The same rule applies to every lodged flag: only the exact text
                            // "true" or "1" counts as true.
                            if (node2.InnerText == "true" || node2.InnerText == "1")
                            {
                                _PCT.filedInEnglish = true;
                            }
                            else
                            {
                                _PCT.filedInEnglish = false;
                            }
                            break;
                        case "p2registerlodged":
                            // A missing element leaves the flag at its default. An element that is
                            // present but empty, or that holds any text other than true or 1, sets
                            // the flag to false.
                            if (node2.InnerText == "true" || node2.InnerText == "1")
                            {
                                _PCT.p2RegisterLodged = true;
                            }
                            else
                            {
                                _PCT.p2RegisterLodged = false;
                            }
                            break;
                        case "p3declarationlodged":
                            if (node2.InnerText == "true" || node2.InnerText == "1")
                            {
                                _PCT.p3DeclarationLodged = true;
                            }
                            else
                            {
                                _PCT.p3DeclarationLodged = false;
                            }
                            break;
                        case "p4requesttoregistrarlodged":
                            if (node2.InnerText == "true" || node2.InnerText == "1")
                            {
                                _PCT.p4RequestToRegistrarLodged = true;
                            }
                            else
                            {
                                _PCT.p4RequestToRegistrarLodged = false;
                            }
                            break;
                        case "p7specificationlodged":
                            if (node2.InnerText == "true" || node2.InnerText == "1")
                            {
                                _PCT.p7SpecificationLodged = true;
                            }
                            else
                            {
                                _PCT.p7SpecificationLodged = false;
                            }
                            break;
                        case "p8publicationlodged":
                            if (node2.InnerText == "true" || node2.InnerText == "1")
                            {
                                _PCT.p8PublicationLodged = true;
                            }
                            else
                            {
                                _PCT.p8PublicationLodged = false;
                            }
                            break;
                        case "p26statementlodged":
                            if (node2.InnerText == "true" || node2.InnerText == "1")
                            {
                                _PCT.p26StatementLodged = true;
                            }
                            else
                            {
                                _PCT.p26StatementLodged = false;
                            }
                            break;
                        case "specificationpages":
                            // Page counts are kept as text and are not parsed here, so a
                            // non-numeric value passes through unchanged.
                            _PCT.specificationPages = node2.InnerText;
                            break;
                        case "drawingpages":
                            _PCT.drawingPages = node2.InnerText;
                            break;
                        case "p2register":
                            // p2Register is created afresh only when a p2register element appears.
                            // A record without one does not inherit the previous record's
                            // register, because _PCT was replaced and its p2Register is never
                            // assigned in that case.
                            p2Register = new P2RegisterObject();

                            foreach (XmlNode node3 in node2.ChildNodes)
                            {
                                switch (node3.Name.ToLower())
                                {
                                    case "provisionalapplicationnumber":
                                        // The provisional application number and lodging date are
                                        // stored as raw text, with no format checks.
                                        p2Register.provApplicationNumber = node3.InnerText;
                                        break;
                                    case "provisionallodgingdate":
                                        p2Register.provisionalLodgingDate = node3.InnerText;
                                        break;
                                    case "ipc":
                                        // Each classification starts as a new object. A
                                        // classification element that lacks section, class or
                                        // subclass keeps the IPCNumberObject default for that
                                        // part.
                                        ipc = new IPCNumberObject();
                                        foreach (XmlNode node4 in node3.ChildNodes)
                                        {
                                            switch (node4.Name.ToLower())
                                            {
                                                case "internationalclassificationnumber":
                                                    // The section, class and subclass come from direct
                                                    // children of internationalclassificationnumber. The
                                                    // class element fills the ipcClass field.
                                                    foreach (XmlNode node5 in node4.ChildNodes)
                                                    {
                                                        switch (node5.Name.ToLower())
                                                        {
                                                            case "section":
                                                                // The parts are stored untrimmed here. Trimming
                                                                // happens only when the class string is built after
                                                                // the record has been read.
                                                                ipc.section = node5.InnerText;
                                                                break;
                                                            case "class":
                                                                ipc.ipcClass = node5.InnerText;
                                                                break;
                                                            case "subclass":
                                                                ipc.subClass = node5.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // One classification is added per child of ipc. A
                                            // child other than internationalclassificationnumber
                                            // adds an empty entry, which later adds a bare ";" to
                                            // the class string.
                                            ipcArr.Add(ipc);
                                            ipc = new IPCNumberObject();
                                        }
                                        // ipcArr is cleared after copying, so each ipc element
                                        // gets only its own classifications.
                                        ipcNumberObjectArray = new IPCNumberObject[ipcArr.Count];
                                        ipcArr.CopyTo(ipcNumberObjectArray);
                                        ipcArr.Clear();
                                        // A second ipc element inside the same p2register replaces
                                        // this array. The classifications are later joined in
                                        // array order, which is the order of the children in the
                                        // file.
                                        p2Register.internationalClassificationNumber = ipcNumberObjectArray;
                                        break;
                                    case "applicantssubstituted":
                                        // The three person groups expect different entry names:
                                        // applicant inside applicantssubstituted, assignee inside
                                        // assignees and inventor inside inventors. An entry named
                                        // for another group, such as applicant under inventors,
                                        // matches no case and adds an empty entry.
                                        requestApplicant = new ApplicantObject();
                                        foreach (XmlNode node4 in node3.ChildNodes)
                                        {
                                            switch (node4.Name.ToLower())
                                            {
                                                case "applicant":
                                                    foreach (XmlNode node5 in node4.ChildNodes)
                                                    {
                                                        switch (node5.Name.ToLower())
                                                        {
                                                            case "name":
                                                                requestApplicant.name = node5.InnerText;
                                                                break;
                                                            case "address":
                                                                requestApplicant.address = node5.InnerText;
                                                                break;
                                                            case "countrycode":
                                                                requestApplicant.countryCode = node5.InnerText;
                                                                break;
                                                            case "zipcode":
                                                                requestApplicant.zipCode = node5.InnerText;
                                                                break;
                                                            case "town":
                                                                requestApplicant.town = node5.InnerText;
                                                                break;
                                                            case "phone":
                                                                requestApplicant.phone = node5.InnerText;
                                                                break;
                                                            case "fax":
                                                                requestApplicant.fax = node5.InnerText;
                                                                break;
                                                            case "email":
                                                                requestApplicant.email = node5.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // Substituted applicants, assignees and inventors all
                                            // share InventorList. It is cleared after each copy so
                                            // the three groups never mix.
                                            InventorList.Add(requestApplicant);
                                            requestApplicant = new ApplicantObject();
                                        }
                                        // As with the record-level applicants, an empty group
                                        // gives a zero-length array, and the entries keep the
                                        // order of the children.
                                        ApplicantArray = new ApplicantObject[InventorList.Count];
                                        InventorList.CopyTo(ApplicantArray);
                                        InventorList.Clear();
                                        p2Register.applicantSubstituted = ApplicantArray;
                                        break;
                                    case "assignees":
                                        requestApplicant = new ApplicantObject();
                                        foreach (XmlNode node4 in node3.ChildNodes)
                                        {
                                            switch (node4.Name.ToLower())
                                            {
                                                case "assignee":
                                                    foreach (XmlNode node5 in node4.ChildNodes)
                                                    {
                                                        switch (node5.Name.ToLower())
                                                        {
                                                            case "name":
                                                                requestApplicant.name = node5.InnerText;
                                                                break;
                                                            case "address":
                                                                requestApplicant.address = node5.InnerText;
                                                                break;
                                                            case "countrycode":
                                                                requestApplicant.countryCode = node5.InnerText;
                                                                break;
                                                            case "zipcode":
                                                                requestApplicant.zipCode = node5.InnerText;
                                                                break;
                                                            case "town":
                                                                requestApplicant.town = node5.InnerText;
                                                                break;
                                                            case "phone":
                                                                requestApplicant.phone = node5.InnerText;
                                                                break;
                                                            case "fax":
                                                                requestApplicant.fax = node5.InnerText;
                                                                break;
                                                            case "email":
                                                                requestApplicant.email = node5.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            InventorList.Add(requestApplicant);
                                            requestApplicant = new ApplicantObject();
                                        }
                                        ApplicantArray = new ApplicantObject[InventorList.Count];
                                        InventorList.CopyTo(ApplicantArray);
                                        InventorList.Clear();
                                        p2Register.assignees = ApplicantArray;
                                        break;
                                    case "inventors":
                                        requestApplicant = new ApplicantObject();
                                        foreach (XmlNode node4 in node3.ChildNodes)
                                        {
                                            switch (node4.Name.ToLower())
                                            {
                                                case "inventor":
                                                    foreach (XmlNode node5 in node4.ChildNodes)
                                                    {
                                                        switch (node5.Name.ToLower())
                                                        {
                                                            case "name":
                                                                requestApplicant.name = node5.InnerText;
                                                                break;
                                                            case "address":
                                                                requestApplicant.address = node5.InnerText;
                                                                break;
                                                            case "countrycode":
                                                                requestApplicant.countryCode = node5.InnerText;
                                                                break;
                                                            case "zipcode":
                                                                requestApplicant.zipCode = node5.InnerText;
                                                                break;
                                                            case "town":
                                                                requestApplicant.town = node5.InnerText;
                                                                break;
                                                            case "phone":
                                                                requestApplicant.phone = node5.InnerText;
                                                                break;
                                                            case "fax":
                                                                requestApplicant.fax = node5.InnerText;
                                                                break;
                                                            case "email":
                                                                requestApplicant.email = node5.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            InventorList.Add(requestApplicant);
                                            requestApplicant = new ApplicantObject();
                                        }
                                        ApplicantArray = new ApplicantObject[InventorList.Count];
                                        InventorList.CopyTo(ApplicantArray);
                                        InventorList.Clear();
                                        p2Register.inventors = ApplicantArray;
                                        break;
                                    case "priorities":
                                        // Each priority starts empty. Only the five named fields
                                        // are read, all as raw text, so the priority date is
                                        // neither parsed nor checked here.
                                        priority = new PriorityObject();
                                        foreach (XmlNode node4 in node3.ChildNodes)
                                        {
                                            switch (node4.Name.ToLower())
                                            {
                                                case "priority":
                                                    foreach (XmlNode node5 in node4.ChildNodes)
                                                    {
                                                        switch (node5.Name.ToLower())
                                                        {
                                                            case "priorityno":
                                                                priority.priorityNo = node5.InnerText;
                                                                break;
                                                            case "prioritycountry":
                                                                priority.priorityCountry = node5.InnerText;
                                                                break;
                                                            case "prioritydate":
                                                                priority.priorityDate = node5.InnerText;
                                                                break;
                                                            case "prioritytype":
                                                                priority.priorityType = node5.InnerText;
                                                                break;
                                                            case "restrictions":
                                                                priority.restrictions = node5.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // One priority is added per child of priorities, with
                                            // the same rule as the other groups: any other child
                                            // name adds an empty entry.
                                            p2p4priorityList.Add(priority);
                                            priority = new PriorityObject();
                                        }
                                        // The copied array becomes the register's priority list.
                                        // The scratch list and array variable are reused for each
                                        // priorities element, so each copy holds only its own
                                        // group.
                                        p8PriorityArray = new PriorityObject[p2p4priorityList.Count];
                                        p2p4priorityList.CopyTo(p8PriorityArray);
                                        p2p4priorityList.Clear();
                                        p2Register.priority = p8PriorityArray;
                                        break;
                                    case "additiontopatentno":
                                        // The remaining register values are single text fields,
                                        // stored as given.
                                        p2Register.additionToPatentNo = node3.InnerText;
                                        break;
                                    case "freshapplicationbasedon":
                                        p2Register.freshApplicationBasedOn = node3.InnerText;
                                        break;
                                    case "dateofanychange":
                                        p2Register.dateOfAnyChange = node3.InnerText;
                                        break;

                                }
                            }
                            // The register is attached only after all its children are read, so
                            // the record receives the complete object.
                            _PCT.p2Register = p2Register;
                            break;

                        case "p4requesttoregistrar":
                            // A new request object is made for each p4requesttoregistrar element.
                            // Only its requests children are read, and any other child is passed
                            // over.
                            p4Request = new P4RequestToRegistrarObject();
                            foreach (XmlNode node3 in node2.ChildNodes)
                            {
                                switch (node3.Name.ToLower())
                                {
                                    case "requests":
                                        // Each transaction starts empty and is filled from the
                                        // children of its details_of_transaction element.
                                        transDetail = new TransactionDetailsObject();
                                        foreach (XmlNode node4 in node3.ChildNodes)
                                        {
                                            switch (node4.Name.ToLower())
                                            {
                                                case "details_of_transaction":
                                                    // The fields of one transaction come from direct
                                                    // children of details_of_transaction and are matched
                                                    // without regard to case.
                                                    foreach (XmlNode node5 in node4.ChildNodes)
                                                    {
                                                        switch (node5.Name.ToLower())
                                                        {
                                                            case "section":
                                                                transDetail.section = node5.InnerText;
                                                                break;
                                                            case "regulation":
                                                                transDetail.regulation = node5.InnerText;
                                                                break;
                                                            case "transactioncode":
                                                                // The transaction code is stored untrimmed and is
                                                                // passed unchanged to the cost lookup.
                                                                transDetail.transactionCode = node5.InnerText;
                                                                // Each transaction code adds the standard P4 cost
                                                                // that the lookup returns for that code. The lookup
                                                                // result is parsed with the invariant culture, so it
                                                                // must use a dot as the decimal separator. A
                                                                // transaction that also carries an estimatedfee is
                                                                // counted twice, once from the lookup here and once
                                                                // from the fee below. Both amounts go into the same
                                                                // per-record total.
                                                                estimatedTransProcessCost += double.Parse(cm.GetRequestCostNodeValue("P4", transDetail.transactionCode, 1), System.Globalization.CultureInfo.InvariantCulture);
                                                                // The lookup runs each time a transactioncode
                                                                // element is met, so a transaction that lists the
                                                                // code twice adds its cost twice.
                                                                break;
                                                            case "description":
                                                                transDetail.transDescription = node5.InnerText;
                                                                break;
                                                            case "useowndescription":
                                                                // This flag alone is compared in lower case, so
                                                                // "True" and "TRUE" are accepted here as well as
                                                                // "1".
                                                                if (node5.InnerText.ToLower() == "true" || node5.InnerText == "1")
                                                                {
                                                                    transDetail.useOwnDescription = true;
                                                                }
                                                                else
                                                                {
                                                                    transDetail.useOwnDescription = false;
                                                                }
                                                                break;
                                                            case "descriptionfordisplay":
                                                                // descriptionfordisplay writes the same field as
                                                                // description. Whichever appears later inside
                                                                // details_of_transaction is the one kept.
                                                                transDetail.transDescription = node5.InnerText;
                                                                break;
                                                            case "effectivedate":
                                                                // The effective date is kept as raw text.
                                                                transDetail.effectiveDate = node5.InnerText;
                                                                break;
                                                            case "estimatedfee":
                                                                transDetail.estimatedFee = node5.InnerText;
                                                                // A blank estimatedfee adds nothing. Any other value
                                                                // must parse as a number in the invariant culture,
                                                                // otherwise the whole batch read stops in the catch
                                                                // below.
                                                                if (transDetail.estimatedFee.Trim() != "")
                                                                {
                                                                    // The fee is trimmed before parsing, but the stored
                                                                    // estimatedFee keeps its outer spaces. For example,
                                                                    // fees of "2.5" and " 3 " on two transactions add
                                                                    // 5.5 to the record total.
                                                                    estimatedTransProcessCost += double.Parse(transDetail.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                }
                                                                break;
                                                            case "recordattachements":
                                                                // Each recordattachment child starts with a fresh
                                                                // object, which the filter below then either keeps
                                                                // or drops.
                                                                recFile = new RecordAttachmentsObject();
                                                                foreach (XmlNode node6 in node5.ChildNodes)
                                                                {
                                                                    switch (node6.Name.ToLower())
                                                                    {
                                                                        case "recordattachment":
                                                                            // The fields of one attachment come from direct
                                                                            // children of recordattachment.
                                                                            foreach (XmlNode node7 in node6.ChildNodes)
                                                                            {
                                                                                switch (node7.Name.ToLower())
                                                                                {

                                                                                    case "filedescription":
                                                                                        recFile.fileDescription = node7.InnerText;
                                                                                        break;
                                                                                    case "fileextension":
                                                                                        recFile.fileExtension = node7.InnerText;
                                                                                        break;
                                                                                    case "filetype":
                                                                                        recFile.fileType = node7.InnerText;
                                                                                        break;
                                                                                    case "filefield":
                                                                                        // The file field text is stored as read. Unlike the
                                                                                        // drawing fields, it is neither decoded nor written
                                                                                        // to disk here.
                                                                                        recFile.fileField = node7.InnerText;
                                                                                        break;
                                                                                }
                                                                            }
                                                                            break;
                                                                    }
                                                                    // An attachment is kept only when its description,
                                                                    // type and extension are all non-empty. Entries
                                                                    // missing any of these are dropped, and the file
                                                                    // field alone is not enough.
                                                                    if (recFile.fileDescription != "" && recFile.fileType != "" && recFile.fileExtension != "")
                                                                    {
                                                                        recFileList.Add(recFile);
                                                                    }

                                                                    // A new object is created whether or not the
                                                                    // previous one was kept, so a dropped entry never
                                                                    // passes its fields on to the next entry.
                                                                    recFile = new RecordAttachmentsObject();
                                                                }

                                                                // recFileList is shared by request, publication and
                                                                // record-level attachments. It is cleared after each
                                                                // copy so that each set holds only its own files.
                                                                recordsAttachmentArray = new RecordAttachmentsObject[recFileList.Count];
                                                                recFileList.CopyTo(recordsAttachmentArray);
                                                                recFileList.Clear();
                                                                // An attachments group in which every entry is
                                                                // dropped still gives the transaction a zero-length
                                                                // array.
                                                                transDetail.recAttachments = recordsAttachmentArray;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // One transaction is added per child of requests, with
                                            // the same rule: a child not named
                                            // details_of_transaction adds an empty transaction.
                                            transDetailarr.Add(transDetail);
                                            transDetail = new TransactionDetailsObject();
                                        }
                                        // Transactions are copied in child order. A requests
                                        // element with no children leaves an empty transaction
                                        // array.
                                        transDetailsArray = new TransactionDetailsObject[transDetailarr.Count];
                                        transDetailarr.CopyTo(transDetailsArray);
                                        transDetailarr.Clear();
                                        // A second requests element under the same
                                        // p4requesttoregistrar replaces this array rather than
                                        // extending it.
                                        p4Request.transactionDetails = transDetailsArray;
                                        break;
                                }
                            }

                            // The request costs of this record are added to the running batch
                            // total, and the batch total is stored back as a string. The total is
                            // parsed again when the next record's p4requesttoregistrar is read, so
                            // it grows across the whole batch. For example, a batch cost of "10"
                            // plus a lookup cost of 5 and a fee of 2.5 gives 17.5.
                            estimatedCost = double.Parse(batch.estimatedBatchCost, System.Globalization.CultureInfo.InvariantCulture) + estimatedTransProcessCost;
                            batch.estimatedBatchCost = estimatedCost.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            // The request object is attached only after the cost has been added. A
                            // parse failure in the total therefore leaves the record without its
                            // request and ends the batch read.
                            _PCT.p4RequestToRegistrar = p4Request;
                            break;

                        case "p8publication":
                            // p8Publication is created afresh for each p8publication element, so a
                            // record's publication never holds the previous record's drawing or
                            // abstract.
                            p8Publication = new P8PublicationObject();

                            foreach (XmlNode node3 in node2.ChildNodes)
                            {
                                switch (node3.Name.ToLower())
                                {
                                    case "abstract":
                                        p8Publication.patentAbstract = node3.InnerText;
                                        break;
                                    case "displaydrawing":
                                        // displaydrawing sets the displayDevice field, following
                                        // the same exact true-or-1 rule.
                                        if (node3.InnerText == "true" || node3.InnerText == "1")
                                        {
                                            p8Publication.displayDevice = true;
                                        }
                                        else
                                        {
                                            p8Publication.displayDevice = false;
                                        }
                                        break;
                                    case "drawing":
                                        // Each drawing element gets a new DrawingObject. Only the
                                        // extension and the image field are read from its
                                        // children.
                                        drawing = new DrawingObject();
                                        foreach (XmlNode node4 in node3.ChildNodes)
                                        {
                                            switch (node4.Name.ToLower())
                                            {
                                                case "drawingfileextension":
                                                    // The extension text is stored untrimmed, and this
                                                    // value is what the save call receives for the
                                                    // drawing.
                                                    drawing.extenstion = node4.InnerText;
                                                    break;
                                                case "drawingfield":
                                                    // A blank drawing field leaves the image empty and
                                                    // writes nothing to disk. Height and width are then
                                                    // left unset.
                                                    if (node4.InnerText.Trim() != "")
                                                    {
                                                        // The extension must already be read when the image
                                                        // data arrives. If the file gives the field before
                                                        // the extension, the save uses whatever extension
                                                        // the object holds at that point.
                                                        drawing.imageData = cm.Base64ToImage(node4.InnerText);
                                                        // Images are saved under the PTImages folder from
                                                        // the application settings. Main drawings use the
                                                        // "pt" prefix and abstract images use "ptA", so the
                                                        // two do not share a name for the same imageName.
                                                        drawing.imageURL = cm.SaveImageToDisk(drawing.imageData, drawing.extenstion, "pt" + imageName, ConfigurationManager.AppSettings["PTImages"]);
                                                        // The size is read from the decoded image, so it
                                                        // reflects the saved data rather than any size given
                                                        // in the file.
                                                        drawing.imageHeight = drawing.imageData.Height;
                                                        drawing.imageWidth = drawing.imageData.Width;
                                                    }
                                                    else
                                                    {
                                                        // An empty field sets imageData to null. No save is
                                                        // made, so imageURL and the size fields stay at
                                                        // their defaults.
                                                        drawing.imageData = null;
                                                    }
                                                    break;
                                            }
                                        }
                                        p8Publication.drawing = drawing;
                                        // The drawing reference is dropped after it is stored. The
                                        // abstract image branch creates its own object, so nothing
                                        // here is shared between the two.
                                        drawing = null;
                                        break;
                                    case "displayabstractimage":
                                        // displayabstractimage sets displayAbstractDevice, again
                                        // only for the exact text true or 1.
                                        if (node3.InnerText == "true" || node3.InnerText == "1")
                                        {
                                            p8Publication.displayAbstractDevice = true;
                                        }
                                        else
                                        {
                                            p8Publication.displayAbstractDevice = false;
                                        }
                                        break;
                                    case "abstractimage":
                                        // The abstract image is read like the main drawing, but
                                        // from abstractfileextension and abstractfield.
                                        drawing = new DrawingObject();
                                        foreach (XmlNode node4 in node3.ChildNodes)
                                        {
                                            switch (node4.Name.ToLower())
                                            {
                                                case "abstractfileextension":
                                                    drawing.extenstion = node4.InnerText;
                                                    break;
                                                case "abstractfield":
                                                    if (node4.InnerText.Trim() != "")
                                                    {
                                                        drawing.imageData = cm.Base64ToImage(node4.InnerText);
                                                        drawing.imageURL = cm.SaveImageToDisk(drawing.imageData, drawing.extenstion, "ptA" + imageName, ConfigurationManager.AppSettings["PTImages"]);
                                                        // The height and width come from the decoded
                                                        // abstract image, the same way as for the main
                                                        // drawing.
                                                        drawing.imageHeight = drawing.imageData.Height;
                                                        drawing.imageWidth = drawing.imageData.Width;
                                                    }
                                                    else
                                                    {
                                                        drawing.imageData = null;
                                                    }
                                                    break;
                                            }
                                        }
                                        // drawing is not cleared after the abstract image. The
                                        // next drawing or abstractimage element assigns a new
                                        // object before using it, so the stored abstract is not
                                        // changed afterwards.
                                        p8Publication.abstractDrawing = drawing;
                                        break;
                                    case "recordattachements":
                                        // Publication attachments follow the same rule as request
                                        // attachments: an entry is kept only when its description,
                                        // type and extension are all present.
                                        recFile = new RecordAttachmentsObject();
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
                                                                recFile.fileDescription = node5.InnerText;
                                                                break;
                                                            case "fileextension":
                                                                recFile.fileExtension = node5.InnerText;
                                                                break;
                                                            case "filetype":
                                                                recFile.fileType = node5.InnerText;
                                                                break;
                                                            case "filefield":
                                                                recFile.fileField = node5.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            if (recFile.fileDescription != "" && recFile.fileType != "" && recFile.fileExtension != "")
                                            {
                                                recFileList.Add(recFile);
                                            }
                                            recFile = new RecordAttachmentsObject();
                                        }
                                        recordsAttachmentArray = new RecordAttachmentsObject[recFileList.Count];
                                        recFileList.CopyTo(recordsAttachmentArray);
                                        recFileList.Clear();
                                        // The publication's array is filled from the shared list,
                                        // which is empty again once the copy is made.
                                        p8Publication.recAttachments = recordsAttachmentArray;
                                        break;
                                }
                            }
                            // The publication is attached to the record only after all its
                            // children have been read, including any images already written to
                            // disk.
                            _PCT.p8Publication = p8Publication;
                            break;

                        case "recordattachements":
                            // Record-level attachments sit directly under the record element and
                            // are read with the same entry filter.
                            recFile = new RecordAttachmentsObject();
                            foreach (XmlNode node4 in node2.ChildNodes)
                            {
                                switch (node4.Name.ToLower())
                                {
                                    case "recordattachment":
                                        foreach (XmlNode node5 in node4.ChildNodes)
                                        {
                                            switch (node5.Name.ToLower())
                                            {

                                                case "filedescription":
                                                    recFile.fileDescription = node5.InnerText;
                                                    break;
                                                case "fileextension":
                                                    recFile.fileExtension = node5.InnerText;
                                                    break;
                                                case "filetype":
                                                    recFile.fileType = node5.InnerText;
                                                    break;
                                                case "filefield":
                                                    recFile.fileField = node5.InnerText;
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                if (recFile.fileDescription != "" && recFile.fileType != "" && recFile.fileExtension != "")
                                {
                                    recFileList.Add(recFile);
                                }
                                recFile = new RecordAttachmentsObject();
                            }
                            recordsAttachmentArray = new RecordAttachmentsObject[recFileList.Count];
                            recFileList.CopyTo(recordsAttachmentArray);
                            recFileList.Clear();
                            // A second recordattachements element at record level replaces this
                            // array.
                            _PCT.recAttachments = recordsAttachmentArray;
                            break;
                    }
                }
                // Every record read is given the status "Pending" regardless of its contents.
                _PCT.recordStatus = "Pending";
                // ipcClass starts empty for each record, so classes from one record never appear
                // in the next record's row.
                string ipcClass = "";
                // This loop reads p2Register.internationalClassificationNumber and the section,
                // class and subclass of every entry. A record without a p2register/ipc element
                // makes this throw. The throw is caught below and ends the reading of the whole
                // batch.
                for (int indx = 0; indx < _PCT.p2Register.internationalClassificationNumber.Length; indx++)
                {
                    // The classification string is built with a leading separator, one segment per
                    // entry. For example, the entries (A,01,B) and (C,07,D) give ";A01B;C07D"
                    // before clean-up.
                    ipcClass = ipcClass + ";" + _PCT.p2Register.internationalClassificationNumber[indx].section.Trim() + _PCT.p2Register.internationalClassificationNumber[indx].ipcClass.Trim() + _PCT.p2Register.internationalClassificationNumber[indx].subClass.Trim();
                }
                ipcClass = cm.CleanUpValues(ipcClass);
                // Each record adds one row to the local table. The row holds the reference, the
                // title, the joined classes and the status "Pending".
                dv.Table.Rows.Add(_PCT.uniqueReference, _PCT.patentTitle, ipcClass, _PCT.recordStatus);
            }
        }
        catch (Exception ex)
        {
            // The record being read is dropped on failure, so the caller never receives a partly
            // filled object.
            _PCT = null;
            // A failure is first written to the local error log, so that there is a record even
            // when the web service cannot be reached.
            cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                                            cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
            // dv is released as well, so the rows added for records read before the failure are
            // discarded.
            dv = null;
            // A failure while logging to the web service is swallowed, so that the original error
            // path still returns null.
            try
            {
                // The client is created inside the inner try, so a missing or broken endpoint
                // configuration is swallowed in the same way as a failed call.
                CUBAApplicationWS.ApplicationServicesSoapClient WService = new CUBAApplicationWS.ApplicationServicesSoapClient();

                // TLS 1.2 is set process-wide before the service call. This affects every later
                // connection made by the application.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                // The remote log carries the exception type, message and stack trace along with
                // the client version and the calling method.
                WService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
            }
            catch (Exception)
            {
            }
        }
        finally
        {
            // The reader is closed in every case, including after a parse error, so the batch file
            // is not left locked.
            if (reader != null)
            {
                // Closing the XmlTextReader also closes the file stream it opened from the path.
                reader.Close();
            }
        }
        // Only the last record read is returned. After an exception, this is null. When the batch
        // has no records, it is the empty object created at the start.
        return _PCT;
    }
}
}

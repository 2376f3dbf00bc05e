/*
 * Reads a batch XML file whose root is P25PCT_BATCH into typed objects. The BatchDetails children
 * fill a BatchObject, and each P25NewPCT element is walked child by child into a P25PCTObject with
 * nested applicants, register, registrar requests, publication and attachments. Element names are
 * matched through nested switch statements, and every repeated section is collected in an
 * ArrayList that is copied to a typed array and cleared before the next section reuses it. Request
 * costs of each record are summed into the batch's estimatedBatchCost string, and one summary row
 * per record goes into a four-column DataView. Failures are written to a local log and then
 * reported to a remote service, and the reader is closed in an outer finally block.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows;
using System.Data;
using System.IO;
using TorteVik.CUBAApplicationWS;
using System.Collections;
using System.ServiceModel;
using System.Globalization;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;


namespace TorteVik.Classes
{
    partial class Patents
    {
        /// <summary>
        /// Parses one batch file into P25PCTObject records, updating the batch totals in a local
        /// BatchObject as it goes. Each record overwrites newPCT, so the caller gets the object
        /// built from the last P25NewPCT element, or an empty object when the file has none. On any
        /// failure the error is logged, and whatever was built so far is still returned.
        /// </summary>
        public P25PCTObject PCTReadObject(string xmlFile)
        {           
            // The view wraps a new, empty table named XmlData. It gets one row at the end of each
            // record pass, and it is set to null when an exception is caught.
            DataView dv = new DataView(new DataTable("XmlData"));
            
            // The columns are added without a data type, so DataTable gives each one the string
            // type. The positional Rows.Add call after each record must supply its values in this
            // same order.
            dv.Table.Columns.Add("UniqueNo");
            // Title receives newPCT.patentTitle, which is filled only from a title child of the
            // record.
            dv.Table.Columns.Add("Title");
            // Class receives the semicolon-joined IPC string built from the record's p2Register
            // once all of the record's children have been read.
            dv.Table.Columns.Add("Class");
            // Status receives recordStatus, which every record sets to Pending just before its row
            // is added.
            dv.Table.Columns.Add("Status");

            // newPCT is created up front, so the method has an object to return even when the file
            // holds no P25NewPCT element or fails before the first record.
            P25PCTObject newPCT = new P25PCTObject();
            // batch is replaced again right after the document loads, so this first instance only
            // stays in use when loading itself throws.
            BatchObject batch = new BatchObject();
            
            // The whole file is loaded into memory as a DOM, so the absolute XPath queries below
            // can select from the complete tree.
            XmlDocument doc = new XmlDocument();            
            // The reader is declared outside both try blocks so that the finally block can reach
            // it.
            XmlTextReader reader = null;
            // Each of these working objects is replaced with a fresh instance at the start of the
            // section that fills it, so the instances created here are never stored on newPCT as
            // they are.
            DrawingObject newDrawingObject = new DrawingObject();
            ApplicantObject newApplicant = new ApplicantObject();
            TransactionDetailsObject transaction = new TransactionDetailsObject();
            ApplicantObject subTransFromApplicant = new ApplicantObject();
            PriorityObject priority = new PriorityObject();
            RecordAttachmentsObject recAttach = new RecordAttachmentsObject();
            P2RegisterObject newRegister = new P2RegisterObject();
            P4RequestToRegistrarObject registrar = new P4RequestToRegistrarObject();
            P8PublicationObject newPublication = new P8PublicationObject();
            IPCNumberObject newIPC = new IPCNumberObject();
            
            string tempResult = System.IO.Path.GetFileNameWithoutExtension(xmlFile);

            // These typed arrays are assigned inside each section from the matching ArrayList,
            // just before they are stored on the object that owns them.
            IPCNumberObject[] newIPCs;
            // trans receives the transactions of one requests element and is handed to the
            // registrar. Like the other arrays here, it is reassigned for each section and never
            // appended to.
            TransactionDetailsObject[] trans;
            ApplicantObject[] newApplicants;
            PriorityObject[] newPriority;
            RecordAttachmentsObject[] newAttachments;

            // An ArrayList holds untyped object references. The CopyTo calls into typed arrays
            // work because each list that is filled only ever receives objects of the one type it
            // is copied into.
            ArrayList ipcArrayList = new ArrayList();
            // transArrayList gathers the TransactionDetailsObject entries of one requests element
            // at a time.
            ArrayList transArrayList = new ArrayList();
            ArrayList appArrayList = new ArrayList();
            // priorityArrayList is filled inside p2register, for its priorities list, not at
            // record level.
            ArrayList priorityArrayList = new ArrayList();
            // attachArrayList receives only RecordAttachmentsObject entries that pass the
            // description, type and extension check.
            ArrayList attachArrayList = new ArrayList();
            ArrayList preArrayList = new ArrayList();

            // appRegArrayList collects substituted applicants, assignees and inventors inside
            // p2register, and ipcRegArrayList collects its IPC entries. appArrayList serves only
            // the record-level applicants.
            ArrayList appRegArrayList = new ArrayList();
            ArrayList ipcRegArrayList = new ArrayList();
            
            // The outer try is there for its finally block. Loading and parsing errors are handled
            // by the inner catch, so after such an error control still reaches the return at the
            // end.
            try
            {
                // The inner try covers loading and the whole record loop, so an exception in any
                // record stops every later record from being read.
                try
                {
                    // The reader opened here is closed in the finally block, so the file handle is
                    // released on every path out of the method.
                    reader = new XmlTextReader(xmlFile);
                    // With this setting the reader reports no whitespace-only nodes, so the
                    // indentation between elements never becomes a child node. This matters
                    // because several loops below add one entry per child node, whatever kind of
                    // node it is.
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    // With no resolver, external DTDs and entities named in the file are not
                    // fetched while loading. The document is parsed from its own content only.
                    reader.XmlResolver = null;
                    // Load reads the whole file at once. A file that is not well-formed throws
                    // here and goes straight to the catch, with no record parsed and newPCT still
                    // the empty object created above.
                    doc.Load(reader);
                 
                    #region BATCH OBJECT

                    // A fresh BatchObject is started once the document has loaded. Each field
                    // below is written only when its element appears, so absent elements leave the
                    // constructor's values.
                    batch = new BatchObject();

                    // The XPath is absolute and case-sensitive, so only BatchDetails elements
                    // directly under a root named P25PCT_BATCH are read, unlike the child names,
                    // which are lower-cased. When several BatchDetails exist, the later ones
                    // overwrite the fields set by earlier ones.
                    XmlNodeList batchList = doc.SelectNodes("/P25PCT_BATCH/BatchDetails");
                    // When no BatchDetails element matches, every batch field keeps its default,
                    // including estimatedBatchCost, which the first registrar request of the file
                    // then parses.
                    foreach (XmlNode batchNodes in batchList)
                    {
                        // Only the direct children of BatchDetails are examined. A nested element
                        // is not visited on its own, but its text still counts in its parent's
                        // InnerText.
                        foreach (XmlNode node in batchNodes.ChildNodes)
                        {
                            // Element names are lower-cased before matching, so tag case in the
                            // file does not matter. Names that match no case are skipped without
                            // error.
                            switch (node.Name.ToLower())
                            {
                                case "batchnumber":
                                    // InnerText returns the concatenated text of the element and
                                    // all of its descendants. It is stored untrimmed here, as it
                                    // is for most scalar values in this method.
                                    batch.batchNumber = node.InnerText;
                                    break;
                                case "uniquecode":
                                    batch.uniqueCode = node.InnerText;
                                    break;
                                case "useraccount":
                                    // This is the account named in the file. It is kept apart from
                                    // GlobalVariables.userAccount, which is what the remote error
                                    // report sends.
                                    batch.userAccount = node.InnerText;
                                    break;
                                case "estimatedbatchcost":
                                    // A blank cost is stored as "0" so that the double.Parse of
                                    // the running total further down does not fail on an empty
                                    // string.
                                    if (node.InnerText.Trim() != "")
                                    {
                                        // A non-blank value is stored untrimmed. It must still
                                        // read as an invariant-culture number, because it is
                                        // parsed when the first record with a registrar request
                                        // adds its costs.
                                        batch.estimatedBatchCost = node.InnerText;
                                    }
                                    else
                                    {
                                        // Example: an EstimatedBatchCost element holding only
                                        // spaces trims to empty, so the total starts at "0". A
                                        // first record whose requests add 75 then leaves it as
                                        // "75".
                                        batch.estimatedBatchCost = "0";
                                    }
                                    break;
                                case "paymentmethod":
                                    batch.paymentMethod = node.InnerText;
                                    break;
                                case "creationdate":
                                    // The creation date is kept as raw text. No date parsing or
                                    // format check happens here.
                                    batch.creationDate = node.InnerText;
                                    break;
                            }
                        }
                    }
                    #endregion

                    // Each P25NewPCT element becomes one record, and every record starts from a
                    // fresh object.
                    XmlNodeList xnList = doc.SelectNodes("/P25PCT_BATCH/P25NewPCT");
                    // The count covers every P25NewPCT element, whether or not its record parses
                    // completely.
                    batch.recordCount = xnList.Count.ToString();
                    // Across passes only the batch total and the DataView carry anything forward.
                    // Every other per-record object is rebuilt inside the loop.
                    foreach (XmlNode xn in xnList)
                    {
                        // Replacing newPCT at the top of each pass keeps fields of the previous
                        // record out of this one. After the pass, only the values copied into its
                        // DataView row remain of the earlier record.
                        newPCT = new P25PCTObject();
                        // The request cost starts again at zero for each record, so one record's
                        // fees are never counted twice when they are added into the batch total.
                        double requestCost = 0.0;
                        // estimatedCost only holds the sum that is written back to the batch
                        // string. It is assigned only inside the p4requesttoregistrar case.
                        double estimatedCost = 0.0;               

                        // Children of the record are visited in document order, so when two
                        // elements write the same field, the later one wins. Element names that
                        // match no case fall through the switch with no effect.
                        foreach (XmlNode node in xn.ChildNodes)
                        {                       
                            // node.Name is the qualified name, so an element carrying a namespace
                            // prefix, such as x:title, matches none of these cases.
                            switch (node.Name.ToLower())
                            {
                                case "uniquereference":
                                    // uniqueReference also becomes the UniqueNo column of this
                                    // record's DataView row.
                                    newPCT.uniqueReference = node.InnerText;
                                    break;
                                case "pctnumber":
                                    newPCT.pctNumber = node.InnerText;
                                    break;
                                case "title":
                                    newPCT.patentTitle = node.InnerText;
                                    break;
                                case "internationalfilingdate":
                                    // The filing date is kept as raw text. Nothing here checks its
                                    // format or parses it as a date.
                                    newPCT.internationalFilingDate = node.InnerText;
                                    break;

                                #region APPLCANTS
                                // Every child of applicants adds one entry, whatever its name. A
                                // child not named applicant adds a blank ApplicantObject.
                                case "applicants":
                                    // newApplicant is shared by the applicant, service address and
                                    // register sections. Each section replaces it first, so no
                                    // fields carry over from an earlier section.
                                    newApplicant = new ApplicantObject();
                                    // Example: an applicants element with two applicant children
                                    // gives a two-element array. If an XML comment sits between
                                    // them, the comment is also a child node and the array gets a
                                    // third, blank entry.
                                    foreach (XmlNode applicant in node.ChildNodes)
                                    {
                                        switch (applicant.Name.ToLower())
                                        {
                                            case "applicant":
                                                // Inside one applicant, repeated detail elements
                                                // overwrite each other, so only the last name,
                                                // address or other value of each kind is kept.
                                                foreach (XmlNode applicantDetails in applicant.ChildNodes)
                                                {
                                                    switch (applicantDetails.Name.ToLower())
                                                    {
                                                        case "name":
                                                            newApplicant.name = applicantDetails.InnerText;
                                                            break;
                                                        case "address":
                                                            newApplicant.address = applicantDetails.InnerText;
                                                            break;
                                                        case "countrycode":
                                                            newApplicant.countryCode = applicantDetails.InnerText;
                                                            break;
                                                        case "zipcode":
                                                            newApplicant.zipCode = applicantDetails.InnerText;
                                                            break;
                                                        case "town":
                                                            newApplicant.town = applicantDetails.InnerText;
                                                            break;
                                                        case "phone":
                                                            newApplicant.phone = applicantDetails.InnerText;
                                                            break;
                                                        case "fax":
                                                            newApplicant.fax = applicantDetails.InnerText;
                                                            break;
                                                        case "email":
                                                            newApplicant.email = applicantDetails.InnerText;
                                                            break;
                                                        case "displayowncountry":
                                                            // Only the exact strings "true" or "1" set the flag.
                                                            // "True", "yes" or an empty value all give false.
                                                            if (applicantDetails.InnerText == "true" || applicantDetails.InnerText == "1")
                                                            {
                                                                newApplicant.displayOwnCountry = true;
                                                            }
                                                            else
                                                            {
                                                                newApplicant.displayOwnCountry = false;
                                                            }
                                                            break;
                                                    }
                                                }
                                                break;
                                        }
                                        // A fresh object is taken right after adding, so entries
                                        // in the list never share the same instance.
                                        appArrayList.Add(newApplicant);
                                        newApplicant = new ApplicantObject();
                                    }                                
                                    //APPLICANT
                                    newApplicants = new ApplicantObject[appArrayList.Count];
                                    appArrayList.CopyTo(newApplicants);
                                    // The shared list is cleared after copying, so the next
                                    // section that uses it starts empty.
                                    appArrayList.Clear();
                                    // If a record holds more than one applicants element, the
                                    // later element's array replaces this one instead of being
                                    // merged with it.
                                    newPCT.applicant = newApplicants;
                                    break;

                                // The service address reuses ApplicantObject with the same fields,
                                // but without displayOwnCountry.
                                case "addressforservice":
                                    newApplicant = new ApplicantObject();
                                    // The fields are read straight from the children of
                                    // addressforservice, with no wrapper element per address, so
                                    // the section fills exactly one object.
                                    foreach (XmlNode addForServ in node.ChildNodes)
                                    {
                                        switch (addForServ.Name.ToLower())
                                        {
                                            case "name":
                                                newApplicant.name = addForServ.InnerText;
                                                break;
                                            case "address":
                                                newApplicant.address = addForServ.InnerText;
                                                break;
                                            case "countrycode":
                                                newApplicant.countryCode = addForServ.InnerText;
                                                break;
                                            case "zipcode":
                                                newApplicant.zipCode = addForServ.InnerText;
                                                break;
                                            case "town":
                                                newApplicant.town = addForServ.InnerText;
                                                break;
                                            case "phone":
                                                newApplicant.phone = addForServ.InnerText;
                                                break;
                                            case "fax":
                                                newApplicant.fax = addForServ.InnerText;
                                                break;
                                            case "email":
                                                newApplicant.email = addForServ.InnerText;
                                                break;
                                        }
                                    }

                                    // A second addressforservice element in the same record
                                    // replaces this object, so at most one service address is
                                    // kept.
                                    newPCT.addressForService = newApplicant;
                                    break;
                                #endregion

                                case "filedinenglish":
                                    // This flag, and the lodged flags below, follow the same rule:
                                    // only "true" or "1" gives true, and the comparison is
                                    // case-sensitive.
                                    if (node.InnerText == "true" || node.InnerText == "1")
                                    {
                                        newPCT.filedInEnglish = true;
                                    }
                                    else
                                    {
                                        newPCT.filedInEnglish = false;
                                    }
                                    break;
                                case "p2registerlodged":
                                    if (node.InnerText == "true" || node.InnerText == "1")
                                    {
                                        newPCT.p2RegisterLodged = true;
                                    }
                                    else
                                    {
                                        newPCT.p2RegisterLodged = false;
                                    }
                                    break;
                                case "p3declarationlodged":
                                    if (node.InnerText == "true" || node.InnerText == "1")
                                    {
                                        newPCT.p3DeclarationLodged = true;
                                    }
                                    else
                                    {
                                        newPCT.p3DeclarationLodged = false;
                                    }
                                    break;
                                case "p4requesttoregistrarlodged":
                                    if (node.InnerText == "true" || node.InnerText == "1")
                                    {
                                        newPCT.p4RequestToRegistrarLodged = true;
                                    }
                                    else
                                    {
                                        newPCT.p4RequestToRegistrarLodged = false;
                                    }
                                    break;
                                case "p7specificationlodged":
                                    if (node.InnerText == "true" || node.InnerText == "1")
                                    {
                                        newPCT.p7SpecificationLodged = true;
                                    }
                                    else
                                    {
                                        newPCT.p7SpecificationLodged = false;
                                    }
                                    break;
                                case "p8publicationlodged":
                                    if (node.InnerText == "true" || node.InnerText == "1")
                                    {
                                        newPCT.p8PublicationLodged = true;
                                    }
                                    else
                                    {
                                        newPCT.p8PublicationLodged = false;
                                    }
                                    break;
                                case "p26statementlodged":
                                    if (node.InnerText == "true" || node.InnerText == "1")
                                    {
                                        newPCT.p26StatementLodged = true;
                                    }
                                    else
                                    {
                                        newPCT.p26StatementLodged = false;
                                    }
                                    break;
                                case "specificationpages":
                                    // Page counts are stored as strings, and nothing here checks
                                    // that they are numeric.
                                    newPCT.specificationPages = node.InnerText;
                                    break;
                                case "drawingpages":
                                    newPCT.drawingPages = node.InnerText;
                                    break;

                                #region P2REGISTER
                                // The register is rebuilt from scratch for each p2register
                                // element. If the element occurs more than once in a record, the
                                // last one wins.
                                case "p2register":
                                    newRegister = new P2RegisterObject();
                                    // Children of p2register are a mix of plain values and nested
                                    // lists. Plain values are copied directly, and each list case
                                    // builds its own array through a shared ArrayList that it
                                    // clears afterwards.
                                    foreach (XmlNode p2Register in node.ChildNodes)
                                    {
                                        switch (p2Register.Name.ToLower())
                                        {
                                            case "provisionalapplicationnumber":
                                                // The provisional number and lodging date are copied
                                                // as raw text, with no format check.
                                                newRegister.provApplicationNumber = p2Register.InnerText;
                                                break;
                                            case "provisionallodgingdate":
                                                newRegister.provisionalLodgingDate = p2Register.InnerText;
                                                break;
                                            // Every child of ipc adds one IPCNumberObject, even
                                            // one not named internationalclassificationnumber.
                                            // Such a child adds an entry with no section, class or
                                            // subclass set.
                                            case "ipc":
                                                // newIPC is created before the loop and replaced
                                                // after every add, so each child of ipc gets its own
                                                // object and stored entries are never changed later.
                                                newIPC = new IPCNumberObject();
                                                foreach (XmlNode ipcNumberNode in p2Register.ChildNodes)
                                                {
                                                    // Only internationalclassificationnumber children
                                                    // fill fields, and inside them only section, class
                                                    // and subclass are read. Other children end up as
                                                    // unfilled entries.
                                                    switch (ipcNumberNode.Name.ToLower())
                                                    {
                                                        case "internationalclassificationnumber":
                                                            foreach (XmlNode internationalClassificationNumber in ipcNumberNode.ChildNodes)
                                                            {
                                                                switch (internationalClassificationNumber.Name.ToLower())
                                                                {
                                                                    case "section":
                                                                        newIPC.section = internationalClassificationNumber.InnerText;
                                                                        break;
                                                                    case "class":
                                                                        // The element named class is mapped to ipcClass.
                                                                        newIPC.ipcClass = internationalClassificationNumber.InnerText;
                                                                        break;
                                                                    case "subclass":
                                                                        newIPC.subClass = internationalClassificationNumber.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }

                                                    // ipcRegArrayList is only used here and is cleared
                                                    // after each copy, so IPC lists never leak between
                                                    // records.
                                                    ipcRegArrayList.Add(newIPC);
                                                    newIPC = new IPCNumberObject();
                                                }
                                                //IPC
                                                newIPCs = new IPCNumberObject[ipcRegArrayList.Count];
                                                ipcRegArrayList.CopyTo(newIPCs);
                                                ipcRegArrayList.Clear();
                                                // A second ipc element in the same register replaces
                                                // this array rather than adding to it.
                                                newRegister.internationalClassificationNumber = newIPCs;
                                                break;
                                            // Substituted applicants, assignees and inventors
                                            // share appRegArrayList. Each branch clears it after
                                            // copying, so the three arrays stay separate.
                                            case "applicantssubstituted":
                                                // Starting from a fresh object keeps fields from the
                                                // record-level applicants or the service address out
                                                // of the first substituted applicant.
                                                newApplicant = new ApplicantObject();
                                                foreach (XmlNode applicant in p2Register.ChildNodes)
                                                {
                                                    switch (applicant.Name.ToLower())
                                                    {
                                                        case "applicant":
                                                            foreach (XmlNode applicantDetails in applicant.ChildNodes)
                                                            {
                                                                // Only contact fields are read for a substituted
                                                                // applicant. displayOwnCountry has no case here, so
                                                                // these entries keep that field's default.
                                                                switch (applicantDetails.Name.ToLower())
                                                                {
                                                                    case "name":
                                                                        newApplicant.name = applicantDetails.InnerText;
                                                                        break;
                                                                    case "address":
                                                                        newApplicant.address = applicantDetails.InnerText;
                                                                        break;
                                                                    case "countrycode":
                                                                        newApplicant.countryCode = applicantDetails.InnerText;
                                                                        break;
                                                                    case "zipcode":
                                                                        newApplicant.zipCode = applicantDetails.InnerText;
                                                                        break;
                                                                    case "town":
                                                                        newApplicant.town = applicantDetails.InnerText;
                                                                        break;
                                                                    case "phone":
                                                                        newApplicant.phone = applicantDetails.InnerText;
                                                                        break;
                                                                    case "fax":
                                                                        newApplicant.fax = applicantDetails.InnerText;
                                                                        break;
                                                                    case "email":
                                                                        newApplicant.email = applicantDetails.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }

                                                    // One entry is added per child node, so
                                                    // non-applicant children produce blank entries.
                                                    appRegArrayList.Add(newApplicant);                                          
                                                    newApplicant = new ApplicantObject();
                                                }
                                                //APPLICANT SUBSTITUTE
                                                newApplicants = new ApplicantObject[appRegArrayList.Count];
                                                appRegArrayList.CopyTo(newApplicants);
                                                appRegArrayList.Clear();
                                                newRegister.applicantSubstituted = newApplicants;
                                                break;
                                            // Assignees are held as ApplicantObject with the same
                                            // contact fields, and only children named assignee
                                            // fill them. Any other child, such as an XML comment,
                                            // still adds a blank entry.
                                            case "assignees":
                                                newApplicant = new ApplicantObject();
                                                foreach (XmlNode assignee in p2Register.ChildNodes)
                                                {
                                                    switch (assignee.Name.ToLower())
                                                    {
                                                        case "assignee":
                                                            foreach (XmlNode assigneeDetails in assignee.ChildNodes)
                                                            {
                                                                switch (assigneeDetails.Name.ToLower())
                                                                {
                                                                    case "name":
                                                                        newApplicant.name = assigneeDetails.InnerText;
                                                                        break;
                                                                    case "address":
                                                                        newApplicant.address = assigneeDetails.InnerText;
                                                                        break;
                                                                    case "countrycode":
                                                                        newApplicant.countryCode = assigneeDetails.InnerText;
                                                                        break;
                                                                    case "zipcode":
                                                                        newApplicant.zipCode = assigneeDetails.InnerText;
                                                                        break;
                                                                    case "town":
                                                                        newApplicant.town = assigneeDetails.InnerText;
                                                                        break;
                                                                    case "phone":
                                                                        newApplicant.phone = assigneeDetails.InnerText;
                                                                        break;
                                                                    case "fax":
                                                                        newApplicant.fax = assigneeDetails.InnerText;
                                                                        break;
                                                                    case "email":
                                                                        newApplicant.email = assigneeDetails.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }

                                                    appRegArrayList.Add(newApplicant);
                                                    newApplicant = new ApplicantObject();
                                                }
                                                //APPLICANT ASSIGNEE
                                                newApplicants = new ApplicantObject[appRegArrayList.Count];
                                                appRegArrayList.CopyTo(newApplicants);
                                                appRegArrayList.Clear();
                                                newRegister.assignees = newApplicants;
                                                break;

                                            // Inventors follow the same pattern. Because every
                                            // branch clears appRegArrayList after copying, the
                                            // arrays stay separate in whatever order the three
                                            // sections appear.
                                            case "inventors":
                                                newApplicant = new ApplicantObject();
                                                foreach (XmlNode inventor in p2Register.ChildNodes)
                                                {
                                                    switch (inventor.Name.ToLower())
                                                    {
                                                        case "inventor":
                                                            foreach (XmlNode inventorDetails in inventor.ChildNodes)
                                                            {
                                                                switch (inventorDetails.Name.ToLower())
                                                                {
                                                                    case "name":
                                                                        newApplicant.name = inventorDetails.InnerText;
                                                                        break;
                                                                    case "address":
                                                                        newApplicant.address = inventorDetails.InnerText;
                                                                        break;
                                                                    case "countrycode":
                                                                        newApplicant.countryCode = inventorDetails.InnerText;
                                                                        break;
                                                                    case "zipcode":
                                                                        newApplicant.zipCode = inventorDetails.InnerText;
                                                                        break;
                                                                    case "town":
                                                                        newApplicant.town = inventorDetails.InnerText;
                                                                        break;
                                                                    case "phone":
                                                                        newApplicant.phone = inventorDetails.InnerText;
                                                                        break;
                                                                    case "fax":
                                                                        newApplicant.fax = inventorDetails.InnerText;
                                                                        break;
                                                                    case "email":
                                                                        newApplicant.email = inventorDetails.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }

                                                    appRegArrayList.Add(newApplicant);
                                                    newApplicant = new ApplicantObject();
                                                }
                                                //APPLICANT INVENTOR
                                                newApplicants = new ApplicantObject[appRegArrayList.Count];
                                                appRegArrayList.CopyTo(newApplicants);
                                                appRegArrayList.Clear();
                                                newRegister.inventors = newApplicants;
                                                break;
                                            // Every child of priorities adds one PriorityObject,
                                            // whatever the child's name.
                                            case "priorities":
                                                //PRIORITY
                                                priority = new PriorityObject();
                                                // Example: two priority children give a two-element
                                                // priority array, kept in document order.
                                                foreach (XmlNode priorityDetails in p2Register.ChildNodes)
                                                {
                                                    switch (priorityDetails.Name.ToLower())
                                                    {
                                                        case "priority":
                                                            foreach (XmlNode priNode in priorityDetails.ChildNodes)
                                                            {
                                                                switch (priNode.Name.ToLower())
                                                                {
                                                                    // Priority number, country, date, type and
                                                                    // restrictions are all kept as the strings written
                                                                    // in the file, with no conversion.
                                                                    case "priorityno":
                                                                        priority.priorityNo = priNode.InnerText;
                                                                        break;
                                                                    case "prioritycountry":
                                                                        priority.priorityCountry = priNode.InnerText;
                                                                        break;
                                                                    case "prioritydate":
                                                                        priority.priorityDate = priNode.InnerText;
                                                                        break;
                                                                    case "prioritytype":
                                                                        priority.priorityType = priNode.InnerText;
                                                                        break;
                                                                    case "restrictions":
                                                                        priority.restrictions = priNode.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }

                                                    // A new PriorityObject follows each add, so later
                                                    // children cannot change entries already stored.
                                                    priorityArrayList.Add(priority);
                                                    priority = new PriorityObject();
                                                }
                                                //PRIORITY
                                                newPriority = new PriorityObject[priorityArrayList.Count];
                                                priorityArrayList.CopyTo(newPriority);
                                                priorityArrayList.Clear();
                                                newRegister.priority = newPriority;
                                                break;
                                            // These three register values take the whole InnerText
                                            // of their element, so any nested markup is flattened
                                            // into one string.
                                            case "additiontopatentno":
                                                newRegister.additionToPatentNo = p2Register.InnerText;
                                                break;
                                            case "freshapplicationbasedon":
                                                newRegister.freshApplicationBasedOn = p2Register.InnerText;
                                                break;
                                            case "dateofanychange":
                                                // dateOfAnyChange is stored as raw text, like the
                                                // other register dates.
                                                newRegister.dateOfAnyChange = p2Register.InnerText;
                                                break;
                                        }
                                    }

                                    // The register is attached only after all its children are
                                    // read. This object is what the IPC loop for the Class column
                                    // reads once the record's children are done.
                                    newPCT.p2Register = newRegister;
                                    break;
                                #endregion

                                #region P4REQUESTTOREGISTRAR
                                case "p4requesttoregistrar":
                                    // registrar is rebuilt for each p4requesttoregistrar element.
                                    // If none of its children is requests, transactionDetails
                                    // keeps the constructor's value.
                                    registrar = new P4RequestToRegistrarObject();
                                    foreach (XmlNode p4 in node.ChildNodes)
                                    {                                    
                                        // Only requests children are handled, and any other child
                                        // is ignored. The cost update after this loop still runs
                                        // for the element even when it held no requests at all.
                                        switch (p4.Name.ToLower())
                                        {                                        
                                            // Each child of requests becomes one
                                            // TransactionDetailsObject, including children that
                                            // are not details_of_transaction.
                                            case "requests":
                                                transaction = new TransactionDetailsObject();
                                                foreach (XmlNode request in p4.ChildNodes)
                                                {
                                                    switch (request.Name.ToLower())
                                                    {
                                                        case "details_of_transaction":
                                                            // A transaction's fields come from the children of
                                                            // details_of_transaction, read in order, so repeated
                                                            // elements overwrite earlier values.
                                                            foreach (XmlNode reqDetail in request.ChildNodes)
                                                            {
                                                                switch (reqDetail.Name.ToLower())
                                                                {
                                                                    case "section":
                                                                        // Section and regulation are copied as text and are
                                                                        // not checked against the transaction code.
                                                                        transaction.section = reqDetail.InnerText;
                                                                        break;
                                                                    case "regulation":
                                                                        transaction.regulation = reqDetail.InnerText;
                                                                        break;
                                                                    case "transactioncode":
                                                                        // The code is stored first because the very next
                                                                        // statement passes transaction.transactionCode to
                                                                        // cm.GetRequestCostNodeValue.
                                                                        transaction.transactionCode = reqDetail.InnerText;
                                                                        // The cost looked up for the transaction code is
                                                                        // parsed with the invariant culture, so "12.50"
                                                                        // reads as twelve and a half on any machine locale.
                                                                        // The lookup value must therefore use a dot as its
                                                                        // decimal separator, or the parse throws and the
                                                                        // whole file is logged as failed.
                                                                        requestCost += double.Parse(cm.GetRequestCostNodeValue("P4", transaction.transactionCode, 1), CultureInfo.InvariantCulture);
                                                                        break;
                                                                    case "description":
                                                                        transaction.transDescription = reqDetail.InnerText;
                                                                        break;
                                                                    case "useowndescription":
                                                                        // Unlike the other flags, "TRUE" or "True" also
                                                                        // count here, because the text is lower-cased before
                                                                        // comparing.
                                                                        if (reqDetail.InnerText.ToLower() == "true" || reqDetail.InnerText == "1")
                                                                        {
                                                                            transaction.useOwnDescription = true;
                                                                        }
                                                                        else {
                                                                            transaction.useOwnDescription = false;
                                                                        }
                                                                        break;
                                                                    case "descriptionfordisplay":
                                                                        // This writes the same field as the description
                                                                        // case, so whichever of the two elements comes later
                                                                        // in the file wins.
                                                                        transaction.transDescription = reqDetail.InnerText;
                                                                        break;
                                                                    case "effectivedate":
                                                                        // The effective date is stored as raw text, with no
                                                                        // date parsing.
                                                                        transaction.effectiveDate = reqDetail.InnerText;
                                                                        break;
                                                                    // The estimated fee is added on top of the code's
                                                                    // looked-up cost, not instead of it. For example, a
                                                                    // looked-up cost of 50 plus a fee of 25 adds 75 to
                                                                    // requestCost.
                                                                    case "estimatedfee":
                                                                        // The untrimmed text is stored on the transaction,
                                                                        // while the trimmed copy is what gets parsed into
                                                                        // the cost.
                                                                        transaction.estimatedFee = reqDetail.InnerText;
                                                                        if (transaction.estimatedFee.Trim() != "")
                                                                        {
                                                                            // A blank fee is skipped. A non-blank value that is
                                                                            // not an invariant-culture number throws and aborts
                                                                            // parsing.
                                                                            requestCost += double.Parse(transaction.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                        }
                                                                        break;
                                                                    // The element name is matched as spelled,
                                                                    // "recordattachements", so files must use that
                                                                    // spelling.
                                                                    case "recordattachements":
                                                                        #region P7 ATTACHMENTS
                                                                        // recAttach is rebuilt before the loop and after
                                                                        // every child, so a child that is not
                                                                        // recordattachment is tested against a fresh object
                                                                        // rather than the previous attachment's values.
                                                                        recAttach = new RecordAttachmentsObject();
                                                                        foreach (XmlNode attachment in reqDetail.ChildNodes)
                                                                        {
                                                                            switch (attachment.Name.ToLower())
                                                                            {
                                                                                // Inside one recordattachment, each of the four
                                                                                // fields is overwritten by any later element of the
                                                                                // same name.
                                                                                case "recordattachment":
                                                                                    foreach (XmlNode recDetail in attachment.ChildNodes)
                                                                                    {
                                                                                        switch (recDetail.Name.ToLower())
                                                                                        {
                                                                                            case "filedescription":
                                                                                                recAttach.fileDescription = recDetail.InnerText;
                                                                                                break;
                                                                                            case "fileextension":
                                                                                                recAttach.fileExtension = recDetail.InnerText;
                                                                                                break;
                                                                                            case "filetype":
                                                                                                recAttach.fileType = recDetail.InnerText;
                                                                                                break;
                                                                                            case "filefield":
                                                                                                // The file field is stored as raw text and is not
                                                                                                // decoded here, unlike the drawing fields, which go
                                                                                                // through cm.Base64ToImage.
                                                                                                recAttach.fileField = recDetail.InnerText;
                                                                                                break;
                                                                                        }
                                                                                    }
                                                                                    break;
                                                                            }

                                                                            // An attachment is kept only when its description,
                                                                            // type and extension are all non-empty. The file
                                                                            // field itself is not checked.
                                                                            if (recAttach.fileDescription != "" && recAttach.fileType != "" && recAttach.fileExtension != "")
                                                                            {
                                                                                // An entry that passes is added by reference, and
                                                                                // recAttach is replaced right after, so stored
                                                                                // entries are not altered by later children.
                                                                                attachArrayList.Add(recAttach);
                                                                            }

                                                                            // attachArrayList is shared by the P4, P8 and
                                                                            // record-level attachment sections. It is cleared
                                                                            // after each copy, so each section gets only its own
                                                                            // entries.
                                                                            recAttach = new RecordAttachmentsObject();
                                                                        }
                                                                        //P7 ATTACHMENTS
                                                                        newAttachments = new RecordAttachmentsObject[attachArrayList.Count];
                                                                        attachArrayList.CopyTo(newAttachments);
                                                                        attachArrayList.Clear();
                                                                        // A transaction with no recordattachements element
                                                                        // keeps the constructor's recAttachments value.
                                                                        transaction.recAttachments = newAttachments;
                                                                        #endregion
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }

                                                    // The transaction is added even when none of its
                                                    // fields were found, so the array length always
                                                    // equals the number of child nodes.
                                                    transArrayList.Add(transaction);
                                                    transaction = new TransactionDetailsObject();
                                                }

                                                //P4REQUEST TRANSACTION
                                                trans = new TransactionDetailsObject[transArrayList.Count];
                                                transArrayList.CopyTo(trans);
                                                transArrayList.Clear();
                                                // This array is the registrar's whole transaction
                                                // list. Nothing is appended to it later.
                                                registrar.transactionDetails = trans;
                                                break;
                                        }
                                    }

                                    // The record's request costs are added to the running batch
                                    // total. For example, a batch value of "100" plus requestCost
                                    // 75 gives "175". This only happens for records that have a
                                    // p4requesttoregistrar element. Records without one leave the
                                    // total unchanged.
                                    estimatedCost = double.Parse(batch.estimatedBatchCost, CultureInfo.InvariantCulture) + requestCost;
                                    // The total is written back with the invariant culture so that
                                    // the next record's parse reads it with the same decimal
                                    // separator.
                                    batch.estimatedBatchCost = estimatedCost.ToString(CultureInfo.InvariantCulture);
                                    // The batch total is updated before the registrar is attached.
                                    // If a later element of the same record throws, this record's
                                    // cost is already counted in the batch.
                                    newPCT.p4RequestToRegistrar = registrar;
                                    break;
                                #endregion

                                #region P8PUBLICATION
                                case "p8publication":
                                    // newPublication is rebuilt for each p8publication element and
                                    // attached to newPCT only after all its children have been
                                    // read.
                                    newPublication = new P8PublicationObject();
                                    foreach (XmlNode p8 in node.ChildNodes)
                                    {
                                        switch (p8.Name.ToLower())
                                        {
                                            case "abstract":
                                                // The abstract text is stored untrimmed, as the file
                                                // gives it.
                                                newPublication.patentAbstract = p8.InnerText;
                                                break;
                                            case "displaydrawing":
                                                // Only "true" or "1" set the drawing display flag.
                                                // The comparison is case-sensitive.
                                                if (p8.InnerText == "true" || p8.InnerText == "1")
                                                {
                                                    newPublication.displayDevice = true;
                                                }
                                                else {
                                                    newPublication.displayDevice = false;
                                                }
                                                break;
                                            case "drawing":
                                                // The drawing reads its extension and its Base64
                                                // field from child elements. The extension goes into
                                                // the field named extenstion.
                                                newDrawingObject = new DrawingObject();
                                                foreach (XmlNode drawing in p8.ChildNodes)
                                                {
                                                    switch (drawing.Name.ToLower())
                                                    {
                                                        case "drawingfileextension":
                                                            newDrawingObject.extenstion = drawing.InnerText;
                                                            break;
                                                        case "drawingfield":                                                       
                                                            // An empty or whitespace field leaves imageData null
                                                            // and the height and width unset. Only non-blank
                                                            // Base64 is decoded.
                                                            if (drawing.InnerText.Trim() != "")
                                                            {
                                                                // cm.Base64ToImage gets the untrimmed text, even
                                                                // though the blank check above used a trimmed copy.
                                                                newDrawingObject.imageData = cm.Base64ToImage(drawing.InnerText);
                                                                // The dimensions are taken from the decoded image,
                                                                // not from the file, so they always match the stored
                                                                // image.
                                                                newDrawingObject.imageHeight = newDrawingObject.imageData.Height;
                                                                newDrawingObject.imageWidth = newDrawingObject.imageData.Width;
                                                            }
                                                            else
                                                            {
                                                                // Setting null explicitly means a blank drawingfield
                                                                // clears any image decoded from an earlier
                                                                // drawingfield child of the same drawing.
                                                                newDrawingObject.imageData = null;
                                                            }
                                                            break;
                                                    }
                                                }

                                                // The drawing object is handed to the publication
                                                // and the local reference is dropped. The abstract
                                                // image branch always creates its own new object.
                                                newPublication.drawing = newDrawingObject;
                                                newDrawingObject = null;
                                                break;
                                            case "displayabstractimage":
                                                // displayabstractimage sets displayAbstractDevice
                                                // under the same case-sensitive rule, where only
                                                // "true" or "1" give true.
                                                if (p8.InnerText == "true" || p8.InnerText == "1")
                                                {
                                                    newPublication.displayAbstractDevice = true;
                                                }
                                                else {
                                                    newPublication.displayAbstractDevice = false;
                                                }
                                                break;
                                            case "abstractimage":
                                                newDrawingObject = new DrawingObject();
                                                foreach (XmlNode abstractImage in p8.ChildNodes)
                                                {
                                                    switch (abstractImage.Name.ToLower())
                                                    {
                                                        case "abstractfileextension":
                                                            newDrawingObject.extenstion = abstractImage.InnerText;
                                                            break;
                                                        case "abstractfield":
                                                            // Same rule as for the drawing: a blank field gives
                                                            // a null image and no dimensions.
                                                            if (abstractImage.InnerText.Trim() != "")
                                                            {
                                                                // The abstract image is decoded from the untrimmed
                                                                // text, as the drawing is.
                                                                newDrawingObject.imageData = cm.Base64ToImage(abstractImage.InnerText);
                                                                newDrawingObject.imageHeight = newDrawingObject.imageData.Height;
                                                                newDrawingObject.imageWidth = newDrawingObject.imageData.Width;
                                                            }
                                                            else
                                                            {
                                                                newDrawingObject.imageData = null;
                                                            }
                                                            
                                                            break;
                                                    }
                                                }

                                                // Unlike the drawing branch, the local reference is
                                                // not cleared after handing it over. The next
                                                // drawing or abstractimage element replaces it with
                                                // a new object before using it.
                                                newPublication.abstractDrawing = newDrawingObject;
                                                break;
                                            case "recordattachements":
                                                #region P8 ATTACHMENTS
                                                // P8 attachments follow the same filter as the P4
                                                // ones. Entries lacking a description, type or
                                                // extension are dropped.
                                                recAttach = new RecordAttachmentsObject();

                                                // Example: three recordattachment children where the
                                                // second has an empty filetype give a two-element
                                                // array holding the first and the third.
                                                foreach (XmlNode attachment in p8.ChildNodes)
                                                {
                                                    switch (attachment.Name.ToLower())
                                                    {
                                                        case "recordattachment":
                                                            foreach (XmlNode recDetail in attachment.ChildNodes)
                                                            {
                                                                switch (recDetail.Name.ToLower())
                                                                {
                                                                    case "filedescription":
                                                                        recAttach.fileDescription = recDetail.InnerText;
                                                                        break;
                                                                    case "fileextension":
                                                                        recAttach.fileExtension = recDetail.InnerText;
                                                                        break;
                                                                    case "filetype":
                                                                        recAttach.fileType = recDetail.InnerText;
                                                                        break;
                                                                    case "filefield":
                                                                        recAttach.fileField = recDetail.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }

                                                    // The same three-field check decides which
                                                    // publication attachments are kept, and the file
                                                    // field is again not checked.
                                                    if (recAttach.fileDescription != "" && recAttach.fileType != "" && recAttach.fileExtension != "")
                                                    {
                                                        attachArrayList.Add(recAttach);
                                                    }

                                                    recAttach = new RecordAttachmentsObject();
                                                }
                                                //P8 ATTACHMENTS
                                                newAttachments = new RecordAttachmentsObject[attachArrayList.Count];
                                                // attachArrayList is cleared at the end of every
                                                // attachment section, so the count here covers only
                                                // the P8 entries that passed the check.
                                                attachArrayList.CopyTo(newAttachments);
                                                attachArrayList.Clear();
                                                newPublication.recAttachments = newAttachments;
                                                #endregion
                                                break;
                                        }
                                    }

                                    // A second p8publication element in the record replaces this
                                    // publication entirely, including its drawings and
                                    // attachments.
                                    newPCT.p8Publication = newPublication;
                                    break;
                                #endregion                            

                                #region RECORD ATTACHEMENTS
                                // Record-level attachments are stored directly on newPCT,
                                // separately from the P4 and P8 attachment lists.
                                case "recordattachements":
                                    recAttach = new RecordAttachmentsObject();
                                    // Each child of recordattachements is checked once. Children
                                    // that are not recordattachment are tested against an unfilled
                                    // object.
                                    foreach (XmlNode attachment in node.ChildNodes)
                                    {
                                        switch (attachment.Name.ToLower())
                                        {
                                            case "recordattachment":

                                                // Within one attachment, later elements of the same
                                                // name overwrite earlier ones, as in the P4 and P8
                                                // sections.
                                                foreach (XmlNode recDetail in attachment.ChildNodes)
                                                {
                                                    switch (recDetail.Name.ToLower())
                                                    {
                                                        case "filedescription":
                                                            recAttach.fileDescription = recDetail.InnerText;
                                                            break;
                                                        case "fileextension":
                                                            recAttach.fileExtension = recDetail.InnerText;
                                                            break;
                                                        case "filetype":
                                                            recAttach.fileType = recDetail.InnerText;
                                                            break;
                                                        case "filefield":
                                                            recAttach.fileField = recDetail.InnerText;
                                                            break;
                                                    }
                                                }
                                                break;
                                        }

                                        // As in the other attachment sections, all three of
                                        // description, type and extension must be non-empty for
                                        // the entry to be kept.
                                        if (recAttach.fileDescription != "" && recAttach.fileType != "" && recAttach.fileExtension != "")
                                        {
                                            attachArrayList.Add(recAttach);
                                        }

                                        recAttach = new RecordAttachmentsObject();
                                    }

                                    // The record-level array comes from the shared
                                    // attachArrayList, which is empty at this point because every
                                    // earlier attachment section cleared it.
                                    newAttachments = new RecordAttachmentsObject[attachArrayList.Count];
                                    attachArrayList.CopyTo(newAttachments);
                                    attachArrayList.Clear();
                                    // A second recordattachements element in the record replaces
                                    // this array rather than extending it.
                                    newPCT.recAttachments = newAttachments;
                                    break;

                                #endregion
                            }
                        }

                        // Every parsed record starts in the Pending status.
                        newPCT.recordStatus = "Pending";

                        //SET dv data
                        string ipcNumber = "";

                        // This loop reads the IPC array through p2Register, so it relies on the
                        // record having a register with a classification list.
                        for (int i = 0; i < newPCT.p2Register.internationalClassificationNumber.Length; i++)
                        {
                            // Each IPC is appended as ";" followed by section, class and subclass
                            // trimmed and joined together. For example, A, 01 and B followed by C,
                            // 07 and D give ";A01B;C07D".
                            ipcNumber += ";" + newPCT.p2Register.internationalClassificationNumber[i].section.Trim() + newPCT.p2Register.internationalClassificationNumber[i].ipcClass.Trim() + newPCT.p2Register.internationalClassificationNumber[i].subClass.Trim();
                        }

                        // The joined string is passed through CleanUpValues before it is stored in
                        // the view.
                        ipcNumber = cm.CleanUpValues(ipcNumber);

                        // The values follow the column order added at the top: UniqueNo, Title,
                        // Class, Status.
                        dv.Table.Rows.Add(newPCT.uniqueReference, newPCT.patentTitle, ipcNumber, newPCT.recordStatus);
                    }
                }
                catch (Exception ex)
                {
                    // The error is first written to the local log file, whose folder and file name
                    // come from configuration.
                    cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                    // After a failure the view is discarded. The records parsed so far stay in the
                    // batch object, and the last one stays in newPCT.
                    dv = null;

                    // The remote report is sent only after the local log entry is written. Its own
                    // exceptions are caught and dropped, so a failed report neither replaces the
                    // original error nor stops the method from returning.
                    try
                    {
                        // A new client is created for each failure. Its parameterless constructor
                        // takes the endpoint from the application's configuration, as generated
                        // WCF clients do.
                        ApplicationServicesSoapClient errorLogClient = new ApplicationServicesSoapClient();

                        // TLS 1.2 is selected before the service call. This setting applies to the
                        // whole process, not only to this client.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                        // The remote log entry carries the exception type, message and stack
                        // trace, plus the client version, the method name and the user's
                        // credentials.
                        errorLogClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                    }
                    catch (Exception)
                    {
                        
                    }
                }
            }
            finally
            {
                // The reader is closed here whether parsing succeeded or failed.
                reader.Close();
            }

            // The last record built is returned, or a partial one if an error stopped parsing part
            // way through.
            return newPCT;
        }
    }
}

/*
 * Reads one XML batch file of PCT patent applications into an array of P25PCTObject by loading the
 * whole file into an XmlDocument and walking it with nested foreach loops and switches on
 * lower-cased element names. Repeated sections such as applicants, IPC numbers, priorities,
 * requests and attachments are collected in a few method-local ArrayLists. Each section fills its
 * list, copies it into a typed array and clears it, so the next section can reuse the same list.
 * While request data is read, fees are summed for each application and added to a running batch
 * estimate that is held as text. Any exception stops the read, is logged locally and to a web
 * service, and the method returns null.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Xml;
using TorteVik.Classes;

namespace TorteVik.Classes
{
    partial class Patents
    {
        /// <summary>
        /// Parses one batch file into an array with one P25PCTObject per "p25newpct" element under
        /// the "p25pct_batch" root. Returns null if the root element is absent or if anything
        /// throws, because the array is only assigned after the whole root has been read. A failure
        /// is logged locally and reported to the web service rather than rethrown.
        /// </summary>
        public P25PCTObject[] PCTReadObjectArray(string xmlFile)
        {
            DataTable dtClientDetails = new DataTable("XmlData");
            DataView aspectView = new DataView(dtClientDetails);

            aspectView.Table.Columns.Add("UniqueNo");
            aspectView.Table.Columns.Add("Title");
            aspectView.Table.Columns.Add("Class");
            aspectView.Table.Columns.Add("Status");

            P25PCTObject p25PCtObject = new P25PCTObject();
            BatchObject batchObject = new BatchObject();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader xmlReader = null;
            // Holds the finished applications in file order. It is an untyped list, so the CopyTo
            // into the typed result array depends on every entry being a P25PCTObject. That holds
            // because the only thing ever added to it is the current p25PCtObject at the end of
            // each "p25newpct" element.
            System.Collections.ArrayList arrayVar = new System.Collections.ArrayList();
            // Null is both the starting value and the failure signal. This variable is written at
            // one point only, after the loop over the root's children has finished. An exception
            // thrown before that point therefore leaves it null.
            P25PCTObject[] p25PCTObjectArray = null;
            DrawingObject drawingObject = new DrawingObject();
            // applicantObjectForService and applicantObject are kept apart on purpose. The address
            // for service is one object assigned directly to the application. applicantObject is a
            // scratch slot that is refilled for each entry added to the shared applicant list, and
            // it is replaced by a new instance after every add.
            ApplicantObject applicantObjectForService = new ApplicantObject();
            ApplicantObject applicantObject = new ApplicantObject();
            // transDetailsObject, priorityObject and recordAttachmentsObject each hold the entry
            // currently being filled. Each loop adds the current object to its list and then
            // points the variable at a new instance, so an object that is already in a list is not
            // written to again.
            TransactionDetailsObject transDetailsObject = new TransactionDetailsObject();
            PriorityObject priorityObject = new PriorityObject();
            RecordAttachmentsObject recordAttachmentsObject = new RecordAttachmentsObject();
            P2RegisterObject p2RegisterObject = new P2RegisterObject();
            P4RequestToRegistrarObject p4RequestObject = new P4RequestToRegistrarObject();
            P8PublicationObject p8PublicationObject = new P8PublicationObject();
            IPCNumberObject iPCNoObject = new IPCNumberObject();
            // Like the other typed arrays declared here, this one is assigned only inside its own
            // section. It is sized from the list count at that moment and is a new instance every
            // time, so two register objects never share the same IPC array.
            IPCNumberObject[] iPCNoObjectArray;

            // Scratch list for the entries of one "ipc" element. Because it is emptied after each
            // copy, IPC numbers from one application cannot appear in a later application's
            // register.
            System.Collections.ArrayList arrayListIPCNumber = new System.Collections.ArrayList();

            // The batch name is the file name without its folder or extension, e.g.
            // "C:\in\B123.xml" gives "B123".
            string batchName = Path.GetFileNameWithoutExtension(xmlFile);

            // These arrays are declared once but get a new instance for every section that fills
            // them. Each application, register or request therefore holds its own array, even
            // though the local variable is reused.
            TransactionDetailsObject[] transactionDetailsObjectArray;
            ApplicantObject[] applicantObjectArray;
            PriorityObject[] priorityObjectArray;
            RecordAttachmentsObject[] recordAttachementsObjectArray;

            // The shared lists are: arrayListTransDetail for requests; arrayListApplicantObject
            // for applicants, substituted applicants, assignees and inventors;
            // arrayListArrayListPriorityObject for priorities; and
            // arrayListRecordAttachementsObject for the request, publication and application
            // attachment lists.
            System.Collections.ArrayList arrayListTransDetail = new System.Collections.ArrayList();
            System.Collections.ArrayList arrayListAttachement = new System.Collections.ArrayList();
            System.Collections.ArrayList arrayListApplicantObject = new System.Collections.ArrayList();
            // Holds the PriorityObject entries for one "priorities" element at a time. It is
            // cleared after each copy, in the same way as the other lists.
            System.Collections.ArrayList arrayListArrayListPriorityObject = new System.Collections.ArrayList();
            // One attachment list is enough for request, publication and application attachments.
            // Each attachment section finishes its copy and Clear before the walk leaves it, so
            // two sections never fill this list at the same time. Removing any of those Clear
            // calls would make later attachment arrays start with entries from earlier sections.
            System.Collections.ArrayList arrayListRecordAttachementsObject = new System.Collections.ArrayList();


            // Everything from opening the file to building the result sits inside one try block. A
            // missing file, malformed XML, an unparsable cost, or an exception from a helper call
            // all end in the same catch block. The caller then sees null and gets no detail about
            // which of these happened.
            try
            {
                // The reader is closed in the finally block, so the file handle is released even
                // when loading or parsing fails.
                xmlReader = new XmlTextReader(xmlFile);
                // Whitespace nodes are skipped so that the ChildNodes loops below only see
                // elements, comments and similar nodes. Each of those loops adds one list entry
                // per child node.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, DTDs and external entities named in the file are not fetched
                // while loading.
                xmlReader.XmlResolver = null;

                // Load parses the whole file into the DOM through the configured reader, so the
                // whitespace and resolver settings take effect here. Malformed XML throws at this
                // point, before any application is read. After loading, the walk below works only
                // on the in-memory tree.
                xmlDoc.Load(xmlReader);

                // The batch object starts empty. estimatedBatchCost is only set when a
                // "batchdetails" element is read, and the cost total for each application's
                // requests parses that field.
                batchObject = new BatchObject();
                // The document's top-level nodes can include the XML declaration, comments and
                // processing instructions as well as the single root element. Only the root can
                // pass the name test below. If the root has any other name, nothing is read and
                // the method returns null without logging anything.
                foreach (XmlNode nodeVar in xmlDoc.ChildNodes)
                {
                    // Element names are lower-cased before matching, so tag case in the file does
                    // not matter. Only a root named "p25pct_batch" is processed, and anything else
                    // at document level is ignored.
                    if (nodeVar.Name.ToLower() == "p25pct_batch")
                    {
                        // Children of the root are handled one at a time in file order. Any child
                        // other than the two names matched below is skipped without effect, and
                        // that includes comment nodes. Applications and batch details may
                        // therefore be interleaved, subject to the cost rule stated below.
                        foreach (XmlNode childNodeVar in nodeVar.ChildNodes)
                        {
                            // Order matters here. "batchdetails" must come before any application
                            // that has a "p4requesttoregistrar" element. Otherwise the parse of
                            // estimatedBatchCost in that branch fails and the whole read returns
                            // null.
                            if (childNodeVar.Name.ToLower() == "batchdetails")
                            {
                                // A second "batchdetails" element replaces the batch object, which
                                // discards any request costs already added to the estimate.
                                batchObject = new BatchObject();
                                // Enumerating an XmlNode directly walks its child nodes, just as
                                // ChildNodes does. If a field is repeated inside one batchdetails
                                // element, the last value wins because each case simply overwrites
                                // the field.
                                foreach (XmlNode batchNodeVar in childNodeVar)
                                {
                                    // InnerText joins the text of the whole element and its
                                    // descendants, so a field that contains nested markup is
                                    // stored flattened. Values are kept as strings exactly as
                                    // found, and only the cost field is trimmed, and only for its
                                    // blank check.
                                    switch (batchNodeVar.Name.ToLower())
                                    {
                                        // Batch number, unique code and user account are copied as
                                        // raw text. The shown code does not compare them with
                                        // anything in the applications.
                                        case "batchnumber":
                                            batchObject.batchNumber = batchNodeVar.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObject.uniqueCode = batchNodeVar.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObject.userAccount = batchNodeVar.InnerText;
                                            break;
                                        // The record count is stored as text as given and is not
                                        // compared with the number of "p25newpct" elements
                                        // actually read.
                                        case "recordcount":
                                            batchObject.recordCount = batchNodeVar.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // An empty or blank cost is stored as "0" so that the
                                            // parse in the request-cost step always gets a number.
                                            if (batchNodeVar.InnerText.Trim() != "")
                                            {
                                                // A non-blank cost is stored untrimmed; for example
                                                // " 250 " is kept with its spaces. double.Parse with
                                                // the invariant culture accepts leading and trailing
                                                // white space, so the later sum still reads it as
                                                // 250.
                                                batchObject.estimatedBatchCost = batchNodeVar.InnerText;
                                            }
                                            else
                                            {
                                                batchObject.estimatedBatchCost = "0";
                                            }
                                            break;
                                        // Payment method and creation date are stored as text with
                                        // no parsing, so an unusual format here cannot make the
                                        // read fail.
                                        case "paymentmethod":
                                            batchObject.paymentMethod = batchNodeVar.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObject.creationDate = batchNodeVar.InnerText;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            else if (childNodeVar.Name.ToLower() == "p25newpct")
                            {
                                // Each application starts from a new object. A field whose element
                                // is missing from this "p25newpct" therefore keeps whatever
                                // default the type gives it, rather than a value from the previous
                                // application.
                                p25PCtObject = new P25PCTObject();
                                // Both totals are reset for each application. sumRequestCost
                                // collects every fee found in this application's P4 requests.
                                Double totalCost = 0, sumRequestCost = 0; ;
                                // An application's children are handled in file order and can
                                // appear in any order. Repeated sections either replace or add up,
                                // depending on the section, as noted at each case below.
                                foreach (XmlNode grandChildNodeVar in childNodeVar)
                                {
                                    // Unknown child names fall through to the default case, so
                                    // extra elements in an application are accepted and ignored
                                    // rather than causing an error.
                                    switch (grandChildNodeVar.Name.ToLower())
                                    {
                                        /*Get Value of UniqueReference*/
                                        case "uniquereference":
                                            // The reference and the other simple fields are copied
                                            // as raw text. An empty element gives the empty
                                            // string, while a missing element leaves the field at
                                            // its default.
                                            p25PCtObject.uniqueReference = grandChildNodeVar.InnerText;
                                            break;

                                        /*Get Value of pctNumber*/
                                        case "pctnumber":
                                            // The PCT number is stored as text, and its format is
                                            // not checked here.
                                            p25PCtObject.pctNumber = grandChildNodeVar.InnerText;
                                            break;

                                        /*Get Value of PatentTitle*/
                                        case "title":
                                            p25PCtObject.patentTitle = grandChildNodeVar.InnerText;
                                            break;

                                        /*Get Value of InternationalFilingDate*/
                                        case "internationalfilingdate":
                                            // The filing date is kept as text in whatever format
                                            // the file uses. It is not parsed, so a malformed date
                                            // cannot make the read fail.
                                            p25PCtObject.internationalFilingDate = grandChildNodeVar.InnerText;
                                            break;

                                        /*Fill Applicant Object and Get Value of Applicant*/
                                        case "applicants":
                                            // The applicant list is shared with the register
                                            // sections below. It is cleared after each copy so
                                            // that entries never carry over from one section to
                                            // the next.
                                            applicantObject = new ApplicantObject();
                                            // Entries follow the position of the child nodes, so
                                            // array index i is the i-th child of "applicants". For
                                            // example, two "applicant" elements with a comment
                                            // between them give a three-entry array with an empty
                                            // object in the middle.
                                            foreach (XmlNode grandChildVar2 in grandChildNodeVar.ChildNodes)
                                            {
                                                switch (grandChildVar2.Name.ToLower())
                                                {
                                                    // Like every tag in this method, the name is
                                                    // lower-cased before the switch, so "Applicant" and
                                                    // "APPLICANT" are read as well.
                                                    case "applicant":
                                                        // Only children named "applicant" are read field by
                                                        // field. Any other child still adds an empty
                                                        // ApplicantObject at the line below.
                                                        foreach (XmlNode grandChildVar3 in grandChildVar2.ChildNodes)
                                                        {
                                                            // Within one applicant, a repeated field overwrites
                                                            // the earlier one. For example, two "name" children
                                                            // leave the second name on the object.
                                                            switch (grandChildVar3.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantObject.name = grandChildVar3.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantObject.address = grandChildVar3.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantObject.countryCode = grandChildVar3.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantObject.zipCode = grandChildVar3.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantObject.town = grandChildVar3.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantObject.phone = grandChildVar3.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantObject.fax = grandChildVar3.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantObject.email = grandChildVar3.InnerText;
                                                                    break;
                                                                // Of the applicant-style sections in this method,
                                                                // only the top-level applicants read
                                                                // displayOwnCountry. In the substituted, assignee
                                                                // and inventor sections that field keeps its
                                                                // default.
                                                                case "displayowncountry":
                                                                    // Only the exact strings "true" and "1" count as
                                                                    // true. "True", "yes" or an empty value give false.
                                                                    if (grandChildVar3.InnerText == "true" || grandChildVar3.InnerText == "1") { applicantObject.displayOwnCountry = true; }
                                                                    else { applicantObject.displayOwnCountry = false; }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                                // One entry is added per child node, whatever the
                                                // child's name. A fresh object is then created so
                                                // that the next entry does not share fields with
                                                // this one.
                                                arrayListApplicantObject.Add(applicantObject);
                                                // Because the variable now points to a new instance,
                                                // the object just added cannot be changed by the
                                                // fields read for the next child.
                                                applicantObject = new ApplicantObject();
                                            }
                                            // An "applicants" element with no children gives an
                                            // empty array, not null.
                                            applicantObjectArray = new ApplicantObject[arrayListApplicantObject.Count];
                                            // CopyTo on the untyped list works because only
                                            // ApplicantObject instances are ever added to it. The
                                            // array holds references to the same objects that were
                                            // built in the loop.
                                            arrayListApplicantObject.CopyTo(applicantObjectArray);
                                            // Clearing here is what lets the register sections
                                            // reuse the list. Without it, the next
                                            // substituted-applicant, assignee or inventor array
                                            // would begin with these applicants, possibly in a
                                            // later application.
                                            arrayListApplicantObject.Clear();
                                            // A second "applicants" element in the same
                                            // application replaces this array rather than adding
                                            // to it.
                                            p25PCtObject.applicant = applicantObjectArray;
                                            break;

                                        /*Fill Applicant Object and Get Value of AddressServices*/
                                        case "addressforservice":
                                            // The address for service is a single object read from
                                            // direct children, not a list. A repeated element
                                            // replaces the previous one.
                                            applicantObjectForService = new ApplicantObject();

                                            // The name, address and contact fields sit directly
                                            // under addressForService, without the per-entry
                                            // wrapper used by the applicants list. If a field is
                                            // repeated, the later value wins.
                                            foreach (XmlNode grandChildVar2 in grandChildNodeVar.ChildNodes)
                                            {
                                                switch (grandChildVar2.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicantObjectForService.name = grandChildVar2.InnerText;
                                                        break;
                                                    case "address":
                                                        applicantObjectForService.address = grandChildVar2.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicantObjectForService.countryCode = grandChildVar2.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicantObjectForService.zipCode = grandChildVar2.InnerText;
                                                        break;
                                                    case "town":
                                                        applicantObjectForService.town = grandChildVar2.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicantObjectForService.phone = grandChildVar2.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicantObjectForService.fax = grandChildVar2.InnerText;
                                                        break;
                                                    case "email":
                                                        applicantObjectForService.email = grandChildVar2.InnerText;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            // The object is assigned even when the element has no
                                            // children, so an empty addressForService gives a
                                            // blank object rather than leaving the field unset.
                                            p25PCtObject.addressForService = applicantObjectForService;
                                            break;

                                        case "filedinenglish":
                                            // These lodged flags use the same exact,
                                            // case-sensitive "true"/"1" test. Any other text means
                                            // false.
                                            if (grandChildNodeVar.InnerText == "true" || grandChildNodeVar.InnerText == "1") { p25PCtObject.filedInEnglish = true; }
                                            else { p25PCtObject.filedInEnglish = false; }
                                            break;

                                        case "p2registerlodged":
                                            if (grandChildNodeVar.InnerText == "true" || grandChildNodeVar.InnerText == "1") { p25PCtObject.p2RegisterLodged = true; }
                                            else { p25PCtObject.p2RegisterLodged = false; }
                                            break;

                                        case "p3declarationlodged":
                                            if (grandChildNodeVar.InnerText == "true" || grandChildNodeVar.InnerText == "1") { p25PCtObject.p3DeclarationLodged = true; }
                                            else { p25PCtObject.p3DeclarationLodged = false; }
                                            break;

                                        case "p4requesttoregistrarlodged":
                                            if (grandChildNodeVar.InnerText == "true" || grandChildNodeVar.InnerText == "1") { p25PCtObject.p4RequestToRegistrarLodged = true; }
                                            else { p25PCtObject.p4RequestToRegistrarLodged = false; }
                                            break;

                                        case "p7specificationlodged":
                                            if (grandChildNodeVar.InnerText == "true" || grandChildNodeVar.InnerText == "1") { p25PCtObject.p7SpecificationLodged = true; }
                                            else { p25PCtObject.p7SpecificationLodged = false; }
                                            break;

                                        case "p8publicationlodged":
                                            if (grandChildNodeVar.InnerText == "true" || grandChildNodeVar.InnerText == "1") { p25PCtObject.p8PublicationLodged = true; }
                                            else { p25PCtObject.p8PublicationLodged = false; }
                                            break;

                                        case "p26statementlodged":
                                            if (grandChildNodeVar.InnerText == "true" || grandChildNodeVar.InnerText == "1") { p25PCtObject.p26StatementLodged = true; }
                                            else { p25PCtObject.p26StatementLodged = false; }
                                            break;

                                        case "specificationpages":
                                            // Page counts are kept as text exactly as found in the
                                            // file and are not checked here.
                                            p25PCtObject.specificationPages = grandChildNodeVar.InnerText;
                                            break;

                                        // Like specificationPages, the drawing page count is
                                        // stored as text and does not enter the fee sum.
                                        case "drawingpages":
                                            p25PCtObject.drawingPages = grandChildNodeVar.InnerText;
                                            break;

                                        case "p2register":
                                            // A new register object is built for every
                                            // "p2register" element, and a later one replaces the
                                            // earlier one on the application.
                                            p2RegisterObject = new P2RegisterObject();
                                            // Register fields can appear in any order. Each list
                                            // section inside the register reuses a shared scratch
                                            // list and clears it before the walk moves on, which
                                            // keeps the arrays of different sections separate.
                                            foreach (XmlNode grandChildNodeRegister in grandChildNodeVar.ChildNodes)
                                            {
                                                // Child names are lower-cased before the switch, so
                                                // camel-case tags in the file such as
                                                // provisionalApplicationNumber match these
                                                // lower-case labels.
                                                switch (grandChildNodeRegister.Name.ToLower())
                                                {
                                                    // The simple register fields are copied as raw text
                                                    // with no parsing.
                                                    case "provisionalapplicationnumber":
                                                        p2RegisterObject.provApplicationNumber = grandChildNodeRegister.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        p2RegisterObject.provisionalLodgingDate = grandChildNodeRegister.InnerText;
                                                        break;
                                                    case "ipc":
                                                        // Each child of "ipc" adds one IPCNumberObject. Only
                                                        // "internationalClassificationNumber" children have
                                                        // their section, class and subclass filled in.
                                                        iPCNoObject = new IPCNumberObject();
                                                        // For example, an "ipc" element with two
                                                        // internationalClassificationNumber children gives a
                                                        // two-entry array in file order. An "ipc" element
                                                        // with no children gives an empty array.
                                                        foreach (XmlNode grandChildIPCNoVar in grandChildNodeRegister.ChildNodes)
                                                        {
                                                            switch (grandChildIPCNoVar.Name.ToLower())
                                                            {
                                                                case "internationalclassificationnumber":
                                                                    // If section, class or subclass appears twice, the
                                                                    // last value wins.
                                                                    foreach (XmlNode greatChildIPCNoVar in grandChildIPCNoVar.ChildNodes)
                                                                    {
                                                                        // The match is on lower-cased names, so "Section",
                                                                        // "Class" and "SubClass" in the file map to section,
                                                                        // ipcClass and subClass.
                                                                        switch (greatChildIPCNoVar.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                iPCNoObject.section = greatChildIPCNoVar.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                iPCNoObject.ipcClass = greatChildIPCNoVar.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                iPCNoObject.subClass = greatChildIPCNoVar.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            // A new IPC object is created after each add so that
                                                            // the stored entries stay separate.
                                                            arrayListIPCNumber.Add(iPCNoObject);
                                                            iPCNoObject = new IPCNumberObject();

                                                        }
                                                        // The IPC list is copied into an array and then
                                                        // cleared, so the next "ipc" element starts from an
                                                        // empty list.
                                                        iPCNoObjectArray = new IPCNumberObject[arrayListIPCNumber.Count];
                                                        arrayListIPCNumber.CopyTo(iPCNoObjectArray);
                                                        arrayListIPCNumber.Clear();
                                                        // A second "ipc" element in the same register
                                                        // replaces this array.
                                                        p2RegisterObject.internationalClassificationNumber = iPCNoObjectArray;
                                                        break;
                                                    case "applicantssubstituted":

                                                        // Substituted applicants, assignees and inventors
                                                        // all reuse the shared applicant list. Each section
                                                        // copies the list into its own array and clears it
                                                        // before the next section runs.
                                                        applicantObject = new ApplicantObject();
                                                        // Entries follow the order of the child nodes of
                                                        // applicantsSubstituted. Index i in the result is
                                                        // the i-th child, whatever that child's name is.
                                                        foreach (XmlNode grandChildNodeRegisterApplicant in grandChildNodeRegister.ChildNodes)
                                                        {
                                                            switch (grandChildNodeRegisterApplicant.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode greatChildAppNodeVar in grandChildNodeRegisterApplicant.ChildNodes)
                                                                    {
                                                                        switch (greatChildAppNodeVar.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicantObject.name = greatChildAppNodeVar.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicantObject.address = greatChildAppNodeVar.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicantObject.countryCode = greatChildAppNodeVar.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicantObject.zipCode = greatChildAppNodeVar.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicantObject.town = greatChildAppNodeVar.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicantObject.phone = greatChildAppNodeVar.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicantObject.fax = greatChildAppNodeVar.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicantObject.email = greatChildAppNodeVar.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            // As with the applicants, every child node adds an
                                                            // entry, including children that are not named
                                                            // "applicant".
                                                            arrayListApplicantObject.Add(applicantObject);
                                                            applicantObject = new ApplicantObject();
                                                        }
                                                        // The array size equals the number of child nodes
                                                        // that applicantsSubstituted had, because exactly
                                                        // one entry was added per child.
                                                        applicantObjectArray = new ApplicantObject[arrayListApplicantObject.Count];
                                                        arrayListApplicantObject.CopyTo(applicantObjectArray);
                                                        // Without this Clear, a later assignees or inventors
                                                        // section would start with these substituted
                                                        // applicants already in the list.
                                                        arrayListApplicantObject.Clear();
                                                        p2RegisterObject.applicantSubstituted = applicantObjectArray;
                                                        break;
                                                    case "assignees":

                                                        applicantObject = new ApplicantObject();
                                                        // Only children named "assignee" get their fields
                                                        // filled. An "applicant" child placed here does not
                                                        // match the switch and is added as a blank entry.
                                                        foreach (XmlNode grandChildNodeRegisterApplicant in grandChildNodeRegister.ChildNodes)
                                                        {
                                                            switch (grandChildNodeRegisterApplicant.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode greatChildApplicantNodeVar in grandChildNodeRegisterApplicant.ChildNodes)
                                                                    {
                                                                        switch (greatChildApplicantNodeVar.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicantObject.name = greatChildApplicantNodeVar.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicantObject.address = greatChildApplicantNodeVar.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicantObject.countryCode = greatChildApplicantNodeVar.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicantObject.zipCode = greatChildApplicantNodeVar.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicantObject.town = greatChildApplicantNodeVar.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicantObject.phone = greatChildApplicantNodeVar.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicantObject.fax = greatChildApplicantNodeVar.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicantObject.email = greatChildApplicantNodeVar.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            arrayListApplicantObject.Add(applicantObject);
                                                            applicantObject = new ApplicantObject();
                                                        }
                                                        applicantObjectArray = new ApplicantObject[arrayListApplicantObject.Count];
                                                        arrayListApplicantObject.CopyTo(applicantObjectArray);
                                                        arrayListApplicantObject.Clear();
                                                        // A repeated "assignees" element in the same
                                                        // register replaces the earlier array.
                                                        p2RegisterObject.assignees = applicantObjectArray;
                                                        break;
                                                    case "inventors":

                                                        applicantObject = new ApplicantObject();
                                                        // Inventors use the same field set and the same
                                                        // one-entry-per-child rule. For example, three
                                                        // "inventor" children give a three-entry array in
                                                        // file order.
                                                        foreach (XmlNode grandChildInvNodeRegister in grandChildNodeRegister.ChildNodes)
                                                        {
                                                            switch (grandChildInvNodeRegister.Name.ToLower())
                                                            {
                                                                case "inventor":
                                                                    foreach (XmlNode greatChildInvNodeVar in grandChildInvNodeRegister.ChildNodes)
                                                                    {
                                                                        switch (greatChildInvNodeVar.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicantObject.name = greatChildInvNodeVar.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicantObject.address = greatChildInvNodeVar.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicantObject.countryCode = greatChildInvNodeVar.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicantObject.zipCode = greatChildInvNodeVar.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicantObject.town = greatChildInvNodeVar.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicantObject.phone = greatChildInvNodeVar.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicantObject.fax = greatChildInvNodeVar.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicantObject.email = greatChildInvNodeVar.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            arrayListApplicantObject.Add(applicantObject);
                                                            applicantObject = new ApplicantObject();
                                                        }
                                                        applicantObjectArray = new ApplicantObject[arrayListApplicantObject.Count];
                                                        arrayListApplicantObject.CopyTo(applicantObjectArray);
                                                        // The list is cleared so that it is empty for any
                                                        // later applicant section, including sections in the
                                                        // next application.
                                                        arrayListApplicantObject.Clear();
                                                        p2RegisterObject.inventors = applicantObjectArray;
                                                        break;
                                                    case "priorities":
                                                        // Priorities follow the same pattern: one
                                                        // PriorityObject per child node, with fields filled
                                                        // in only for "priority" children.
                                                        priorityObject = new PriorityObject();
                                                        // For example, one "priority" child with priorityNo,
                                                        // priorityCountry and priorityDate gives a one-entry
                                                        // array with those three fields set, while
                                                        // priorityType and restrictions stay at their
                                                        // defaults.
                                                        foreach (XmlNode grandChildPriorityVar in grandChildNodeRegister.ChildNodes)
                                                        {
                                                            switch (grandChildPriorityVar.Name.ToLower())
                                                            {
                                                                case "priority":
                                                                    foreach (XmlNode greatChildPriorityVar in grandChildPriorityVar.ChildNodes)
                                                                    {
                                                                        switch (greatChildPriorityVar.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                priorityObject.priorityNo = greatChildPriorityVar.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                priorityObject.priorityCountry = greatChildPriorityVar.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                priorityObject.priorityDate = greatChildPriorityVar.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                priorityObject.priorityType = greatChildPriorityVar.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                priorityObject.restrictions = greatChildPriorityVar.InnerText;
                                                                                break;


                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            arrayListArrayListPriorityObject.Add(priorityObject);
                                                            priorityObject = new PriorityObject();
                                                        }
                                                        priorityObjectArray = new PriorityObject[arrayListArrayListPriorityObject.Count];
                                                        arrayListArrayListPriorityObject.CopyTo(priorityObjectArray);
                                                        // The list is cleared after copying, so a second
                                                        // "priorities" element starts from an empty list and
                                                        // replaces this array rather than adding to it.
                                                        arrayListArrayListPriorityObject.Clear();
                                                        p2RegisterObject.priority = priorityObjectArray;
                                                        break;
                                                    case "additiontopatentno":
                                                        // This field and the two below are stored as raw
                                                        // text. dateOfAnyChange is not parsed.
                                                        p2RegisterObject.additionToPatentNo = grandChildNodeRegister.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        p2RegisterObject.freshApplicationBasedOn = grandChildNodeRegister.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        p2RegisterObject.dateOfAnyChange = grandChildNodeRegister.InnerText;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            // The register is assigned after the loop, so an empty
                                            // "p2register" element still gives a blank register
                                            // object on the application.
                                            p25PCtObject.p2Register = p2RegisterObject;
                                            break;

                                        /*Check for P4REquest to Register Details*/
                                        case "p4requesttoregistrar":
                                            // Every request in this element adds to
                                            // sumRequestCost. That sum is added to the batch
                                            // estimate when the element ends.
                                            p4RequestObject = new P4RequestToRegistrarObject();
                                            // Only "requests" children are read. Any other child
                                            // of p4RequestToRegistrar is ignored, but the cost
                                            // step after this loop still runs.
                                            foreach (XmlNode grandChildVar4 in grandChildNodeVar.ChildNodes)
                                            {
                                                switch (grandChildVar4.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // One TransactionDetailsObject is added per child of
                                                        // "requests". Only "details_of_transaction" children
                                                        // have their fields filled in.
                                                        transDetailsObject = new TransactionDetailsObject();
                                                        // Each child of "requests" becomes one transaction
                                                        // entry. Its fees are added to sumRequestCost while
                                                        // its fields are read, not when the entry is stored.
                                                        foreach (XmlNode grandChildVar5 in grandChildVar4.ChildNodes)
                                                        {
                                                            switch (grandChildVar5.Name.ToLower())
                                                            {
                                                                // Only "details_of_transaction" children have their
                                                                // fields and fees read. Any other child adds an
                                                                // entry with no fields and contributes no fee.
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode grandChildVar6 in grandChildVar5.ChildNodes)
                                                                    {
                                                                        // Fields are handled in file order, so the fee sum
                                                                        // grows as soon as each transactionCode or
                                                                        // estimatedFee is met, before the entry is complete.
                                                                        switch (grandChildVar6.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                // section and regulation are kept as raw text and
                                                                                // play no part in the fee.
                                                                                transDetailsObject.section = grandChildVar6.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transDetailsObject.regulation = grandChildVar6.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                // The code is stored first so that the same value is
                                                                                // passed to cm.GetRequestCostNodeValue. A request
                                                                                // with several transactionCode children adds one
                                                                                // looked-up fee for each of them, and the stored
                                                                                // code is the last one.
                                                                                transDetailsObject.transactionCode = grandChildVar6.InnerText;
                                                                                // Each transaction code adds the fee the local
                                                                                // lookup returns for form "P4" and that code. The
                                                                                // lookup result must be an invariant-culture number
                                                                                // such as "12.50", or the parse throws and the whole
                                                                                // read returns null.
                                                                                sumRequestCost += double.Parse(cm.GetRequestCostNodeValue("P4", transDetailsObject.transactionCode, 1), CultureInfo.InvariantCulture);
                                                                                break;
                                                                            case "description":
                                                                                transDetailsObject.transDescription = grandChildVar6.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // Unlike the other flags, this test lower-cases the
                                                                                // text first, so "True" and "TRUE" also count as
                                                                                // true.
                                                                                if (grandChildVar6.InnerText.ToLower() == "true" || grandChildVar6.InnerText == "1") { transDetailsObject.useOwnDescription = true; }
                                                                                else { transDetailsObject.useOwnDescription = false; }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                // "descriptionForDisplay" writes to the same field
                                                                                // as "description", so whichever of the two comes
                                                                                // later in the file wins.
                                                                                transDetailsObject.transDescription = grandChildVar6.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // The effective date is stored as text and is not
                                                                                // parsed.
                                                                                transDetailsObject.effectiveDate = grandChildVar6.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The entry keeps the raw, untrimmed text, while the
                                                                                // sum uses the trimmed value. A blank or all-space
                                                                                // fee is stored but adds nothing.
                                                                                transDetailsObject.estimatedFee = grandChildVar6.InnerText;
                                                                                // A non-blank estimated fee is added on top of the
                                                                                // lookup fee for the same request. For example, a
                                                                                // lookup of 100 and an estimatedFee of 50 add 150 in
                                                                                // total. The fee must use "." as the decimal
                                                                                // separator.
                                                                                if (transDetailsObject.estimatedFee.Trim() != "") { sumRequestCost += double.Parse(transDetailsObject.estimatedFee.Trim(), CultureInfo.InvariantCulture); }
                                                                                // For example, an estimatedFee of " 50 " is trimmed
                                                                                // to "50" and adds 50, while a value such as "n/a"
                                                                                // makes double.Parse throw, which ends the whole
                                                                                // read.
                                                                                break;
                                                                            case "recordattachements":
                                                                                // Attachments inside a request use the shared
                                                                                // attachment list, which is cleared after copying so
                                                                                // that it is empty again for the application-level
                                                                                // and P8 attachments.
                                                                                recordAttachmentsObject = new RecordAttachmentsObject();
                                                                                // Each child of recordAttachements is one candidate
                                                                                // attachment, and the filter after the inner switch
                                                                                // decides whether it is kept.
                                                                                foreach (XmlNode grandChildVar7 in grandChildVar6.ChildNodes)
                                                                                {
                                                                                    switch (grandChildVar7.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            // Within one attachment a repeated field overwrites
                                                                                            // the earlier one. fileField is read but has no part
                                                                                            // in the keep test.
                                                                                            foreach (XmlNode grandChildVar8 in grandChildVar7.ChildNodes)
                                                                                            {
                                                                                                switch (grandChildVar8.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recordAttachmentsObject.fileDescription = grandChildVar8.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recordAttachmentsObject.fileExtension = grandChildVar8.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recordAttachmentsObject.fileType = grandChildVar8.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recordAttachmentsObject.fileField = grandChildVar8.InnerText;
                                                                                                        break;
                                                                                                    default:
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                        default:
                                                                                            break;
                                                                                    }
                                                                                    // An attachment is kept only when its description,
                                                                                    // type and extension all differ from the empty
                                                                                    // string. Entries that fail this test are dropped,
                                                                                    // not added as blanks.
                                                                                    if (recordAttachmentsObject.fileDescription != "" && recordAttachmentsObject.fileType != "" && recordAttachmentsObject.fileExtension != "")
                                                                                    {
                                                                                        // For example, an attachment with fileDescription
                                                                                        // "Spec", fileType "pdf" and an empty fileExtension
                                                                                        // element fails the test and is not added.
                                                                                        arrayListRecordAttachementsObject.Add(recordAttachmentsObject);
                                                                                    }
                                                                                    // A new object is created whether or not the last
                                                                                    // candidate was kept, so a dropped candidate cannot
                                                                                    // pass its fields on to the next one.
                                                                                    recordAttachmentsObject = new RecordAttachmentsObject();
                                                                                }
                                                                                recordAttachementsObjectArray = new RecordAttachmentsObject[arrayListRecordAttachementsObject.Count];
                                                                                arrayListRecordAttachementsObject.CopyTo(recordAttachementsObjectArray);
                                                                                // Clearing here matters because the enclosing
                                                                                // application may later reach its own P8 or
                                                                                // application-level attachment lists, which reuse
                                                                                // this same list.
                                                                                arrayListRecordAttachementsObject.Clear();
                                                                                // A second recordAttachements element inside the
                                                                                // same details_of_transaction replaces this array.
                                                                                transDetailsObject.recAttachments = recordAttachementsObjectArray;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            // A new object is created after each add so that
                                                            // requests do not share fields.
                                                            arrayListTransDetail.Add(transDetailsObject);
                                                            // The new instance means that fields read for the
                                                            // next child of "requests" cannot change the entry
                                                            // just stored.
                                                            transDetailsObject = new TransactionDetailsObject();
                                                        }
                                                        // The array is sized from the number of child nodes
                                                        // of "requests", so it includes blank entries for
                                                        // children that did not match.
                                                        transactionDetailsObjectArray = new TransactionDetailsObject[arrayListTransDetail.Count];
                                                        arrayListTransDetail.CopyTo(transactionDetailsObjectArray);
                                                        // The list is cleared so that a later "requests"
                                                        // element, in this application or another, starts
                                                        // from an empty list.
                                                        arrayListTransDetail.Clear();
                                                        // A repeated "requests" element replaces this array,
                                                        // but the fees read from both elements have already
                                                        // been added to sumRequestCost.
                                                        p4RequestObject.transactionDetails = transactionDetailsObjectArray;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }

                                            // The batch estimate grows by this application's
                                            // request fees. For example, "250" plus a request sum
                                            // of 150 gives 400, stored back as text.
                                            totalCost = double.Parse(batchObject.estimatedBatchCost, CultureInfo.InvariantCulture) + sumRequestCost;
                                            // Formatting uses the invariant culture to match the
                                            // parse above. For example, 400 is written as "400"
                                            // and 400.5 as "400.5", which the next application's
                                            // parse reads back unchanged, so the estimate builds
                                            // up across applications in file order.
                                            batchObject.estimatedBatchCost = totalCost.ToString(CultureInfo.InvariantCulture);
                                            // An element with no "requests" child still gives a P4
                                            // object, with transactionDetails left at its default.
                                            p25PCtObject.p4RequestToRegistrar = p4RequestObject;
                                            break;

                                        /*Check for P8 Publication Details*/
                                        case "p8publication":
                                            // Both "drawing" and "abstractImage" build a fresh
                                            // DrawingObject, so the two images are never the same
                                            // instance.
                                            p8PublicationObject = new P8PublicationObject();
                                            // Children are matched by name. Each image section
                                            // builds its own DrawingObject, and the attachments
                                            // reuse the shared list.
                                            foreach (XmlNode grandChildVar4 in grandChildNodeVar.ChildNodes)
                                            {
                                                switch (grandChildVar4.Name.ToLower())
                                                {
                                                    case "abstract":
                                                        p8PublicationObject.patentAbstract = grandChildVar4.InnerText;
                                                        break;
                                                    // The tag displayDrawing sets displayDevice, and
                                                    // displayAbstractImage sets displayAbstractDevice.
                                                    // Both use the exact, case-sensitive "true"/"1"
                                                    // test.
                                                    case "displaydrawing":
                                                        if (grandChildVar4.InnerText == "true" || grandChildVar4.InnerText == "1") { p8PublicationObject.displayDevice = true; }
                                                        else { p8PublicationObject.displayDevice = false; }
                                                        break;
                                                    case "drawing":
                                                        drawingObject = new DrawingObject();
                                                        // Only drawingFileExtension and drawingField are
                                                        // read, and other children of "drawing" are skipped.
                                                        foreach (XmlNode grandChildVar5 in grandChildVar4.ChildNodes)
                                                        {
                                                            switch (grandChildVar5.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    drawingObject.extenstion = grandChildVar5.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // The drawing content is stored as Base64 text in
                                                                    // the file and converted to an image here.
                                                                    drawingObject.imageData = cm.Base64ToImage(grandChildVar5.InnerText);
                                                                    // Any exception from cm.Base64ToImage reaches the
                                                                    // outer catch, because there is no try block nearer
                                                                    // than that, and the whole read then returns null.
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        // A repeated "drawing" element replaces the earlier
                                                        // drawing.
                                                        p8PublicationObject.drawing = drawingObject;
                                                        break;
                                                    case "displayabstractimage":
                                                        if (grandChildVar4.InnerText == "true" || grandChildVar4.InnerText == "1") { p8PublicationObject.displayAbstractDevice = true; }
                                                        else { p8PublicationObject.displayAbstractDevice = false; }
                                                        break;
                                                    case "abstractimage":
                                                        // The abstract image reads its own tag names,
                                                        // abstractFileExtension and abstractField, not the
                                                        // drawing tags.
                                                        drawingObject = new DrawingObject();
                                                        foreach (XmlNode grandChildVar5 in grandChildVar4.ChildNodes)
                                                        {
                                                            switch (grandChildVar5.Name.ToLower())
                                                            {
                                                                case "abstractfileextension":
                                                                    drawingObject.extenstion = grandChildVar5.InnerText;
                                                                    break;
                                                                case "abstractfield":
                                                                    // As with the drawing, any exception from this
                                                                    // conversion goes straight to the outer catch and
                                                                    // ends the read.
                                                                    drawingObject.imageData = cm.Base64ToImage(grandChildVar5.InnerText);
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        // A repeated abstractImage element replaces the
                                                        // earlier abstract drawing.
                                                        p8PublicationObject.abstractDrawing = drawingObject;
                                                        break;
                                                    case "recordattachements":
                                                        recordAttachmentsObject = new RecordAttachmentsObject();
                                                        // This is the same per-child candidate loop as for
                                                        // request attachments. The list is empty on entry
                                                        // because every attachment section clears it after
                                                        // copying.
                                                        foreach (XmlNode grandChildVar6 in grandChildVar4.ChildNodes)
                                                        {
                                                            switch (grandChildVar6.Name.ToLower())
                                                            {
                                                                case "recordattachment":
                                                                    foreach (XmlNode grandChildVar7 in grandChildVar6.ChildNodes)
                                                                    {
                                                                        switch (grandChildVar7.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                recordAttachmentsObject.fileDescription = grandChildVar7.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                recordAttachmentsObject.fileExtension = grandChildVar7.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                recordAttachmentsObject.fileType = grandChildVar7.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                recordAttachmentsObject.fileField = grandChildVar7.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            // P8 attachments use the same keep rule: a non-empty
                                                            // description, type and extension.
                                                            if (recordAttachmentsObject.fileDescription != "" && recordAttachmentsObject.fileType != "" && recordAttachmentsObject.fileExtension != "")
                                                            {
                                                                arrayListRecordAttachementsObject.Add(recordAttachmentsObject);
                                                            }
                                                            recordAttachmentsObject = new RecordAttachmentsObject();
                                                        }
                                                        recordAttachementsObjectArray = new RecordAttachmentsObject[arrayListRecordAttachementsObject.Count];
                                                        arrayListRecordAttachementsObject.CopyTo(recordAttachementsObjectArray);
                                                        // The list is cleared so that any application-level
                                                        // attachment list that follows starts from an empty
                                                        // list.
                                                        arrayListRecordAttachementsObject.Clear();
                                                        // A second recordAttachements element in the same
                                                        // p8Publication replaces this array.
                                                        p8PublicationObject.recAttachments = recordAttachementsObjectArray;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            // The publication is assigned after the loop, so an
                                            // empty "p8publication" element still gives a blank
                                            // publication object.
                                            p25PCtObject.p8Publication = p8PublicationObject;
                                            break;
                                        /*Check for Record Attachments Details*/
                                        case "recordattachements":
                                            // Attachments at application level follow the same
                                            // pattern and keep rule as those inside requests and
                                            // publication data.
                                            recordAttachmentsObject = new RecordAttachmentsObject();
                                            // For example, two recordAttachment children, one with
                                            // all three key fields and one missing fileType, give
                                            // a one-entry array.
                                            foreach (XmlNode grandChildRecAttchVar in grandChildNodeVar.ChildNodes)
                                            {
                                                switch (grandChildRecAttchVar.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode grandChildRecordAttachVar in grandChildRecAttchVar.ChildNodes)
                                                        {
                                                            switch (grandChildRecordAttachVar.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recordAttachmentsObject.fileDescription = grandChildRecordAttachVar.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recordAttachmentsObject.fileExtension = grandChildRecordAttachVar.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recordAttachmentsObject.fileType = grandChildRecordAttachVar.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recordAttachmentsObject.fileField = grandChildRecordAttachVar.InnerText;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                                if (recordAttachmentsObject.fileDescription != "" && recordAttachmentsObject.fileType != "" && recordAttachmentsObject.fileExtension != "")
                                                {
                                                    arrayListRecordAttachementsObject.Add(recordAttachmentsObject);
                                                }
                                                // A new object is created after every candidate,
                                                // whether it was kept or dropped.
                                                recordAttachmentsObject = new RecordAttachmentsObject();

                                            }
                                            recordAttachementsObjectArray = new RecordAttachmentsObject[arrayListRecordAttachementsObject.Count];
                                            arrayListRecordAttachementsObject.CopyTo(recordAttachementsObjectArray);
                                            arrayListRecordAttachementsObject.Clear();
                                            // These are the application's own attachments,
                                            // separate from the arrays on transaction entries and
                                            // on the publication object.
                                            p25PCtObject.recAttachments = recordAttachementsObjectArray;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                //Fill P25PCT Array
                                arrayVar.Add(p25PCtObject);
                                // A fresh object is created so that the next "p25newpct" element
                                // starts with no fields carried over from this one.
                                p25PCtObject = new P25PCTObject();
                            }
                        }
                        // The result array is built only after every child of the root has been
                        // read, so a failure partway through gives null, never a partial array.
                        p25PCTObjectArray = new P25PCTObject[arrayVar.Count];
                        // The copy keeps file order, so the first "p25newpct" element in the file
                        // is at index 0 of the returned array.
                        arrayVar.CopyTo(p25PCTObjectArray);
                        arrayVar.Clear();
                    }
                }      
            }
            catch (Exception exVar)
            {
                // The local log entry is written first, so the error is recorded even if the
                // service call below fails.
                cm.AddErrorLog((cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString())), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + exVar.Message);
                aspectView = null;
                try
                {
                    // The default constructor of the generated SOAP client takes its endpoint from
                    // the application configuration. Any exception from here to the end of the
                    // report call is caught by the inner catch, so a failed report still lets the
                    // method return null.
                    CUBAApplicationWS.ApplicationServicesSoapClient webserviceVar = new CUBAApplicationWS.ApplicationServicesSoapClient();

                    // This sets TLS 1.2 for the whole process. It must happen before the service
                    // call, which is when the connection is opened.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    // The report includes the exception type and stack trace, plus the client
                    // version for the caller.
                    webserviceVar.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exVar.GetType() + " - " + exVar.Message + " - " + exVar.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception exception)
                {

                }
            }
            finally
            {
                // The reader is null only when its constructor threw, and in that case there is
                // nothing to close.
                if (xmlReader != null)
                {
                    // The finally block runs after the catch block has finished its logging and
                    // reporting, so the file stays open until the error report is complete.
                    xmlReader.Close();
                }
            }
            // Callers must handle null, which is returned for a missing root and for any parse or
            // lookup failure.
            return p25PCTObjectArray;
        }
    }
}

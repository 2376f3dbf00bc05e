/*
 * Reads one batch XML file into a P25PCTObjectArray that holds the batch header and one
 * P25PCTObject for each record, with the record's applicants, address for service, flags,
 * attachments, register, request and publication sections nested inside it. The single method
 * loads the whole file into an XmlDocument, then walks it by hand with nested foreach loops and
 * switch statements on lower-cased element names. Each section fills a fresh working object, and
 * repeating sections gather their entries in shared ArrayList buffers that are copied into typed
 * arrays and cleared before the next use. The caller gets either the complete result or null. On
 * any exception the error is written to a local log and reported to the application web service,
 * and the reader is closed on every path.
 */
using TorteVik.CUBAApplicationWS;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.IO;
using System.ServiceModel;
using System.Globalization;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Parses one batch file into a P25PCTObjectArray holding the batch details and one
        /// P25PCTObject per p25newpct element. The result is non-null only when a root element
        /// named p25pct_batch is found and parsing finishes without an exception. On any exception
        /// the error is logged locally and to the web service, and null is returned, so the caller
        /// must treat null as failure of the whole batch. There are no partial results.
        /// </summary>
        private P25PCTObjectArray GetPCTObjectArray(string infile)
        {
            // This stays null unless a p25pct_batch root is found and fully read. A file whose
            // root has another name therefore returns null without logging anything.
            P25PCTObjectArray pctObjArray = null;

            // This is the container that is returned. It is filled with the batch details and the
            // record array, and is handed out only after the whole root has been walked.
            P25PCTObjectArray pt1Array = new P25PCTObjectArray();

            // The starting instance is never stored. Each p25newpct element replaces pct with a
            // fresh object before it is read, and pct is renewed again after the record is added,
            // so only objects built from a p25newpct element reach the result.
            P25PCTObject pct = new P25PCTObject();
            // The starting instance is never attached anywhere. Both the drawing and the
            // abstractimage sections create a new DrawingObject before they read their children,
            // so this one is only replaced.
            DrawingObject drawing = new DrawingObject();

            AssociationsObject assObj = new AssociationsObject();
            // The applicants, applicantssubstituted, assignees and inventors sections all share
            // this working object. Each of them renews it before its loop and after every list
            // entry, so no two array slots ever point to the same instance.
            ApplicantObject applicantObj = new ApplicantObject();
            // A new object is created for each addressforservice element. If a record holds two of
            // them, the second builds a separate object, and that object replaces the first on
            // pct.
            ApplicantObject addForServiceObj = new ApplicantObject();
            // This holds the transaction being built from one child of a requests element. It is
            // renewed after each child, so every slot in a transaction array is its own instance.
            TransactionDetailsObject transObj = new TransactionDetailsObject();
            // This is renewed at the start of each priorities element and after each priority
            // entry, the same way the applicant object is handled.
            PriorityObject priorObj = new PriorityObject();

            // Three sections share this working object and recordAttachmentsList: attachments at
            // record level, inside a transaction and under the publication. No one of these
            // sections runs inside another, so a single object and a single buffer are enough for
            // all three.
            RecordAttachmentsObject recAttObj = new RecordAttachmentsObject();

            // p2 register
            P2RegisterObject p2RegObj = new P2RegisterObject();

            // p4 request to register
            P4RequestToRegistrarObject p4RegObj = new P4RequestToRegistrarObject();

            // p8 publication
            P8PublicationObject p8PubObj = new P8PublicationObject();

            // ipcObj
            IPCNumberObject ipcObj = new IPCNumberObject();

            string file = Path.GetFileNameWithoutExtension(infile);

            // This first instance is replaced at the start of the try block, so batch header
            // fields are always written into an object created during this call.
            BatchObject batchObj = new BatchObject();

            // These typed arrays have no value yet. Each section assigns a newly sized array just
            // before storing it, so every stored array is a separate instance even though the
            // variable is reused across sections and records.
            P25PCTObject[] pt1ArrayObj;
            IPCNumberObject[] ipcArrayObj;
            TransactionDetailsObject[] transactionsArrayObj;
            ApplicantObject[] applicantArrayObj;
            PriorityObject[] priorityArrayObj;
            RecordAttachmentsObject[] recordAttachmentsArrayObj;

            // These ArrayLists are scratch buffers shared by every record and every nested list.
            // Each one is copied into a typed array and then cleared before the next use. Skipping
            // a Clear would carry entries from one record or section into the next.
            ArrayList pcts = new ArrayList();
            ArrayList transactions = new ArrayList();
            ArrayList transactionsArray = new ArrayList();
            ArrayList applicantsList = new ArrayList();
            ArrayList applicantsList2 = new ArrayList();
            ArrayList prioritysList = new ArrayList();
            ArrayList recordAttachmentsList = new ArrayList();
            // This buffer is cleared after each ipc element. Two ipc elements inside one
            // p2register therefore give two separate arrays, and the later one replaces the
            // earlier one on the register object.
            ArrayList ipcList = new ArrayList();

            // The entire file is held in memory as a DOM once it is loaded. Everything below walks
            // this tree and does not read from the reader again.
            XmlDocument xDoc = new XmlDocument();
            // The reader is declared before the try so that the finally block can reach it and
            // close it.
            XmlTextReader xmlReader = null;

            // Loading and the whole walk are inside this try. An exception from opening the file,
            // from malformed XML, from parsing a fee or from converting an image therefore always
            // ends in the catch block, and the method returns null.
            try
            {
                // Reads straight from the path given. A missing or locked file throws here, and
                // that is handled by the catch below like any other parse error.
                xmlReader = new XmlTextReader(infile);
                // With whitespace dropped, indentation between elements does not appear as child
                // nodes. This matters because the list loops below add one object for every child
                // node they see.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities named in the file are not fetched
                // while loading.
                xmlReader.XmlResolver = null;
                // The whole document is parsed here through the reader. Malformed XML, such as an
                // unclosed tag or a second root element, throws at this point, before any batch
                // data has been read.
                xDoc.Load(xmlReader);

                batchObj = new BatchObject();
                // Only the document's top-level nodes are checked. Element names are compared in
                // lower case throughout, so "P25PCT_Batch" and "p25pct_batch" are treated the
                // same.
                foreach (XmlNode xNod in xDoc.ChildNodes)
                {
                    // Content under any other root name is ignored, and pctObjArray remains null.
                    if (xNod.Name.ToLower() == "p25pct_batch")
                    {
                        // Each direct child of the root is handled by its name. Any child other
                        // than batchdetails or p25newpct, including comments and processing
                        // instructions, matches neither branch and is ignored without an error.
                        foreach (XmlNode ex in xNod.ChildNodes)
                        {
                            // batchdetails and p25newpct may come in any order and be repeated
                            // under the root. Each p25newpct produces one record. A later
                            // batchdetails overwrites fields set by an earlier one, because the
                            // same batchObj is reused.
                            if (ex.Name.ToLower() == "batchdetails")
                            {
                                // Enumerating an XmlNode directly goes through its child nodes in
                                // document order. It gives the same sequence as the ChildNodes
                                // property used by the other loops.
                                foreach (XmlNode xn in ex)
                                {
                                    // Child elements with names not listed in the switch are
                                    // silently skipped. The same applies to every switch in this
                                    // method.
                                    switch (xn.Name.ToLower())
                                    {
                                        case ("batchnumber"):
                                            // InnerText is taken verbatim, with any leading or
                                            // trailing spaces. If the element has nested child
                                            // elements, their text is joined together. The same
                                            // holds for every InnerText read in this method.
                                            batchObj.batchNumber = xn.InnerText;
                                            break;

                                        case ("uniquecode"):
                                            // The unique code is stored as it is given. This
                                            // method does not compare it with anything.
                                            batchObj.uniqueCode = xn.InnerText;
                                            break;

                                        case ("useraccount"):
                                            batchObj.userAccount = xn.InnerText;
                                            break;

                                        // recordCount is kept as text exactly as it appears. It is
                                        // not compared here with the number of p25newpct elements
                                        // that were actually read.
                                        case "recordcount":
                                            batchObj.recordCount = xn.InnerText;
                                            break;

                                        case ("estimatedbatchcost"):
                                            // Blank or whitespace-only cost text becomes "0", so
                                            // the field is never left empty when the element is
                                            // present. Non-blank text is kept untrimmed and is not
                                            // checked to be a number.
                                            if (xn.InnerText.Trim() != "")
                                            {
                                                batchObj.estimatedBatchCost = xn.InnerText;
                                            }
                                            else
                                            {
                                                // For example, an element holding only spaces gives
                                                // "0", while " 12.50 " is stored as " 12.50 " with
                                                // its spaces kept, because only the emptiness test
                                                // trims.
                                                batchObj.estimatedBatchCost = "0";
                                            }
                                            break;

                                        case ("paymentmethod"):
                                            // Any text is accepted as the payment method. No list
                                            // of allowed values is enforced here.
                                            batchObj.paymentMethod = xn.InnerText;
                                            break;

                                        case ("creationdate"):
                                            // The creation date is kept as raw text and is not
                                            // parsed, so its format is not checked by this method.
                                            batchObj.creationDate = xn.InnerText;
                                            break;
                                    }
                                }
                                // This is assigned only when a batchdetails element exists.
                                // Without one, pt1Array.batchObj keeps whatever its constructor
                                // sets.
                                pt1Array.batchObj = batchObj;
                            }
                            else if (ex.Name.ToLower() == "p25newpct")
                            {
                                // A fresh object per record ensures that values from the previous
                                // record never leak into this one.
                                pct = new P25PCTObject();
                                // Both totals start at zero for every record. Only totalFee2 is
                                // added to below.
                                double totalFee = 0;
                                double totalFee2 = 0;
                                // A record's children are read in document order. When a section
                                // element appears twice in one record, it is read twice and the
                                // later read replaces the earlier value on pct.
                                foreach (XmlNode xn in ex)
                                {
                                    switch (xn.Name.ToLower())
                                    {
                                        case ("uniquereference"):
                                            // Nothing here checks that references are unique, so
                                            // two records with the same unique reference are both
                                            // kept in the result.
                                            pct.uniqueReference = xn.InnerText;
                                            break;

                                        case ("pctnumber"):
                                            pct.pctNumber = xn.InnerText;
                                            break;

                                        case ("title"):
                                            pct.patentTitle = xn.InnerText;
                                            break;

                                        // Each child of applicants becomes one entry in the array.
                                        // A child that is not an applicant element, such as a
                                        // comment node, still adds an empty ApplicantObject.
                                        case ("applicants"):
                                            applicantObj = new ApplicantObject();
                                            foreach (XmlNode x in xn.ChildNodes)
                                            {
                                                switch (x.Name.ToLower())
                                                {
                                                    case ("applicant"):
                                                        // When one applicant element repeats a field, such
                                                        // as two name children, each case simply overwrites
                                                        // the field and the last value wins.
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                case ("name"):
                                                                    applicantObj.name = y.InnerText;
                                                                    break;

                                                                case ("address"):
                                                                    applicantObj.address = y.InnerText;
                                                                    break;

                                                                case ("countrycode"):
                                                                    applicantObj.countryCode = y.InnerText;
                                                                    break;

                                                                case ("zipcode"):
                                                                    applicantObj.zipCode = y.InnerText;
                                                                    break;

                                                                case ("town"):
                                                                    applicantObj.town = y.InnerText;
                                                                    break;

                                                                case ("phone"):
                                                                    applicantObj.phone = y.InnerText;
                                                                    break;

                                                                case ("fax"):
                                                                    applicantObj.fax = y.InnerText;
                                                                    break;

                                                                case ("email"):
                                                                    applicantObj.email = y.InnerText;
                                                                    break;

                                                                case ("displayowncountry"):
                                                                    // Only the exact text "true" or "1" counts as true.
                                                                    // "True", "TRUE", " 1" or an empty element all give
                                                                    // false, because InnerText is neither trimmed nor
                                                                    // case-folded. Every flag below follows the same
                                                                    // rule.
                                                                    if (y.InnerText == "true" || y.InnerText == "1")
                                                                    {
                                                                        applicantObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObj.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Add to the list of applicants.
                                                applicantsList.Add(applicantObj);
                                                // A new object is needed before the next child is
                                                // read. Otherwise every entry in the list would
                                                // point to the same instance and end up holding the
                                                // last applicant's values.
                                                applicantObj = new ApplicantObject();
                                            }
                                            // An applicants element with no children gives an
                                            // empty array, not null.
                                            applicantArrayObj = new ApplicantObject[applicantsList.Count];
                                            // CopyTo places references to the same ApplicantObject
                                            // instances into the array. Clearing the list
                                            // afterwards removes only the list's references and
                                            // leaves the array's entries intact.
                                            applicantsList.CopyTo(applicantArrayObj);
                                            // The same applicantsList is reused for
                                            // applicantssubstituted, assignees and inventors, so
                                            // it must be emptied here.
                                            applicantsList.Clear();
                                            // If applicants appears twice in one record, this
                                            // assignment replaces the earlier array, so only the
                                            // entries from the last applicants element remain.
                                            pct.applicant = applicantArrayObj;
                                            break;

                                        // The address for service is a single object rather than a
                                        // list. Its fields sit directly under addressforservice.
                                        // If the element is repeated, the last one wins.
                                        case ("addressforservice"):
                                            addForServiceObj = new ApplicantObject();
                                            foreach (XmlNode x in xn.ChildNodes)
                                            {
                                                // displayowncountry is not among these cases, so
                                                // this block never sets that flag on the address for
                                                // service.
                                                switch (x.Name.ToLower())
                                                {
                                                    case ("name"):
                                                        addForServiceObj.name = x.InnerText;
                                                        break;

                                                    case ("address"):
                                                        addForServiceObj.address = x.InnerText;
                                                        break;

                                                    case ("countrycode"):
                                                        addForServiceObj.countryCode = x.InnerText;
                                                        break;

                                                    case ("zipcode"):
                                                        addForServiceObj.zipCode = x.InnerText;
                                                        break;

                                                    case ("town"):
                                                        addForServiceObj.town = x.InnerText;
                                                        break;

                                                    case ("phone"):
                                                        addForServiceObj.phone = x.InnerText;
                                                        break;

                                                    case ("fax"):
                                                        addForServiceObj.fax = x.InnerText;
                                                        break;

                                                    case ("email"):
                                                        addForServiceObj.email = x.InnerText;
                                                        break;
                                                }
                                            }
                                            pct.addressForService = addForServiceObj;
                                            break;

                                        // Missing flag elements leave the P25PCTObject default in
                                        // place. A flag is only explicitly set to false when its
                                        // element is present.
                                        case ("filedinenglish"):
                                            // For example, <filedinenglish>1</filedinenglish>
                                            // gives true, while "yes", "True" or an empty element
                                            // all give false.
                                            if (xn.InnerText == "true" || xn.InnerText == "1")
                                            {
                                                pct.filedInEnglish = true;
                                            }
                                            else
                                            {
                                                pct.filedInEnglish = false;
                                            }
                                            break;

                                        case ("p2registerlodged"):
                                            // This flag is read separately from the p2register
                                            // section. Nothing here checks that the two agree: a
                                            // record may set the flag without that section, or
                                            // include the section with the flag false.
                                            if (xn.InnerText == "true" || xn.InnerText == "1")
                                            {
                                                pct.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                pct.p2RegisterLodged = false;
                                            }
                                            break;

                                        case ("p3declarationlodged"):
                                            // No p3 section element is parsed in this method, so
                                            // this flag is the only data read for it.
                                            if (xn.InnerText == "true" || xn.InnerText == "1")
                                            {
                                                pct.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                pct.p3DeclarationLodged = false;
                                            }
                                            break;

                                        case ("p4requesttoregistrarlodged"):
                                            // As with the p2 flag, this value is not checked
                                            // against the presence of a p4requesttoregistrar
                                            // element.
                                            if (xn.InnerText == "true" || xn.InnerText == "1")
                                            {
                                                pct.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                pct.p4RequestToRegistrarLodged = false;
                                            }
                                            break;

                                        case ("p7specificationlodged"):
                                            // No p7 section element is parsed here. Only this flag
                                            // and the specificationpages count are read for it.
                                            if (xn.InnerText == "true" || xn.InnerText == "1")
                                            {
                                                pct.p7SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                pct.p7SpecificationLodged = false;
                                            }
                                            break;

                                        case ("p8publicationlodged"):
                                            // The publication section is read separately from this
                                            // flag, and nothing in this method checks that they
                                            // agree.
                                            if (xn.InnerText == "true" || xn.InnerText == "1")
                                            {
                                                pct.p8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                pct.p8PublicationLodged = false;
                                            }
                                            break;

                                        case ("p26statementlodged"):
                                            // No p26 section element is parsed in this method, so
                                            // this flag is the only data read for it.
                                            if (xn.InnerText == "true" || xn.InnerText == "1")
                                            {
                                                pct.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                pct.p26StatementLodged = false;
                                            }
                                            break;

                                        // Page counts are stored as text without checking that
                                        // they are numbers.
                                        case ("specificationpages"):
                                            // For example, "12" and "twelve" are both stored
                                            // unchanged. The same applies to drawingpages.
                                            pct.specificationPages = xn.InnerText;
                                            break;

                                        case ("drawingpages"):
                                            pct.drawingPages = xn.InnerText;
                                            break;

                                        // The element name is spelled "recordattachements" in the
                                        // input and must match that spelling. A
                                        // "recordattachments" element would be ignored.
                                        case ("recordattachements"):
                                            recAttObj = new RecordAttachmentsObject();
                                            foreach (XmlNode att in xn.ChildNodes)
                                            {
                                                switch (att.Name.ToLower())
                                                {
                                                    // Only children named recordattachment have their
                                                    // four file fields read. filefield is stored as raw
                                                    // text, unlike drawingfield under the publication,
                                                    // which is converted while parsing.
                                                    case ("recordattachment"):
                                                        foreach (XmlNode x in att.ChildNodes)
                                                        {
                                                            switch (x.Name.ToLower())
                                                            {
                                                                case ("filedescription"):
                                                                    recAttObj.fileDescription = x.InnerText;
                                                                    break;

                                                                case ("fileextension"):
                                                                    recAttObj.fileExtension = x.InnerText;
                                                                    break;

                                                                case ("filetype"):
                                                                    recAttObj.fileType = x.InnerText;
                                                                    break;

                                                                case ("filefield"):
                                                                    recAttObj.fileField = x.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // One attachment object is added per child of
                                                // recordattachements, including any child that is
                                                // not a recordattachment.
                                                recordAttachmentsList.Add(recAttObj);
                                                recAttObj = new RecordAttachmentsObject();
                                            }
                                            // The same recordAttachmentsList buffer is used again
                                            // under p4 requests and p8 publication, which is why
                                            // it is cleared after every copy.
                                            recordAttachmentsArrayObj = new RecordAttachmentsObject[recordAttachmentsList.Count];
                                            recordAttachmentsList.CopyTo(recordAttachmentsArrayObj);
                                            recordAttachmentsList.Clear();
                                            // If a record holds two recordattachements elements,
                                            // the second array replaces the first on pct.
                                            pct.recAttachments = recordAttachmentsArrayObj;
                                            break;

                                        case ("p2register"):
                                            // A new register object is created for each p2register
                                            // element. If a record has two of them, the later one
                                            // is the one left on pct.
                                            p2RegObj = new P2RegisterObject();
                                            foreach (XmlNode x in xn.ChildNodes)
                                            {
                                                switch (x.Name.ToLower())
                                                {
                                                    case ("provisionalapplicationnumber"):
                                                        p2RegObj.provApplicationNumber = x.InnerText;
                                                        break;

                                                    case ("provisionallodgingdate"):
                                                        // The provisional number and lodging date are stored
                                                        // as raw text, and the date is not parsed or
                                                        // checked.
                                                        p2RegObj.provisionalLodgingDate = x.InnerText;
                                                        break;

                                                    // Each child of ipc gives one IPCNumberObject.
                                                    // Section, class and subclass are read from the
                                                    // internationalclassificationnumber element's own
                                                    // children.
                                                    case ("ipc"):
                                                        ipcObj = new IPCNumberObject();
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                // Section, class and subclass are read only from an
                                                                // internationalclassificationnumber child. Any other
                                                                // child of ipc still adds an IPCNumberObject that
                                                                // keeps its default values.
                                                                case ("internationalclassificationnumber"):
                                                                    foreach (XmlNode z in y.ChildNodes)
                                                                    {
                                                                        switch (z.Name.ToLower())
                                                                        {
                                                                            case ("section"):
                                                                                ipcObj.section = z.InnerText;
                                                                                break;

                                                                            case ("class"):
                                                                                ipcObj.ipcClass = z.InnerText;
                                                                                break;

                                                                            case ("subclass"):
                                                                                ipcObj.subClass = z.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            ipcList.Add(ipcObj);
                                                            // A fresh instance per entry stops all array slots
                                                            // from sharing one object.
                                                            ipcObj = new IPCNumberObject();
                                                        }
                                                        // For example, an ipc element with two
                                                        // internationalclassificationnumber children gives
                                                        // an array of two objects in file order. If another
                                                        // ipc element follows in the same p2register, its
                                                        // array replaces this one.
                                                        ipcArrayObj = new IPCNumberObject[ipcList.Count];
                                                        ipcList.CopyTo(ipcArrayObj);
                                                        ipcList.Clear();
                                                        p2RegObj.internationalClassificationNumber = ipcArrayObj;
                                                        break;

                                                    case ("applicantssubstituted"):
                                                        // Substituted applicants, assignees and inventors
                                                        // all reuse applicantObj and applicantsList. This is
                                                        // safe only because each block resets the object and
                                                        // clears the list before it ends.
                                                        applicantObj = new ApplicantObject();
                                                        // Substituted applicants are read from children
                                                        // named applicant, the same element name used under
                                                        // applicants. displayowncountry is not read in this
                                                        // block.
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                case ("applicant"):
                                                                    foreach (XmlNode z in y.ChildNodes)
                                                                    {
                                                                        switch (z.Name.ToLower())
                                                                        {
                                                                            case ("name"):
                                                                                applicantObj.name = z.InnerText;
                                                                                break;

                                                                            case ("address"):
                                                                                applicantObj.address = z.InnerText;
                                                                                break;

                                                                            case ("countrycode"):
                                                                                applicantObj.countryCode = z.InnerText;
                                                                                break;

                                                                            case ("zipcode"):
                                                                                applicantObj.zipCode = z.InnerText;
                                                                                break;

                                                                            case ("town"):
                                                                                applicantObj.town = z.InnerText;
                                                                                break;

                                                                            case ("phone"):
                                                                                applicantObj.phone = z.InnerText;
                                                                                break;

                                                                            case ("fax"):
                                                                                applicantObj.fax = z.InnerText;
                                                                                break;

                                                                            case ("email"):
                                                                                applicantObj.email = z.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Add to the list of applicants.
                                                            applicantsList.Add(applicantObj);
                                                            applicantObj = new ApplicantObject();
                                                        }
                                                        applicantArrayObj = new ApplicantObject[applicantsList.Count];
                                                        applicantsList.CopyTo(applicantArrayObj);
                                                        applicantsList.Clear();
                                                        p2RegObj.applicantSubstituted = applicantArrayObj;
                                                        break;

                                                    case ("assignees"):
                                                        applicantObj = new ApplicantObject();
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                // Assignees are read from children named assignee.
                                                                // Each one is still stored as an ApplicantObject,
                                                                // with the same eight contact fields read for an
                                                                // applicant.
                                                                case ("assignee"):
                                                                    foreach (XmlNode z in y.ChildNodes)
                                                                    {
                                                                        switch (z.Name.ToLower())
                                                                        {
                                                                            case ("name"):
                                                                                applicantObj.name = z.InnerText;
                                                                                break;

                                                                            case ("address"):
                                                                                applicantObj.address = z.InnerText;
                                                                                break;

                                                                            case ("countrycode"):
                                                                                applicantObj.countryCode = z.InnerText;
                                                                                break;

                                                                            case ("zipcode"):
                                                                                applicantObj.zipCode = z.InnerText;
                                                                                break;

                                                                            case ("town"):
                                                                                applicantObj.town = z.InnerText;
                                                                                break;

                                                                            case ("phone"):
                                                                                applicantObj.phone = z.InnerText;
                                                                                break;

                                                                            case ("fax"):
                                                                                applicantObj.fax = z.InnerText;
                                                                                break;

                                                                            case ("email"):
                                                                                applicantObj.email = z.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Add to the list of applicants.
                                                            applicantsList.Add(applicantObj);
                                                            applicantObj = new ApplicantObject();
                                                        }
                                                        applicantArrayObj = new ApplicantObject[applicantsList.Count];
                                                        applicantsList.CopyTo(applicantArrayObj);
                                                        applicantsList.Clear();
                                                        p2RegObj.assignees = applicantArrayObj;
                                                        break;

                                                    case ("inventors"):
                                                        applicantObj = new ApplicantObject();
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                // Inventors read only name, address, country code
                                                                // and zip code. Town, phone, fax and email under an
                                                                // inventor are ignored.
                                                                case ("inventor"):
                                                                    foreach (XmlNode z in y.ChildNodes)
                                                                    {
                                                                        switch (z.Name.ToLower())
                                                                        {
                                                                            case ("name"):
                                                                                applicantObj.name = z.InnerText;
                                                                                break;

                                                                            case ("address"):
                                                                                applicantObj.address = z.InnerText;
                                                                                break;

                                                                            case ("countrycode"):
                                                                                applicantObj.countryCode = z.InnerText;
                                                                                break;

                                                                            case ("zipcode"):
                                                                                applicantObj.zipCode = z.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Add to the list of applicants.
                                                            applicantsList.Add(applicantObj);
                                                            applicantObj = new ApplicantObject();
                                                        }
                                                        // Each inventor is stored as an ApplicantObject.
                                                        // Fields that this block does not read keep the
                                                        // defaults of a new ApplicantObject.
                                                        applicantArrayObj = new ApplicantObject[applicantsList.Count];
                                                        applicantsList.CopyTo(applicantArrayObj);
                                                        applicantsList.Clear();
                                                        p2RegObj.inventors = applicantArrayObj;
                                                        break;

                                                    case ("priorities"):
                                                        // Each child of priorities adds one PriorityObject.
                                                        // Dates and type are kept as raw text.
                                                        priorObj = new PriorityObject();
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                // Only children named priority have their five
                                                                // fields read. If a field is repeated inside one
                                                                // priority, the later value wins.
                                                                case ("priority"):
                                                                    foreach (XmlNode z in y.ChildNodes)
                                                                    {
                                                                        switch (z.Name.ToLower())
                                                                        {
                                                                            case ("priorityno"):
                                                                                priorObj.priorityNo = z.InnerText;
                                                                                break;

                                                                            case ("prioritycountry"):
                                                                                priorObj.priorityCountry = z.InnerText;
                                                                                break;

                                                                            case ("prioritydate"):
                                                                                priorObj.priorityDate = z.InnerText;
                                                                                break;

                                                                            case ("prioritytype"):
                                                                                priorObj.priorityType = z.InnerText;
                                                                                break;

                                                                            case ("restrictions"):
                                                                                priorObj.restrictions = z.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Add to the list of priorities.
                                                            prioritysList.Add(priorObj);
                                                            priorObj = new PriorityObject();
                                                        }
                                                        // For example, a priorities element with three
                                                        // priority children gives an array of three. A
                                                        // comment node among them would make it four, and
                                                        // the extra entry would hold default values.
                                                        priorityArrayObj = new PriorityObject[prioritysList.Count];
                                                        prioritysList.CopyTo(priorityArrayObj);
                                                        prioritysList.Clear();
                                                        p2RegObj.priority = priorityArrayObj;
                                                        break;

                                                    case ("additiontopatentno"):
                                                        // This value and freshapplicationbasedon are stored
                                                        // as raw text, and nothing checks that they match
                                                        // any existing record.
                                                        p2RegObj.additionToPatentNo = x.InnerText;
                                                        break;

                                                    case ("freshapplicationbasedon"):
                                                        p2RegObj.freshApplicationBasedOn = x.InnerText;
                                                        break;

                                                    case ("dateofanychange"):
                                                        // The change date is kept as text and is not parsed,
                                                        // so any format is accepted here.
                                                        p2RegObj.dateOfAnyChange = x.InnerText;
                                                        break;
                                                }
                                            }
                                            // The register object is attached only when a
                                            // p2register element is present, whatever the
                                            // p2RegisterLodged flag says.
                                            pct.p2Register = p2RegObj;
                                            break;

                                        case ("p4requesttoregistrar"):
                                            // A new request object is created for each
                                            // p4requesttoregistrar element, so a repeated element
                                            // replaces the earlier one on pct.
                                            p4RegObj = new P4RequestToRegistrarObject();
                                            foreach (XmlNode x in xn.ChildNodes)
                                            {
                                                // Only requests children are read. Unlike the list
                                                // loops, this loop adds nothing for other children,
                                                // so they leave no trace in the result.
                                                switch (x.Name.ToLower())
                                                {
                                                    // Each child of requests becomes one
                                                    // TransactionDetailsObject, collected in the
                                                    // transactions buffer. That buffer is cleared after
                                                    // copying so that the next requests block or record
                                                    // starts empty.
                                                    case ("requests"):
                                                        transObj = new TransactionDetailsObject();
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                // Unlike the other cases, this name contains
                                                                // underscores and must match
                                                                // "details_of_transaction" exactly, ignoring case.
                                                                case "details_of_transaction":
                                                                    // If one requests child holds two
                                                                    // details_of_transaction elements, both write into
                                                                    // the same transObj, and the later values win field
                                                                    // by field.
                                                                    foreach (XmlNode z in y.ChildNodes)
                                                                    {
                                                                        switch (z.Name.ToLower())
                                                                        {
                                                                            case ("section"):
                                                                                transObj.section = z.InnerText;
                                                                                break;

                                                                            case ("regulation"):
                                                                                transObj.regulation = z.InnerText;
                                                                                break;

                                                                            case ("transactioncode"):
                                                                                transObj.transactionCode = z.InnerText;
                                                                                break;

                                                                            case ("description"):
                                                                                transObj.transDescription = z.InnerText;
                                                                                break;

                                                                            case ("useowndescription"):
                                                                                if (z.InnerText == "true" || z.InnerText == "1")
                                                                                {
                                                                                    transObj.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transObj.useOwnDescription = false;
                                                                                }
                                                                                break;

                                                                            case ("descriptionfordisplay"):
                                                                                transObj.descriptionForDisplay = z.InnerText;
                                                                                break;

                                                                            case ("effectivedate"):
                                                                                transObj.effectiveDate = z.InnerText;
                                                                                break;

                                                                            // The raw text is stored as given, and only the
                                                                            // trimmed value is parsed.
                                                                            case ("estimatedfee"):
                                                                                transObj.estimatedFee = z.InnerText;
                                                                                // Whitespace-only fee text is skipped, so a value of
                                                                                // "  " adds nothing to the total but is still stored
                                                                                // unchanged in estimatedFee.
                                                                                if (transObj.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // The fee is parsed with the invariant culture, so
                                                                                    // the decimal point is "." whatever the machine
                                                                                    // locale is. For example, "150.00" and "75.5" add up
                                                                                    // to 225.5. Text that is not a number throws a
                                                                                    // FormatException, and that makes the whole batch
                                                                                    // return null.
                                                                                    totalFee2 = totalFee2 + Double.Parse(transObj.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;

                                                                            // Attachments nested inside a transaction use the
                                                                            // same shared buffer as the record-level
                                                                            // attachments. They are copied and cleared before
                                                                            // control returns to the record.
                                                                            case ("recordattachements"):
                                                                                recAttObj = new RecordAttachmentsObject();
                                                                                foreach (XmlNode att in z.ChildNodes)
                                                                                {
                                                                                    switch (att.Name.ToLower())
                                                                                    {
                                                                                        case ("recordattachment"):
                                                                                            foreach (XmlNode x2 in att.ChildNodes)
                                                                                            {
                                                                                                switch (x2.Name.ToLower())
                                                                                                {
                                                                                                    case ("filedescription"):
                                                                                                        recAttObj.fileDescription = x2.InnerText;
                                                                                                        break;

                                                                                                    case ("fileextension"):
                                                                                                        recAttObj.fileExtension = x2.InnerText;
                                                                                                        break;

                                                                                                    case ("filetype"):
                                                                                                        recAttObj.fileType = x2.InnerText;
                                                                                                        break;

                                                                                                    case ("filefield"):
                                                                                                        recAttObj.fileField = x2.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    recordAttachmentsList.Add(recAttObj);
                                                                                    recAttObj = new RecordAttachmentsObject();
                                                                                }
                                                                                recordAttachmentsArrayObj = new RecordAttachmentsObject[recordAttachmentsList.Count];
                                                                                recordAttachmentsList.CopyTo(recordAttachmentsArrayObj);
                                                                                recordAttachmentsList.Clear();
                                                                                // Each transaction gets its own attachment array. If
                                                                                // one details_of_transaction holds two
                                                                                // recordattachements elements, the later array
                                                                                // replaces the earlier one.
                                                                                transObj.recAttachments = recordAttachmentsArrayObj;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // This is added after all of the transaction's
                                                            // fields are read. An empty requests child still
                                                            // adds a transaction with default values.
                                                            transactions.Add(transObj);
                                                            transObj = new TransactionDetailsObject();
                                                        }
                                                        // For example, a requests element with two
                                                        // details_of_transaction children gives two entries.
                                                        // A second requests element in the same
                                                        // p4requesttoregistrar then replaces this array on
                                                        // the request object.
                                                        transactionsArrayObj = new TransactionDetailsObject[transactions.Count];
                                                        transactions.CopyTo(transactionsArrayObj);
                                                        transactions.Clear();
                                                        p4RegObj.transactionDetails = transactionsArrayObj;
                                                        break;
                                                }
                                            }
                                            // The request object is attached whenever the element
                                            // exists, even when it contains no requests child, in
                                            // which case transactionDetails keeps its default.
                                            pct.p4RequestToRegistrar = p4RegObj;
                                            break;

                                        case ("p8publication"):
                                            // A new publication object is created for each
                                            // p8publication element, so the record keeps only the
                                            // last one.
                                            p8PubObj = new P8PublicationObject();
                                            foreach (XmlNode x in xn.ChildNodes)
                                            {
                                                switch (x.Name.ToLower())
                                                {
                                                    case ("abstract"):
                                                        // The abstract text is stored exactly as given,
                                                        // including line breaks and surrounding spaces.
                                                        p8PubObj.patentAbstract = x.InnerText;
                                                        break;

                                                    // The displaydrawing flag is stored in
                                                    // displayDevice, and displayabstractimage is stored
                                                    // in displayAbstractDevice.
                                                    case ("displaydrawing"):
                                                        if (x.InnerText == "true" || x.InnerText == "1")
                                                        {
                                                            p8PubObj.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8PubObj.displayDevice = false;
                                                        }
                                                        break;

                                                    case ("drawing"):
                                                        // The same DrawingObject variable serves both
                                                        // drawing and abstractimage. It is renewed at the
                                                        // start of each, so the two never share an instance.
                                                        drawing = new DrawingObject();
                                                        // If drawingfield appears twice, both values are
                                                        // converted, and the later result replaces the
                                                        // earlier one on the same DrawingObject.
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                case ("drawingfileextension"):
                                                                    drawing.extenstion = y.InnerText;
                                                                    break;

                                                                case ("drawingfield"):
                                                                    // The base64 text is turned into image data at this
                                                                    // point, so a malformed value fails or yields null
                                                                    // here, during parsing, rather than at submission.
                                                                    drawing.imageData = cm.Base64ToImage(y.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        // The drawing is attached only when its extension is
                                                        // not the empty string and image data exists.
                                                        // Otherwise p8PubObj.drawing keeps its previous
                                                        // value.
                                                        if (drawing.extenstion != "" && drawing.imageData != null)
                                                        {
                                                            // A drawing that fails either test is dropped
                                                            // without an error, and the record is still added to
                                                            // the result with no drawing on this publication.
                                                            p8PubObj.drawing = drawing;
                                                        }
                                                        break;

                                                    case ("displayabstractimage"):
                                                        if (x.InnerText == "true" || x.InnerText == "1")
                                                        {
                                                            p8PubObj.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8PubObj.displayAbstractDevice = false;
                                                        }
                                                        break;

                                                    case ("abstractimage"):
                                                        drawing = new DrawingObject();
                                                        foreach (XmlNode y in x.ChildNodes)
                                                        {
                                                            switch (y.Name.ToLower())
                                                            {
                                                                case ("abstractfileextension"):
                                                                    drawing.extenstion = y.InnerText;
                                                                    break;

                                                                case ("abstractfield"):
                                                                    drawing.imageData = cm.Base64ToImage(y.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        // The abstract image follows the same rule as the
                                                        // drawing: it needs a non-empty extension and
                                                        // non-null image data before it is attached.
                                                        if (drawing.extenstion != "" && drawing.imageData != null)
                                                        {
                                                            p8PubObj.abstractDrawing = drawing;
                                                        }
                                                        break;

                                                    case ("recordattachements"):
                                                        // These attachments go to the publication's own
                                                        // array, separate from pct.recAttachments, even
                                                        // though both are built in the same buffer.
                                                        recAttObj = new RecordAttachmentsObject();
                                                        foreach (XmlNode z in x.ChildNodes)
                                                        {
                                                            switch (z.Name.ToLower())
                                                            {
                                                                case ("recordattachment"):
                                                                    foreach (XmlNode x2 in z.ChildNodes)
                                                                    {
                                                                        switch (x2.Name.ToLower())
                                                                        {
                                                                            case ("filedescription"):
                                                                                recAttObj.fileDescription = x2.InnerText;
                                                                                break;

                                                                            case ("fileextension"):
                                                                                recAttObj.fileExtension = x2.InnerText;
                                                                                break;

                                                                            case ("filetype"):
                                                                                recAttObj.fileType = x2.InnerText;
                                                                                break;

                                                                            case ("filefield"):
                                                                                recAttObj.fileField = x2.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            recordAttachmentsList.Add(recAttObj);
                                                            recAttObj = new RecordAttachmentsObject();
                                                        }
                                                        recordAttachmentsArrayObj = new RecordAttachmentsObject[recordAttachmentsList.Count];
                                                        recordAttachmentsList.CopyTo(recordAttachmentsArrayObj);
                                                        recordAttachmentsList.Clear();
                                                        // If the publication holds two recordattachements
                                                        // elements, the later array replaces the earlier
                                                        // one.
                                                        p8PubObj.recAttachments = recordAttachmentsArrayObj;
                                                        break;
                                                }
                                            }
                                            // The publication object is attached whenever a
                                            // p8publication element exists, even if every one of
                                            // its children was skipped.
                                            pct.p8Publication = p8PubObj;
                                            break;
                                    }
                                }
                                // A record is added only after all of its children have been read.
                                // Records keep the order in which they appear in the file.
                                pcts.Add(pct);
                                // Renewing here means pct no longer refers to the record just
                                // stored, so nothing later in the loop can change it.
                                pct = new P25PCTObject();
                            }
                        }
                        // The record array is built once the root has been fully walked. A root
                        // with no p25newpct elements gives an empty array, not null.
                        pt1ArrayObj = new P25PCTObject[pcts.Count];
                        // For example, a root with one batchdetails and three p25newpct elements
                        // gives an array of length three, in file order, next to the batch object.
                        pcts.CopyTo(pt1ArrayObj);
                        pcts.Clear();
                        // The record array is stored on the same container that may already hold
                        // the batch object, so both travel together in one result.
                        pt1Array.pt1ArrayObj = pt1ArrayObj;
                        // The result is published only at this point, so an exception earlier in
                        // the walk leaves pctObjArray null.
                        pctObjArray = pt1Array;
                    }
                }
            }
            catch (Exception ex)
            {
                // The local log is written first, so a failure is recorded even when the web
                // service cannot be reached.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Null tells the caller that nothing from this file should be submitted.
                pctObjArray = null; // Error
                // The report sends GlobalVariables.userAccount, userAccountPWD and servKey as they
                // stand at the moment of failure, so it uses whatever values those globals hold
                // then.
                try
                {
                    // Any failure in reporting to the service is swallowed, so it cannot hide the
                    // original error or stop null from being returned.
                    ApplicationServicesSoapClient apClient = new ApplicationServicesSoapClient();
                    // This sets TLS 1.2 for the whole process through ServicePointManager. It must
                    // be done before the call below opens its connection.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The remote report carries the exception type, message and stack trace, along
                    // with the client version and the current method name.
                    apClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}",
                        cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    // Ignore Errors
                }
            }
            finally
            {
                // The reader is closed on every path, so the input file is released whether
                // parsing succeeded or not.
                xmlReader.Close();
            }
            // This returns the filled array, or null when the root was missing or any step threw
            // an exception.
            return pctObjArray;
        }
    }
}

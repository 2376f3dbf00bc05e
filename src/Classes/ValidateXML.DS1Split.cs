/*
 * Splits one DS1 batch XML file into record files, one for each design record. The whole file is
 * loaded first, and its root's children are walked in document order. A batchdetails element fills
 * the batch object and creates the validation folder. Each d1newdesign element is read into a
 * fresh record object and passed, with the batch object and a running index, to CreateDS1XMLFile.
 * Nested lists are gathered in shared ArrayLists that are copied to typed arrays and then cleared.
 * After the walk, UpdateXMLBatchCostCount receives the summed record cost, and any exception is
 * logged and returned as the message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Net;

using TorteVik.CUBAApplicationWS;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region New Design
        /// <summary>
        /// Splits a DS1 XML Batch file to its parts
        /// </summary>
        private string SplitDS1Batch(string infile)
        {
            // The method returns an empty string when the whole batch is split without an
            // exception. Otherwise it returns the exception message. Callers can treat a non-empty
            // result as failure.
            string ret = "";

            // This holds the validation folder path returned for this batch. Every record file is
            // written there, so it must be set by a batchdetails element before the first
            // d1newdesign is reached.
            string ret2 = "";

            // This holds the design record being filled. Each d1newdesign element replaces it with
            // a new object, so after the walk it points to the last record read, or still to this
            // empty object if no record was met. It is therefore never null when the final update
            // test runs.
            D1NewDesignObject d1New = new D1NewDesignObject();

            // This holds the batch details that every record file is written with. It is replaced
            // at the start of the try and again at each batchdetails element, so a record always
            // uses the most recent batch details read before it in document order.
            BatchObject batchObj = new BatchObject();

            // The whole input is parsed into this document before any element is examined. A file
            // that is not well-formed XML therefore fails at load time, before any validation
            // folder or record file is created.
            XmlDocument objdoc = new XmlDocument();

            // The reader is declared outside the try so that the finally block can close it after
            // both success and failure. It is assigned only inside the try.
            XmlTextReader objReader = null;

            // This is a shared working object for D6 drawings, the D8 drawing and the D8 abstract
            // image. Each of those sections assigns a new object before reading, so extension,
            // image data and view description never carry over from one section to another.
            DrawingObject drawingDesign = new DrawingObject();

            // This is a shared working object for design applicants, substituted applicants,
            // assignees and the address for service. It is renewed before each list and after
            // every entry is added, so no two list entries refer to the same object.
            ApplicantObject tempAppl = new ApplicantObject();

            // This is the working object for one priority. It is renewed at the start of a
            // priorities element and after each entry is added to priorityArray.
            PriorityObject priorityDesign = new PriorityObject();

            // This is the working object for one attachment. Design attachments, transaction
            // attachments and D6 attachments all use it, and each section renews it before it
            // starts.
            RecordAttachmentsObject recAttachment = new RecordAttachmentsObject();

            // The D2 section object is replaced for each d2register element and then attached to
            // the current record when that element has been read.
            D2RegisterObject d2Register = new D2RegisterObject();

            // The D4 section object is replaced for each d4requesttoregistrar element and holds
            // the transaction array built from its requests child.
            D4RequestToRegistrarObject d4RequestRegistrar = new D4RequestToRegistrarObject();

            // The D6 section object is replaced for each d6definitivestatement element and
            // collects the statements, drawings and attachments read from it.
            D6StatementObject d6Statement = new D6StatementObject();

            // The D8 section object is replaced for each d8publication element. Its drawing and
            // abstract image are set only when the image parts read are complete.
            D8PublicationObject d8Publication = new D8PublicationObject();

            // This is the working object for one transaction in a D4 requests list. It is renewed
            // at the start of each requests element and after each entry is added.
            TransactionDetailsObject transactionDetails = new TransactionDetailsObject();

            //Store objects
            ApplicantObject[] applicantSubstituted1, //for D2
                applicant1; //for D1

            // Each priorities element gets a newly sized array, so records never share a priority
            // array.
            PriorityObject[] priority;

            // This variable is reassigned for every attachment list, at design, transaction and D6
            // level, and each owner receives its own newly created array.
            RecordAttachmentsObject[] recAttachments;

            // A newly sized transaction array is built for each requests element inside a D4
            // section.
            TransactionDetailsObject[] transactions;

            // A newly sized drawing array is built for each drawings element in a D6 section. It
            // holds only the drawings that passed the completeness check.
            DrawingObject[] drawings;

            //Store Arrays
            ArrayList applicantsArray1 = new ArrayList(), //For design applicants
                        priorityArray = new ArrayList(),
                        recAttachmentsArray = new ArrayList(),
                        transactionArray = new ArrayList(),
                        drawingArray = new ArrayList();
            // Everything from opening the file to the final cost update runs in this try. A
            // failure at any point, including after some record files were already written, is
            // turned into the returned message rather than thrown to the caller. Files already
            // written stay written.
            try
            {
                // The reader is built on the given path, and a missing or unreadable file surfaces
                // as an exception inside the try. The same path is used again at the end, where
                // only its file-name part is passed to UpdateXMLBatchCostCount.
                objReader = new XmlTextReader(infile);
                // Whitespace-only nodes are dropped at load time. This matters because the list
                // loops below add one object for every child node they visit, not only for
                // matching element names. With whitespace kept, each indentation run would become
                // an extra empty entry. Comment nodes are still children and still produce an
                // empty entry.
                objReader.WhitespaceHandling = WhitespaceHandling.None;
                // Load reads the whole input through the reader with the whitespace setting above
                // already applied. Malformed XML throws here, so the split stops before any folder
                // is created or any record file is written.
                objdoc.Load(objReader);

                // This replaces the object made at the declaration. If the file has no
                // batchdetails element, each record is written with this empty batch object and
                // with ret2 still set to the empty string it started with.
                batchObj = new BatchObject();

                // This is the zero-based index of each record file written. The first design gets
                // 0, the second 1, and so on. It advances only when a record is actually passed to
                // CreateDS1XMLFile.
                int validBatchNo = 0;
                // This is the running total of the per-record cost over every written record. For
                // example, three records at 12.5 each store 37.5.
                double costToStore = 0;

                // All element names are compared in lower case, so tag case in the input file does
                // not matter, but spelling does.
                foreach (XmlNode nod1 in objdoc.ChildNodes)
                {
                    // Only a top-level node named d1newdesign_batch is walked. The XML declaration
                    // and any other top-level node fail this test and are passed over. A file
                    // whose root has another name writes no record files, but it still reaches the
                    // final cost update with a total of 0.
                    if (nod1.Name.ToLower() == "d1newdesign_batch")
                    {
                        // The root's children are handled strictly in document order. A design
                        // record that comes before batchdetails is written with whatever batch
                        // object and folder exist at that moment, so input files need the batch
                        // details first.
                        foreach (XmlNode nod1_1 in nod1.ChildNodes)
                        {
                            // The batchdetails test and the d1newdesign test below are separate if
                            // statements, not else-if. Because the two names differ, any one node
                            // matches at most one of them.
                            if (nod1_1.Name.ToLower() == "batchdetails")
                            {
                                // Each batchdetails element starts a fresh batch object. If a file
                                // held two, records after the second would use the second one's
                                // number and folder.
                                batchObj = new BatchObject();

                                // A foreach over the node itself visits its child nodes, the same
                                // as ChildNodes. Unknown child names fall through the switch
                                // unread. A repeated name overwrites the earlier value, so the
                                // last occurrence wins.
                                foreach (XmlNode nod1n1 in nod1_1)
                                {
                                    switch (nod1n1.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText returns the concatenated text of the
                                            // element and all its descendants. An empty element
                                            // therefore gives an empty string, and all batch
                                            // fields are kept as unvalidated text.
                                            batchObj.batchNumber = nod1n1.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = nod1n1.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = nod1n1.InnerText;
                                            break;
                                        case "recordcount":
                                            // The record count is kept as text exactly as it
                                            // appears in the file. It is not compared with the
                                            // number of design elements, and it is passed
                                            // unchanged to UpdateXMLBatchCostCount at the end.
                                            batchObj.recordCount = nod1n1.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The stored estimated cost comes from
                                            // GetBatchCostNodeValue("DS1", "", 1), not from the
                                            // text of this element. Whatever value the file
                                            // carries here is not kept.
                                            batchObj.estimatedBatchCost = cm.GetBatchCostNodeValue("DS1", "", 1).ToString();
                                            break;
                                        // The payment method and creation date are stored as raw
                                        // text. No format check or conversion is made here.
                                        case "paymentmethod":
                                            batchObj.paymentMethod = nod1n1.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObj.creationDate = nod1n1.InnerText;
                                            break;
                                    }
                                }

                                // The folder is named "DS1" followed by the batch number. It is
                                // created only after all batch fields are read, so batchNumber
                                // must precede nothing else in importance here.
                                ret2 = CreateNewValidationFolder("DS1" + batchObj.batchNumber);
                            }
                            // Every d1newdesign element produces exactly one call to
                            // CreateDS1XMLFile, even if none of its children match a known name.
                            // In that case the record object passed is completely empty.
                            if (nod1_1.Name.ToLower() == "d1newdesign")
                            {
                                // A fresh object for each design keeps fields from the previous
                                // record from leaking into this one when an element is absent.
                                d1New = new D1NewDesignObject();
                                // tempBatchCost sums the estimated fees of the D4 transactions.
                                // tempBatchCost2 is the per-record cost that is added to
                                // costToStore. If a record has no uniquereference element,
                                // tempBatchCost2 stays 0 and the record adds nothing to the total.
                                double tempBatchCost = 0, tempBatchCost2 = 0;

                                // The design's children are read in document order, and an unknown
                                // name is ignored. If a section element appears twice in one
                                // design, the second replaces the first on the record object.
                                foreach (XmlNode nod1n1 in nod1_1)
                                {
                                    switch (nod1n1.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // The per-record cost is looked up when the
                                            // uniquereference element is met. It is parsed with
                                            // the invariant culture so that a value such as "12.5"
                                            // reads the same on any regional setting. A value that
                                            // is not a number throws into the catch below and
                                            // stops the whole batch.
                                            tempBatchCost2 = double.Parse(cm.GetBatchCostNodeValue("DS1", "", 1).ToString(),
                                                                System.Globalization.CultureInfo.InvariantCulture);
                                            // The cost lookup above is called with the same fixed
                                            // arguments for every record and never receives this
                                            // reference text. The reference is stored as raw text
                                            // after the cost lookup succeeds, so a failed lookup
                                            // also leaves it unset.
                                            d1New.uniqueReference = nod1n1.InnerText;
                                            break;
                                        case "applicants":
                                            // One applicant object is filled per child of
                                            // applicants. It is then replaced by a new one, so
                                            // applicants do not share field values.
                                            tempAppl = new ApplicantObject();
                                            // Each child of applicants is examined in turn. Only
                                            // children named applicant have their fields read, and
                                            // each child ends in one list entry.
                                            foreach (XmlNode nod1n1_1 in nod1n1.ChildNodes)
                                            {
                                                switch (nod1n1_1.Name.ToLower())
                                                {
                                                    // Inside an applicant, unknown field names are
                                                    // ignored and a repeated field overwrites the
                                                    // earlier one, so the last value read wins.
                                                    case "applicant":
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    // Applicant text fields are copied without trimming,
                                                                    // so surrounding spaces in the file are kept in the
                                                                    // stored values.
                                                                    tempAppl.name = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "address":
                                                                    tempAppl.address = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    tempAppl.countryCode = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    tempAppl.zipCode = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "town":
                                                                    tempAppl.town = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    tempAppl.phone = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    tempAppl.fax = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "email":
                                                                    tempAppl.email = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact text "true" or "1" sets the flag.
                                                                    // "True", " true" or "yes" all give false. The same
                                                                    // rule applies to every lodged flag below.
                                                                    if (nod1n1_1n1.InnerText == "true" || nod1n1_1n1.InnerText == "1")
                                                                    {
                                                                        tempAppl.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        tempAppl.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        // This break leaves only the inner switch. Control
                                                        // then falls to the Add below, which runs for every
                                                        // child whatever its name.
                                                        break;
                                                }
                                                // An entry is added for every child node, so a child
                                                // that is not an applicant element still yields an
                                                // empty applicant in the list.
                                                applicantsArray1.Add(tempAppl);
                                                // The list holds references, not copies. Renewing
                                                // the object after each Add is what keeps entries
                                                // distinct. Without it, every entry would point to
                                                // one object that shows the last applicant's fields.
                                                tempAppl = new ApplicantObject();
                                            }
                                            // The shared list is copied in document order and then
                                            // cleared. This lets the D2 lists below reuse it
                                            // starting from empty.
                                            applicant1 = new ApplicantObject[applicantsArray1.Count];
                                            // CopyTo fills the typed array from index 0 in list
                                            // order. The array keeps the same order as the
                                            // applicant children in the file.
                                            applicantsArray1.CopyTo(applicant1);
                                            applicantsArray1.Clear();
                                            // An applicants element with no children gives an
                                            // empty array, not null. A design without an
                                            // applicants element never assigns this field, so it
                                            // keeps whatever D1NewDesignObject starts with.
                                            d1New.applicant = applicant1;
                                            break;
                                        // The design type, classification number, articles and
                                        // release date are all stored as raw text, with no
                                        // trimming and no format or range check.
                                        case "designtype":
                                            d1New.designType = nod1n1.InnerText;
                                            break;
                                        case "internationalclassificationnumber":
                                            d1New.internationalClassificationNumber = nod1n1.InnerText;
                                            break;
                                        case "articles":
                                            d1New.articles = nod1n1.InnerText;
                                            break;
                                        case "releasedate":
                                            d1New.releaseDate = nod1n1.InnerText;
                                            break;
                                        case "priorities":
                                            // The priority object is renewed here, and again after
                                            // each entry is added, in the same pattern as the
                                            // applicant list above.
                                            priorityDesign = new PriorityObject();
                                            // Each child of priorities is examined, and only
                                            // priority children have their fields read. The other
                                            // children still reach the Add below as blank
                                            // priorities.
                                            foreach (XmlNode nod1n1_1 in nod1n1.ChildNodes)
                                            {
                                                switch (nod1n1_1.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    // The priority number, country, date, type and
                                                                    // restrictions are copied as raw text. The date is
                                                                    // not parsed, so any format passes through
                                                                    // unchanged.
                                                                    priorityDesign.priorityNo = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priorityDesign.priorityCountry = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priorityDesign.priorityDate = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priorityDesign.priorityType = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priorityDesign.restrictions = nod1n1_1n1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, every child of priorities adds
                                                // an entry, whether or not it is a priority element.
                                                priorityArray.Add(priorityDesign);
                                                priorityDesign = new PriorityObject();
                                            }
                                            // The priority list is copied out and cleared, so the
                                            // next record's priorities start from an empty list.
                                            priority = new PriorityObject[priorityArray.Count];
                                            priorityArray.CopyTo(priority);
                                            priorityArray.Clear();
                                            // An empty priorities element gives a zero-length
                                            // array. When no priorities element exists, this field
                                            // is never assigned for the record.
                                            d1New.priority = priority;
                                            break;
                                        case "addressforservice":
                                            // The address for service is a single applicant-shaped
                                            // object read from direct children. It is not a list.
                                            // displayOwnCountry is not read here and keeps its
                                            // default.
                                            tempAppl = new ApplicantObject();
                                            // Unlike applicants, the fields here are direct
                                            // children with no wrapping applicant element. A
                                            // nested element under addressforservice matches no
                                            // case and is ignored.
                                            foreach (XmlNode nod1n1_1 in nod1n1.ChildNodes)
                                            {
                                                switch (nod1n1_1.Name.ToLower())
                                                {
                                                    case "name":
                                                        tempAppl.name = nod1n1_1.InnerText;
                                                        break;
                                                    case "address":
                                                        tempAppl.address = nod1n1_1.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        tempAppl.countryCode = nod1n1_1.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        tempAppl.zipCode = nod1n1_1.InnerText;
                                                        break;
                                                    case "town":
                                                        tempAppl.town = nod1n1_1.InnerText;
                                                        break;
                                                    case "phone":
                                                        tempAppl.phone = nod1n1_1.InnerText;
                                                        break;
                                                    case "fax":
                                                        tempAppl.fax = nod1n1_1.InnerText;
                                                        break;
                                                    case "email":
                                                        tempAppl.email = nod1n1_1.InnerText;
                                                        break;
                                                }
                                            }
                                            // Only the last addressforservice element in a design
                                            // is kept, because each one overwrites this field with
                                            // a new object.
                                            d1New.addressForService = tempAppl;
                                            break;
                                        case "d2registerlodged":
                                            // The exact text "true" or "1" is required for each of
                                            // the lodged flags. Any other text, including an empty
                                            // element, gives false.
                                            if (nod1n1.InnerText == "true" || nod1n1.InnerText == "1")
                                            {
                                                d1New.d2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                d1New.d2RegisterLodged = false;
                                            }
                                            break;
                                        // Each lodged flag is assigned only when its element is
                                        // present. If the element is absent, the record's field is
                                        // never touched and keeps the value D1NewDesignObject
                                        // gives it.
                                        case "d3declarationlodged":
                                            if (nod1n1.InnerText == "true" || nod1n1.InnerText == "1")
                                            {
                                                d1New.d3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                d1New.d3DeclarationLodged = false;
                                            }
                                            break;
                                        case "d4requesttoregistrarlodged":
                                            if (nod1n1.InnerText == "true" || nod1n1.InnerText == "1")
                                            {
                                                d1New.d4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                d1New.d4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "d6definitivelodged":
                                            if (nod1n1.InnerText == "true" || nod1n1.InnerText == "1")
                                            {
                                                d1New.d6DefinitiveLodged = true;
                                            }
                                            else
                                            {
                                                d1New.d6DefinitiveLodged = false;
                                            }
                                            break;
                                        case "d8publicationlodged":
                                            if (nod1n1.InnerText == "true" || nod1n1.InnerText == "1")
                                            {
                                                d1New.d8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                d1New.d8PublicationLodged = false;
                                            }
                                            break;
                                        // The representation pages and sheet count are kept as
                                        // text. Neither is parsed as a number, so a non-numeric
                                        // value does not stop the batch.
                                        case "representationpages":
                                            d1New.representationPages = nod1n1.InnerText;
                                            break;
                                        case "numberofsheets":
                                            d1New.numberOfSheets = nod1n1.InnerText;
                                            break;
                                        // The element name is matched with this spelling, so the
                                        // input file must use the same spelling for attachments to
                                        // be read.
                                        case "recordattachements":
                                            // The attachment object is renewed here and after each
                                            // Add. Any number of attachments can be gathered for
                                            // one design.
                                            recAttachment = new RecordAttachmentsObject();
                                            foreach (XmlNode nod1n1_1 in nod1n1.ChildNodes)
                                            {
                                                switch (nod1n1_1.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        // Only children named recordattachment have their
                                                        // fields read. The file field is stored as its raw
                                                        // text and is not decoded here.
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttachment.fileDescription = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttachment.fileExtension = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttachment.fileType = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recAttachment.fileField = nod1n1_1n1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Every child of the attachments element adds an
                                                // entry, including non-matching ones.
                                                recAttachmentsArray.Add(recAttachment);
                                                recAttachment = new RecordAttachmentsObject();
                                            }
                                            // The shared attachment list is copied and cleared
                                            // here. The same list is reused for D4 transaction
                                            // attachments and D6 attachments.
                                            recAttachments = new RecordAttachmentsObject[recAttachmentsArray.Count];
                                            recAttachmentsArray.CopyTo(recAttachments);
                                            recAttachmentsArray.Clear();
                                            // An empty attachments element gives a zero-length
                                            // array. Because the shared list was cleared straight
                                            // after the copy, nested transaction or D6 attachments
                                            // read later start from an empty list.
                                            d1New.recAttachments = recAttachments;
                                            break;
                                        case "d2register":
                                            // A D2 element with neither applicantssubstituted nor
                                            // assignees children still yields a D2 object. It is
                                            // attached to the record with both of those arrays
                                            // unassigned.
                                            d2Register = new D2RegisterObject();
                                            foreach (XmlNode nod1n1_1 in nod1n1.ChildNodes)
                                            {
                                                // The switch matches only applicantssubstituted and
                                                // assignees. Any other child of d2register is
                                                // ignored and adds nothing to either list.
                                                switch (nod1n1_1.Name.ToLower())
                                                {
                                                    // Substituted applicants and assignees both go
                                                    // through applicantsArray1. The list is cleared
                                                    // after each copy, so the two arrays never mix.
                                                    case "applicantssubstituted":
                                                        // This section uses the same shared applicant list
                                                        // and working object as the design applicants. That
                                                        // is safe only because the design list was cleared
                                                        // after its copy, so this list starts empty.
                                                        tempAppl = new ApplicantObject();
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    // The fields of a substituted applicant are read
                                                                    // from the children of each applicant element.
                                                                    // displayOwnCountry is not read here, so it keeps
                                                                    // its default.
                                                                    foreach (XmlNode nod1n1_1n1n1 in nod1n1_1n1.ChildNodes)
                                                                    {
                                                                        switch (nod1n1_1n1n1.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                tempAppl.name = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                tempAppl.address = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                tempAppl.countryCode = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                tempAppl.zipCode = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                tempAppl.town = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                tempAppl.phone = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                tempAppl.fax = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                tempAppl.email = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;

                                                            }
                                                            // Each child of applicantssubstituted adds an entry,
                                                            // even one that is not an applicant element.
                                                            applicantsArray1.Add(tempAppl);
                                                            tempAppl = new ApplicantObject();
                                                        }
                                                        // The same array variable is reused for assignees
                                                        // below. Each assignment stores a new array, so
                                                        // d2Register keeps two separate arrays.
                                                        applicantSubstituted1 = new ApplicantObject[applicantsArray1.Count];
                                                        applicantsArray1.CopyTo(applicantSubstituted1);
                                                        applicantsArray1.Clear();
                                                        // A second applicantssubstituted element in the same
                                                        // D2 section would replace this array rather than
                                                        // add to it.
                                                        d2Register.applicantSubstituted = applicantSubstituted1;
                                                        break;
                                                    // Assignees use the same field names as substituted
                                                    // applicants. Their entries are wrapped in assignee
                                                    // elements instead of applicant elements, and
                                                    // displayOwnCountry is not read for them either.
                                                    case "assignees":
                                                        tempAppl = new ApplicantObject();
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                // Only children named assignee are read. Any other
                                                                // child of assignees becomes an empty entry through
                                                                // the Add below.
                                                                case "assignee":
                                                                    foreach (XmlNode nod1n1_1n1n1 in nod1n1_1n1.ChildNodes)
                                                                    {
                                                                        switch (nod1n1_1n1n1.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                tempAppl.name = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                tempAppl.address = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                tempAppl.countryCode = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                tempAppl.zipCode = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                tempAppl.town = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                tempAppl.phone = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                tempAppl.fax = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                tempAppl.email = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;

                                                            }
                                                            // Each child of assignees adds an entry, even one
                                                            // that is not an assignee element.
                                                            applicantsArray1.Add(tempAppl);
                                                            tempAppl = new ApplicantObject();
                                                        }
                                                        applicantSubstituted1 = new ApplicantObject[applicantsArray1.Count];
                                                        applicantsArray1.CopyTo(applicantSubstituted1);
                                                        applicantsArray1.Clear();
                                                        // The assignee array is stored separately from the
                                                        // substituted applicants, even though both pass
                                                        // through the same local variable.
                                                        d2Register.assignees = applicantSubstituted1;
                                                        break;
                                                }
                                            }
                                            // The D2 object is attached only after all its
                                            // children have been read. A second d2register element
                                            // in the same design replaces it.
                                            d1New.d2Register = d2Register;
                                            break;
                                        case "d4requesttoregistrar":
                                            // Only a requests child is recognised inside the D4
                                            // section. A D4 element without one is attached with
                                            // no transaction array assigned.
                                            d4RequestRegistrar = new D4RequestToRegistrarObject();
                                            foreach (XmlNode nod1n1_1 in nod1n1.ChildNodes)
                                            {
                                                switch (nod1n1_1.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // Each child of requests becomes one transaction
                                                        // entry. A child that is not details_of_transaction
                                                        // gives an empty transaction.
                                                        transactionDetails = new TransactionDetailsObject();
                                                        // Each child of requests is visited once. Its fields
                                                        // are read only when it is named
                                                        // details_of_transaction, and every child ends in
                                                        // one transaction entry.
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode nod1n1_1n1n1 in nod1n1_1n1.ChildNodes)
                                                                    {
                                                                        switch (nod1n1_1n1n1.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                // The section, regulation, transaction code and
                                                                                // description are all stored as raw text. The
                                                                                // transaction code is not checked against any list
                                                                                // here.
                                                                                transactionDetails.section = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transactionDetails.regulation = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transactionDetails.transactionCode = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                transactionDetails.transDescription = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // Unlike the other flags, this one is trimmed and
                                                                                // lower-cased, so "True" and " 1 " also count as
                                                                                // true.
                                                                                if (nod1n1_1n1n1.InnerText.ToLower().Trim() == "true" || nod1n1_1n1n1.InnerText.Trim() == "1")
                                                                                {
                                                                                    transactionDetails.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transactionDetails.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                // The display description and the effective date are
                                                                                // stored as raw text, whatever the value of
                                                                                // useOwnDescription.
                                                                                transactionDetails.descriptionForDisplay = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                transactionDetails.effectiveDate = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The raw fee text, including any surrounding
                                                                                // spaces, is stored on the transaction first. Only
                                                                                // the trimmed copy is parsed for the sum, so the
                                                                                // stored text and the parsed value can differ in
                                                                                // their spacing.
                                                                                transactionDetails.estimatedFee = nod1n1_1n1n1.InnerText;
                                                                                // A blank fee is skipped. Any other text must parse
                                                                                // as a number in the invariant culture, or the whole
                                                                                // batch stops in the catch.
                                                                                if (transactionDetails.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // For example, fees "10.00" and "5.5" on two
                                                                                    // transactions make tempBatchCost 15.5 for this
                                                                                    // record.
                                                                                    tempBatchCost += double.Parse(transactionDetails.estimatedFee.Trim(),
                                                                                        System.Globalization.CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            case "recordattachements":
                                                                                // Attachments nested in a transaction use the same
                                                                                // shared list as record attachments. It is cleared
                                                                                // after the copy so the outer record attachments are
                                                                                // not affected.
                                                                                recAttachment = new RecordAttachmentsObject();
                                                                                // Each child of the nested attachments element is
                                                                                // visited, and only recordattachment children have
                                                                                // their fields read. The other children still add an
                                                                                // empty entry.
                                                                                foreach (XmlNode nod1n1_1n1n1n1 in nod1n1_1n1n1.ChildNodes)
                                                                                {
                                                                                    switch (nod1n1_1n1n1n1.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode nod1n1_1n1n1n1n1 in nod1n1_1n1n1n1.ChildNodes)
                                                                                            {
                                                                                                switch (nod1n1_1n1n1n1n1.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recAttachment.fileDescription = nod1n1_1n1n1n1n1.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recAttachment.fileExtension = nod1n1_1n1n1n1n1.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recAttachment.fileType = nod1n1_1n1n1n1n1.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recAttachment.fileField = nod1n1_1n1n1n1n1.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // This Add and the renewal after it follow the same
                                                                                    // pattern as the design-level attachments. Each
                                                                                    // transaction's attachment list holds only its own
                                                                                    // entries.
                                                                                    recAttachmentsArray.Add(recAttachment);
                                                                                    recAttachment = new RecordAttachmentsObject();
                                                                                }
                                                                                recAttachments = new RecordAttachmentsObject[recAttachmentsArray.Count];
                                                                                recAttachmentsArray.CopyTo(recAttachments);
                                                                                recAttachmentsArray.Clear();
                                                                                // An empty nested attachments element gives a
                                                                                // zero-length array. Transactions without one never
                                                                                // have this field assigned.
                                                                                transactionDetails.recAttachments = recAttachments;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Every transaction is added after its inner loop,
                                                            // and a fresh object is started for the next one.
                                                            transactionArray.Add(transactionDetails);
                                                            transactionDetails = new TransactionDetailsObject();
                                                        }
                                                        // Transactions are copied in document order and the
                                                        // list is cleared for the next D4 element.
                                                        transactions = new TransactionDetailsObject[transactionArray.Count];
                                                        transactionArray.CopyTo(transactions);
                                                        transactionArray.Clear();
                                                        // The transaction array is stored on the D4 object
                                                        // in document order. A second requests element in
                                                        // the same D4 section would replace it.
                                                        d4RequestRegistrar.transactionDetails = transactions;
                                                        break;
                                                }
                                            }
                                            // The D4 object is attached once all its children have
                                            // been read. The fee total gathered while reading it
                                            // stays in tempBatchCost and is not attached to the
                                            // record.
                                            d1New.d4RequestToRegistrar = d4RequestRegistrar;
                                            break;
                                        case "d6definitivestatement":
                                            // Definitive and explanatory statements, drawings and
                                            // attachments are recognised here. Any other child of
                                            // the D6 element is ignored.
                                            d6Statement = new D6StatementObject();
                                            foreach (XmlNode nod1n1_1 in nod1n1.ChildNodes)
                                            {
                                                switch (nod1n1_1.Name.ToLower())
                                                {
                                                    case "definitivestatement":
                                                        // Both statements are stored as InnerText. Any
                                                        // markup nested inside them is flattened to its text
                                                        // content.
                                                        d6Statement.definitiveStatement = nod1n1_1.InnerText;
                                                        break;
                                                    case "explanatorystatement":
                                                        d6Statement.explanatoryStatement = nod1n1_1.InnerText;
                                                        break;
                                                    case "drawings":
                                                        // The drawing object is renewed here and after every
                                                        // child. A drawing that fails the completeness check
                                                        // below is simply replaced, not reused.
                                                        drawingDesign = new DrawingObject();
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "drawing":
                                                                    // Only drawing children have their extension, data
                                                                    // and view description read. Other children leave
                                                                    // the working object empty, so they fail the
                                                                    // completeness check and are not added.
                                                                    foreach (XmlNode nod1n1_1n1n1 in nod1n1_1n1.ChildNodes)
                                                                    {
                                                                        switch (nod1n1_1n1n1.Name.ToLower())
                                                                        {
                                                                            case "drawingfileextension":
                                                                                // The extension text is kept exactly as written. The
                                                                                // completeness check below only requires that it is
                                                                                // not the empty string.
                                                                                drawingDesign.extenstion = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "drawingfield":
                                                                                // The drawing text is turned into image data by
                                                                                // Base64ToImage. The drawing is kept only when this
                                                                                // yields a non-null image.
                                                                                drawingDesign.imageData = cm.Base64ToImage(nod1n1_1n1n1.InnerText);
                                                                                break;
                                                                            case "drawingviewdescription":
                                                                                // The view description is optional and plays no part
                                                                                // in the completeness check, so a drawing with none
                                                                                // is still kept.
                                                                                drawingDesign.drawingViewDescription = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // A drawing is kept only when it has a non-empty
                                                            // extension and image data. Incomplete drawings are
                                                            // silently dropped from the list rather than failing
                                                            // the batch.
                                                            if (drawingDesign.extenstion != "" && drawingDesign.imageData != null)
                                                            {
                                                                drawingArray.Add(drawingDesign);
                                                            }
                                                            // A new object is started after every child, whether
                                                            // or not the previous one was kept.
                                                            drawingDesign = new DrawingObject();
                                                        }
                                                        // Drawings are copied in document order and the list
                                                        // is cleared for the next statement.
                                                        drawings = new DrawingObject[drawingArray.Count];
                                                        drawingArray.CopyTo(drawings);
                                                        drawingArray.Clear();
                                                        // When a drawings element contains no complete
                                                        // drawing, the result is a zero-length array, not
                                                        // null.
                                                        d6Statement.drawings = drawings;
                                                        break;
                                                    // D6 attachments reuse the shared attachment list.
                                                    // Since that list is cleared after every copy, these
                                                    // entries never mix with the design's or a
                                                    // transaction's attachments.
                                                    case "recordattachements":
                                                        recAttachment = new RecordAttachmentsObject();
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "recordattachment":
                                                                    // Attachment fields are read from each
                                                                    // recordattachment child, with the same names as at
                                                                    // design level.
                                                                    foreach (XmlNode nod1n1_1n1n1 in nod1n1_1n1.ChildNodes)
                                                                    {
                                                                        switch (nod1n1_1n1n1.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                recAttachment.fileDescription = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                recAttachment.fileExtension = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                recAttachment.fileType = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                recAttachment.fileField = nod1n1_1n1n1.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Every child of the D6 attachments element adds an
                                                            // entry, as elsewhere.
                                                            recAttachmentsArray.Add(recAttachment);
                                                            recAttachment = new RecordAttachmentsObject();
                                                        }
                                                        recAttachments = new RecordAttachmentsObject[recAttachmentsArray.Count];
                                                        recAttachmentsArray.CopyTo(recAttachments);
                                                        recAttachmentsArray.Clear();
                                                        // A zero-length array results when the D6
                                                        // attachments element has no children. A second such
                                                        // element replaces this array.
                                                        d6Statement.recAttachments = recAttachments;
                                                        break;
                                                }
                                            }
                                            // The D6 object is attached once its children are
                                            // read. A second d6definitivestatement element in the
                                            // same design replaces it.
                                            d1New.d6DefinitiveStatement = d6Statement;
                                            break;
                                        case "d8publication":
                                            // Each D8 child is handled on its own. A flag element
                                            // that is absent leaves its field unassigned, and an
                                            // incomplete image leaves its field unset.
                                            d8Publication = new D8PublicationObject();
                                            foreach (XmlNode nod1n1_1 in nod1n1.ChildNodes)
                                            {
                                                switch (nod1n1_1.Name.ToLower())
                                                {
                                                    case "abstract":
                                                        // The abstract is stored as InnerText, so any nested
                                                        // markup is reduced to plain text.
                                                        d8Publication.designAbstract = nod1n1_1.InnerText;
                                                        break;
                                                    // The displaydrawing element sets displayDevice. It
                                                    // uses the same exact-text rule as the lodged flags:
                                                    // only "true" or "1" gives true.
                                                    case "displaydrawing":
                                                        if (nod1n1_1.InnerText == "true" || nod1n1_1.InnerText == "1")
                                                        {
                                                            d8Publication.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            d8Publication.displayDevice = false;
                                                        }
                                                        break;
                                                    // The D8 drawing is a single object read from the
                                                    // direct children of drawing. It is not a list, so
                                                    // only one publication drawing is kept.
                                                    case "drawing":
                                                        drawingDesign = new DrawingObject();
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    drawingDesign.extenstion = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // As with D6 drawings, the image data comes from
                                                                    // Base64ToImage. The drawing is kept only if this
                                                                    // gives a non-null result and the extension is not
                                                                    // empty.
                                                                    drawingDesign.imageData = cm.Base64ToImage(nod1n1_1n1.InnerText);
                                                                    break;
                                                                case "drawingviewdescription":
                                                                    drawingDesign.drawingViewDescription = nod1n1_1n1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        // The publication drawing is set only when both
                                                        // extension and image are present. Otherwise
                                                        // d8Publication.drawing keeps the value it had when
                                                        // the object was created.
                                                        if (drawingDesign.extenstion != "" && drawingDesign.imageData != null)
                                                        {
                                                            d8Publication.drawing = drawingDesign;
                                                        }
                                                        break;
                                                    // The displayabstractimage element sets
                                                    // displayAbstractDevice, again accepting only the
                                                    // exact text "true" or "1".
                                                    case "displayabstractimage":
                                                        if (nod1n1_1.InnerText == "true" || nod1n1_1.InnerText == "1")
                                                        {
                                                            d8Publication.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            d8Publication.displayAbstractDevice = false;
                                                        }
                                                        break;
                                                    case "abstractimage":
                                                        // The abstract image uses its own element names for
                                                        // extension and data. No view description is read
                                                        // for it.
                                                        drawingDesign = new DrawingObject();
                                                        foreach (XmlNode nod1n1_1n1 in nod1n1_1.ChildNodes)
                                                        {
                                                            switch (nod1n1_1n1.Name.ToLower())
                                                            {
                                                                case "abstractfileextension":
                                                                    drawingDesign.extenstion = nod1n1_1n1.InnerText;
                                                                    break;
                                                                case "abstractfield":
                                                                    drawingDesign.imageData = cm.Base64ToImage(nod1n1_1n1.InnerText);
                                                                    break;
                                                                // This default branch has no effect. Unknown
                                                                // children of abstractimage are ignored, the same as
                                                                // the unmatched names elsewhere.
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        // Like the drawing, the abstract image is set only
                                                        // when both parts are present.
                                                        if (drawingDesign.extenstion != "" && drawingDesign.imageData != null)
                                                        {
                                                            d8Publication.abstractDrawing = drawingDesign;
                                                        }
                                                        break;
                                                }
                                            }
                                            // The D8 object is attached after all its children are
                                            // read, so a second d8publication element replaces it.
                                            d1New.d8Publication = d8Publication;
                                            break;
                                    }
                                }
                                // Both objects were created with new above, so this test passes
                                // for every design element reached.
                                if (batchObj != null && d1New != null)
                                {
                                    // The index is passed before it is incremented, so the first
                                    // record written receives 0.
                                    CreateDS1XMLFile(ret2, batchObj.batchNumber, d1New, batchObj, validBatchNo);
                                    // The index and the cost are advanced only after
                                    // CreateDS1XMLFile returns. If that call throws, neither
                                    // changes and the catch ends the whole split, so later records
                                    // are not written.
                                    validBatchNo += 1;
                                    // The cost is added only for records that were written, so the
                                    // stored total matches the written files.
                                    costToStore = costToStore + tempBatchCost2;
                                }
                            }
                        }
                    }
                }
                // This runs once, after every record has been written. Because d1New starts as a
                // new object, it also runs for a file with no design records, storing a cost of 0.
                if (batchObj != null && d1New != null)
                {
                    // Only the file name is passed, not the full path. The record count stored is
                    // the one read from the batch details, not the number of files written. The
                    // cost is converted with the invariant culture, so 37.5 is written as "37.5"
                    // under any regional settings.
                    UpdateXMLBatchCostCount(System.IO.Path.GetFileName(infile), batchObj.batchNumber, costToStore.ToString(System.Globalization.CultureInfo.InvariantCulture), batchObj.recordCount);
                }
            }
            catch (Exception e)
            {
                // The local log is written first, so the failure is recorded even if the remote
                // call below cannot be made.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + e.Message);
                // The message is returned to the caller as the failure result.
                ret = e.Message;

                // The remote logging runs only after ret has been set. Whatever happens inside
                // this nested try, the method still returns the original exception message.
                try
                {
                    // The client is created inside the nested try. An error while building it, as
                    // well as an error from the call, is absorbed and cannot replace the message
                    // already held in ret.
                    ApplicationServicesSoapClient srv = new ApplicationServicesSoapClient();
                    // TLS 1.2 is selected before the service call. This is a process-wide setting
                    // and applies to every later connection, not just this one.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote log receives the exception type, message and stack trace together
                    // with the client version. Any failure here is swallowed so that the caller
                    // still gets the original error message.
                    srv.AddErrorLog(TorteVik.Classes.GlobalVariables.userAccount,
                      TorteVik.Classes.GlobalVariables.userAccountPWD,
                      "",
                      "Error catched in the specific method." + e.GetType() + " - " + e.Message + " - " + e.StackTrace,
                      "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                      GetCurrentMethod(),
                      GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }

            }
            finally
            {
                // The reader is closed whether the split succeeded or failed, which releases the
                // input file.
                objReader.Close();
            }
            // The return value is an empty string on success and the exception message on failure.
            return ret;
        }
        #endregion
    }
}

/*
 * Reads one XML batch file from disk and turns it into a D1NewDesignObjectArray. The batchdetails
 * element becomes a BatchObject, and each d1newdesign element becomes a D1NewDesignObject filled
 * with nested applicant, priority, attachment, register, request, statement and publication
 * objects. The method walks the DOM from the top down with nested foreach and switch blocks on
 * lower-cased element names, so unrecognised elements are skipped without notice. Repeated
 * children are gathered in ArrayLists that several sections share, and each list is cleared after
 * it is copied into a typed array. Any exception is logged locally and then remotely, and the
 * method returns null; it also returns null when the root element is not d1newdesign_batch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.ServiceModel;
using System.Net;
using System.Xml;
using System.Globalization;
using System.Web.UI;
using Control = System.Windows.Forms.Control;

namespace TorteVik.Classes
{
   public partial class ValidateXML
  {
        /// <summary>
        /// Returns the parsed batch for the file at infile, or null in two cases. The first is when
        /// the document's root element is not named d1newdesign_batch (compared after lower-casing,
        /// so any letter case matches). The second is when any exception occurs while loading or
        /// walking the file. A successful result always carries the record array, which is empty
        /// when the batch has no d1newdesign children. Its batchObj is assigned only if a
        /// batchdetails element is present.
        /// </summary>
        private D1NewDesignObjectArray GetDS1ObjectArray(string infile)
        {
            // Stays null unless the matching root element is reached and fully walked; every other
            // way out of the method returns it as null.
            D1NewDesignObjectArray returnArray = null;
            // The container that is filled and handed back on success. It becomes the return value
            // only at the end of the root element's processing, so a half-filled master is never
            // returned after an exception.
            D1NewDesignObjectArray masterArray = new D1NewDesignObjectArray();
            // Working record for the d1newdesign element currently being read. It is replaced with
            // a fresh instance after each record is stored, so every list entry is a separate
            // object rather than one object shared by all records.
            D1NewDesignObject D1 = new D1NewDesignObject();
            // These working objects are reassigned to fresh instances at the start of each section
            // that fills them. The instances created here only matter as starting points before
            // the first such section.
            DrawingObject dObj = new DrawingObject();
            AssociationsObject assoObj = new AssociationsObject();
            ApplicantObject appObj = new ApplicantObject();
            ApplicantObject appObj1 = new ApplicantObject();
            PriorityObject priObj = new PriorityObject();
            RecordAttachmentsObject recAttach = new RecordAttachmentsObject();
            D2RegisterObject d2Obj = new D2RegisterObject();
            D8PublicationObject d8Obj = new D8PublicationObject();
            D4RequestToRegistrarObject d4Obj = new D4RequestToRegistrarObject();
            D6StatementObject d6Obj = new D6StatementObject();
            TransactionDetailsObject tObj = new TransactionDetailsObject();

            string batchFileName = System.IO.Path.GetFileNameWithoutExtension(infile);
            BatchObject batchObj = new BatchObject();
            // Typed arrays are built from the ArrayLists below by sizing a new array to Count and
            // calling CopyTo. Each array is created fresh per section, so no two sections or
            // records share an array instance.
            TransactionDetailsObject[] tObjArray;
            DrawingObject[] DrawingArray;
            D1NewDesignObject[] BackupArray;
            ApplicantObject[] ApplicantArray;
            PriorityObject[] PriorityArray;
            RecordAttachmentsObject[] recAttachArray;
            // Accumulators for repeated child elements. applicantArrayList serves applicants,
            // substituted applicants and assignees, and recAttachtemsArrayList serves attachments
            // at record, request and statement level. That sharing is why every use of these lists
            // ends with Clear.
            ArrayList d1ArrayList = new ArrayList();
            ArrayList applicantArrayList = new ArrayList();
            ArrayList priorityArrayList = new ArrayList();
            ArrayList recAttachtemsArrayList = new ArrayList();
            ArrayList trasactionDetailsArrayList = new ArrayList();
            ArrayList drawingArrayList = new ArrayList();

            XmlDocument doc = new XmlDocument();
            // Declared outside the try so the finally block can close the reader even when opening
            // or loading throws.
            XmlTextReader textReader = null;
            try
            {
                // Creating the reader and reading through it both sit inside the try. A missing,
                // unreadable or malformed file is therefore logged through the catch and yields
                // null instead of an exception reaching the caller.
                textReader = new XmlTextReader(infile);
                // With whitespace nodes dropped, the child loops below never see indentation text.
                // Those loops add one entry per child node, so whitespace nodes would otherwise
                // turn up as extra empty applicants, priorities or attachments.
                textReader.WhitespaceHandling = WhitespaceHandling.None;
                // With a null resolver, external resources referenced by the document, such as an
                // external DTD or external entities, are not fetched while the document loads.
                textReader.XmlResolver = null;
                // Load reads the whole file into the in-memory DOM, so everything after this line
                // works on doc alone. XML that is not well-formed throws here and ends in the
                // catch.
                doc.Load(textReader);

                // batchObj is a single instance for the whole file. If batchdetails appeared more
                // than once, the later element would overwrite fields on this same object rather
                // than create a second header.
                batchObj = new BatchObject();
                // The document's child nodes can include the XML declaration, comments and
                // processing instructions as well as the root element. Well-formed XML has exactly
                // one root element, so the name test below matches at most once.
                XmlNodeList xnDSm = doc.ChildNodes;
                foreach (XmlNode xnDS in xnDSm)
                {
                    // Names are compared after ToLower, so D1NewDesign_Batch and d1newdesign_batch
                    // both match. Any other root name leaves returnArray null, and no error is
                    // logged for that case.
                    if (xnDS.Name.ToLower() == "d1newdesign_batch")
                    {
                        // The root's children are either the batch header or individual design
                        // records. Any other child element falls through both branches and is
                        // ignored.
                        XmlNodeList nodeList = xnDS.ChildNodes;

                        foreach (XmlNode xnDSObject in nodeList)
                        {
                            // Header fields are copied as raw InnerText, untrimmed and
                            // unconverted. This method does not compare recordCount with the
                            // number of d1newdesign records it actually reads.
                            if (xnDSObject.Name.ToLower() == "batchdetails")
                            {
                                // A foreach over an XmlNode enumerates that node's child nodes,
                                // the same as iterating its ChildNodes collection.
                                foreach (XmlNode chNode in xnDSObject)
                                {
                                    switch (chNode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchObj.batchNumber = chNode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = chNode.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = chNode.InnerText;
                                            break;
                                        case "recordcount":
                                            batchObj.recordCount = chNode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only cost becomes the text
                                            // "0"; any other text is stored exactly as read,
                                            // surrounding spaces included. For example, "   "
                                            // becomes "0", while " 15 " stays " 15 " because Trim
                                            // is used only for the test.
                                            if (chNode.InnerText.Trim() != "")
                                            {
                                                batchObj.estimatedBatchCost =
                                                    chNode.InnerText;
                                            }
                                            else
                                            {
                                                batchObj.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            batchObj.paymentMethod = chNode.InnerText;
                                            break;
                                        // creationDate is kept as text with no date parsing, so a
                                        // badly formatted date raises no error at this point.
                                        case "creationdate":
                                            batchObj.creationDate = chNode.InnerText;
                                            break;
                                    }
                                }
                                // Because this assignment sits inside the batchdetails branch,
                                // masterArray.batchObj is set only when such an element exists in
                                // the file.
                                masterArray.batchObj = batchObj;
                            }
                            else if (xnDSObject.Name.ToLower() == "d1newdesign")
                            {
                                // Reset to zero for each design record; non-blank estimated fees
                                // from that record's d4 requests are added into it further down.
                                double batchCost = 0;
                                // Every child of a record is dispatched by its lower-cased name. A
                                // child that appears twice overwrites what the first one set, and
                                // unrecognised names are skipped.
                                foreach (XmlNode chNode in xnDSObject)
                                {
                                    switch (chNode.Name.ToLower())
                                    {
                                        // Scalar record fields take the element's InnerText. If
                                        // the element has nested elements, their text is
                                        // concatenated into the value.
                                        case "uniquereference":
                                            D1.uniqueReference = chNode.InnerText;
                                            break;
                                        case "applicants":
                                            // appObj is renewed before the loop and again after
                                            // each child is stored, so no applicant carries fields
                                            // over from the previous one or from another section
                                            // that used appObj.
                                            appObj = new ApplicantObject();
                                            // One ApplicantObject is appended for every child node
                                            // of applicants, not only for applicant elements. A
                                            // child with a different name, or an XML comment node,
                                            // contributes an object whose fields were never set
                                            // here.
                                            foreach (XmlNode chNodeM in chNode.ChildNodes)
                                            {
                                                switch (chNodeM.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // Within an applicant, only the listed sub-elements
                                                        // are read. For example,
                                                        // <name>A</name><town>B</town> gives name "A" and
                                                        // town "B", and the other fields keep whatever the
                                                        // new object started with.
                                                        foreach (XmlNode chNodeM1 in chNodeM.ChildNodes)
                                                        {
                                                            switch (chNodeM1.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    appObj.name = chNodeM1.InnerText;
                                                                    break;
                                                                case "address":
                                                                    appObj.address = chNodeM1.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    appObj.countryCode = chNodeM1.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    appObj.zipCode = chNodeM1.InnerText;
                                                                    break;
                                                                case "town":
                                                                    appObj.town = chNodeM1.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    appObj.phone = chNodeM1.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    appObj.fax = chNodeM1.InnerText;
                                                                    break;
                                                                case "email":
                                                                    appObj.email = chNodeM1.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Boolean text is matched exactly and
                                                                    // case-sensitively. Only "true" and "1" give true,
                                                                    // so "True", " true", "yes" or an empty element all
                                                                    // give false.
                                                                    if (chNodeM1.InnerText == "true" || chNodeM1.InnerText == "1")
                                                                    {
                                                                        appObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        appObj.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Appending sits after the switch, so it runs for
                                                // every child node. Renewing appObj straight after
                                                // keeps the stored object from being changed by the
                                                // next child.
                                                applicantArrayList.Add(appObj);
                                                appObj = new ApplicantObject();
                                            }
                                            // The list is copied into a right-sized typed array
                                            // and then cleared. The same list later collects
                                            // substituted applicants, assignees and the next
                                            // record's applicants, and without Clear those arrays
                                            // would begin with these entries.
                                            ApplicantArray =
                                                new ApplicantObject[applicantArrayList.Count];
                                            applicantArrayList.CopyTo(ApplicantArray);
                                            applicantArrayList.Clear();
                                            // D1.applicant is replaced wholesale each time an
                                            // applicants element is read, so a second applicants
                                            // element in one record would discard the first set.
                                            D1.applicant = ApplicantArray;
                                            break;
                                        case "designtype":
                                            // designType, the classification number, articles and
                                            // releaseDate are all stored as text; no format or
                                            // range checks happen in this method.
                                            D1.designType = chNode.InnerText;
                                            break;
                                        case "internationalclassificationnumber":
                                            D1.internationalClassificationNumber =
                                                chNode.InnerText;
                                            break;
                                        case "articles":
                                            D1.articles = chNode.InnerText;
                                            break;
                                        case "releasedate":
                                            D1.releaseDate = chNode.InnerText;
                                            break;
                                        case "priorities":
                                            // Priorities follow the applicant pattern: one
                                            // PriorityObject per child node of priorities, filled
                                            // from the sub-elements of a priority element. All
                                            // values stay text, with no date or country
                                            // validation.
                                            priObj = new PriorityObject();
                                            foreach (XmlNode chNodeP in chNode.ChildNodes)
                                            {
                                                switch (chNodeP.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode chNodeP1 in chNodeP.ChildNodes)
                                                        {
                                                            switch (chNodeP1.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    priObj.priorityNo = chNodeP1.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priObj.priorityCountry = chNodeP1.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priObj.priorityDate = chNodeP1.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priObj.priorityType = chNodeP1.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priObj.restrictions = chNodeP1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Adding and renewing run for every child of
                                                // priorities, so a child that is not a priority
                                                // element still adds an empty entry.
                                                priorityArrayList.Add(priObj);
                                                priObj = new PriorityObject();
                                            }
                                            // priorityArrayList serves only this section, but it
                                            // is still cleared so the next record does not inherit
                                            // this record's priorities.
                                            PriorityArray =
                                                new PriorityObject[priorityArrayList.Count];
                                            priorityArrayList.CopyTo(PriorityArray);
                                            priorityArrayList.Clear();
                                            D1.priority = PriorityArray;
                                            break;
                                        case "addressforservice":
                                            // The address for service is a single ApplicantObject
                                            // read from the direct children of addressforservice,
                                            // with no wrapper element per entry. Unlike
                                            // applicants, displayowncountry is not read here.
                                            appObj = new ApplicantObject();
                                            foreach (XmlNode xnDSObSer in chNode.ChildNodes)
                                            {
                                                switch (xnDSObSer.Name.ToLower())
                                                {
                                                    case "name":
                                                        appObj.name = xnDSObSer.InnerText;
                                                        break;
                                                    case "address":
                                                        appObj.address = xnDSObSer.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        appObj.countryCode = xnDSObSer.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        appObj.zipCode = xnDSObSer.InnerText;
                                                        break;
                                                    case "town":
                                                        appObj.town = xnDSObSer.InnerText;
                                                        break;
                                                    case "phone":
                                                        appObj.phone = xnDSObSer.InnerText;
                                                        break;
                                                    case "fax":
                                                        appObj.fax = xnDSObSer.InnerText;
                                                        break;
                                                    case "email":
                                                        appObj.email = xnDSObSer.InnerText;
                                                        break;
                                                }
                                            }
                                            // Assigned after the loop even when addressforservice
                                            // has no recognised children, in which case the stored
                                            // object has none of its fields set by this code.
                                            D1.addressForService = appObj;
                                            break;

                                        case "d2registerlodged":
                                            // The five lodged flags all use the same exact "true"
                                            // or "1" test. A flag element that is absent leaves
                                            // the field at its initial value rather than setting
                                            // it to false.
                                            if (chNode.InnerText == "true" || chNode.InnerText == "1")
                                            {
                                                D1.d2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                D1.d2RegisterLodged = false;
                                            }
                                            break;

                                        case "d3declarationlodged":
                                            if (chNode.InnerText == "true" || chNode.InnerText == "1")
                                            {
                                                D1.d3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                D1.d3DeclarationLodged = false;
                                            }
                                            break;

                                        case "d4requesttoregistrarlodged":
                                            if (chNode.InnerText == "true" || chNode.InnerText == "1")
                                            {
                                                D1.d4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                D1.d4RequestToRegistrarLodged = false;
                                            }
                                            break;

                                        case "d6definitivelodged":
                                            if (chNode.InnerText == "true" || chNode.InnerText == "1")
                                            {
                                                D1.d6DefinitiveLodged = true;
                                            }
                                            else
                                            {
                                                D1.d6DefinitiveLodged = false;
                                            }
                                            break;

                                        case "d8publicationlodged":
                                            if (chNode.InnerText == "true" || chNode.InnerText == "1")
                                            {
                                                D1.d8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                D1.d8PublicationLodged = false;
                                            }
                                            break;

                                        case "representationpages":
                                            // Page and sheet counts are kept as text. No numeric
                                            // conversion happens here, so non-numeric content does
                                            // not raise an error at this point.
                                            D1.representationPages = chNode.InnerText;
                                            break;
                                        case "numberofsheets":
                                            D1.numberOfSheets = chNode.InnerText;
                                            break;
                                        case "recordattachements":
                                            // Record-level attachments reuse
                                            // recAttachtemsArrayList. One entry is added per child
                                            // node, and only recordattachment children have
                                            // fileDescription, fileExtension, fileType and
                                            // fileField filled.
                                            recAttach = new RecordAttachmentsObject();
                                            foreach (XmlNode xnDSObRec in chNode.ChildNodes)
                                            {
                                                switch (xnDSObRec.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode xnDSObRec1 in xnDSObRec.ChildNodes)
                                                        {
                                                            switch (xnDSObRec1.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttach.fileDescription = xnDSObRec1.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttach.fileExtension = xnDSObRec1.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttach.fileType = xnDSObRec1.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    // fileField keeps the raw element text with no
                                                                    // conversion, unlike the drawing fields further
                                                                    // down, which are passed through cm.Base64ToImage.
                                                                    recAttach.fileField = xnDSObRec1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                recAttachtemsArrayList.Add(recAttach);
                                                recAttach = new RecordAttachmentsObject();
                                            }
                                            recAttachArray =
                                                new RecordAttachmentsObject[
                                                    recAttachtemsArrayList.Count];
                                            recAttachtemsArrayList.CopyTo(recAttachArray);
                                            // Clearing here matters because the same list later
                                            // gathers attachments nested in d4 requests and in the
                                            // d6 statement of this record and of later records.
                                            recAttachtemsArrayList.Clear();
                                            // D1.recAttachments holds only attachments listed
                                            // directly under the record; attachments inside
                                            // requests or the d6 statement are stored on those
                                            // objects instead.
                                            D1.recAttachments = recAttachArray;
                                            break;

                                        case "d2register":
                                            // A d2register holds two lists, applicantssubstituted
                                            // and assignees, and both are built through
                                            // applicantArrayList. The foreach handles one child of
                                            // d2register at a time, so each list is copied out and
                                            // cleared before the other starts.
                                            d2Obj = new D2RegisterObject();
                                            foreach (XmlNode xnDSObD2 in chNode.ChildNodes)
                                            {
                                                switch (xnDSObD2.Name.ToLower())
                                                {
                                                    case "applicantssubstituted":
                                                        // Substituted applicants read the same eight contact
                                                        // fields as applicants (name, address, countrycode,
                                                        // zipcode, town, phone, fax, email), but
                                                        // displayowncountry is not read here.
                                                        appObj = new ApplicantObject();
                                                        foreach (XmlNode xnDS1ObD2 in xnDSObD2.ChildNodes)
                                                        {
                                                            switch (xnDS1ObD2.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode xnDS2ObD2 in xnDS1ObD2.ChildNodes)
                                                                    {
                                                                        switch (xnDS2ObD2.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                appObj.name = xnDS2ObD2.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                appObj.address = xnDS2ObD2.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                appObj.countryCode = xnDS2ObD2.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                appObj.zipCode = xnDS2ObD2.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                appObj.town = xnDS2ObD2.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                appObj.phone = xnDS2ObD2.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                appObj.fax = xnDS2ObD2.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                appObj.email = xnDS2ObD2.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // As with applicants, each child node of
                                                            // applicantssubstituted adds one entry, whether or
                                                            // not it is named applicant.
                                                            applicantArrayList.Add(appObj);
                                                            appObj = new ApplicantObject();
                                                        }
                                                        // Copying out and clearing before assignees are read
                                                        // means d2Obj.applicantSubstituted and
                                                        // d2Obj.assignees never contain each other's
                                                        // entries.
                                                        ApplicantArray = new ApplicantObject[
                                                            applicantArrayList.Count];
                                                        applicantArrayList.CopyTo(
                                                            ApplicantArray);
                                                        applicantArrayList.Clear();
                                                        d2Obj.applicantSubstituted =
                                                            ApplicantArray;
                                                        break;
                                                    case "assignees":
                                                        // Assignees are read from assignee elements into
                                                        // ApplicantObject instances with the same eight
                                                        // fields. They are stored in d2Obj.assignees, not in
                                                        // D1.applicant.
                                                        appObj = new ApplicantObject();
                                                        foreach (XmlNode xnDS1ObD2p in xnDSObD2.ChildNodes)
                                                        {
                                                            switch (xnDS1ObD2p.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode xnDS2ObD2q in xnDS1ObD2p.ChildNodes)
                                                                    {
                                                                        switch (xnDS2ObD2q.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                appObj.name = xnDS2ObD2q.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                appObj.address = xnDS2ObD2q.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                appObj.countryCode = xnDS2ObD2q.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                appObj.zipCode = xnDS2ObD2q.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                appObj.town = xnDS2ObD2q.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                appObj.phone = xnDS2ObD2q.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                appObj.fax = xnDS2ObD2q.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                appObj.email = xnDS2ObD2q.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Every child node of assignees adds one entry,
                                                            // including children with other names, and appObj is
                                                            // renewed so entries stay distinct.
                                                            applicantArrayList.Add(appObj);
                                                            appObj = new ApplicantObject();
                                                        }
                                                        ApplicantArray = new ApplicantObject[
                                                            applicantArrayList.Count];
                                                        applicantArrayList.CopyTo(
                                                            ApplicantArray);
                                                        applicantArrayList.Clear();
                                                        d2Obj.assignees = ApplicantArray;
                                                        break;
                                                }
                                            }
                                            // d2Obj is attached even when d2register has no
                                            // recognised children, giving a D2RegisterObject whose
                                            // lists this method has not assigned.
                                            D1.d2Register = d2Obj;
                                            break;

                                        case "d4requesttoregistrar":
                                            // Each child of requests becomes one
                                            // TransactionDetailsObject. Its details_of_transaction
                                            // child fills the fields, including the transaction's
                                            // own nested attachments.
                                            d4Obj = new D4RequestToRegistrarObject();
                                            foreach (XmlNode xnDSObD4 in chNode.ChildNodes)
                                            {
                                                switch (xnDSObD4.Name.ToLower())
                                                {
                                                    case "requests":
                                                        tObj = new TransactionDetailsObject();
                                                        foreach (XmlNode xnDS1ObD4 in xnDSObD4.ChildNodes)
                                                        {
                                                            switch (xnDS1ObD4.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode xnDS2ObD4 in xnDS1ObD4.ChildNodes)
                                                                    {
                                                                        switch (xnDS2ObD4.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                // section, regulation, transactionCode and the
                                                                                // descriptions are stored as text. transDescription
                                                                                // comes from the description element, while
                                                                                // descriptionForDisplay comes from its own element.
                                                                                tObj.section = xnDS2ObD4.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                tObj.regulation = xnDS2ObD4.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                tObj.transactionCode = xnDS2ObD4.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                tObj.transDescription =
                                                                                    xnDS2ObD4.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // useOwnDescription follows the same exact "true" or
                                                                                // "1" rule as the other flags, so "True" gives
                                                                                // false.
                                                                                if (xnDS2ObD4.InnerText == "true" ||
                                                                                    xnDS2ObD4.InnerText == "1")
                                                                                {
                                                                                    tObj.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    tObj.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                tObj.descriptionForDisplay =
                                                                                    xnDS2ObD4.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // effectiveDate is kept as text, and no date
                                                                                // conversion happens here.
                                                                                tObj.effectiveDate = xnDS2ObD4.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The fee is stored exactly as read, before the trim
                                                                                // used for the test below, so tObj.estimatedFee
                                                                                // keeps any surrounding spaces.
                                                                                tObj.estimatedFee = xnDS2ObD4.InnerText;
                                                                                if (tObj.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // Non-blank fees are trimmed and parsed with the
                                                                                    // invariant culture, so "12.50" gives 12.5 whatever
                                                                                    // the machine's regional settings. Parsing allows
                                                                                    // group separators, so "12,50" reads as 1250. Text
                                                                                    // such as "12.5 EUR" throws a FormatException, which
                                                                                    // sends the whole file to the catch and a null
                                                                                    // result.
                                                                                    batchCost +=
                                                                                        double.Parse(
                                                                                            tObj.estimatedFee.Trim(),
                                                                                            CultureInfo
                                                                                                .InvariantCulture);
                                                                                }
                                                                                break;
                                                                            case "recordattachements":
                                                                                // Request-level attachments use the shared
                                                                                // attachment list. Record-level attachments have
                                                                                // already been copied out and cleared by then, so
                                                                                // the list starts empty, and these entries go to
                                                                                // tObj.recAttachments for this transaction only.
                                                                                recAttach =
                                                                                    new RecordAttachmentsObject();
                                                                                foreach (XmlNode xnDSObRef in xnDS2ObD4.ChildNodes)
                                                                                {
                                                                                    switch (xnDSObRef.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode xnDSObRef1 in xnDSObRef.ChildNodes)
                                                                                            {
                                                                                                switch (xnDSObRef1.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription"
                                                                                                        :
                                                                                                        recAttach
                                                                                                            .fileDescription
                                                                                                            =
                                                                                                            xnDSObRef1
                                                                                                                .InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recAttach.fileExtension =
                                                                                                            xnDSObRef1.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recAttach.fileType =
                                                                                                            xnDSObRef1.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recAttach.fileField =
                                                                                                            xnDSObRef1.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // One entry per child node of this
                                                                                    // recordattachements element; only recordattachment
                                                                                    // children have their four fields set.
                                                                                    recAttachtemsArrayList.Add(
                                                                                        recAttach);
                                                                                    recAttach =
                                                                                        new RecordAttachmentsObject();
                                                                                }
                                                                                recAttachArray =
                                                                                    new RecordAttachmentsObject[
                                                                                        recAttachtemsArrayList.Count];
                                                                                recAttachtemsArrayList.CopyTo(
                                                                                    recAttachArray);
                                                                                // Cleared so the next transaction, or a later d6
                                                                                // statement, starts from an empty attachment list.
                                                                                recAttachtemsArrayList.Clear();
                                                                                tObj.recAttachments = recAttachArray;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Add and renew run for every child of requests, so
                                                            // even a child with another name contributes an
                                                            // empty TransactionDetailsObject.
                                                            trasactionDetailsArrayList.Add(tObj);
                                                            tObj = new TransactionDetailsObject();
                                                        }
                                                        // The transaction list is cleared after copying so
                                                        // that requests from a later record do not pile into
                                                        // this record's array.
                                                        tObjArray =
                                                            new TransactionDetailsObject[
                                                                trasactionDetailsArrayList.Count];
                                                        trasactionDetailsArrayList.CopyTo(tObjArray);
                                                        trasactionDetailsArrayList.Clear();
                                                        d4Obj.transactionDetails = tObjArray;
                                                        break;
                                                }
                                            }
                                            D1.d4RequestToRegistrar = d4Obj;
                                            break;

                                        case "d6definitivestatement":
                                            // The d6 statement holds two text fields plus lists of
                                            // drawings and attachments; a fresh D6StatementObject
                                            // per element keeps records apart.
                                            d6Obj = new D6StatementObject();
                                            foreach (XmlNode xnDSObD6 in chNode.ChildNodes)
                                            {
                                                switch (xnDSObD6.Name.ToLower())
                                                {
                                                    case "definitivestatement":
                                                        d6Obj.definitiveStatement = xnDSObD6.InnerText;
                                                        break;
                                                    case "explanatorystatement":
                                                        d6Obj.explanatoryStatement = xnDSObD6.InnerText;
                                                        break;
                                                    case "drawings":
                                                        // Drawings reuse dObj, which is renewed after every
                                                        // child node of drawings so a kept drawing is never
                                                        // changed afterwards.
                                                        dObj = new DrawingObject();
                                                        foreach (XmlNode xnDS1ObD6 in xnDSObD6.ChildNodes)
                                                        {
                                                            switch (xnDS1ObD6.Name.ToLower())
                                                            {
                                                                case "drawing":
                                                                    foreach (XmlNode xnDS2ObD6 in xnDS1ObD6.ChildNodes)
                                                                    {
                                                                        switch (xnDS2ObD6.Name.ToLower())
                                                                        {
                                                                            case "drawingfileextension":
                                                                                dObj.extenstion = xnDS2ObD6.InnerText;
                                                                                break;
                                                                            case "drawingfield":
                                                                                // imageData is whatever cm.Base64ToImage returns for
                                                                                // the element text; the check after the inner loop
                                                                                // drops the drawing when that value is null.
                                                                                dObj.imageData = cm.Base64ToImage(xnDS2ObD6.InnerText);
                                                                                break;
                                                                            case "drawingviewdescription":
                                                                                dObj.drawingViewDescription =
                                                                                    xnDS2ObD6.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Unlike the other lists, a drawing is added only
                                                            // when its extension is not the empty string and
                                                            // imageData is not null. For example, an empty
                                                            // <drawingfileextension/> gives extension "" and the
                                                            // drawing is left out.
                                                            if (dObj.extenstion != "" && dObj.imageData != null)
                                                            {
                                                                drawingArrayList.Add(dObj);
                                                            }
                                                            dObj = new DrawingObject();
                                                        }
                                                        // DrawingArray can therefore have fewer entries than
                                                        // drawings has child nodes, and it is empty when no
                                                        // drawing passes the check.
                                                        DrawingArray = new DrawingObject[drawingArrayList.Count];
                                                        drawingArrayList.CopyTo(DrawingArray);
                                                        drawingArrayList.Clear();
                                                        d6Obj.drawings = DrawingArray;
                                                        break;
                                                    case "recordattachements":
                                                        // Statement attachments follow the record-level
                                                        // pattern: one entry per child node, with fields
                                                        // filled only for recordattachment children.
                                                        recAttach = new RecordAttachmentsObject();
                                                        foreach (XmlNode xnDSObRefD6 in xnDSObD6.ChildNodes)
                                                        {
                                                            switch (xnDSObRefD6.Name.ToLower())
                                                            {
                                                                case "recordattachment":
                                                                    foreach (XmlNode xnDSObRef1D6 in xnDSObRefD6.ChildNodes)
                                                                    {
                                                                        switch (xnDSObRef1D6.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                recAttach.fileDescription = xnDSObRef1D6.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                recAttach.fileExtension = xnDSObRef1D6.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                recAttach.fileType = xnDSObRef1D6.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                recAttach.fileField = xnDSObRef1D6.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            recAttachtemsArrayList.Add(recAttach);
                                                            recAttach = new RecordAttachmentsObject();
                                                        }
                                                        recAttachArray =
                                                            new RecordAttachmentsObject[
                                                                recAttachtemsArrayList.Count];
                                                        recAttachtemsArrayList.CopyTo(recAttachArray);
                                                        // Clearing keeps these statement attachments out of
                                                        // the next record's attachment arrays.
                                                        recAttachtemsArrayList.Clear();
                                                        d6Obj.recAttachments = recAttachArray;
                                                        break;
                                                }
                                            }
                                            D1.d6DefinitiveStatement = d6Obj;
                                            break;

                                        case "d8publication":
                                            // Publication data consists of abstract text, two
                                            // display flags and two single images. Each image is
                                            // kept only if it passes the same extension and image
                                            // check used for d6 drawings.
                                            d8Obj = new D8PublicationObject();
                                            foreach (XmlNode xnDSObD8 in chNode.ChildNodes)
                                            {
                                                switch (xnDSObD8.Name.ToLower())
                                                {
                                                    case "abstract":
                                                        d8Obj.designAbstract = xnDSObD8.InnerText;
                                                        break;
                                                    case "displaydrawing":
                                                        // displaydrawing sets displayDevice, and
                                                        // displayabstractimage sets displayAbstractDevice;
                                                        // both use the exact "true" or "1" test.
                                                        if (xnDSObD8.InnerText == "true" ||
                                                            xnDSObD8.InnerText == "1")
                                                        {
                                                            d8Obj.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            d8Obj.displayDevice = false;
                                                        }
                                                        break;
                                                    case "drawing":
                                                        // Here drawing is a single element read directly,
                                                        // not a list. Its sub-element names are the same as
                                                        // in the d6 drawings.
                                                        dObj = new DrawingObject();
                                                        foreach (XmlNode xnDS1ObD8 in xnDSObD8.ChildNodes)
                                                        {
                                                            switch (xnDS1ObD8.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    dObj.extenstion = xnDS1ObD8.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    dObj.imageData = cm.Base64ToImage(xnDS1ObD8.InnerText);
                                                                    break;
                                                                case "drawingviewdescription":
                                                                    dObj.drawingViewDescription =
                                                                        xnDS1ObD8.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        // If the image fails the check, d8Obj.drawing is
                                                        // simply not assigned, and no error is raised or
                                                        // logged.
                                                        if (dObj.extenstion != "" && dObj.imageData != null)
                                                        {
                                                            d8Obj.drawing = dObj;
                                                        }
                                                        break;
                                                    case "displayabstractimage":
                                                        if (xnDSObD8.InnerText == "true" ||
                                                            xnDSObD8.InnerText == "1")
                                                        {
                                                            d8Obj.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            d8Obj.displayAbstractDevice = false;
                                                        }
                                                        break;
                                                    case "abstractimage":

                                                        // The abstract image reads abstractfileextension and
                                                        // abstractfield and has no view description; it goes
                                                        // through the same extension and image check.
                                                        dObj = new DrawingObject();
                                                        foreach (XmlNode xnDS1ObRefD8 in xnDSObD8.ChildNodes)
                                                        {
                                                            switch (xnDS1ObRefD8.Name.ToLower())
                                                            {
                                                                case "abstractfileextension":
                                                                    dObj.extenstion = xnDS1ObRefD8.InnerText;
                                                                    break;
                                                                case "abstractfield":
                                                                    dObj.imageData = cm.Base64ToImage(xnDS1ObRefD8.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        if (dObj.extenstion != "" && dObj.imageData != null)
                                                        {
                                                            d8Obj.abstractDrawing = dObj;
                                                        }
                                                        break;
                                                }
                                            }
                                            // d8Obj is a fresh object per d8publication element,
                                            // so publication data from one record cannot leak into
                                            // the next.
                                            D1.d8Publication = d8Obj;
                                            break;
                                    }
                                }
                                // Each d1newdesign element is stored once all its children are
                                // read. D1 is then replaced so the next record starts empty
                                // instead of changing the stored one.
                                d1ArrayList.Add(D1);
                                D1 = new D1NewDesignObject();
                            }
                        }

                        // After all the root's children are read, the records are copied into a
                        // typed array in document order. With no d1newdesign elements this is an
                        // empty array, not null.
                        BackupArray = new D1NewDesignObject[d1ArrayList.Count];
                        d1ArrayList.CopyTo(BackupArray);
                        d1ArrayList.Clear();
                        masterArray.ds1ArrayObj = BackupArray;
                        // returnArray is set only here, after the full walk of the root element.
                        returnArray=masterArray;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs locally first. The log file path is formed by concatenating two
                // configuration lookups, and the message carries only ex.Message. This call is
                // outside the inner try, so if it throws, that exception leaves the method once
                // the finally block has run.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error",
                   "Error catched in the specific method." + ex.Message);
                // Any partial result is discarded, so callers see null for every failure caught
                // here.
                returnArray = null;
                try
                {
                    // The remote report sends the exception type, message and stack trace together
                    // with the account name and password, a client version string and a service
                    // key from GlobalVariables. A failure of this report is caught and dropped so
                    // the method still returns null.
                    CUBAApplicationWS.ApplicationServicesSoapClient wcfServices = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // ServicePointManager.SecurityProtocol is process-wide, so setting TLS 1.2
                    // here also applies to later HTTPS connections made elsewhere in the process.
                    // It is set before the service call, which is when the connection is made.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    wcfServices.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",  "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace,
                         "CUBA Desktop Client - " + "Version " + cm.AssemblyVersion, GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception e)
                {
                }
                
            }
            finally
            {
                // Closes the reader on every path, including after a load failure. The null check
                // covers the case where the constructor threw before the reader was assigned.
                if (textReader != null)
                {
                    textReader.Close();
                }
            }
            // Returns the master array on success, or null when the root element did not match or
            // when any step above threw.
            return returnArray;
        }

 
     }
 }

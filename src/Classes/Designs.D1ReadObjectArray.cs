/*
 * Reads one design batch XML file into an array of D1NewDesignObject values. The single method
 * loads the whole file into an XmlDocument and walks the root's children in document order with
 * nested foreach loops and lower-cased switch statements. It builds each design along with its
 * applicants, priorities, register, request, statement, publication and attachment parts. A few
 * ArrayList buffers declared at the top are shared by every section of every design, and each is
 * emptied right after it is copied into a typed array. Any exception ends the read, is reported
 * locally and to a web service, and leaves null as the result; the reader is closed in finally on
 * every path.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Xml;

namespace TorteVik.Classes
{
    partial class Designs
    {
        /// <summary>
        /// Reads one batch file and turns each d1newdesign element under the d1newdesign_batch root
        /// into a D1NewDesignObject. The result is in document order. It returns null if the root
        /// element is missing or if anything throws while loading or reading; the error is then
        /// logged locally and sent to the web service. A root with no d1newdesign children gives an
        /// empty array rather than null.
        /// </summary>
        public D1NewDesignObject[] D1ReadObjectArray(string xmlFile)
        {
            // The four columns are added by name only, so each takes the DataColumn default type,
            // string, and accepts null values by default. The view wraps the new table named
            // XmlData directly.
            DataView dataViewData = new DataView(new DataTable("XmlData"));
            dataViewData.Table.Columns.Add("UniqueNo");
            dataViewData.Table.Columns.Add("Title");
            dataViewData.Table.Columns.Add("Class");
            dataViewData.Table.Columns.Add("Status");

            // This starting instance is never filled. Each d1newdesign element creates its own
            // object and a fresh one follows every Add, so a root with no d1newdesign children
            // never puts this first instance into the result.
            D1NewDesignObject dNewDesign = new D1NewDesignObject();
            BatchObject batchObj = new BatchObject();
            // XmlDocument holds the whole file in memory as a node tree, including every base64
            // drawing and attachment field. Memory use therefore grows with the size of the batch
            // before the first design object is built.
            XmlDocument xDoc = new XmlDocument();

            // Declared outside the try so that the finally block can reach it. It stays null if
            // the constructor throws, and the null check before Close depends on that.
            XmlTextReader xmlTextReader = null;
            // Collects finished designs in the order their d1newdesign elements appear. It is
            // copied into arrNewDesignObject only after every child of the root has been read.
            ArrayList arrNewDesignObj = new ArrayList();
            // Assigned in one place only, after the loop over the root's children has finished. A
            // read that throws part-way therefore never hands back a partly built array.
            D1NewDesignObject[] arrNewDesignObject = null;
            // Each of these section objects is replaced by a new instance at the start of the case
            // that fills it, so none of these starting instances reaches a design.
            DrawingObject drawingObj = new DrawingObject();
            ApplicantObject appObject = new ApplicantObject();
            ApplicantObject appObjectChild = new ApplicantObject();
            TransactionDetailsObject transactionDesc = new TransactionDetailsObject();
            PriorityObject priorityObject = new PriorityObject();
            RecordAttachmentsObject recAttachObj = new RecordAttachmentsObject();
            D2RegisterObject D2RegObj = new D2RegisterObject();
            D4RequestToRegistrarObject D4RequestRegOb = new D4RequestToRegistrarObject();
            D6StatementObject D6DefinitiveObj = new D6StatementObject();
            D8PublicationObject d8PublicationObj = new D8PublicationObject();

            // The file name without its extension is worked out here, but it is not used again in
            // this method.
            string fileNameOnly = System.IO.Path.GetFileNameWithoutExtension(xmlFile);

            BatchObject batchObject = new BatchObject();
            // These typed arrays are rebuilt from scratch for each section. Because they are only
            // locals, a section's result lives on only through the object field it is stored in.
            TransactionDetailsObject[] transactionDetailsObject;
            ApplicantObject[] applicants;
            PriorityObject[] priorityObjectArray;
            RecordAttachmentsObject[] recAttachObjArray;
            DrawingObject[] drawingObjectArray;

            // These lists are scratch buffers shared by every design in the file, not by one
            // design. Each section that fills one copies it into a typed array and clears it
            // straight away, so a list is empty whenever a section starts. If a section throws
            // part-way, its entries stay behind, but the exception ends the whole read, so they
            // are never copied anywhere.
            ArrayList arrDrawingObj = new ArrayList();
            ArrayList arrTransactionObj = new ArrayList();
            ArrayList arrApplicantObj = new ArrayList();
            ArrayList arrPriorityObj = new ArrayList();
            ArrayList childAppObj = new ArrayList();
            ArrayList recAttachObj1 = new ArrayList();

            try
            {
                // The path is handed to the reader with no prior existence check. A missing or
                // unreadable file surfaces as an exception inside this try block, and the method
                // then returns null.
                xmlTextReader = new XmlTextReader(xmlFile);
                // Whitespace-only text nodes are never created, so every ChildNodes loop below
                // sees only element and text nodes. A switch on Name then never meets a
                // "#whitespace" node between elements.
                xmlTextReader.WhitespaceHandling = WhitespaceHandling.None; //added to remove any whitespace or spaces in XML file
                // With no resolver, the load does not fetch any DTD or external entity the file
                // refers to. The document is built only from the file's own content.
                xmlTextReader.XmlResolver = null;

                // Load reads the document to its end through the reader. Malformed XML, such as an
                // unclosed tag or a second root element, throws an XmlException here before any
                // design is built. The catch block then leaves the result null.
                xDoc.Load(xmlTextReader);

                // Reset once after a successful load and before the root is scanned. If the root
                // holds no batchdetails, batchObj stays an empty BatchObject with default fields.
                batchObj = new BatchObject();
                //Read XML node
                XmlNodeList xNodes = xDoc.ChildNodes;
                // The document's top-level nodes include any XML declaration and comments as well
                // as the single document element. XML allows only one document element, so the
                // root branch below runs at most once per file, and the result array is built at
                // most once.
                foreach (XmlNode xNode in xNodes)
                {
                    // Element names are lower-cased before every comparison, so matching is
                    // case-insensitive. For example, "D1NewDesign_Batch" and "d1newdesign_batch"
                    // are both accepted. Any element with a name not listed in a switch is ignored
                    // without error.
                    if (xNode.Name.ToLower() == "d1newdesign_batch")
                    {
                        // The root's children are read in document order. batchdetails may come
                        // before, between or after the designs, and its position does not change
                        // how the designs are read.
                        foreach (XmlNode childNode in xNode.ChildNodes)
                        {
                            // batchdetails fills batchObj, which is a local of this method. The
                            // values read here are not part of the returned array.
                            if (childNode.Name.ToLower() == "batchdetails")
                            {
                                // Each batchdetails element starts a new BatchObject. If the root
                                // holds two of them, the values of the first are dropped and only
                                // the second survives.
                                batchObj = new BatchObject();
                                // Enumerating an XmlNode directly walks its child nodes, the same
                                // as the ChildNodes loops elsewhere in this method.
                                foreach (XmlNode childNode2 in childNode)
                                {
                                    switch (childNode2.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText joins the text of every descendant node. A
                                            // value is taken exactly as written, without trimming,
                                            // and any markup nested inside the element is
                                            // flattened into one string rather than rejected.
                                            batchObj.batchNumber = childNode2.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = childNode2.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = childNode2.InnerText;
                                            break;
                                        // recordCount is kept as text. It is neither parsed nor
                                        // compared with the number of d1newdesign elements
                                        // actually read, so a wrong count does not stop the batch.
                                        case "recordcount":
                                            batchObj.recordCount = childNode2.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            batchObj.estimatedBatchCost = childNode2.InnerText;
                                            break;
                                        case "paymentmethod":
                                            batchObj.paymentMethod = childNode2.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObj.creationDate = childNode2.InnerText;
                                            break;
                                    }
                                }
                            }
                            else if (childNode.Name.ToLower() == "d1newdesign")
                            {
                                // A new object for each d1newdesign keeps fields from the previous
                                // design out of this one. Sections missing from the XML stay at
                                // the defaults of D1NewDesignObject.
                                dNewDesign = new D1NewDesignObject();
                                // A per-design total that starts at 0 for every d1newdesign. Each
                                // estimatedfee inside a request's details_of_transaction is added
                                // to it. For example, fees "10" and " 2.5 " on two requests give 0
                                // + 10 + 2.5 = 12.5, because the parse trims the text first.
                                double estimatedFee = 0;

                                // Each direct child of d1newdesign is matched by its lower-cased
                                // name. Sections may come in any order, and each one writes only
                                // the fields it sets.
                                foreach (XmlNode childNode2 in childNode)
                                {
                                    switch (childNode2.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // The reference is copied as text with no uniqueness
                                            // check, so two designs in the same batch may carry
                                            // the same uniqueReference.
                                            dNewDesign.uniqueReference = childNode2.InnerText;
                                            break;
                                        case "applicants":
                                            // A fresh object is made for each applicants section,
                                            // and again after each child is added. This way two
                                            // applicants never share one instance, and a later
                                            // field cannot overwrite an earlier applicant.
                                            appObject = new ApplicantObject();

                                            // The list gains one entry for every child node of
                                            // applicants, whatever that child's name is, because
                                            // the Add below sits outside the switch. An applicant
                                            // element fills its entry first. For example, two
                                            // applicant elements give an array of length 2.
                                            foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                            {
                                                switch (childNode3.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // One applicant's fields come from its direct
                                                        // children. If a field element repeats, its last
                                                        // value wins, and any missing field keeps the
                                                        // ApplicantObject default.
                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    appObject.name = childNode4.InnerText;
                                                                    break;
                                                                case "address":
                                                                    appObject.address = childNode4.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    appObject.countryCode = childNode4.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    appObject.zipCode = childNode4.InnerText;
                                                                    break;
                                                                case "town":
                                                                    appObject.town = childNode4.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    appObject.phone = childNode4.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    appObject.fax = childNode4.InnerText;
                                                                    break;
                                                                case "email":
                                                                    appObject.email = childNode4.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact texts "true" or "1" give true.
                                                                    // "True", "TRUE", "yes" or " true" with a space all
                                                                    // give false, as does a missing or empty value. The
                                                                    // same rule applies to every flag read in this
                                                                    // method.
                                                                    if (childNode4.InnerText == "true" || childNode4.InnerText == "1")
                                                                    {
                                                                        appObject.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        appObject.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                arrApplicantObj.Add(appObject);
                                                appObject = new ApplicantObject();
                                            }
                                            // The array is sized from the list's count at this
                                            // moment, then CopyTo fills it in the order the
                                            // applicant nodes appeared.
                                            applicants = new ApplicantObject[arrApplicantObj.Count];
                                            arrApplicantObj.CopyTo(applicants);
                                            // arrApplicantObj is also reused for
                                            // applicantssubstituted and assignees. It must be
                                            // emptied after every copy, or those lists would start
                                            // with this design's applicants. The array copy is
                                            // taken before the Clear, so clearing does not empty
                                            // the stored array.
                                            arrApplicantObj.Clear();
                                            // If applicants appears twice in one design, the
                                            // second array replaces the first. The two are not
                                            // merged.
                                            dNewDesign.applicant = applicants;
                                            break;
                                        case "designtype":
                                            // designType, articles and the classification number
                                            // are stored as raw text. None of them is checked here
                                            // against a list of allowed values.
                                            dNewDesign.designType = childNode2.InnerText;
                                            break;
                                        case "articles":
                                            dNewDesign.articles = childNode2.InnerText;
                                            break;
                                        case "internationalclassificationnumber":
                                            dNewDesign.internationalClassificationNumber = childNode2.InnerText;
                                            break;
                                        case "releasedate":
                                            // The release date stays a string and is never parsed.
                                            // Any date format, or text that is not a date at all,
                                            // passes through unchanged and cannot make this method
                                            // fail.
                                            dNewDesign.releaseDate = childNode2.InnerText;
                                            break;
                                        case "priorities":
                                            // A fresh PriorityObject starts the section and
                                            // another follows each Add, so every priority in the
                                            // array is a separate instance.
                                            priorityObject = new PriorityObject();

                                            foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                            {
                                                switch (childNode3.Name.ToLower())
                                                {
                                                    case "priority":
                                                        // A priority's five fields come from its direct
                                                        // children, and a repeated field keeps its last
                                                        // value.
                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    priorityObject.priorityNo = childNode4.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priorityObject.priorityCountry = childNode4.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priorityObject.priorityDate = childNode4.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priorityObject.priorityType = childNode4.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priorityObject.restrictions = childNode4.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, one entry is added for each
                                                // child node of priorities, because the Add sits
                                                // outside the switch.
                                                arrPriorityObj.Add(priorityObject);
                                                priorityObject = new PriorityObject();
                                            }
                                            priorityObjectArray = new PriorityObject[arrPriorityObj.Count];
                                            arrPriorityObj.CopyTo(priorityObjectArray);
                                            // Cleared after copying so the next design's
                                            // priorities start from an empty list.
                                            arrPriorityObj.Clear();
                                            // An empty priorities element still yields a
                                            // zero-length array rather than null, because the
                                            // array is always built from the list's count.
                                            dNewDesign.priority = priorityObjectArray;
                                            break;
                                        case "addressforservice":
                                            // The service address reuses the ApplicantObject type,
                                            // but the displayowncountry flag is not read here. Its
                                            // fields are read straight from the children of
                                            // addressforservice, not from a nested element.
                                            appObject = new ApplicantObject();

                                            // addressforservice has no wrapping applicant element,
                                            // so its fields are matched one level shallower than
                                            // in the applicants section.
                                            foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                            {
                                                switch (childNode3.Name.ToLower())
                                                {
                                                    case "name":
                                                        appObject.name = childNode3.InnerText;
                                                        break;
                                                    case "address":
                                                        appObject.address = childNode3.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        appObject.countryCode = childNode3.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        appObject.zipCode = childNode3.InnerText;
                                                        break;
                                                    case "town":
                                                        appObject.town = childNode3.InnerText;
                                                        break;
                                                    case "phone":
                                                        appObject.phone = childNode3.InnerText;
                                                        break;
                                                    case "fax":
                                                        appObject.fax = childNode3.InnerText;
                                                        break;
                                                    case "email":
                                                        appObject.email = childNode3.InnerText;
                                                        break;
                                                }
                                            }
                                            // If addressforservice appears more than once, the
                                            // last one wins. The same holds for every
                                            // single-valued section of a design.
                                            dNewDesign.addressForService = appObject;
                                            break;
                                        case "d2registerlodged":
                                            // A lodged flag only records the element's text.
                                            // Whether the matching d2register,
                                            // d4requesttoregistrar, d6definitivestatement or
                                            // d8publication section is present is read separately
                                            // and not compared with it.
                                            if (childNode2.InnerText == "true" || childNode2.InnerText == "1")
                                            {
                                                dNewDesign.d2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                dNewDesign.d2RegisterLodged = false;
                                            }
                                            break;
                                        case "d3declarationlodged":
                                            // d3declarationlodged has no matching section case in
                                            // this switch; only the flag itself is read. If the
                                            // element is absent, the field is never written and
                                            // keeps its default.
                                            if (childNode2.InnerText == "true" || childNode2.InnerText == "1")
                                            {
                                                dNewDesign.d3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                dNewDesign.d3DeclarationLodged = false;
                                            }
                                            break;
                                        case "d4requesttoregistrarlodged":
                                            if (childNode2.InnerText == "true" || childNode2.InnerText == "1")
                                            {
                                                dNewDesign.d4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                dNewDesign.d4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "d6definitivelodged":
                                            // Each lodged flag is written only when its element is
                                            // present. If the element appears twice in a design,
                                            // the text of the later one decides the value.
                                            if (childNode2.InnerText == "true" || childNode2.InnerText == "1")
                                            {
                                                dNewDesign.d6DefinitiveLodged = true;
                                            }
                                            else
                                            {
                                                dNewDesign.d6DefinitiveLodged = false;
                                            }
                                            break;
                                        case "d8publicationlodged":
                                            if (childNode2.InnerText == "true" || childNode2.InnerText == "1")
                                            {
                                                dNewDesign.d8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                dNewDesign.d8PublicationLodged = false;
                                            }
                                            break;
                                        case "representationpages":
                                            // representationPages and numberOfSheets are kept as
                                            // text. Unlike estimatedfee, they are never parsed as
                                            // numbers, so non-numeric text here cannot end the
                                            // read.
                                            dNewDesign.representationPages = childNode2.InnerText;
                                            break;
                                        case "numberofsheets":
                                            dNewDesign.numberOfSheets = childNode2.InnerText;
                                            break;
                                        case "d2register":
                                            // A new D2RegisterObject is made for each d2register
                                            // element. A design with no d2register element keeps
                                            // the default value of its d2Register field.
                                            D2RegObj = new D2RegisterObject();
                                            foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                            {
                                                switch (childNode3.Name.ToLower())
                                                {
                                                    case "applicantssubstituted":
                                                        // applicantssubstituted and assignees fill
                                                        // appObjectChild rather than appObject, but they
                                                        // share arrApplicantObj with the top-level
                                                        // applicants section. That sharing is why each of
                                                        // the three sections clears the list after copying.
                                                        appObjectChild = new ApplicantObject();

                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    // Substituted applicants are read with the same
                                                                    // eight text fields as the main applicants.
                                                                    // displayowncountry is not matched here, so that
                                                                    // flag keeps its default on these objects.
                                                                    foreach (XmlNode childNode5 in childNode4.ChildNodes)
                                                                    {
                                                                        switch (childNode5.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                appObjectChild.name = childNode5.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                appObjectChild.address = childNode5.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                appObjectChild.countryCode = childNode5.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                appObjectChild.zipCode = childNode5.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                appObjectChild.town = childNode5.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                appObjectChild.phone = childNode5.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                appObjectChild.fax = childNode5.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                appObjectChild.email = childNode5.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // One entry is added for each child node of
                                                            // applicantssubstituted, whatever its name, the same
                                                            // as in the main applicants list.
                                                            arrApplicantObj.Add(appObjectChild);
                                                            appObjectChild = new ApplicantObject();
                                                        }
                                                        applicants = new ApplicantObject[arrApplicantObj.Count];
                                                        arrApplicantObj.CopyTo(applicants);
                                                        // Same shared list as the top-level applicants; it
                                                        // is cleared so the assignees section starts empty.
                                                        arrApplicantObj.Clear();
                                                        D2RegObj.applicantSubstituted = applicants;
                                                        break;

                                                    case "assignees":
                                                        appObjectChild = new ApplicantObject();

                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    // An assignee carries the same eight text fields as
                                                                    // an applicant and is stored as an ApplicantObject.
                                                                    // displayowncountry is not read for it.
                                                                    foreach (XmlNode childNode5 in childNode4.ChildNodes)
                                                                    {
                                                                        switch (childNode5.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                appObjectChild.name = childNode5.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                appObjectChild.address = childNode5.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                appObjectChild.countryCode = childNode5.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                appObjectChild.zipCode = childNode5.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                appObjectChild.town = childNode5.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                appObjectChild.phone = childNode5.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                appObjectChild.fax = childNode5.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                appObjectChild.email = childNode5.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            arrApplicantObj.Add(appObjectChild);
                                                            appObjectChild = new ApplicantObject();
                                                        }
                                                        applicants = new ApplicantObject[arrApplicantObj.Count];
                                                        arrApplicantObj.CopyTo(applicants);
                                                        // Cleared so the next design's applicants do not
                                                        // inherit these assignees.
                                                        arrApplicantObj.Clear();
                                                        // assignees and applicantSubstituted are set
                                                        // independently. A d2register with only one of them
                                                        // leaves the other field at its default.
                                                        D2RegObj.assignees = applicants;
                                                        break;
                                                }
                                            }
                                            // The register is attached only after all its children
                                            // are read. A later d2register element in the same
                                            // design replaces this one entirely.
                                            dNewDesign.d2Register = D2RegObj;
                                            break;
                                        case "d4requesttoregistrar":
                                            // A new D4RequestToRegistrarObject is made for each
                                            // element. Only requests children are read; any other
                                            // child is passed over.
                                            D4RequestRegOb = new D4RequestToRegistrarObject();
                                            foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                            {
                                                switch (childNode3.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // transactionDesc starts fresh for the requests
                                                        // section and again after each Add, so each request
                                                        // is its own instance.
                                                        transactionDesc = new TransactionDetailsObject();
                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    // A transaction's fields come from the direct
                                                                    // children of details_of_transaction. Its
                                                                    // recordattachements child carries an attachment
                                                                    // list nested inside the transaction itself.
                                                                    foreach (XmlNode childNode5 in childNode4.ChildNodes)
                                                                    {
                                                                        switch (childNode5.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                // section, regulation and transactionCode are stored
                                                                                // as text. They are not checked against each other
                                                                                // or against any list here.
                                                                                transactionDesc.section = childNode5.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transactionDesc.regulation = childNode5.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transactionDesc.transactionCode = childNode5.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                transactionDesc.transDescription = childNode5.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                if (childNode5.InnerText == "true" || childNode5.InnerText == "1")
                                                                                {
                                                                                    transactionDesc.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transactionDesc.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                transactionDesc.descriptionForDisplay = childNode5.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                transactionDesc.effectiveDate = childNode5.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                transactionDesc.estimatedFee = childNode5.InnerText;
                                                                                // The raw text is stored on the transaction
                                                                                // unchanged, untrimmed, even though the parse below
                                                                                // uses the trimmed value.
                                                                                if (transactionDesc.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // The fee is parsed with the invariant culture, so
                                                                                    // "12.50" always reads as 12.5 whatever the
                                                                                    // machine's regional settings are. Blank or
                                                                                    // whitespace-only fees are skipped. Non-numeric text
                                                                                    // throws a FormatException, which ends the whole
                                                                                    // read and makes the method return null.
                                                                                    estimatedFee += double.Parse(transactionDesc.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            case "recordattachements":
                                                                                // Attachments inside a transaction go into the same
                                                                                // shared recAttachObj1 list used by the
                                                                                // design-level, D6 and D8 attachment sections.
                                                                                recAttachObj = new RecordAttachmentsObject();
                                                                                foreach (XmlNode childNode6 in childNode5.ChildNodes)
                                                                                {
                                                                                    switch (childNode6.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            // An attachment's four fields come from the direct
                                                                                            // children of recordattachment, and a repeated field
                                                                                            // keeps its last value.
                                                                                            foreach (XmlNode childNode7 in childNode6.ChildNodes)
                                                                                            {
                                                                                                switch (childNode7.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recAttachObj.fileDescription = childNode7.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recAttachObj.fileExtension = childNode7.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recAttachObj.fileType = childNode7.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recAttachObj.fileField = childNode7.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // An attachment is kept only when its description,
                                                                                    // type and extension are all non-empty text.
                                                                                    // fileField, which holds the content, is not part of
                                                                                    // the check. An attachment with an empty fileType is
                                                                                    // dropped silently, with no error.
                                                                                    if (recAttachObj.fileDescription != "" && recAttachObj.fileType != "" && recAttachObj.fileExtension != "")
                                                                                    {
                                                                                        recAttachObj1.Add(recAttachObj);
                                                                                    }
                                                                                    // A fresh instance follows every child node, whether
                                                                                    // or not the current one was kept, so a dropped
                                                                                    // attachment's fields never carry into the next one.
                                                                                    recAttachObj = new RecordAttachmentsObject();
                                                                                }
                                                                                // recAttachObj1 is shared by every
                                                                                // recordattachements section in the file. Clearing
                                                                                // it right after the copy keeps one section's
                                                                                // attachments out of the next. Removing the Clear
                                                                                // would make later sections repeat earlier entries.
                                                                                recAttachObjArray = new RecordAttachmentsObject[recAttachObj1.Count];
                                                                                recAttachObj1.CopyTo(recAttachObjArray);
                                                                                recAttachObj1.Clear();
                                                                                // An attachment section whose entries all fail the
                                                                                // keep check still yields a zero-length array, not
                                                                                // null.
                                                                                transactionDesc.recAttachments = recAttachObjArray;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // One transaction is added for every child node of
                                                            // requests, whatever its name, because the Add sits
                                                            // outside the switch. For example, two
                                                            // details_of_transaction elements give two entries.
                                                            arrTransactionObj.Add(transactionDesc);
                                                            transactionDesc = new TransactionDetailsObject();
                                                        }
                                                        transactionDetailsObject = new TransactionDetailsObject[arrTransactionObj.Count];
                                                        arrTransactionObj.CopyTo(transactionDetailsObject);
                                                        // arrTransactionObj is shared across all designs.
                                                        // Clearing it after each copy keeps one design's
                                                        // requests from leaking into the next design's
                                                        // d4requesttoregistrar.
                                                        arrTransactionObj.Clear();
                                                        // If requests appears twice inside one
                                                        // d4requesttoregistrar, the second array replaces
                                                        // the first on the D4 object.
                                                        D4RequestRegOb.transactionDetails = transactionDetailsObject;
                                                        break;
                                                }
                                            }
                                            // Attached after its children are read, so when a
                                            // design has repeated d4requesttoregistrar elements,
                                            // only the last one is kept.
                                            dNewDesign.d4RequestToRegistrar = D4RequestRegOb;
                                            break;
                                        case "d6definitivestatement":
                                            // A new D6StatementObject is made for each element. It
                                            // holds two text statements, a drawings array and an
                                            // attachment array, and each of these is filled only
                                            // when its element is present.
                                            D6DefinitiveObj = new D6StatementObject();
                                            foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                            {
                                                switch (childNode3.Name.ToLower())
                                                {
                                                    case "definitivestatement":
                                                        // Both statements are taken as InnerText, so any
                                                        // markup inside them is flattened into one string.
                                                        D6DefinitiveObj.definitiveStatement = childNode3.InnerText;
                                                        break;
                                                    case "explanatorystatement":
                                                        D6DefinitiveObj.explanatoryStatement = childNode3.InnerText;
                                                        break;
                                                    case "drawings":
                                                        // A fresh DrawingObject starts the drawings list and
                                                        // another follows each Add, so each drawing in the
                                                        // array is a distinct instance.
                                                        drawingObj = new DrawingObject();
                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "drawing":
                                                                    // Field order inside a drawing does not matter. If
                                                                    // drawingfield repeats, it is decoded again and the
                                                                    // later image replaces the earlier one.
                                                                    foreach (XmlNode childNode5 in childNode4.ChildNodes)
                                                                    {
                                                                        switch (childNode5.Name.ToLower())
                                                                        {
                                                                            case "drawingfileextension":
                                                                                drawingObj.extenstion = childNode5.InnerText;
                                                                                break;
                                                                            case "drawingfield":
                                                                                // The base64 text is turned into image data right
                                                                                // away. A failure inside Base64ToImage surfaces here
                                                                                // and is caught by the outer handler, so the whole
                                                                                // batch returns null.
                                                                                drawingObj.imageData = cm.Base64ToImage(childNode5.InnerText);
                                                                                break;
                                                                            case "drawingviewdescription":
                                                                                drawingObj.drawingViewDescription = childNode5.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // One entry is added for each child node of
                                                            // drawings, whatever its name, because the Add sits
                                                            // outside the switch.
                                                            arrDrawingObj.Add(drawingObj);
                                                            drawingObj = new DrawingObject();
                                                        }
                                                        drawingObjectArray = new DrawingObject[arrDrawingObj.Count];
                                                        arrDrawingObj.CopyTo(drawingObjectArray);
                                                        // arrDrawingObj is shared by every drawings section.
                                                        // Clearing it after each copy keeps each D6
                                                        // statement's drawings to its own entries.
                                                        arrDrawingObj.Clear();
                                                        D6DefinitiveObj.drawings = drawingObjectArray;
                                                        break;
                                                    case "recordattachements":
                                                        // D6 attachments follow the same keep rule and the
                                                        // same shared list as the other attachment sections.
                                                        recAttachObj = new RecordAttachmentsObject();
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
                                                                                recAttachObj.fileDescription = childNode5.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                recAttachObj.fileExtension = childNode5.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                recAttachObj.fileType = childNode5.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                recAttachObj.fileField = childNode5.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            if (recAttachObj.fileDescription != "" && recAttachObj.fileType != "" && recAttachObj.fileExtension != "")
                                                            {
                                                                recAttachObj1.Add(recAttachObj);
                                                            }
                                                            recAttachObj = new RecordAttachmentsObject();
                                                        }
                                                        recAttachObjArray = new RecordAttachmentsObject[recAttachObj1.Count];
                                                        recAttachObj1.CopyTo(recAttachObjArray);
                                                        recAttachObj1.Clear();
                                                        D6DefinitiveObj.recAttachments = recAttachObjArray;
                                                        break;
                                                }
                                            }
                                            // Attached after the loop, so a design with two
                                            // d6definitivestatement elements keeps only the
                                            // second.
                                            dNewDesign.d6DefinitiveStatement = D6DefinitiveObj;
                                            break;
                                        case "d8publication":
                                            // A new D8PublicationObject is made for each element.
                                            // Its drawing and abstract image are single objects,
                                            // not arrays.
                                            d8PublicationObj = new D8PublicationObject();
                                            foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                            {
                                                switch (childNode3.Name.ToLower())
                                                {
                                                    case "abstract":
                                                        // The abstract text is stored in designAbstract. The
                                                        // abstractimage element is read separately, into
                                                        // abstractDrawing.
                                                        d8PublicationObj.designAbstract = childNode3.InnerText;
                                                        break;
                                                    case "displaydrawing":
                                                        // displaydrawing sets the displayDevice field, and
                                                        // displayabstractimage below sets
                                                        // displayAbstractDevice. The element names and field
                                                        // names differ.
                                                        if (childNode3.InnerText == "true" || childNode3.InnerText == "1")
                                                        {
                                                            d8PublicationObj.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            d8PublicationObj.displayDevice = false;
                                                        }
                                                        break;
                                                    case "drawing":
                                                        // The publication holds a single drawing, read
                                                        // straight from the children of its drawing element.
                                                        // Unlike the D6 drawings list, it is not gathered
                                                        // into an array.
                                                        drawingObj = new DrawingObject();
                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    drawingObj.extenstion = childNode4.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // As in the D6 drawings, the base64 text is decoded
                                                                    // as soon as it is read, so a bad value here also
                                                                    // ends the whole batch and gives null.
                                                                    drawingObj.imageData = cm.Base64ToImage(childNode4.InnerText);
                                                                    break;
                                                                case "drawingviewdescription":
                                                                    drawingObj.drawingViewDescription = childNode4.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        // This reuses the method-wide drawingObj variable.
                                                        // It is safe because each case that uses it assigns
                                                        // a new instance first.
                                                        d8PublicationObj.drawing = drawingObj;
                                                        break;
                                                    case "displayabstractimage":
                                                        if (childNode3.InnerText == "true" || childNode3.InnerText == "1")
                                                        {
                                                            d8PublicationObj.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            d8PublicationObj.displayAbstractDevice = false;
                                                        }
                                                        break;
                                                    case "abstractimage":
                                                        // The abstract image uses its own element names,
                                                        // abstractfileextension and abstractfield. It has no
                                                        // view description, so that field keeps its default.
                                                        drawingObj = new DrawingObject();
                                                        // Only abstractfileextension and abstractfield are
                                                        // matched. drawingfileextension or drawingfield
                                                        // placed inside abstractimage would be ignored.
                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "abstractfileextension":
                                                                    drawingObj.extenstion = childNode4.InnerText;
                                                                    break;
                                                                case "abstractfield":
                                                                    drawingObj.imageData = cm.Base64ToImage(childNode4.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        d8PublicationObj.abstractDrawing = drawingObj;
                                                        break;
                                                    case "recordattachements":
                                                        recAttachObj = new RecordAttachmentsObject();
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
                                                                                recAttachObj.fileDescription = childNode5.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                recAttachObj.fileExtension = childNode5.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                recAttachObj.fileType = childNode5.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                recAttachObj.fileField = childNode5.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            if (recAttachObj.fileDescription != "" && recAttachObj.fileType != "" && recAttachObj.fileExtension != "")
                                                            {
                                                                recAttachObj1.Add(recAttachObj);
                                                            }
                                                            recAttachObj = new RecordAttachmentsObject();
                                                        }
                                                        // Copied and cleared like the other attachment
                                                        // sections, so this array holds only the
                                                        // publication's own kept attachments.
                                                        recAttachObjArray = new RecordAttachmentsObject[recAttachObj1.Count];
                                                        recAttachObj1.CopyTo(recAttachObjArray);
                                                        recAttachObj1.Clear();
                                                        d8PublicationObj.recAttachments = recAttachObjArray;
                                                        break;
                                                }
                                            }
                                            // Attached after all its children are read, so a
                                            // repeated d8publication element replaces the earlier
                                            // one on the design.
                                            dNewDesign.d8Publication = d8PublicationObj;
                                            break;
                                        case "recordattachements":
                                            // Design-level attachments sit directly under
                                            // d1newdesign. They are kept apart from the
                                            // attachments inside requests, the D6 statement and
                                            // the D8 publication.
                                            recAttachObj = new RecordAttachmentsObject();
                                            foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                            {
                                                switch (childNode3.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode childNode4 in childNode3.ChildNodes)
                                                        {
                                                            switch (childNode4.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttachObj.fileDescription = childNode4.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttachObj.fileExtension = childNode4.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttachObj.fileType = childNode4.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recAttachObj.fileField = childNode4.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                if (recAttachObj.fileDescription != "" && recAttachObj.fileType != "" && recAttachObj.fileExtension != "")
                                                {
                                                    recAttachObj1.Add(recAttachObj);
                                                }
                                                recAttachObj = new RecordAttachmentsObject();
                                            }
                                            recAttachObjArray = new RecordAttachmentsObject[recAttachObj1.Count];
                                            recAttachObj1.CopyTo(recAttachObjArray);
                                            recAttachObj1.Clear();
                                            // If recordattachements appears twice at design level,
                                            // only the second array is kept on the design.
                                            dNewDesign.recAttachments = recAttachObjArray;
                                            break;
                                    }
                                }

                                // The design is added only after all its children are read. A new
                                // instance then replaces it, so the stored design cannot be
                                // changed by later elements.
                                arrNewDesignObj.Add(dNewDesign);
                                dNewDesign = new D1NewDesignObject();
                            }
                        }
                        // The array is built once all children of the root are read. Only after
                        // this does the method stop returning null.
                        arrNewDesignObject = new D1NewDesignObject[arrNewDesignObj.Count];
                        // CopyTo copies the object references in list order, so the array holds
                        // the same design instances that were built above.
                        arrNewDesignObj.CopyTo(arrNewDesignObject);
                        // Clearing the list after the copy leaves the array untouched, since the
                        // array already holds its own references.
                        arrNewDesignObj.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // The local log is written first, so a failure to reach the web service below
                // still leaves a record. The log path is the configured folder joined to the
                // configured file name.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                dataViewData = null;

                // Any failure while reporting is swallowed. This keeps a network or service error
                // from replacing the original exception, and the method still returns null
                // normally.
                try
                {
                    // The parameterless client constructor takes its endpoint and binding from the
                    // application configuration. If that configuration is missing, the constructor
                    // throws and the empty catch below swallows the error.
                    CUBAApplicationWS.ApplicationServicesSoapClient webclient = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // The protocol is set before the AddErrorLog call, because ServicePointManager
                    // settings apply to connections opened after they change. It is a process-wide
                    // setting and so also affects other HTTPS calls made later.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The report carries the exception type, message and stack trace, along with
                    // the client version and the calling method's name. This lets the server side
                    // tell failures apart.
                    webclient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }

            }
            finally
            {
                // The reader is closed on every path, including when Load fails part-way, so the
                // file is not left open and locked. It can be null here only if the constructor
                // itself threw.
                if (xmlTextReader != null)
                {
                    // Close releases the underlying file stream. The loaded XmlDocument does not
                    // need the reader after Load, so closing here has no effect on the designs
                    // already built.
                    xmlTextReader.Close();
                }
            }
            // The value is null when an exception was caught or when no d1newdesign_batch root was
            // found.
            return arrNewDesignObject;
        }
    }
}

/*
 * Turns one XML batch file of new design applications into in-memory objects. The whole file is
 * loaded into an XmlDocument. The BatchDetails header fills a BatchObject. Each D1NewDesign
 * element is then walked by matching lower-cased child element names, which fills a
 * D1NewDesignObject and its nested applicant, priority, form 2, 4, 6 and 8, drawing and attachment
 * objects. Repeated groups are collected in shared ArrayLists, copied into typed arrays and
 * cleared before the next group. Any exception stops parsing, is logged locally and to a web
 * service, and makes the method return null; the reader is closed on both paths.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Collections;
using System.IO.Compression;

namespace TorteVik.Classes
{
    partial class Designs
    {
        /// <summary>
        /// Reads a design batch file, filling the batch details, one object per D1NewDesign record
        /// and a summary row per record; errors are logged locally and sent to the web service.
        /// </summary>
        public D1NewDesignObject D1ReadObject(string xmlFile)
        {
            // The summary view wraps a new table whose four columns are created with the default
            // string type. The row added for each parsed record supplies its values as a string
            // array in this exact column order: UniqueNo, Title, Class, Status. Reordering these
            // columns without reordering that array would put values under the wrong headings.
            DataView dvOK = new DataView(new DataTable("XmlData"));
            dvOK.Table.Columns.Add("UniqueNo");
            dvOK.Table.Columns.Add("Title");
            dvOK.Table.Columns.Add("Class");
            dvOK.Table.Columns.Add("Status");

            // The record loop gives this variable a new instance for every D1NewDesign element,
            // and the catch sets it to null. The instance made here is only returned when the file
            // loads cleanly but holds no records.
            D1NewDesignObject objTMObject = new D1NewDesignObject();
            // After the document loads, this batch object is replaced by another new instance
            // before the header is read. So nothing set on this first instance reaches the parsing
            // code.
            BatchObject objBatchObject = new BatchObject();

            // The whole file is held in memory as a DOM until the method returns, including every
            // Base64 drawing and attachment field. Memory use therefore grows with the size of the
            // embedded files, not just the number of records.
            XmlDocument xmlDoc = new XmlDocument();
            // The reader is declared outside the try block so that the finally block can reach it
            // and close it after either outcome.
            XmlTextReader xmlReader = null;

            // These working objects are reused through the whole parse. Each case creates a new
            // instance before filling it and another after storing it, so a stored object is never
            // written to again by a later group or record.
            DrawingObject objDrawingObject = new DrawingObject();
            ApplicantObject objApplicantObject = new ApplicantObject();
            ApplicantObject objApplicantObjectSubstitute = new ApplicantObject();
            TransactionDetailsObject objTransDetailsObject = new TransactionDetailsObject();
            PriorityObject objPriorityObject = new PriorityObject();
            RecordAttachmentsObject objRecAttachmentsObject = new RecordAttachmentsObject();

            // Each form object is recreated only when its element appears in a record. A record
            // without d2register, d4requesttoregistrar, d6definitivestatement or d8publication
            // leaves that property of its D1NewDesignObject untouched by this method.
            D2RegisterObject objD2RegisterObject = new D2RegisterObject();
            D4RequestToRegistrarObject objD4RequestToRegistrarObject = new D4RequestToRegistrarObject();
            D6StatementObject objD6StatementObject = new D6StatementObject();
            D8PublicationObject objD8PublicationObject = new D8PublicationObject();

            // The file name without its extension is taken as the batch file's identifier.
            string correspondingXmlGUID = System.IO.Path.GetFileNameWithoutExtension(xmlFile);

            // Each typed array is allocated fresh from its list's count every time a group closes.
            // Records and groups therefore never share an array instance, even though the
            // variables are reused.
            DrawingObject[] arrDrawingObject;
            TransactionDetailsObject[] arrTransDetailsObject;
            ApplicantObject[] arrApplicantObject;
            PriorityObject[] arrPriorityObject;
            RecordAttachmentsObject[] arrRecAttachmentsObject;

            // Each scratch list is shared by every group of its kind. For example, the applicant
            // list serves applicants, applicantssubstituted and assignees alike, and the
            // attachment list serves attachments at four different levels. Each group relies on
            // the list being empty when it starts, which holds only because every group clears the
            // list right after copying it.
            ArrayList arrLstDrawingObject = new ArrayList();
            ArrayList arrLstTransDetailsObject = new ArrayList();
            ArrayList arrLstApplicantObject = new ArrayList();
            ArrayList arrLstPriorityObject = new ArrayList();
            ArrayList arrLstRecAttachmentsObject = new ArrayList();

            ArrayList arrLstAllDrawingObject = new ArrayList();
            ArrayList arrLstAllTransDetailsObject = new ArrayList();
            ArrayList arrLstAllApplicantObject = new ArrayList();
            ArrayList arrLstAllPriorityObject = new ArrayList();
            ArrayList arrLstAllRecAttachmentsObject = new ArrayList();
            
            // Everything from opening the file to the last record runs inside this try. Malformed
            // XML, an unreadable file, a non-numeric fee or bad Base64 all end in the same catch,
            // and parsing does not resume after any of them.
            try
            {
                // The path is given straight to the reader. The document is only read when Load
                // pulls from the reader, so a missing file or invalid XML surfaces as an exception
                // from that call.
                xmlReader = new XmlTextReader(xmlFile);
                // With no resolver, external entities and DTDs named in the file are not fetched
                // while loading.
                xmlReader.XmlResolver = null;

                //do not include any blanks on reading
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;

                //read xml file
                xmlDoc.Load(xmlReader);

                // The same batch object collects the header values. If the file held more than one
                // BatchDetails element, each field would keep the value from the last element that
                // set it.
                objBatchObject = new BatchObject();
                // The XPath is absolute and case-sensitive, unlike the child-name matching below.
                // A file whose root is spelled d1newdesign_batch matches nothing here, so it
                // raises no error and leaves the header empty.
                XmlNodeList nodeListBatchDetails = xmlDoc.SelectNodes("/D1NEWDESIGN_BATCH/BatchDetails");
                foreach (XmlNode node in nodeListBatchDetails)
                {
                    // Children are matched by name, and names not listed are skipped silently. A
                    // missing element leaves that field at the value BatchObject gives it, and the
                    // method reports no error for it.
                    foreach (XmlNode nodechilds in node.ChildNodes)
                    {
                        // Element names are compared in lower case, so the file's tag casing does
                        // not matter.
                        switch (nodechilds.Name.ToLower())
                        {
                            // Header values are stored exactly as text, with no trimming or type
                            // conversion. For example, the estimated batch cost stays a string
                            // here and is never parsed or checked against the record fees.
                            case "batchnumber":
                                objBatchObject.batchNumber = nodechilds.InnerText;
                                break;
                            case "uniquecode":
                                objBatchObject.uniqueCode = nodechilds.InnerText;
                                break;
                            case "useraccount":
                                objBatchObject.userAccount = nodechilds.InnerText;
                                break;
                            case "estimatedbatchcost":
                                objBatchObject.estimatedBatchCost = nodechilds.InnerText;
                                break;
                            case "paymentmethod":
                                objBatchObject.paymentMethod = nodechilds.InnerText;
                                break;
                            case "creationdate":
                                objBatchObject.creationDate = nodechilds.InnerText;
                                break;
                        }
                    }
                }

                // The record count is the number of D1NewDesign elements found, counted before any
                // of them is parsed, so it includes records that later fail.
                XmlNodeList nodeList = xmlDoc.SelectNodes("/D1NEWDESIGN_BATCH/D1NewDesign");
                // The count is stored as text. Because it uses the same case-sensitive path as the
                // loop below, a file with a differently cased root yields "0" and the loop runs
                // zero times.
                objBatchObject.recordCount = nodeList.Count.ToString();

                // Records are handled in document order, one full pass over each element's
                // children at a time. This order decides which record the method returns at the
                // end.
                foreach (XmlNode nodeMain in nodeList)
                {
                    // A fresh object per record keeps values from one record from leaking into the
                    // next. A field missing in record two is not filled from record one.
                    objTMObject = new D1NewDesignObject();
                    // The running total restarts at 0 for every record and sums only the estimated
                    // fees of its registrar requests.
                    double estFee = 0.0; // to calculate for estimate total fee

                    // With whitespace dropped on load, the child list holds elements plus any
                    // comment, text or CDATA nodes. Those other nodes carry names such as
                    // "#comment" that match no case, so they are ignored.
                    foreach (XmlNode nodechild in nodeMain.ChildNodes)
                    {
                        // Each case matches the lower-cased element name. UniqueReference,
                        // UNIQUEREFERENCE and uniquereference all land in the same branch.
                        switch (nodechild.Name.ToLower())
                        {
                            // This value becomes the UniqueNo column of the summary row. If the
                            // element is absent, the row gets whatever default the record object
                            // holds.
                            case "uniquereference":
                                objTMObject.uniqueReference = nodechild.InnerText;
                                break;
                            // Applicants come as a wrapper element whose children are applicant
                            // elements. Each of those children becomes one entry in the record's
                            // applicant array.
                            case "applicants":
                                objApplicantObject = new ApplicantObject();
                                // The loop walks the wrapper's direct children. A nested applicant
                                // inside another element is not reached.
                                foreach (XmlNode nodechilds in nodechild.ChildNodes)
                                {
                                    switch (nodechilds.Name.ToLower())
                                    {
                                        case "applicant":
                                            // The fields of one applicant are read from its direct
                                            // children. If a field name repeats, such as two name
                                            // elements, the later text overwrites the earlier.
                                            foreach (XmlNode node in nodechilds.ChildNodes)
                                            {
                                                switch (node.Name.ToLower())
                                                {
                                                    case "name":
                                                        objApplicantObject.name = node.InnerText;
                                                        break;
                                                    case "address":
                                                        objApplicantObject.address = node.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        objApplicantObject.countryCode = node.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        objApplicantObject.zipCode = node.InnerText;
                                                        break;
                                                    case "town":
                                                        objApplicantObject.town = node.InnerText;
                                                        break;
                                                    case "phone":
                                                        objApplicantObject.phone = node.InnerText;
                                                        break;
                                                    case "fax":
                                                        objApplicantObject.fax = node.InnerText;
                                                        break;
                                                    case "email":
                                                        objApplicantObject.email = node.InnerText;
                                                        break;
                                                    case "displayowncountry":
                                                        // Only the exact text "true" or "1" counts as true;
                                                        // "True", "yes" or blank all give false.
                                                        if (node.InnerText == "true" || node.InnerText == "1")
                                                        {
                                                            objApplicantObject.displayOwnCountry = true;
                                                        }
                                                        else
                                                        {
                                                            objApplicantObject.displayOwnCountry = false;
                                                        }
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    // One object is added for every child of the applicants
                                    // element, whatever its name, so a child that is not
                                    // "applicant" still yields an empty entry.
                                    arrLstApplicantObject.Add(objApplicantObject);
                                    // A new instance is created right after each add so that the
                                    // object just stored is not changed by the next child's
                                    // fields.
                                    objApplicantObject = new ApplicantObject();
                                }

                                // The array length equals the number of children added. For
                                // example, an applicants element with three applicant children
                                // gives a length-3 array, and an empty applicants element gives a
                                // zero-length array rather than null.
                                arrApplicantObject = new ApplicantObject[arrLstApplicantObject.Count];
                                arrLstApplicantObject.CopyTo(arrApplicantObject);
                                // The shared list is cleared after copying so that the next group,
                                // in this or a later record, starts empty; removing the Clear
                                // would carry entries over.
                                arrLstApplicantObject.Clear();
                                // If a record contained applicants twice, the second group's array
                                // would replace the first here, since the property is simply
                                // assigned.
                                objTMObject.applicant = arrApplicantObject;
                                break;
                            // Design type, articles, classification number and release date are
                            // kept as raw text. The release date is not parsed, so any date format
                            // in the file passes through unchanged.
                            case "designtype":
                                objTMObject.designType = nodechild.InnerText;
                                break;
                            case "articles":
                                // The articles text doubles as the Title column of the summary
                                // row.
                                objTMObject.articles = nodechild.InnerText;
                                break;
                            case "internationalclassificationnumber":
                                // The classification number text becomes the Class column of the
                                // summary row.
                                objTMObject.internationalClassificationNumber = nodechild.InnerText;
                                break;
                            case "releasedate":
                                objTMObject.releaseDate = nodechild.InnerText;
                                break;
                            case "priorities":
                                {
                                    // Priorities follow the applicant pattern: one PriorityObject
                                    // per child of the priorities element, filled only when the
                                    // child is named priority.
                                    objPriorityObject = new PriorityObject();
                                    // The braces around this case only limit variable scope. They
                                    // do not change how the group is handled.
                                    foreach (XmlNode nodechilds in nodechild.ChildNodes)
                                    {
                                        switch (nodechilds.Name.ToLower())
                                        {
                                            case "priority":
                                                // Priority number, country, date, type and
                                                // restrictions are copied as text with no format
                                                // checks. For instance, a priority date is not
                                                // compared with the release date.
                                                foreach (XmlNode node in nodechilds.ChildNodes)
                                                {
                                                    switch (node.Name.ToLower())
                                                    {
                                                        case "priorityno":
                                                            objPriorityObject.priorityNo = node.InnerText;
                                                            break;
                                                        case "prioritycountry":
                                                            objPriorityObject.priorityCountry = node.InnerText;
                                                            break;
                                                        case "prioritydate":
                                                            objPriorityObject.priorityDate = node.InnerText;
                                                            break;
                                                        case "prioritytype":
                                                            objPriorityObject.priorityType = node.InnerText;
                                                            break;
                                                        case "restrictions":
                                                            objPriorityObject.restrictions = node.InnerText;
                                                            break;
                                                    }
                                                }
                                                break;
                                        }
                                        // The add sits outside the name check. A stray child
                                        // element among the priorities still adds an empty
                                        // PriorityObject, so a group with two priority elements
                                        // and one other element yields an array of three.
                                        arrLstPriorityObject.Add(objPriorityObject);
                                        objPriorityObject = new PriorityObject();
                                    }

                                    // The copy-then-clear sequence matches the applicant group. It
                                    // leaves the shared priority list empty for any later
                                    // priorities element in this or the next record.
                                    arrPriorityObject = new PriorityObject[arrLstPriorityObject.Count];
                                    arrLstPriorityObject.CopyTo(arrPriorityObject);
                                    arrLstPriorityObject.Clear();
                                    objTMObject.priority = arrPriorityObject;
                                    break;
                                }
                            // The address for service is a single object, not a list. Its fields
                            // sit directly under addressforservice with no applicant wrapper.
                            case "addressforservice":
                                objApplicantObject = new ApplicantObject();
                                // Only name, address, country, zip code, town, phone, fax and
                                // email are read here. Unlike applicants, displayowncountry is not
                                // looked for, so that field keeps its default on this object.
                                foreach (XmlNode nodechilds in nodechild.ChildNodes)
                                {
                                    switch (nodechilds.Name.ToLower())
                                    {
                                        case "name":
                                            objApplicantObject.name = nodechilds.InnerText;
                                            break;
                                        case "address":
                                            objApplicantObject.address = nodechilds.InnerText;
                                            break;
                                        case "countrycode":
                                            objApplicantObject.countryCode = nodechilds.InnerText;
                                            break;
                                        case "zipcode":
                                            objApplicantObject.zipCode = nodechilds.InnerText;
                                            break;
                                        case "town":
                                            objApplicantObject.town = nodechilds.InnerText;
                                            break;
                                        case "phone":
                                            objApplicantObject.phone = nodechilds.InnerText;
                                            break;
                                        case "fax":
                                            objApplicantObject.fax = nodechilds.InnerText;
                                            break;
                                        case "email":
                                            objApplicantObject.email = nodechilds.InnerText;
                                            break;
                                    }
                                }
                                // The shared applicant variable now points at the stored address
                                // object. This causes no interference because every later
                                // applicant group starts by creating a new instance.
                                objTMObject.addressForService = objApplicantObject;
                                break;
                            // Each lodged flag uses the same exact-text rule as displayowncountry:
                            // only "true" or "1" sets it. The flags and the matching form elements
                            // are read on their own, and nothing here checks that a flag set to
                            // true has its form element present, or the reverse.
                            case "d2registerlodged":
                                if (nodechild.InnerText == "true" || nodechild.InnerText == "1")
                                {
                                    objTMObject.d2RegisterLodged = true;
                                }
                                else
                                {
                                    objTMObject.d2RegisterLodged = false;
                                }
                                break;
                            case "d3declarationlodged":
                                if (nodechild.InnerText == "true" || nodechild.InnerText == "1")
                                {
                                    objTMObject.d3DeclarationLodged = true;
                                }
                                else
                                {
                                    objTMObject.d3DeclarationLodged = false;
                                }
                                break;
                            case "d4requesttoregistrarlodged":
                                if (nodechild.InnerText == "true" || nodechild.InnerText == "1")
                                {
                                    objTMObject.d4RequestToRegistrarLodged = true;
                                }
                                else
                                {
                                    objTMObject.d4RequestToRegistrarLodged = false;
                                }
                                break;
                            case "d6definitivelodged":
                                if (nodechild.InnerText == "true" || nodechild.InnerText == "1")
                                {
                                    objTMObject.d6DefinitiveLodged = true;
                                }
                                else
                                {
                                    objTMObject.d6DefinitiveLodged = false;
                                }
                                break;
                            case "d8publicationlodged":
                                if (nodechild.InnerText == "true" || nodechild.InnerText == "1")
                                {
                                    objTMObject.d8PublicationLodged = true;
                                }
                                else
                                {
                                    objTMObject.d8PublicationLodged = false;
                                }
                                break;
                            // Representation pages and number of sheets stay as text. They are not
                            // converted to numbers or checked against the number of drawings
                            // found.
                            case "representationpages":
                                objTMObject.representationPages = nodechild.InnerText;
                                break;
                            case "numberofsheets":
                                objTMObject.numberOfSheets = nodechild.InnerText;
                                break;
                            /*----- Form 2 -----*/
                            case "d2register":
                                // The form 2 object is created when the element appears and is
                                // assigned to the record after all its children are read. An empty
                                // d2register element still yields an empty object.
                                objD2RegisterObject = new D2RegisterObject();
                                foreach (XmlNode nodechilds in nodechild.ChildNodes)
                                {
                                    switch (nodechilds.Name.ToLower())
                                    {
                                        // Substituted applicants reuse the main applicant list and
                                        // variable. This works because the applicants group clears
                                        // the list after copying and recreates the variable before
                                        // use.
                                        case "applicantssubstituted":
                                            objApplicantObject = new ApplicantObject();
                                            // As in the applicants group, every child here adds an
                                            // entry, but only children named applicant get their
                                            // fields filled.
                                            foreach (XmlNode nodechild2 in nodechilds.ChildNodes)
                                            {
                                                switch (nodechild2.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode nodechild1 in nodechild2.ChildNodes)
                                                        {
                                                            switch (nodechild1.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    objApplicantObject.name = nodechild1.InnerText;
                                                                    break;
                                                                case "address":
                                                                    objApplicantObject.address = nodechild1.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    objApplicantObject.countryCode = nodechild1.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    objApplicantObject.zipCode = nodechild1.InnerText;
                                                                    break;
                                                                case "town":
                                                                    objApplicantObject.town = nodechild1.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    objApplicantObject.phone = nodechild1.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    objApplicantObject.fax = nodechild1.InnerText;
                                                                    break;
                                                                case "email":
                                                                    objApplicantObject.email = nodechild1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // A new instance follows each add so that the next
                                                // substituted applicant starts blank.
                                                arrLstApplicantObject.Add(objApplicantObject);
                                                objApplicantObject = new ApplicantObject();
                                            }

                                            // The array length equals the number of children seen.
                                            // For example, two applicant children under
                                            // applicantssubstituted give a length-2 array on the
                                            // form 2 object.
                                            arrApplicantObject = new ApplicantObject[arrLstApplicantObject.Count];
                                            arrLstApplicantObject.CopyTo(arrApplicantObject);
                                            arrLstApplicantObject.Clear();
                                            objD2RegisterObject.applicantSubstituted = arrApplicantObject;

                                            break;
                                        // Assignees are stored as ApplicantObject entries. The
                                        // wrapper's children must be named assignee for their
                                        // fields to be read, though every child still adds an
                                        // entry.
                                        case "assignees":
                                            objApplicantObject = new ApplicantObject();
                                            foreach (XmlNode nodechild2 in nodechilds.ChildNodes)
                                            {
                                                switch (nodechild2.Name.ToLower())
                                                {
                                                    case "assignee":
                                                        foreach (XmlNode nodechild1 in nodechild2.ChildNodes)
                                                        {
                                                            switch (nodechild1.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    objApplicantObject.name = nodechild1.InnerText;
                                                                    break;
                                                                case "address":
                                                                    objApplicantObject.address = nodechild1.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    objApplicantObject.countryCode = nodechild1.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    objApplicantObject.zipCode = nodechild1.InnerText;
                                                                    break;
                                                                case "town":
                                                                    objApplicantObject.town = nodechild1.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    objApplicantObject.phone = nodechild1.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    objApplicantObject.fax = nodechild1.InnerText;
                                                                    break;
                                                                case "email":
                                                                    objApplicantObject.email = nodechild1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // This add runs for every child of assignees. A
                                                // comment node would not count, but any element,
                                                // whatever its name, adds an entry.
                                                arrLstApplicantObject.Add(objApplicantObject);
                                                objApplicantObject = new ApplicantObject();
                                            }
                                            // Copy and clear leave the shared applicant list empty
                                            // again, ready for the next applicant-type group
                                            // anywhere in the file.
                                            arrApplicantObject = new ApplicantObject[arrLstApplicantObject.Count];
                                            arrLstApplicantObject.CopyTo(arrApplicantObject);
                                            arrLstApplicantObject.Clear();
                                            objD2RegisterObject.assignees = arrApplicantObject;

                                            break;
                                    }
                                }
                                // Both sub-groups are optional. A d2register element with only
                                // assignees leaves applicantSubstituted as whatever the new object
                                // holds by default.
                                objTMObject.d2Register = objD2RegisterObject;
                                break;
                            /// ----  Form 4 -----
                            case "d4requesttoregistrar":
                                // Form 4 holds requests to the registrar. Each child of its
                                // requests element becomes one TransactionDetailsObject.
                                objD4RequestToRegistrarObject = new D4RequestToRegistrarObject();
                                foreach (XmlNode nodechilds in nodechild.ChildNodes)
                                {
                                    switch (nodechilds.Name.ToLower())
                                    {
                                        // If the requests element appeared twice inside one form 4
                                        // element, the later array would replace the earlier,
                                        // since the property is assigned each time.
                                        case "requests":
                                            objTransDetailsObject = new TransactionDetailsObject();
                                            // Each child of requests adds one transaction object,
                                            // but only a child named details_of_transaction gets
                                            // its fields filled.
                                            foreach (XmlNode node in nodechilds.ChildNodes)
                                            {
                                                switch (node.Name.ToLower())
                                                {
                                                    case "details_of_transaction":
                                                        // Transaction fields are read from the direct
                                                        // children of details_of_transaction. Unknown names
                                                        // are skipped.
                                                        foreach (XmlNode nodechild2 in node.ChildNodes)
                                                        {
                                                            switch (nodechild2.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    objTransDetailsObject.section = nodechild2.InnerText;
                                                                    break;
                                                                case "regulation":
                                                                    objTransDetailsObject.regulation = nodechild2.InnerText;
                                                                    break;
                                                                case "transactioncode":
                                                                    objTransDetailsObject.transactionCode = nodechild2.InnerText;
                                                                    break;
                                                                case "description":
                                                                    objTransDetailsObject.transDescription = nodechild2.InnerText;
                                                                    break;
                                                                case "useowndescription":
                                                                    // Same exact-text rule: "true" or "1" gives true,
                                                                    // and anything else, including an empty element,
                                                                    // gives false.
                                                                    if (nodechild2.InnerText == "true" || nodechild2.InnerText == "1")
                                                                    {
                                                                        objTransDetailsObject.useOwnDescription = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        objTransDetailsObject.useOwnDescription = false;
                                                                    }
                                                                    break;
                                                                // Both description and descriptionfordisplay write
                                                                // the same field, so whichever comes later in the
                                                                // file wins.
                                                                case "descriptionfordisplay":
                                                                    objTransDetailsObject.transDescription = nodechild2.InnerText;
                                                                    break;
                                                                case "effectivedate":
                                                                    objTransDetailsObject.effectiveDate = nodechild2.InnerText;
                                                                    break;
                                                                case "estimatedfee":
                                                                    // The stored fee keeps the text exactly as written,
                                                                    // spaces included, while the running total uses the
                                                                    // trimmed text. For example, fees "12.50", "" and "
                                                                    // 7 " across three requests give a total of 12.5 + 0
                                                                    // + 7 = 19.5.
                                                                    objTransDetailsObject.estimatedFee = nodechild2.InnerText;
                                                                    // An empty or all-blank fee is skipped, so a request
                                                                    // without a fee adds 0 to the record's total.
                                                                    if (objTransDetailsObject.estimatedFee.Trim() != "") // update the running total for estimated fee
                                                                    {
                                                                        // Parsing with the invariant culture makes "12.50"
                                                                        // read as 12.5 whatever the machine's regional
                                                                        // settings. Text that is not a number throws here,
                                                                        // which aborts the rest of the file through the
                                                                        // outer catch.
                                                                        estFee += Double.Parse(objTransDetailsObject.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;
                                                                // Attachments can sit inside a transaction. They use
                                                                // the same shared attachment list as the form 6,
                                                                // form 8 and record-level attachment groups.
                                                                case "recordattachements":
                                                                    objRecAttachmentsObject = new RecordAttachmentsObject();
                                                                    // One candidate object is filled per child. Its
                                                                    // fields come only from a child named
                                                                    // recordattachment, so any other child leaves the
                                                                    // candidate empty and it fails the filter below.
                                                                    foreach (XmlNode nodechild1 in nodechild2.ChildNodes)
                                                                    {
                                                                        switch (nodechild1.Name.ToLower())
                                                                        {
                                                                            case "recordattachment":
                                                                                foreach (XmlNode nodechild0 in nodechild1.ChildNodes)
                                                                                {
                                                                                    switch (nodechild0.Name.ToLower())
                                                                                    {
                                                                                        case "filedescription":
                                                                                            objRecAttachmentsObject.fileDescription = nodechild0.InnerText;
                                                                                            break;
                                                                                        case "fileextension":
                                                                                            objRecAttachmentsObject.fileExtension = nodechild0.InnerText;
                                                                                            break;
                                                                                        case "filetype":
                                                                                            objRecAttachmentsObject.fileType = nodechild0.InnerText;
                                                                                            break;
                                                                                        case "filefield":
                                                                                            objRecAttachmentsObject.fileField = nodechild0.InnerText;
                                                                                            break;
                                                                                    }
                                                                                }
                                                                                break;
                                                                        }
                                                                        // An attachment is kept only when its description,
                                                                        // type and extension are all non-empty; the file
                                                                        // data itself is not checked.
                                                                        if (objRecAttachmentsObject.fileDescription != "" && objRecAttachmentsObject.fileType != "" && objRecAttachmentsObject.fileExtension != "")
                                                                        {
                                                                            arrLstRecAttachmentsObject.Add(objRecAttachmentsObject);
                                                                        }
                                                                        // A new candidate is created whether or not the
                                                                        // previous one was kept, so a rejected attachment's
                                                                        // values never carry into the next one.
                                                                        objRecAttachmentsObject = new RecordAttachmentsObject();
                                                                    }

                                                                    // The array counts only kept attachments. For
                                                                    // example, three recordattachment children where one
                                                                    // has an empty filetype give a length-2 array.
                                                                    arrRecAttachmentsObject = new RecordAttachmentsObject[arrLstRecAttachmentsObject.Count];
                                                                    arrLstRecAttachmentsObject.CopyTo(arrRecAttachmentsObject);
                                                                    arrLstRecAttachmentsObject.Clear();
                                                                    objTransDetailsObject.recAttachments = arrRecAttachmentsObject;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // The transaction is added after all its fields and
                                                // attachments are read, so its recAttachments array
                                                // is already final when it is stored.
                                                arrLstTransDetailsObject.Add(objTransDetailsObject);
                                                objTransDetailsObject = new TransactionDetailsObject();
                                            }
                                            // One array per requests group. Copying and then
                                            // clearing the shared list keeps later form 4 elements
                                            // from inheriting these transactions.
                                            arrTransDetailsObject = new TransactionDetailsObject[arrLstTransDetailsObject.Count];
                                            arrLstTransDetailsObject.CopyTo(arrTransDetailsObject);
                                            arrLstTransDetailsObject.Clear();
                                            objD4RequestToRegistrarObject.transactionDetails = arrTransDetailsObject;
                                            break;
                                    }
                                }
                                objTMObject.d4RequestToRegistrar = objD4RequestToRegistrarObject;
                                break;
                            /* ------- Form 6 ---------*/
                            case "d6definitivestatement":
                                // Form 6 carries the definitive statement text, the explanatory
                                // statement text, the drawings list and its own attachments.
                                objD6StatementObject = new D6StatementObject();
                                foreach (XmlNode nodechilds in nodechild.ChildNodes)
                                {
                                    switch (nodechilds.Name.ToLower())
                                    {
                                        case "definitivestatement":
                                            // Both statements are stored as the element's full
                                            // inner text. If they contain child markup, the tags
                                            // are dropped and only their text is concatenated.
                                            objD6StatementObject.definitiveStatement = nodechilds.InnerText;
                                            break;
                                        case "explanatorystatement":
                                            objD6StatementObject.explanatoryStatement = nodechilds.InnerText;
                                            break;
                                        case "drawings": //contains diff views of same article in case articles has diff views.
                                            // Each drawing object is filled from one drawing child
                                            // and then replaced with a new one after it is stored.
                                            objDrawingObject = new DrawingObject();
                                            /// loop through each record
                                            foreach (XmlNode node in nodechilds.ChildNodes)
                                            {
                                                // Only children named drawing are read. Their
                                                // extension, Base64 image and view description come
                                                // from direct children.
                                                switch (node.Name.ToLower())
                                                {
                                                    case "drawing":
                                                        foreach (XmlNode node1 in node.ChildNodes)
                                                        {
                                                            switch (node1.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    // The extension text is stored as given, with no
                                                                    // check that it matches the decoded image.
                                                                    objDrawingObject.extenstion = node1.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // The drawing arrives as Base64 text and is turned
                                                                    // into image data here; bad Base64 would fail the
                                                                    // whole file through the outer catch.
                                                                    objDrawingObject.imageData = cm.Base64ToImage(node1.InnerText);
                                                                    break;
                                                                case "drawingviewdescription":
                                                                    objDrawingObject.drawingViewDescription = node1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, each child of drawings adds
                                                // one entry, even when it is not a drawing element.
                                                arrLstDrawingObject.Add(objDrawingObject);
                                                // A new instance after each add keeps one drawing's
                                                // image from appearing in the next entry.
                                                objDrawingObject = new DrawingObject();
                                            }

                                            // The drawing count equals the number of children of
                                            // drawings. An empty drawings element gives a
                                            // zero-length array.
                                            arrDrawingObject = new DrawingObject[arrLstDrawingObject.Count];
                                            arrLstDrawingObject.CopyTo(arrDrawingObject);
                                            arrLstDrawingObject.Clear();
                                            objD6StatementObject.drawings = arrDrawingObject;
                                            break;
                                        case "recordattachements":
                                            // Form 6 attachments follow the same fill, filter and
                                            // copy steps as the transaction attachments.
                                            objRecAttachmentsObject = new RecordAttachmentsObject();
                                            foreach (XmlNode node in nodechilds.ChildNodes)
                                            {
                                                switch (node.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode node1 in node.ChildNodes)
                                                        {
                                                            switch (node1.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    objRecAttachmentsObject.fileDescription = node1.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    objRecAttachmentsObject.fileExtension = node1.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    objRecAttachmentsObject.fileType = node1.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    objRecAttachmentsObject.fileField = node1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                if (objRecAttachmentsObject.fileDescription != "" && objRecAttachmentsObject.fileType != "" && objRecAttachmentsObject.fileExtension != "")
                                                {
                                                    arrLstRecAttachmentsObject.Add(objRecAttachmentsObject);
                                                }
                                                // The candidate is replaced after every child, kept
                                                // or not.
                                                objRecAttachmentsObject = new RecordAttachmentsObject();
                                            }
                                            // The shared attachment list is copied and cleared
                                            // here as well, keeping form 6 attachments separate
                                            // from other groups.
                                            arrRecAttachmentsObject = new RecordAttachmentsObject[arrLstRecAttachmentsObject.Count];
                                            arrLstRecAttachmentsObject.CopyTo(arrRecAttachmentsObject);
                                            arrLstRecAttachmentsObject.Clear();
                                            objD6StatementObject.recAttachments = arrRecAttachmentsObject;
                                            break;
                                    }
                                }
                                objTMObject.d6DefinitiveStatement = objD6StatementObject;
                                break;
                            // -------- Form 8 ---------
                            case "d8publication":
                                // Form 8 is the publication data: abstract text, two display
                                // flags, one drawing, one abstract image and attachments.
                                objD8PublicationObject = new D8PublicationObject();
                                foreach (XmlNode nodechilds in nodechild.ChildNodes)
                                {
                                    switch (nodechilds.Name.ToLower())
                                    {
                                        case "abstract":
                                            // The abstract text is stored as the element's full
                                            // inner text.
                                            objD8PublicationObject.designAbstract = nodechilds.InnerText;
                                            break;
                                        case "displaydrawing":
                                            // The displaydrawing element sets the displayDevice
                                            // property, using the same exact "true" or "1" rule.
                                            if (nodechilds.InnerText == "true" || nodechilds.InnerText == "1")
                                            {
                                                objD8PublicationObject.displayDevice = true;
                                            }
                                            else
                                            {
                                                objD8PublicationObject.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            // Here the drawing's fields sit directly under the
                                            // drawing element, with no drawings wrapper or
                                            // per-drawing loop as in form 6.
                                            objDrawingObject = new DrawingObject();
                                            // Extension, Base64 image and view description are
                                            // read just as in form 6. Any other child is skipped.
                                            foreach (XmlNode node in nodechilds.ChildNodes)
                                            {
                                                switch (node.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        objDrawingObject.extenstion = node.InnerText;
                                                        break;
                                                    case "drawingfield":
                                                        objDrawingObject.imageData = cm.Base64ToImage(node.InnerText);
                                                        break;
                                                    case "drawingviewdescription":
                                                        objDrawingObject.drawingViewDescription = node.InnerText;
                                                        break;
                                                }
                                            }
                                            // Publication data holds a single drawing; if the
                                            // element repeats, the last one replaces the earlier.
                                            objD8PublicationObject.drawing = objDrawingObject;
                                            break;
                                        case "displayabstractimage":
                                            // The displayabstractimage element sets
                                            // displayAbstractDevice, using the same exact-text
                                            // rule.
                                            if (nodechilds.InnerText == "true" || nodechilds.InnerText == "1")
                                            {
                                                objD8PublicationObject.displayAbstractDevice = true;
                                            }
                                            else
                                            {
                                                objD8PublicationObject.displayAbstractDevice = false;
                                            }
                                            break;
                                        case "abstractimage":
                                            // The abstract image is also held as a DrawingObject,
                                            // but its children are named abstractfileextension and
                                            // abstractfield. No view description is read for it.
                                            objDrawingObject = new DrawingObject();
                                            foreach (XmlNode node in nodechilds.ChildNodes)
                                            {
                                                switch (node.Name.ToLower())
                                                {
                                                    case "abstractfileextension":
                                                        objDrawingObject.extenstion = node.InnerText;
                                                        break;
                                                    case "abstractfield":
                                                        // Bad Base64 here ends the whole parse through the
                                                        // outer catch, just as it does for drawings.
                                                        objDrawingObject.imageData = cm.Base64ToImage(node.InnerText);
                                                        break;
                                                }
                                            }
                                            // A repeated abstractimage element would replace the
                                            // earlier one, since the property is simply assigned.
                                            objD8PublicationObject.abstractDrawing = objDrawingObject;
                                            break;
                                        case "recordattachements":
                                            // Publication attachments use the same filter and the
                                            // shared list once more.
                                            objRecAttachmentsObject = new RecordAttachmentsObject();
                                            foreach (XmlNode node in nodechilds.ChildNodes)
                                            {
                                                switch (node.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode node1 in node.ChildNodes)
                                                        {
                                                            switch (node1.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    objRecAttachmentsObject.fileDescription = node1.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    objRecAttachmentsObject.fileExtension = node1.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    objRecAttachmentsObject.fileType = node1.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    objRecAttachmentsObject.fileField = node1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                if (objRecAttachmentsObject.fileDescription != "" && objRecAttachmentsObject.fileType != "" && objRecAttachmentsObject.fileExtension != "")
                                                {
                                                    arrLstRecAttachmentsObject.Add(objRecAttachmentsObject);
                                                }
                                                // The candidate is replaced after every child so
                                                // that rejected values never carry over.
                                                objRecAttachmentsObject = new RecordAttachmentsObject();
                                            }
                                            // Copying and clearing the list keeps form 8
                                            // attachments out of the record-level group that may
                                            // follow.
                                            arrRecAttachmentsObject = new RecordAttachmentsObject[arrLstRecAttachmentsObject.Count];
                                            arrLstRecAttachmentsObject.CopyTo(arrRecAttachmentsObject);
                                            arrLstRecAttachmentsObject.Clear();
                                            objD8PublicationObject.recAttachments = arrRecAttachmentsObject;
                                            break;
                                    }
                                }
                                objTMObject.d8Publication = objD8PublicationObject;
                                break;
                            //for general attachments
                            case "recordattachements":
                                {
                                    // Record-level attachments sit directly under D1NewDesign,
                                    // outside any form. The same three non-empty fields are
                                    // required for an attachment to be kept.
                                    objRecAttachmentsObject = new RecordAttachmentsObject();
                                    // Only children named recordattachment supply fields. Any
                                    // other child leaves the candidate empty, so the filter drops
                                    // it.
                                    foreach (XmlNode node in nodechild.ChildNodes)
                                    {
                                        switch (node.Name.ToLower())
                                        {
                                            case "recordattachment":
                                                foreach (XmlNode node1 in node.ChildNodes)
                                                {
                                                    switch (node1.Name.ToLower())
                                                    {
                                                        case "filedescription":
                                                            objRecAttachmentsObject.fileDescription = node1.InnerText;
                                                            break;
                                                        case "fileextension":
                                                            objRecAttachmentsObject.fileExtension = node1.InnerText;
                                                            break;
                                                        case "filetype":
                                                            objRecAttachmentsObject.fileType = node1.InnerText;
                                                            break;
                                                        case "filefield":
                                                            objRecAttachmentsObject.fileField = node1.InnerText;
                                                            break;
                                                    }
                                                }
                                                break;
                                        }
                                        if (objRecAttachmentsObject.fileDescription != "" && objRecAttachmentsObject.fileType != "" && objRecAttachmentsObject.fileExtension != "")
                                        {
                                            arrLstRecAttachmentsObject.Add(objRecAttachmentsObject);
                                        }
                                        // A new candidate after each child keeps one attachment's
                                        // fields out of the next.
                                        objRecAttachmentsObject = new RecordAttachmentsObject();
                                    }
                                    // The array length equals the number kept. If every attachment
                                    // fails the filter, the record gets a zero-length array.
                                    arrRecAttachmentsObject = new RecordAttachmentsObject[arrLstRecAttachmentsObject.Count];
                                    arrLstRecAttachmentsObject.CopyTo(arrRecAttachmentsObject);
                                    arrLstRecAttachmentsObject.Clear();
                                    objTMObject.recAttachments = arrRecAttachmentsObject;
                                }
                                break;
                        }
                    }

                    // Every record that parses is marked Pending; the summary row uses the
                    // articles as title and the classification number as class.
                    objTMObject.recordStatus = "Pending";
                    // The array order matches the column order set up at the top. For example, a
                    // record with uniqueReference "A1" and articles "Chair" adds the row A1,
                    // Chair, its classification text, Pending. A row is added only after the whole
                    // record parsed without an exception.
                    dvOK.Table.Rows.Add(new string[] { objTMObject.uniqueReference, objTMObject.articles, objTMObject.internationalClassificationNumber, objTMObject.recordStatus });
                }
            }
            catch (Exception err)
            {
                // The catch takes every exception type, so callers only ever see a failure as a
                // null return. The log target joins two configuration lookups whose keys are the
                // enum members' names, produced by ToString. Only the exception message is written
                // here, appended straight after the fixed text with no separator.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + err.Message);

                // On any failure the summary view is dropped, and the method returns null.
                dvOK = null;
                // Because of this, a failure in a later record also discards the earlier ones: an
                // error in the third of five records returns null, not the second record.
                objTMObject = null;
                try
                {
                    // Reporting to the web service is wrapped in its own try so that a network or
                    // service failure here cannot escape the outer catch; the local log entry
                    // written above is then the only trace.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient cwsClient = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This sets the protocol for the whole process, not just this client, and it
                    // must be set before the first call on the client opens a connection.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    // The service gets the user's account, password and service key from
                    // GlobalVariables, an empty third argument, and a message that joins the
                    // exception type, message and stack trace with " - ". The client label is
                    // built from the assembly version through string.Format.
                    cwsClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                        "Error catched in the specific method." + err.GetType() + " - " + err.Message + " - " + err.StackTrace,
                        "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                { 
                    //not used
                }
            }
            finally
            {
                // Closing in finally releases the file after both success and failure. Load has
                // already read everything the document needs, so closing here does not affect the
                // parsed objects.
                xmlReader.Close();
            }

            // Each D1NewDesign pass replaces this object, so after the loop it holds the last
            // record in the file, or an empty object when there are none.
            return objTMObject;
        }
    }
}

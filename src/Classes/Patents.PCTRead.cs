/*
 * Reads one XML batch file of applications into a DataView of summary rows. The file is loaded
 * whole into an XmlDocument, and the children of a p25pct_batch root are walked in document order.
 * A batchdetails element replaces the current BatchObject, and each p25newpct element fills a new
 * P25PCTObject, with its nested groups collected through scratch holders and shared lists.
 * Transaction fees are summed per application and written back onto the current batch's cost text.
 * Each finished application adds one row. Any exception is logged locally, reported to a web
 * service if it can be reached, and makes the method return null.
 */
using TorteVik.CUBAApplicationWS;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Xml;
using Document = iTextSharp.text.Document;

namespace TorteVik.Classes
{
    internal partial class Patents
    {
        #region PCT

        /// <summary>
        /// Parses one batch file and returns one row per application, with reference, title,
        /// classes, status, batch number and the fixed type "PCT". It returns null when anything in
        /// the file fails to parse, even if rows were already added, so callers must check for null
        /// before binding.
        /// </summary>
        public DataView PCTRead(string xmlFile)
        {
            // The column order here must match the value order in Rows.Add further down, because
            // rows are added by position and not by name.
            DataView dataSource = new DataView(new DataTable("XmlData"));
            // Columns.Add with only a name creates string columns, so every cell holds text. The
            // numeric batch total never reaches this table. UniqueNo is filled from the
            // uniquereference element, not from the pctnumber element, which stays only on the
            // application object.
            dataSource.Table.Columns.Add("UniqueNo");
            // Title receives the title element's InnerText, which joins the text of any nested
            // markup inside it and is not trimmed.
            dataSource.Table.Columns.Add("Title");
            // Class holds the semicolon-joined classification string. It is built after each
            // application has been read in full, once its register group is complete.
            dataSource.Table.Columns.Add("Class");
            // Status gets the value assigned just before each row is added, so it never reflects
            // any status text from the file.
            dataSource.Table.Columns.Add("Status");
            // BatchNo comes from whichever batch is current when the application ends.
            // Applications placed before the first batchdetails element take the batch number of
            // the BatchObject created just before the loop.
            dataSource.Table.Columns.Add("BatchNo");
            // XMLType is the sixth value in each row. Since that value is a literal, every row
            // added here carries the same text in this column.
            dataSource.Table.Columns.Add("XMLType");

            // These objects are scratch holders. Each one is replaced with a fresh instance before
            // every element that fills it, so values never carry over from a previous application.
            P25PCTObject pct25 = new P25PCTObject();
            // This instance is replaced just before the loop starts. Batch values seen by any row
            // therefore come from that replacement or from a later batchdetails element.
            BatchObject batch = new BatchObject();
            // The tree is read only through ChildNodes and InnerText, never by path queries.
            // Elements are found by their exact nesting, and their names are matched after
            // lowercasing.
            XmlDocument doc = new XmlDocument();
            // Starts as null and is assigned as the first statement inside the try, so the finally
            // block can reach the same reader.
            XmlTextReader reader = null;
            // One drawing holder serves both the main drawing and the abstract image. Each of
            // those cases starts from a new instance, so the two stored drawings are separate
            // objects.
            DrawingObject draw = new DrawingObject();
            // Declared without a value. A new array is made from the transaction list at the end
            // of every requests element, sized to exactly the number of entries collected.
            TransactionDetailsObject[] transactD;
            // Holds one transaction while its details are read. It is added to the list and
            // renewed after every child of requests.
            TransactionDetailsObject td = new TransactionDetailsObject();
            // This array variable is reassigned for each of the four applicant-style groups:
            // applicants, substituted applicants, assignees and inventors.
            ApplicantObject[] appObj;
            // One holder is shared by the same four groups. Each group renews it before reading,
            // and again after each entry is added to the list.
            ApplicantObject app = new ApplicantObject();
            // Kept apart from the applicant holder, so reading the address for service never
            // touches an applicant entry in progress.
            ApplicantObject ads = new ApplicantObject();
            PriorityObject[] priorities;
            // Holds one priority while its fields are read. It is renewed after each child of
            // priorities, so no priority values carry into the next entry.
            PriorityObject pri = new PriorityObject();
            RecordAttachmentsObject[] rAttachs;
            // One attachment holder is used by three groups: transaction attachments, publication
            // attachments and application-level attachments. Every group renews it before and
            // after each child.
            RecordAttachmentsObject rAttach = new RecordAttachmentsObject();
            // Register holder, renewed at each p2register element and attached to the application
            // when that element ends.
            P2RegisterObject p2reg = new P2RegisterObject();
            // Request holder, renewed at each p4requesttoregistrar element. It receives the
            // transaction array built under requests.
            P4RequestToRegistrarObject p4 = new P4RequestToRegistrarObject();
            // Publication holder, renewed at each p8publication element. Its drawing, abstract
            // image and attachments are set inside that case.
            P8PublicationObject p8 = new P8PublicationObject();
            IPCNumberObject[] ipcs;
            // Holds one classification entry. It is renewed after each child of an ipc element, so
            // a section, class and subclass belong to one entry only.
            IPCNumberObject ipc = new IPCNumberObject();

            // Takes the file name with no folder or extension. For example, a path ending in
            // batch01.xml gives batch01.
            string xmlFileName = Path.GetFileNameWithoutExtension(xmlFile);

            // These lists are shared by every group in every application. Each one is copied into
            // an array and then cleared right away, so it is empty again before the next group
            // starts.
            ArrayList extraDetails = new ArrayList();
            // Collects one entry per child of a requests element. The list is turned into the
            // request's transaction array and cleared when that element ends.
            ArrayList transacts = new ArrayList();
            // Shared by all three attachment groups. Sharing works because each group copies and
            // clears the list before control can reach another group's code.
            ArrayList recAtts = new ArrayList();
            // Shared by the four applicant-style groups under applicants and p2register. Each
            // group clears it after copying, so counts never mix between groups.
            ArrayList appArr = new ArrayList();
            // Collects priorities for one priorities element, then is copied to an array and
            // cleared.
            ArrayList priArr = new ArrayList();
            ArrayList drawList = new ArrayList();
            ArrayList legalArr = new ArrayList();
            ArrayList statusArr = new ArrayList();
            ArrayList conventionArr = new ArrayList();
            // Collects classification entries for one ipc element. It is copied to an array and
            // cleared before the register group goes on.
            ArrayList ipcArr = new ArrayList();

            // Everything from opening the file to adding the last row runs inside this try. A
            // missing file, a malformed document or a bad value at any depth all lead to the same
            // catch.
            try
            {
                // The reader is kept in a variable declared outside the try so that the finally
                // block can close it.
                reader = new XmlTextReader(xmlFile);
                // Whitespace nodes are dropped, so the child lists hold only markup nodes. The
                // loops below that add one entry per child count on this.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities are never fetched while the file
                // loads.
                reader.XmlResolver = null;
                // The whole file is loaded into memory before any values are read. A file that is
                // not well-formed throws here and is handled by the catch below, which returns
                // null.
                doc.Load(reader);

                // Applications that appear before any batchdetails element get their batch number
                // and cost from this empty batch.
                batch = new BatchObject();
                // The document's direct children include the XML declaration and any top-level
                // comments as well as the root element. Those other nodes fail the name test and
                // are skipped.
                foreach (XmlNode mainNode in doc.ChildNodes)
                {
                    // Check if it is the root node = p25pct_batch (for the sets of batches)
                    if (mainNode.Name.ToLower() == "p25pct_batch")
                    {
                        // Only direct children of the root are visited here, so batchdetails or
                        // p25newpct elements nested any deeper are never read.
                        XmlNodeList mainBranches = mainNode.ChildNodes;

                        // Batch details and applications are handled in document order. An
                        // application's fee is added to whichever batch was read most recently.
                        foreach (XmlNode node in mainBranches)
                        {
                            // Every name test in this method lowercases the node name first.
                            // BatchDetails and BATCHDETAILS therefore match too, but the letters
                            // of each element name must still be exact.
                            if (node.Name.ToLower() == "batchdetails")
                            {
                                // Each batchdetails element starts a new batch. Any applications
                                // that follow are charged to it and labelled with its number.
                                batch = new BatchObject();
                                // Enumerating an XmlNode directly walks its child nodes in order,
                                // the same as using ChildNodes.
                                foreach (XmlNode childNode in node)
                                {
                                    // Child names with no matching case fall through the switch
                                    // and are ignored, so extra elements in a batch header have no
                                    // effect.
                                    switch (childNode.Name.ToLower())
                                    {
                                        // If batchnumber appears more than once, the later text
                                        // replaces the earlier. The same rule holds for every
                                        // field in the switches of this method.
                                        case "batchnumber":
                                            batch.batchNumber = childNode.InnerText;
                                            break;
                                        // The unique code, user account and record count are
                                        // stored as text on the batch object only. None of them
                                        // goes into a row.
                                        case "uniquecode":
                                            batch.uniqueCode = childNode.InnerText;
                                            break;
                                        case "useraccount":
                                            batch.userAccount = childNode.InnerText;
                                            break;
                                        // The record count is stored as text only. Nothing
                                        // compares it with the number of applications that follow.
                                        case "recordcount":
                                            batch.recordCount = childNode.InnerText;
                                            break;
                                        // The stored cost is read back with an invariant-culture
                                        // double.Parse each time a p4requesttoregistrar element
                                        // ends. Its text must therefore use a dot as the decimal
                                        // separator, as in 12.50.
                                        case "estimatedbatchcost":
                                            // A blank cost is stored as "0" so that the fee total
                                            // later on can parse it without throwing.
                                            if (childNode.InnerText.Trim() != "")
                                            {
                                                // Non-blank text is stored as given, spaces
                                                // included. The later parse accepts leading and
                                                // trailing white space, so " 12.5 " still reads as
                                                // 12.5.
                                                batch.estimatedBatchCost = childNode.InnerText;
                                            }
                                            else
                                            {
                                                batch.estimatedBatchCost = "0";
                                            }
                                            break;
                                        // The payment method text is stored as given. Nothing here
                                        // checks it against a fixed set of values.
                                        case "paymentmethod":
                                            batch.paymentMethod = childNode.InnerText;
                                            break;
                                        // The creation date is kept as text and is not parsed or
                                        // checked against any format.
                                        case "creationdate":
                                            batch.creationDate = childNode.InnerText;
                                            break;
                                    }
                                }
                            }
                            else if (node.Name.ToLower() == "p25newpct")
                            {
                                // A new application object per p25newpct element means fields
                                // absent from this element are not taken from the previous
                                // application.
                                pct25 = new P25PCTObject();
                                // Both totals start at zero for each application, so one
                                // application's fees never spill into the next.
                                double totalfee = 0, totalPatfeeValue = 0;
                                // Children are handled in file order. Order matters where two
                                // children write the same field, and for fees, because the batch
                                // total is updated at the moment the p4requesttoregistrar child is
                                // reached.
                                foreach (XmlNode childNode in node)
                                {
                                    switch (childNode.Name.ToLower())
                                    {
                                        // This value becomes the UniqueNo cell. If the element is
                                        // absent, the cell gets whatever the new application
                                        // object holds for it.
                                        case "uniquereference":
                                            pct25.uniqueReference = childNode.InnerText;
                                            break;
                                        // The PCT number is stored on the application object but
                                        // is not one of the row's values.
                                        case "pctnumber":
                                            pct25.pctNumber = childNode.InnerText;
                                            break;
                                        // InnerText is used, so any markup nested inside title is
                                        // flattened into its text.
                                        case "title":
                                            pct25.patentTitle = childNode.InnerText;
                                            break;
                                        // Kept as raw text; no date parsing happens here.
                                        case "internationalfilingdate":
                                            pct25.internationalFilingDate = childNode.InnerText;
                                            break;
                                        case "applicants":
                                            // This holder is filled from one applicant element and
                                            // replaced after each child, so every child yields its
                                            // own entry.
                                            app = new ApplicantObject();
                                            // For example, an applicants element holding two
                                            // applicant children with an XML comment between them
                                            // gives an array of three entries. The middle entry
                                            // has no fields set, because comments are kept as
                                            // child nodes.
                                            foreach (XmlNode items in childNode.ChildNodes)
                                            {
                                                switch (items.Name.ToLower())
                                                {
                                                    // Only children named applicant fill fields. The add
                                                    // after the switch runs for every child regardless
                                                    // of its name.
                                                    case "applicant":
                                                        // Within one applicant element, a repeated child
                                                        // such as two name elements leaves the later text in
                                                        // place.
                                                        foreach (XmlNode item in items.ChildNodes)
                                                        {
                                                            switch (item.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    app.name = item.InnerText;
                                                                    break;
                                                                case "address":
                                                                    app.address = item.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    app.countryCode = item.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    app.zipCode = item.InnerText;
                                                                    break;
                                                                case "town":
                                                                    app.town = item.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    app.phone = item.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    app.fax = item.InnerText;
                                                                    break;
                                                                case "email":
                                                                    app.email = item.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact text "true" or "1" counts as set.
                                                                    // Any other text, including "True" and an empty
                                                                    // value, gives false.
                                                                    if (item.InnerText == "true" || item.InnerText == "1")
                                                                    {
                                                                        app.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        app.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // An entry is added for every child of the
                                                // applicants element, not only for applicant
                                                // elements. A child with another name adds an
                                                // applicant with no fields set.
                                                appArr.Add(app);
                                                // Renewing the holder after every child means fields
                                                // set from one applicant element never show up on
                                                // the next entry.
                                                app = new ApplicantObject();
                                            }

                                            // The array is sized from the list and the list is
                                            // then cleared. This keeps the applicant count for
                                            // this application independent of any other group.
                                            appObj = new ApplicantObject[appArr.Count];
                                            appArr.CopyTo(appObj);
                                            appArr.Clear();
                                            // If the applicants element appears twice in one
                                            // application, the second array replaces the first
                                            // rather than adding to it.
                                            pct25.applicant = appObj;
                                            break;
                                        case "addressforservice":
                                            // The address for service is a single object, not a
                                            // list. If the element appears more than once, the
                                            // last one wins.
                                            ads = new ApplicantObject();
                                            // The address fields sit directly under
                                            // addressforservice with no wrapping element. This is
                                            // unlike applicants, where each person has an
                                            // applicant element of its own.
                                            foreach (XmlNode item in childNode.ChildNodes)
                                            {
                                                switch (item.Name.ToLower())
                                                {
                                                    case "name":
                                                        ads.name = item.InnerText;
                                                        break;
                                                    case "address":
                                                        ads.address = item.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        ads.countryCode = item.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        ads.zipCode = item.InnerText;
                                                        break;
                                                    case "town":
                                                        ads.town = item.InnerText;
                                                        break;
                                                    case "phone":
                                                        ads.phone = item.InnerText;
                                                        break;
                                                    case "fax":
                                                        ads.fax = item.InnerText;
                                                        break;
                                                    case "email":
                                                        ads.email = item.InnerText;
                                                        break;
                                                }
                                            }
                                            // Attached after all children are read, so the
                                            // application receives a complete address object, even
                                            // one with no fields set.
                                            pct25.addressForService = ads;
                                            break;
                                        case "filedinenglish":
                                            // Every lodged flag below uses the same rule: only
                                            // "true" or "1" sets it.
                                            if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                            {
                                                pct25.filedInEnglish = true;
                                            }
                                            else
                                            {
                                                pct25.filedInEnglish = false;
                                            }
                                            break;
                                        case "p2registerlodged":
                                            // If a lodged element is absent from the application,
                                            // its flag keeps the value the new application object
                                            // started with, since no case runs for it.
                                            if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                            {
                                                pct25.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                pct25.p2RegisterLodged = false;
                                            }
                                            break;
                                        case "p3declarationlodged":
                                            if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                            {
                                                pct25.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                pct25.p3DeclarationLodged = false;
                                            }
                                            break;
                                        case "p4requesttoregistrarlodged":
                                            if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                            {
                                                pct25.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                pct25.p4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "p7specificationlodged":
                                            if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                            {
                                                pct25.p7SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                pct25.p7SpecificationLodged = false;
                                            }
                                            break;
                                        case "p8publicationlodged":
                                            if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                            {
                                                pct25.p8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                pct25.p8PublicationLodged = false;
                                            }
                                            break;
                                        case "p26statementlodged":
                                            if (childNode.InnerText == "true" || childNode.InnerText == "1")
                                            {
                                                pct25.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                pct25.p26StatementLodged = false;
                                            }
                                            break;
                                        case "specificationpages":
                                            // Page counts are kept as raw text and are not checked
                                            // for numbers here.
                                            pct25.specificationPages = childNode.InnerText;
                                            break;
                                        case "drawingpages":
                                            pct25.drawingPages = childNode.InnerText;
                                            break;
                                        case "p2register":
                                            // If a file has more than one p2register element, the
                                            // last one replaces the earlier ones on the
                                            // application.
                                            p2reg = new P2RegisterObject();
                                            // Each child of p2register is matched by name. Lists
                                            // inside it are built and cleared before the next
                                            // child, so register-level values and groups can
                                            // appear in any order.
                                            foreach (XmlNode item in childNode.ChildNodes)
                                            {
                                                switch (item.Name.ToLower())
                                                {
                                                    // The provisional number and lodging date are stored
                                                    // as raw text with no checks.
                                                    case "provisionalapplicationnumber":
                                                        p2reg.provApplicationNumber = item.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        p2reg.provisionalLodgingDate = item.InnerText;
                                                        break;
                                                    case "ipc":
                                                        // Each child of the ipc element adds one
                                                        // classification entry. The entry holds the section,
                                                        // class and subclass taken from its
                                                        // internationalclassificationnumber element.
                                                        ipc = new IPCNumberObject();
                                                        // For example, an ipc element with two
                                                        // internationalclassificationnumber children giving
                                                        // A/01/B and C/07/D produces a two-entry array in
                                                        // that order.
                                                        foreach (XmlNode item1 in item.ChildNodes)
                                                        {
                                                            switch (item1.Name.ToLower())
                                                            {
                                                                // Only a child named
                                                                // internationalclassificationnumber fills the three
                                                                // parts of an entry.
                                                                case "internationalclassificationnumber":
                                                                    // Only the section, class and subclass children are
                                                                    // read. Anything else inside the classification
                                                                    // element is ignored, and a repeated child leaves
                                                                    // its later text.
                                                                    foreach (XmlNode child in item1.ChildNodes)
                                                                    {
                                                                        switch (child.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                ipc.section = child.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                ipc.ipcClass = child.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                ipc.subClass = child.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // The entry is added even when a child has another
                                                            // name. In that case its section, class and subclass
                                                            // stay as the new object left them.
                                                            ipcArr.Add(ipc);
                                                            ipc = new IPCNumberObject();
                                                        }

                                                        ipcs = new IPCNumberObject[ipcArr.Count];
                                                        ipcArr.CopyTo(ipcs);
                                                        ipcArr.Clear();
                                                        // A second ipc element in the same register replaces
                                                        // this array, so only the last ipc group feeds the
                                                        // Class column.
                                                        p2reg.internationalClassificationNumber = ipcs;
                                                        break;
                                                    case "applicantssubstituted":
                                                        // Substituted applicants read only contact fields.
                                                        // The displayowncountry flag is not read for this
                                                        // group.
                                                        app = new ApplicantObject();
                                                        // One entry is added per child of
                                                        // applicantssubstituted, in file order, using the
                                                        // same add-and-renew steps as the applicants group.
                                                        foreach (XmlNode item1 in item.ChildNodes)
                                                        {
                                                            switch (item1.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode item2 in item1.ChildNodes)
                                                                    {
                                                                        switch (item2.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                app.name = item2.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                app.address = item2.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                app.countryCode = item2.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                app.zipCode = item2.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                app.town = item2.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                app.phone = item2.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                app.fax = item2.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                app.email = item2.InnerText;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }

                                                            // The shared applicant list was cleared when the
                                                            // previous group ended, so here it holds only this
                                                            // group's entries.
                                                            appArr.Add(app);
                                                            app = new ApplicantObject();
                                                        }

                                                        appObj = new ApplicantObject[appArr.Count];
                                                        appArr.CopyTo(appObj);
                                                        appArr.Clear();
                                                        // Substituted applicants are stored on the register
                                                        // object, not on the application's own applicant
                                                        // array.
                                                        p2reg.applicantSubstituted = appObj;
                                                        break;
                                                    case "assignees":
                                                        // Assignees, and the inventors below, read only
                                                        // name, address, country code and zip code.
                                                        app = new ApplicantObject();
                                                        // Each child of assignees yields one entry. Phone,
                                                        // fax, email and town children inside an assignee
                                                        // are not read.
                                                        foreach (XmlNode item1 in item.ChildNodes)
                                                        {
                                                            switch (item1.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode item2 in item1.ChildNodes)
                                                                    {
                                                                        switch (item2.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                app.name = item2.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                app.address = item2.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                app.countryCode = item2.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                app.zipCode = item2.InnerText;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }

                                                            appArr.Add(app);
                                                            app = new ApplicantObject();
                                                        }

                                                        appObj = new ApplicantObject[appArr.Count];
                                                        appArr.CopyTo(appObj);
                                                        appArr.Clear();
                                                        // Stored on the register object; a second assignees
                                                        // element replaces this array.
                                                        p2reg.assignees = appObj;
                                                        break;
                                                    case "inventors":
                                                        app = new ApplicantObject();
                                                        // Inventors follow the same steps as assignees,
                                                        // including one entry for every child whatever its
                                                        // name.
                                                        foreach (XmlNode item1 in item.ChildNodes)
                                                        {
                                                            switch (item1.Name.ToLower())
                                                            {
                                                                case "inventor":
                                                                    foreach (XmlNode item2 in item1.ChildNodes)
                                                                    {
                                                                        switch (item2.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                app.name = item2.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                app.address = item2.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                app.countryCode = item2.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                app.zipCode = item2.InnerText;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }

                                                            appArr.Add(app);
                                                            app = new ApplicantObject();

                                                        }

                                                        appObj = new ApplicantObject[appArr.Count];
                                                        appArr.CopyTo(appObj);
                                                        appArr.Clear();
                                                        // The inventor array is built after the loop, so its
                                                        // length equals the number of child nodes of
                                                        // inventors.
                                                        p2reg.inventors = appObj;
                                                        break;
                                                    case "priorities":
                                                        // Priority values are stored as raw text. Dates are
                                                        // not parsed here, so format errors pass through
                                                        // unnoticed.
                                                        pri = new PriorityObject();
                                                        // For example, a priorities element with two
                                                        // priority children gives a two-entry array in file
                                                        // order. Each entry holds its number, country, date,
                                                        // type and restrictions as text.
                                                        foreach (XmlNode item1 in item.ChildNodes)
                                                        {
                                                            switch (item1.Name.ToLower())
                                                            {
                                                                // Only children named priority fill fields. Any
                                                                // other child still adds an entry after the switch.
                                                                case "priority":
                                                                    foreach (XmlNode item2 in item1.ChildNodes)
                                                                    {
                                                                        switch (item2.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                pri.priorityNo = item2.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                pri.priorityCountry = item2.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                pri.priorityDate = item2.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                pri.priorityType = item2.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                pri.restrictions = item2.InnerText;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }

                                                            priArr.Add(pri);
                                                            pri = new PriorityObject();
                                                        }

                                                        priorities = new PriorityObject[priArr.Count];
                                                        priArr.CopyTo(priorities);
                                                        priArr.Clear();
                                                        // A later priorities element in the same register
                                                        // replaces this array.
                                                        p2reg.priority = priorities;
                                                        break;
                                                    case "additiontopatentno":
                                                        // The addition, fresh-application and change-date
                                                        // values are stored as plain text and are not parsed
                                                        // or checked.
                                                        p2reg.additionToPatentNo = item.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        p2reg.freshApplicationBasedOn = item.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        p2reg.dateOfAnyChange = item.InnerText;
                                                        break;
                                                }
                                            }

                                            // The register object is attached once all its
                                            // children have been read. The classification string
                                            // after the child loop reads its array from here.
                                            pct25.p2Register = p2reg;
                                            break;
                                        case "p4requesttoregistrar":
                                            // A new request object per element, so its transaction
                                            // array starts empty for each request.
                                            p4 = new P4RequestToRegistrarObject();

                                            // Only a requests child is handled; other children of
                                            // p4requesttoregistrar are ignored.
                                            foreach (XmlNode child in childNode.ChildNodes)
                                            {
                                                switch (child.Name.ToLower())
                                                {
                                                    // The transaction list is filled and cleared within
                                                    // this case, so transactions from two requests
                                                    // elements never share an array.
                                                    case "requests":
                                                        // One transaction is collected for each child node
                                                        // of the requests element and added to the request's
                                                        // transaction list.
                                                        td = new TransactionDetailsObject();
                                                        // Each child of requests is one transaction. The fee
                                                        // total is not reset between transactions, so fees
                                                        // from every transaction under this request add up
                                                        // before the batch is updated.
                                                        foreach (XmlNode item in child.ChildNodes)
                                                        {
                                                            switch (item.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    // The detail fields are read from
                                                                    // details_of_transaction. A child of requests with
                                                                    // any other name still adds an entry, but with no
                                                                    // details or fee.
                                                                    foreach (XmlNode item1 in item.ChildNodes)
                                                                    {
                                                                        switch (item1.Name.ToLower())
                                                                        {
                                                                            // This section belongs to the transaction and is
                                                                            // separate from the classification section read
                                                                            // under ipc.
                                                                            case "section":
                                                                                td.section = item1.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                td.regulation = item1.InnerText;
                                                                                break;
                                                                            // The transaction code is stored as text only.
                                                                            case "transactioncode":
                                                                                td.transactionCode = item1.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                td.transDescription = item1.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // Unlike the other flags, this one lowercases its
                                                                                // text first, so "True" and "TRUE" are also
                                                                                // accepted.
                                                                                if (item1.InnerText.ToLower() == "true" || item1.InnerText == "1")
                                                                                {
                                                                                    td.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    td.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                // This writes to the same field as description.
                                                                                // Whichever of the two elements comes later in the
                                                                                // file sets the stored text.
                                                                                td.transDescription = item1.InnerText;
                                                                                break;
                                                                            // The effective date is kept as text; no parsing
                                                                            // takes place.
                                                                            case "effectivedate":
                                                                                td.effectiveDate = item1.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // For example, two transactions with fees 25.50 and
                                                                                // 10 raise the application's total to 35.5, and a
                                                                                // blank fee leaves it unchanged. The stored fee text
                                                                                // keeps its original spaces, since only the parse
                                                                                // input is trimmed.
                                                                                td.estimatedFee = item1.InnerText;
                                                                                // A blank fee is stored but not added to the total.
                                                                                // Non-numeric text makes double.Parse throw, and the
                                                                                // whole file is then rejected with a null result.
                                                                                if (td.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // Fees are parsed with the invariant culture, so the
                                                                                    // decimal separator is always a dot, whatever the
                                                                                    // machine's regional settings.
                                                                                    totalfee += double.Parse(td.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            // Attachments under a transaction are collected in
                                                                            // the shared list. The list is empty here because
                                                                            // every earlier group cleared it.
                                                                            case "recordattachements":
                                                                                rAttach = new RecordAttachmentsObject();
                                                                                // Each child of recordattachements is checked on its
                                                                                // own. The keep test further down decides which
                                                                                // children reach the list.
                                                                                foreach (XmlNode item2 in item1.ChildNodes)
                                                                                {
                                                                                    switch (item2.Name.ToLower())
                                                                                    {
                                                                                        // Only recordattachment children fill fields. Every
                                                                                        // child, whatever its name, is still checked by the
                                                                                        // keep rule.
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode item3 in item2.ChildNodes)
                                                                                            {
                                                                                                switch (item3.Name.ToLower())
                                                                                                {
                                                                                                    // A repeated child inside one recordattachment
                                                                                                    // leaves the later text.
                                                                                                    case "filedescription":
                                                                                                        rAttach.fileDescription = item3.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        rAttach.fileExtension = item3.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        rAttach.fileType = item3.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        // The file field is stored as raw text and is not
                                                                                                        // decoded here. The drawing field under the
                                                                                                        // publication, by contrast, is converted as it is
                                                                                                        // read.
                                                                                                        rAttach.fileField = item3.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }

                                                                                    // An attachment is kept only when its description,
                                                                                    // type and extension are all non-empty. The file
                                                                                    // content is not part of this check, so an
                                                                                    // attachment with no data is still kept.
                                                                                    if (rAttach.fileDescription != "" && rAttach.fileType != "" && rAttach.fileExtension != "")
                                                                                    {
                                                                                        recAtts.Add(rAttach);
                                                                                    }

                                                                                    // A fresh holder for every child stops a rejected or
                                                                                    // half-filled attachment from leaking into the next
                                                                                    // one.
                                                                                    rAttach = new RecordAttachmentsObject();
                                                                                }

                                                                                rAttachs = new RecordAttachmentsObject[recAtts.Count];
                                                                                recAtts.CopyTo(rAttachs);
                                                                                recAtts.Clear();
                                                                                // Each recordattachements element gives the
                                                                                // transaction its own array. A second one in the
                                                                                // same transaction replaces the first.
                                                                                td.recAttachments = rAttachs;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }

                                                            // An entry is added per child of requests, whatever
                                                            // its name, so the transaction array length equals
                                                            // that child count.
                                                            transacts.Add(td);
                                                            // Renewing the holder after each add keeps one
                                                            // transaction's fields and attachments off the next
                                                            // entry.
                                                            td = new TransactionDetailsObject();
                                                        }

                                                        transactD = new TransactionDetailsObject[transacts.Count];
                                                        transacts.CopyTo(transactD);
                                                        transacts.Clear();
                                                        // A second requests element in the same request
                                                        // replaces this array, although fees from both are
                                                        // still counted in the total.
                                                        p4.transactionDetails = transactD;
                                                        break;
                                                }
                                            }
                                            // add the fees and save to batch
                                            totalPatfeeValue = double.Parse(batch.estimatedBatchCost, CultureInfo.InvariantCulture) + totalfee;
                                            // The total is written back as text, so the next
                                            // application in the same batch adds its fees to this
                                            // new figure.
                                            batch.estimatedBatchCost = totalPatfeeValue.ToString(CultureInfo.InvariantCulture);

                                            // The batch total was updated just before this line.
                                            // For example, a batch cost of 100 and fees summing to
                                            // 35.5 give 135.5, stored back as the text 135.5. A
                                            // next application in the same batch with fees of 4.5
                                            // then makes it 140. Applications with no
                                            // p4requesttoregistrar element leave the batch cost
                                            // unchanged.
                                            pct25.p4RequestToRegistrar = p4;
                                            break;
                                        case "p8publication":
                                            // Publication data is one object per application and
                                            // is replaced if the element appears again.
                                            p8 = new P8PublicationObject();
                                            // Each child of p8publication is matched by name;
                                            // unknown children are ignored.
                                            foreach (XmlNode item in childNode.ChildNodes)
                                            {
                                                switch (item.Name.ToLower())
                                                {
                                                    // The abstract is stored as plain text from
                                                    // InnerText.
                                                    case "abstract":
                                                        p8.patentAbstract = item.InnerText;
                                                        break;
                                                    case "displaydrawing":
                                                        // The display-drawing flag follows the same "true"
                                                        // or "1" rule as the other flags.
                                                        if (item.InnerText == "true" || item.InnerText == "1")
                                                        {
                                                            p8.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8.displayDevice = false;
                                                        }
                                                        break;
                                                    // A drawing element builds a new drawing object. A
                                                    // second drawing element in the same publication
                                                    // replaces the first.
                                                    case "drawing":
                                                        draw = new DrawingObject();
                                                        foreach (XmlNode item1 in item.ChildNodes)
                                                        {
                                                            switch (item1.Name.ToLower())
                                                            {
                                                                // The extension is stored as text and is not
                                                                // compared with the image data.
                                                                case "drawingfileextension":
                                                                    draw.extenstion = item1.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // The drawing text is turned into an image as it is
                                                                    // read, so bad image data throws here and rejects
                                                                    // the whole file.
                                                                    draw.imageData = cm.Base64ToImage(item1.InnerText);
                                                                    break;
                                                            }
                                                        }

                                                        // Attached after its children are read, even when no
                                                        // drawingfield was present.
                                                        p8.drawing = draw;
                                                        break;
                                                    case "displayabstractimage":

                                                        // Same true-or-1 rule as the other flags. This flag
                                                        // is separate from the display-drawing flag.
                                                        if (item.InnerText == "true" || item.InnerText == "1")
                                                        {
                                                            p8.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            p8.displayAbstractDevice = false;
                                                        }
                                                        break;
                                                    case "abstractimage":
                                                        // The abstract image reuses the drawing holder type.
                                                        // It gets a fresh instance so that the main drawing
                                                        // already stored is not overwritten.
                                                        draw = new DrawingObject();
                                                        foreach (XmlNode item1 in item.ChildNodes)
                                                        {
                                                            switch (item1.Name.ToLower())
                                                            {
                                                                // The abstract image reads the same two children as
                                                                // the main drawing.
                                                                case "drawingfileextension":
                                                                    draw.extenstion = item1.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // Uses the same image conversion as the main
                                                                    // drawing, so bad image text here also rejects the
                                                                    // whole file.
                                                                    draw.imageData = cm.Base64ToImage(item1.InnerText);
                                                                    break;
                                                            }
                                                        }

                                                        // Stored separately from the main drawing, so an
                                                        // abstract image never replaces it.
                                                        p8.abstractDrawing = draw;
                                                        break;
                                                    case "recordattachements":
                                                        rAttach = new RecordAttachmentsObject();
                                                        // Publication attachments are read one child at a
                                                        // time and filtered by the keep rule below.
                                                        foreach (XmlNode item1 in item.ChildNodes)
                                                        {
                                                            switch (item1.Name.ToLower())
                                                            {
                                                                case "recordattachment":
                                                                    foreach (XmlNode item2 in item1.ChildNodes)
                                                                    {
                                                                        switch (item2.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                rAttach.fileDescription = item2.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                rAttach.fileExtension = item2.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                rAttach.fileType = item2.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                rAttach.fileField = item2.InnerText;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }

                                                            // Publication attachments follow the same keep rule
                                                            // as the transaction attachments: description, type
                                                            // and extension must all be non-empty.
                                                            if (rAttach.fileDescription != "" && rAttach.fileType != "" && rAttach.fileExtension != "")
                                                            {
                                                                recAtts.Add(rAttach);
                                                            }

                                                            rAttach = new RecordAttachmentsObject();
                                                        }

                                                        rAttachs = new RecordAttachmentsObject[recAtts.Count];
                                                        recAtts.CopyTo(rAttachs);
                                                        recAtts.Clear();
                                                        // The kept attachments become the publication's
                                                        // array, and the shared list is cleared for the next
                                                        // group.
                                                        p8.recAttachments = rAttachs;
                                                        break;
                                                }
                                            }
                                            // Attached after all publication children are read; a
                                            // second p8publication element replaces it.
                                            pct25.p8Publication = p8;
                                            break;
                                        case "recordattachements":
                                            // Attachments at application level go into their own
                                            // array. They are separate from the publication and
                                            // transaction attachments, even though all of them
                                            // share the same scratch list.
                                            rAttach = new RecordAttachmentsObject();
                                            // Each child of the application-level
                                            // recordattachements element is read into a fresh
                                            // holder. It is kept only if it passes the three-field
                                            // test.
                                            foreach (XmlNode item1 in childNode.ChildNodes)
                                            {
                                                switch (item1.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode item2 in item1.ChildNodes)
                                                        {
                                                            switch (item2.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    rAttach.fileDescription = item2.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    rAttach.fileExtension = item2.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    rAttach.fileType = item2.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    rAttach.fileField = item2.InnerText;
                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }

                                                // The same three-field rule decides which
                                                // application-level attachments are kept.
                                                if (rAttach.fileDescription != "" && rAttach.fileType != "" && rAttach.fileExtension != "")
                                                {
                                                    // For example, of two attachment children where the
                                                    // second lacks a fileextension, only the first is
                                                    // added, and the array below has one entry.
                                                    recAtts.Add(rAttach);
                                                }

                                                rAttach = new RecordAttachmentsObject();
                                            }

                                            rAttachs = new RecordAttachmentsObject[recAtts.Count];
                                            recAtts.CopyTo(rAttachs);
                                            recAtts.Clear();
                                            // A second recordattachements element at application
                                            // level replaces this array.
                                            pct25.recAttachments = rAttachs;
                                            break;
                                    } // end childnode switch
                                } // end childnode for

                                // Every application read from a file starts as Pending, whatever
                                // the file itself says.
                                pct25.recordStatus = "Pending";
                                // This string stays empty when there are no classifications, and
                                // the Class column then shows an empty value.
                                string caSmplClss = "";
                                // This reads the register object on the application, so the
                                // classification column is built only from classifications given
                                // under p2register.
                                if (pct25.p2Register.internationalClassificationNumber != null)
                                {
                                    // The loop runs once per classification entry. An empty array
                                    // leaves the string empty before the clean-up call.
                                    for (int i = 0; i < pct25.p2Register.internationalClassificationNumber.Length; i++)
                                    {
                                        // Each class is joined as section, class and subclass with
                                        // a leading semicolon. For example, A/01/B and C/07/D give
                                        // ";A01B;C07D" before clean-up.
                                        caSmplClss = caSmplClss + ";" + pct25.p2Register.internationalClassificationNumber[i].section.Trim() + pct25.p2Register.internationalClassificationNumber[i].ipcClass.Trim() + pct25.p2Register.internationalClassificationNumber[i].subClass.Trim();
                                    }
                                    // The joined string, with its leading semicolon, is passed on,
                                    // and the result replaces it. The Class cell receives that
                                    // result.
                                    caSmplClss = cm.CleanUpValues(caSmplClss);
                                }
                                // The values are added by position in the same order as the
                                // columns, and the type column is always "PCT".
                                dataSource.Table.Rows.Add(pct25.uniqueReference, pct25.patentTitle, caSmplClss, pct25.recordStatus, batch.batchNumber, "PCT");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is first written to the local log, so it is recorded even when the
                // central service cannot be reached.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                    cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                // The result is set to null so that a partly read file is never shown as if it
                // were complete.
                dataSource = null;
                // The service report has its own try, so a failure there cannot escape the outer
                // catch. The caller still receives null.
                try
                {
                    // A new client is created for each failure using the default constructor, so
                    // the endpoint comes from the application's configuration.
                    ApplicationServicesSoapClient client = new ApplicationServicesSoapClient();
                    // TLS 1.2 is selected before the service call. The protocol takes effect when
                    // the call opens its connection, not when the client object is created.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The report carries the exception type, message and stack trace, together
                    // with the client version and the calling method, so the error can be traced
                    // centrally.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                        "", "Error catched in the specific method." +
                    ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    // unhandled webservice error or not connected to the internet
                }
            }
            finally
            {
                // The reader is closed on both success and failure, which releases the file
                // handle.
                reader.Close();
            }

            // The result is either the filled view or null. A file with no matching root gives an
            // empty view, not null.
            return dataSource;
        }
        #endregion pct
    }
}

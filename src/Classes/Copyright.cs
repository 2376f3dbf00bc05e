namespace TorteVik.Classes
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// The class holds no parsing state between calls. Each public method creates its own reader,
    /// document and scratch objects, so the methods can be called in any order and a failed call
    /// leaves nothing behind for the next one.
    /// </summary>
    internal class Copyright
    {
        /// <summary>
        /// Shared helper used only inside the catch blocks, where it supplies config values for the
        /// local error log path, writes that log, names the current method and gives the assembly
        /// version shown in the remote error entry.
        /// </summary>
        private CommonModules cm = new CommonModules();

        /// <summary>
        /// Summarises every RF1NewCopyright record as one row of six string columns. Each record is
        /// parsed into a full object graph, but only four of its values reach the row and the
        /// objects are then dropped. Any caught exception makes the method return null. A file that
        /// loads but has no element named rf1applications_batch in any letter case returns an empty
        /// view rather than null.
        /// </summary>
        public DataView RF1Read(string xmlFile)
        {
            // The view wraps a new table named XmlData and has no sort or filter. Rows added to
            // view.Table later therefore show through the view in the order they are added, which
            // is file order.
            DataView view = new DataView(new DataTable("XmlData"));
            // Columns added by name alone have the string type. The string array passed to
            // Rows.Add for each record must list its values in exactly this column order, so
            // adding or moving a column here means changing that array as well.
            view.Table.Columns.Add("UniqueNo");
            view.Table.Columns.Add("Title");
            view.Table.Columns.Add("Class");
            view.Table.Columns.Add("Status");
            view.Table.Columns.Add("BatchNo");
            view.Table.Columns.Add("XMLType");
            // These locals are reusable slots. Each one is given a new instance before a group is
            // filled and again right after that instance is stored in a list or a parent object,
            // so nothing already attached to a record is written to again.
            RF1NewCopyrightObject copyright = new RF1NewCopyrightObject();
            BatchObject batch = new BatchObject();
            XmlDocument document = new XmlDocument();
            XmlTextReader reader = null;
            TransactionDetailsObject transaction = new TransactionDetailsObject();
            ApplicantObject serviceAddress = new ApplicantObject();
            ApplicantObject applicant = new ApplicantObject();
            RecordAttachmentsObject attachment = new RecordAttachmentsObject();
            RF2RegisterObject register = new RF2RegisterObject();
            RF4RequestToRegistrarObject registrarRequest = new RF4RequestToRegistrarObject();
            NameChangeObject nameChange = new NameChangeObject();
            RFTitleObject title = new RFTitleObject();
            PersonPlayerObject person = new PersonPlayerObject();
            ApplicantObject author = new ApplicantObject();
            FirstPublicationObject firstPublication = new FirstPublicationObject();
            MakingObject making = new MakingObject();
            RF3PublicationObject publication = new RF3PublicationObject();
            // Each ArrayList gathers one level of children at a time and is emptied with Clear
            // right after its contents go into a typed array. That lets the same list serve every
            // group and every record. applicantList serves applicants, substituted applicants and
            // assignees, which works because each of those groups copies and clears the list
            // before the next one begins.
            ArrayList transactionList = new ArrayList();
            ArrayList attachmentList = new ArrayList();
            ArrayList applicantList = new ArrayList();
            ArrayList titleList = new ArrayList();
            ArrayList nameChangeList = new ArrayList();
            ArrayList personList = new ArrayList();
            ArrayList authorList = new ArrayList();
            try
            {
                // If the path does not exist, or if the content later turns out not to be
                // well-formed XML, the exception is handled by the catch block below and the
                // method returns null.
                reader = new XmlTextReader(xmlFile);
                // With WhitespaceHandling.None, indentation between elements produces no nodes.
                // This matters because several loops below append one entry for every child node,
                // whatever its name, so the dropped whitespace keeps those loops from adding empty
                // entries.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // A null resolver stops Load from fetching any DTD or entity that the file
                // references outside itself.
                reader.XmlResolver = null;
                // The whole document is parsed before any walking starts. A syntax error anywhere
                // in the file therefore stops the method before a single row is added, and the
                // view is then discarded.
                document.Load(reader);
                // Any record that comes before the first BatchDetails element takes its BatchNo
                // column from this object, which nothing in this method has filled yet.
                batch = new BatchObject();
                // document.ChildNodes also holds top-level nodes such as the XML declaration and
                // comments. Only the element that passes the root-name test below is walked.
                XmlNodeList childNodes = document.ChildNodes;
                foreach (XmlNode rootNode in childNodes)
                {
                    // The name is lower-cased before it is compared, so "RF1Applications_Batch" or
                    // any other letter case of the root name is accepted.
                    if (rootNode.Name.ToLower() == "rf1applications_batch")
                    {
                        // The children of the root are handled in file order. A BatchDetails
                        // element replaces the current batch, an RF1NewCopyright element becomes a
                        // row, and anything else is skipped. Because each row reads batch at the
                        // moment it is added, a record takes the batch number of the nearest
                        // BatchDetails above it.
                        foreach (XmlNode batchNode in rootNode.ChildNodes)
                        {
                            // BatchDetails is recognised in any letter case, just like the root
                            // name.
                            if (batchNode.Name.ToLower() == "batchdetails")
                            {
                                // Each BatchDetails element starts a new BatchObject. A field that
                                // a later BatchDetails leaves out is not carried over from an
                                // earlier one.
                                batch = new BatchObject();
                                // Enumerating an XmlNode directly walks its child nodes, the same
                                // as ChildNodes. Child names not listed in the switch below are
                                // ignored.
                                foreach (XmlNode batchField in batchNode)
                                {
                                    switch (batchField.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // The batch number read here is the only batch value
                                            // that reaches the output rows, where it fills the
                                            // BatchNo column.
                                            batch.batchNumber = batchField.InnerText;
                                            break;

                                        case "uniquecode":
                                            batch.uniqueCode = batchField.InnerText;
                                            break;

                                        case "useraccount":
                                            batch.userAccount = batchField.InnerText;
                                            break;

                                        // The record count is kept as text exactly as the file
                                        // states it. This method does not compare it with the
                                        // actual number of RF1NewCopyright elements.
                                        case "recordcount":
                                            batch.recordCount = batchField.InnerText;
                                            break;

                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only cost is stored as "0";
                                            // for example, "   " becomes "0". Any other value is
                                            // stored untrimmed, so " 12.50 " keeps its spaces.
                                            if (batchField.InnerText.Trim() != "")
                                            {
                                                batch.estimatedBatchCost = batchField.InnerText;
                                            }
                                            else
                                            {
                                                batch.estimatedBatchCost = "0";
                                            }
                                            break;

                                        case "paymentmethod":
                                            batch.paymentMethod = batchField.InnerText;
                                            break;

                                        case "creationdate":
                                            batch.creationDate = batchField.InnerText;
                                            break;
                                    }
                                }
                                // The continue skips the record check below, so a BatchDetails
                                // element is never treated as a record.
                                continue;
                            }
                            // Any child of the root other than BatchDetails or RF1NewCopyright is
                            // passed over without error. That includes elements in other letter
                            // cases of unknown names.
                            if (batchNode.Name.ToLower() != "rf1newcopyright")
                            {
                                continue;
                            }
                            // Each RF1NewCopyright element gets a fresh object, so no values leak
                            // from the previous record into this one.
                            copyright = new RF1NewCopyrightObject();
                            double estimatedFees = 0.0;
                            // The record's child elements may appear in any order. A child name
                            // that appears twice overwrites the value or array set by the first
                            // one.
                            foreach (XmlNode recordField in batchNode)
                            {
                                // Child names are lower-cased before matching, so
                                // "UniqueReference" and "uniquereference" land in the same case.
                                // Unknown names fall through the switch and are dropped.
                                switch (recordField.Name.ToLower())
                                {
                                    case "uniquereference":
                                        // This value fills the UniqueNo column of the record's
                                        // row. If the element is absent, the row takes whatever
                                        // the new object holds in that field.
                                        copyright.uniqueReference = recordField.InnerText;
                                        break;

                                    case "maintitlename":
                                        // The main title fills the Title column of the row. The
                                        // per-title names gathered under Titles do not appear in
                                        // the view.
                                        copyright.mainTitle = recordField.InnerText;
                                        break;

                                    case "iscolour":
                                        // Only the exact strings "true" and "1" give true. "True",
                                        // "yes" and " 1" all give false, because no trimming or
                                        // case folding is applied.
                                        if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                        {
                                            copyright.isColour = true;
                                        }
                                        else
                                        {
                                            copyright.isColour = false;
                                        }
                                        break;

                                    // The category is stored as text only. The Class column of the
                                    // row is the constant "FILM" and does not come from this
                                    // value.
                                    case "category":
                                        copyright.category = recordField.InnerText;
                                        break;

                                    case "language":
                                        copyright.language = recordField.InnerText;
                                        break;

                                    // Running time is kept as raw text with no number or time
                                    // parsing, so any format passes through unchanged.
                                    case "totalrunningtime":
                                        copyright.totalRunningTime = recordField.InnerText;
                                        break;

                                    case "titles":
                                        // The title object has to exist before the loop because
                                        // the first child fills it. After that, each pass stores
                                        // the current title and starts a new one.
                                        title = new RFTitleObject();
                                        // The loop body ends by adding the current title to
                                        // titleList for every child node, so a non-Title child
                                        // such as a comment adds an entry with no fields set here.
                                        foreach (XmlNode titleNode in recordField.ChildNodes)
                                        {
                                            switch (titleNode.Name.ToLower())
                                            {
                                                case "title":
                                                    // Inside a Title, each recognised field sets one
                                                    // property. Nested groups such as authors and
                                                    // producers are built into their own arrays before
                                                    // they are attached to the title.
                                                    foreach (XmlNode titleField in titleNode.ChildNodes)
                                                    {
                                                        switch (titleField.Name.ToLower())
                                                        {
                                                            case "titlename":
                                                                title.titleName = titleField.InnerText;
                                                                break;

                                                            case "runningtime":
                                                                title.runningTime = titleField.InnerText;
                                                                break;

                                                            case "authornames":
                                                                // Authors use ApplicantObject, the same contact
                                                                // shape as applicants, with name, address, country,
                                                                // zip code, town, phone, fax and email.
                                                                author = new ApplicantObject();
                                                                // Each child of AuthorNames appends one author
                                                                // whatever its name. For example, two AuthorName
                                                                // children give title.author a length of 2.
                                                                foreach (XmlNode authorNode in titleField.ChildNodes)
                                                                {
                                                                    switch (authorNode.Name.ToLower())
                                                                    {
                                                                        case "authorname":
                                                                            foreach (XmlNode authorField in authorNode.ChildNodes)
                                                                            {
                                                                                switch (authorField.Name.ToLower())
                                                                                {
                                                                                    case "name":
                                                                                        author.name = authorField.InnerText;
                                                                                        break;

                                                                                    case "address":
                                                                                        author.address = authorField.InnerText;
                                                                                        break;

                                                                                    case "countrycode":
                                                                                        author.countryCode = authorField.InnerText;
                                                                                        break;

                                                                                    case "zipcode":
                                                                                        author.zipCode = authorField.InnerText;
                                                                                        break;

                                                                                    case "town":
                                                                                        author.town = authorField.InnerText;
                                                                                        break;

                                                                                    case "phone":
                                                                                        author.phone = authorField.InnerText;
                                                                                        break;

                                                                                    case "fax":
                                                                                        author.fax = authorField.InnerText;
                                                                                        break;

                                                                                    case "email":
                                                                                        author.email = authorField.InnerText;
                                                                                        break;
                                                                                }
                                                                            }
                                                                            break;
                                                                    }
                                                                    // The list keeps a reference, not a copy. Replacing
                                                                    // author with a new object right after Add is what
                                                                    // stops the next AuthorName from overwriting the
                                                                    // author just stored.
                                                                    authorList.Add(author);
                                                                    author = new ApplicantObject();
                                                                }
                                                                // The array is sized from the list count, and CopyTo
                                                                // fills it in list order. Clear then empties
                                                                // authorList so the next title's authors start from
                                                                // zero.
                                                                ApplicantObject[] authorArray = new ApplicantObject[authorList.Count];
                                                                authorList.CopyTo(authorArray);
                                                                authorList.Clear();
                                                                title.author = authorArray;
                                                                break;

                                                            case "producernames":
                                                                // A producer is just a name. It is the whole inner
                                                                // text of the ProducerName element, so any child
                                                                // markup inside it is flattened into one string.
                                                                person = new PersonPlayerObject();
                                                                foreach (XmlNode producerNode in titleField.ChildNodes)
                                                                {
                                                                    switch (producerNode.Name.ToLower())
                                                                    {
                                                                        case "producername":
                                                                            person.name = producerNode.InnerText;
                                                                            break;
                                                                    }
                                                                    // As with authors, every child of ProducerNames adds
                                                                    // an entry and the slot is replaced right away, so
                                                                    // each entry is its own object.
                                                                    personList.Add(person);
                                                                    person = new PersonPlayerObject();
                                                                }
                                                                // personList is shared by producers, directors and
                                                                // players. Copying and clearing it here, before the
                                                                // case ends, keeps producers out of the director and
                                                                // player arrays.
                                                                PersonPlayerObject[] producerArray = new PersonPlayerObject[personList.Count];
                                                                personList.CopyTo(producerArray);
                                                                personList.Clear();
                                                                title.producer = producerArray;
                                                                break;

                                                            case "directornames":
                                                                // Directors follow the producer pattern, with the
                                                                // shared personList emptied at the end of the group.
                                                                person = new PersonPlayerObject();
                                                                foreach (XmlNode directorNode in titleField.ChildNodes)
                                                                {
                                                                    switch (directorNode.Name.ToLower())
                                                                    {
                                                                        case "directorname":
                                                                            person.name = directorNode.InnerText;
                                                                            break;
                                                                    }
                                                                    personList.Add(person);
                                                                    person = new PersonPlayerObject();
                                                                }
                                                                PersonPlayerObject[] directorArray = new PersonPlayerObject[personList.Count];
                                                                personList.CopyTo(directorArray);
                                                                personList.Clear();
                                                                title.director = directorArray;
                                                                break;

                                                            case "playernames":
                                                                // Players follow the same one-name-per-child
                                                                // pattern, and the result goes to title.player.
                                                                person = new PersonPlayerObject();
                                                                foreach (XmlNode playerNode in titleField.ChildNodes)
                                                                {
                                                                    switch (playerNode.Name.ToLower())
                                                                    {
                                                                        case "playername":
                                                                            person.name = playerNode.InnerText;
                                                                            break;
                                                                    }
                                                                    personList.Add(person);
                                                                    person = new PersonPlayerObject();
                                                                }
                                                                PersonPlayerObject[] playerArray = new PersonPlayerObject[personList.Count];
                                                                personList.CopyTo(playerArray);
                                                                personList.Clear();
                                                                title.player = playerArray;
                                                                break;

                                                            case "firstpublication":
                                                                firstPublication = new FirstPublicationObject();
                                                                foreach (XmlNode firstPublicationField in titleField.ChildNodes)
                                                                {
                                                                    switch (firstPublicationField.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            firstPublication.firstPublicationDate = firstPublicationField.InnerText;
                                                                            break;

                                                                        case "address":
                                                                            firstPublication.firstPublicationPlace = firstPublicationField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                // The object is attached even when none of its
                                                                // children matched, so title.firstPublication is
                                                                // non-null whenever a FirstPublication element
                                                                // exists in the title.
                                                                title.firstPublication = firstPublication;
                                                                break;

                                                            case "making":
                                                                // Making holds three raw text values: start date,
                                                                // end date and place. No date parsing happens, and a
                                                                // second Making element in the same title replaces
                                                                // the first.
                                                                making = new MakingObject();
                                                                foreach (XmlNode makingField in titleField.ChildNodes)
                                                                {
                                                                    switch (makingField.Name.ToLower())
                                                                    {
                                                                        case "makingstartdate":
                                                                            making.makingStartDate = makingField.InnerText;
                                                                            break;

                                                                        case "makingenddate":
                                                                            making.makingEndDate = makingField.InnerText;
                                                                            break;

                                                                        case "makingplace":
                                                                            making.makingPlace = makingField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                title.making = making;
                                                                break;

                                                            case "datelawfullypublic":
                                                                // This date is stored as text with no parsing or
                                                                // format check.
                                                                title.dateLawfullyPublic = titleField.InnerText;
                                                                break;

                                                            case "storyline":
                                                                title.storyLine = titleField.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // This Add sits after the switch, so it runs for every
                                            // child of Titles. The following line starts a new
                                            // title so the stored one is not changed again.
                                            titleList.Add(title);
                                            title = new RFTitleObject();
                                        }
                                        // If a record has two Titles elements, the second one's
                                        // array replaces the first rather than being appended to
                                        // it.
                                        RFTitleObject[] titleArray = new RFTitleObject[titleList.Count];
                                        titleList.CopyTo(titleArray);
                                        titleList.Clear();
                                        copyright.title = titleArray;
                                        break;

                                    case "applicants":
                                        applicant = new ApplicantObject();
                                        foreach (XmlNode applicantNode in recordField.ChildNodes)
                                        {
                                            switch (applicantNode.Name.ToLower())
                                            {
                                                case "applicant":
                                                    foreach (XmlNode applicantField in applicantNode.ChildNodes)
                                                    {
                                                        switch (applicantField.Name.ToLower())
                                                        {
                                                            case "name":
                                                                applicant.name = applicantField.InnerText;
                                                                break;

                                                            case "address":
                                                                applicant.address = applicantField.InnerText;
                                                                break;

                                                            case "countrycode":
                                                                applicant.countryCode = applicantField.InnerText;
                                                                break;

                                                            case "zipcode":
                                                                applicant.zipCode = applicantField.InnerText;
                                                                break;

                                                            case "town":
                                                                applicant.town = applicantField.InnerText;
                                                                break;

                                                            case "phone":
                                                                applicant.phone = applicantField.InnerText;
                                                                break;

                                                            case "fax":
                                                                applicant.fax = applicantField.InnerText;
                                                                break;

                                                            case "email":
                                                                applicant.email = applicantField.InnerText;
                                                                break;

                                                            case "displayowncountry":
                                                                // As with isColour, only the exact texts "true" or
                                                                // "1" set displayOwnCountry. Any other text,
                                                                // including "TRUE", sets it to false.
                                                                if ((applicantField.InnerText == "true") || (applicantField.InnerText == "1"))
                                                                {
                                                                    applicant.displayOwnCountry = true;
                                                                }
                                                                else
                                                                {
                                                                    applicant.displayOwnCountry = false;
                                                                }
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // The applicant is added even when the child was not
                                            // named Applicant. A new slot follows so the stored
                                            // applicant stays as it was read.
                                            applicantList.Add(applicant);
                                            applicant = new ApplicantObject();
                                        }
                                        // applicantList is cleared here so the same list can later
                                        // collect substituted applicants or assignees without
                                        // mixing in these entries.
                                        ApplicantObject[] applicantArray = new ApplicantObject[applicantList.Count];
                                        applicantList.CopyTo(applicantArray);
                                        applicantList.Clear();
                                        copyright.applicant = applicantArray;
                                        break;

                                    case "addressforservice":
                                        // The address for service is a single contact, not an
                                        // array. If a record has a second AddressForService
                                        // element, it replaces the first.
                                        serviceAddress = new ApplicantObject();
                                        foreach (XmlNode serviceField in recordField.ChildNodes)
                                        {
                                            switch (serviceField.Name.ToLower())
                                            {
                                                case "name":
                                                    serviceAddress.name = serviceField.InnerText;
                                                    break;

                                                case "address":
                                                    serviceAddress.address = serviceField.InnerText;
                                                    break;

                                                case "countrycode":
                                                    serviceAddress.countryCode = serviceField.InnerText;
                                                    break;

                                                case "zipcode":
                                                    serviceAddress.zipCode = serviceField.InnerText;
                                                    break;

                                                case "town":
                                                    serviceAddress.town = serviceField.InnerText;
                                                    break;

                                                case "phone":
                                                    serviceAddress.phone = serviceField.InnerText;
                                                    break;

                                                case "fax":
                                                    serviceAddress.fax = serviceField.InnerText;
                                                    break;

                                                case "email":
                                                    serviceAddress.email = serviceField.InnerText;
                                                    break;
                                            }
                                        }
                                        // The object is attached even if none of its fields
                                        // matched.
                                        copyright.addressForService = serviceAddress;
                                        break;

                                    case "rf2registerlodged":
                                        // The three lodged flags all use the same exact-text test.
                                        // Only "true" or "1" give true, and an absent element
                                        // leaves the flag with the object's initial value.
                                        if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                        {
                                            copyright.rf2RegisterLodged = true;
                                        }
                                        else
                                        {
                                            copyright.rf2RegisterLodged = false;
                                        }
                                        break;

                                    case "rf3publicationlodged":
                                        if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                        {
                                            copyright.rf3PublicationLodged = true;
                                        }
                                        else
                                        {
                                            copyright.rf3PublicationLodged = false;
                                        }
                                        break;

                                    case "rf4requesttoregistrarlodged":
                                        if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                        {
                                            copyright.rf4RequestToRegistrarLodged = true;
                                        }
                                        else
                                        {
                                            copyright.rf4RequestToRegistrarLodged = false;
                                        }
                                        break;

                                    case "rf2register":
                                        // The RF2 register is built from optional groups. Any
                                        // group the element leaves out leaves its register field
                                        // as the new object holds it.
                                        register = new RF2RegisterObject();
                                        foreach (XmlNode registerField in recordField.ChildNodes)
                                        {
                                            switch (registerField.Name.ToLower())
                                            {
                                                case "applicantssubstituted":
                                                    applicant = new ApplicantObject();
                                                    foreach (XmlNode substitutedNode in registerField.ChildNodes)
                                                    {
                                                        switch (substitutedNode.Name.ToLower())
                                                        {
                                                            case "applicant":
                                                                foreach (XmlNode substitutedField in substitutedNode.ChildNodes)
                                                                {
                                                                    switch (substitutedField.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            applicant.name = registerField.InnerText;
                                                                            break;

                                                                        case "address":
                                                                            applicant.address = registerField.InnerText;
                                                                            break;

                                                                        case "countrycode":
                                                                            applicant.countryCode = registerField.InnerText;
                                                                            break;

                                                                        case "zipcode":
                                                                            applicant.zipCode = registerField.InnerText;
                                                                            break;

                                                                        case "town":
                                                                            applicant.town = registerField.InnerText;
                                                                            break;

                                                                        case "phone":
                                                                            applicant.phone = registerField.InnerText;
                                                                            break;

                                                                        case "fax":
                                                                            applicant.fax = registerField.InnerText;
                                                                            break;

                                                                        case "email":
                                                                            applicant.email = registerField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        applicantList.Add(applicant);
                                                        applicant = new ApplicantObject();
                                                    }
                                                    ApplicantObject[] substitutedArray = new ApplicantObject[applicantList.Count];
                                                    applicantList.CopyTo(substitutedArray);
                                                    applicantList.Clear();
                                                    register.applicantSubstituted = substitutedArray;
                                                    break;

                                                case "changednames":
                                                    // Name changes are pairs of a name and a
                                                    // registration date, both kept as raw text, with one
                                                    // NameChangeObject for each child of ChangedNames.
                                                    nameChange = new NameChangeObject();
                                                    foreach (XmlNode changedNode in registerField.ChildNodes)
                                                    {
                                                        switch (changedNode.Name.ToLower())
                                                        {
                                                            case "changedname":
                                                                foreach (XmlNode changedField in changedNode.ChildNodes)
                                                                {
                                                                    switch (changedField.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            nameChange.name = changedField.InnerText;
                                                                            break;

                                                                        case "dateregistered":
                                                                            nameChange.dateRegistered = changedField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        // The entry is added and the slot is renewed for
                                                        // every child, matching the other list groups.
                                                        nameChangeList.Add(nameChange);
                                                        nameChange = new NameChangeObject();
                                                    }
                                                    // The list is cleared after the copy so the next
                                                    // record's ChangedNames starts empty.
                                                    NameChangeObject[] nameChangeArray = new NameChangeObject[nameChangeList.Count];
                                                    nameChangeList.CopyTo(nameChangeArray);
                                                    nameChangeList.Clear();
                                                    register.namesChanged = nameChangeArray;
                                                    break;

                                                case "assignees":
                                                    applicant = new ApplicantObject();
                                                    foreach (XmlNode assigneeNode in registerField.ChildNodes)
                                                    {
                                                        switch (assigneeNode.Name.ToLower())
                                                        {
                                                            case "assignee":
                                                                foreach (XmlNode assigneeField in assigneeNode.ChildNodes)
                                                                {
                                                                    switch (assigneeField.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            applicant.name = registerField.InnerText;
                                                                            break;

                                                                        case "address":
                                                                            applicant.address = registerField.InnerText;
                                                                            break;

                                                                        case "countrycode":
                                                                            applicant.countryCode = registerField.InnerText;
                                                                            break;

                                                                        case "zipcode":
                                                                            applicant.zipCode = registerField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        applicantList.Add(applicant);
                                                        applicant = new ApplicantObject();
                                                    }
                                                    ApplicantObject[] assigneeArray = new ApplicantObject[applicantList.Count];
                                                    applicantList.CopyTo(assigneeArray);
                                                    applicantList.Clear();
                                                    register.assignees = assigneeArray;
                                                    break;

                                                case "remarks":
                                                    // The remarks are the full inner text of the
                                                    // element, including any nested markup flattened
                                                    // into one string.
                                                    register.remarks = registerField.InnerText;
                                                    break;
                                            }
                                        }
                                        // The register is attached after all its children are
                                        // read, so it carries every group parsed above.
                                        copyright.rf2Register = register;
                                        break;

                                    case "rf3publication":
                                        // The RF3 publication section holds an abstract, viewing
                                        // places and conditions, and two flags.
                                        publication = new RF3PublicationObject();
                                        foreach (XmlNode publicationField in recordField.ChildNodes)
                                        {
                                            switch (publicationField.Name.ToLower())
                                            {
                                                case "abstract":
                                                    // The abstract is stored in filmAbstract as raw
                                                    // text.
                                                    publication.filmAbstract = publicationField.InnerText;
                                                    break;

                                                case "viewplacesconditions":
                                                    publication.viewPlacesConditions = publicationField.InnerText;
                                                    break;

                                                case "specimenlodged":
                                                    if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                                    {
                                                        publication.specimenLodged = true;
                                                    }
                                                    else
                                                    {
                                                        publication.specimenLodged = false;
                                                    }
                                                    break;

                                                case "previewrequested":
                                                    if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                                    {
                                                        publication.previewRequested = true;
                                                    }
                                                    else
                                                    {
                                                        publication.previewRequested = false;
                                                    }
                                                    break;
                                            }
                                        }
                                        // The publication object replaces any earlier
                                        // RF3Publication from the same record.
                                        copyright.rf3Publication = publication;
                                        break;

                                    case "rf4requesttoregistrar":
                                        // The RF4 request to the registrar holds one array of
                                        // transactions, built from the Requests child.
                                        registrarRequest = new RF4RequestToRegistrarObject();
                                        foreach (XmlNode registrarField in recordField.ChildNodes)
                                        {
                                            switch (registrarField.Name.ToLower())
                                            {
                                                case "requests":
                                                    // The first transaction slot is created before the
                                                    // loop. Each child of Requests then stores the slot
                                                    // and takes a new one.
                                                    transaction = new TransactionDetailsObject();
                                                    // One transaction is added for each child of
                                                    // Requests. For example, three
                                                    // Details_Of_Transaction elements give
                                                    // transactionDetails a length of 3.
                                                    foreach (XmlNode requestNode in registrarField.ChildNodes)
                                                    {
                                                        switch (requestNode.Name.ToLower())
                                                        {
                                                            case "details_of_transaction":
                                                                // Section, regulation, code, description and
                                                                // effective date are copied as text. The fee and the
                                                                // attachments have their own handling below.
                                                                foreach (XmlNode transactionField in requestNode.ChildNodes)
                                                                {
                                                                    switch (transactionField.Name.ToLower())
                                                                    {
                                                                        case "section":
                                                                            transaction.section = transactionField.InnerText;
                                                                            break;

                                                                        case "regulation":
                                                                            transaction.regulation = transactionField.InnerText;
                                                                            break;

                                                                        case "transactioncode":
                                                                            transaction.transactionCode = transactionField.InnerText;
                                                                            break;

                                                                        case "description":
                                                                            transaction.transDescription = transactionField.InnerText;
                                                                            break;

                                                                        case "effectivedate":
                                                                            transaction.effectiveDate = transactionField.InnerText;
                                                                            break;

                                                                        case "estimatedfee":
                                                                            transaction.estimatedFee = transactionField.InnerText;
                                                                            if (transaction.estimatedFee.Trim() != "")
                                                                            {
                                                                                // A non-blank fee is trimmed and parsed with the
                                                                                // invariant culture, so "12.50" adds 12.5. Text that
                                                                                // cannot be parsed, such as "abc", throws
                                                                                // FormatException, which ends the whole read in the
                                                                                // catch block so that RF1Read returns null.
                                                                                estimatedFees += double.Parse(transaction.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                            }
                                                                            break;

                                                                        case "recordattachements":
                                                                            // Attachments can sit under a single transaction as
                                                                            // well as directly under the record. This nested
                                                                            // list is filled into transaction.recAttachments.
                                                                            attachment = new RecordAttachmentsObject();
                                                                            foreach (XmlNode requestAttachmentNode in transactionField.ChildNodes)
                                                                            {
                                                                                switch (requestAttachmentNode.Name.ToLower())
                                                                                {
                                                                                    case "recordattachment":
                                                                                        foreach (XmlNode requestAttachmentField in requestAttachmentNode.ChildNodes)
                                                                                        {
                                                                                            switch (requestAttachmentField.Name.ToLower())
                                                                                            {
                                                                                                case "filedescription":
                                                                                                    attachment.fileDescription = requestAttachmentField.InnerText;
                                                                                                    break;

                                                                                                case "fileextension":
                                                                                                    attachment.fileExtension = requestAttachmentField.InnerText;
                                                                                                    break;

                                                                                                case "filetype":
                                                                                                    attachment.fileType = requestAttachmentField.InnerText;
                                                                                                    break;

                                                                                                case "filefield":
                                                                                                    attachment.fileField = requestAttachmentField.InnerText;
                                                                                                    break;
                                                                                            }
                                                                                        }
                                                                                        break;
                                                                                }
                                                                                // In this nested group, each child of the
                                                                                // RecordAttachements element appends its attachment
                                                                                // with no field check.
                                                                                attachmentList.Add(attachment);
                                                                                attachment = new RecordAttachmentsObject();
                                                                            }
                                                                            // attachmentList is cleared here so the record-level
                                                                            // attachment list later starts empty.
                                                                            RecordAttachmentsObject[] requestAttachmentArray = new RecordAttachmentsObject[attachmentList.Count];
                                                                            attachmentList.CopyTo(requestAttachmentArray);
                                                                            attachmentList.Clear();
                                                                            transaction.recAttachments = requestAttachmentArray;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        // Each transaction is stored and replaced, so two
                                                        // transactions never share one object.
                                                        transactionList.Add(transaction);
                                                        transaction = new TransactionDetailsObject();
                                                    }
                                                    // transactionList is cleared after the copy, ready
                                                    // for the next record.
                                                    TransactionDetailsObject[] transactionArray = new TransactionDetailsObject[transactionList.Count];
                                                    transactionList.CopyTo(transactionArray);
                                                    transactionList.Clear();
                                                    registrarRequest.transactionDetails = transactionArray;
                                                    break;
                                            }
                                        }
                                        // This replaces any earlier RF4RequestToRegistrar from the
                                        // same record.
                                        copyright.rf4RequestToRegistrar = registrarRequest;
                                        break;

                                    case "recordattachements":
                                        // These attachments belong to the record itself. Unlike
                                        // the loop above, an entry is kept only if it passes the
                                        // field check below.
                                        attachment = new RecordAttachmentsObject();
                                        foreach (XmlNode attachmentNode in recordField.ChildNodes)
                                        {
                                            switch (attachmentNode.Name.ToLower())
                                            {
                                                case "recordattachment":
                                                    foreach (XmlNode attachmentField in attachmentNode.ChildNodes)
                                                    {
                                                        switch (attachmentField.Name.ToLower())
                                                        {
                                                            case "filedescription":
                                                                attachment.fileDescription = attachmentField.InnerText;
                                                                break;

                                                            case "fileextension":
                                                                attachment.fileExtension = attachmentField.InnerText;
                                                                break;

                                                            case "filetype":
                                                                attachment.fileType = attachmentField.InnerText;
                                                                break;

                                                            case "filefield":
                                                                attachment.fileField = attachmentField.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // An attachment is kept only if none of its
                                            // description, type and extension equals the empty
                                            // string. For example, description "Script", type
                                            // "pdf" and extension "" means the entry is dropped.
                                            if (((attachment.fileDescription != "") && (attachment.fileType != "")) && (attachment.fileExtension != ""))
                                            {
                                                attachmentList.Add(attachment);
                                            }
                                            // A new slot is taken whether or not the entry was
                                            // kept, so a dropped attachment's values cannot carry
                                            // over into the next one.
                                            attachment = new RecordAttachmentsObject();
                                        }
                                        // The array holds only the attachments that passed the
                                        // check, so its length can be smaller than the number of
                                        // children.
                                        RecordAttachmentsObject[] attachmentArray = new RecordAttachmentsObject[attachmentList.Count];
                                        attachmentList.CopyTo(attachmentArray);
                                        attachmentList.Clear();
                                        copyright.recAttachments = attachmentArray;
                                        break;
                                }
                            }
                            // Every record read by this method is marked "Pending" before its row
                            // is built.
                            copyright.recordStatus = "Pending";
                            // The values follow the column order set up at the start. For example,
                            // reference "R-001", main title "Night Run" and batch "B7" give the
                            // row R-001, Night Run, FILM, Pending, B7, RF1.
                            view.Table.Rows.Add(new string[] { copyright.uniqueReference, copyright.mainTitle, "FILM", copyright.recordStatus, batch.batchNumber, "RF1" });
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The local log path is the two config values joined directly, folder then file
                // name. The entry records the method name, an "Internal Error" label and the
                // exception message.
                this.cm.AddErrorLog(this.cm.GetConfig(LocalFolders.errorLogPath.ToString()) + this.cm.GetConfig(XMLFileNames.errorLogFile.ToString()), this.cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + exception.Message);
                // Setting the view to null throws away any rows already added, so the caller gets
                // either the full summary or null, never a partial table.
                view = null;
                // Posting the error remotely has its own catch, which swallows a network or
                // service failure so that the method still reaches finally and returns.
                try
                {
                    // A new service client is created for each error report.
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // SecurityProtocol is a static, process-wide setting. Assigning Tls12 here
                    // affects every later connection in the process that uses ServicePointManager,
                    // not just this client, and it is set before the call that opens the
                    // connection.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The remote entry carries the global account name, password and service key,
                    // the exception type, message and stack trace, a client label with the
                    // assembly version, and the signature of RF1Read, which GetCurrentMethod takes
                    // from its caller's stack frame.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exception.GetType()?.ToString() + " - " + exception.Message + " - " + exception.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", this.cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Closing the reader releases the file handle after a successful read as well as
                // after a caught error.
                reader.Close();
            }
            // This is the filled view, or null if an exception was caught.
            return view;
        }

        /// <summary>
        /// Parses records in the same layout but returns only one object. Each RF1NewCopyright
        /// element is parsed into a fresh object that replaces the previous one, so the last record
        /// in the file is returned. If there are no records, the initial object comes back with
        /// recordStatus not set. After a caught error, the object filled so far is returned, so the
        /// result is never null.
        /// </summary>
        public RF1NewCopyrightObject RF1ReadObject(string xmlFile)
        {
            // This initial object is what gets returned when the file has no matching
            // RF1NewCopyright elements or fails before the first one.
            RF1NewCopyrightObject copyright = new RF1NewCopyrightObject();
            BatchObject batch = new BatchObject();
            XmlDocument document = new XmlDocument();
            XmlTextReader reader = null;
            ApplicantObject serviceAddress = new ApplicantObject();
            TransactionDetailsObject transaction = new TransactionDetailsObject();
            NameChangeObject nameChange = new NameChangeObject();
            ApplicantObject applicant = new ApplicantObject();
            RecordAttachmentsObject attachment = new RecordAttachmentsObject();
            RF2RegisterObject register = new RF2RegisterObject();
            RF3PublicationObject publication = new RF3PublicationObject();
            RF4RequestToRegistrarObject registrarRequest = new RF4RequestToRegistrarObject();
            RFTitleObject title = new RFTitleObject();
            PersonPlayerObject person = new PersonPlayerObject();
            ApplicantObject author = new ApplicantObject();
            FirstPublicationObject firstPublication = new FirstPublicationObject();
            MakingObject making = new MakingObject();
            ArrayList transactionList = new ArrayList();
            ArrayList applicantList = new ArrayList();
            ArrayList nameChangeList = new ArrayList();
            ArrayList attachmentList = new ArrayList();
            ArrayList titleList = new ArrayList();
            ArrayList personList = new ArrayList();
            ArrayList authorList = new ArrayList();
            try
            {
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;
                // Loading works as in RF1Read: whitespace nodes are dropped and external
                // references are not resolved before the XPath queries run.
                document.Load(reader);
                batch = new BatchObject();
                // XPath names are case-sensitive, so the root must be exactly
                // RF1APPLICATIONS_BATCH and the child exactly BatchDetails. A root written in
                // lower case matches nothing, and the method then returns the initial object.
                XmlNodeList nodes = document.SelectNodes("/RF1APPLICATIONS_BATCH/BatchDetails");
                // All matching BatchDetails elements write into one batch object, so when there
                // are duplicates the later values overwrite the earlier ones field by field.
                foreach (XmlNode batchDetailsNode in nodes)
                {
                    // Child names under BatchDetails are still matched case-insensitively, through
                    // ToLower. Only the absolute XPath above is case-sensitive.
                    foreach (XmlNode batchField in batchDetailsNode.ChildNodes)
                    {
                        switch (batchField.Name.ToLower())
                        {
                            case "batchnumber":
                                batch.batchNumber = batchField.InnerText;
                                break;

                            case "uniquecode":
                                batch.uniqueCode = batchField.InnerText;
                                break;

                            case "useraccount":
                                batch.userAccount = batchField.InnerText;
                                break;

                            // As in RF1Read, a blank cost becomes "0" and any other value is
                            // stored untrimmed.
                            case "estimatedbatchcost":
                                if (batchField.InnerText.Trim() != "")
                                {
                                    batch.estimatedBatchCost = batchField.InnerText;
                                }
                                else
                                {
                                    batch.estimatedBatchCost = "0";
                                }
                                break;

                            case "paymentmethod":
                                batch.paymentMethod = batchField.InnerText;
                                break;

                            case "creationdate":
                                batch.creationDate = batchField.InnerText;
                                break;
                        }
                    }
                }
                // The same XPath rule applies. RF1NewCopyright must have this exact case, and any
                // differently cased record elements are ignored.
                nodes = document.SelectNodes("/RF1APPLICATIONS_BATCH/RF1NewCopyright");
                // The record count comes from the nodes actually found, not from the file's
                // recordcount text. For example, three RF1NewCopyright elements give "3".
                batch.recordCount = nodes.Count.ToString();
                // Every record is fully parsed, but only the last one survives as the return
                // value.
                foreach (XmlNode recordNode in nodes)
                {
                    copyright = new RF1NewCopyrightObject();
                    double estimatedFees = 0.0;
                    // Record children are matched the same way as in RF1Read, by lower-cased name,
                    // and a repeated child overwrites the earlier one.
                    foreach (XmlNode recordField in recordNode.ChildNodes)
                    {
                        switch (recordField.Name.ToLower())
                        {
                            case "uniquereference":
                                copyright.uniqueReference = recordField.InnerText;
                                break;

                            case "maintitlename":
                                copyright.mainTitle = recordField.InnerText;
                                break;

                            case "iscolour":
                                if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                {
                                    copyright.isColour = true;
                                }
                                else
                                {
                                    copyright.isColour = false;
                                }
                                break;

                            case "category":
                                copyright.category = recordField.InnerText;
                                break;

                            case "language":
                                copyright.language = recordField.InnerText;
                                break;

                            case "totalrunningtime":
                                copyright.totalRunningTime = recordField.InnerText;
                                break;

                            // Titles builds one RFTitleObject for each child, with the nested
                            // author, producer, director and player arrays built through the
                            // shared lists.
                            case "titles":
                                title = new RFTitleObject();
                                foreach (XmlNode titleNode in recordField.ChildNodes)
                                {
                                    switch (titleNode.Name.ToLower())
                                    {
                                        case "title":
                                            foreach (XmlNode titleField in titleNode.ChildNodes)
                                            {
                                                switch (titleField.Name.ToLower())
                                                {
                                                    case "titlename":
                                                        title.titleName = titleField.InnerText;
                                                        break;

                                                    case "runningtime":
                                                        title.runningTime = titleField.InnerText;
                                                        break;

                                                    // Each child of AuthorNames adds one
                                                    // ApplicantObject. The list is copied into
                                                    // title.author and cleared before the next field is
                                                    // read.
                                                    case "authornames":
                                                        author = new ApplicantObject();
                                                        foreach (XmlNode authorNode in titleField.ChildNodes)
                                                        {
                                                            switch (authorNode.Name.ToLower())
                                                            {
                                                                case "authorname":
                                                                    foreach (XmlNode authorField in authorNode.ChildNodes)
                                                                    {
                                                                        switch (authorField.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                author.name = authorField.InnerText;
                                                                                break;

                                                                            case "address":
                                                                                author.address = authorField.InnerText;
                                                                                break;

                                                                            case "countrycode":
                                                                                author.countryCode = authorField.InnerText;
                                                                                break;

                                                                            case "zipcode":
                                                                                author.zipCode = authorField.InnerText;
                                                                                break;

                                                                            case "town":
                                                                                author.town = authorField.InnerText;
                                                                                break;

                                                                            case "phone":
                                                                                author.phone = authorField.InnerText;
                                                                                break;

                                                                            case "fax":
                                                                                author.fax = authorField.InnerText;
                                                                                break;

                                                                            case "email":
                                                                                author.email = authorField.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            authorList.Add(author);
                                                            author = new ApplicantObject();
                                                        }
                                                        ApplicantObject[] authorArray = new ApplicantObject[authorList.Count];
                                                        authorList.CopyTo(authorArray);
                                                        authorList.Clear();
                                                        title.author = authorArray;
                                                        break;

                                                    // Producers, directors and players share personList.
                                                    // Each group copies and clears it before its case
                                                    // ends, so their entries stay apart.
                                                    case "producernames":
                                                        person = new PersonPlayerObject();
                                                        foreach (XmlNode producerNode in titleField.ChildNodes)
                                                        {
                                                            switch (producerNode.Name.ToLower())
                                                            {
                                                                case "producername":
                                                                    person.name = producerNode.InnerText;
                                                                    break;
                                                            }
                                                            personList.Add(person);
                                                            person = new PersonPlayerObject();
                                                        }
                                                        PersonPlayerObject[] producerArray = new PersonPlayerObject[personList.Count];
                                                        personList.CopyTo(producerArray);
                                                        personList.Clear();
                                                        title.producer = producerArray;
                                                        break;

                                                    case "directornames":
                                                        person = new PersonPlayerObject();
                                                        foreach (XmlNode directorNode in titleField.ChildNodes)
                                                        {
                                                            switch (directorNode.Name.ToLower())
                                                            {
                                                                case "directorname":
                                                                    person.name = directorNode.InnerText;
                                                                    break;
                                                            }
                                                            personList.Add(person);
                                                            person = new PersonPlayerObject();
                                                        }
                                                        PersonPlayerObject[] directorArray = new PersonPlayerObject[personList.Count];
                                                        personList.CopyTo(directorArray);
                                                        personList.Clear();
                                                        title.director = directorArray;
                                                        break;

                                                    case "playernames":
                                                        person = new PersonPlayerObject();
                                                        foreach (XmlNode playerNode in titleField.ChildNodes)
                                                        {
                                                            switch (playerNode.Name.ToLower())
                                                            {
                                                                case "playername":
                                                                    person.name = playerNode.InnerText;
                                                                    break;
                                                            }
                                                            personList.Add(person);
                                                            person = new PersonPlayerObject();
                                                        }
                                                        PersonPlayerObject[] playerArray = new PersonPlayerObject[personList.Count];
                                                        personList.CopyTo(playerArray);
                                                        personList.Clear();
                                                        title.player = playerArray;
                                                        break;

                                                    // FirstPublication reads FirstPublicationDate and
                                                    // FirstPublicationPlace, both as raw text.
                                                    case "firstpublication":
                                                        firstPublication = new FirstPublicationObject();
                                                        foreach (XmlNode firstPublicationField in titleField.ChildNodes)
                                                        {
                                                            switch (firstPublicationField.Name.ToLower())
                                                            {
                                                                case "firstpublicationdate":
                                                                    firstPublication.firstPublicationDate = firstPublicationField.InnerText;
                                                                    break;

                                                                case "firstpublicationplace":
                                                                    firstPublication.firstPublicationPlace = firstPublicationField.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        title.firstPublication = firstPublication;
                                                        break;

                                                    // A second Making element in the same title replaces
                                                    // the first, because title.making holds a single
                                                    // object.
                                                    case "making":
                                                        making = new MakingObject();
                                                        foreach (XmlNode makingField in titleField.ChildNodes)
                                                        {
                                                            switch (makingField.Name.ToLower())
                                                            {
                                                                case "makingstartdate":
                                                                    making.makingStartDate = makingField.InnerText;
                                                                    break;

                                                                case "makingenddate":
                                                                    making.makingEndDate = makingField.InnerText;
                                                                    break;

                                                                case "makingplace":
                                                                    making.makingPlace = makingField.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        title.making = making;
                                                        break;

                                                    case "datelawfullypublic":
                                                        title.dateLawfullyPublic = titleField.InnerText;
                                                        break;

                                                    case "storyline":
                                                        title.storyLine = titleField.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    titleList.Add(title);
                                    title = new RFTitleObject();
                                }
                                RFTitleObject[] titleArray = new RFTitleObject[titleList.Count];
                                titleList.CopyTo(titleArray);
                                titleList.Clear();
                                copyright.title = titleArray;
                                break;

                            case "applicants":
                                applicant = new ApplicantObject();
                                foreach (XmlNode applicantNode in recordField.ChildNodes)
                                {
                                    switch (applicantNode.Name.ToLower())
                                    {
                                        case "applicant":
                                            foreach (XmlNode applicantField in applicantNode.ChildNodes)
                                            {
                                                switch (applicantField.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicant.name = applicantField.InnerText;
                                                        break;

                                                    case "address":
                                                        applicant.address = applicantField.InnerText;
                                                        break;

                                                    case "countrycode":
                                                        applicant.countryCode = applicantField.InnerText;
                                                        break;

                                                    case "zipcode":
                                                        applicant.zipCode = applicantField.InnerText;
                                                        break;

                                                    case "town":
                                                        applicant.town = applicantField.InnerText;
                                                        break;

                                                    case "phone":
                                                        applicant.phone = applicantField.InnerText;
                                                        break;

                                                    case "fax":
                                                        applicant.fax = applicantField.InnerText;
                                                        break;

                                                    case "email":
                                                        applicant.email = applicantField.InnerText;
                                                        break;

                                                    // Only the exact texts "true" and "1" set this flag;
                                                    // for example, "True" leaves it false.
                                                    case "displayowncountry":
                                                        if ((applicantField.InnerText == "true") || (applicantField.InnerText == "1"))
                                                        {
                                                            applicant.displayOwnCountry = true;
                                                        }
                                                        else
                                                        {
                                                            applicant.displayOwnCountry = false;
                                                        }
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    applicantList.Add(applicant);
                                    applicant = new ApplicantObject();
                                }
                                ApplicantObject[] applicantArray = new ApplicantObject[applicantList.Count];
                                applicantList.CopyTo(applicantArray);
                                applicantList.Clear();
                                copyright.applicant = applicantArray;
                                break;

                            // The address for service is a single contact that is replaced if the
                            // element appears twice.
                            case "addressforservice":
                                serviceAddress = new ApplicantObject();
                                foreach (XmlNode serviceField in recordField.ChildNodes)
                                {
                                    switch (serviceField.Name.ToLower())
                                    {
                                        case "name":
                                            serviceAddress.name = serviceField.InnerText;
                                            break;

                                        case "address":
                                            serviceAddress.address = serviceField.InnerText;
                                            break;

                                        case "countrycode":
                                            serviceAddress.countryCode = serviceField.InnerText;
                                            break;

                                        case "zipcode":
                                            serviceAddress.zipCode = serviceField.InnerText;
                                            break;

                                        case "town":
                                            serviceAddress.town = serviceField.InnerText;
                                            break;

                                        case "phone":
                                            serviceAddress.phone = serviceField.InnerText;
                                            break;

                                        case "fax":
                                            serviceAddress.fax = serviceField.InnerText;
                                            break;

                                        case "email":
                                            serviceAddress.email = serviceField.InnerText;
                                            break;
                                    }
                                }
                                copyright.addressForService = serviceAddress;
                                break;

                            // The lodged flags take true only from "true" or "1". Other text,
                            // including "yes", gives false.
                            case "rf2registerlodged":
                                if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                {
                                    copyright.rf2RegisterLodged = true;
                                }
                                else
                                {
                                    copyright.rf2RegisterLodged = false;
                                }
                                break;

                            case "rf3publicationlodged":
                                if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                {
                                    copyright.rf3PublicationLodged = true;
                                }
                                else
                                {
                                    copyright.rf3PublicationLodged = false;
                                }
                                break;

                            case "rf4requesttoregistrarlodged":
                                if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                {
                                    copyright.rf4RequestToRegistrarLodged = true;
                                }
                                else
                                {
                                    copyright.rf4RequestToRegistrarLodged = false;
                                }
                                break;

                            // The register groups use applicantList, nameChangeList and personal
                            // slots. Each group clears its list before the next one reads.
                            case "rf2register":
                                register = new RF2RegisterObject();
                                foreach (XmlNode registerField in recordField.ChildNodes)
                                {
                                    switch (registerField.Name.ToLower())
                                    {
                                        // Substituted applicants take their eight contact fields
                                        // from each Applicant child of ApplicantsSubstituted.
                                        case "applicantssubstituted":
                                            applicant = new ApplicantObject();
                                            foreach (XmlNode substitutedNode in registerField.ChildNodes)
                                            {
                                                switch (substitutedNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // The inner loop reads the fields of one Applicant
                                                        // element. Unknown field names leave that property
                                                        // as it is.
                                                        foreach (XmlNode substitutedField in substitutedNode.ChildNodes)
                                                        {
                                                            switch (substitutedField.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicant.name = substitutedField.InnerText;
                                                                    break;

                                                                case "address":
                                                                    applicant.address = substitutedField.InnerText;
                                                                    break;

                                                                case "countrycode":
                                                                    applicant.countryCode = substitutedField.InnerText;
                                                                    break;

                                                                case "zipcode":
                                                                    applicant.zipCode = substitutedField.InnerText;
                                                                    break;

                                                                case "town":
                                                                    applicant.town = substitutedField.InnerText;
                                                                    break;

                                                                case "phone":
                                                                    applicant.phone = substitutedField.InnerText;
                                                                    break;

                                                                case "fax":
                                                                    applicant.fax = substitutedField.InnerText;
                                                                    break;

                                                                case "email":
                                                                    applicant.email = substitutedField.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Every child of ApplicantsSubstituted adds one
                                                // entry, and a new slot follows so the stored
                                                // entries stay separate.
                                                applicantList.Add(applicant);
                                                applicant = new ApplicantObject();
                                            }
                                            // The array is copied before Clear, so
                                            // register.applicantSubstituted keeps its entries
                                            // after the list is emptied.
                                            ApplicantObject[] substitutedArray = new ApplicantObject[applicantList.Count];
                                            applicantList.CopyTo(substitutedArray);
                                            applicantList.Clear();
                                            register.applicantSubstituted = substitutedArray;
                                            break;

                                        // Each ChangedName child adds one name-and-date pair. Both
                                        // values stay as text.
                                        case "changednames":
                                            nameChange = new NameChangeObject();
                                            foreach (XmlNode changedNode in registerField.ChildNodes)
                                            {
                                                switch (changedNode.Name.ToLower())
                                                {
                                                    case "changedname":
                                                        foreach (XmlNode changedField in changedNode.ChildNodes)
                                                        {
                                                            switch (changedField.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    nameChange.name = changedField.InnerText;
                                                                    break;

                                                                case "dateregistered":
                                                                    nameChange.dateRegistered = changedField.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                nameChangeList.Add(nameChange);
                                                nameChange = new NameChangeObject();
                                            }
                                            NameChangeObject[] nameChangeArray = new NameChangeObject[nameChangeList.Count];
                                            nameChangeList.CopyTo(nameChangeArray);
                                            nameChangeList.Clear();
                                            register.namesChanged = nameChangeArray;
                                            break;

                                        // Assignees use the full contact shape: name, address,
                                        // country code, zip code, town, phone, fax and email.
                                        case "assignees":
                                            applicant = new ApplicantObject();
                                            foreach (XmlNode assigneeNode in registerField.ChildNodes)
                                            {
                                                switch (assigneeNode.Name.ToLower())
                                                {
                                                    case "assignee":
                                                        // The fields come from each Assignee child's own
                                                        // elements.
                                                        foreach (XmlNode assigneeField in assigneeNode.ChildNodes)
                                                        {
                                                            switch (assigneeField.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicant.name = assigneeField.InnerText;
                                                                    break;

                                                                case "address":
                                                                    applicant.address = assigneeField.InnerText;
                                                                    break;

                                                                case "countrycode":
                                                                    applicant.countryCode = assigneeField.InnerText;
                                                                    break;

                                                                case "zipcode":
                                                                    applicant.zipCode = assigneeField.InnerText;
                                                                    break;

                                                                case "town":
                                                                    applicant.town = assigneeField.InnerText;
                                                                    break;

                                                                case "phone":
                                                                    applicant.phone = assigneeField.InnerText;
                                                                    break;

                                                                case "fax":
                                                                    applicant.fax = assigneeField.InnerText;
                                                                    break;

                                                                case "email":
                                                                    applicant.email = assigneeField.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicantList.Add(applicant);
                                                applicant = new ApplicantObject();
                                            }
                                            ApplicantObject[] assigneeArray = new ApplicantObject[applicantList.Count];
                                            applicantList.CopyTo(assigneeArray);
                                            applicantList.Clear();
                                            register.assignees = assigneeArray;
                                            break;

                                        // The remarks are the whole inner text of the element.
                                        case "remarks":
                                            register.remarks = registerField.InnerText;
                                            break;
                                    }
                                }
                                copyright.rf2Register = register;
                                break;

                            // Publication fields are read from the RF3Publication element's
                            // children, and both flags use the exact "true"/"1" test.
                            case "rf3publication":
                                publication = new RF3PublicationObject();
                                foreach (XmlNode publicationField in recordField.ChildNodes)
                                {
                                    switch (publicationField.Name.ToLower())
                                    {
                                        case "abstract":
                                            publication.filmAbstract = publicationField.InnerText;
                                            break;

                                        case "viewplacesconditions":
                                            publication.viewPlacesConditions = publicationField.InnerText;
                                            break;

                                        // The flag is read from the SpecimenLodged element's own
                                        // text. "1" gives true and "0" gives false.
                                        case "specimenlodged":
                                            if ((publicationField.InnerText == "true") || (publicationField.InnerText == "1"))
                                            {
                                                publication.specimenLodged = true;
                                            }
                                            else
                                            {
                                                publication.specimenLodged = false;
                                            }
                                            break;

                                        // PreviewRequested follows the same test, so only "true"
                                        // or "1" request a preview.
                                        case "previewrequested":
                                            if ((publicationField.InnerText == "true") || (publicationField.InnerText == "1"))
                                            {
                                                publication.previewRequested = true;
                                            }
                                            else
                                            {
                                                publication.previewRequested = false;
                                            }
                                            break;
                                    }
                                }
                                copyright.rf3Publication = publication;
                                break;

                            // Each child of Requests becomes one TransactionDetailsObject in
                            // registrarRequest.transactionDetails.
                            case "rf4requesttoregistrar":
                                registrarRequest = new RF4RequestToRegistrarObject();
                                foreach (XmlNode registrarField in recordField.ChildNodes)
                                {
                                    switch (registrarField.Name.ToLower())
                                    {
                                        // transactionList is cleared after the copy, so the next
                                        // record's requests start empty.
                                        case "requests":
                                            transaction = new TransactionDetailsObject();
                                            foreach (XmlNode requestNode in registrarField.ChildNodes)
                                            {
                                                switch (requestNode.Name.ToLower())
                                                {
                                                    case "details_of_transaction":
                                                        foreach (XmlNode transactionField in requestNode.ChildNodes)
                                                        {
                                                            switch (transactionField.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    transaction.section = transactionField.InnerText;
                                                                    break;

                                                                case "regulation":
                                                                    transaction.regulation = transactionField.InnerText;
                                                                    break;

                                                                case "transactioncode":
                                                                    transaction.transactionCode = transactionField.InnerText;
                                                                    break;

                                                                case "description":
                                                                    transaction.transDescription = transactionField.InnerText;
                                                                    break;

                                                                case "effectivedate":
                                                                    transaction.effectiveDate = transactionField.InnerText;
                                                                    break;

                                                                case "estimatedfee":
                                                                    transaction.estimatedFee = transactionField.InnerText;
                                                                    if (transaction.estimatedFee.Trim() != "")
                                                                    {
                                                                        // Fees are parsed with the invariant culture, so
                                                                        // "7.5" adds 7.5. Unparseable text throws, and the
                                                                        // catch block then lets the method return the partly
                                                                        // filled record.
                                                                        estimatedFees += double.Parse(transaction.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;

                                                                // Attachments nested in a transaction are filtered
                                                                // here as well: an entry is kept only if
                                                                // description, type and extension are all non-empty.
                                                                case "recordattachements":
                                                                    attachment = new RecordAttachmentsObject();
                                                                    foreach (XmlNode requestAttachmentNode in transactionField.ChildNodes)
                                                                    {
                                                                        switch (requestAttachmentNode.Name.ToLower())
                                                                        {
                                                                            case "recordattachment":
                                                                                foreach (XmlNode requestAttachmentField in requestAttachmentNode.ChildNodes)
                                                                                {
                                                                                    switch (requestAttachmentField.Name.ToLower())
                                                                                    {
                                                                                        case "filedescription":
                                                                                            attachment.fileDescription = requestAttachmentField.InnerText;
                                                                                            break;

                                                                                        case "fileextension":
                                                                                            attachment.fileExtension = requestAttachmentField.InnerText;
                                                                                            break;

                                                                                        case "filetype":
                                                                                            attachment.fileType = requestAttachmentField.InnerText;
                                                                                            break;

                                                                                        case "filefield":
                                                                                            attachment.fileField = requestAttachmentField.InnerText;
                                                                                            break;
                                                                                    }
                                                                                }
                                                                                break;
                                                                        }
                                                                        // For example, description "Poster", type "image"
                                                                        // and extension "jpg" is kept, while the same entry
                                                                        // with type "" is dropped.
                                                                        if (((attachment.fileDescription != "") && (attachment.fileType != "")) && (attachment.fileExtension != ""))
                                                                        {
                                                                            attachmentList.Add(attachment);
                                                                        }
                                                                        attachment = new RecordAttachmentsObject();
                                                                    }
                                                                    RecordAttachmentsObject[] requestAttachmentArray = new RecordAttachmentsObject[attachmentList.Count];
                                                                    attachmentList.CopyTo(requestAttachmentArray);
                                                                    attachmentList.Clear();
                                                                    transaction.recAttachments = requestAttachmentArray;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                transactionList.Add(transaction);
                                                transaction = new TransactionDetailsObject();
                                            }
                                            TransactionDetailsObject[] transactionArray = new TransactionDetailsObject[transactionList.Count];
                                            transactionList.CopyTo(transactionArray);
                                            transactionList.Clear();
                                            registrarRequest.transactionDetails = transactionArray;
                                            break;
                                    }
                                }
                                copyright.rf4RequestToRegistrar = registrarRequest;
                                break;

                            case "recordattachements":
                                attachment = new RecordAttachmentsObject();
                                foreach (XmlNode attachmentNode in recordField.ChildNodes)
                                {
                                    switch (attachmentNode.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode attachmentField in attachmentNode.ChildNodes)
                                            {
                                                switch (attachmentField.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        attachment.fileDescription = attachmentField.InnerText;
                                                        break;

                                                    case "fileextension":
                                                        attachment.fileExtension = attachmentField.InnerText;
                                                        break;

                                                    case "filetype":
                                                        attachment.fileType = attachmentField.InnerText;
                                                        break;

                                                    case "filefield":
                                                        attachment.fileField = attachmentField.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    // The slot is replaced after every child, kept or dropped, so
                                    // the values of a rejected entry do not reach the next one.
                                    if (((attachment.fileDescription != "") && (attachment.fileType != "")) && (attachment.fileExtension != ""))
                                    {
                                        attachmentList.Add(attachment);
                                    }
                                    attachment = new RecordAttachmentsObject();
                                }
                                RecordAttachmentsObject[] attachmentArray = new RecordAttachmentsObject[attachmentList.Count];
                                attachmentList.CopyTo(attachmentArray);
                                attachmentList.Clear();
                                copyright.recAttachments = attachmentArray;
                                break;
                        }
                    }
                    // The status is set on each record as it finishes. The object that ends up
                    // being returned is the last record's, marked "Pending".
                    copyright.recordStatus = "Pending";
                }
            }
            catch (Exception exception)
            {
                // The local log entry uses the same path and message format as the other readers.
                this.cm.AddErrorLog(this.cm.GetConfig(LocalFolders.errorLogPath.ToString()) + this.cm.GetConfig(XMLFileNames.errorLogFile.ToString()), this.cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + exception.Message);
                try
                {
                    // The remote report is made inside its own try, so a failure to reach the
                    // service is swallowed.
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This is the same process-wide TLS 1.2 setting as in the other error
                    // handlers.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // GetCurrentMethod reads its caller's frame, so the entry names RF1ReadObject.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exception.GetType()?.ToString() + " - " + exception.Message + " - " + exception.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", this.cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The reader is closed after parsing or after a caught error.
                reader.Close();
            }
            // This is the last parsed record, or the partly filled one if an exception was caught
            // part way through.
            return copyright;
        }

        /// <summary>
        /// Returns every RF1NewCopyright record under the root as an array, in file order. The
        /// result is null when the file has no element named rf1applications_batch in any case, or
        /// when an exception is caught, and it is an empty array when the root has no records. No
        /// recordStatus is set on the records here.
        /// </summary>
        public RF1NewCopyrightObject[] RF1ReadObjectArray(string xmlFile)
        {
            RF1NewCopyrightObject copyright = new RF1NewCopyrightObject();
            BatchObject batch = new BatchObject();
            XmlDocument document = new XmlDocument();
            XmlTextReader reader = null;
            ArrayList copyrightList = new ArrayList();
            // The result stays null until the root element has been walked, which is why a missing
            // root and a caught error both return null.
            RF1NewCopyrightObject[] copyrights = null;
            ApplicantObject serviceAddress = new ApplicantObject();
            ApplicantObject applicant = new ApplicantObject();
            TransactionDetailsObject transaction = new TransactionDetailsObject();
            RecordAttachmentsObject attachment = new RecordAttachmentsObject();
            NameChangeObject nameChange = new NameChangeObject();
            ApplicantObject author = new ApplicantObject();
            RFTitleObject title = new RFTitleObject();
            PersonPlayerObject person = new PersonPlayerObject();
            FirstPublicationObject firstPublication = new FirstPublicationObject();
            MakingObject making = new MakingObject();
            RF2RegisterObject register = new RF2RegisterObject();
            RF4RequestToRegistrarObject registrarRequest = new RF4RequestToRegistrarObject();
            RF3PublicationObject publication = new RF3PublicationObject();
            ArrayList titleList = new ArrayList();
            ArrayList transactionList = new ArrayList();
            ArrayList personList = new ArrayList();
            ArrayList applicantList = new ArrayList();
            ArrayList attachmentList = new ArrayList();
            ArrayList nameChangeList = new ArrayList();
            ArrayList authorList = new ArrayList();
            try
            {
                // The loading setup matches the other readers: whitespace is dropped and external
                // resolution is off.
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;
                document.Load(reader);
                batch = new BatchObject();
                // The top-level nodes are scanned by lower-cased name instead of XPath, so the
                // root name is matched in any letter case.
                XmlNodeList childNodes = document.ChildNodes;
                foreach (XmlNode rootNode in childNodes)
                {
                    // Only the matching root is walked. The declaration and top-level comments
                    // fail this test.
                    if (rootNode.Name.ToLower() == "rf1applications_batch")
                    {
                        // BatchDetails and RF1NewCopyright are told apart in file order, and other
                        // children of the root are skipped.
                        foreach (XmlNode batchNode in rootNode.ChildNodes)
                        {
                            // A new batch object is started for each BatchDetails. The batch
                            // values are not copied onto the records returned here.
                            if (batchNode.Name.ToLower() == "batchdetails")
                            {
                                batch = new BatchObject();
                                foreach (XmlNode batchField in batchNode)
                                {
                                    switch (batchField.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batch.batchNumber = batchField.InnerText;
                                            break;

                                        case "uniquecode":
                                            batch.uniqueCode = batchField.InnerText;
                                            break;

                                        case "useraccount":
                                            batch.userAccount = batchField.InnerText;
                                            break;

                                        // The record count is read as text from the file and not
                                        // checked against the records found.
                                        case "recordcount":
                                            batch.recordCount = batchField.InnerText;
                                            break;

                                        case "estimatedbatchcost":
                                            if (batchField.InnerText.Trim() != "")
                                            {
                                                batch.estimatedBatchCost = batchField.InnerText;
                                            }
                                            else
                                            {
                                                batch.estimatedBatchCost = "0";
                                            }
                                            break;

                                        case "paymentmethod":
                                            batch.paymentMethod = batchField.InnerText;
                                            break;

                                        case "creationdate":
                                            batch.creationDate = batchField.InnerText;
                                            break;
                                    }
                                }
                                continue;
                            }
                            // Anything other than RF1NewCopyright is skipped before a record
                            // object is created.
                            if (batchNode.Name.ToLower() != "rf1newcopyright")
                            {
                                continue;
                            }
                            // Each record starts from a fresh object, so fields absent from one
                            // record are not inherited from the one before.
                            copyright = new RF1NewCopyrightObject();
                            double estimatedFees = 0.0;
                            // Record children are matched by lower-cased name, and a repeated
                            // child overwrites what the earlier one set.
                            foreach (XmlNode recordField in batchNode)
                            {
                                switch (recordField.Name.ToLower())
                                {
                                    case "uniquereference":
                                        copyright.uniqueReference = recordField.InnerText;
                                        break;

                                    case "maintitlename":
                                        copyright.mainTitle = recordField.InnerText;
                                        break;

                                    case "iscolour":
                                        if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                        {
                                            copyright.isColour = true;
                                        }
                                        else
                                        {
                                            copyright.isColour = false;
                                        }
                                        break;

                                    case "category":
                                        copyright.category = recordField.InnerText;
                                        break;

                                    case "language":
                                        copyright.language = recordField.InnerText;
                                        break;

                                    case "totalrunningtime":
                                        copyright.totalRunningTime = recordField.InnerText;
                                        break;

                                    // Titles gives one RFTitleObject per child, with the authors,
                                    // producers, directors and players nested inside as arrays.
                                    case "titles":
                                        title = new RFTitleObject();
                                        foreach (XmlNode titleNode in recordField.ChildNodes)
                                        {
                                            switch (titleNode.Name.ToLower())
                                            {
                                                case "title":
                                                    foreach (XmlNode titleField in titleNode.ChildNodes)
                                                    {
                                                        switch (titleField.Name.ToLower())
                                                        {
                                                            case "titlename":
                                                                title.titleName = titleField.InnerText;
                                                                break;

                                                            case "runningtime":
                                                                title.runningTime = titleField.InnerText;
                                                                break;

                                                            // The author list is filled, copied into
                                                            // title.author and cleared for each AuthorNames
                                                            // element.
                                                            case "authornames":
                                                                author = new ApplicantObject();
                                                                foreach (XmlNode authorNode in titleField.ChildNodes)
                                                                {
                                                                    switch (authorNode.Name.ToLower())
                                                                    {
                                                                        case "authorname":
                                                                            foreach (XmlNode authorField in authorNode.ChildNodes)
                                                                            {
                                                                                switch (authorField.Name.ToLower())
                                                                                {
                                                                                    case "name":
                                                                                        author.name = authorField.InnerText;
                                                                                        break;

                                                                                    case "address":
                                                                                        author.address = authorField.InnerText;
                                                                                        break;

                                                                                    case "countrycode":
                                                                                        author.countryCode = authorField.InnerText;
                                                                                        break;

                                                                                    case "zipcode":
                                                                                        author.zipCode = authorField.InnerText;
                                                                                        break;

                                                                                    case "town":
                                                                                        author.town = authorField.InnerText;
                                                                                        break;

                                                                                    case "phone":
                                                                                        author.phone = authorField.InnerText;
                                                                                        break;

                                                                                    case "fax":
                                                                                        author.fax = authorField.InnerText;
                                                                                        break;

                                                                                    case "email":
                                                                                        author.email = authorField.InnerText;
                                                                                        break;
                                                                                }
                                                                            }
                                                                            break;
                                                                    }
                                                                    authorList.Add(author);
                                                                    author = new ApplicantObject();
                                                                }
                                                                ApplicantObject[] authorArray = new ApplicantObject[authorList.Count];
                                                                authorList.CopyTo(authorArray);
                                                                authorList.Clear();
                                                                title.author = authorArray;
                                                                break;

                                                            case "producernames":
                                                                person = new PersonPlayerObject();
                                                                foreach (XmlNode producerNode in titleField.ChildNodes)
                                                                {
                                                                    switch (producerNode.Name.ToLower())
                                                                    {
                                                                        case "producername":
                                                                            person.name = producerNode.InnerText;
                                                                            break;
                                                                    }
                                                                    personList.Add(person);
                                                                    person = new PersonPlayerObject();
                                                                }
                                                                PersonPlayerObject[] producerArray = new PersonPlayerObject[personList.Count];
                                                                personList.CopyTo(producerArray);
                                                                personList.Clear();
                                                                title.producer = producerArray;
                                                                break;

                                                            case "directornames":
                                                                person = new PersonPlayerObject();
                                                                foreach (XmlNode directorNode in titleField.ChildNodes)
                                                                {
                                                                    switch (directorNode.Name.ToLower())
                                                                    {
                                                                        case "directorname":
                                                                            person.name = directorNode.InnerText;
                                                                            break;
                                                                    }
                                                                    personList.Add(person);
                                                                    person = new PersonPlayerObject();
                                                                }
                                                                PersonPlayerObject[] directorArray = new PersonPlayerObject[personList.Count];
                                                                personList.CopyTo(directorArray);
                                                                personList.Clear();
                                                                title.director = directorArray;
                                                                break;

                                                            case "playernames":
                                                                person = new PersonPlayerObject();
                                                                foreach (XmlNode playerNode in titleField.ChildNodes)
                                                                {
                                                                    switch (playerNode.Name.ToLower())
                                                                    {
                                                                        case "playername":
                                                                            person.name = playerNode.InnerText;
                                                                            break;
                                                                    }
                                                                    personList.Add(person);
                                                                    person = new PersonPlayerObject();
                                                                }
                                                                PersonPlayerObject[] playerArray = new PersonPlayerObject[personList.Count];
                                                                personList.CopyTo(playerArray);
                                                                personList.Clear();
                                                                title.player = playerArray;
                                                                break;

                                                            // FirstPublication reads its date and place children
                                                            // as raw text into a new object for each occurrence.
                                                            case "firstpublication":
                                                                firstPublication = new FirstPublicationObject();
                                                                foreach (XmlNode firstPublicationField in titleField.ChildNodes)
                                                                {
                                                                    switch (firstPublicationField.Name.ToLower())
                                                                    {
                                                                        case "firstpublicationdate":
                                                                            firstPublication.firstPublicationDate = firstPublicationField.InnerText;
                                                                            break;

                                                                        case "firstpublicationplace":
                                                                            firstPublication.firstPublicationPlace = firstPublicationField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                title.firstPublication = firstPublication;
                                                                break;

                                                            case "making":
                                                                making = new MakingObject();
                                                                foreach (XmlNode makingField in titleField.ChildNodes)
                                                                {
                                                                    switch (makingField.Name.ToLower())
                                                                    {
                                                                        case "makingstartdate":
                                                                            making.makingStartDate = makingField.InnerText;
                                                                            break;

                                                                        case "makingenddate":
                                                                            making.makingEndDate = makingField.InnerText;
                                                                            break;

                                                                        case "makingplace":
                                                                            making.makingPlace = makingField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                title.making = making;
                                                                break;

                                                            case "datelawfullypublic":
                                                                title.dateLawfullyPublic = titleField.InnerText;
                                                                break;

                                                            case "storyline":
                                                                title.storyLine = titleField.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            titleList.Add(title);
                                            title = new RFTitleObject();
                                        }
                                        RFTitleObject[] titleArray = new RFTitleObject[titleList.Count];
                                        titleList.CopyTo(titleArray);
                                        titleList.Clear();
                                        copyright.title = titleArray;
                                        break;

                                    case "rf2registerlodged":
                                        if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                        {
                                            copyright.rf2RegisterLodged = true;
                                        }
                                        else
                                        {
                                            copyright.rf2RegisterLodged = false;
                                        }
                                        break;

                                    case "rf3publicationlodged":
                                        if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                        {
                                            copyright.rf3PublicationLodged = true;
                                        }
                                        else
                                        {
                                            copyright.rf3PublicationLodged = false;
                                        }
                                        break;

                                    case "rf4requesttoregistrarlodged":
                                        if ((recordField.InnerText == "true") || (recordField.InnerText == "1"))
                                        {
                                            copyright.rf4RequestToRegistrarLodged = true;
                                        }
                                        else
                                        {
                                            copyright.rf4RequestToRegistrarLodged = false;
                                        }
                                        break;

                                    case "applicants":
                                        applicant = new ApplicantObject();
                                        foreach (XmlNode applicantNode in recordField.ChildNodes)
                                        {
                                            switch (applicantNode.Name.ToLower())
                                            {
                                                case "applicant":
                                                    foreach (XmlNode applicantField in applicantNode.ChildNodes)
                                                    {
                                                        switch (applicantField.Name.ToLower())
                                                        {
                                                            case "name":
                                                                applicant.name = applicantField.InnerText;
                                                                break;

                                                            case "address":
                                                                applicant.address = applicantField.InnerText;
                                                                break;

                                                            case "countrycode":
                                                                applicant.countryCode = applicantField.InnerText;
                                                                break;

                                                            case "zipcode":
                                                                applicant.zipCode = applicantField.InnerText;
                                                                break;

                                                            case "town":
                                                                applicant.town = applicantField.InnerText;
                                                                break;

                                                            case "phone":
                                                                applicant.phone = applicantField.InnerText;
                                                                break;

                                                            case "fax":
                                                                applicant.fax = applicantField.InnerText;
                                                                break;

                                                            case "email":
                                                                applicant.email = applicantField.InnerText;
                                                                break;

                                                            case "displayowncountry":
                                                                if ((applicantField.InnerText == "true") || (applicantField.InnerText == "1"))
                                                                {
                                                                    applicant.displayOwnCountry = true;
                                                                }
                                                                else
                                                                {
                                                                    applicant.displayOwnCountry = false;
                                                                }
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            applicantList.Add(applicant);
                                            applicant = new ApplicantObject();
                                        }
                                        ApplicantObject[] applicantArray = new ApplicantObject[applicantList.Count];
                                        applicantList.CopyTo(applicantArray);
                                        applicantList.Clear();
                                        copyright.applicant = applicantArray;
                                        break;

                                    // The address for service is one contact, and a repeated
                                    // element replaces it.
                                    case "addressforservice":
                                        serviceAddress = new ApplicantObject();
                                        foreach (XmlNode serviceField in recordField.ChildNodes)
                                        {
                                            switch (serviceField.Name.ToLower())
                                            {
                                                case "name":
                                                    serviceAddress.name = serviceField.InnerText;
                                                    break;

                                                case "address":
                                                    serviceAddress.address = serviceField.InnerText;
                                                    break;

                                                case "countrycode":
                                                    serviceAddress.countryCode = serviceField.InnerText;
                                                    break;

                                                case "zipcode":
                                                    serviceAddress.zipCode = serviceField.InnerText;
                                                    break;

                                                case "town":
                                                    serviceAddress.town = serviceField.InnerText;
                                                    break;

                                                case "phone":
                                                    serviceAddress.phone = serviceField.InnerText;
                                                    break;

                                                case "fax":
                                                    serviceAddress.fax = serviceField.InnerText;
                                                    break;

                                                case "email":
                                                    serviceAddress.email = serviceField.InnerText;
                                                    break;
                                            }
                                        }
                                        copyright.addressForService = serviceAddress;
                                        break;

                                    // The register groups each fill and clear their list before
                                    // the next group runs, because applicantList is shared by
                                    // substituted applicants and assignees.
                                    case "rf2register":
                                        register = new RF2RegisterObject();
                                        foreach (XmlNode registerField in recordField.ChildNodes)
                                        {
                                            switch (registerField.Name.ToLower())
                                            {
                                                // Substituted applicants read all eight contact
                                                // fields from each Applicant child.
                                                case "applicantssubstituted":
                                                    applicant = new ApplicantObject();
                                                    foreach (XmlNode substitutedNode in registerField.ChildNodes)
                                                    {
                                                        switch (substitutedNode.Name.ToLower())
                                                        {
                                                            case "applicant":
                                                                foreach (XmlNode substitutedField in substitutedNode.ChildNodes)
                                                                {
                                                                    switch (substitutedField.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            applicant.name = substitutedField.InnerText;
                                                                            break;

                                                                        case "address":
                                                                            applicant.address = substitutedField.InnerText;
                                                                            break;

                                                                        case "countrycode":
                                                                            applicant.countryCode = substitutedField.InnerText;
                                                                            break;

                                                                        case "zipcode":
                                                                            applicant.zipCode = substitutedField.InnerText;
                                                                            break;

                                                                        case "town":
                                                                            applicant.town = substitutedField.InnerText;
                                                                            break;

                                                                        case "phone":
                                                                            applicant.phone = substitutedField.InnerText;
                                                                            break;

                                                                        case "fax":
                                                                            applicant.fax = substitutedField.InnerText;
                                                                            break;

                                                                        case "email":
                                                                            applicant.email = substitutedField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        applicantList.Add(applicant);
                                                        applicant = new ApplicantObject();
                                                    }
                                                    ApplicantObject[] substitutedArray = new ApplicantObject[applicantList.Count];
                                                    applicantList.CopyTo(substitutedArray);
                                                    applicantList.Clear();
                                                    register.applicantSubstituted = substitutedArray;
                                                    break;

                                                case "changednames":
                                                    nameChange = new NameChangeObject();
                                                    foreach (XmlNode changedNode in registerField.ChildNodes)
                                                    {
                                                        switch (changedNode.Name.ToLower())
                                                        {
                                                            case "changedname":
                                                                foreach (XmlNode changedField in changedNode.ChildNodes)
                                                                {
                                                                    switch (changedField.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            nameChange.name = changedField.InnerText;
                                                                            break;

                                                                        case "dateregistered":
                                                                            nameChange.dateRegistered = changedField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        nameChangeList.Add(nameChange);
                                                        nameChange = new NameChangeObject();
                                                    }
                                                    NameChangeObject[] nameChangeArray = new NameChangeObject[nameChangeList.Count];
                                                    nameChangeList.CopyTo(nameChangeArray);
                                                    nameChangeList.Clear();
                                                    register.namesChanged = nameChangeArray;
                                                    break;

                                                // Assignees read the same eight contact fields from
                                                // each Assignee child.
                                                case "assignees":
                                                    applicant = new ApplicantObject();
                                                    foreach (XmlNode assigneeNode in registerField.ChildNodes)
                                                    {
                                                        switch (assigneeNode.Name.ToLower())
                                                        {
                                                            case "assignee":
                                                                foreach (XmlNode assigneeField in assigneeNode.ChildNodes)
                                                                {
                                                                    switch (assigneeField.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            applicant.name = assigneeField.InnerText;
                                                                            break;

                                                                        case "address":
                                                                            applicant.address = assigneeField.InnerText;
                                                                            break;

                                                                        case "countrycode":
                                                                            applicant.countryCode = assigneeField.InnerText;
                                                                            break;

                                                                        case "zipcode":
                                                                            applicant.zipCode = assigneeField.InnerText;
                                                                            break;

                                                                        case "town":
                                                                            applicant.town = assigneeField.InnerText;
                                                                            break;

                                                                        case "phone":
                                                                            applicant.phone = assigneeField.InnerText;
                                                                            break;

                                                                        case "fax":
                                                                            applicant.fax = assigneeField.InnerText;
                                                                            break;

                                                                        case "email":
                                                                            applicant.email = assigneeField.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        applicantList.Add(applicant);
                                                        applicant = new ApplicantObject();
                                                    }
                                                    ApplicantObject[] assigneeArray = new ApplicantObject[applicantList.Count];
                                                    applicantList.CopyTo(assigneeArray);
                                                    applicantList.Clear();
                                                    register.assignees = assigneeArray;
                                                    break;

                                                case "remarks":
                                                    register.remarks = registerField.InnerText;
                                                    break;
                                            }
                                        }
                                        copyright.rf2Register = register;
                                        break;

                                    // The RF3 publication flags are read from their own elements.
                                    // Only "true" or "1" give true.
                                    case "rf3publication":
                                        publication = new RF3PublicationObject();
                                        foreach (XmlNode publicationField in recordField.ChildNodes)
                                        {
                                            switch (publicationField.Name.ToLower())
                                            {
                                                case "abstract":
                                                    publication.filmAbstract = publicationField.InnerText;
                                                    break;

                                                case "viewplacesconditions":
                                                    publication.viewPlacesConditions = publicationField.InnerText;
                                                    break;

                                                // For example, SpecimenLodged "1" sets true and
                                                // "false" sets false.
                                                case "specimenlodged":
                                                    if ((publicationField.InnerText == "true") || (publicationField.InnerText == "1"))
                                                    {
                                                        publication.specimenLodged = true;
                                                    }
                                                    else
                                                    {
                                                        publication.specimenLodged = false;
                                                    }
                                                    break;

                                                case "previewrequested":
                                                    if ((publicationField.InnerText == "true") || (publicationField.InnerText == "1"))
                                                    {
                                                        publication.previewRequested = true;
                                                    }
                                                    else
                                                    {
                                                        publication.previewRequested = false;
                                                    }
                                                    break;
                                            }
                                        }
                                        copyright.rf3Publication = publication;
                                        break;

                                    // The RF4 request collects one transaction for each child of
                                    // Requests.
                                    case "rf4requesttoregistrar":
                                        registrarRequest = new RF4RequestToRegistrarObject();
                                        foreach (XmlNode registrarField in recordField.ChildNodes)
                                        {
                                            switch (registrarField.Name.ToLower())
                                            {
                                                case "requests":
                                                    transaction = new TransactionDetailsObject();
                                                    foreach (XmlNode requestNode in registrarField.ChildNodes)
                                                    {
                                                        switch (requestNode.Name.ToLower())
                                                        {
                                                            case "details_of_transaction":
                                                                foreach (XmlNode transactionField in requestNode.ChildNodes)
                                                                {
                                                                    switch (transactionField.Name.ToLower())
                                                                    {
                                                                        case "section":
                                                                            transaction.section = transactionField.InnerText;
                                                                            break;

                                                                        case "regulation":
                                                                            transaction.regulation = transactionField.InnerText;
                                                                            break;

                                                                        case "transactioncode":
                                                                            transaction.transactionCode = transactionField.InnerText;
                                                                            break;

                                                                        case "description":
                                                                            transaction.transDescription = transactionField.InnerText;
                                                                            break;

                                                                        case "effectivedate":
                                                                            transaction.effectiveDate = transactionField.InnerText;
                                                                            break;

                                                                        case "estimatedfee":
                                                                            transaction.estimatedFee = transactionField.InnerText;
                                                                            if (transaction.estimatedFee.Trim() != "")
                                                                            {
                                                                                // Fees are parsed with the invariant culture. A
                                                                                // value like "abc" throws, so the result array is
                                                                                // never assigned and the method returns null.
                                                                                estimatedFees += double.Parse(transaction.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                            }
                                                                            break;

                                                                        // Transaction attachments keep only entries whose
                                                                        // description, type and extension are all non-empty.
                                                                        case "recordattachements":
                                                                            attachment = new RecordAttachmentsObject();
                                                                            foreach (XmlNode requestAttachmentNode in transactionField.ChildNodes)
                                                                            {
                                                                                switch (requestAttachmentNode.Name.ToLower())
                                                                                {
                                                                                    case "recordattachment":
                                                                                        foreach (XmlNode requestAttachmentField in requestAttachmentNode.ChildNodes)
                                                                                        {
                                                                                            switch (requestAttachmentField.Name.ToLower())
                                                                                            {
                                                                                                case "filedescription":
                                                                                                    attachment.fileDescription = requestAttachmentField.InnerText;
                                                                                                    break;

                                                                                                case "fileextension":
                                                                                                    attachment.fileExtension = requestAttachmentField.InnerText;
                                                                                                    break;

                                                                                                case "filetype":
                                                                                                    attachment.fileType = requestAttachmentField.InnerText;
                                                                                                    break;

                                                                                                case "filefield":
                                                                                                    attachment.fileField = requestAttachmentField.InnerText;
                                                                                                    break;
                                                                                            }
                                                                                        }
                                                                                        break;
                                                                                }
                                                                                // An entry with any of the three fields equal to ""
                                                                                // is skipped, but a new slot still follows.
                                                                                if (((attachment.fileDescription != "") && (attachment.fileType != "")) && (attachment.fileExtension != ""))
                                                                                {
                                                                                    attachmentList.Add(attachment);
                                                                                }
                                                                                attachment = new RecordAttachmentsObject();
                                                                            }
                                                                            RecordAttachmentsObject[] requestAttachmentArray = new RecordAttachmentsObject[attachmentList.Count];
                                                                            attachmentList.CopyTo(requestAttachmentArray);
                                                                            attachmentList.Clear();
                                                                            transaction.recAttachments = requestAttachmentArray;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        transactionList.Add(transaction);
                                                        transaction = new TransactionDetailsObject();
                                                    }
                                                    TransactionDetailsObject[] transactionArray = new TransactionDetailsObject[transactionList.Count];
                                                    transactionList.CopyTo(transactionArray);
                                                    transactionList.Clear();
                                                    registrarRequest.transactionDetails = transactionArray;
                                                    break;
                                            }
                                        }
                                        copyright.rf4RequestToRegistrar = registrarRequest;
                                        break;

                                    // Record-level attachments are filtered by the same
                                    // three-field rule.
                                    case "recordattachements":
                                        attachment = new RecordAttachmentsObject();
                                        foreach (XmlNode attachmentNode in recordField.ChildNodes)
                                        {
                                            switch (attachmentNode.Name.ToLower())
                                            {
                                                case "recordattachment":
                                                    foreach (XmlNode attachmentField in attachmentNode.ChildNodes)
                                                    {
                                                        switch (attachmentField.Name.ToLower())
                                                        {
                                                            case "filedescription":
                                                                attachment.fileDescription = attachmentField.InnerText;
                                                                break;

                                                            case "fileextension":
                                                                attachment.fileExtension = attachmentField.InnerText;
                                                                break;

                                                            case "filetype":
                                                                attachment.fileType = attachmentField.InnerText;
                                                                break;

                                                            case "filefield":
                                                                attachment.fileField = attachmentField.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // For example, description "Cue sheet", type "doc" and
                                            // extension "docx" is kept, and any empty one of the
                                            // three drops the entry.
                                            if (((attachment.fileDescription != "") && (attachment.fileType != "")) && (attachment.fileExtension != ""))
                                            {
                                                attachmentList.Add(attachment);
                                            }
                                            attachment = new RecordAttachmentsObject();
                                        }
                                        RecordAttachmentsObject[] attachmentArray = new RecordAttachmentsObject[attachmentList.Count];
                                        attachmentList.CopyTo(attachmentArray);
                                        attachmentList.Clear();
                                        copyright.recAttachments = attachmentArray;
                                        break;
                                }
                            }
                            // The finished record is stored by reference. The following line
                            // starts a fresh object so the stored record is not changed.
                            copyrightList.Add(copyright);
                            // The new slot keeps the next record's fields from landing in the
                            // object already stored.
                            copyright = new RF1NewCopyrightObject();
                        }
                        // The array is built once for the RF1APPLICATIONS_BATCH root, so it holds
                        // every record in file order, whatever follows the root.
                        copyrights = new RF1NewCopyrightObject[copyrightList.Count];
                        // CopyTo fills the array in the order the records were added.
                        copyrightList.CopyTo(copyrights);
                        copyrightList.Clear();
                    }
                }
            }
            catch (Exception exception)
            {
                // The local error entry is written before the remote attempt, so it is kept even
                // if the service cannot be reached.
                this.cm.AddErrorLog(this.cm.GetConfig(LocalFolders.errorLogPath.ToString()) + this.cm.GetConfig(XMLFileNames.errorLogFile.ToString()), this.cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + exception.Message);
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The remote entry names RF1ReadObjectArray as the failing method, taken from
                    // GetCurrentMethod's caller frame.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exception.GetType()?.ToString() + " - " + exception.Message + " - " + exception.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", this.cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The reader is closed whether the walk finished or an exception was caught.
                reader.Close();
            }
            // This is null when no root matched or an exception was caught, and an array, possibly
            // empty, otherwise.
            return copyrights;
        }

        /// <summary>
        /// Reads only the batch cost and a record reference, skipping every other element. If
        /// several records exist, uniqueReference ends up as the last record's value; for example,
        /// records "A1" then "A2" give "A2". A file without EstimatedBatchCost leaves fileCost as
        /// the new object holds it. After a caught error, the values read so far are returned.
        /// </summary>
        public RFCostRefObject GetRF1CostReference(string xmlFile)
        {
            // The result object is created before the try, so it is never null even when loading
            // fails.
            RFCostRefObject costReference = new RFCostRefObject();
            XmlDocument document = new XmlDocument();
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;
                document.Load(reader);
                // The XPath is case-sensitive, so a differently cased root or BatchDetails yields
                // no cost.
                XmlNodeList nodes = document.SelectNodes("/RF1APPLICATIONS_BATCH/BatchDetails");
                foreach (XmlNode batchDetailsNode in nodes)
                {
                    foreach (XmlNode batchField in batchDetailsNode.ChildNodes)
                    {
                        switch (batchField.Name.ToLower())
                        {
                            // A blank cost becomes "0", and any other text is kept as it is,
                            // untrimmed.
                            case "estimatedbatchcost":
                                if (batchField.InnerText.Trim() != "")
                                {
                                    costReference.fileCost = batchField.InnerText;
                                }
                                else
                                {
                                    costReference.fileCost = "0";
                                }
                                break;
                        }
                    }
                }
                // Each record's UniqueReference overwrites the previous one, so only the last
                // record's reference survives.
                nodes = document.SelectNodes("/RF1APPLICATIONS_BATCH/RF1NewCopyright");
                foreach (XmlNode recordNode in nodes)
                {
                    foreach (XmlNode recordField in recordNode.ChildNodes)
                    {
                        switch (recordField.Name.ToLower())
                        {
                            // The reference is taken as raw inner text, and a record without this
                            // element leaves the previous value in place.
                            case "uniquereference":
                                costReference.uniqueReference = recordField.InnerText;
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Error handling matches the other readers: a local log entry, then a remote post
                // whose own failures are swallowed.
                this.cm.AddErrorLog(this.cm.GetConfig(LocalFolders.errorLogPath.ToString()) + this.cm.GetConfig(XMLFileNames.errorLogFile.ToString()), this.cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + exception.Message);
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exception.GetType()?.ToString() + " - " + exception.Message + " - " + exception.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", this.cm.AssemblyVersion), this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                reader.Close();
            }
            // This is the cost-and-reference pair, filled as far as parsing got.
            return costReference;
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame. If it were inlined into its caller,
        /// frame 1 would be the caller's caller and the logged method name would be wrong.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            // A new StackTrace captures the stack at this point, with frame 0 being
            // GetCurrentMethod itself.
            StackTrace trace = new StackTrace();
            // Frame 1 is the method that called GetCurrentMethod, such as RF1Read inside its catch
            // block.
            StackFrame frame = trace.GetFrame(1);
            // MethodBase.ToString gives the return type, name and parameter types, for example
            // "System.Data.DataView RF1Read(System.String)".
            return frame.GetMethod().ToString();
        }
    }
}

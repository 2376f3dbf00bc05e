/*
 * Reads one P1 complete batch file into a tree of record objects and passes each entry's drawing
 * and abstract image to the save call as it goes. XPath queries select the BatchDetails block and
 * the P1NewComplete entries. Each entry's children are then walked by lower-cased name into nested
 * objects for parties, register data, transactions, publication data and attachments. Several
 * ArrayList buffers are shared by these sections, and each one is copied to a typed array and
 * emptied as its section ends. Fees from every entry are folded into the batch estimate, and any
 * exception ends the read with local and remote logging and a null result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Xml;
using System.Configuration;
using System.Diagnostics;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Classes
{
    partial class Patents
    {
        #region READ XML OBJECTS
        /// <summary>
        /// Reads one batch file and builds a record for each P1NewComplete entry. Each entry
        /// replaces the record built before it, so the returned record is the last entry in the
        /// file. If any step throws, the method returns the record that was being built at that
        /// moment.
        /// </summary>
        public P1CompleteObject P1CReadObject (string xmlFile, string imageName)
        {
            // Column names for the summary table. There is one row per entry: reference, title,
            // joined classification string and status.
            const string tableName = "XmlData",
                         title_UniqueNo = "UniqueNo", title_Title = "Title",
                         title_Class = "Class", title_Status = "Status";

            // The four columns are untyped, so Add creates string columns and each row holds the
            // text read from the file, apart from the joined classification string.
            DataView dv = new DataView(new DataTable(tableName));
            dv.Table.Columns.Add(title_UniqueNo);
            dv.Table.Columns.Add(title_Title);
            dv.Table.Columns.Add(title_Class);
            dv.Table.Columns.Add(title_Status);

            // patentRec is what the method returns. It starts as an empty record, so a file that
            // parses but holds no P1NewComplete element returns this empty record, not null. A
            // null result comes only from the catch.
            P1CompleteObject patentRec = new P1CompleteObject();
            // batchObject is replaced again right after the load, so this first instance is never
            // filled. Both the BatchDetails loop and the fee step below work on the second
            // instance.
            BatchObject batchObject = new BatchObject();
            XmlDocument doc = new XmlDocument();
            XmlTextReader textReader = null;
            // Each of these working objects is replaced by a new instance when its section begins
            // and before anything is read into it. The instances created here therefore never end
            // up on a record.
            DrawingObject drawings = new DrawingObject();
            ApplicantObject applicant = new ApplicantObject();
            TransactionDetailsObject transDetails = new TransactionDetailsObject();
            ApplicantObject applicants = new ApplicantObject();
            PriorityObject priority = new PriorityObject();
            RecordAttachmentsObject recAttachments = new RecordAttachmentsObject();
            P2RegisterObject p2Object = new P2RegisterObject();
            P4RequestToRegistrarObject p4RegistrarObject = new P4RequestToRegistrarObject();
            P8PublicationObject p8Publication = new P8PublicationObject();
            IPCNumberObject ipcNumber = new IPCNumberObject();
            // The batch file name without its extension, for example "batch01" from
            // "C:\in\batch01.xml".
            string filesAffected = Path.GetFileNameWithoutExtension(xmlFile);

            BatchObject batchObj = new BatchObject();
            // These typed arrays are filled with CopyTo each time a section ends. A new array of
            // the buffer's current size is created every time, so two records never share one
            // array, and a section with no children gives an array of length zero rather than
            // null.
            IPCNumberObject[] ipcObj;
            TransactionDetailsObject[] transObj;
            ApplicantObject[] appsObj;
            PriorityObject[] prioObj;
            RecordAttachmentsObject[] recAttObj;
            // The buffers that the sections below fill are arrayApps, arrayTransDetails,
            // arrayPriority, arrayRecAttachments and arrAttRec. An ArrayList grows as needed, so
            // an entry may hold any number of parties, transactions, priorities, attachments or
            // classification numbers.
            ArrayList arrayIPC = new ArrayList();
            ArrayList arrayTransDetails = new ArrayList();
            ArrayList arrayApps = new ArrayList();
            ArrayList arrayRecAttachments = new ArrayList();
            ArrayList arrayPriority = new ArrayList();
            ArrayList arrAttRec = new ArrayList();
            ArrayList arrayIPCNo = new ArrayList();
            ArrayList arrayDrawings = new ArrayList();

            // Holds the batch estimate plus the fees added so far, before it is written back as a
            // string.
            double totalBatchCost = 0.0;
            // One try covers the whole read. An unreadable file, malformed XML, a fee that does
            // not parse or an exception from the image calls all end in the same catch, and no
            // partial result is returned.
            try
            {
                // A missing or unreadable file leads to the catch, either here or when the
                // document is loaded.
                textReader = new XmlTextReader(xmlFile);
                //Prevents lead and trailling white space
                textReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities named in the file are not fetched
                // while the document loads.
                textReader.XmlResolver = null;

                // Load reads the whole file into memory before any node is visited. Malformed XML
                // anywhere in the file therefore stops the read before a single entry is built and
                // before any image is handed to the save call.
                doc.Load(textReader);
                // The fee step further down parses estimatedBatchCost from this object. An entry
                // with a P4RequestToRegistrar block therefore relies on the file supplying
                // EstimatedBatchCost inside BatchDetails.
                batchObject = new BatchObject();
                // There is normally one BatchDetails block. If there are several, later values
                // overwrite earlier ones field by field.
                XmlNodeList batchList = doc.SelectNodes("/P1COMPLETE_BATCH/BatchDetails");
                // The XPath in the query above matches names with exact case, unlike the
                // lower-cased comparisons in the switch below. A root not spelled
                // P1COMPLETE_BATCH, or a block not spelled BatchDetails, selects no nodes, and the
                // batch fields stay as a new BatchObject leaves them.
                foreach (XmlNode node in batchList)
                {
                    // Children of BatchDetails with names not listed in the switch are skipped
                    // without error.
                    foreach (XmlNode nestedNode in node.ChildNodes)
                    {
                        // Element names are compared in lower case, so the match ignores the case
                        // of the element names in the file.
                        switch (nestedNode.Name.ToLower())
                        {
                            // The batch number, unique code, user account, payment method and
                            // creation date are kept as raw text. None of them is trimmed or
                            // checked, so the creation date, for example, is stored in whatever
                            // format the file uses.
                            case "batchnumber":
                                batchObject.batchNumber = nestedNode.InnerText;
                                break;
                            case "uniquecode":
                                batchObject.uniqueCode = nestedNode.InnerText;
                                break;
                            case "useraccount":
                                batchObject.userAccount = nestedNode.InnerText;
                                break;
                            case "estimatedbatchcost":
                                // An empty or blank estimate is stored as "0". The fee total below
                                // parses this value, and an empty string would make the parse
                                // throw.
                                if (nestedNode.InnerText.Trim() != "")
                                    batchObject.estimatedBatchCost = nestedNode.InnerText;
                                else
                                    batchObject.estimatedBatchCost = "0";
                                break;
                            case "paymentmethod":
                                batchObject.paymentMethod = nestedNode.InnerText;
                                break;
                            case "creationdate":
                                batchObject.creationDate = nestedNode.InnerText;
                                break;
                        }
                    }
                }

                // This path also needs exact case. A root or entry name spelled any other way
                // selects nothing, so the record count becomes "0", no summary row is added and
                // the method returns the initial empty record.
                XmlNodeList patentNodes = doc.SelectNodes("/P1COMPLETE_BATCH/P1NewComplete");
                // The record count is the number of P1NewComplete elements, taken before any entry
                // is read.
                batchObject.recordCount = patentNodes.Count.ToString();
                // Only the final entry is returned, but every entry still adds its summary row,
                // adds its fees to the batch estimate and passes its images to the save call. An
                // earlier entry's work is done even though its record is later dropped.
                foreach (XmlNode node in patentNodes)
                {
                    // Each entry starts from a fresh record, so no field carries over from the
                    // entry before it.
                    patentRec = new P1CompleteObject();
                    // Fees are summed per entry. This total restarts at zero for each
                    // P1NewComplete element.
                    double transFee = 0;
                    // An entry's children may come in any order. A name missing from the switch is
                    // skipped. A repeated simple element overwrites the earlier text, and a
                    // repeated block replaces the whole object built from the earlier one.
                    foreach (XmlNode nestedNode in node.ChildNodes)
                    {
                        switch (nestedNode.Name.ToLower())
                        {
                            case "uniquereference":
                                // A repeated UniqueReference or Title replaces the earlier text.
                                // Both values go into the summary row unchanged.
                                patentRec.uniqueReference = nestedNode.InnerText;
                                break;
                            case "title":
                                patentRec.patentTitle = nestedNode.InnerText;
                                break;
                            case "applicants":
                                // The applicants variable is shared with the substituted
                                // applicants, assignees and inventors sections. Resetting it here
                                // keeps values left by any earlier use out of the first applicant
                                // of this list.
                                applicants = new ApplicantObject();
                                // Every child of "applicants" adds one entry, even a child that is
                                // not named "applicant". Such an entry has all fields unset.
                                foreach (XmlNode nestedNode1 in nestedNode.ChildNodes)
                                {
                                    // Comment nodes inside applicants are children too, so each
                                    // one also produces an entry with all fields unset. Whitespace
                                    // does not, because the reader was set to drop it.
                                    switch (nestedNode1.Name.ToLower())
                                    {
                                        case "applicant":
                                            // Only the fields named here are read for an
                                            // applicant. Any other child of an applicant element
                                            // is skipped, and a repeated field keeps the later
                                            // text.
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicants.name = nestedNode2.InnerText;
                                                        break;
                                                    case "address":
                                                        applicants.address = nestedNode2.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicants.countryCode = nestedNode2.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicants.zipCode = nestedNode2.InnerText;
                                                        break;
                                                    case "town":
                                                        applicants.town = nestedNode2.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicants.phone = nestedNode2.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicants.fax = nestedNode2.InnerText;
                                                        break;
                                                    case "email":
                                                        applicants.email = nestedNode2.InnerText;
                                                        break;
                                                    case "displayowncountry":
                                                        // Only the exact text "true" or "1" counts as true.
                                                        // "True" or "TRUE" reads as false here.
                                                        if (nestedNode2.InnerText == "true" || nestedNode2.InnerText == "1")
                                                            applicants.displayOwnCountry = true;
                                                        else
                                                            applicants.displayOwnCountry = false;
                                                        break;
                                                }
                                            }
                                            break;
                                    }

                                    // The applicant is added after its child loop. A fresh object
                                    // is then created so the next applicant does not share fields
                                    // with the one just stored.
                                    arrayApps.Add(applicants);
                                    applicants = new ApplicantObject();
                                }

                                // The list is copied into a typed array and cleared. arrayApps is
                                // shared by the applicants, substituted applicants, assignees and
                                // inventors lists, so it must be empty before the next one starts.
                                appsObj = new ApplicantObject[arrayApps.Count];
                                // CopyTo keeps the list order, so the applicants appear in the
                                // array in the same order as in the file.
                                arrayApps.CopyTo(appsObj);
                                arrayApps.Clear();
                                // A second applicants element in the same entry builds a new array
                                // that replaces this one rather than adding to it.
                                patentRec.applicant = appsObj;
                                break;
                            case "addressforservice":
                                // The address for service is a single block. Its fields are read
                                // directly, with no list.
                                applicant = new ApplicantObject();
                                // AddressForService holds the contact fields directly, with no
                                // applicant wrapper and no displayOwnCountry flag. A repeated
                                // AddressForService element replaces the earlier object.
                                foreach (XmlNode nestedNode1 in nestedNode.ChildNodes)
                                {
                                    switch (nestedNode1.Name.ToLower())
                                    {
                                        case "name":
                                            applicant.name = nestedNode1.InnerText;
                                            break;
                                        case "address":
                                            applicant.address = nestedNode1.InnerText;
                                            break;
                                        case "countrycode":
                                            applicant.countryCode = nestedNode1.InnerText;
                                            break;
                                        case "zipcode":
                                            applicant.zipCode = nestedNode1.InnerText;
                                            break;
                                        case "town":
                                            applicant.town = nestedNode1.InnerText;
                                            break;
                                        case "phone":
                                            applicant.phone = nestedNode1.InnerText;
                                            break;
                                        case "fax":
                                            applicant.fax = nestedNode1.InnerText;
                                            break;
                                        case "email":
                                            applicant.email = nestedNode1.InnerText;
                                            break;
                                    }
                                }

                                // The object is attached even if none of its children matched. In
                                // that case every field keeps the value that a new ApplicantObject
                                // starts with.
                                patentRec.addressForService = applicant;
                                break;
                            case "p2registerlodged":
                                // The lodged flags all follow the same rule: only the exact text
                                // "true" or "1" sets them.
                                if (nestedNode.InnerText == "true" || nestedNode.InnerText == "1")
                                    patentRec.p2RegisterLodged = true;
                                else
                                    patentRec.p2RegisterLodged = false;
                                break;
                            case "p3declarationlodged":
                                if (nestedNode.InnerText == "true" || nestedNode.InnerText == "1")
                                    patentRec.p3DeclarationLodged = true;
                                else
                                    patentRec.p3DeclarationLodged = false;
                                break;
                            // The lodged flags are stored as read. Nothing checks them against
                            // whether the matching block actually appears in the entry, so a true
                            // flag with no such block is kept as it is.
                            case "p4requesttoregistrarlodged":
                                if (nestedNode.InnerText == "true" || nestedNode.InnerText == "1")
                                    patentRec.p4RequestToRegistrarLodged = true;
                                else
                                    patentRec.p4RequestToRegistrarLodged = false;
                                break;
                            case "p7specificationlodged":
                                if (nestedNode.InnerText == "true" || nestedNode.InnerText == "1")
                                    patentRec.p7SpecificationLodged = true;
                                else
                                    patentRec.p7SpecificationLodged = false;
                                break;
                            case "p8publicationlodged":
                                if (nestedNode.InnerText == "true" || nestedNode.InnerText == "1")
                                    patentRec.p8PublicationLodged = true;
                                else
                                    patentRec.p8PublicationLodged = false;
                                break;
                            case "p26statementlodged":
                                if (nestedNode.InnerText == "true" || nestedNode.InnerText == "1")
                                    patentRec.p26StatementLodged = true;
                                else
                                    patentRec.p26StatementLodged = false;
                                break;
                            case "specificationpages":
                                // Page counts stay as text. A blank or non-numeric value is stored
                                // unchanged, and no count is compared with the pages or drawings
                                // actually supplied.
                                patentRec.specificationPages = nestedNode.InnerText;
                                break;
                            case "drawingpages":
                                patentRec.drawingPages = nestedNode.InnerText;
                                break;

                            case "p2register":
                                // A new register object is created for each p2register element. A
                                // second p2register in the same entry replaces the first.
                                p2Object = new P2RegisterObject();
                                // The register's children are matched by lower-cased name, and an
                                // unknown child is skipped without error.
                                foreach (XmlNode nestedNode1 in nestedNode.ChildNodes)
                                {
                                    switch (nestedNode1.Name.ToLower())
                                    {
                                        case "provisionalapplicationnumber":
                                            // The provisional application number and lodging date
                                            // are raw text. The date is not parsed, so its format
                                            // is whatever the file holds.
                                            p2Object.provApplicationNumber = nestedNode1.InnerText;
                                            break;
                                        case "provisionallodgingdate":
                                            p2Object.provisionalLodgingDate = nestedNode1.InnerText;
                                            break;
                                        // Each child of the ipc element becomes one classification
                                        // entry. A child with no matching fields gives an entry
                                        // with its fields unset.
                                        case "ipc":
                                            ipcNumber = new IPCNumberObject();

                                            // Every child of ipc adds an entry to arrAttRec, even
                                            // a comment node. Such an entry keeps its fields
                                            // unset, and the classification step after the entry
                                            // then reads those fields.
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "internationalclassificationnumber":
                                                        // Looping over a node's children directly is the
                                                        // same as looping over ChildNodes.
                                                        foreach (XmlNode nestedNode3 in nestedNode2.ChildNodes)
                                                        {
                                                            switch (nestedNode3.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    // The three parts are stored untrimmed here. They
                                                                    // are trimmed only when the classification string is
                                                                    // built after the entry.
                                                                    ipcNumber.section = nestedNode3.InnerText;
                                                                    break;
                                                                case "class":
                                                                    ipcNumber.ipcClass = nestedNode3.InnerText;
                                                                    break;
                                                                case "subclass":
                                                                    ipcNumber.subClass = nestedNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // arrAttRec is used only for classification numbers.
                                                // Clearing it after the copy keeps one ipc block
                                                // from leaking into the next.
                                                arrAttRec.Add(ipcNumber);
                                                ipcNumber = new IPCNumberObject();
                                            }

                                            // Only the last ipc element of a register survives,
                                            // since each one sets a new array on p2Object.
                                            ipcObj = new IPCNumberObject[arrAttRec.Count];
                                            arrAttRec.CopyTo(ipcObj);
                                            arrAttRec.Clear();
                                            p2Object.internationalClassificationNumber = ipcObj;
                                            break;
                                        case "applicantssubstituted":
                                            // Substituted applicants use the same fields as
                                            // applicants, except the displayOwnCountry flag.
                                            applicants = new ApplicantObject();
                                            // Every child of applicantssubstituted adds one entry
                                            // to the shared buffer. A child not named applicant,
                                            // or a comment node, gives an entry with all fields
                                            // unset.
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode nestedNode3 in nestedNode2.ChildNodes)
                                                        {
                                                            switch (nestedNode3.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicants.name = nestedNode3.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicants.address = nestedNode3.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicants.countryCode = nestedNode3.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicants.zipCode = nestedNode3.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicants.town = nestedNode3.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicants.phone = nestedNode3.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicants.fax = nestedNode3.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicants.email = nestedNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                arrayApps.Add(applicants);
                                                applicants = new ApplicantObject();
                                            }

                                            appsObj = new ApplicantObject[arrayApps.Count];
                                            arrayApps.CopyTo(appsObj);
                                            arrayApps.Clear();
                                            // The array is built from arrayApps, which the
                                            // applicants section left empty, so no applicant of
                                            // the entry can appear among the substituted ones.
                                            p2Object.applicantSubstituted = appsObj;
                                            break;
                                        case "assignees":
                                            // Assignees reuse ApplicantObject and the shared
                                            // arrayApps list, so the clear after the copy is still
                                            // required.
                                            applicants = new ApplicantObject();
                                            // Only children named assignee are read into fields.
                                            // Any other child still adds an empty entry through
                                            // the add after the switch.
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "assignee":
                                                        foreach (XmlNode nestedNode3 in nestedNode2.ChildNodes)
                                                        {
                                                            switch (nestedNode3.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicants.name = nestedNode3.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicants.address = nestedNode3.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicants.countryCode = nestedNode3.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicants.zipCode = nestedNode3.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicants.town = nestedNode3.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicants.phone = nestedNode3.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicants.fax = nestedNode3.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicants.email = nestedNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                arrayApps.Add(applicants);
                                                applicants = new ApplicantObject();
                                            }

                                            appsObj = new ApplicantObject[arrayApps.Count];
                                            arrayApps.CopyTo(appsObj);
                                            arrayApps.Clear();
                                            p2Object.assignees = appsObj;
                                            break;
                                        case "inventors":
                                            // Inventors are read the same way as assignees,
                                            // element by element.
                                            applicants = new ApplicantObject();
                                            // Children named inventor fill the same field set as
                                            // assignees, and other children still add empty
                                            // entries.
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "inventor":
                                                        foreach (XmlNode nestedNode3 in nestedNode2.ChildNodes)
                                                        {
                                                            switch (nestedNode3.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicants.name = nestedNode3.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicants.address = nestedNode3.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicants.countryCode = nestedNode3.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicants.zipCode = nestedNode3.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicants.town = nestedNode3.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicants.phone = nestedNode3.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicants.fax = nestedNode3.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicants.email = nestedNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                arrayApps.Add(applicants);
                                                applicants = new ApplicantObject();
                                            }

                                            appsObj = new ApplicantObject[arrayApps.Count];
                                            arrayApps.CopyTo(appsObj);
                                            arrayApps.Clear();
                                            // The four party arrays all come from the same buffer.
                                            // Each copy is followed by a clear, so the order of
                                            // these elements in the file does not change what each
                                            // array holds.
                                            p2Object.inventors = appsObj;
                                            break;
                                        case "priorities":
                                            // Each child of "priorities" gives one PriorityObject.
                                            // The dates and types are kept as the raw text from
                                            // the file.
                                            priority = new PriorityObject();
                                            // Only a child named priority fills fields, but every
                                            // child, including one with another name, adds a
                                            // PriorityObject to arrayPriority.
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode nestedNode3 in nestedNode2.ChildNodes)
                                                        {
                                                            switch (nestedNode3.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    priority.priorityNo = nestedNode3.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priority.priorityCountry = nestedNode3.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priority.priorityDate = nestedNode3.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priority.priorityType = nestedNode3.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priority.restrictions = nestedNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                arrayPriority.Add(priority);
                                                priority = new PriorityObject();
                                            }

                                            // arrayPriority is used by this section only. Clearing
                                            // it lets a second priorities element start from an
                                            // empty list, and its array then replaces the first
                                            // one.
                                            prioObj = new PriorityObject[arrayPriority.Count];
                                            arrayPriority.CopyTo(prioObj);
                                            arrayPriority.Clear();
                                            p2Object.priority = prioObj;
                                            break;
                                        case "additiontopatentno":
                                            // The addition-to-patent number, fresh-application
                                            // basis and date of any change are single text values
                                            // on the register, kept exactly as read.
                                            p2Object.additionToPatentNo = nestedNode1.InnerText;
                                            break;
                                        case "freshapplicationbasedon":
                                            p2Object.freshApplicationBasedOn = nestedNode1.InnerText;
                                            break;
                                        case "dateofanychange":
                                            p2Object.dateOfAnyChange = nestedNode1.InnerText;
                                            break;
                                    }
                                }

                                // The register is attached only after all its children are read,
                                // so it holds the final state of every field and array set above.
                                patentRec.p2Register = p2Object;
                                break;
                            case "p4requesttoregistrar":
                                // A second P4RequestToRegistrar element in the same entry builds a
                                // new object that replaces this one on the record.
                                p4RegistrarObject = new P4RequestToRegistrarObject();
                                foreach (XmlNode nestedNode1 in nestedNode.ChildNodes)
                                {
                                    // Only the requests child is read here, and other children of
                                    // P4RequestToRegistrar are skipped.
                                    switch (nestedNode1.Name.ToLower())
                                    {
                                        case "requests":
                                            // Each child of "requests" becomes one transaction.
                                            // Its fee and attachments are read in the same pass.
                                            transDetails = new TransactionDetailsObject();
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    // The fields of a transaction may come in any order,
                                                    // except that description and descriptionfordisplay
                                                    // both write transDescription.
                                                    case "details_of_transaction":
                                                        foreach (XmlNode nestedNode3 in nestedNode2.ChildNodes)
                                                        {
                                                            switch (nestedNode3.Name.ToLower())
                                                            {
                                                                // Section, regulation, transaction code and
                                                                // effective date are stored as raw text, with no
                                                                // trimming or format check.
                                                                case "section":
                                                                    transDetails.section = nestedNode3.InnerText;
                                                                    break;
                                                                case "regulation":
                                                                    transDetails.regulation = nestedNode3.InnerText;
                                                                    break;
                                                                case "transactioncode":
                                                                    transDetails.transactionCode = nestedNode3.InnerText;
                                                                    break;
                                                                case "description":
                                                                    transDetails.transDescription = nestedNode3.InnerText;
                                                                    break;
                                                                case "useowndescription":
                                                                    // This flag is the only one whose text is compared
                                                                    // in lower case. Here "True" and "TRUE" also count
                                                                    // as true.
                                                                    if (nestedNode3.InnerText.ToLower() == "true" || nestedNode3.InnerText == "1")
                                                                        transDetails.useOwnDescription = true;
                                                                    else
                                                                        transDetails.useOwnDescription = false;
                                                                    break;
                                                                case "descriptionfordisplay":
                                                                    // The display description writes to the same field
                                                                    // as "description". Whichever element comes later in
                                                                    // the file is the one kept.
                                                                    transDetails.transDescription = nestedNode3.InnerText;
                                                                    break;
                                                                case "effectivedate":
                                                                    transDetails.effectiveDate = nestedNode3.InnerText;
                                                                    break;
                                                                case "estimatedfee":
                                                                    // The stored fee text keeps any spaces around it,
                                                                    // and only the value passed to the parse is trimmed.
                                                                    transDetails.estimatedFee = nestedNode3.InnerText;
                                                                    // A blank fee is kept as text but not added to the
                                                                    // total. Any other text must parse as an
                                                                    // invariant-culture number, for example "125.50", or
                                                                    // the whole batch goes to the error handler.
                                                                    if (transDetails.estimatedFee.Trim() != "")
                                                                    {
                                                                        // transFee gathers every fee in every transaction of
                                                                        // this entry. For example, two transactions with
                                                                        // fees "10" and " 2.5 " add 12.5. The invariant
                                                                        // parse also accepts a thousands comma, so
                                                                        // "1,000.50" adds 1000.5.
                                                                        transFee = transFee + double.Parse(transDetails.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;

                                                                case "recordattachements":
                                                                    // Attachments are read before the transaction is
                                                                    // added, so each transaction carries only the
                                                                    // attachments nested inside it.
                                                                    recAttachments = new RecordAttachmentsObject();
                                                                    // The element name "recordattachements" is matched
                                                                    // as it is spelled in the file.
                                                                    foreach (XmlNode nestedNode4 in nestedNode3)
                                                                    {
                                                                        switch (nestedNode4.Name.ToLower())
                                                                        {
                                                                            case "recordattachment":
                                                                                foreach (XmlNode nestedNode5 in nestedNode4.ChildNodes)
                                                                                {
                                                                                    switch (nestedNode5.Name.ToLower())
                                                                                    {
                                                                                        case "filedescription":
                                                                                            recAttachments.fileDescription = nestedNode5.InnerText;
                                                                                            break;
                                                                                        case "fileextension":
                                                                                            recAttachments.fileExtension = nestedNode5.InnerText;
                                                                                            break;
                                                                                        case "filetype":
                                                                                            recAttachments.fileType = nestedNode5.InnerText;
                                                                                            break;
                                                                                        case "filefield":
                                                                                            recAttachments.fileField = nestedNode5.InnerText;
                                                                                            break;
                                                                                    }
                                                                                }
                                                                                break;
                                                                        }

                                                                        // An attachment whose description or type is an
                                                                        // empty string is dropped. All other attachments are
                                                                        // kept in file order.
                                                                        if (recAttachments.fileDescription != "" && recAttachments.fileType != "")
                                                                            arrayRecAttachments.Add(recAttachments);

                                                                        recAttachments = new RecordAttachmentsObject();
                                                                    }

                                                                    // arrayRecAttachments is shared by the transaction,
                                                                    // publication and record-level attachment lists.
                                                                    // Each list is cleared right after it is copied.
                                                                    recAttObj = new RecordAttachmentsObject[arrayRecAttachments.Count];
                                                                    arrayRecAttachments.CopyTo(recAttObj);
                                                                    arrayRecAttachments.Clear();
                                                                    // Each transaction gets its own array. A second
                                                                    // recordattachements element in the same transaction
                                                                    // replaces the first array.
                                                                    transDetails.recAttachments = recAttObj;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // The add runs for every child of requests. A child
                                                // other than details_of_transaction, or a comment
                                                // node, therefore adds a transaction with no fields
                                                // set.
                                                arrayTransDetails.Add(transDetails);
                                                transDetails = new TransactionDetailsObject();
                                            }

                                            transObj = new TransactionDetailsObject[arrayTransDetails.Count];
                                            arrayTransDetails.CopyTo(transObj);
                                            arrayTransDetails.Clear();
                                            // A second requests element replaces the transaction
                                            // array on this request object, though its fees have
                                            // already been added to transFee.
                                            p4RegistrarObject.transactionDetails = transObj;
                                            break;
                                    }
                                }

                                // The entry's fees are added to the running batch estimate. For
                                // example, an estimate of "100" with fees "25" and "12.5" gives
                                // 137.5. Because the sum is stored back into estimatedBatchCost,
                                // each later entry adds to the new value.
                                totalBatchCost = double.Parse(batchObject.estimatedBatchCost, System.Globalization.CultureInfo.InvariantCulture) + transFee;
                                // The sum is written back with the invariant culture, and the next
                                // entry's parse also uses the invariant culture, so it reads the
                                // same number back. For example, 137.5 is stored as "137.5"
                                // whatever the machine's culture. An entry with no
                                // P4RequestToRegistrar block skips this step and leaves the
                                // estimate unchanged.
                                batchObject.estimatedBatchCost = totalBatchCost.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                // The request object is attached only after its fees have been
                                // added to the batch estimate.
                                patentRec.p4RequestToRegistrar = p4RegistrarObject;
                                break;
                            case "p8publication":
                                // A second P8Publication element in the same entry replaces this
                                // whole object, images and attachments included.
                                p8Publication = new P8PublicationObject();
                                foreach (XmlNode nestedNode1 in nestedNode.ChildNodes)
                                {
                                    switch (nestedNode1.Name.ToLower())
                                    {
                                        // The abstract text is stored exactly as read, with no
                                        // trimming.
                                        case "abstract":
                                            p8Publication.patentAbstract = nestedNode1.InnerText;
                                            break;
                                        // displayDevice follows displaydrawing, and
                                        // displayAbstractDevice follows displayabstractimage.
                                        // Neither flag is checked against whether an image was
                                        // actually supplied.
                                        case "displaydrawing":
                                            // The display flags use the exact "true" or "1" rule.
                                            if (nestedNode1.InnerText == "true" || nestedNode1.InnerText == "1")
                                                p8Publication.displayDevice = true;
                                            else
                                                p8Publication.displayDevice = false;
                                            break;
                                        case "drawing":
                                            // The extension element must come before the image
                                            // data inside "drawing". The save call below reads the
                                            // extension that has been set at that moment.
                                            drawings = new DrawingObject();
                                            // The save happens as soon as the image field is met.
                                            // If the extension element comes after it, the save
                                            // call receives whatever extension the new
                                            // DrawingObject started with.
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        drawings.extenstion = nestedNode2.InnerText;
                                                        break;
                                                    case "drawingfield":
                                                        // The base64 text is decoded and saved only when it
                                                        // is not blank. A blank field leaves the drawing
                                                        // with no image, and no size or path is set.
                                                        if (nestedNode2.InnerText.Trim() != "")
                                                        {
                                                            // imageName comes from the caller and is the same
                                                            // for every entry. Every entry in the file therefore
                                                            // passes the same name, "pt" plus imageName, to the
                                                            // save call.
                                                            drawings.imageData = cm.Base64ToImage(nestedNode2.InnerText);
                                                            // The "pt" prefix plus imageName forms the saved
                                                            // file name. The folder comes from the PTImages app
                                                            // setting.
                                                            drawings.imageURL = cm.SaveImageToDisk(drawings.imageData, drawings.extenstion, "pt" + imageName, ConfigurationManager.AppSettings["PTImages"]);
                                                            // The height and width are taken from the decoded
                                                            // image, not from the file.
                                                            drawings.imageHeight = drawings.imageData.Height;
                                                            drawings.imageWidth = drawings.imageData.Width;
                                                        }
                                                        else
                                                            drawings.imageData = null;
                                                        break;
                                                }
                                            }

                                            // The drawing is attached even when its field was
                                            // blank. The caller then finds a drawing whose
                                            // imageData is null and whose URL and size were not
                                            // set here.
                                            p8Publication.drawing = drawings;
                                            break;
                                        case "displayabstractimage":
                                            if (nestedNode1.InnerText == "true" || nestedNode1.InnerText == "1")
                                                p8Publication.displayAbstractDevice = true;
                                            else
                                                p8Publication.displayAbstractDevice = false;
                                            break;
                                        case "abstractimage":
                                            // The abstract image is built the same way as the
                                            // drawing, so again the extension must come before the
                                            // image data.
                                            drawings = new DrawingObject();
                                            // Only abstractfileextension and abstractfield are
                                            // read here. Their names differ from the drawing's, so
                                            // drawing-named elements placed inside abstractimage
                                            // are ignored.
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "abstractfileextension":
                                                        drawings.extenstion = nestedNode2.InnerText;
                                                        break;
                                                    case "abstractfield":
                                                        if (nestedNode2.InnerText.Trim() != "")
                                                        {
                                                            // A non-blank abstract field goes through the same
                                                            // image calls as the drawing, and its height and
                                                            // width again come from the resulting image.
                                                            drawings.imageData = cm.Base64ToImage(nestedNode2.InnerText);
                                                            // The "ptA" prefix keeps the abstract image apart
                                                            // from the drawing, which is saved with the same
                                                            // imageName under "pt".
                                                            drawings.imageURL = cm.SaveImageToDisk(drawings.imageData, drawings.extenstion, "ptA" + imageName, ConfigurationManager.AppSettings["PTImages"]);
                                                            drawings.imageHeight = drawings.imageData.Height;
                                                            drawings.imageWidth = drawings.imageData.Width;
                                                        }
                                                        else
                                                            drawings.imageData = null;
                                                        break;
                                                }
                                            }
                                            // Both image cases reuse the drawings variable but
                                            // each starts from a new object, so the drawing and
                                            // the abstract image stay separate objects on the
                                            // publication.
                                            p8Publication.abstractDrawing = drawings;
                                            break;
                                        case "recordattachements":
                                            // Publication attachments follow the same filter and
                                            // shared list as the transaction attachments.
                                            recAttachments = new RecordAttachmentsObject();
                                            // This list starts empty because every transaction's
                                            // attachment copy was followed by a clear. No
                                            // transaction attachment can therefore appear among
                                            // the publication attachments.
                                            foreach (XmlNode nestedNode2 in nestedNode1)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode nestedNode3 in nestedNode2.ChildNodes)
                                                        {
                                                            switch (nestedNode3.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttachments.fileDescription = nestedNode3.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttachments.fileExtension = nestedNode3.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttachments.fileType = nestedNode3.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recAttachments.fileField = nestedNode3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                if (recAttachments.fileDescription != "" && recAttachments.fileType != "")
                                                    arrayRecAttachments.Add(recAttachments);

                                                recAttachments = new RecordAttachmentsObject();
                                            }

                                            recAttObj = new RecordAttachmentsObject[arrayRecAttachments.Count];
                                            arrayRecAttachments.CopyTo(recAttObj);
                                            arrayRecAttachments.Clear();
                                            // A second recordattachements element inside the
                                            // publication replaces this array.
                                            p8Publication.recAttachments = recAttObj;
                                            break;
                                    }
                                }

                                // The publication is attached only after all its children,
                                // including both images, have been handled.
                                patentRec.p8Publication = p8Publication;
                                break;
                            case "recordattachements":
                                // Record-level attachments sit directly under the entry. They are
                                // read the same way as the other attachment lists.
                                recAttachments = new RecordAttachmentsObject();
                                // These attachments hang directly off the entry, not off a
                                // transaction or the publication, and end up in
                                // patentRec.recAttachments.
                                foreach (XmlNode nestedNode1 in nestedNode.ChildNodes)
                                {
                                    switch (nestedNode1.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode nestedNode2 in nestedNode1.ChildNodes)
                                            {
                                                switch (nestedNode2.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        recAttachments.fileDescription = nestedNode2.InnerText;
                                                        break;
                                                    case "fileextension":
                                                        recAttachments.fileExtension = nestedNode2.InnerText;
                                                        break;
                                                    case "filetype":
                                                        recAttachments.fileType = nestedNode2.InnerText;
                                                        break;
                                                    case "filefield":
                                                        recAttachments.fileField = nestedNode2.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }

                                    // Because of this filter, the record-level array can hold
                                    // fewer items than there are recordattachment elements in the
                                    // file.
                                    if (recAttachments.fileDescription != "" && recAttachments.fileType != "")
                                        arrayRecAttachments.Add(recAttachments);

                                    recAttachments = new RecordAttachmentsObject();
                                }

                                recAttObj = new RecordAttachmentsObject[arrayRecAttachments.Count];
                                arrayRecAttachments.CopyTo(recAttObj);
                                arrayRecAttachments.Clear();
                                // A second record-level recordattachements element replaces this
                                // array.
                                patentRec.recAttachments = recAttObj;
                                break;
                        }
                    }

                    // Every entry read from the file starts with the status "Pending".
                    patentRec.recordStatus = "Pending";

                    // The classification string is built with a leading separator. For example,
                    // section "A", class "01" and subclass "B" give ";A01B", and a second entry
                    // "C", "07", "D" gives ";A01B;C07D".
                    string strClass = "";
                    // This step needs a p2register with an ipc block in which every section, class
                    // and subclass is set. Without them the access throws and the error handler
                    // runs.
                    for (int lp = 0; lp < patentRec.p2Register.internationalClassificationNumber.Length; lp++)
                    {
                        // Each part is trimmed before joining, so section " A", class "01 " and
                        // subclass "B" give "A01B". Only the ipc array kept on the register
                        // contributes.
                        strClass = strClass + ";" + patentRec.p2Register.internationalClassificationNumber[lp].section.Trim() + patentRec.p2Register.internationalClassificationNumber[lp].ipcClass.Trim() + patentRec.p2Register.internationalClassificationNumber[lp].subClass.Trim();
                    }

                    // The joined string goes through cm.CleanUpValues before it is written to the
                    // Class column of the summary row.
                    strClass = cm.CleanUpValues(strClass);
                    // The summary row lists the entry's values in the column order set above.
                    dv.Table.Rows.Add(new string[] { patentRec.uniqueReference, patentRec.patentTitle, strClass, patentRec.recordStatus });
                }                
            }
            catch (Exception ex)
            {
                // The records of earlier entries were already replaced as the loop went on, so
                // after a failure the caller receives nothing from the file, not even entries read
                // before the error.
                patentRec = null;
                // The error is first logged to the local file named in the config. It is then sent
                // to the remote service.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                    cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                // After an error the summary table is discarded.
                dv = null;

                // A failure while reporting to the service is swallowed by the inner catch, so the
                // original error is not hidden by a second one and the method still returns null.
                try
                {
                    // A new client is created for each report. The call sends the user account,
                    // password and service key held in GlobalVariables, along with the method name
                    // from GetCurrentMethod.
                    ApplicationServicesSoapClient client = new ApplicationServicesSoapClient();
                    // TLS 1.2 is set before the service call, so the call is made over that
                    // protocol.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote message adds the exception type and stack trace, which the local
                    // log does not hold.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                        "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    //Do nothing if error occured when sending error to server.
                }
            }
            finally
            {
                // The reader is closed whether or not the read succeeded, which releases the batch
                // file.
                textReader.Close();
            }

            // This returns the last record built. After an error, it is null.
            return patentRec;
        }
        #endregion
    }
}

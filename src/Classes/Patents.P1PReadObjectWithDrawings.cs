/*
 * Parses a provisional-patent batch XML file into P1ProvisionalObject records by walking the DOM
 * by hand, matching element names case-insensitively through nested switch statements. Batch-level
 * details are read first, then each P1NewProvisional element becomes a fresh record. Each record's
 * applicants, P2 register data, P4 requests and attachments are gathered in shared ArrayLists that
 * are copied into typed arrays and cleared after each section. Estimated fees from P4 transactions
 * are added to a running batch cost, and each record also yields a summary row in a local
 * DataView. The method returns the record built from the last P1NewProvisional element, or null
 * after any exception; the exception is passed to a local error log and, where possible, to a web
 * service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace TorteVik.Classes
{
    partial class Patents
    {
        #region P1 - Provisional

        /// <summary>
        /// Reads xmlFile and returns the P1ProvisionalObject built from the last P1NewProvisional
        /// element. A file with no such element returns the empty object created below, and any
        /// exception during loading or parsing returns null.
        /// </summary>
        public P1ProvisionalObject P1PReadObject(string xmlFile, string imageName)
        {
            // Result view of the records read
            DataView dataView = new DataView(new DataTable("XmlData"));
            // Four text columns, in the same order as the string array added per record at the end
            // of the loop: unique reference, title, joined classification string and record
            // status.
            dataView.Table.Columns.Add("UniqueNo");
            dataView.Table.Columns.Add("Title");
            dataView.Table.Columns.Add("Class");
            dataView.Table.Columns.Add("Status");

            // This first instance is returned only when the file has no P1NewProvisional element,
            // because each record in the loop replaces it.
            P1ProvisionalObject myPatent = new P1ProvisionalObject();
            BatchObject batch = new BatchObject();

            XmlDocument doc = new XmlDocument();
            // Declared outside the try so that the finally block can close it whether loading
            // succeeds or throws. It stays null only if the constructor inside the try throws.
            XmlTextReader textReader = null;

            var drawingObj = new DrawingObject();
            // The parsing sections reassign these variables to new instances before filling them,
            // so values read for one element are not carried into the next element of the same
            // kind.
            var serviceAddress = new ApplicantObject();
            var transObj = new TransactionDetailsObject();
            var applicantObj = new ApplicantObject();
            var priorityObj = new PriorityObject();
            var attachmentObj = new RecordAttachmentsObject();
            var p2RegistrerObj = new P2RegisterObject();
            var p4RequestToRegistrarObj = new P4RequestToRegistrarObject();
            var p8Obj = new P8PublicationObject();
            var ipcObj = new IPCNumberObject();

            IPCNumberObject[] ipcArray;
            // Collects the entries of one IPC element. It is copied into ipcArray and then
            // cleared, so every IPC element starts from an empty list.
            ArrayList ipcList = new ArrayList();

            var fileName = Path.GetFileNameWithoutExtension(xmlFile);

            TransactionDetailsObject[] transArray;
            ApplicantObject[] applArray;
            PriorityObject[] priorArray;
            RecordAttachmentsObject[] attachArray;
            // Shared buffers for the nested sections. Every section that fills one copies it into
            // a typed array with CopyTo and then clears it, and the next section using the same
            // list relies on that clearing. For example, applicantList serves Applicants,
            // ApplicantsSubstituted, Assignees and Inventors in turn.
            ArrayList transList = new ArrayList();
            ArrayList subjectList = new ArrayList();
            ArrayList applicantList = new ArrayList();
            ArrayList priorityList = new ArrayList();
            ArrayList attachmentList = new ArrayList();
            ArrayList priorityCountryList = new ArrayList();

            try
            {
                // Opens the file by path. A missing or unreadable file throws here and ends in the
                // catch block, so the method returns null.
                textReader = new XmlTextReader(xmlFile);
                // Whitespace-only nodes are skipped while reading. This matters because several
                // loops below add one object for every child node, whatever its name.
                textReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs or entities that the file refers to are not
                // fetched while the document is loaded.
                textReader.XmlResolver = null;
                // Reads the whole file into the DOM before any parsing starts. Malformed XML
                // throws here, and the catch block then sets the result to null.
                doc.Load(textReader);

                // A fresh batch object is created after the load succeeds. Its fields keep their
                // BatchObject defaults unless BatchDetails supplies them.
                batch = new BatchObject();

                // Read parent node - P1PROVISIONAL_BATCH
                XmlNodeList nodeBatchList = doc.SelectNodes("/P1PROVISIONAL_BATCH/BatchDetails");

                // The path is absolute, so only BatchDetails elements directly under a
                // P1PROVISIONAL_BATCH root are read. If there are several, later ones overwrite
                // earlier values field by field.
                foreach (XmlNode nodeBatch in nodeBatchList)
                {
                    foreach (XmlNode childBatch in nodeBatch.ChildNodes)
                    {
                        // Names are lowercased before matching, so BatchNumber, batchnumber and
                        // BATCHNUMBER reach the same case. Unrecognised elements fall through the
                        // switch and are ignored.
                        switch (childBatch.Name.ToLower())
                        {
                            case "batchnumber": { batch.batchNumber = childBatch.InnerText; break; }
                            case "uniquecode": { batch.uniqueCode = childBatch.InnerText; break; }
                            case "useraccount": { batch.userAccount = childBatch.InnerText; break; }
                            case "estimatedbatchcost":
                                {
                                    // Blank or whitespace-only text is stored as "0", so the
                                    // Double.Parse of this field in the P4 section finds a number
                                    // rather than an empty string. Non-blank text is stored
                                    // exactly as given, without trimming.
                                    if (childBatch.InnerText.Trim() != "")
                                        batch.estimatedBatchCost = childBatch.InnerText;
                                    else
                                        batch.estimatedBatchCost = "0";
                                    break;
                                }

                            case "paymentmethod": { batch.paymentMethod = childBatch.InnerText; break; }
                            case "creationdate": { batch.creationDate = childBatch.InnerText; break; }
                        }
                    }
                }

                // Each P1NewProvisional element under the root is one application record, handled
                // by one pass of the loop below.
                XmlNodeList nodeList = doc.SelectNodes("/P1PROVISIONAL_BATCH/P1NewProvisional");

                // Stored as text. For example, three P1NewProvisional elements give "3", counted
                // before any of them is parsed.
                batch.recordCount = nodeList.Count.ToString();

                foreach (XmlNode node in nodeList)
                {
                    // A new object for each element. The previous record is no longer held by this
                    // variable, which is why only the last record is returned.
                    myPatent = new P1ProvisionalObject();

                    // this will be used to compare the current batch estimated fee and the new fee from the transaction
                    // and update the estimated batch cost
                    double origBatchCost = 0;
                    // Starts at zero for every record and gathers only this record's P4 fees.
                    // origBatchCost then receives the batch total after this record's fees are
                    // added.
                    double newBatchCost = 0;

                    foreach (XmlNode child in node.ChildNodes)
                    {
                        // Uses the same lowercase matching as the batch loop. A child that appears
                        // twice overwrites or replaces what the first one set, because each case
                        // assigns rather than appends.
                        switch (child.Name.ToLower())
                        {
                            case "uniquereference": { myPatent.uniqueReference = child.InnerText; break; }
                            case "title": { myPatent.patentTitle = child.InnerText; break; }
                            // Every child of Applicants adds one ApplicantObject to the list, not
                            // only children named Applicant. A child with another name adds an
                            // object with default fields. For example, two Applicant children give
                            // a two-element array in document order.
                            case "applicants":
                                applicantObj = new ApplicantObject();

                                foreach (XmlNode child2 in child.ChildNodes)
                                {
                                    switch (child2.Name.ToLower())
                                    {
                                        case "applicant":
                                            foreach (XmlNode child3 in child2.ChildNodes)
                                            {
                                                switch (child3.Name.ToLower())
                                                {
                                                    case "name": { applicantObj.name = child3.InnerText; break; }
                                                    case "address": { applicantObj.address = child3.InnerText; break; }
                                                    case "countrycode": { applicantObj.countryCode = child3.InnerText; break; }
                                                    case "zipcode": { applicantObj.zipCode = child3.InnerText; break; }
                                                    case "town": { applicantObj.town = child3.InnerText; break; }
                                                    case "phone": { applicantObj.phone = child3.InnerText; break; }
                                                    case "fax": { applicantObj.fax = child3.InnerText; break; }
                                                    case "email": { applicantObj.email = child3.InnerText; break; }
                                                    case "displayowncountry":
                                                        // Only the exact strings "true" and "1" set the
                                                        // flag. "True", "yes", an empty value or any other
                                                        // text give false.
                                                        if (child3.InnerText == "true" || child3.InnerText == "1")
                                                            applicantObj.displayOwnCountry = true;
                                                        else
                                                            applicantObj.displayOwnCountry = false;
                                                        break;
                                                }
                                            }
                                            break;
                                    }

                                    // Add to List
                                    applicantList.Add(applicantObj);
                                    // A new instance for each child, so the array holds distinct
                                    // objects rather than the same object repeated.
                                    applicantObj = new ApplicantObject();
                                }

                                // The array is sized after all children have been read. An
                                // Applicants element with no children gives an empty array, not
                                // null.
                                applArray = new ApplicantObject[applicantList.Count];

                                // Copy the values to array base from the arraylist
                                applicantList.CopyTo(applArray);

                                // Removed all values in the array list
                                applicantList.Clear();

                                // Then assign the value to the patent wrapper
                                myPatent.applicant = applArray;

                                break;
                            // The address fields sit directly under AddressForService, unlike
                            // Applicants, which wraps each person in an Applicant element. Only
                            // one service address is kept per record.
                            case "addressforservice":

                                serviceAddress = new ApplicantObject();

                                foreach (XmlNode child2 in child.ChildNodes)
                                {
                                    switch (child2.Name.ToLower())
                                    {
                                        case "name": { serviceAddress.name = child2.InnerText; break; }
                                        case "address": { serviceAddress.address = child2.InnerText; break; }
                                        case "countrycode": { serviceAddress.countryCode = child2.InnerText; break; }
                                        case "zipcode": { serviceAddress.zipCode = child2.InnerText; break; }
                                        case "town": { serviceAddress.town = child2.InnerText; break; }
                                        case "phone": { serviceAddress.phone = child2.InnerText; break; }
                                        case "fax": { serviceAddress.fax = child2.InnerText; break; }
                                        case "email": { serviceAddress.email = child2.InnerText; break; }
                                    }
                                }

                                // Assigned even when none of the children are recognised, which
                                // leaves an object with default fields.
                                myPatent.addressForService = serviceAddress;

                                break;
                            case "p2registerlodged":
                                {
                                    // The lodged flags in this and the following cases use the
                                    // same rule as DisplayOwnCountry: only "true" or "1", compared
                                    // case-sensitively, gives true.
                                    if (child.InnerText == "true" || child.InnerText == "1")
                                        myPatent.p2RegisterLodged = true;
                                    else
                                        myPatent.p2RegisterLodged = false;

                                    break;
                                }

                            case "p3declarationlodged":
                                {
                                    if (child.InnerText == "true" || child.InnerText == "1")
                                        myPatent.p3DeclarationLodged = true;
                                    else
                                        myPatent.p3DeclarationLodged = false;

                                    break;
                                }

                            case "p4requesttoregistrarlodged":
                                {
                                    if (child.InnerText == "true" || child.InnerText == "1")
                                        myPatent.p4RequestToRegistrarLodged = true;
                                    else
                                        myPatent.p4RequestToRegistrarLodged = false;

                                    break;
                                }

                            case "p6specificationlodged":
                                {
                                    if (child.InnerText == "true" || child.InnerText == "1")
                                        myPatent.p6SpecificationLodged = true;
                                    else
                                        myPatent.p6SpecificationLodged = false;

                                    break;
                                }

                            case "p26statementlodged":
                                {
                                    if (child.InnerText == "true" || child.InnerText == "1")
                                        myPatent.p26StatementLodged = true;
                                    else
                                        myPatent.p26StatementLodged = false;

                                    break;
                                }

                            // Page counts are kept as raw text, and no numeric check is made here.
                            case "specificationpages": { myPatent.specificationPages = child.InnerText; break; }
                            case "drawingpages": { myPatent.drawingPages = child.InnerText; break; }

                            // A new P2 register object each time the element appears. A second
                            // P2Register element in the same record replaces the first one
                            // entirely when it is assigned below.
                            case "p2register":

                                p2RegistrerObj = new P2RegisterObject();

                                foreach (XmlNode child2 in child.ChildNodes)
                                {
                                    switch (child2.Name.ToLower())
                                    {
                                        case "provisionalapplicationnumber":
                                            {
                                                p2RegistrerObj.provApplicationNumber = child2.InnerText;
                                                break;
                                            }
                                        case "provisionallodgingdate":
                                            {
                                                p2RegistrerObj.provisionalLodgingDate = child2.InnerText;
                                                break;
                                            }
                                        // Each child of IPC gives one IPCNumberObject. Only
                                        // InternationalClassificationNumber children fill section,
                                        // class and subclass; any other child adds an object with
                                        // default fields.
                                        case "ipc":
                                            ipcObj = new IPCNumberObject();
                                            foreach (XmlNode child3 in child2.ChildNodes)
                                            {
                                                switch (child3.Name.ToLower())
                                                {
                                                    case "internationalclassificationnumber":
                                                        foreach (XmlNode child4 in child3.ChildNodes)
                                                        {
                                                            switch (child4.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    {
                                                                        ipcObj.section = child4.InnerText;
                                                                        break;
                                                                    }

                                                                // The XML element Class is stored in ipcClass and
                                                                // later joined with section and subclass to form the
                                                                // DataView Class column.
                                                                case "class":
                                                                    {
                                                                        ipcObj.ipcClass = child4.InnerText;
                                                                        break;
                                                                    }

                                                                case "subclass":
                                                                    {
                                                                        ipcObj.subClass = child4.InnerText;
                                                                        break;
                                                                    }
                                                            }
                                                        }

                                                        break;
                                                }

                                                // Added after each child has been inspected,
                                                // whatever its name, and then replaced so that the
                                                // next child fills a separate object.
                                                ipcList.Add(ipcObj);
                                                ipcObj = new IPCNumberObject();
                                            }

                                            // An IPC element with no children gives an empty
                                            // array. The classification loop after parsing then
                                            // adds nothing to ipClass.
                                            ipcArray = new IPCNumberObject[ipcList.Count];

                                            // Copy the values to array base from the arraylist
                                            ipcList.CopyTo(ipcArray);

                                            // Removed all values in the array list
                                            ipcList.Clear();

                                            // Then assign the value to the patent wrapper
                                            p2RegistrerObj.internationalClassificationNumber = ipcArray;
                                            break;

                                        // ApplicantsSubstituted, Assignees and Inventors reuse
                                        // applicantObj and applicantList with the same
                                        // one-object-per-child pattern as Applicants. Each result
                                        // goes to its own field on p2RegistrerObj.
                                        case "applicantssubstituted":
                                            ///// Applicant Detail Section (Name Address Country)
                                            applicantObj = new ApplicantObject();


                                            foreach (XmlNode child3 in child2.ChildNodes)
                                            {
                                                switch (child3.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // Substituted applicants carry the same eight
                                                        // contact fields as applicants but have no
                                                        // DisplayOwnCountry flag.
                                                        foreach (XmlNode child4 in child3.ChildNodes)
                                                        {
                                                            switch (child4.Name.ToLower())
                                                            {
                                                                case "name": { applicantObj.name = child4.InnerText; break; }
                                                                case "address": { applicantObj.address = child4.InnerText; break; }
                                                                case "countrycode": { applicantObj.countryCode = child4.InnerText; break; }
                                                                case "zipcode": { applicantObj.zipCode = child4.InnerText; break; }
                                                                case "town": { applicantObj.town = child4.InnerText; break; }
                                                                case "phone": { applicantObj.phone = child4.InnerText; break; }
                                                                case "fax": { applicantObj.fax = child4.InnerText; break; }
                                                                case "email": { applicantObj.email = child4.InnerText; break; }
                                                            }
                                                        }

                                                        break;
                                                }

                                                // Add to List
                                                applicantList.Add(applicantObj);
                                                applicantObj = new ApplicantObject();
                                            }

                                            applArray = new ApplicantObject[applicantList.Count];

                                            // Copy the values to array base from the arraylist
                                            applicantList.CopyTo(applArray);

                                            // Removed all values in the array list
                                            applicantList.Clear();

                                            // Then assign the value to the patent wrapper
                                            p2RegistrerObj.applicantSubstituted = applArray;

                                            break;

                                        // Assignees use Assignee wrapper elements with the same
                                        // contact field names and are stored in
                                        // p2RegistrerObj.assignees.
                                        case "assignees":
                                            ///// Assignee Detail Section (Name Address Country)
                                            applicantObj = new ApplicantObject();


                                            foreach (XmlNode child3 in child2.ChildNodes)
                                            {
                                                switch (child3.Name.ToLower())
                                                {
                                                    case "assignee":
                                                        foreach (XmlNode child4 in child3.ChildNodes)
                                                        {
                                                            switch (child4.Name.ToLower())
                                                            {
                                                                case "name": { applicantObj.name = child4.InnerText; break; }
                                                                case "address": { applicantObj.address = child4.InnerText; break; }
                                                                case "countrycode": { applicantObj.countryCode = child4.InnerText; break; }
                                                                case "zipcode": { applicantObj.zipCode = child4.InnerText; break; }
                                                                case "town": { applicantObj.town = child4.InnerText; break; }
                                                                case "phone": { applicantObj.phone = child4.InnerText; break; }
                                                                case "fax": { applicantObj.fax = child4.InnerText; break; }
                                                                case "email": { applicantObj.email = child4.InnerText; break; }
                                                            }
                                                        }

                                                        break;
                                                }

                                                // Add to List
                                                applicantList.Add(applicantObj);
                                                applicantObj = new ApplicantObject();
                                            }

                                            applArray = new ApplicantObject[applicantList.Count];

                                            // Copy the values to array base from the arraylist
                                            applicantList.CopyTo(applArray);

                                            // Removed all values in the array list
                                            applicantList.Clear();

                                            // Then assign the value to the patent wrapper
                                            p2RegistrerObj.assignees = applArray;

                                            break;

                                        // Inventors use Inventor wrapper elements and end up in
                                        // p2RegistrerObj.inventors.
                                        case "inventors":
                                            ///// Inventor Detail Section (Name Address Country)
                                            applicantObj = new ApplicantObject();

                                            foreach (XmlNode child3 in child2.ChildNodes)
                                            {
                                                switch (child3.Name.ToLower())
                                                {
                                                    case "inventor":
                                                        foreach (XmlNode child4 in child3.ChildNodes)
                                                        {
                                                            switch (child4.Name.ToLower())
                                                            {
                                                                case "name": { applicantObj.name = child4.InnerText; break; }
                                                                case "address": { applicantObj.address = child4.InnerText; break; }
                                                                case "countrycode": { applicantObj.countryCode = child4.InnerText; break; }
                                                                case "zipcode": { applicantObj.zipCode = child4.InnerText; break; }
                                                                case "town": { applicantObj.town = child4.InnerText; break; }
                                                                case "phone": { applicantObj.phone = child4.InnerText; break; }
                                                                case "fax": { applicantObj.fax = child4.InnerText; break; }
                                                                case "email": { applicantObj.email = child4.InnerText; break; }
                                                            }
                                                        }

                                                        break;

                                                }

                                                // Add to List
                                                applicantList.Add(applicantObj);
                                                applicantObj = new ApplicantObject();
                                            }

                                            applArray = new ApplicantObject[applicantList.Count];

                                            // Copy the values to array base from the arraylist
                                            applicantList.CopyTo(applArray);

                                            // Removed all values in the array list
                                            applicantList.Clear();

                                            // Then assign the value to the patent wrapper
                                            p2RegistrerObj.inventors = applArray;

                                            break;

                                        // Each child of Priorities gives one PriorityObject.
                                        // Number, country, date, type and restrictions are kept as
                                        // text, with no date or country check.
                                        case "priorities":
                                            ///// Priority Section (PriorityNo PriorityCountry PriorityDate)
                                            priorityObj = new PriorityObject();



                                            foreach (XmlNode child3 in child2.ChildNodes)
                                            {
                                                switch (child3.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode child4 in child3.ChildNodes)
                                                        {
                                                            switch (child4.Name.ToLower())
                                                            {
                                                                case "priorityno": { priorityObj.priorityNo = child4.InnerText; break; }
                                                                case "prioritycountry": { priorityObj.priorityCountry = child4.InnerText; break; }
                                                                case "prioritydate": { priorityObj.priorityDate = child4.InnerText; break; }
                                                                case "prioritytype": { priorityObj.priorityType = child4.InnerText; break; }
                                                                case "restrictions": { priorityObj.restrictions = child4.InnerText; break; }
                                                            }
                                                        }
                                                        break;
                                                }

                                                // Add to List
                                                priorityList.Add(priorityObj);
                                                priorityObj = new PriorityObject();
                                            }

                                            priorArray = new PriorityObject[priorityList.Count];

                                            // Copy the values to array base from the arraylist
                                            priorityList.CopyTo(priorArray);

                                            // Removed all values in the array list
                                            priorityList.Clear();

                                            // Then assign the value to the patent wrapper
                                            p2RegistrerObj.priority = priorArray;

                                            break;

                                        // These fields are plain text directly under P2Register
                                        // rather than inside a wrapper element.
                                        case "additiontopatentno": { p2RegistrerObj.additionToPatentNo = child2.InnerText; break; }
                                        case "freshapplicationbasedon": { p2RegistrerObj.freshApplicationBasedOn = child2.InnerText; break; }
                                        case "dateofanychange": { p2RegistrerObj.dateOfAnyChange = child2.InnerText; break; }
                                    }
                                }

                                // Attached only after every child has been processed, so the
                                // record receives the completed register object.
                                myPatent.p2Register = p2RegistrerObj;

                                break;
                            // Each child of Requests becomes one TransactionDetailsObject, and the
                            // fees read here are added to newBatchCost for the batch total.
                            case "p4requesttoregistrar":

                                p4RequestToRegistrarObj = new P4RequestToRegistrarObject();

                                foreach (XmlNode child2 in child.ChildNodes)
                                {
                                    switch (child2.Name.ToLower())
                                    {
                                        // A second Requests element replaces the transaction array
                                        // set by the first, because the list is cleared after each
                                        // one and the assignment overwrites the field.
                                        case "requests":

                                            transObj = new TransactionDetailsObject();

                                            foreach (XmlNode child3 in child2.ChildNodes)
                                            {
                                                switch (child3.Name.ToLower())
                                                {
                                                    // Matched after lowercasing, so
                                                    // Details_Of_Transaction in any letter case reaches
                                                    // this case.
                                                    case "details_of_transaction":

                                                        foreach (XmlNode child4 in child3.ChildNodes)
                                                        {
                                                            switch (child4.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    {
                                                                        transObj.section = child4.InnerText;
                                                                        break;
                                                                    }

                                                                case "regulation":
                                                                    {
                                                                        transObj.regulation = child4.InnerText;
                                                                        break;
                                                                    }

                                                                case "transactioncode":
                                                                    {
                                                                        transObj.transactionCode = child4.InnerText;
                                                                        break;
                                                                    }

                                                                // Description and DescriptionForDisplay both write
                                                                // transDescription, so whichever element comes later
                                                                // in the document wins.
                                                                case "description":
                                                                    {
                                                                        transObj.transDescription = child4.InnerText;
                                                                        break;
                                                                    }

                                                                case "useowndescription":
                                                                    {
                                                                        // Unlike the record-level flags, this text is
                                                                        // lowercased first, so "TRUE" and "True" also count
                                                                        // as true.
                                                                        if (child4.InnerText.ToLower() == "true" || child4.InnerText == "1")
                                                                            transObj.useOwnDescription = true;
                                                                        else
                                                                            transObj.useOwnDescription = false;

                                                                        break;
                                                                    }

                                                                case "descriptionfordisplay":
                                                                    {
                                                                        transObj.transDescription = child4.InnerText;
                                                                        break;
                                                                    }

                                                                case "effectivedate":
                                                                    {
                                                                        transObj.effectiveDate = child4.InnerText;
                                                                        break;
                                                                    }

                                                                case "estimatedfee":
                                                                    {
                                                                        // The fee is stored as given, untrimmed. A blank fee
                                                                        // adds nothing. Otherwise it is parsed with
                                                                        // invariant culture, so "12.50" means twelve and a
                                                                        // half on any machine locale. Text such as "abc"
                                                                        // throws, and the whole read then returns null. For
                                                                        // example, fees "25.5" and "10" in one record give
                                                                        // newBatchCost 35.5.
                                                                        transObj.estimatedFee = child4.InnerText;

                                                                        if (transObj.estimatedFee.Trim() != "")
                                                                            newBatchCost += Double.Parse(transObj.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);

                                                                        break;
                                                                    }
                                                                // The attachments of one transaction. They use the
                                                                // same attachmentList as the record-level
                                                                // attachments, which works only because the list is
                                                                // cleared after each use.
                                                                case "recordattachements":
                                                                    attachmentObj = new RecordAttachmentsObject();

                                                                    foreach (XmlNode child5 in child4.ChildNodes)
                                                                    {
                                                                        switch (child5.Name.ToLower())
                                                                        {
                                                                            case "recordattachment":
                                                                                foreach (XmlNode child6 in child5.ChildNodes)
                                                                                {
                                                                                    switch (child6.Name.ToLower())
                                                                                    {
                                                                                        case "filedescription":
                                                                                            {
                                                                                                attachmentObj.fileDescription = child6.InnerText;
                                                                                                break;
                                                                                            }
                                                                                        case "fileextension":
                                                                                            {
                                                                                                attachmentObj.fileExtension = child6.InnerText;
                                                                                                break;
                                                                                            }
                                                                                        case "filetype":
                                                                                            {
                                                                                                attachmentObj.fileType = child6.InnerText;
                                                                                                break;
                                                                                            }

                                                                                        case "filefield":
                                                                                            {
                                                                                                attachmentObj.fileField = child6.InnerText;
                                                                                                break;
                                                                                            }
                                                                                    }
                                                                                }

                                                                                break;
                                                                        }

                                                                        // An entry is dropped when its description, type or
                                                                        // extension is the empty string. fileField is not
                                                                        // checked.
                                                                        if (attachmentObj.fileDescription != "" && attachmentObj.fileType != "" && attachmentObj.fileExtension != "")
                                                                            attachmentList.Add(attachmentObj);

                                                                        // A new instance for each child, so rejected or
                                                                        // accepted entries never share one object.
                                                                        attachmentObj = new RecordAttachmentsObject();
                                                                    }

                                                                    attachArray = new RecordAttachmentsObject[attachmentList.Count];

                                                                    // Copy the values to array base from the arraylist
                                                                    attachmentList.CopyTo(attachArray);

                                                                    // Removed all values in the array list
                                                                    attachmentList.Clear();

                                                                    // Then assign the value to the patent wrapper
                                                                    transObj.recAttachments = attachArray;

                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }

                                                // Every child of Requests adds an entry. A child
                                                // that is not Details_Of_Transaction adds a
                                                // transaction with default fields.
                                                transList.Add(transObj);

                                                transObj = new TransactionDetailsObject();
                                            }

                                            transArray = new TransactionDetailsObject[transList.Count];

                                            // Copy the values to array base from the arraylist
                                            transList.CopyTo(transArray);

                                            // Removed all values in the array list
                                            transList.Clear();

                                            // Then assign the value to the patent wrapper
                                            p4RequestToRegistrarObj.transactionDetails = transArray;

                                            break;
                                    }
                                }

                                // sum up the batch cost
                                origBatchCost = Double.Parse(batch.estimatedBatchCost, System.Globalization.CultureInfo.InvariantCulture) + newBatchCost;

                                // Adds this record's fees to the running batch total and writes it
                                // back in invariant format, so the next record can parse it again.
                                // For example, "100" plus 35.5 gives "135.5". This runs only when
                                // the record has a P4RequestToRegistrar element.
                                batch.estimatedBatchCost = origBatchCost.ToString(System.Globalization.CultureInfo.InvariantCulture);

                                myPatent.p4RequestToRegistrar = p4RequestToRegistrarObj;

                                break;
                            // Record-level attachments follow the same rules as transaction
                            // attachments: one candidate per child, kept only if description, type
                            // and extension are all non-empty.
                            case "recordattachements":
                                attachmentObj = new RecordAttachmentsObject();

                                foreach (XmlNode child2 in child.ChildNodes)
                                {
                                    switch (child2.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode child3 in child2.ChildNodes)
                                            {
                                                switch (child3.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        {
                                                            attachmentObj.fileDescription = child3.InnerText;
                                                            break;
                                                        }
                                                    case "fileextension":
                                                        {
                                                            attachmentObj.fileExtension = child3.InnerText;
                                                            break;
                                                        }
                                                    case "filetype":
                                                        {
                                                            attachmentObj.fileType = child3.InnerText;
                                                            break;
                                                        }

                                                    case "filefield":
                                                        {
                                                            attachmentObj.fileField = child3.InnerText;
                                                            break;
                                                        }
                                                }
                                            }

                                            break;
                                    }

                                    if (attachmentObj.fileDescription != "" && attachmentObj.fileType != "" && attachmentObj.fileExtension != "")
                                        attachmentList.Add(attachmentObj);

                                    attachmentObj = new RecordAttachmentsObject();
                                }

                                attachArray = new RecordAttachmentsObject[attachmentList.Count];

                                // Copy the values to array base from the arraylist
                                attachmentList.CopyTo(attachArray);

                                // Removed all values in the array list
                                attachmentList.Clear();

                                // Then assign the value to the patent wrapper
                                myPatent.recAttachments = attachArray;

                                break;
                        }
                    }

                    // Every parsed record is marked "Pending" whatever its content, and the same
                    // value fills the Status column of its DataView row.
                    myPatent.recordStatus = "Pending";

                    // Each IPC entry adds ";" plus its trimmed section, class and subclass. For
                    // example, entries (A, 01, B) and (C, 07, D) give ";A01B;C07D" before the
                    // cm.CleanUpValues call.
                    string ipClass = "";
                    int x;

                    // Classification entries exist only when P2Register had an IPC element.
                    // Otherwise the loop is skipped and ipClass stays "".
                    if (myPatent.p2Register.internationalClassificationNumber != null)
                    {
                        for (x = 0; x < myPatent.p2Register.internationalClassificationNumber.Length; x++)
                            ipClass = ipClass + ";" + myPatent.p2Register.internationalClassificationNumber[x].section.Trim() +
                                        myPatent.p2Register.internationalClassificationNumber[x].ipcClass.Trim() +
                                        myPatent.p2Register.internationalClassificationNumber[x].subClass.Trim();

                        ipClass = cm.CleanUpValues(ipClass);
                    }

                    // Add to dataview the result
                    dataView.Table.Rows.Add(new string[] { myPatent.uniqueReference, myPatent.patentTitle, ipClass, myPatent.recordStatus });
                } // End for each		
            }
            catch (Exception ex)
            {
                // Any failure anywhere in loading or parsing, including a non-numeric fee,
                // discards the partial record, so the caller receives null rather than a
                // half-filled object.
                myPatent = null;
                // Passes a path built from two configuration values, looked up by enum names,
                // together with the current method name and the exception message appended to a
                // fixed text.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                                cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                                cm.GetCurrentMethod(),
                                "Internal Error",
                                "Error catched in the specific method." + ex.Message);

                // The summary view is discarded together with the record when an error occurs.
                dataView = null;

                // P1P
                try
                {
                    // A second error report goes to the application web service through a client
                    // created for this failure only.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient cubaWS = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Sets the process-wide default security protocol to TLS 1.2 before the call
                    // is made. Because the setting is global, later connections elsewhere in the
                    // application that rely on it are affected too.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // Sends the exception type, message and stack trace together with the user
                    // account values from GlobalVariables and a version string. Any error here is
                    // swallowed, so reporting cannot replace the original failure with a new
                    // exception.
                    cubaWS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                                    "Error catched in the specific method."
                                    + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace,
                                    "CUBA Desktop Client - " + String.Format("Version {0}",
                                    cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    // do nothing if error
                }
            }
            finally
            {
                // Closes the reader on every path, success or failure. It is null here only if its
                // constructor threw.
                if (textReader != null)
                    textReader.Close();
            }

            // After a successful read this is the record from the last P1NewProvisional element;
            // after a failure it is null.
            return myPatent;
        }

        #endregion
    }
}

/*
 * Reads a provisional batch file into an in-memory XML tree and splits it, writing one output file
 * per p1newprovisional record through CreateP1PXMLFile. The walk goes from the root to
 * batchdetails and record elements in document order. Each record's child elements are copied as
 * text into a fresh P1ProvisionalObject, and repeated child groups are gathered in shared
 * ArrayList buffers, copied to arrays and cleared. The current batchDetails and the folder from
 * CreateNewValidationFolder apply to every record that follows them. A per-record cost is summed
 * for the single UpdateXMLBatchCostCount call at the end, and any exception ends the split, is
 * logged locally and to the web service, and has its message returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Diagnostics;
using TorteVik.CUBAApplicationWS;
using System.Net;
using System.Globalization;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region P1P
        /// <summary>
        /// Splits one provisional batch file into one validation file per p1newprovisional record,
        /// in the folder made for the batch. It then records the batch's total cost and record
        /// count. Returns an empty string on success, or the exception message if any step throws;
        /// errors are also logged locally and sent to the web service.
        /// </summary>
        private string SplitP1PBatch(string infile)
        {
            // The method reports its outcome only through this string. It stays empty unless the
            // catch block replaces it with an exception message, so an empty return means the file
            // was parsed, every record was handed to CreateP1PXMLFile and the cost update was
            // called.
            string result = "";
            // Holds the path returned by CreateNewValidationFolder for the latest batchdetails
            // element. Every record written afterwards goes into that folder until another
            // batchdetails element replaces it.
            string provValFolder = "";
            // Declared here rather than inside the record loop because the check before
            // UpdateXMLBatchCostCount reads it after the loops end. Each record replaces it with a
            // fresh object.
            P1ProvisionalObject p1Provisional = new P1ProvisionalObject();
            // The same BatchObject reference is passed to CreateP1PXMLFile for every record that
            // follows its batchdetails element. Its batchNumber and recordCount are also the
            // values sent to UpdateXMLBatchCostCount at the end.
            BatchObject batchDetails = new BatchObject();
            // The whole input is loaded into this document before any record is processed. A file
            // that is not well-formed XML therefore fails before a folder is created or any output
            // file is written.
            XmlDocument doc = new XmlDocument();
            // Declared outside the try so the finally block can reach it. It is assigned as the
            // first statement of the try.
            XmlTextReader reader = null;
            DrawingObject drawing = new DrawingObject();
            // Scratch object shared by the applicants, applicantssubstituted, assignees and
            // inventors loops. Each loop assigns a new instance before it starts and replaces it
            // after every entry is added.
            ApplicantObject applicant = new ApplicantObject();
            // Receives the single addressforservice block of a record. Unlike applicant, it is
            // stored directly on the record and never goes into a list.
            ApplicantObject applicantSubs = new ApplicantObject();
            // Scratch object for one priority entry. It is replaced after each entry is added to
            // priorityTempList.
            PriorityObject priority = new PriorityObject();
            // Scratch object for one attachment. It is used both for record-level attachments and
            // for attachments nested inside a transaction request, and each use renews it before
            // filling.
            RecordAttachmentsObject attachments = new RecordAttachmentsObject();
            // Replaced with a new object for each p2register element. It is attached to the
            // current record only once all of that element's children have been read.
            P2RegisterObject p2Register = new P2RegisterObject();
            // Replaced with a new object for each p4requesttoregistrar element. It is attached to
            // the record after its requests have been read.
            P4RequestToRegistrarObject p4ReqToRegistrar = new P4RequestToRegistrarObject();
            P8PublicationObject p8Publication = new P8PublicationObject();
            // Scratch object for one transaction inside a requests element. A new one is created
            // before the loop and after each entry is added.
            TransactionDetailsObject transactionDetails = new TransactionDetailsObject();
            // Scratch object for one classification entry under an ipc element. It is replaced
            // after each entry is added to ipcTempList2.
            IPCNumberObject ipc = new IPCNumberObject();
            // This is only the input's file name without extension. The batch file name passed to
            // the cost update is taken separately, with its extension.
            string fileName = Path.GetFileNameWithoutExtension(infile);

            BatchObject batchDetails2 = new BatchObject();
            // The arrays below receive the contents of the temp lists. A new array is allocated
            // for every group, so arrays already stored on a record keep their entries when the
            // list is cleared for the next group.
            IPCNumberObject[] ipcArray;
            ApplicantObject[] applArray;
            PriorityObject[] priorityArray;
            RecordAttachmentsObject[] recAttachArray;
            TransactionDetailsObject[] transListArray;

            // Buffer for one applicant-like group at a time: applicants, substituted applicants,
            // assignees or inventors. It is empty whenever a group starts, because every group
            // clears it right after copying.
            System.Collections.ArrayList applTempList = new System.Collections.ArrayList();
            // Buffer for the attachments of one recordattachements element, whether that element
            // sits directly in the record or inside a transaction. It is filled and cleared within
            // that one element.
            System.Collections.ArrayList attchTempList = new System.Collections.ArrayList();
            // Buffer for the entries of one priorities element. It is cleared after each copy.
            System.Collections.ArrayList priorityTempList = new System.Collections.ArrayList();
            System.Collections.ArrayList ipcTempList = new System.Collections.ArrayList();
            System.Collections.ArrayList transTempList = new System.Collections.ArrayList();

            // Buffer for the classification entries of one ipc element inside p2register.
            System.Collections.ArrayList ipcTempList2 = new System.Collections.ArrayList();
            // Buffer for the transactions of one requests element inside p4requesttoregistrar.
            System.Collections.ArrayList transTempList2 = new System.Collections.ArrayList();
            System.Collections.ArrayList applTempList2 = new System.Collections.ArrayList();
            System.Collections.ArrayList attchTempList2 = new System.Collections.ArrayList();


            // Everything from loading the file to the cost update runs in one try block. The first
            // error anywhere stops all remaining records.
            try
            {
                // The reader opens the file by its path. A missing or unreadable file throws here,
                // and the error goes through the same catch block as a parsing error.
                reader = new XmlTextReader(infile);
                // Whitespace between elements is dropped, so indentation does not show up as child
                // nodes. This matters because the collection loops add one entry per child node.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // Loading through the reader applies its WhitespaceHandling setting to the tree.
                // Malformed XML throws here, before any record is touched.
                doc.Load(reader);

                // batchDetails2 is not used by the parsing below.
                batchDetails2 = new BatchObject();
                // cnt is declared once for the whole file and is not reset when another
                // batchdetails element appears, so record indexes keep counting up across batches
                // in the same file. For example, two records, then a second batchdetails, then one
                // more record give indexes 0, 1 and 2.
                int cnt = 0;
                // Sum of the per-record costs over every record written from this file, across all
                // batchdetails elements. It is sent once, after the loops.
                double totCostCalc = 0;
                // Top-level nodes include the XML declaration and any comments. Only the root
                // named p1provisional_batch is processed, and other nodes are skipped.
                XmlNodeList nodeList = doc.ChildNodes;
                // A well-formed document has one root element, so at most one node here matches
                // p1provisional_batch. A file with a differently named root produces no output
                // files, yet still reaches the cost update with the fields of the initial
                // BatchObject and a total of 0.
                foreach (XmlNode nl in nodeList)
                {
                    // Element names are compared after lowercasing, so their case in the file does
                    // not matter. Text values are compared as written.
                    if (nl.Name.ToLower() == "p1provisional_batch")
                    {
                        // Only the direct children of the root are examined. batchdetails and
                        // p1newprovisional elements nested any deeper are not found.
                        XmlNodeList childNodeList = nl.ChildNodes;
                        // Children are visited in document order. This is what lets a batchdetails
                        // element govern the records that come after it.
                        foreach (XmlNode cl in childNodeList)
                        {
                            // Each batchdetails element replaces batchDetails with a new object.
                            // If there are several, the last one's values are used for the records
                            // that follow it.
                            if (cl.Name.ToLower() == "batchdetails")
                            {
                                // A fresh object means a later batchdetails element that omits a
                                // field leaves that field at its default instead of inheriting the
                                // earlier batch's value. Records already written keep the earlier
                                // object.
                                batchDetails = new BatchObject();
                                // Enumerating an XmlNode visits its child nodes, so each element
                                // directly inside batchdetails is matched against the cases below.
                                // Any name not listed is ignored without error.
                                foreach (XmlNode bl in cl)
                                {
                                    switch (bl.Name.ToLower())
                                    {
                                        // batchNumber is used three ways: in the folder name made
                                        // after this element, as an argument to CreateP1PXMLFile
                                        // for each record, and in the final cost update.
                                        case "batchnumber":
                                            // Values are stored as raw text. No validation or
                                            // conversion is done at this stage.
                                            batchDetails.batchNumber = bl.InnerText;
                                            break;
                                        // uniqueCode, userAccount, paymentMethod and creationDate
                                        // are only stored here. They reach CreateP1PXMLFile inside
                                        // batchDetails.
                                        case "uniquecode":
                                            batchDetails.uniqueCode = bl.InnerText;
                                            break;
                                        case "useraccount":
                                            batchDetails.userAccount = bl.InnerText;
                                            break;
                                        case "recordcount":
                                            // recordCount is kept as text and passed on unchanged
                                            // to the batch cost and count update.
                                            batchDetails.recordCount = bl.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The estimated batch cost is not read from the
                                            // element's text. It is always taken from
                                            // cm.GetBatchCostNodeValue for "P1P", so any value in
                                            // the file is ignored.
                                            batchDetails.estimatedBatchCost = cm.GetBatchCostNodeValue("P1P", "", 1).ToString();
                                            break;
                                        case "paymentmethod":
                                            batchDetails.paymentMethod = bl.InnerText;
                                            break;
                                        case "creationdate":
                                            batchDetails.creationDate = bl.InnerText;
                                            break;


                                    }
                                }
                                // The folder name depends on batchNumber, so batchdetails must
                                // come before any p1newprovisional in the file. A record met
                                // earlier would be written with provValFolder still set to "".
                                provValFolder = CreateNewValidationFolder("P1P" + batchDetails.batchNumber);
                            }
                            else if (cl.Name.ToLower() == "p1newprovisional")
                            {
                                // A new object is made for every record. Fields a record does not
                                // contain therefore stay at their defaults instead of carrying
                                // over from the previous record.
                                p1Provisional = new P1ProvisionalObject();
                                // The running fee total restarts at zero for each record, so fees
                                // from one record never add into the next.
                                double provRecordCount = 0.00;
                                // totalBatchCost is this record's cost. It stays 0.00 unless the
                                // record has a uniquereference element, and it is added to
                                // totCostCalc only after the record has been written.
                                double totalBatchCost = 0.00;
                                // Each direct child element of the record is matched by its
                                // lowercased name. Children with names not listed are skipped, so
                                // unknown elements in a record cause no error.
                                foreach (XmlNode child2 in cl)
                                {
                                    switch (child2.Name.ToLower())
                                    {
                                        // totalBatchCost is assigned, not added to. A record with
                                        // two uniquereference elements therefore still counts one
                                        // cost, and uniqueReference ends up with the text of the
                                        // later element.
                                        case "uniquereference":
                                            // This record's cost is set only when its
                                            // uniquereference element is present. A record without
                                            // one keeps totalBatchCost at 0 and adds nothing to
                                            // totCostCalc. The text is parsed with the invariant
                                            // culture, so it must use a dot as the decimal
                                            // separator.
                                            totalBatchCost = double.Parse(cm.GetBatchCostNodeValue("P1P", "", 1).ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                            p1Provisional.uniqueReference = child2.InnerText;
                                            break;
                                        case "title":
                                            // The title element is stored in the patentTitle
                                            // field.
                                            p1Provisional.patentTitle = child2.InnerText;
                                            break;
                                        case "applicants":
                                            // An object must exist before the loop, because the
                                            // first child of applicants fills whatever instance
                                            // applicant points to.
                                            applicant = new ApplicantObject();
                                            // The loop runs over all child nodes of applicants, so
                                            // each applicant's fields end up in the entry added on
                                            // that pass.
                                            foreach (XmlNode childApp in child2.ChildNodes)
                                            {
                                                switch (childApp.Name.ToLower())
                                                {
                                                    // The fields of one applicant element are written
                                                    // onto the current scratch object. If a field
                                                    // appears twice within it, the later text wins, and
                                                    // field names not listed are ignored.
                                                    case "applicant":
                                                        foreach (XmlNode childApp2 in childApp.ChildNodes)
                                                        {
                                                            switch (childApp2.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicant.name = childApp2.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicant.address = childApp2.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicant.countryCode = childApp2.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicant.zipCode = childApp2.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicant.town = childApp2.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicant.phone = childApp2.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicant.fax = childApp2.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicant.email = childApp2.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact text "true" or "1" counts as true.
                                                                    // The text is not lowercased, so "True" or "TRUE"
                                                                    // gives false.
                                                                    if (childApp2.InnerText == "true" || childApp2.InnerText == "1")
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
                                                // One entry is added for every child node of
                                                // applicants, whatever its name. The switch only
                                                // decides whether the entry's fields get filled, so
                                                // a child that is not an applicant still adds an
                                                // empty ApplicantObject.
                                                applTempList.Add(applicant);
                                                // A new object is created after each Add so the next
                                                // child fills a separate instance. Reusing one
                                                // instance would make every array element point to
                                                // the same object.
                                                applicant = new ApplicantObject();
                                            }
                                            // The array is sized from the list. An applicants
                                            // element with two applicant children gives an array
                                            // of length 2, and an applicants element with no
                                            // children gives a zero-length array rather than null.
                                            applArray = new ApplicantObject[applTempList.Count];
                                            // ArrayList.CopyTo copies the element references into
                                            // the new array. Clearing the list afterwards
                                            // therefore leaves the array's entries in place.
                                            applTempList.CopyTo(applArray);
                                            // The same list is reused for applicants, substituted
                                            // applicants, assignees and inventors. It must be
                                            // cleared after each copy, or the next group would
                                            // start with the previous group's entries.
                                            applTempList.Clear();
                                            // If a record has two applicants elements, the second
                                            // assignment replaces the first array. Only the later
                                            // group's applicants then remain on the record.
                                            p1Provisional.applicant = applArray;
                                            break;
                                        case "addressforservice":
                                            // A new object for each addressforservice element
                                            // keeps fields from an earlier one out of it. A record
                                            // with two such elements keeps only the later one.
                                            applicantSubs = new ApplicantObject();
                                            // The service address is a single object, not a list.
                                            // If the same child appears twice, the later value
                                            // overwrites the earlier.
                                            foreach (XmlNode childAppSub in child2.ChildNodes)
                                            {
                                                // The service address reads the same field names as
                                                // an applicant except displayowncountry. That name
                                                // is not among the cases, so it is ignored here.
                                                switch (childAppSub.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicantSubs.name = childAppSub.InnerText;
                                                        break;
                                                    case "address":
                                                        applicantSubs.address = childAppSub.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicantSubs.countryCode = childAppSub.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicantSubs.zipCode = childAppSub.InnerText;
                                                        break;
                                                    case "town":
                                                        applicantSubs.town = childAppSub.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicantSubs.phone = childAppSub.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicantSubs.fax = childAppSub.InnerText;
                                                        break;
                                                    case "email":
                                                        applicantSubs.email = childAppSub.InnerText;
                                                        break;
                                                }
                                            }
                                            p1Provisional.addressForService = applicantSubs;
                                            break;
                                        case "p2registerlodged":
                                            // The same rule applies here: only exact "true" or "1"
                                            // sets the flag. Any other text, including an empty
                                            // element, gives false.
                                            if (child2.InnerText == "true" || child2.InnerText == "1")
                                            {
                                                p1Provisional.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                p1Provisional.p2RegisterLodged = false;
                                            }
                                            break;
                                        // The p3, p4, p6 and p26 flags use the same exact-text
                                        // rule as p2registerlodged. A record without one of these
                                        // elements leaves that field at whatever default
                                        // P1ProvisionalObject gives it.
                                        case "p3declarationlodged":
                                            if (child2.InnerText == "true" || child2.InnerText == "1")
                                            {
                                                p1Provisional.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                p1Provisional.p3DeclarationLodged = false;
                                            }
                                            break;
                                        case "p4requesttoregistrarlodged":
                                            if (child2.InnerText == "true" || child2.InnerText == "1")
                                            {
                                                p1Provisional.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                p1Provisional.p4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "p6specificationlodged":
                                            if (child2.InnerText == "true" || child2.InnerText == "1")
                                            {
                                                p1Provisional.p6SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                p1Provisional.p6SpecificationLodged = false;
                                            }
                                            break;
                                        case "p26statementlodged":
                                            if (child2.InnerText == "true" || child2.InnerText == "1")
                                            {
                                                p1Provisional.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                p1Provisional.p26StatementLodged = false;
                                            }
                                            break;
                                        // Page counts are kept as text and not parsed here, so a
                                        // non-numeric value passes through this method without
                                        // error.
                                        case "specificationpages":
                                            p1Provisional.specificationPages = child2.InnerText;
                                            break;
                                        case "drawingpages":
                                            p1Provisional.drawingPages = child2.InnerText;
                                            break;
                                        // The element name must be spelled "recordattachements" as
                                        // written here. Another spelling falls through the switch
                                        // and leaves recAttachments unset.
                                        case "recordattachements":
                                            // A new object before the loop gives the first
                                            // attachment child a separate instance to fill.
                                            attachments = new RecordAttachmentsObject();
                                            foreach (XmlNode childAttch in child2.ChildNodes)
                                            {
                                                switch (childAttch.Name.ToLower())
                                                {
                                                    // Inside one recordattachment, each listed field
                                                    // takes the element's text. A repeated field keeps
                                                    // the later text, and other names are ignored.
                                                    case "recordattachment":
                                                        foreach (XmlNode childAttch2 in childAttch.ChildNodes)
                                                        {
                                                            switch (childAttch2.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    attachments.fileDescription = childAttch2.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    attachments.fileExtension = childAttch2.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    attachments.fileType = childAttch2.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    attachments.fileField = childAttch2.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, every child node of the
                                                // attachments element adds one entry, and only
                                                // recordattachment children get their fields filled.
                                                attchTempList.Add(attachments);
                                                attachments = new RecordAttachmentsObject();
                                            }
                                            // Sizing works as for applicants. Three
                                            // recordattachment children give an array of three,
                                            // and an empty element gives a zero-length array.
                                            recAttachArray = new RecordAttachmentsObject[attchTempList.Count];
                                            attchTempList.CopyTo(recAttachArray);
                                            // attchTempList is shared with the attachments nested
                                            // inside transaction requests. Clearing it keeps the
                                            // two sets apart.
                                            attchTempList.Clear();
                                            // A second recordattachements element in the same
                                            // record replaces this array, so only its attachments
                                            // are kept.
                                            p1Provisional.recAttachments = recAttachArray;
                                            break;
                                        case "p2register":
                                            // A fresh object per p2register element means a second
                                            // one in the same record replaces the first entirely,
                                            // including its classification and applicant arrays.
                                            p2Register = new P2RegisterObject();
                                            // Children of p2register are read in document order,
                                            // and later duplicates of simple fields overwrite
                                            // earlier ones.
                                            foreach (XmlNode childP2Reg in child2.ChildNodes)
                                            {
                                                // Children of p2register with names not listed are
                                                // ignored.
                                                switch (childP2Reg.Name.ToLower())
                                                {
                                                    case "provisionalapplicationnumber":
                                                        // The provisionalapplicationnumber element is stored
                                                        // in provApplicationNumber.
                                                        p2Register.provApplicationNumber = childP2Reg.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        p2Register.provisionalLodgingDate = childP2Reg.InnerText;
                                                        break;
                                                    case "ipc":
                                                        // Each ipc element starts with its own scratch
                                                        // object, so its first classification entry is not
                                                        // shared with any earlier ipc element.
                                                        ipc = new IPCNumberObject();
                                                        foreach (XmlNode childP2Ipc in childP2Reg.ChildNodes)
                                                        {
                                                            switch (childP2Ipc.Name.ToLower())
                                                            {
                                                                // Within one internationalclassificationnumber,
                                                                // section, class and subclass are copied as text.
                                                                // The class element is stored in ipcClass.
                                                                case "internationalclassificationnumber":
                                                                    foreach (XmlNode childP2Ipc2 in childP2Ipc.ChildNodes)
                                                                    {
                                                                        switch (childP2Ipc2.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                ipc.section = childP2Ipc2.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                ipc.ipcClass = childP2Ipc2.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                ipc.subClass = childP2Ipc2.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // One classification entry is added per child node
                                                            // of ipc. Only internationalclassificationnumber
                                                            // children get a section, class and subclass.
                                                            ipcTempList2.Add(ipc);
                                                            ipc = new IPCNumberObject();
                                                        }
                                                        // For example, an ipc element with two
                                                        // internationalclassificationnumber children yields
                                                        // an array of length 2. A second ipc element in the
                                                        // same p2register replaces this array on the
                                                        // register.
                                                        ipcArray = new IPCNumberObject[ipcTempList2.Count];
                                                        ipcTempList2.CopyTo(ipcArray);
                                                        // ipcTempList2 is emptied after each copy so that a
                                                        // second ipc element in the same record starts
                                                        // fresh.
                                                        ipcTempList2.Clear();
                                                        // The array goes on the register, not directly on
                                                        // the record. It reaches the record only when the
                                                        // whole p2register element has been read.
                                                        p2Register.internationalClassificationNumber = ipcArray;
                                                        break;
                                                    // Substituted applicants are read with the same
                                                    // field names as applicants, except
                                                    // displayowncountry, and are stored in
                                                    // applicantSubstituted.
                                                    case "applicantssubstituted":
                                                        applicant = new ApplicantObject();
                                                        foreach (XmlNode childP2Appsub in childP2Reg.ChildNodes)
                                                        {
                                                            switch (childP2Appsub.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode childP2Appsub2 in childP2Appsub.ChildNodes)
                                                                    {
                                                                        switch (childP2Appsub2.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = childP2Appsub2.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = childP2Appsub2.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = childP2Appsub2.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = childP2Appsub2.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicant.town = childP2Appsub2.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicant.phone = childP2Appsub2.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicant.fax = childP2Appsub2.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicant.email = childP2Appsub2.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Substituted applicants use the shared applicant
                                                            // list. It is empty here because every earlier use
                                                            // clears it after copying.
                                                            applTempList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        applArray = new ApplicantObject[applTempList.Count];
                                                        applTempList.CopyTo(applArray);
                                                        applTempList.Clear();
                                                        p2Register.applicantSubstituted = applArray;
                                                        break;
                                                    case "assignees":
                                                        applicant = new ApplicantObject();
                                                        foreach (XmlNode childP2Ass in childP2Reg.ChildNodes)
                                                        {
                                                            switch (childP2Ass.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode childP2Ass2 in childP2Ass.ChildNodes)
                                                                    {
                                                                        switch (childP2Ass2.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = childP2Ass2.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = childP2Ass2.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = childP2Ass2.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = childP2Ass2.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicant.town = childP2Ass2.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicant.phone = childP2Ass2.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicant.fax = childP2Ass2.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicant.email = childP2Ass2.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Assignees are stored as ApplicantObject and built
                                                            // with the same field mapping as applicants. Only
                                                            // the "displayowncountry" flag is not read.
                                                            applTempList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        applArray = new ApplicantObject[applTempList.Count];
                                                        applTempList.CopyTo(applArray);
                                                        applTempList.Clear();
                                                        // For example, two assignee children followed by an
                                                        // inventors element with one inventor give an
                                                        // assignees array of 2 and an inventors array of 1.
                                                        // This holds because the shared list is emptied in
                                                        // between.
                                                        p2Register.assignees = applArray;
                                                        break;
                                                    case "inventors":
                                                        applicant = new ApplicantObject();
                                                        foreach (XmlNode childP2Inv in childP2Reg.ChildNodes)
                                                        {
                                                            switch (childP2Inv.Name.ToLower())
                                                            {
                                                                case "inventor":
                                                                    foreach (XmlNode childP2Inv2 in childP2Inv.ChildNodes)
                                                                    {
                                                                        switch (childP2Inv2.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicant.name = childP2Inv2.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicant.address = childP2Inv2.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicant.countryCode = childP2Inv2.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicant.zipCode = childP2Inv2.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicant.town = childP2Inv2.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicant.phone = childP2Inv2.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicant.fax = childP2Inv2.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicant.email = childP2Inv2.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Inventors follow the same one-entry-per-child-node
                                                            // rule as the other applicant lists.
                                                            applTempList.Add(applicant);
                                                            applicant = new ApplicantObject();
                                                        }
                                                        applArray = new ApplicantObject[applTempList.Count];
                                                        applTempList.CopyTo(applArray);
                                                        applTempList.Clear();
                                                        p2Register.inventors = applArray;
                                                        break;
                                                    case "priorities":
                                                        // A new priority object before the loop gives the
                                                        // first priority child its own instance.
                                                        priority = new PriorityObject();
                                                        foreach (XmlNode childP2Pri in childP2Reg.ChildNodes)
                                                        {
                                                            switch (childP2Pri.Name.ToLower())
                                                            {
                                                                case "priority":
                                                                    foreach (XmlNode childP2Pri2 in childP2Pri.ChildNodes)
                                                                    {
                                                                        switch (childP2Pri2.Name.ToLower())
                                                                        {
                                                                            // Priority number, country, date, type and
                                                                            // restrictions are all kept as text. The date is not
                                                                            // parsed here, so any format passes through.
                                                                            case "priorityno":
                                                                                priority.priorityNo = childP2Pri2.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                priority.priorityCountry = childP2Pri2.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                priority.priorityDate = childP2Pri2.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                priority.priorityType = childP2Pri2.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                priority.restrictions = childP2Pri2.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // One priority entry is added per child node of
                                                            // priorities. Only priority children have their
                                                            // fields filled.
                                                            priorityTempList.Add(priority);
                                                            priority = new PriorityObject();
                                                        }
                                                        // An empty priorities element gives a zero-length
                                                        // array. Two priority children give two entries, in
                                                        // document order.
                                                        priorityArray = new PriorityObject[priorityTempList.Count];
                                                        priorityTempList.CopyTo(priorityArray);
                                                        // The priority list is emptied so that each
                                                        // priorities element produces its own array.
                                                        priorityTempList.Clear();
                                                        p2Register.priority = priorityArray;
                                                        break;
                                                    case "additiontopatentno":
                                                        // These three fields are single text values.
                                                        // Repeating one of these elements keeps only the
                                                        // last.
                                                        p2Register.additionToPatentNo = childP2Reg.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        p2Register.freshApplicationBasedOn = childP2Reg.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        p2Register.dateOfAnyChange = childP2Reg.InnerText;
                                                        break;
                                                }
                                            }
                                            // The register object is attached after all its
                                            // children are read. A record without p2register keeps
                                            // the default from P1ProvisionalObject.
                                            p1Provisional.p2Register = p2Register;
                                            break;
                                        case "p4requesttoregistrar":
                                            // A new object is made per p4requesttoregistrar
                                            // element. A second such element in the same record
                                            // replaces the first on the record.
                                            p4ReqToRegistrar = new P4RequestToRegistrarObject();
                                            foreach (XmlNode childP4ReqtoReg in child2.ChildNodes)
                                            {
                                                // Only requests children are read. Any other element
                                                // inside p4requesttoregistrar is ignored, so the
                                                // object can reach the record with no transactions.
                                                switch (childP4ReqtoReg.Name.ToLower())
                                                {
                                                    // Each requests element rebuilds the transaction
                                                    // array and assigns it to p4ReqToRegistrar. When
                                                    // there are two requests elements, only the later
                                                    // one's transactions are kept.
                                                    case "requests":
                                                        // One TransactionDetailsObject is filled per child
                                                        // of requests. Nested attachments go into that
                                                        // transaction's own array.
                                                        transactionDetails = new TransactionDetailsObject();
                                                        foreach (XmlNode childP4ReqtoReg2 in childP4ReqtoReg.ChildNodes)
                                                        {
                                                            switch (childP4ReqtoReg2.Name.ToLower())
                                                            {
                                                                // Within details_of_transaction, each listed element
                                                                // sets one field of the current transaction. Names
                                                                // not listed are ignored, and a repeated field keeps
                                                                // the later text.
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode childP4ReqtoReg3 in childP4ReqtoReg2.ChildNodes)
                                                                    {
                                                                        switch (childP4ReqtoReg3.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                transactionDetails.section = childP4ReqtoReg3.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transactionDetails.regulation = childP4ReqtoReg3.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transactionDetails.transactionCode = childP4ReqtoReg3.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                transactionDetails.transDescription = childP4ReqtoReg3.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // useowndescription follows the same exact-text rule
                                                                                // as the record flags. Only "true" or "1" sets it,
                                                                                // so "True" or an empty element gives false.
                                                                                if (childP4ReqtoReg3.InnerText == "true" || childP4ReqtoReg3.InnerText == "1")
                                                                                {
                                                                                    transactionDetails.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transactionDetails.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                transactionDetails.descriptionForDisplay = childP4ReqtoReg3.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // The effective date is stored as text without
                                                                                // parsing, so its format is not checked here.
                                                                                transactionDetails.effectiveDate = childP4ReqtoReg3.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The raw text is stored first, even when it is
                                                                                // blank, so the transaction keeps the fee exactly as
                                                                                // written and only the running total uses the
                                                                                // trimmed, parsed number. For example, fees "100"
                                                                                // and " 25.5 " in one record bring provRecordCount
                                                                                // to 125.5.
                                                                                transactionDetails.estimatedFee = childP4ReqtoReg3.InnerText;
                                                                                // Trim is applied both to the check and to the
                                                                                // parse, so surrounding spaces in the fee do not
                                                                                // cause a parse failure.
                                                                                if (transactionDetails.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // Fees are parsed with the invariant culture, so
                                                                                    // "12.50" parses and "12,50" throws. That exception
                                                                                    // goes to the catch below and stops the rest of the
                                                                                    // batch. Blank or whitespace-only fees are skipped.
                                                                                    provRecordCount = provRecordCount + double.Parse(transactionDetails.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            case "recordattachements":
                                                                                // A new object here gives the transaction's first
                                                                                // attachment its own instance. attachments is shared
                                                                                // with the record-level loop, but it is always
                                                                                // renewed before use.
                                                                                attachments = new RecordAttachmentsObject();
                                                                                foreach (XmlNode childP4ReqtoReg4 in childP4ReqtoReg3.ChildNodes)
                                                                                {
                                                                                    switch (childP4ReqtoReg4.Name.ToLower())
                                                                                    {
                                                                                        // Nested attachments use the same four fields as
                                                                                        // record-level attachments: filedescription,
                                                                                        // fileextension, filetype and filefield.
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode childP4ReqtoReg5 in childP4ReqtoReg4.ChildNodes)
                                                                                            {
                                                                                                switch (childP4ReqtoReg5.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        attachments.fileDescription = childP4ReqtoReg5.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        attachments.fileExtension = childP4ReqtoReg5.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        attachments.fileType = childP4ReqtoReg5.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        attachments.fileField = childP4ReqtoReg5.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    attchTempList.Add(attachments);
                                                                                    attachments = new RecordAttachmentsObject();
                                                                                }
                                                                                // The nested attachments are copied into the
                                                                                // transaction before the shared list is cleared.
                                                                                // Otherwise they could mix with record-level
                                                                                // attachments.
                                                                                recAttachArray = new RecordAttachmentsObject[attchTempList.Count];
                                                                                attchTempList.CopyTo(recAttachArray);
                                                                                attchTempList.Clear();
                                                                                // A second recordattachements element inside the
                                                                                // same details_of_transaction replaces this array on
                                                                                // the transaction.
                                                                                transactionDetails.recAttachments = recAttachArray;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Each child of requests adds one transaction,
                                                            // whatever its name. Only details_of_transaction
                                                            // children get fields.
                                                            transTempList2.Add(transactionDetails);
                                                            transactionDetails = new TransactionDetailsObject();
                                                        }
                                                        // Two details_of_transaction children give an array
                                                        // of two transactions. Each carries its own
                                                        // attachment array if it had one.
                                                        transListArray = new TransactionDetailsObject[transTempList2.Count];
                                                        transTempList2.CopyTo(transListArray);
                                                        // transTempList2 is cleared so that each requests
                                                        // element yields only its own transactions.
                                                        transTempList2.Clear();
                                                        p4ReqToRegistrar.transactionDetails = transListArray;
                                                        break;
                                                }
                                            }
                                            // The request object is attached even when requests is
                                            // empty. In that case it holds no transactionDetails
                                            // array.
                                            p1Provisional.p4RequestToRegistrar = p4ReqToRegistrar;
                                            break;
                                    }
                                }
                                // serialize to XML file
                                if (batchDetails != null && p1Provisional != null)
                                {
                                    // cnt is passed before it is incremented, so the first record
                                    // gets index 0, the second 1, and so on.
                                    CreateP1PXMLFile(provValFolder, batchDetails.batchNumber, p1Provisional, batchDetails, cnt);
                                    // cnt grows only for records that reach CreateP1PXMLFile
                                    // without an exception. After a full run it therefore equals
                                    // the number of p1newprovisional elements directly under the
                                    // root.
                                    cnt++;
                                    // Each record adds its own cost as it is written. The sum is
                                    // the batch total reported after the loop.
                                    totCostCalc = totCostCalc + totalBatchCost;
                                }
                            }
                        }
                    }

                }
                // Reached only when the whole file has been read without an exception. A failure
                // in any record skips this update.
                if (batchDetails != null && p1Provisional != null)
                {
                    // This runs once, after every record has been written. The count sent is the
                    // file's own recordcount, not the number of records actually written (cnt).
                    // For example, three written records each costing 150 give totCostCalc 450,
                    // sent as "450". The ToString call uses the invariant culture.
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), batchDetails.batchNumber, totCostCalc.ToString(CultureInfo.InvariantCulture), batchDetails.recordCount);
                }
            }
            catch (Exception ex)
            {
                // The local log entry is written first, so the error is kept even if the web
                // service call below fails.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Callers treat a non-empty result as failure. The text is the exception message
                // only.
                result = ex.Message;

                // The service report sits in its own try with an empty catch. A failure to reach
                // the service therefore neither replaces result nor escapes the method, and the
                // caller still gets the original exception message.
                try
                {
                    // A new client is created just for this report. The account, password and
                    // service key it sends come from GlobalVariables.
                    ApplicationServicesSoapClient przMatWS = new ApplicationServicesSoapClient();
                    // TLS 1.2 is forced before the service call. ServicePointManager settings
                    // apply to the whole process, so this also affects later connections.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The service report includes the exception type and stack trace, which the
                    // local log entry does not.
                    przMatWS.AddErrorLog(
                        GlobalVariables.userAccount,
                        GlobalVariables.userAccountPWD,
                        "",
                        "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace,
                        "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion),
                        GetCurrentMethod(),
                        GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // Closing in finally releases the file handle whether parsing succeeded or failed.
                // A later retry or move of the input file depends on this.
                reader.Close();
            }


            // Returns the empty string set at the start when every step completed, or the first
            // exception's message otherwise. Records written before a failure stay on disk,
            // because nothing in this method removes them.
            return result;
        }
        #endregion
    }
}

/*
 * Reads one batch XML file into memory and turns each p1newcomplete element under a
 * p1complete_batch root into a P1CompleteObject, returned in file order. Every level of the XML
 * gets its own nested loop and switch on the lowercased element name. Values are copied into
 * reusable scratch objects, and each list-like section is gathered in an untyped scratch ArrayList
 * before being copied into a typed array. While the requests are read, their estimated fees are
 * summed into a running batch cost held on a local BatchObject. Any exception ends the parse. It
 * is logged to a file and reported to a web service, and the reader is closed in the finally block
 * on every path.
 */
using TorteVik.CUBAApplicationWS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data;

namespace TorteVik.Classes
{
    internal partial class Patents
    {
        /// <summary>
        /// Parses one batch XML file into an array of complete application records. Returns null
        /// when the root is not p1complete_batch or when an exception is thrown. In both cases the
        /// error is logged and nothing propagates to the caller. Element names are matched without
        /// regard to case, and unknown elements are skipped without notice.
        /// </summary>
        public P1CompleteObject[] PT1ReadObjectArray(string xmlFile)
        {
            // This view and its four columns are built here but nothing below reads or fills them.
            DataView dashTable = new DataView(new DataTable("XmlData"));
            dashTable.Table.Columns.Add("UniqueNo");
            dashTable.Table.Columns.Add("Title");
            dashTable.Table.Columns.Add("Class");
            dashTable.Table.Columns.Add("Status");

            // Declaring these scratch objects up front means each one can be reused across loop
            // passes. Each is replaced by a fresh instance before use, so one record never carries
            // values into the next.
            P1CompleteObject tmpITItem = new P1CompleteObject();
            // Holds the batchdetails values and the running estimated cost for the whole file. It
            // is local to this method, so only the per-application records reach the caller.
            BatchObject tmpBatchItem = new BatchObject();

            // The document is loaded in full before any node is examined. A file that is not
            // well-formed XML therefore fails at Load, before any record is built.
            XmlDocument xmlDoc = new XmlDocument();
            // Declared outside the try and set to null so that the finally block can tell whether
            // a reader was ever created before it calls Close.
            XmlTextReader xmlReader = null;

            // Collects finished records for the whole file across all p1newcomplete elements. It
            // is copied into the typed result array only after the root element has been read to
            // the end.
            ArrayList itemArray = new ArrayList();
            // Stays null unless the p1complete_batch branch runs to completion. The return
            // statement depends on this to signal failure or a wrong root.
            P1CompleteObject[] itemArrayPT1 = null;

            // Shared by the drawing and abstractimage sections. Each section assigns a new
            // DrawingObject before filling it, so the drawing and the abstract image on one
            // publication are always separate objects.
            DrawingObject tmpImageItem = new DrawingObject();
            // Used for every applicant-style list entry: applicants, substituted applicants,
            // assignees and inventors. It is replaced after each Add, so entries never share an
            // instance.
            ApplicantObject tmpApplicant = new ApplicantObject();
            // Kept apart from tmpApplicant because address for service is stored as a single
            // object on the record rather than as a list entry.
            ApplicantObject tmpApplicant2 = new ApplicantObject();
            // Filled once for each child of a requests element. It collects section, regulation,
            // code, description, date, fee and attachments before being added to _tempArray3.
            TransactionDetailsObject tmpTransaction = new TransactionDetailsObject();
            // Filled once for each child of a priorities element. All of its values are copied as
            // raw InnerText strings.
            PriorityObject tmpPriorityItem = new PriorityObject();
            // Shared by all three attachment sections: request-level, publication-level and
            // application-level. It is renewed after every candidate, whether or not that
            // candidate passed the filter.
            RecordAttachmentsObject tmpRecAttach = new RecordAttachmentsObject();

            // These three section objects are recreated at the start of their own case. A record
            // therefore never inherits a register, request or publication from the record before
            // it.
            P2RegisterObject tmpP2Reg = new P2RegisterObject();
            P4RequestToRegistrarObject tmpP4Req = new P4RequestToRegistrarObject();
            P8PublicationObject tmpP8Pub = new P8PublicationObject();

            // Built once per child of an ipc element. It carries the section, class and subclass
            // strings of one classification entry.
            IPCNumberObject tmpIPCItem = new IPCNumberObject();

            // The value comes from the file name with its extension stripped. For example,
            // "B123.xml" gives "B123". It is not used later in this method.
            string uniqueCode = Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject tmpCode = new BatchObject();

            // Everything from opening the file to building the result array sits inside this try.
            // Any failure, including a missing file, bad XML, a bad fee number or a bad image,
            // ends in the catch with a null result.
            try
            {
                // The reader is created from the path alone. It is handed to XmlDocument.Load and
                // is not used again, apart from being closed in finally.
                xmlReader = new XmlTextReader(xmlFile);
                // With WhitespaceHandling.None, formatting whitespace is not loaded as nodes. This
                // keeps the ChildNodes loops below from visiting text nodes between elements.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // Load reads the whole file through the reader and builds the node tree. Malformed
                // XML raises an XmlException here, which the catch below turns into a logged error
                // and a null return.
                xmlDoc.Load(xmlReader);

                // If there is no batchdetails element, this default batch item keeps
                // estimatedBatchCost null. The p4 fee sum would then throw from double.Parse.
                tmpBatchItem = new BatchObject();
                // These are the document's top-level nodes: the XML declaration, any top-level
                // comments and the single root element. Only the root is matched below.
                XmlNodeList batchListNodes = xmlDoc.ChildNodes;

                // These scratch lists are shared by every nested section. Each use copies the list
                // into a typed array and clears it straight away, so a list must be empty before
                // the next section starts filling it.
                ArrayList _tempArray = new ArrayList();
                // Shared by the top-level applicants list and by the substituted applicants,
                // assignees and inventors in p2register.
                ArrayList _tempArray2 = new ArrayList();
                // Collects transactions for one requests element. It is cleared after each
                // copy-out, so the transactions of two applications never mix.
                ArrayList _tempArray3 = new ArrayList();
                ArrayList _tempArray4 = new ArrayList();
                // Collects attachments for whichever attachment section is being read. Sections at
                // three nesting levels use it, and no two of them can be open at once.
                ArrayList _tempArray5 = new ArrayList();
                // Collects priority entries for one priorities element inside p2register.
                ArrayList _tempArray6 = new ArrayList();
                // Collects classification entries for one ipc element inside p2register.
                ArrayList _tempArray7 = new ArrayList();

                // A well-formed document has exactly one root element, so the p1complete_batch
                // branch runs at most once. Declaration and comment nodes fall through without
                // effect.
                foreach (XmlNode bnd in batchListNodes)
                {
                    // The comparison lowercases the node name first, so P1Complete_Batch or
                    // P1COMPLETE_BATCH is also accepted.
                    if (bnd.Name.ToLower() == "p1complete_batch")
                    {
                        XmlNodeList childbndNodes = bnd.ChildNodes;

                        // Only batchdetails and p1newcomplete children of the root are acted on.
                        // Any other child element is ignored, along with its contents.
                        foreach (XmlNode childbnd in childbndNodes)
                        {
                            // A second batchdetails element replaces the first and resets the
                            // running cost to "0". Fees already summed from applications placed
                            // between the two are then dropped from the total.
                            if (childbnd.Name.ToLower() == "batchdetails")
                            {
                                tmpBatchItem = new BatchObject();
                                // The batch cost starts at "0" so that each application's p4 fee
                                // total can be added to it. Applications are counted this way only
                                // if they appear after batchdetails in the file.
                                tmpBatchItem.estimatedBatchCost = "0";

                                // Enumerating an XmlNode walks its direct child nodes. Only the
                                // names listed in the switch below are read.
                                foreach (XmlNode subnd in childbnd)
                                {
                                    // Each recognised element copies its InnerText verbatim. A
                                    // repeated element overwrites the earlier value, so the last
                                    // occurrence in the file wins.
                                    switch (subnd.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            tmpBatchItem.batchNumber = subnd.InnerText;
                                            break;
                                        case "uniquecode":
                                            tmpBatchItem.uniqueCode = subnd.InnerText;
                                            break;
                                        case "useraccount":
                                            tmpBatchItem.userAccount = subnd.InnerText;
                                            break;
                                        // The record count is kept as the raw string and is never
                                        // compared with the number of p1newcomplete elements
                                        // actually read.
                                        case "recordcount":
                                            tmpBatchItem.recordCount = subnd.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only cost is stored as "0", so
                                            // the double.Parse in the p4 branch does not fail on
                                            // an empty string.
                                            if (subnd.InnerText.Trim() != "")
                                            {
                                                // The file's cost becomes the starting point of the
                                                // running total. For example, "100.5" followed by
                                                // one application with fees of 10 and 20 ends as
                                                // "130.5".
                                                tmpBatchItem.estimatedBatchCost = subnd.InnerText;
                                            }
                                            else
                                            {
                                                tmpBatchItem.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            tmpBatchItem.paymentMethod = subnd.InnerText;
                                            break;
                                        // Stored as the raw string, with no date parsing or format
                                        // check.
                                        case "creationdate":
                                            tmpBatchItem.creationDate = subnd.InnerText;
                                            break;
                                    }
                                }
                            }
                            else if (childbnd.Name.ToLower() == "p1newcomplete")
                            {
                                // Each p1newcomplete element becomes one record. Every child
                                // section is optional, and a section that is missing leaves its
                                // field at the object's default.
                                tmpITItem = new P1CompleteObject();

                                // tmpEstimated2 totals the estimated fees of this application's
                                // requests and is reset for each application. tmpEstimated holds
                                // the running batch total after that sum is added.
                                double tmpEstimated = 0, tmpEstimated2 = 0;

                                // Sections are processed in document order. A section that appears
                                // twice overwrites the value the first one set on the record.
                                foreach (XmlNode child in childbnd)
                                {
                                    switch (child.Name.ToLower())
                                    {
                                        // Taken as InnerText, which joins the text of any nested
                                        // elements as well as the element's own text.
                                        case "uniquereference":
                                            tmpITItem.uniqueReference = child.InnerText;
                                            break;
                                        case "title":
                                            tmpITItem.patentTitle = child.InnerText;
                                            break;
                                        case "p2registerlodged":
                                            // The lodged flags accept only the exact strings
                                            // "true" or "1". "True" or "yes" become false. The
                                            // useowndescription flag further down is the only one
                                            // that lowercases the text first.
                                            if (child.InnerText == "true" || child.InnerText == "1")
                                            {
                                                tmpITItem.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                tmpITItem.p2RegisterLodged = false;
                                            }
                                            break;
                                        // This flag, like the other lodged flags, is set only when
                                        // its element is present. An absent element leaves the
                                        // field as P1CompleteObject initialises it.
                                        case "p3declarationlodged":
                                            if (child.InnerText == "true" || child.InnerText == "1")
                                            {
                                                tmpITItem.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                tmpITItem.p3DeclarationLodged = false;
                                            }
                                            break;
                                        case "p4requesttoregistrarlodged":
                                            if (child.InnerText == "true" || child.InnerText == "1")
                                            {
                                                tmpITItem.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                tmpITItem.p4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "p7specificationlodged":
                                            if (child.InnerText == "true" || child.InnerText == "1")
                                            {
                                                tmpITItem.p7SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                tmpITItem.p7SpecificationLodged = false;
                                            }
                                            break;
                                        case "p8publicationlodged":
                                            if (child.InnerText == "true" || child.InnerText == "1")
                                            {
                                                tmpITItem.p8PublicationLodged = true;
                                            }
                                            else
                                            {
                                                tmpITItem.p8PublicationLodged = false;
                                            }
                                            break;
                                        case "p26statementlodged":
                                            if (child.InnerText == "true" || child.InnerText == "1")
                                            {
                                                tmpITItem.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                tmpITItem.p26StatementLodged = false;
                                            }
                                            break;
                                        // Page counts are kept as strings and are not parsed. A
                                        // non-numeric value therefore passes through without
                                        // error.
                                        case "specificationpages":
                                            tmpITItem.specificationPages = child.InnerText;
                                            break;
                                        case "drawingpages":
                                            tmpITItem.drawingPages = child.InnerText;
                                            break;
                                        case "applicants":
                                            // Every direct child of applicants produces one entry,
                                            // even when it is not an applicant element. Such a
                                            // child adds an empty ApplicantObject. Comments and
                                            // other node types are also children here.
                                            tmpApplicant = new ApplicantObject();
                                            // Every child node is visited, including comment
                                            // nodes, because whitespace was dropped at load but
                                            // comments were not.
                                            foreach (XmlNode childApplicant in child.ChildNodes)
                                            {
                                                switch (childApplicant.Name.ToLower())
                                                {
                                                    // Only an applicant child has its fields read. A
                                                    // child with any other name still reaches the Add
                                                    // below, carrying no values.
                                                    case "applicant":
                                                        // Inside one applicant element, a repeated field
                                                        // such as two name elements leaves the later value
                                                        // in place.
                                                        foreach (XmlNode grandChildApplicant in childApplicant.ChildNodes)

                                                        {
                                                            switch (grandChildApplicant.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    tmpApplicant.name = grandChildApplicant.InnerText;
                                                                    break;
                                                                case "address":
                                                                    tmpApplicant.address = grandChildApplicant.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    tmpApplicant.countryCode = grandChildApplicant.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    tmpApplicant.zipCode = grandChildApplicant.InnerText;
                                                                    break;
                                                                case "town":
                                                                    tmpApplicant.town = grandChildApplicant.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    tmpApplicant.phone = grandChildApplicant.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    tmpApplicant.fax = grandChildApplicant.InnerText;
                                                                    break;
                                                                case "email":
                                                                    tmpApplicant.email = grandChildApplicant.InnerText;
                                                                    break;
                                                                // Only the top-level applicants read
                                                                // displayowncountry. The substituted-applicant,
                                                                // assignee and inventor lists have no such case, so
                                                                // the flag stays at its default there.
                                                                case "displayowncountry":
                                                                    if (grandChildApplicant.InnerText == "true" || grandChildApplicant.InnerText == "1")
                                                                    {
                                                                        tmpApplicant.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        tmpApplicant.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // The entry is added after the switch, so it is
                                                // added whatever the child's name was.
                                                _tempArray.Add(tmpApplicant);
                                                // A fresh object is needed after each Add. Otherwise
                                                // every array slot would point at the same instance.
                                                tmpApplicant = new ApplicantObject();
                                            }
                                            // When applicants has no children, the result is a
                                            // zero-length array, not null.
                                            ApplicantObject[] newTmpApplicant = new ApplicantObject[_tempArray.Count];
                                            // CopyTo copies references, so the array holds the
                                            // very objects added above. That is why each new entry
                                            // needed its own fresh object.
                                            _tempArray.CopyTo(newTmpApplicant);
                                            // The list must be empty before applicantssubstituted,
                                            // assignees or inventors in a later p2register start
                                            // adding to it.
                                            _tempArray.Clear();

                                            // If applicants appears twice in one application, this
                                            // assignment replaces the first array with the second.
                                            tmpITItem.applicant = newTmpApplicant;
                                            break;
                                        case "addressforservice":
                                            // Address for service is a single object rather than a
                                            // list. Its fields are read straight from the direct
                                            // children, with no wrapper element.
                                            tmpApplicant2 = new ApplicantObject();
                                            // Fields are matched directly under addressforservice.
                                            // An applicant wrapper element here would be ignored
                                            // entirely.
                                            foreach (XmlNode childAddService in child.ChildNodes)
                                            {
                                                switch (childAddService.Name.ToLower())
                                                {
                                                    case "name":
                                                        tmpApplicant2.name = childAddService.InnerText;
                                                        break;
                                                    case "address":
                                                        tmpApplicant2.address = childAddService.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        tmpApplicant2.countryCode = childAddService.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        tmpApplicant2.zipCode = childAddService.InnerText;
                                                        break;
                                                    case "town":
                                                        tmpApplicant2.town = childAddService.InnerText;
                                                        break;
                                                    case "phone":
                                                        tmpApplicant2.phone = childAddService.InnerText;
                                                        break;
                                                    case "fax":
                                                        tmpApplicant2.fax = childAddService.InnerText;
                                                        break;
                                                    case "email":
                                                        tmpApplicant2.email = childAddService.InnerText;
                                                        break;
                                                }
                                            }
                                            // The address for service is stored whether or not any
                                            // field was found, so an empty element still gives a
                                            // non-null object.
                                            tmpITItem.addressForService = tmpApplicant2;
                                            break;
                                        case "p2register":
                                            // A fresh register object for every p2register element
                                            // keeps registers from different applications apart.
                                            tmpP2Reg = new P2RegisterObject();
                                            foreach (XmlNode child2 in child.ChildNodes)
                                            {
                                                switch (child2.Name.ToLower())
                                                {
                                                    // The provisional number and the lodging date are
                                                    // kept as the raw strings from the file.
                                                    case "provisionalapplicationnumber":
                                                        tmpP2Reg.provApplicationNumber = child2.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        tmpP2Reg.provisionalLodgingDate = child2.InnerText;
                                                        break;
                                                    case "ipc":
                                                        // Each child of ipc adds one IPCNumberObject. A
                                                        // child that is not
                                                        // internationalclassificationnumber adds an empty
                                                        // entry.
                                                        tmpIPCItem = new IPCNumberObject();
                                                        // One entry is produced per child node of ipc, in
                                                        // file order.
                                                        foreach (XmlNode ipc in child2.ChildNodes)
                                                        {
                                                            switch (ipc.Name.ToLower())
                                                            {
                                                                case "internationalclassificationnumber":
                                                                    // Section, class and subclass are read from the
                                                                    // nested elements. Missing parts keep the object's
                                                                    // defaults.
                                                                    foreach (XmlNode ipcNum in ipc.ChildNodes)
                                                                    {
                                                                        switch (ipcNum.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                tmpIPCItem.section = ipcNum.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                tmpIPCItem.ipcClass = ipcNum.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                tmpIPCItem.subClass = ipcNum.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Adding after the switch means every child of ipc
                                                            // yields an entry, matched or not.
                                                            _tempArray7.Add(tmpIPCItem);
                                                            tmpIPCItem = new IPCNumberObject();
                                                        }
                                                        IPCNumberObject[] newTmpIPCs = new IPCNumberObject[_tempArray7.Count];
                                                        _tempArray7.CopyTo(newTmpIPCs);
                                                        // Cleared so the next ipc element, in this
                                                        // application or a later one, starts from an empty
                                                        // list.
                                                        _tempArray7.Clear();

                                                        // An ipc element with no children gives a
                                                        // zero-length array here, not null.
                                                        tmpP2Reg.internationalClassificationNumber = newTmpIPCs;
                                                        break;
                                                    case "applicantssubstituted":
                                                        // The same one-entry-per-child rule used for
                                                        // applicants applies to substituted applicants,
                                                        // assignees and inventors. All three share
                                                        // _tempArray with the top-level applicants list,
                                                        // which is safe only because each section clears the
                                                        // list before moving on.
                                                        tmpApplicant = new ApplicantObject();
                                                        // Children are expected to be applicant elements.
                                                        // Their fields are the same as the top-level
                                                        // applicants, without displayowncountry.
                                                        foreach (XmlNode child3 in child2.ChildNodes)
                                                        {
                                                            switch (child3.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode tmpsubnd in child3.ChildNodes)
                                                                    {
                                                                        switch (tmpsubnd.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                tmpApplicant.name = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                tmpApplicant.address = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                tmpApplicant.countryCode = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                tmpApplicant.zipCode = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                tmpApplicant.town = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                tmpApplicant.phone = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                tmpApplicant.fax = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                tmpApplicant.email = tmpsubnd.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // The entry is added for every child node, as in the
                                                            // other applicant lists.
                                                            _tempArray.Add(tmpApplicant);
                                                            tmpApplicant = new ApplicantObject();
                                                        }
                                                        newTmpApplicant = new ApplicantObject[_tempArray.Count];
                                                        _tempArray.CopyTo(newTmpApplicant);
                                                        _tempArray.Clear();

                                                        // Substituted applicants use the same
                                                        // ApplicantObject type as the main applicants, so
                                                        // the two arrays hold entries of identical shape.
                                                        tmpP2Reg.applicantSubstituted = newTmpApplicant;
                                                        break;
                                                    case "assignees":
                                                        tmpApplicant = new ApplicantObject();
                                                        // Children named assignee have their fields read.
                                                        // Any other child still adds an empty entry.
                                                        foreach (XmlNode child3 in child2.ChildNodes)
                                                        {
                                                            switch (child3.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode tmpsubnd in child3.ChildNodes)
                                                                    {
                                                                        switch (tmpsubnd.Name.ToLower())

                                                                        {
                                                                            case "name":
                                                                                tmpApplicant.name = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                tmpApplicant.address = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                tmpApplicant.countryCode = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                tmpApplicant.zipCode = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                tmpApplicant.town = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                tmpApplicant.phone = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                tmpApplicant.fax = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                tmpApplicant.email = tmpsubnd.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            _tempArray.Add(tmpApplicant);
                                                            tmpApplicant = new ApplicantObject();
                                                        }
                                                        newTmpApplicant = new ApplicantObject[_tempArray.Count];
                                                        _tempArray.CopyTo(newTmpApplicant);
                                                        _tempArray.Clear();

                                                        // Assignees are stored on the register object, not
                                                        // directly on the application record.
                                                        tmpP2Reg.assignees = newTmpApplicant;
                                                        break;
                                                    case "inventors":
                                                        tmpApplicant = new ApplicantObject();
                                                        // Children named inventor have their fields read.
                                                        // Any other child still adds an empty entry.
                                                        foreach (XmlNode child3 in child2.ChildNodes)
                                                        {
                                                            switch (child3.Name.ToLower())
                                                            {
                                                                case "inventor":
                                                                    foreach (XmlNode tmpsubnd in child3.ChildNodes)
                                                                    {
                                                                        switch (tmpsubnd.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                tmpApplicant.name = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                tmpApplicant.address = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                tmpApplicant.countryCode = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                tmpApplicant.zipCode = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                tmpApplicant.town = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                tmpApplicant.phone = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                tmpApplicant.fax = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                tmpApplicant.email = tmpsubnd.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            _tempArray.Add(tmpApplicant);
                                                            tmpApplicant = new ApplicantObject();
                                                        }
                                                        newTmpApplicant = new ApplicantObject[_tempArray.Count];
                                                        _tempArray.CopyTo(newTmpApplicant);
                                                        _tempArray.Clear();

                                                        // Inventors use the same shared list, which the
                                                        // Clear above has already emptied.
                                                        tmpP2Reg.inventors = newTmpApplicant;
                                                        break;
                                                    case "priorities":
                                                        // Each child of priorities adds one PriorityObject.
                                                        // Dates and types are kept as raw strings and are
                                                        // not checked.
                                                        tmpPriorityItem = new PriorityObject();
                                                        // Each priority child supplies number, country,
                                                        // date, type and restrictions. Repeated fields
                                                        // inside one priority overwrite earlier ones.
                                                        foreach (XmlNode child3 in child2.ChildNodes)
                                                        {
                                                            switch (child3.Name.ToLower())
                                                            {
                                                                case "priority":
                                                                    foreach (XmlNode tmpsubnd in child3.ChildNodes)
                                                                    {
                                                                        switch (tmpsubnd.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                tmpPriorityItem.priorityNo = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                tmpPriorityItem.priorityCountry = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                tmpPriorityItem.priorityDate = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                tmpPriorityItem.priorityType = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                tmpPriorityItem.restrictions = tmpsubnd.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Every child node adds an entry, so a non-priority
                                                            // child gives an empty PriorityObject.
                                                            _tempArray6.Add(tmpPriorityItem);
                                                            tmpPriorityItem = new PriorityObject();
                                                        }
                                                        // Despite the variable name, this array holds the
                                                        // priority entries for this register.
                                                        PriorityObject[] newTmpTransactions = new PriorityObject[_tempArray6.Count];
                                                        _tempArray6.CopyTo(newTmpTransactions);
                                                        // Cleared so a later priorities element starts
                                                        // empty.
                                                        _tempArray6.Clear();

                                                        tmpP2Reg.priority = newTmpTransactions;
                                                        break;
                                                    // These three register fields are single strings
                                                    // copied straight from InnerText.
                                                    case "additiontopatentno":
                                                        tmpP2Reg.additionToPatentNo = child2.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        tmpP2Reg.freshApplicationBasedOn = child2.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        tmpP2Reg.dateOfAnyChange = child2.InnerText;
                                                        break;
                                                }
                                            }
                                            // The register is attached even when none of its
                                            // children were recognised.
                                            tmpITItem.p2Register = tmpP2Reg;
                                            break;
                                        case "p4requesttoregistrar":
                                            // A fresh request object for every
                                            // p4requesttoregistrar element. Only requests children
                                            // are read.
                                            tmpP4Req = new P4RequestToRegistrarObject();
                                            foreach (XmlNode childp4 in child.ChildNodes)
                                            {
                                                switch (childp4.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // Each child of requests adds one transaction,
                                                        // including any that are not details_of_transaction.
                                                        tmpTransaction = new TransactionDetailsObject();
                                                        // Each child of requests becomes one transaction, in
                                                        // file order.
                                                        foreach (XmlNode grand_child in childp4.ChildNodes)
                                                        {
                                                            switch (grand_child.Name.ToLower())
                                                            {
                                                                // Only details_of_transaction children have their
                                                                // fields read.
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode tmpsubnd in grand_child.ChildNodes)
                                                                    {
                                                                        switch (tmpsubnd.Name.ToLower())
                                                                        {
                                                                            // Section, regulation and transaction code are kept
                                                                            // as raw strings.
                                                                            case "section":
                                                                                tmpTransaction.section = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                tmpTransaction.regulation = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                tmpTransaction.transactionCode = tmpsubnd.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                // Both description and descriptionfordisplay write
                                                                                // transDescription. Whichever element comes later in
                                                                                // the file wins.
                                                                                tmpTransaction.transDescription = tmpsubnd.InnerText;
                                                                                break;
                                                                            // Here "TRUE" and "True" count as true as well,
                                                                            // because the text is lowercased first. Only "1" is
                                                                            // accepted as the numeric form.
                                                                            case "useowndescription":
                                                                                if (tmpsubnd.InnerText.ToLower() == "true" || tmpsubnd.InnerText == "1")
                                                                                {
                                                                                    tmpTransaction.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    tmpTransaction.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                tmpTransaction.transDescription = tmpsubnd.InnerText;
                                                                                break;
                                                                            // Stored as the raw string, with no date parsing.
                                                                            case "effectivedate":
                                                                                tmpTransaction.effectiveDate = tmpsubnd.InnerText;
                                                                                break;
                                                                            // The raw fee string is kept on the transaction and
                                                                            // its trimmed value is added to the application's
                                                                            // total. A non-numeric fee throws here, and that
                                                                            // abandons the whole batch: the method returns null.
                                                                            case "estimatedfee":
                                                                                // The raw fee text is kept on the transaction even
                                                                                // when it is blank, so later readers see exactly
                                                                                // what the file contained.
                                                                                tmpTransaction.estimatedFee = tmpsubnd.InnerText;
                                                                                // A blank or whitespace-only fee adds nothing. The
                                                                                // invariant parse also accepts comma thousands
                                                                                // separators, so "1,250.75" adds 1250.75 and "12,50"
                                                                                // adds 1250.
                                                                                if (tmpTransaction.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // InvariantCulture parses "12.50" as 12.5 whatever
                                                                                    // the machine's regional settings are. A comma
                                                                                    // decimal such as "12,50" does not parse as 12.5.
                                                                                    tmpEstimated2 += double.Parse(tmpTransaction.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            // The element name is matched with this exact
                                                                            // spelling, recordattachements, at all three
                                                                            // attachment levels.
                                                                            case "recordattachements":
                                                                                tmpRecAttach = new RecordAttachmentsObject();
                                                                                // Each child is a candidate attachment. Only
                                                                                // recordattachment children have their fields read.
                                                                                foreach (XmlNode recAttach in tmpsubnd.ChildNodes)
                                                                                {
                                                                                    switch (recAttach.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode tmpAttach in recAttach.ChildNodes)
                                                                                            {
                                                                                                switch (tmpAttach.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        tmpRecAttach.fileDescription = tmpAttach.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        tmpRecAttach.fileExtension = tmpAttach.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        tmpRecAttach.fileType = tmpAttach.InnerText;
                                                                                                        break;
                                                                                                    // The file content is kept as the raw InnerText
                                                                                                    // string and is not decoded here.
                                                                                                    case "filefield":
                                                                                                        tmpRecAttach.fileField = tmpAttach.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // An attachment is kept only when its description,
                                                                                    // type and extension are all non-empty strings. The
                                                                                    // file data itself is not checked. A child that is
                                                                                    // not recordattachment normally fails this test and
                                                                                    // is dropped, which differs from the applicant
                                                                                    // lists.
                                                                                    if (tmpRecAttach.fileDescription != "" && tmpRecAttach.fileType != "" && tmpRecAttach.fileExtension != "")
                                                                                    {
                                                                                        // Only candidates that passed the three-field check
                                                                                        // are added.
                                                                                        _tempArray5.Add(tmpRecAttach);
                                                                                    }
                                                                                    // The scratch object is renewed after every
                                                                                    // candidate, kept or not, so a dropped candidate's
                                                                                    // values never leak into the next one.
                                                                                    tmpRecAttach = new RecordAttachmentsObject();
                                                                                }
                                                                                RecordAttachmentsObject[] newTmpRecAttach = new RecordAttachmentsObject[_tempArray5.Count];
                                                                                _tempArray5.CopyTo(newTmpRecAttach);
                                                                                // Cleared before the outer loop can reach another
                                                                                // transaction's attachments or the publication's
                                                                                // attachments.
                                                                                _tempArray5.Clear();

                                                                                // A transaction with no recordattachements element
                                                                                // keeps whatever recAttachments the object starts
                                                                                // with.
                                                                                tmpTransaction.recAttachments = newTmpRecAttach;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Every child of requests adds a transaction, in the
                                                            // same way as the applicant lists.
                                                            _tempArray3.Add(tmpTransaction);
                                                            tmpTransaction = new TransactionDetailsObject();
                                                        }
                                                        TransactionDetailsObject[] newTmpTransactions2 = new TransactionDetailsObject[_tempArray3.Count];
                                                        _tempArray3.CopyTo(newTmpTransactions2);
                                                        // Cleared so the next application's requests start
                                                        // from an empty list.
                                                        _tempArray3.Clear();

                                                        // The transactions are attached to the request
                                                        // object, which is attached to the record only after
                                                        // the batch cost has been updated.
                                                        tmpP4Req.transactionDetails = newTmpTransactions2;
                                                        break;
                                                }
                                            }
                                            // The fee total is added to the batch cost once per p4
                                            // section. For example, a batch cost of "0" plus fees
                                            // of 10.5 and 20 gives 30.5. The first application's
                                            // fees are 10.5 + 20 = 30.5, so the batch cost becomes
                                            // "30.5". A second application with a fee of 5 then
                                            // raises it to "35.5".
                                            tmpEstimated = double.Parse(tmpBatchItem.estimatedBatchCost, CultureInfo.InvariantCulture) + tmpEstimated2;
                                            // Stored with the invariant culture, so the
                                            // InvariantCulture parse for the next application
                                            // reads it back the same way.
                                            tmpBatchItem.estimatedBatchCost = tmpEstimated.ToString(CultureInfo.InvariantCulture);

                                            // This assignment runs only if no fee or attachment
                                            // parse threw first. If one did, the whole method has
                                            // already left for the catch.
                                            tmpITItem.p4RequestToRegistrar = tmpP4Req;
                                            break;
                                        case "p8publication":
                                            // A fresh publication object for every p8publication
                                            // element.
                                            tmpP8Pub = new P8PublicationObject();

                                            foreach (XmlNode child2 in child.ChildNodes)
                                            {
                                                switch (child2.Name.ToLower())
                                                {
                                                    // The abstract text is kept as raw InnerText.
                                                    case "abstract":
                                                        tmpP8Pub.patentAbstract = child2.InnerText;
                                                        break;
                                                    // The displaydrawing element sets the displayDevice
                                                    // field. It accepts only the exact strings "true" or
                                                    // "1".
                                                    case "displaydrawing":
                                                        if (child2.InnerText == "true" || child2.InnerText == "1")
                                                        {
                                                            tmpP8Pub.displayDevice = true;
                                                        }
                                                        else
                                                        {
                                                            tmpP8Pub.displayDevice = false;
                                                        }
                                                        break;
                                                    case "drawing":
                                                        // A fresh DrawingObject per drawing element, so a
                                                        // second drawing replaces the first on the
                                                        // publication.
                                                        tmpImageItem = new DrawingObject();
                                                        foreach (XmlNode child3 in child2.ChildNodes)
                                                        {
                                                            switch (child3.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    // The file extension is stored in the field named
                                                                    // extenstion, exactly as written.
                                                                    tmpImageItem.extenstion = child3.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // The Base64 text is turned into an image as it is
                                                                    // read. A malformed value makes the whole batch fail
                                                                    // through the catch below.
                                                                    tmpImageItem.imageData = cm.Base64ToImage(child3.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        // The drawing is attached even if neither child was
                                                        // present.
                                                        tmpP8Pub.drawing = tmpImageItem;
                                                        break;
                                                    // The displayabstractimage element sets
                                                    // displayAbstractDevice, with the same exact-string
                                                    // rule as the other flags.
                                                    case "displayabstractimage":
                                                        if (child2.InnerText == "true" || child2.InnerText == "1")
                                                        {
                                                            tmpP8Pub.displayAbstractDevice = true;
                                                        }
                                                        else
                                                        {
                                                            tmpP8Pub.displayAbstractDevice = false;
                                                        }
                                                        break;
                                                    case "abstractimage":
                                                        // The abstract image gets its own fresh object, so
                                                        // it never shares an instance with the drawing.
                                                        tmpImageItem = new DrawingObject();
                                                        foreach (XmlNode child3 in child2.ChildNodes)
                                                        {
                                                            switch (child3.Name.ToLower())
                                                            {
                                                                case "abstractfileextension":
                                                                    tmpImageItem.extenstion = child3.InnerText;
                                                                    break;
                                                                case "abstractfield":
                                                                    // Handled like drawingfield. An exception from this
                                                                    // call also abandons the whole batch.
                                                                    tmpImageItem.imageData = cm.Base64ToImage(child3.InnerText);
                                                                    break;
                                                            }
                                                        }
                                                        // The abstract image is stored separately from the
                                                        // drawing on the publication object.
                                                        tmpP8Pub.abstractDrawing = tmpImageItem;
                                                        break;
                                                    case "recordattachements":
                                                        // Publication attachments use the same filter and
                                                        // scratch list as request and record attachments.
                                                        // Each set is copied out and cleared before another
                                                        // one can start.
                                                        tmpRecAttach = new RecordAttachmentsObject();
                                                        // Same per-child candidate loop and filter as the
                                                        // request-level attachments.
                                                        foreach (XmlNode recAttach in child2.ChildNodes)
                                                        {
                                                            switch (recAttach.Name.ToLower())
                                                            {
                                                                case "recordattachment":
                                                                    foreach (XmlNode tmpAttach in recAttach.ChildNodes)
                                                                    {
                                                                        switch (tmpAttach.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                tmpRecAttach.fileDescription = tmpAttach.InnerText;
                                                                                break;
                                                                            case "fileextension":
                                                                                tmpRecAttach.fileExtension = tmpAttach.InnerText;
                                                                                break;
                                                                            case "filetype":
                                                                                tmpRecAttach.fileType = tmpAttach.InnerText;
                                                                                break;
                                                                            case "filefield":
                                                                                tmpRecAttach.fileField = tmpAttach.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // Kept only when description, type and extension are
                                                            // all non-empty.
                                                            if (tmpRecAttach.fileDescription != "" && tmpRecAttach.fileType != "" && tmpRecAttach.fileExtension != "")
                                                            {
                                                                _tempArray5.Add(tmpRecAttach);
                                                            }
                                                            tmpRecAttach = new RecordAttachmentsObject();
                                                        }
                                                        RecordAttachmentsObject[] newTmpRecAttach2 = new RecordAttachmentsObject[_tempArray5.Count];
                                                        _tempArray5.CopyTo(newTmpRecAttach2);
                                                        _tempArray5.Clear();

                                                        // Publication attachments are stored on the
                                                        // publication object, separate from request and
                                                        // application attachments.
                                                        tmpP8Pub.recAttachments = newTmpRecAttach2;
                                                        break;
                                                }
                                            }
                                            // The publication is attached even when none of its
                                            // children were recognised.
                                            tmpITItem.p8Publication = tmpP8Pub;
                                            break;
                                        // Attachments placed directly under p1newcomplete are
                                        // stored on the record itself.
                                        case "recordattachements":
                                            tmpRecAttach = new RecordAttachmentsObject();
                                            // Each child is a candidate, filtered by the same
                                            // three-field check below.
                                            foreach (XmlNode recAttach in child.ChildNodes)
                                            {
                                                switch (recAttach.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode tmpAttach in recAttach.ChildNodes)
                                                        {
                                                            switch (tmpAttach.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    tmpRecAttach.fileDescription = tmpAttach.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    tmpRecAttach.fileExtension = tmpAttach.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    tmpRecAttach.fileType = tmpAttach.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    tmpRecAttach.fileField = tmpAttach.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Only candidates with description, type and
                                                // extension all non-empty are kept.
                                                if (tmpRecAttach.fileDescription != "" && tmpRecAttach.fileType != "" && tmpRecAttach.fileExtension != "")
                                                {
                                                    _tempArray5.Add(tmpRecAttach);
                                                }
                                                tmpRecAttach = new RecordAttachmentsObject();
                                            }
                                            RecordAttachmentsObject[] newTmpRecAttach3 = new RecordAttachmentsObject[_tempArray5.Count];
                                            _tempArray5.CopyTo(newTmpRecAttach3);
                                            // Cleared before the next application can reach any
                                            // attachment section.
                                            _tempArray5.Clear();

                                            // A second recordattachements element in the same
                                            // application replaces this array.
                                            tmpITItem.recAttachments = newTmpRecAttach3;
                                            break;
                                    }
                                }
                                // The record is added once its element has been fully read.
                                // Records keep the order in which they appear in the file.
                                itemArray.Add(tmpITItem);
                                // The stored record stays in itemArray. The next p1newcomplete
                                // replaces this object again before it is used.
                                tmpITItem = new P1CompleteObject();
                            }
                        }
                        // The result array is built only inside the p1complete_batch branch. A
                        // file with a different root element therefore returns null, not an empty
                        // array.
                        itemArrayPT1 = new P1CompleteObject[itemArray.Count];
                        // CopyTo moves the record references into the typed array in the order
                        // they were added.
                        itemArray.CopyTo(itemArrayPT1);
                        // The untyped list is emptied once its contents have been copied. Only the
                        // typed array is returned.
                        itemArray.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                //log exception to file
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()) + "", cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                //log exception to db
                try
                {
                    // Reporting to the web service is best effort. Any failure here is swallowed
                    // so that error handling never throws to the caller.
                    ApplicationServicesSoapClient wkSL = new ApplicationServicesSoapClient();
                    // TLS 1.2 is set before the call because .NET Framework 4.5 does not enable it
                    // by default. This setting is process-wide and affects every later HTTPS
                    // connection.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The report sends the GlobalVariables user account, userAccountPWD and
                    // servKey, together with the exception type, message and stack trace and a
                    // version label. Any failure in this call is swallowed by the inner catch.
                    wkSL.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    //do nothing
                }
            }
            finally
            {
                // The reader is closed on every path, including parse errors, so the batch file is
                // not left locked.
                if (xmlReader != null)
                {
                    // Closing after Load is safe because the document already holds the parsed
                    // tree. Closing also releases the file for other processes.
                    xmlReader.Close();
                }
            }

            // The caller receives null after a failure or a wrong root element. It receives a
            // possibly empty array only when the batch element was read to the end.
            return itemArrayPT1;
        }
    }
}

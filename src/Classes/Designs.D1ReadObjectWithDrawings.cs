/*
 * Turns a design batch XML file into objects. Header fields from BatchDetails fill a BatchObject,
 * and each D1NewDesign element becomes a D1NewDesignObject holding its applicants, priorities,
 * address for service, and D2, D4, D6 and D8 sections with their attachments and drawings. The DOM
 * is walked by hand with nested switches on lowercased element names. Each repeated group is
 * gathered in a shared ArrayList, copied to a typed array and cleared. Base64 drawing data is
 * turned into images and saved as soon as it is read. Any exception is logged locally and
 * remotely, and the call then ends with a null result.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Web;
using System.Xml;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Classes
{
    partial class Designs
    {
        #region class methods
        /// <summary>
        /// Opens a new design batch file and based on the XML structure breaks out the data for processing later.
        /// </summary>
        /// <param name="xmlFile">The xml file.</param>
        /// <param name="imageName">The name used for the images saved from the file.</param>
        /// <returns>The last design read from the file.</returns>
        public D1NewDesignObject D1ReadObject(string xmlFile, string imageName)
        {
            // Summary rows are added for every design read, but nothing in this method reads the
            // view afterwards. The catch block sets it to null.
            DataView myDView = new DataView(new DataTable("XmlData"));
            // The four columns are added by name only, so each one holds strings. Rows are later
            // added as a string array, and its positions must match this column order.
            myDView.Table.Columns.Add("UniqueNo");
            myDView.Table.Columns.Add("Title");
            myDView.Table.Columns.Add("Class");
            myDView.Table.Columns.Add("Status");
            // Each design element replaces this object, so the caller gets only the last design in
            // the file. If there are no D1NewDesign elements, an empty object comes back. If
            // parsing fails, null is returned.
            D1NewDesignObject d1NewDesign = new D1NewDesignObject();
            // Replaced by a fresh instance once the file has loaded, and the header switch fills
            // that new one, so nothing set on this first instance survives.
            BatchObject batchD = new BatchObject();
            // After Load this holds the whole file in memory, which lets the SelectNodes calls run
            // XPath queries against it.
            XmlDocument xmlDoc = new XmlDocument();
            // Declared before the try so the finally block can close it on every path, including
            // when Load throws partway through the file.
            XmlTextReader reader = null;
            XmlNodeList nodeDList;
            // Each of these working objects is created again at the start of its section before
            // any field is set. The instances made here only give the variables a starting value.
            DrawingObject drawingObj = new DrawingObject();
            ApplicantObject applicantObj = new ApplicantObject();
            ApplicantObject applicantDObj1 = new ApplicantObject();
            TransactionDetailsObject transDetailsObj1 = new TransactionDetailsObject();
            PriorityObject priorityObj = new PriorityObject();
            RecordAttachmentsObject attarchmentsObj = new RecordAttachmentsObject();
            D2RegisterObject d2Register = new D2RegisterObject();
            D4RequestToRegistrarObject d4Registrar = new D4RequestToRegistrarObject();
            D6StatementObject d6Statement = new D6StatementObject();
            D8PublicationObject d8Publication = new D8PublicationObject();
            // This value is not used again in this method.
            string reference = Path.GetFileNameWithoutExtension(xmlFile);
            // These typed arrays receive copies of the shared lists. A new array is allocated each
            // time, so an array already stored on one design is never changed when a later section
            // reuses the variable.
            TransactionDetailsObject[] transDetails;
            ApplicantObject[] appObj;
            PriorityObject[] priportyObj;
            RecordAttachmentsObject[] recAtt;
            DrawingObject[] drawObj;
            // These lists are shared across every design and section. Each one is copied into a
            // typed array and then cleared before reuse, so an item can never carry over into the
            // next group.
            ArrayList d4TransDetailsArray = new ArrayList();
            ArrayList applObjArray = new ArrayList();
            // Serves both ApplicantsSubstituted and Assignees under D2Register. The top-level
            // Applicants list uses applObjArray instead.
            ArrayList applObjD1Array = new ArrayList();
            ArrayList priorityOArray = new ArrayList();
            // Gathers the drawings of one D6 Drawings element. The D8 drawing and the abstract
            // image do not use it, because each of those is a single object.
            ArrayList drawObjArray = new ArrayList();
            ArrayList attarchmentsObjArray = new ArrayList();

            // One try covers loading and every design. A single failure anywhere, whether bad XML,
            // a bad fee or bad image data, discards all designs read so far, and the method then
            // returns null.
            try
            {
                //load the xml file into the xml object
                reader = new XmlTextReader(xmlFile);
                // Whitespace-only text nodes are dropped, so ChildNodes holds only the element and
                // text nodes the switches look at.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities are not fetched while the batch
                // file loads.
                reader.XmlResolver = null;
                // A missing file or malformed XML makes the read throw inside the try. The catch
                // then takes over before any design is built.
                xmlDoc.Load(reader);
                batchD = new BatchObject();
                // Several BatchDetails elements are allowed. When the same child tag appears more
                // than once, the last value read wins.
                nodeDList = xmlDoc.SelectNodes("/D1NEWDESIGN_BATCH/BatchDetails");
                // The XPath here is absolute and case-sensitive, unlike the switches below. If the
                // root is not named D1NEWDESIGN_BATCH, or it carries a default namespace, both
                // queries return empty lists and raise no error. The header then stays blank,
                // recordCount becomes "0", and the empty design object created at the top is
                // returned.
                foreach (XmlNode node in nodeDList)
                {
                    //loop through the next level down
                    foreach (XmlNode nodeChildD in node.ChildNodes)
                    {
                        //what type of node is it?
                        switch (nodeChildD.Name.ToLower())
                        {
                            case "batchnumber":
                                //get the data
                                batchD.batchNumber = nodeChildD.InnerText;
                                break;
                            case "uniquecode":
                                //get the data
                                batchD.uniqueCode = nodeChildD.InnerText;
                                break;
                            case "useraccount":
                                //get the data
                                batchD.userAccount = nodeChildD.InnerText;
                                break;
                            case "estimatedbatchcost":
                                //get the data
                                batchD.estimatedBatchCost = nodeChildD.InnerText;
                                break;
                            case "paymentmethod":
                                //get the data
                                batchD.paymentMethod = nodeChildD.InnerText;
                                break;
                            case "creationdate":
                                //get the data
                                batchD.creationDate = nodeChildD.InnerText;
                                break;

                        }
                    }
                }
                // Designs are handled in document order. That order fixes the order of rows in the
                // view and decides which design is the one returned.
                nodeDList = xmlDoc.SelectNodes("/D1NEWDESIGN_BATCH/D1NewDesign");
                // The count is of D1NewDesign elements, including ones that later fail to parse.
                // For example, three design elements give "3".
                batchD.recordCount = nodeDList.Count.ToString();
                foreach (XmlNode nodeD1 in nodeDList)
                {
                    // A fresh object for each design, so fields missing from this design are not
                    // inherited from the one before.
                    d1NewDesign = new D1NewDesignObject();
                    // This total is reset for each design. It adds up the fees of the D4
                    // transaction details. It is not stored on the design here.
                    double TotalEstimatedFee = 0;
                    //loop through the next level down
                    foreach (XmlNode nodeChild in nodeD1.ChildNodes)
                    {
                        //what type of node is it?
                        switch (nodeChild.Name.ToLower())
                        {
                            case "uniquereference":
                                //get the data
                                d1NewDesign.uniqueReference = nodeChild.InnerText;
                                break;
                            case "applicants":
                                // A new applicant object is created for each child node. Every
                                // child node is added, not only Applicant elements. An unknown
                                // element becomes an empty applicant in the array.
                                applicantObj = new ApplicantObject();
                                foreach (XmlNode nodeChild1 in nodeChild.ChildNodes)
                                {
                                    // For example, an Applicants element with two Applicant
                                    // children gives a two-element array in document order. Each
                                    // entry holds only the fields its own children supplied.
                                    switch (nodeChild1.Name.ToLower())
                                    {
                                        case "applicant":
                                            // Fields are read from the direct children of each
                                            // Applicant, so the contact data must sit exactly one
                                            // level below it.
                                            foreach (XmlNode nodeChild2 in nodeChild1.ChildNodes)
                                            {
                                                switch (nodeChild2.Name.ToLower())
                                                {
                                                    case "name":
                                                        //get the data
                                                        applicantObj.name = nodeChild2.InnerText;
                                                        break;
                                                    case "address":
                                                        applicantObj.address = nodeChild2.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicantObj.countryCode = nodeChild2.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicantObj.zipCode = nodeChild2.InnerText;
                                                        break;
                                                    case "town":
                                                        applicantObj.town = nodeChild2.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicantObj.phone = nodeChild2.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicantObj.fax = nodeChild2.InnerText;
                                                        break;
                                                    case "email":
                                                        applicantObj.email = nodeChild2.InnerText;
                                                        break;
                                                    case "displayowncountry":
                                                        // Only the exact strings "true" and "1" count as
                                                        // true. "True", "yes" and " 1" are all false.
                                                        if (nodeChild2.InnerText == "true" || nodeChild2.InnerText == "1")
                                                        {
                                                            applicantObj.displayOwnCountry = true;
                                                        }
                                                        else
                                                        {
                                                            applicantObj.displayOwnCountry = false;
                                                        }
                                                        break;
                                                }
                                            }
                                            // This break leaves only the inner switch. Control
                                            // still reaches the add below for every child.
                                            break;
                                    }
                                    // This add is outside the switch, so comments or other
                                    // non-Applicant children also produce an entry.
                                    applObjArray.Add(applicantObj);
                                    // A new object is needed after each add. Without it, every
                                    // array entry would refer to the same object and show the
                                    // values of the last applicant read.
                                    applicantObj = new ApplicantObject();
                                }
                                // An empty Applicants element gives an empty array, not null.
                                appObj = new ApplicantObject[applObjArray.Count];
                                // CopyTo copies the references into the array, so clearing the
                                // list next leaves the array's contents in place.
                                applObjArray.CopyTo(appObj);
                                // Clearing here leaves the list empty for the next Applicants
                                // element, whether that element is in this design or a later one.
                                applObjArray.Clear();
                                d1NewDesign.applicant = appObj;
                                break;
                            case "designtype":
                                // Design type, articles, classification number and release date
                                // are all kept as raw text. None of them is validated or parsed.
                                d1NewDesign.designType = nodeChild.InnerText;
                                break;
                            case "articles":
                                // The articles text also fills the Title column of the summary
                                // row.
                                d1NewDesign.articles = nodeChild.InnerText;
                                break;
                            case "internationalclassificationnumber":
                                d1NewDesign.internationalClassificationNumber = nodeChild.InnerText;
                                break;
                            case "releasedate":
                                d1NewDesign.releaseDate = nodeChild.InnerText;
                                break;
                            case "priorities":
                                // Priorities follow the same pattern as applicants: one entry for
                                // each child node, whatever its tag.
                                priorityObj = new PriorityObject();
                                // Fields are read from each Priority child. A priority date stays
                                // a string, in whatever format the file uses.
                                foreach (XmlNode nodeChild1 in nodeChild.ChildNodes)
                                {
                                    switch (nodeChild1.Name.ToLower())
                                    {
                                        case "priority":
                                            foreach (XmlNode nodeChild2 in nodeChild1.ChildNodes)
                                            {
                                                switch (nodeChild2.Name.ToLower())
                                                {
                                                    case "priorityno":
                                                        priorityObj.priorityNo = nodeChild2.InnerText;
                                                        break;
                                                    case "prioritycountry":
                                                        priorityObj.priorityCountry = nodeChild2.InnerText;
                                                        break;
                                                    case "prioritydate":
                                                        priorityObj.priorityDate = nodeChild2.InnerText;
                                                        break;
                                                    case "prioritytype":
                                                        priorityObj.priorityType = nodeChild2.InnerText;
                                                        break;
                                                    case "restrictions":
                                                        priorityObj.restrictions = nodeChild2.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    // Added after the switch, so the array has one entry for each
                                    // child of Priorities, in document order.
                                    priorityOArray.Add(priorityObj);
                                    // Created again for the same reason as in the applicants loop:
                                    // each array entry must be its own object.
                                    priorityObj = new PriorityObject();
                                }
                                priportyObj = new PriorityObject[priorityOArray.Count];
                                priorityOArray.CopyTo(priportyObj);
                                // Cleared so the next Priorities element, in this design or a
                                // later one, starts from an empty list.
                                priorityOArray.Clear();
                                d1NewDesign.priority = priportyObj;
                                break;
                            case "addressforservice":
                                // The address for service is a single object, not an array. If the
                                // tag appears again, a fresh object replaces the earlier one.
                                applicantDObj1 = new ApplicantObject();
                                // Unlike Applicants, the contact fields here are direct children
                                // of AddressForService, with no Applicant wrapper. Only the eight
                                // contact fields are read, so displayOwnCountry is never set on
                                // this object and keeps its default value.
                                foreach (XmlNode nodeChild2 in nodeChild.ChildNodes)
                                {
                                    switch (nodeChild2.Name.ToLower())
                                    {
                                        case "name":
                                            //get the data
                                            applicantDObj1.name = nodeChild2.InnerText;
                                            break;
                                        case "address":
                                            applicantDObj1.address = nodeChild2.InnerText;
                                            break;
                                        case "countrycode":
                                            applicantDObj1.countryCode = nodeChild2.InnerText;
                                            break;
                                        case "zipcode":
                                            applicantDObj1.zipCode = nodeChild2.InnerText;
                                            break;
                                        case "town":
                                            applicantDObj1.town = nodeChild2.InnerText;
                                            break;
                                        case "phone":
                                            applicantDObj1.phone = nodeChild2.InnerText;
                                            break;
                                        case "fax":
                                            applicantDObj1.fax = nodeChild2.InnerText;
                                            break;
                                        case "email":
                                            applicantDObj1.email = nodeChild2.InnerText;
                                            break;
                                    }
                                }
                                d1NewDesign.addressForService = applicantDObj1;
                                break;
                            case "d2registerlodged":
                                // The lodged flags are compared case-sensitively with "true" or
                                // "1". Any other text, or an empty element, gives false.
                                if (nodeChild.InnerText == "true" || nodeChild.InnerText == "1")
                                {
                                    d1NewDesign.d2RegisterLodged = true;
                                }
                                else
                                {
                                    d1NewDesign.d2RegisterLodged = false;
                                }
                                break;
                            case "d3declarationlodged":
                                // The same exact-text rule applies as for the other lodged flags.
                                // An element reading TRUE or yes gives false, and a missing
                                // element leaves the field at its default.
                                if (nodeChild.InnerText == "true" || nodeChild.InnerText == "1")
                                {
                                    d1NewDesign.d3DeclarationLodged = true;
                                }
                                else
                                {
                                    d1NewDesign.d3DeclarationLodged = false;
                                }
                                break;
                            case "d4requesttoregistrarlodged":
                                if (nodeChild.InnerText == "true" || nodeChild.InnerText == "1")
                                {
                                    d1NewDesign.d4RequestToRegistrarLodged = true;
                                }
                                else
                                {
                                    d1NewDesign.d4RequestToRegistrarLodged = false;
                                }
                                break;
                            // When a flag element appears more than once, its last occurrence
                            // decides the value, because each branch assigns a value whether the
                            // test passes or fails.
                            case "d6definitivelodged":
                                if (nodeChild.InnerText == "true" || nodeChild.InnerText == "1")
                                {
                                    d1NewDesign.d6DefinitiveLodged = true;
                                }
                                else
                                {
                                    d1NewDesign.d6DefinitiveLodged = false;
                                }
                                break;
                            case "d8publicationlodged":

                                if (nodeChild.InnerText == "true" || nodeChild.InnerText == "1")
                                {
                                    d1NewDesign.d8PublicationLodged = true;
                                }
                                else
                                {
                                    d1NewDesign.d8PublicationLodged = false;
                                }
                                break;
                            // Kept as raw text. It is not parsed as a number.
                            case "representationpages":
                                d1NewDesign.representationPages = nodeChild.InnerText;
                                break;
                            // Kept as text as well. Nothing compares it with the number of
                            // drawings actually read.
                            case "numberofsheets":
                                d1NewDesign.numberOfSheets = nodeChild.InnerText;
                                break;
                            case "d2register":
                                // A fresh D2 object for each element, so a repeated D2Register tag
                                // replaces the earlier one rather than merging with it.
                                d2Register = new D2RegisterObject();
                                // Only ApplicantsSubstituted and Assignees are read under
                                // D2Register, and any other child is ignored. The D2 object is
                                // still stored even when neither of them appears.
                                foreach (XmlNode nodeChildChild4 in nodeChild.ChildNodes)
                                {
                                    switch (nodeChildChild4.Name.ToLower())
                                    {
                                        case "applicantssubstituted":
                                            // This reuses the same applicant variable as the
                                            // address for service. That object has already been
                                            // stored on the design, so assigning a new instance
                                            // here does not change it.
                                            applicantDObj1 = new ApplicantObject();
                                            foreach (XmlNode nodeChildChild4Child5 in nodeChildChild4.ChildNodes)
                                            {
                                                // As in the top-level list, each child of
                                                // ApplicantsSubstituted gives one entry, but only
                                                // Applicant children fill it. displayOwnCountry is
                                                // not read here.
                                                switch (nodeChildChild4Child5.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // The contact fields must be direct children of the
                                                        // Applicant element.
                                                        foreach (XmlNode nodeChildChild4Child5AbsChild6 in nodeChildChild4Child5.ChildNodes)
                                                        {
                                                            switch (nodeChildChild4Child5AbsChild6.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantDObj1.name = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantDObj1.address = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantDObj1.countryCode = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantDObj1.zipCode = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantDObj1.town = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantDObj1.phone = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantDObj1.fax = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantDObj1.email = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Each child of ApplicantsSubstituted gives one
                                                // entry, even when it is not an Applicant element.
                                                applObjD1Array.Add(applicantDObj1);
                                                applicantDObj1 = new ApplicantObject();
                                            }
                                            // An empty ApplicantsSubstituted element gives a
                                            // zero-length array rather than null. If the element
                                            // is missing, applicantSubstituted is never assigned.
                                            appObj = new ApplicantObject[applObjD1Array.Count];
                                            applObjD1Array.CopyTo(appObj);
                                            applObjD1Array.Clear();
                                            d2Register.applicantSubstituted = appObj;
                                            break;
                                        case "assignees":
                                            // A fresh object before the loop, so the first
                                            // assignee never starts from a leftover substituted
                                            // applicant.
                                            applicantDObj1 = new ApplicantObject();
                                            // Each child of Assignees gives one entry, but only a
                                            // child named Assignee fills it with fields.
                                            foreach (XmlNode nodeChildChild4Child5 in nodeChildChild4.ChildNodes)
                                            {
                                                switch (nodeChildChild4Child5.Name.ToLower())
                                                {
                                                    // Entries in this list are tagged Assignee, not
                                                    // Applicant. A file that uses Applicant here
                                                    // produces empty entries.
                                                    case "assignee"://*******Note the use of <Assignee>
                                                        foreach (XmlNode nodeChildChild4Child5AbsChild6 in nodeChildChild4Child5.ChildNodes)
                                                        {
                                                            switch (nodeChildChild4Child5AbsChild6.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantDObj1.name = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantDObj1.address = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantDObj1.countryCode = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantDObj1.zipCode = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantDObj1.town = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantDObj1.phone = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantDObj1.fax = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantDObj1.email = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // This list is shared with ApplicantsSubstituted.
                                                // The clear after each copy keeps the two arrays
                                                // apart.
                                                applObjD1Array.Add(applicantDObj1);
                                                applicantDObj1 = new ApplicantObject();
                                            }
                                            appObj = new ApplicantObject[applObjD1Array.Count];
                                            applObjD1Array.CopyTo(appObj);
                                            applObjD1Array.Clear();
                                            // For example, an Assignees element holding one
                                            // Assignee and one other element gives a two-element
                                            // array, and the second entry is empty.
                                            d2Register.assignees = appObj;
                                            break;
                                    }
                                }
                                // Stored by reference. A later D2Register element in the same
                                // design makes a new object and replaces this one.
                                d1NewDesign.d2Register = d2Register;
                                break;
                            case "d4requesttoregistrar":
                                // Only the Requests child is read. Every child of Requests becomes
                                // one transaction detail.
                                d4Registrar = new D4RequestToRegistrarObject();
                                // If several Requests elements appear, each builds a fresh array
                                // and overwrites transactionDetails on the same D4 object. Only
                                // the details of the last Requests element remain.
                                foreach (XmlNode nodeChildChild4 in nodeChild.ChildNodes)
                                {
                                    switch (nodeChildChild4.Name.ToLower())
                                    {
                                        case "requests":
                                            // A new detail object is started before the first
                                            // child. Each later one is created right after the
                                            // previous add.
                                            transDetailsObj1 = new TransactionDetailsObject();
                                            foreach (XmlNode nodeChildChild4Child5 in nodeChildChild4.ChildNodes)
                                            {
                                                switch (nodeChildChild4Child5.Name.ToLower())
                                                {
                                                    case "details_of_transaction":
                                                        foreach (XmlNode nodeChildChild4Child5AbsChild6 in nodeChildChild4Child5.ChildNodes)
                                                        {
                                                            // Fields come from the direct children of
                                                            // Details_Of_Transaction. Any other tag is ignored.
                                                            switch (nodeChildChild4Child5AbsChild6.Name.ToLower())
                                                            {
                                                                case "section":
                                                                    // Section, regulation, transaction code and both
                                                                    // description fields are stored as raw text.
                                                                    transDetailsObj1.section = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "regulation":
                                                                    transDetailsObj1.regulation = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "transactioncode":
                                                                    transDetailsObj1.transactionCode = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "description":
                                                                    transDetailsObj1.transDescription = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "useowndescription":
                                                                    // As with the lodged flags, only the exact text true
                                                                    // or 1 gives true here.
                                                                    if (nodeChildChild4Child5AbsChild6.InnerText == "true" ||
                                                                        nodeChildChild4Child5AbsChild6.InnerText == "1")
                                                                    {
                                                                        transDetailsObj1.useOwnDescription = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        transDetailsObj1.useOwnDescription = false;
                                                                    }
                                                                    break;
                                                                case "descriptionfordisplay":
                                                                    transDetailsObj1.descriptionForDisplay = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                case "effectivedate":
                                                                    // The effective date is kept as text, with no format
                                                                    // check.
                                                                    transDetailsObj1.effectiveDate = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    break;
                                                                // The fee string is stored exactly as given. Only a
                                                                // non-blank value is added to the total. It is
                                                                // parsed with the invariant culture, so "12.50" is
                                                                // read as 12.5 on any locale. A value like "12,50"
                                                                // or "abc" throws, which goes to the catch and ends
                                                                // reading the whole file.
                                                                case "estimatedfee":
                                                                    transDetailsObj1.estimatedFee = nodeChildChild4Child5AbsChild6.InnerText;
                                                                    // A blank or whitespace-only fee is skipped, so it
                                                                    // adds nothing to the total and never reaches
                                                                    // double.Parse.
                                                                    if (transDetailsObj1.estimatedFee.Trim() != "")
                                                                    {
                                                                        // For example, two details with fees "10" and " 2.5
                                                                        // " give a running total of 12.5, because the padded
                                                                        // value is trimmed before parsing. The stored
                                                                        // estimatedFee still keeps its spaces.
                                                                        TotalEstimatedFee +=
                                                                            double.Parse(transDetailsObj1.estimatedFee.Trim(),
                                                                            System.Globalization.CultureInfo.InvariantCulture);
                                                                    }
                                                                    break;
                                                                // This "attachements" spelling is the tag name the
                                                                // switch matches. Spelling it correctly would stop
                                                                // the match.
                                                                case "recordattachements":
                                                                    // A new attachment object before the loop. It is
                                                                    // created again after each child, so every kept
                                                                    // attachment is a separate object.
                                                                    attarchmentsObj = new RecordAttachmentsObject();
                                                                    foreach (XmlNode nodeChild000 in nodeChildChild4Child5AbsChild6.ChildNodes)
                                                                    {
                                                                        switch (nodeChild000.Name.ToLower())
                                                                        {
                                                                            case "recordattachment":
                                                                                // Attachment fields come from the direct children of
                                                                                // RecordAttachment.
                                                                                foreach (XmlNode nodeChild7 in nodeChild000.ChildNodes)
                                                                                {
                                                                                    switch (nodeChild7.Name.ToLower())
                                                                                    {
                                                                                        case "filedescription":
                                                                                            attarchmentsObj.fileDescription = nodeChild7.InnerText;
                                                                                            break;
                                                                                        case "fileextension":
                                                                                            attarchmentsObj.fileExtension = nodeChild7.InnerText;
                                                                                            break;
                                                                                        case "filetype":
                                                                                            attarchmentsObj.fileType = nodeChild7.InnerText;
                                                                                            break;
                                                                                        case "filefield":
                                                                                            attarchmentsObj.fileField = nodeChild7.InnerText;
                                                                                            break;
                                                                                    }
                                                                                }
                                                                                break;
                                                                        }
                                                                        // An attachment is kept only if description, type
                                                                        // and extension all differ from "". FileField is not
                                                                        // checked. A missing element leaves the field at its
                                                                        // default, and a null default would pass this check.
                                                                        if (attarchmentsObj.fileDescription != "" &&
                                                                            attarchmentsObj.fileType != "" &&
                                                                            attarchmentsObj.fileExtension != "")
                                                                        {
                                                                            attarchmentsObjArray.Add(attarchmentsObj);
                                                                        }
                                                                        // Created again whether or not the previous
                                                                        // candidate was kept, so the fields of a rejected
                                                                        // attachment never carry over to the next one.
                                                                        attarchmentsObj = new RecordAttachmentsObject();
                                                                    }
                                                                    // The attachment list is shared by all four
                                                                    // attachment sections. It is copied and cleared here
                                                                    // so D4 attachments do not leak into the D6, D8 or
                                                                    // design-level attachments.
                                                                    recAtt = new RecordAttachmentsObject[attarchmentsObjArray.Count];
                                                                    attarchmentsObjArray.CopyTo(recAtt);
                                                                    attarchmentsObjArray.Clear();
                                                                    // Within one Details_Of_Transaction, only the last
                                                                    // RecordAttachements element survives, because each
                                                                    // assignment replaces the earlier array.
                                                                    transDetailsObj1.recAttachments = recAtt;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Added once for each child of Requests, even when
                                                // that child is not Details_Of_Transaction.
                                                d4TransDetailsArray.Add(transDetailsObj1);
                                                // Without this new object, every child of Requests
                                                // would share one detail object, and all entries
                                                // would show the last values read.
                                                transDetailsObj1 = new TransactionDetailsObject();
                                            }
                                            transDetails = new TransactionDetailsObject[d4TransDetailsArray.Count];
                                            d4TransDetailsArray.CopyTo(transDetails);
                                            // Cleared so the next Requests element starts with no
                                            // leftover details.
                                            d4TransDetailsArray.Clear();
                                            d4Registrar.transactionDetails = transDetails;
                                            break;
                                    }
                                }
                                // A D4 object with no Requests child is still stored, with its
                                // transactionDetails left at the default.
                                d1NewDesign.d4RequestToRegistrar = d4Registrar;
                                break;
                            case "d6definitivestatement":
                                // A fresh D6 object for each D6DefinitiveStatement element. A
                                // repeated element replaces the earlier one when it is stored
                                // below.
                                d6Statement = new D6StatementObject();
                                foreach (XmlNode nodeChild1 in nodeChild.ChildNodes)
                                {
                                    switch (nodeChild1.Name.ToLower())
                                    {
                                        case "definitivestatement":
                                            // Both the definitive and the explanatory statement
                                            // are kept as raw text.
                                            d6Statement.definitiveStatement = nodeChild1.InnerText;
                                            break;
                                        case "explanatorystatement":
                                            d6Statement.explanatoryStatement = nodeChild1.InnerText;
                                            break;
                                        case "drawings":
                                            // The counter is restarted for each Drawings element.
                                            // It goes up for every DrawingField, including blank
                                            // ones, so image names follow the position of the
                                            // drawing. For example, the second drawing of image
                                            // name "X" is saved as "dsRX2".
                                            int drawingD6Count = 0;
                                            drawingObj = new DrawingObject();
                                            // Each child of Drawings becomes one drawing entry,
                                            // but only Drawing children get their fields filled.
                                            foreach (XmlNode nodeChild2 in nodeChild1.ChildNodes)
                                            {
                                                switch (nodeChild2.Name.ToLower())
                                                {
                                                    case "drawing":
                                                        foreach (XmlNode nodeChild3 in nodeChild2.ChildNodes)
                                                        {
                                                            switch (nodeChild3.Name.ToLower())
                                                            {
                                                                case "drawingfileextension":
                                                                    // The extension must come before DrawingField inside
                                                                    // the element, because the image is saved as soon as
                                                                    // the field is read. If the order is reversed, the
                                                                    // image is saved with an empty or earlier extension.
                                                                    drawingObj.extenstion = nodeChild3.InnerText;
                                                                    break;
                                                                case "drawingfield":
                                                                    // Incremented before the blank check, so a blank
                                                                    // field still uses up a number. If one Drawing holds
                                                                    // two DrawingField elements, the count rises twice
                                                                    // and the second image replaces the first on the
                                                                    // same object.
                                                                    drawingD6Count++;
                                                                    if (nodeChild3.InnerText.Trim() != "")
                                                                    {
                                                                        // The decoded image is written to the folder set in
                                                                        // the DSImages app setting. Bad base64 or image data
                                                                        // throws and aborts the rest of the file.
                                                                        drawingObj.imageData = cm.Base64ToImage(nodeChild3.InnerText);
                                                                        // The name passed is built from the dsR prefix, then
                                                                        // imageName, then the counter. The extension read
                                                                        // earlier from DrawingFileExtension is passed as a
                                                                        // separate argument, and the value returned is kept
                                                                        // as imageURL.
                                                                        drawingObj.imageURL = cm.SaveImageToDisk(drawingObj.imageData,
                                                                            drawingObj.extenstion,
                                                                            "dsR" + imageName + drawingD6Count.ToString(),
                                                                            ConfigurationManager.AppSettings["DSImages"]);
                                                                        // The size is taken from the decoded image, not from
                                                                        // the file.
                                                                        drawingObj.imageHeight = drawingObj.imageData.Height;
                                                                        drawingObj.imageWidth = drawingObj.imageData.Width;
                                                                    }
                                                                    else
                                                                    {
                                                                        // For a blank field only the image is cleared. Any
                                                                        // URL or size set earlier on this object is left as
                                                                        // it was.
                                                                        drawingObj.imageData = null;
                                                                    }
                                                                    break;
                                                                case "drawingviewdescription":
                                                                    // The view description is stored whether or not the
                                                                    // drawing field held an image.
                                                                    drawingObj.drawingViewDescription = nodeChild3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Every child of Drawings gives an entry, whatever
                                                // its tag, and an entry is added even when its image
                                                // is empty.
                                                drawObjArray.Add(drawingObj);
                                                // Created again after every add so each array entry
                                                // is its own object. Without it, all entries would
                                                // share the last drawing's values.
                                                drawingObj = new DrawingObject();
                                            }
                                            drawObj = new DrawingObject[drawObjArray.Count];
                                            drawObjArray.CopyTo(drawObj);
                                            // Cleared so a later Drawings element, in this design
                                            // or another, starts from an empty list.
                                            drawObjArray.Clear();
                                            d6Statement.drawings = drawObj;
                                            break;
                                        case "recordattachements":
                                            attarchmentsObj = new RecordAttachmentsObject();
                                            // The same attachment pattern as under D4: one
                                            // candidate for each child, kept only if it passes the
                                            // non-empty check below.
                                            foreach (XmlNode nodeChild2 in nodeChild1.ChildNodes)
                                            {
                                                switch (nodeChild2.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode nodeChild3 in nodeChild2.ChildNodes)
                                                        {
                                                            switch (nodeChild3.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    attarchmentsObj.fileDescription = nodeChild3.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    attarchmentsObj.fileExtension = nodeChild3.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    attarchmentsObj.fileType = nodeChild3.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    attarchmentsObj.fileField = nodeChild3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // For example, a RecordAttachment with
                                                // FileDescription and FileType set but an empty
                                                // FileExtension element is dropped. Two children of
                                                // which one fails therefore give a one-element
                                                // array.
                                                if (attarchmentsObj.fileDescription != "" &&
                                                    attarchmentsObj.fileType != "" &&
                                                    attarchmentsObj.fileExtension != "")
                                                {
                                                    attarchmentsObjArray.Add(attarchmentsObj);
                                                }
                                                attarchmentsObj = new RecordAttachmentsObject();
                                            }
                                            // An attachments element whose candidates all fail the
                                            // check gives a zero-length array.
                                            recAtt = new RecordAttachmentsObject[attarchmentsObjArray.Count];
                                            attarchmentsObjArray.CopyTo(recAtt);
                                            attarchmentsObjArray.Clear();
                                            d6Statement.recAttachments = recAtt;
                                            break;
                                    }
                                }
                                d1NewDesign.d6DefinitiveStatement = d6Statement;
                                break;
                            case "d8publication":
                                // A fresh D8 object for each D8Publication element, so fields from
                                // an earlier D8 element in the same design are not merged in.
                                d8Publication = new D8PublicationObject();
                                foreach (XmlNode nodeChild1 in nodeChild.ChildNodes)
                                {
                                    switch (nodeChild1.Name.ToLower())
                                    {
                                        case "displaydrawing":
                                            // The DisplayDrawing tag sets displayDevice. The same
                                            // exact-text rule applies, so True gives false.
                                            if (nodeChild1.InnerText == "true" || nodeChild1.InnerText == "1")
                                            {
                                                d8Publication.displayDevice = true;
                                            }
                                            else
                                            {
                                                d8Publication.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            // The D8 drawing is saved as "ds" plus the image name,
                                            // with no counter. A second Drawing element overwrites
                                            // the same file name and replaces the stored object.
                                            drawingObj = new DrawingObject();
                                            // Unlike the D6 list, this Drawing element holds the
                                            // extension, field and view description directly, with
                                            // no inner Drawing wrapper and no counter.
                                            foreach (XmlNode nodeChild2 in nodeChild1.ChildNodes)
                                            {
                                                switch (nodeChild2.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        drawingObj.extenstion = nodeChild2.InnerText;
                                                        break;
                                                    case "drawingfield":
                                                        // A blank field clears only imageData. Any extension
                                                        // and description already read stay on the object.
                                                        if (nodeChild2.InnerText.Trim() != "")
                                                        {
                                                            drawingObj.imageData = cm.Base64ToImage(nodeChild2.InnerText);
                                                            // As in the D6 drawings, DrawingFileExtension must
                                                            // come before DrawingField for the saved file to get
                                                            // the right extension.
                                                            drawingObj.imageURL = cm.SaveImageToDisk(drawingObj.imageData,
                                                                drawingObj.extenstion, "ds" + imageName,
                                                                ConfigurationManager.AppSettings["DSImages"]);
                                                            drawingObj.imageHeight = drawingObj.imageData.Height;
                                                            drawingObj.imageWidth = drawingObj.imageData.Width;
                                                        }
                                                        else
                                                        {
                                                            drawingObj.imageData = null;
                                                        }
                                                        break;
                                                    case "drawingviewdescription":
                                                        drawingObj.drawingViewDescription = nodeChild2.InnerText;
                                                        break;
                                                }
                                            }
                                            // The object is stored even when no image was given,
                                            // so a D8 drawing with a blank field comes back with
                                            // imageData set to null.
                                            d8Publication.drawing = drawingObj;
                                            break;
                                        case "displayabstractimage":
                                            // Sets displayAbstractDevice under the same exact-text
                                            // rule.
                                            if (nodeChild1.InnerText == "true" || nodeChild1.InnerText == "1")
                                            {
                                                d8Publication.displayAbstractDevice = true;
                                            }
                                            else
                                            {
                                                d8Publication.displayAbstractDevice = false;
                                            }
                                            break;
                                        case "abstractimage":
                                            // The abstract image uses its own tag names
                                            // (AbstractFileExtension and AbstractField). It is
                                            // saved with the "dsA" prefix, so it does not clash
                                            // with the D8 drawing file.
                                            drawingObj = new DrawingObject();
                                            foreach (XmlNode nodeChild2 in nodeChild1.ChildNodes)
                                            {
                                                switch (nodeChild2.Name.ToLower())
                                                {
                                                    case "abstractfileextension":
                                                        drawingObj.extenstion = nodeChild2.InnerText;
                                                        break;
                                                    // Only the extension and the field are read for the
                                                    // abstract image. There is no view description case
                                                    // here.
                                                    case "abstractfield":
                                                        // The extension-first order also holds here:
                                                        // AbstractFileExtension must come before
                                                        // AbstractField for the saved file to get its
                                                        // extension.
                                                        if (nodeChild2.InnerText.Trim() != "")
                                                        {
                                                            drawingObj.imageData = cm.Base64ToImage(nodeChild2.InnerText);
                                                            drawingObj.imageURL = cm.SaveImageToDisk(drawingObj.imageData,
                                                                drawingObj.extenstion, "dsA" + imageName,
                                                                ConfigurationManager.AppSettings["DSImages"]);
                                                            drawingObj.imageHeight = drawingObj.imageData.Height;
                                                            drawingObj.imageWidth = drawingObj.imageData.Width;
                                                        }
                                                        else
                                                        {
                                                            drawingObj.imageData = null;
                                                        }
                                                        break;
                                                }
                                            }
                                            // Stored even when AbstractField was blank.
                                            d8Publication.abstractDrawing = drawingObj;
                                            break;
                                        case "abstract":
                                            // The abstract text is stored as given.
                                            d8Publication.designAbstract = nodeChild1.InnerText;
                                            break;
                                        case "recordattachements":
                                            // D8 attachments use the same non-empty filter and the
                                            // same shared list as the other attachment sections.
                                            attarchmentsObj = new RecordAttachmentsObject();
                                            foreach (XmlNode nodeChild2 in nodeChild1.ChildNodes)
                                            {
                                                switch (nodeChild2.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode nodeChild3 in nodeChild2.ChildNodes)
                                                        {
                                                            switch (nodeChild3.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    attarchmentsObj.fileDescription = nodeChild3.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    attarchmentsObj.fileExtension = nodeChild3.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    attarchmentsObj.fileType = nodeChild3.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    attarchmentsObj.fileField = nodeChild3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                if (attarchmentsObj.fileDescription != "" &&
                                                    attarchmentsObj.fileType != "" &&
                                                    attarchmentsObj.fileExtension != "")
                                                {
                                                    attarchmentsObjArray.Add(attarchmentsObj);
                                                }
                                                attarchmentsObj = new RecordAttachmentsObject();
                                            }
                                            recAtt = new RecordAttachmentsObject[attarchmentsObjArray.Count];
                                            attarchmentsObjArray.CopyTo(recAtt);
                                            attarchmentsObjArray.Clear();
                                            d8Publication.recAttachments = recAtt;
                                            break;
                                    }
                                }
                                d1NewDesign.d8Publication = d8Publication;
                                break;
                            // These are the design-level attachments, separate from those under
                            // D4, D6 and D8. The same filter for non-empty fields applies.
                            case "recordattachements":
                                attarchmentsObj = new RecordAttachmentsObject();
                                // One candidate for each child of the design-level
                                // RecordAttachements, filled only from RecordAttachment children.
                                foreach (XmlNode nodeChildChild4 in nodeChild.ChildNodes)
                                {
                                    switch (nodeChildChild4.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode nodeChildChild4Child5 in nodeChildChild4.ChildNodes)
                                            {
                                                switch (nodeChildChild4Child5.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        attarchmentsObj.fileDescription = nodeChildChild4Child5.InnerText;
                                                        break;
                                                    case "fileextension":
                                                        attarchmentsObj.fileExtension = nodeChildChild4Child5.InnerText;
                                                        break;
                                                    case "filetype":
                                                        attarchmentsObj.fileType = nodeChildChild4Child5.InnerText;
                                                        break;
                                                    case "filefield":
                                                        attarchmentsObj.fileField = nodeChildChild4Child5.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    if (attarchmentsObj.fileDescription != "" &&
                                        attarchmentsObj.fileType != "" &&
                                        attarchmentsObj.fileExtension != "")
                                    {
                                        attarchmentsObjArray.Add(attarchmentsObj);
                                    }
                                    // Created again after each child, whether or not the candidate
                                    // was kept.
                                    attarchmentsObj = new RecordAttachmentsObject();
                                }
                                recAtt = new RecordAttachmentsObject[attarchmentsObjArray.Count];
                                attarchmentsObjArray.CopyTo(recAtt);
                                attarchmentsObjArray.Clear();
                                // A later design-level RecordAttachements element in the same
                                // design replaces this array.
                                d1NewDesign.recAttachments = recAtt;
                                break;
                        }
                    }
                    // Every design that is read is marked Pending, whatever its content.
                    d1NewDesign.recordStatus = "Pending";
                    // The column order is UniqueNo, Title, Class, Status. Articles go into Title
                    // and the classification number goes into Class.
                    myDView.Table.Rows.Add(new string[] { d1NewDesign.uniqueReference, d1NewDesign.articles, d1NewDesign.internationalClassificationNumber, d1NewDesign.recordStatus });
                }
            }
            catch (Exception ex)
            {
                // The local log is written first, so the error is recorded even if the remote call
                // below fails.
                cm.AddErrorLog(
                    cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                    cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The view is dropped along with the design, so no partial result survives the
                // error.
                myDView = null;
                // Setting the design to null here is what makes the method return null after any
                // error, whether the remote report below succeeds or not.
                d1NewDesign = null;

                try
                {
                    // If creating the client or making the call throws, the inner catch handles it
                    // and the method still returns null.
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    // TLS 1.2 is set for the whole process just before the service call. It
                    // affects every later connection in the application.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote report adds the exception type and stack trace, which the local
                    // log leaves out.
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                        "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace,
                        "CUBA Desktop Client" + " - " + "Version " + cm.AssemblyVersion, GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    // If the remote report fails, it is ignored and null is returned, the same
                    // as after any other logged error.
                    return d1NewDesign;
                }
            }
            finally
            {
                // The reader is null only when its constructor threw. Closing it releases the file
                // handle on both success and failure.
                if (reader != null)
                {
                    // This also runs after the return inside the inner catch, so the reader is
                    // closed on that path too.
                    reader.Close();
                }
            }
            // Reached after a normal read, or after a parse error that was logged. After an
            // error the value returned is null.
            return d1NewDesign;
        }
        #endregion
    }
}

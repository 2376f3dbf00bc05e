/*
 * Parses a late-lodgement batch XML file into lodgement objects. The two D5ReadObject overloads
 * load the document, read the BatchDetails children into a local batch object, then walk each
 * D5LateLodgement element, building its applicants, address for service and attachments, and
 * return one record. D5ReadObjectArray walks the root's children by name and collects every record
 * into an array. GetD5CostReference pulls out only the estimated batch cost and the unique
 * reference. Each method opens its own XmlTextReader and closes it in finally; on any exception it
 * writes a local error log, then tries a remote SOAP error log whose own failures are ignored.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Xml;
using System.Data;
using System.Windows.Forms;

namespace TorteVik.Classes
{
    /// <summary>
    /// Summary description for Designs.
    /// </summary>
    partial class Designs
    {
        /// <summary>
        /// Helper instance shared by every method here. It supplies the configured log folder and
        /// file names, writes the local error log, and reports the current method name and the
        /// assembly version used in remote error reports.
        /// </summary>
        private CommonModules cm = new CommonModules();

        /// <summary>
        /// Reads the batch file and returns one lodgement record. Each D5LateLodgement element
        /// replaces the record built so far, so only the last one in the file is returned. If the
        /// batch has no records, a new empty object is returned. On any exception, null is
        /// returned. Only
        /// attachments whose description, type and extension are all non-empty are kept.
        /// </summary>
        public D5LateLodgementObject D5ReadObject(string xmlFile, string imageName)
        {
            //Create an empty DataView
            DataView dataView = new DataView(new DataTable("XmlData"));
            // Four text columns. Each parsed record later adds one row whose string array is
            // matched to these columns by position, so the column order and the array order must
            // stay in step.
            dataView.Table.Columns.Add("UniqueNo");
            dataView.Table.Columns.Add("Title");
            dataView.Table.Columns.Add("Class");
            dataView.Table.Columns.Add("Status");

            D5LateLodgementObject d5LateLodgementObject = new D5LateLodgementObject();
            BatchObject batchObject = new BatchObject();
            XmlDocument xmldoc = new XmlDocument();
            // Declared outside the try so the finally block can close it. It stays null when the
            // XmlTextReader constructor throws, which the null check in finally allows for.
            XmlTextReader reader = null;
            ApplicantObject applicantForServiceObject = new ApplicantObject();
            ApplicantObject applicantObject = new ApplicantObject();
            RecordAttachmentsObject recAttachmentsObject = new RecordAttachmentsObject();
            string fileName = System.IO.Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject recBatchObject = new BatchObject();

            ApplicantObject[] applicantObjectArray;
            RecordAttachmentsObject[] recAttachmentsObjectArray;

            ArrayList arrNewObject = new ArrayList();
            // Scratch lists reused across every record in the loop. Each block that fills one
            // copies it into a typed array and clears it before moving on, so entries never carry
            // from one record into the next.
            ArrayList applicantArray = new ArrayList();
            ArrayList feesArray = new ArrayList();
            ArrayList recAttArray = new ArrayList();

            try
            {
                // XmlTextReader opens the given path. A missing or unreadable file throws here and
                // goes straight to the catch.
                reader = new XmlTextReader(xmlFile);
                // With WhitespaceHandling.None, indentation and line breaks between elements
                // produce no nodes. The ChildNodes loops below therefore see elements, plus any
                // comments or processing instructions, rather than whitespace text nodes.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // A null XmlResolver stops the reader from fetching external DTDs or entities the
                // file refers to.
                reader.XmlResolver = null;

                // Builds the whole DOM in memory before any parsing. Malformed XML throws here,
                // and no record is built.
                xmldoc.Load(reader);
                batchObject = new BatchObject();
                // XPath name matching is case-sensitive, so the root must be exactly
                // D5LATELODGEMENT_BATCH and the child exactly BatchDetails. The element names
                // inside are matched case-insensitively because the switch lowercases them.
                XmlNodeList xmlbatchNodelist = xmldoc.SelectNodes("/D5LATELODGEMENT_BATCH/BatchDetails");
                foreach (XmlNode nodeXml in xmlbatchNodelist)
                {
                    // The same batch object is reused for every BatchDetails element. With more
                    // than one, later values overwrite earlier ones field by field, and fields
                    // found in only one of them survive.
                    foreach (XmlNode node in nodeXml.ChildNodes)
                    {
                        // Names the switch does not list fall through and are ignored. A repeated
                        // name overwrites the earlier value.
                        switch (node.Name.ToLower())
                        {
                            case "batchnumber":
                                batchObject.batchNumber = node.InnerText;
                                break;
                            case "uniquecode":
                                batchObject.uniqueCode = node.InnerText;
                                break;
                            case "useraccount":
                                batchObject.userAccount = node.InnerText;
                                break;
                            case "estimatedbatchcost":
                                batchObject.estimatedBatchCost = node.InnerText;
                                break;
                            case "paymentmethod":
                                batchObject.paymentMethod = node.InnerText;
                                break;
                            case "creationdate":
                                batchObject.creationDate = node.InnerText;
                                break;
                        }
                    }
                }

                // Same case-sensitive XPath rule: a record element spelled in different case, such
                // as d5latelodgement, is not selected at all.
                XmlNodeList xmlNodelist = xmldoc.SelectNodes("/D5LATELODGEMENT_BATCH/D5LateLodgement");
                // The record count is derived from the number of matched elements, not read from
                // the file. For example, three D5LateLodgement elements give the string "3".
                batchObject.recordCount = xmlNodelist.Count.ToString();
                foreach (XmlNode nodeXml in xmlNodelist)
                {
                    double totalFee = 0;
                    // A fresh object per record keeps fields from one record out of the next. A
                    // record that lacks an element leaves that field at the object's initial
                    // value.
                    d5LateLodgementObject = new D5LateLodgementObject();

                    // Children are processed in document order. An element that appears twice
                    // overwrites the earlier value; for Applicants or RecordAttachements, the
                    // later block's array replaces the earlier one.
                    foreach (XmlNode node in nodeXml.ChildNodes)
                    {
                        switch (node.Name.ToLower())
                        {
                            case "applicationnumber":
                                d5LateLodgementObject.applicationNumber = node.InnerText;
                                break;
                            case "useofficedata":
                                // The text is lowercased before the comparison with "true", so
                                // "True" or "TRUE" also count. "1" is the only other true value;
                                // anything else, including blank text, gives false.
                                if (node.InnerText.ToLower() == "true" || node.InnerText == "1")
                                {
                                    d5LateLodgementObject.useOfficeData = true;
                                }
                                else
                                {
                                    d5LateLodgementObject.useOfficeData = false;
                                }

                                break;
                            case "articles":
                                d5LateLodgementObject.title = node.InnerText;
                                break;
                            case "uniquereference":
                                d5LateLodgementObject.uniqueReference = node.InnerText;
                                break;
                            // Every child of Applicants becomes one entry. Children named
                            // Applicant fill the fields, while a child with any other name still
                            // adds an ApplicantObject with no field set from the XML.
                            case "applicants":
                                applicantObject = new ApplicantObject();
                                foreach (XmlNode nodeInXml in node.ChildNodes)
                                {
                                    switch (nodeInXml.Name.ToLower())
                                    {
                                        case "applicant":
                                            // Fields inside one Applicant element; a repeated
                                            // field, such as two Name elements, keeps the last
                                            // value.
                                            foreach (XmlNode applicantInNode in nodeInXml.ChildNodes)
                                            {
                                                switch (applicantInNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicantObject.name = applicantInNode.InnerText;
                                                        break;
                                                    case "address":
                                                        applicantObject.address = applicantInNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicantObject.countryCode = applicantInNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicantObject.zipCode = applicantInNode.InnerText;
                                                        break;
                                                    case "town":
                                                        applicantObject.town = applicantInNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicantObject.phone = applicantInNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicantObject.fax = applicantInNode.InnerText;
                                                        break;
                                                    case "email":
                                                        applicantObject.email = applicantInNode.InnerText;
                                                        break;
                                                    case "displayowncountry":
                                                        // Unlike useOfficeData, this comparison is
                                                        // case-sensitive. "true" or "1" give true, but
                                                        // "True" gives false.
                                                        if (applicantInNode.InnerText == "true" || applicantInNode.InnerText == "1")
                                                        {
                                                            applicantObject.displayOwnCountry = true;
                                                        }
                                                        else
                                                        {
                                                            applicantObject.displayOwnCountry = false;
                                                        }

                                                        break;
                                                }
                                            }
                                            break;
                                    }

                                    // This sits after the switch, so it runs for every child of
                                    // Applicants, whatever its name.
                                    applicantArray.Add(applicantObject);
                                    // The list holds references. Without a new instance here,
                                    // every entry would be the same object, holding the values of
                                    // the last applicant parsed.
                                    applicantObject = new ApplicantObject();
                                }
                                // Copy, then clear. If a record with two applicants is followed by
                                // one with a single applicant, the clear is what makes the second
                                // record's array hold one entry instead of three.
                                applicantObjectArray = new ApplicantObject[applicantArray.Count];
                                applicantArray.CopyTo(applicantObjectArray);
                                applicantArray.Clear();
                                d5LateLodgementObject.applicant = applicantObjectArray;
                                break;

                            // The fields sit directly under AddressForService with no nested
                            // element, and displayOwnCountry is not read here. If the element
                            // appears twice in a record, the second one replaces the first.
                            case "addressforservice":
                                applicantForServiceObject = new ApplicantObject();
                                foreach (XmlNode nodeInXml in node.ChildNodes)
                                {
                                    switch (nodeInXml.Name.ToLower())
                                    {
                                        case "name":
                                            applicantForServiceObject.name = nodeInXml.InnerText;
                                            break;
                                        case "address":
                                            applicantForServiceObject.address = nodeInXml.InnerText;
                                            break;
                                        case "countrycode":
                                            applicantForServiceObject.countryCode = nodeInXml.InnerText;
                                            break;
                                        case "zipcode":
                                            applicantForServiceObject.zipCode = nodeInXml.InnerText;
                                            break;
                                        case "town":
                                            applicantForServiceObject.town = nodeInXml.InnerText;
                                            break;
                                        case "phone":
                                            applicantForServiceObject.phone = nodeInXml.InnerText;
                                            break;
                                        case "fax":
                                            applicantForServiceObject.fax = nodeInXml.InnerText;
                                            break;
                                        case "email":
                                            applicantForServiceObject.email = nodeInXml.InnerText;
                                            break;
                                    }
                                }
                                // Assigned once the block's children are read, so a partly parsed
                                // block is never attached if an exception interrupts the loop.
                                d5LateLodgementObject.addressForService = applicantForServiceObject;
                                break;
                            // The element name is matched as written, recordattachements. A child
                            // with a name other than RecordAttachment still reaches the filter
                            // below, with no field set from the XML.
                            case "recordattachements":
                                recAttachmentsObject = new RecordAttachmentsObject();
                                foreach (XmlNode nodeInXml in node.ChildNodes)
                                {
                                    switch (nodeInXml.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode nodeXmlRecInNode in nodeInXml.ChildNodes)
                                            {
                                                switch (nodeXmlRecInNode.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        recAttachmentsObject.fileDescription = nodeXmlRecInNode.InnerText;
                                                        break;
                                                    case "fileextension":
                                                        recAttachmentsObject.fileExtension = nodeXmlRecInNode.InnerText;
                                                        break;
                                                    case "filetype":
                                                        recAttachmentsObject.fileType = nodeXmlRecInNode.InnerText;
                                                        break;
                                                    case "filefield":
                                                        recAttachmentsObject.fileField = nodeXmlRecInNode.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }

                                    // fileField is not part of this test. The check compares
                                    // against the empty string only, so a field the XML never
                                    // supplied passes or fails depending on its initial value in
                                    // RecordAttachmentsObject.
                                    if (recAttachmentsObject.fileDescription != "" && recAttachmentsObject.fileType != "" && recAttachmentsObject.fileExtension != "")
                                    {
                                        recAttArray.Add(recAttachmentsObject);
                                    }

                                    // A new instance for each child, for the same reason as with
                                    // applicants: the list keeps references, not copies.
                                    recAttachmentsObject = new RecordAttachmentsObject();
                                }

                                // Same copy-and-clear pattern as the applicants. A record whose
                                // attachments all fail the filter gets a zero-length array.
                                recAttachmentsObjectArray = new RecordAttachmentsObject[recAttArray.Count];
                                recAttArray.CopyTo(recAttachmentsObjectArray);
                                recAttArray.Clear();
                                d5LateLodgementObject.recAttachments = recAttachmentsObjectArray;
                                break;
                        }
                    }

                    // The status is fixed for every record, because no status element is read from
                    // the XML.
                    d5LateLodgementObject.recordStatus = "Pending";
                    DataRowCollection rowCollecton = dataView.Table.Rows;
                    // One row per record, in the column order set up at the top.
                    rowCollecton.Add(new string[] {
                        d5LateLodgementObject.applicationNumber,
                        d5LateLodgementObject.title,
                        d5LateLodgementObject.title,
                        d5LateLodgementObject.recordStatus
                    });
                }
            }
            catch (Exception exception)
            {
                // Null marks a failed read here, as distinct from the empty object returned for a
                // file with no records. Any record already parsed is discarded.
                d5LateLodgementObject = null;
                // The local log path is the configured folder and the configured file name joined
                // by plain concatenation, so any separator has to come from the configured values
                // themselves.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(),
                    "Internal Error", "Error catched in the specific method." + exception.Message);
                dataView = null;

                // Remote reporting has its own try with an empty catch. A network or service
                // failure here never replaces the original error or escapes the method.
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Sets the process-wide ServicePointManager protocol to TLS 1.2 before the
                    // call. The setting affects later connections made through ServicePointManager
                    // anywhere in the process, not just this client.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Sends GlobalVariables.userAccount, userAccountPWD and servKey with the
                    // exception type, message and stack trace, plus a client label carrying the
                    // version from cm.AssemblyVersion and the current method name.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exception.GetType()?.ToString() + " - " + exception.Message + " - " + exception.StackTrace,
                                        "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod()
                                        , GlobalVariables.servKey);
                    
                }
                catch (Exception)
                {
                    
                }
            }
            finally
            {
                // Runs on both success and failure, so the file handle is released even when
                // loading or parsing throws.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return d5LateLodgementObject;
        }


        /// <summary>
        /// Performs the same parse as the two-argument overload, with two differences the caller
        /// sees. When several D5LateLodgement elements exist, only the last one's object is
        /// returned, because each iteration replaces it. On an exception, the catch leaves the
        /// result as it was, so the method returns whatever object existed at that moment, partly
        /// filled or empty. It never returns null.
        /// </summary>
        public D5LateLodgementObject D5ReadObject(string xmlFile)
        {
            //Create an empty DataView
            DataView dataView = new DataView(new DataTable("XmlData"));
            dataView.Table.Columns.Add("UniqueNo");
            dataView.Table.Columns.Add("Title");
            dataView.Table.Columns.Add("Class");
            dataView.Table.Columns.Add("Status");

            // Returned as is when the XPath below matches no record element, since the loop body
            // never runs.
            D5LateLodgementObject d5LateLodgementObject = new D5LateLodgementObject();
            BatchObject batchObject = new BatchObject();
            XmlDocument xmldoc = new XmlDocument();
            XmlTextReader reader = null;
            ApplicantObject applicantForServiceObject = new ApplicantObject();
            ApplicantObject applicantObject = new ApplicantObject();
            RecordAttachmentsObject recAttachmentsObject = new RecordAttachmentsObject();
            string fileName = System.IO.Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject recBatchObject = new BatchObject();

            P10FeesPayableObject[] p10FeesPayableObjectArray;
            ApplicantObject[] applicantObjectArray;
            RecordAttachmentsObject[] recAttachmentsObjectArray;

            ArrayList arrNewObject = new ArrayList();
            ArrayList applicantArray = new ArrayList();
            ArrayList feesArray = new ArrayList();
            ArrayList recAttArray = new ArrayList();

            try
            {
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;

                // If loading fails, control reaches the catch before any record is built, and this
                // method then returns the empty object created above.
                xmldoc.Load(reader);
                batchObject = new BatchObject();
                // Batch fields go into a local object exactly as in the other overload. The root
                // and BatchDetails names must match the XPath in exact case.
                XmlNodeList xmlbatchNodelist = xmldoc.SelectNodes("/D5LATELODGEMENT_BATCH/BatchDetails");
                foreach (XmlNode nodeXml in xmlbatchNodelist)
                {
                    // Later BatchDetails elements overwrite matching fields of the same object,
                    // because it is not renewed per element.
                    foreach (XmlNode node in nodeXml.ChildNodes)
                    {
                        switch (node.Name.ToLower())
                        {
                            case "batchnumber":
                                batchObject.batchNumber = node.InnerText;
                                break;
                            case "uniquecode":
                                batchObject.uniqueCode = node.InnerText;
                                break;
                            case "useraccount":
                                batchObject.userAccount = node.InnerText;
                                break;
                            case "estimatedbatchcost":
                                batchObject.estimatedBatchCost = node.InnerText;
                                break;
                            case "paymentmethod":
                                batchObject.paymentMethod = node.InnerText;
                                break;
                            case "creationdate":
                                batchObject.creationDate = node.InnerText;
                                break;
                        }
                    }
                }

                XmlNodeList xmlNodelist = xmldoc.SelectNodes("/D5LATELODGEMENT_BATCH/D5LateLodgement");
                // Counts the matched record elements, so two of them give "2". A RecordCount
                // element in the file is not read by this switch.
                batchObject.recordCount = xmlNodelist.Count.ToString();
                foreach (XmlNode nodeXml in xmlNodelist)
                {
                    double totalFee = 0;
                    // Each iteration starts over, so after the loop this variable holds the last
                    // record parsed.
                    d5LateLodgementObject = new D5LateLodgementObject();

                    foreach (XmlNode node in nodeXml.ChildNodes)
                    {
                        switch (node.Name.ToLower())
                        {
                            case "applicationnumber":
                                d5LateLodgementObject.applicationNumber = node.InnerText;
                                break;
                            case "useofficedata":
                                // Case-insensitive for "true" and exact for "1"; any other text,
                                // blank included, gives false.
                                if (node.InnerText.ToLower() == "true" || node.InnerText == "1")
                                {
                                    d5LateLodgementObject.useOfficeData = true;
                                }
                                else
                                {
                                    d5LateLodgementObject.useOfficeData = false;
                                }

                                break;
                            case "articles":
                                d5LateLodgementObject.title = node.InnerText;
                                break;
                            case "uniquereference":
                                d5LateLodgementObject.uniqueReference = node.InnerText;
                                break;
                            
                            // One entry per child of Applicants, named Applicant or not; only
                            // Applicant children have their fields filled.
                            case "applicants":
                                applicantObject = new ApplicantObject();
                                foreach (XmlNode nodeInXml in node.ChildNodes)
                                {
                                    switch (nodeInXml.Name.ToLower())
                                    {
                                        case "applicant":
                                            foreach (XmlNode applicantInNode in nodeInXml.ChildNodes)
                                            {
                                                switch (applicantInNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicantObject.name = applicantInNode.InnerText;
                                                        break;
                                                    case "address":
                                                        applicantObject.address = applicantInNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicantObject.countryCode = applicantInNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicantObject.zipCode = applicantInNode.InnerText;
                                                        break;
                                                    case "town":
                                                        applicantObject.town = applicantInNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicantObject.phone = applicantInNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicantObject.fax = applicantInNode.InnerText;
                                                        break;
                                                    case "email":
                                                        applicantObject.email = applicantInNode.InnerText;
                                                        break;
                                                    case "displayowncountry":
                                                        // Exact-case match, so "TRUE" gives false here, even
                                                        // though the same text counts as true for
                                                        // useOfficeData.
                                                        if (applicantInNode.InnerText == "true" || applicantInNode.InnerText == "1")
                                                        {
                                                            applicantObject.displayOwnCountry = true;
                                                        }
                                                        else
                                                        {
                                                            applicantObject.displayOwnCountry = false;
                                                        }
                                                        
                                                        break;
                                                }
                                            }
                                            break;
                                    }

                                    // Runs after the switch for every child, then a fresh instance
                                    // is made so list entries stay distinct objects.
                                    applicantArray.Add(applicantObject);
                                    applicantObject = new ApplicantObject();
                                }
                                // The shared list is emptied after copying so the next record
                                // starts with no applicants.
                                applicantObjectArray = new ApplicantObject[applicantArray.Count];
                                applicantArray.CopyTo(applicantObjectArray);
                                applicantArray.Clear();
                                d5LateLodgementObject.applicant = applicantObjectArray;
                                break;

                            // Direct children give the address-for-service fields. Unknown names
                            // are skipped, and the object is attached only after the loop
                            // finishes.
                            case "addressforservice":
                                applicantForServiceObject = new ApplicantObject();
                                foreach (XmlNode nodeInXml in node.ChildNodes)
                                {
                                    switch (nodeInXml.Name.ToLower())
                                    {
                                        case "name":
                                            applicantForServiceObject.name = nodeInXml.InnerText;
                                            break;
                                        case "address":
                                            applicantForServiceObject.address = nodeInXml.InnerText;
                                            break;
                                        case "countrycode":
                                            applicantForServiceObject.countryCode = nodeInXml.InnerText;
                                            break;
                                        case "zipcode":
                                            applicantForServiceObject.zipCode = nodeInXml.InnerText;
                                            break;
                                        case "town":
                                            applicantForServiceObject.town = nodeInXml.InnerText;
                                            break;
                                        case "phone":
                                            applicantForServiceObject.phone = nodeInXml.InnerText;
                                            break;
                                        case "fax":
                                            applicantForServiceObject.fax = nodeInXml.InnerText;
                                            break;
                                        case "email":
                                            applicantForServiceObject.email = nodeInXml.InnerText;
                                            break;
                                    }
                                }
                                d5LateLodgementObject.addressForService = applicantForServiceObject;
                                break;
                            // Children of the attachments element are read one by one, and each is
                            // kept or dropped by the filter below.
                            case "recordattachements":
                                recAttachmentsObject = new RecordAttachmentsObject();
                                foreach (XmlNode nodeInXml in node.ChildNodes)
                                {
                                    switch (nodeInXml.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode nodeXmlRecInNode in nodeInXml.ChildNodes)
                                            {
                                                switch (nodeXmlRecInNode.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        recAttachmentsObject.fileDescription = nodeXmlRecInNode.InnerText;
                                                        break;
                                                    case "fileextension":
                                                        recAttachmentsObject.fileExtension = nodeXmlRecInNode.InnerText;
                                                        break;
                                                    case "filetype":
                                                        recAttachmentsObject.fileType = nodeXmlRecInNode.InnerText;
                                                        break;
                                                    case "filefield":
                                                        recAttachmentsObject.fileField = nodeXmlRecInNode.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }

                                    // Three of the four fields are tested against the empty
                                    // string. For example, an attachment whose FileType element is
                                    // empty is dropped, while an empty FileField does not matter.
                                    if (recAttachmentsObject.fileDescription != "" && recAttachmentsObject.fileType != "" && recAttachmentsObject.fileExtension != "")
                                    {
                                        recAttArray.Add(recAttachmentsObject);
                                    }

                                    recAttachmentsObject = new RecordAttachmentsObject();
                                }

                                // Copy then clear, so one record's attachments never appear in the
                                // next record's array.
                                recAttachmentsObjectArray = new RecordAttachmentsObject[recAttArray.Count];
                                recAttArray.CopyTo(recAttachmentsObjectArray);
                                recAttArray.Clear();
                                d5LateLodgementObject.recAttachments = recAttachmentsObjectArray;
                                break;
                        }
                    }

                    // Every record gets the same fixed status; the XML supplies none.
                    d5LateLodgementObject.recordStatus = "Pending";
                    DataRowCollection rowCollecton = dataView.Table.Rows;
                    rowCollecton.Add(new string[] {
                        d5LateLodgementObject.applicationNumber,
                        d5LateLodgementObject.title,
                        d5LateLodgementObject.title,
                        d5LateLodgementObject.recordStatus
                    });
                }
            }
            catch (Exception exception)
            {
                // The result is not cleared here, so the caller can receive a partly built record
                // after an error rather than null.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(),
                    "Internal Error", "Error catched in the specific method." + exception.Message);
                dataView = null;

                // Failures of the remote error report are swallowed, so this catch block itself
                // cannot throw from that call.
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exception.GetType()?.ToString() + " - " + exception.Message + " - " + exception.StackTrace,
                                        "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod()
                                        , GlobalVariables.servKey);
                    
                }
                catch (Exception)
                {
                    
                }
            }
            finally
            {
                // Closes the file whether parsing finished or threw; the check covers a reader
                // that was never created.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return d5LateLodgementObject;
        }

        /// <summary>
        /// Returns every lodgement record in the file as an array, in document order. Unlike the
        /// D5ReadObject overloads, it walks the DOM by hand and compares lowercased names, so the
        /// root, BatchDetails and D5LateLodgement elements match in any case. It keeps every
        /// attachment without filtering. It returns null when any exception occurs, and a
        /// zero-length array when the root is missing or has no record elements.
        /// </summary>
        public D5LateLodgementObject[] D5ReadObjectArray(string xmlFile)
        {
            //Create an empty DataView
            DataView dataView = new DataView(new DataTable("XmlData"));
            dataView.Table.Columns.Add("UniqueNo");
            dataView.Table.Columns.Add("Title");
            dataView.Table.Columns.Add("Class");
            dataView.Table.Columns.Add("Status");

            D5LateLodgementObject d5LateLodgementObject = new D5LateLodgementObject();
            BatchObject batchObject = new BatchObject();
            XmlDocument xmldoc = new XmlDocument();
            XmlTextReader reader = null;
            ArrayList arrNewObject = new ArrayList();
            // Stays null unless the whole parse completes, which is how a failure shows to the
            // caller.
            D5LateLodgementObject[] d5LateLodgementObjectArray = null;
            ApplicantObject applicantForServiceObject = new ApplicantObject();
            ApplicantObject applicantObject = new ApplicantObject();
            RecordAttachmentsObject recAttachmentsObject = new RecordAttachmentsObject();
            string fileName = System.IO.Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject recBatchObject = new BatchObject();

            P10FeesPayableObject[] p10FeesPayableObjectArray;
            ApplicantObject[] applicantObjectArray;
            RecordAttachmentsObject[] recAttachmentsObjectArray;

            ArrayList applicantArray = new ArrayList();
            ArrayList feesArray = new ArrayList();
            ArrayList recAttArray = new ArrayList();
            ArrayList recAttArray2 = new ArrayList();

            try
            {
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;

                xmldoc.Load(reader);
                recBatchObject = new BatchObject();
                // Top-level nodes can include the XML declaration and comments besides the root
                // element. Only the node whose lowercased name is d5latelodgement_batch is
                // processed.
                XmlNodeList xmlrootNodelist = xmldoc.ChildNodes;
                foreach (XmlNode nodexml in xmlrootNodelist)
                {
                    if (nodexml.Name.ToLower() == "d5latelodgement_batch")
                    {
                        XmlNodeList xmlChildNodelist = nodexml.ChildNodes;
                        // Children are handled in document order, so BatchDetails and record
                        // elements may appear in any order or interleaved.
                        foreach (XmlNode nodeChildxml in xmlChildNodelist)
                        {
                            if (nodeChildxml.Name.ToLower() == "batchdetails")
                            {
                                // A new batch object for each BatchDetails element, so with more
                                // than one, the last replaces the earlier ones entirely rather
                                // than merging fields.
                                recBatchObject = new BatchObject();
                                foreach (XmlNode node in nodeChildxml)
                                {
                                    switch (node.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            recBatchObject.batchNumber = node.InnerText;
                                            break;
                                        case "uniquecode":
                                            recBatchObject.uniqueCode = node.InnerText;
                                            break;
                                        case "useraccount":
                                            recBatchObject.userAccount = node.InnerText;
                                            break;
                                        // Here the record count is read as text from the file, not
                                        // counted from the elements as the other methods do.
                                        case "recordcount":
                                            recBatchObject.recordCount = node.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // Blank or whitespace-only cost text becomes "0".
                                            // Non-blank text is stored untrimmed, so " 12.50 "
                                            // keeps its spaces; the trim is only used for the
                                            // test.
                                            if (node.InnerText.Trim() != "")
                                            {
                                                recBatchObject.estimatedBatchCost = node.InnerText;
                                            }
                                            else
                                            {
                                                recBatchObject.estimatedBatchCost = "0";
                                            }
                                            
                                            break;
                                        case "paymentmethod":
                                            recBatchObject.paymentMethod = node.InnerText;
                                            break;
                                        case "creationdate":
                                            recBatchObject.creationDate = node.InnerText;
                                            break;
                                    }
                                }
                            }
                          
                            else if (nodeChildxml.Name.ToLower() == "d5latelodgement")
                            {
                                // A new record object for each D5LateLodgement element found under
                                // the root.
                                d5LateLodgementObject = new D5LateLodgementObject();
                                double totalFee = 0;
                                foreach (XmlNode node in nodeChildxml)
                                {
                                    switch (node.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            d5LateLodgementObject.applicationNumber = node.InnerText;
                                            break;
                                        case "useofficedata":
                                            // Lowercased comparison with "true" plus an exact "1";
                                            // everything else gives false.
                                            if (node.InnerText.ToLower() == "true" || node.InnerText == "1")
                                            {
                                                d5LateLodgementObject.useOfficeData = true;
                                            }
                                            else
                                            {
                                                d5LateLodgementObject.useOfficeData = false;
                                            }

                                            break;
                                        case "articles":
                                            d5LateLodgementObject.title = node.InnerText;
                                            break;
                                        case "uniquereference":
                                            d5LateLodgementObject.uniqueReference = node.InnerText;
                                            break;
                                        // As in the other methods, every child of Applicants
                                        // produces one entry, whether or not it is named
                                        // Applicant.
                                        case "applicants":
                                            applicantObject = new ApplicantObject();
                                            foreach (XmlNode nodeInXml in node.ChildNodes)
                                            {
                                                switch (nodeInXml.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode applicantInNode in nodeInXml.ChildNodes)
                                                        {
                                                            switch (applicantInNode.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantObject.name = applicantInNode.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantObject.address = applicantInNode.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantObject.countryCode = applicantInNode.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantObject.zipCode = applicantInNode.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantObject.town = applicantInNode.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantObject.phone = applicantInNode.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantObject.fax = applicantInNode.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantObject.email = applicantInNode.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Exact-case comparison, unlike the lowercased
                                                                    // useOfficeData test above.
                                                                    if (applicantInNode.InnerText == "true" || applicantInNode.InnerText == "1")
                                                                    {
                                                                        applicantObject.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObject.displayOwnCountry = false;
                                                                    }
                                                                    
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                                // Added after the switch, so children with any name
                                                // contribute an entry; the fresh instance keeps
                                                // entries distinct.
                                                applicantArray.Add(applicantObject);
                                                applicantObject = new ApplicantObject();
                                            }
                                            // Copy then clear, so each record's array holds only
                                            // its own applicants.
                                            applicantObjectArray = new ApplicantObject[applicantArray.Count];
                                            applicantArray.CopyTo(applicantObjectArray);
                                            applicantArray.Clear();
                                            d5LateLodgementObject.applicant = applicantObjectArray;
                                            break;

                                        case "addressforservice":
                                            // A new object for each AddressForService element; its
                                            // direct children fill the fields, and
                                            // displayOwnCountry is not read.
                                            applicantForServiceObject = new ApplicantObject();
                                            foreach (XmlNode nodeInXml in node.ChildNodes)
                                            {
                                                switch (nodeInXml.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicantForServiceObject.name = nodeInXml.InnerText;
                                                        break;
                                                    case "address":
                                                        applicantForServiceObject.address = nodeInXml.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicantForServiceObject.countryCode = nodeInXml.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicantForServiceObject.zipCode = nodeInXml.InnerText;
                                                        break;
                                                    case "town":
                                                        applicantForServiceObject.town = nodeInXml.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicantForServiceObject.phone = nodeInXml.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicantForServiceObject.fax = nodeInXml.InnerText;
                                                        break;
                                                    case "email":
                                                        applicantForServiceObject.email = nodeInXml.InnerText;
                                                        break;
                                                }
                                            }
                                            d5LateLodgementObject.addressForService = applicantForServiceObject;
                                            break;
                                        // No filter in this method: every child of the attachments
                                        // element is added, including ones with empty fields. The
                                        // same file can therefore yield more attachments here than
                                        // from D5ReadObject.
                                        case "recordattachements":
                                            recAttachmentsObject = new RecordAttachmentsObject();
                                            foreach (XmlNode nodeInXml in node.ChildNodes)
                                            {
                                                switch (nodeInXml.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode nodeXmlRecInNode in nodeInXml.ChildNodes)
                                                        {
                                                            switch (nodeXmlRecInNode.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttachmentsObject.fileDescription = nodeXmlRecInNode.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttachmentsObject.fileExtension = nodeXmlRecInNode.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttachmentsObject.fileType = nodeXmlRecInNode.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recAttachmentsObject.fileField = nodeXmlRecInNode.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }

                                               
                                                // Added unconditionally, then replaced with a fresh
                                                // instance so that list entries do not share one
                                                // object.
                                                recAttArray.Add(recAttachmentsObject);
                                                recAttachmentsObject = new RecordAttachmentsObject();
                                            }

                                            // Copy then clear the shared list before the next
                                            // record.
                                            recAttachmentsObjectArray = new RecordAttachmentsObject[recAttArray.Count];
                                            recAttArray.CopyTo(recAttachmentsObjectArray);
                                            recAttArray.Clear();
                                            d5LateLodgementObject.recAttachments = recAttachmentsObjectArray;
                                            break;
                                    }
                                }

                                d5LateLodgementObject.recordStatus = "Pending";
                                // Added by reference. The reassignment just below keeps the
                                // variable from pointing at an object that is already in the list.
                                arrNewObject.Add(d5LateLodgementObject);

                                
                                d5LateLodgementObject = new D5LateLodgementObject();
                            }
                        }
                    }
                }

                // The typed array is built only after the whole tree has been walked. An exception
                // anywhere before this leaves the result null, and the partial list is dropped.
                d5LateLodgementObjectArray = new D5LateLodgementObject[arrNewObject.Count];
                arrNewObject.CopyTo(d5LateLodgementObjectArray);
                arrNewObject.Clear();
            }
            catch (Exception exception)
            {
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(),
                    "Internal Error", "Error catched in the specific method." + exception.Message);
                // Local logging comes first, so the error is recorded on disk even if the remote
                // report below cannot be sent.
                dataView = null;

                try
                {
                    // Same remote report as the other methods, with its own failures swallowed.
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exception.GetType()?.ToString() + " - " + exception.Message + " - " + exception.StackTrace,
                                        "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod()
                                        , GlobalVariables.servKey);
                    
                }
                catch (Exception)
                {
                    
                }
            }
            finally
            {
                // Releases the file in every outcome; reader is null only if opening the file
                // failed.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // Null after an error; otherwise one element per D5LateLodgement under the root,
            // possibly none.
            return d5LateLodgementObjectArray;
        }


        /// <summary>
        /// Reads only two values: the estimated batch cost from BatchDetails, with blank or
        /// whitespace-only text stored as "0", and the unique reference from the record elements.
        /// With several records, each uniquereference overwrites the previous one, so the last in
        /// document order is returned. On an exception, the object comes back with whatever was set
        /// before the failure. It is never null.
        /// </summary>
        public DSCostRefObject GetD5CostReference(String xmlFile)
        {
            DSCostRefObject comCostRefObject = new DSCostRefObject();
            XmlDocument xmldoc = new XmlDocument();
            XmlTextReader reader = null;

            try
            {
                // Opened with the same settings as the other readers, with no whitespace nodes and
                // no resolver for external entities.
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;

                xmldoc.Load(reader);

                // Case-sensitive XPath, so the root and BatchDetails must match these names
                // exactly or the cost is not read.
                XmlNodeList xmlbatchNodelist = xmldoc.SelectNodes("/D5LATELODGEMENT_BATCH/BatchDetails");
                foreach (XmlNode nodeXml in xmlbatchNodelist)
                {
                    foreach (XmlNode node in nodeXml.ChildNodes)
                    {
                        switch (node.Name.ToLower())
                        {
                            case "estimatedbatchcost":
                                // For example, "  " becomes "0", while " 40 " is stored with its
                                // spaces because only the test trims.
                                if (node.InnerText.Trim() != "")
                                {
                                    comCostRefObject.fileCost = node.InnerText;
                                }
                                else
                                {
                                    comCostRefObject.fileCost = "0";
                                }

                                break;
                        }
                    }
                }

                // Uses the same case-sensitive XPath as D5ReadObject; uniquereference is the one
                // field read from each record.
                XmlNodeList xmPatNumList = xmldoc.SelectNodes("/D5LATELODGEMENT_BATCH/D5LateLodgement");
                foreach (XmlNode nodeXml in xmPatNumList)
                {
                    foreach (XmlNode node in nodeXml.ChildNodes)
                    {
                        switch (node.Name.ToLower())
                        {
                            case "uniquereference":
                                // Overwritten for each record, so a file with references in three
                                // records yields the third.
                                comCostRefObject.uniqueReference = node.InnerText;
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is logged locally, then reported remotely; the cost object is still
                // returned afterwards.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(),
                    "Internal Error", "Error catched in the specific method." + exception.Message);
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exception.GetType()?.ToString() + " - " + exception.Message + " - " + exception.StackTrace,
                                        "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), this.GetCurrentMethod()
                                        , GlobalVariables.servKey);
                    
                }
                catch (Exception)
                {
                    
                }
            }
            finally
            {
                // Closes the file in every outcome, including a failed load.
                if (reader != null)
                {
                    reader.Close();
                }
            }


            // If there is no BatchDetails or no uniquereference element, the matching field keeps
            // the value it had when the object was constructed.
            return comCostRefObject;
        }
       
      
    }
}

/*
 * Turns a late-lodgement batch XML file into objects in three ways: P5ReadObject builds record
 * objects and returns the last one, P5ReadObjectArray returns every record as an array, and
 * GetP5CostReference extracts only the batch cost and a record reference. Each loads the whole
 * file into an XmlDocument through an XmlTextReader that drops whitespace and resolves nothing
 * external. It then walks child elements and fills fields by lowercased element name in nested
 * switch statements. On an exception each method logs locally, attempts a remote log through the
 * web service, and returns what it holds at that point; a finally block closes the reader.
 */
using System;
using System.Xml;
using System.IO;
using System.Data;
using System.Collections;
using System.ServiceModel;

namespace TorteVik.Classes
{
    partial class Patents
    {
        #region "Global Variables"
        /// <summary>
        /// Helper instance shared by the methods of this class for configuration lookups, the local
        /// error log file and the version text placed in remote log entries.
        /// </summary>
        CommonModules cm = new CommonModules();
        #endregion "Global Variables"
        #region P5 LATE LODGEMENT
        /// <summary>
        /// Pharse Process P5 XML File Object.
        /// </summary>
        public P5LateLodgementObject P5ReadObject(string xmlFile)
        {
            // Parses every P5LateLodgement element but keeps only one object in hand: each record
            // replaces xmlObject, so the result is the last record, or the empty object created
            // below when the file has none. A DataView over a four-column table receives one row
            // per parsed record.
            var dt = new DataView(new DataTable("XmlData"));
            dt.Table.Columns.Add("UniqueNo");
            dt.Table.Columns.Add("Title");
            dt.Table.Columns.Add("Class");
            dt.Table.Columns.Add("Status");

            // Starts as an empty object so the method returns a non-null value even when the file
            // has no records or loading fails before the first record.
            P5LateLodgementObject xmlObject = new P5LateLodgementObject();
            BatchObject batchObject = new BatchObject();
            XmlDocument xmlDoc = new XmlDocument();
            // Declared outside the try so the finally block can reach it; it stays null if the
            // constructor throws, and the null check there then skips Close.
            XmlTextReader myTextReader = null;
            ApplicantObject applicantObject = new ApplicantObject();
            ApplicantObject applicant = new ApplicantObject();
            RecordAttachmentsObject recordAttachObject = new RecordAttachmentsObject();
            string fileNameOnly = Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject objBatch = new BatchObject();
            DataRow drow;

            try
            {

                // An XmlTextReader built from a path opens the file lazily, so a missing file or
                // malformed XML throws inside xmlDoc.Load and is handled by the catch below.
                myTextReader = new XmlTextReader(xmlFile);
                // Whitespace-only text is not reported by the reader, so ChildNodes below hold
                // elements rather than indentation; this matters because the Applicants and
                // attachment loops add an entry for each child node they see.
                myTextReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver the reader fetches no external DTDs or entities named in the
                // file.
                myTextReader.XmlResolver = null;
                xmlDoc.Load(myTextReader);

                ArrayList applicantList = new ArrayList();
                // applicantList1 and applAttachList gather one record's applicants and
                // attachments; each is cleared right after being copied into an array, so the next
                // record starts empty.
                ArrayList applicantList1 = new ArrayList();
                ArrayList applAttachList = new ArrayList();
                ArrayList applAttachList1 = new ArrayList();
                ArrayList act_patentsObjectArray = new ArrayList();

                /* Get all Batch Details.*/
                batchObject = new BatchObject();

                // XPath name tests are case-sensitive, so the root must be exactly
                // P5LATELODGEMENT_BATCH and the child exactly BatchDetails, otherwise nothing is
                // selected and the batch fields stay unset; the array reader below compares these
                // names in any case instead.
                XmlNodeList nodesP = xmlDoc.SelectNodes("/P5LATELODGEMENT_BATCH/BatchDetails");
                // With several BatchDetails elements the same batchObject is reused, so later
                // values overwrite earlier ones field by field and fields missing from a later
                // element keep earlier values.
                foreach (XmlNode node in nodesP)
                {
                    foreach (XmlNode BatchDetails in node.ChildNodes)
                    {
                        // Names are lowercased before matching, so BatchNumber, batchnumber and
                        // BATCHNUMBER all fill batchNumber; a RecordCount element is not read here
                        // because the count is derived from the records below.
                        switch (BatchDetails.Name.ToLower())
                        {
                            case "batchnumber":
                                {
                                    batchObject.batchNumber = BatchDetails.InnerText;
                                    break;
                                }
                            case "uniquecode":
                                {
                                    batchObject.uniqueCode = BatchDetails.InnerText;
                                    break;
                                }
                            case "useraccount":
                                {
                                    batchObject.userAccount = BatchDetails.InnerText;
                                    break;
                                }
                            case "estimatedbatchcost":
                                {
                                    // Stored exactly as given, so an empty element leaves an empty
                                    // cost; the array reader and GetP5CostReference replace a
                                    // blank cost with "0".
                                    batchObject.estimatedBatchCost = BatchDetails.InnerText;
                                    break;
                                }
                            case "paymentmethod":
                                {
                                    batchObject.paymentMethod = BatchDetails.InnerText;
                                    break;
                                }
                            case "creationdate":
                                {
                                    batchObject.creationDate = BatchDetails.InnerText;
                                    break;
                                }
                        }//switch
                    }
                }//end for each nodes

                // Selects only record elements that are direct children of the root, in document
                // order; the same case-sensitive naming applies as for BatchDetails.
                XmlNodeList nodes = xmlDoc.SelectNodes("/P5LATELODGEMENT_BATCH/P5LateLodgement");
                // The count comes from the selected elements, not from the file: three
                // P5LateLodgement elements give "3" and none gives "0".
                batchObject.recordCount = nodes.Count.ToString();

                /* Loop through all late lodgement records */
                foreach (XmlNode node in nodes)
                {
                    double x = 0;
                    // A new object per record keeps the previous record's values from carrying
                    // over when an element is absent in this one.
                    xmlObject = new P5LateLodgementObject();

                    // Each child element fills one field; names not listed in the switch are
                    // ignored, and a repeated element overwrites the earlier value because the
                    // last assignment wins.
                    foreach (XmlNode PCTObject in node.ChildNodes)
                    {
                        switch (PCTObject.Name.ToLower())
                        {
                            case "applicationnumber":
                                {
                                    xmlObject.applicationNumber = PCTObject.InnerText;
                                    break;
                                }
                            case "useofficedata":
                                {
                                    // The text is lowercased before the comparison, so "True",
                                    // "TRUE" and "1" give true, while "yes", "0", " true" with a
                                    // leading space, or an empty element give false.
                                    if (PCTObject.InnerText.ToLower() == "true" || PCTObject.InnerText == "1")
                                        xmlObject.useOfficeData = true;
                                    else
                                        xmlObject.useOfficeData = false;
                                    break;
                                }
                            case "title":
                                {
                                    xmlObject.title = PCTObject.InnerText;
                                    break;
                                }
                            case "uniquereference":
                                {
                                    xmlObject.uniqueReference = PCTObject.InnerText;
                                    break;
                                }
                            case "applicants":
                                {
                                    // One ApplicantObject is filled for each child of Applicants,
                                    // added to the list, then replaced with a new instance, so the
                                    // list never holds the same object twice.
                                    applicant = new ApplicantObject();
                                    foreach (XmlNode applicantsObject in PCTObject.ChildNodes)
                                    {
                                        // Only a child named Applicant is read field by field; the
                                        // switch skips any other child, but the add after it still
                                        // runs for that child.
                                        switch (applicantsObject.Name.ToLower())
                                        {
                                            case "applicant":
                                                {
                                                    // Each field uses InnerText, which joins the text of
                                                    // all descendants, so nested markup inside a field
                                                    // becomes one plain string.
                                                    foreach (XmlNode applicantObJ in applicantsObject.ChildNodes)
                                                    {
                                                        switch (applicantObJ.Name.ToLower())
                                                        {
                                                            case "name":
                                                                {
                                                                    applicant.name = applicantObJ.InnerText;
                                                                    break;
                                                                }
                                                            case "address":
                                                                {
                                                                    applicant.address = applicantObJ.InnerText;
                                                                    break;
                                                                }
                                                            case "countrycode":
                                                                {
                                                                    applicant.countryCode = applicantObJ.InnerText;
                                                                    break;
                                                                }
                                                            case "zipcode":
                                                                {
                                                                    applicant.zipCode = applicantObJ.InnerText;
                                                                    break;
                                                                }
                                                            case "town":
                                                                {
                                                                    applicant.town = applicantObJ.InnerText;
                                                                    break;
                                                                }
                                                            case "phone":
                                                                {
                                                                    applicant.phone = applicantObJ.InnerText;
                                                                    break;
                                                                }
                                                            case "fax":
                                                                {
                                                                    applicant.fax = applicantObJ.InnerText;
                                                                    break;
                                                                }
                                                            case "email":
                                                                {
                                                                    applicant.email = applicantObJ.InnerText;
                                                                    break;
                                                                }
                                                            case "displayowncountry":
                                                                {
                                                                    // Compared without lowercasing, so only exactly
                                                                    // "true" or "1" set the flag; "True" gives false
                                                                    // here even though useOfficeData accepts it.
                                                                    if (applicantObJ.InnerText == "true" || applicantObJ.InnerText == "1")
                                                                        applicant.displayOwnCountry = true;
                                                                    else
                                                                        applicant.displayOwnCountry = false;
                                                                    break;
                                                                }
                                                        }
                                                    }

                                                    break;
                                                }
                                        }
                                        // Runs for every child node of Applicants, matched or not,
                                        // so two Applicant elements plus one other element give
                                        // three entries, the third with no fields set.
                                        applicantList1.Add(applicant);
                                        applicant = new ApplicantObject();
                                    }
                                    // The per-record list is copied into a typed array and then
                                    // cleared; an Applicants element with no children yields a
                                    // zero-length array, while a record with no Applicants element
                                    // leaves xmlObject.applicant as the new object holds it.
                                    ApplicantObject[] applicantArr = new ApplicantObject[applicantList1.Count];
                                    applicantList1.CopyTo(applicantArr);
                                    applicantList1.Clear();
                                    xmlObject.applicant = applicantArr;
                                    break;
                                }
                            
                            case "addressforservice":
                                {
                                    // The address for service reuses ApplicantObject, but its
                                    // fields are direct children of AddressForService with no
                                    // wrapping element, and there is no DisplayOwnCountry case.
                                    applicantObject = new ApplicantObject();
                                    foreach (XmlNode addressForService in PCTObject.ChildNodes)
                                    {
                                        switch (addressForService.Name.ToLower())
                                        {
                                            case "name":
                                                {
                                                    applicantObject.name = addressForService.InnerText;
                                                    break;
                                                }
                                            case "address":
                                                {
                                                    applicantObject.address = addressForService.InnerText;
                                                    break;
                                                }
                                            case "countrycode":
                                                {
                                                    applicantObject.countryCode = addressForService.InnerText;
                                                    break;
                                                }
                                            case "zipcode":
                                                {
                                                    applicantObject.zipCode = addressForService.InnerText;
                                                    break;
                                                }
                                            case "town":
                                                {
                                                    applicantObject.town = addressForService.InnerText;
                                                    break;
                                                }
                                            case "phone":
                                                {
                                                    applicantObject.phone = addressForService.InnerText;
                                                    break;
                                                }
                                            case "fax":
                                                {
                                                    applicantObject.fax = addressForService.InnerText;
                                                    break;
                                                }
                                            case "email":
                                                {
                                                    applicantObject.email = addressForService.InnerText;
                                                    break;
                                                }
                                        }

                                    }
                                    // If a record has several AddressForService elements, each
                                    // builds a fresh object and only the last is kept.
                                    xmlObject.addressForService = applicantObject;

                                    break;
                                }
                            case "recordattachements":
                                {
                                    // Same pattern as applicants: one attachment object per child
                                    // of RecordAttachements, filled from a RecordAttachment child
                                    // and then replaced.
                                    recordAttachObject = new RecordAttachmentsObject();
                                    foreach (XmlNode recAttachments in PCTObject.ChildNodes)
                                    {
                                        switch (recAttachments.Name.ToLower())
                                        {
                                            case "recordattachment":
                                                {
                                                    // FileField is copied as text like the other fields;
                                                    // no decoding or size check is done here.
                                                    foreach (XmlNode recAttObj in recAttachments.ChildNodes)
                                                    {
                                                        switch (recAttObj.Name.ToLower())
                                                        {
                                                            case "filedescription":
                                                                {
                                                                    recordAttachObject.fileDescription = recAttObj.InnerText;
                                                                    break;
                                                                }
                                                            case "fileextension":
                                                                {
                                                                    recordAttachObject.fileExtension = recAttObj.InnerText;
                                                                    break;
                                                                }
                                                            case "filetype":
                                                                {
                                                                    recordAttachObject.fileType = recAttObj.InnerText;
                                                                    break;
                                                                }
                                                            case "filefield":
                                                                {
                                                                    recordAttachObject.fileField = recAttObj.InnerText;
                                                                    break;
                                                                }
                                                        }
                                                    }

                                                    break;
                                                }
                                        }
                                        // An attachment is kept only when description, type and
                                        // extension each differ from the empty string, so one
                                        // whose FileType element is present but empty is dropped;
                                        // fileField is not tested. The array reader keeps every
                                        // child without this test.
                                        if (recordAttachObject.fileDescription != "" && recordAttachObject.fileType != "" && recordAttachObject.fileExtension != "")
                                            applAttachList.Add(recordAttachObject);
                                        recordAttachObject = new RecordAttachmentsObject();
                                    }
                                    // The kept attachments become a typed array and the shared
                                    // list is cleared for the next record; if all are dropped the
                                    // array has length zero.
                                    RecordAttachmentsObject[] attachArr = new RecordAttachmentsObject[applAttachList.Count];
                                    applAttachList.CopyTo(attachArr);
                                    applAttachList.Clear();
                                    xmlObject.recAttachments = attachArr;

                                    break;
                                }
                        }//end switch
                    }//end for each child nodes of the file

                    //add the request status of pending

                    xmlObject.recordStatus = "Pending";

                    // One row per record goes into the table behind the DataView, built from the
                    // parsed application number, title and the Pending status.
                    drow = dt.Table.Rows.Add(xmlObject.applicationNumber, xmlObject.title, xmlObject.title, xmlObject.recordStatus);

                }//end for each nodes
            }
            catch (Exception ex1)
            {
                // The local log path is the configured folder followed by the configured file
                // name, and only the exception message is written there; the remote entry below
                // adds the exception type and stack trace.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex1.Message);
                dt = null;
                try
                {
                    // SecurityProtocol is a process-wide static setting, so this forces TLS 1.2
                    // for the web service call and for later connections too, until something
                    // changes it.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // The remote entry carries the account, password and service key from
                    // GlobalVariables, the full exception text, a client version label and the
                    // calling method; any failure of the call is swallowed, so the method still
                    // returns normally.
                    ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex1.GetType().ToString() + " - " + ex1.Message + " - " + ex1.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception ex2)
                {
                    //Do nothing
                }
            }
            finally
            {
                // Runs on success and failure alike, releasing the file handle held by the reader.
                if (myTextReader != null)
                    myTextReader.Close();
            }

            // After a normal run this is the last record parsed; after an exception it is the
            // record that was being filled, possibly with only some fields set.
            return xmlObject;

        }
        /// <summary>
        /// Pharse Process P5 Object array from XML file.
        /// </summary>
        public P5LateLodgementObject[] P5ReadObjectArray(string xmlFile)
        {
            // Returns every P5LateLodgement element under the root as an object in document order,
            // each marked Pending. A batch without records gives a zero-length array; any
            // exception before the array is built gives null, so callers must check for null as
            // well as for length zero.
            var dt = new DataView(new DataTable("XmlData"));
            dt.Table.Columns.Add("UniqueNo");
            dt.Table.Columns.Add("Title");
            dt.Table.Columns.Add("Class");
            dt.Table.Columns.Add("Status");

            P5LateLodgementObject xmlObject = new P5LateLodgementObject();
            BatchObject batchObject = new BatchObject();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader myTextReader = null;
            // xmlObjectList collects finished records; xmlObjectArray stays null until the whole
            // document has been walked without error.
            ArrayList xmlObjectList = new ArrayList();
            P5LateLodgementObject[] xmlObjectArray = null;
            ApplicantObject applicantObject = new ApplicantObject();
            ApplicantObject applicant = new ApplicantObject();
            RecordAttachmentsObject recordAttachObject = new RecordAttachmentsObject();
            string fileNameOnly = Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject objBatch = new BatchObject();
            DataRow drow;

            try
            {

                // Loads the file exactly as P5ReadObject does; the parse happens inside Load, so a
                // missing or malformed file goes straight to the catch and yields null.
                myTextReader = new XmlTextReader(xmlFile);
                myTextReader.WhitespaceHandling = WhitespaceHandling.None;
                myTextReader.XmlResolver = null;
                xmlDoc.Load(myTextReader);

                ArrayList applicantList = new ArrayList();
                // applicantList and applAttachList are reused for every record and emptied after
                // each copy, so one record's items never appear in the next.
                ArrayList applicantList1 = new ArrayList();
                ArrayList applAttachList = new ArrayList();
                ArrayList applAttachList1 = new ArrayList();
                ArrayList act_patentsObjectArray = new ArrayList();

                /* Get all Batch Details.*/
                batchObject = new BatchObject();
                // Walks the document's top-level nodes instead of using XPath, so the root,
                // BatchDetails and record names are compared after lowercasing and match in any
                // letter case.
                XmlNodeList node1 = xmlDoc.ChildNodes;

                foreach (XmlNode node in node1)
                {
                    // The XML declaration and any top-level comment fail this test and are passed
                    // over; only the batch root is descended.
                    if (node.Name.ToLower() == "p5latelodgement_batch")
                    {
                        XmlNodeList nodes = node.ChildNodes;

                        // BatchDetails and record elements are handled in one pass in document
                        // order, so they may appear in any order or be interleaved; other children
                        // of the root are ignored.
                        foreach (XmlNode node2 in nodes)
                        {
                            if (node2.Name.ToLower() == "batchdetails")
                            {
                                // A fresh BatchObject per BatchDetails element, so with several
                                // such elements only the last one's values remain, with no merging
                                // of fields.
                                batchObject = new BatchObject();
                                // Enumerating an XmlNode directly walks its child nodes, the same
                                // as iterating ChildNodes.
                                foreach (XmlNode node3 in node2)
                                {
                                    switch (node3.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            {
                                                batchObject.batchNumber = node3.InnerText;
                                                break;
                                            }
                                        case "uniquecode":
                                            {
                                                batchObject.uniqueCode = node3.InnerText;
                                                break;
                                            }
                                        case "useraccount":
                                            {
                                                batchObject.userAccount = node3.InnerText;
                                                break;
                                            }
                                        case "recordcount":
                                            {
                                                // Read as text from the file here, so it may differ
                                                // from the number of records actually present;
                                                // P5ReadObject counts the record elements instead.
                                                batchObject.recordCount = node3.InnerText;
                                                break;
                                            }
                                        case "estimatedbatchcost":
                                            {
                                                // A blank or whitespace-only cost becomes "0": "  "
                                                // gives "0", while " 150.00 " is kept with its
                                                // spaces because only the test trims.
                                                if (node3.InnerText.Trim() != "")
                                                    batchObject.estimatedBatchCost = node3.InnerText;
                                                else
                                                    batchObject.estimatedBatchCost = "0";
                                                break;
                                            }
                                        case "paymentmethod":
                                            {
                                                batchObject.paymentMethod = node3.InnerText;
                                                break;
                                            }
                                        case "creationdate":
                                            {
                                                batchObject.creationDate = node3.InnerText;
                                                break;
                                            }
                                    }
                                }
                            }
                            else if (node2.Name.ToLower() == "p5latelodgement")
                            {
                                // New object per record, so no field of the previous record
                                // carries over to this one.
                                xmlObject = new P5LateLodgementObject();
                                double x = 0;
                                // Child elements fill the record's fields by lowercased name;
                                // unknown names are ignored and the last occurrence of a repeated
                                // name wins.
                                foreach (XmlNode PCTObject in node2)
                                {
                                    switch (PCTObject.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            {
                                                xmlObject.applicationNumber = PCTObject.InnerText;
                                                break;
                                            }
                                        case "useofficedata":
                                            {
                                                // Same rule as in P5ReadObject: after lowercasing,
                                                // only "true" or "1" give true.
                                                if (PCTObject.InnerText.ToLower() == "true" || PCTObject.InnerText == "1")
                                                    xmlObject.useOfficeData = true;
                                                else
                                                    xmlObject.useOfficeData = false;
                                                break;
                                            }
                                        case "title":
                                            {
                                                xmlObject.title = PCTObject.InnerText;
                                                break;
                                            }
                                        case "uniquereference":
                                            {
                                                xmlObject.uniqueReference = PCTObject.InnerText;
                                                break;
                                            }
                                        case "applicants":
                                            {
                                                applicant = new ApplicantObject();
                                                // Each child of Applicants produces exactly one list
                                                // entry below, whatever its name.
                                                foreach (XmlNode applicantsObject in PCTObject.ChildNodes)
                                                {
                                                    switch (applicantsObject.Name.ToLower())
                                                    {
                                                        case "applicant":
                                                            {
                                                                foreach (XmlNode applicantObJ in applicantsObject.ChildNodes)
                                                                {
                                                                    switch (applicantObJ.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            {
                                                                                applicant.name = applicantObJ.InnerText;
                                                                                break;
                                                                            }
                                                                        case "address":
                                                                            {
                                                                                applicant.address = applicantObJ.InnerText;
                                                                                break;
                                                                            }
                                                                        case "countrycode":
                                                                            {
                                                                                applicant.countryCode = applicantObJ.InnerText;
                                                                                break;
                                                                            }
                                                                        case "zipcode":
                                                                            {
                                                                                applicant.zipCode = applicantObJ.InnerText;
                                                                                break;
                                                                            }
                                                                        case "town":
                                                                            {
                                                                                applicant.town = applicantObJ.InnerText;
                                                                                break;
                                                                            }
                                                                        case "phone":
                                                                            {
                                                                                applicant.phone = applicantObJ.InnerText;
                                                                                break;
                                                                            }
                                                                        case "fax":
                                                                            {
                                                                                applicant.fax = applicantObJ.InnerText;
                                                                                break;
                                                                            }
                                                                        case "email":
                                                                            {
                                                                                applicant.email = applicantObJ.InnerText;
                                                                                break;
                                                                            }
                                                                        case "displayowncountry":
                                                                            {
                                                                                // Case-sensitive, unlike useOfficeData: "TRUE"
                                                                                // leaves displayOwnCountry false.
                                                                                if (applicantObJ.InnerText == "true" || applicantObJ.InnerText == "1")
                                                                                    applicant.displayOwnCountry = true;
                                                                                else
                                                                                    applicant.displayOwnCountry = false;
                                                                                break;
                                                                            }
                                                                    }
                                                                }

                                                                break;
                                                            }
                                                    }
                                                    // Added for each child of Applicants; a child not
                                                    // named Applicant yields an entry with no fields
                                                    // filled.
                                                    applicantList.Add(applicant);
                                                    applicant = new ApplicantObject();
                                                }
                                                // Copy then clear: without the Clear, the shared
                                                // list would carry this record's applicants into the
                                                // next record's array.
                                                ApplicantObject[] applicantArr = new ApplicantObject[applicantList.Count];
                                                applicantList.CopyTo(applicantArr);
                                                applicantList.Clear();
                                                xmlObject.applicant = applicantArr;
                                                break;
                                            }
                                        case "addressforservice":
                                            {
                                                // Reuses ApplicantObject for the address for
                                                // service; fields come straight from the children of
                                                // AddressForService.
                                                applicantObject = new ApplicantObject();
                                                foreach (XmlNode addressForService in PCTObject.ChildNodes)
                                                {
                                                    switch (addressForService.Name.ToLower())
                                                    {
                                                        case "name":
                                                            {
                                                                applicantObject.name = addressForService.InnerText;
                                                                break;
                                                            }
                                                        case "address":
                                                            {
                                                                applicantObject.address = addressForService.InnerText;
                                                                break;
                                                            }
                                                        case "countrycode":
                                                            {
                                                                applicantObject.countryCode = addressForService.InnerText;
                                                                break;
                                                            }
                                                        case "zipcode":
                                                            {
                                                                applicantObject.zipCode = addressForService.InnerText;
                                                                break;
                                                            }
                                                        case "town":
                                                            {
                                                                applicantObject.town = addressForService.InnerText;
                                                                break;
                                                            }
                                                        case "phone":
                                                            {
                                                                applicantObject.phone = addressForService.InnerText;
                                                                break;
                                                            }
                                                        case "fax":
                                                            {
                                                                applicantObject.fax = addressForService.InnerText;
                                                                break;
                                                            }
                                                        case "email":
                                                            {
                                                                applicantObject.email = addressForService.InnerText;
                                                                break;
                                                            }
                                                    }

                                                }
                                                // With several AddressForService elements only the
                                                // last one is kept.
                                                xmlObject.addressForService = applicantObject;

                                                break;
                                            }
                                        case "recordattachements":
                                            {
                                                // One attachment object per child of
                                                // RecordAttachements, filled from a RecordAttachment
                                                // child's fields and replaced after being added.
                                                recordAttachObject = new RecordAttachmentsObject();
                                                foreach (XmlNode recAttachments in PCTObject.ChildNodes)
                                                {
                                                    switch (recAttachments.Name.ToLower())
                                                    {
                                                        case "recordattachment":
                                                            {
                                                                foreach (XmlNode recAttObj in recAttachments.ChildNodes)
                                                                {
                                                                    switch (recAttObj.Name.ToLower())
                                                                    {
                                                                        case "filedescription":
                                                                            {
                                                                                recordAttachObject.fileDescription = recAttObj.InnerText;
                                                                                break;
                                                                            }
                                                                        case "fileextension":
                                                                            {
                                                                                recordAttachObject.fileExtension = recAttObj.InnerText;
                                                                                break;
                                                                            }
                                                                        case "filetype":
                                                                            {
                                                                                recordAttachObject.fileType = recAttObj.InnerText;
                                                                                break;
                                                                            }
                                                                        case "filefield":
                                                                            {
                                                                                recordAttachObject.fileField = recAttObj.InnerText;
                                                                                break;
                                                                            }
                                                                    }
                                                                }

                                                                break;
                                                            }
                                                    }
                                                    // Every child is kept, even with empty or missing
                                                    // fields, so the count here equals the number of
                                                    // child nodes; P5ReadObject drops attachments
                                                    // missing a description, type or extension.
                                                    applAttachList.Add(recordAttachObject);
                                                    recordAttachObject = new RecordAttachmentsObject();
                                                }
                                                // Copied into a typed array, and the shared list is
                                                // emptied for the next record.
                                                RecordAttachmentsObject[] attachArr = new RecordAttachmentsObject[applAttachList.Count];
                                                applAttachList.CopyTo(attachArr);
                                                applAttachList.Clear();
                                                xmlObject.recAttachments = attachArr;

                                                break;
                                            }
                                    }//end switch
                                }//end for each child nodes of the file

                                //add the request status of pending
                                xmlObject.recordStatus = "Pending";
                                // The finished record is stored and xmlObject is replaced, so
                                // later assignments can't touch an object already in the list.
                                xmlObjectList.Add(xmlObject);
                                xmlObject = new P5LateLodgementObject();

                            }//end if
                        }//end for each record nodes
                    }
                }

                //convert the object list to array
                xmlObjectArray = new P5LateLodgementObject[xmlObjectList.Count];
                // The array keeps list order, which is document order: records A, B and C in the
                // file give [A, B, C]; the list is then emptied.
                xmlObjectList.CopyTo(xmlObjectArray);
                xmlObjectList.Clear();
            }
            catch (Exception ex1)
            {
                // Same local and remote logging as P5ReadObject; because xmlObjectArray is
                // assigned only at the end of the try, the method returns null after any failure
                // in parsing.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex1.Message);
                dt = null;
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex1.GetType().ToString() + " - " + ex1.Message + " - " + ex1.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception ex2)
                {
                    //Do nothing
                }
            }
            finally
            {
                // Closes the reader whether or not parsing succeeded.
                if (myTextReader != null)
                    myTextReader.Close();
            }

            // Null after a failure, otherwise an array whose length equals the number of record
            // elements found, possibly zero.
            return xmlObjectArray;

        }
        /// <summary>
        /// Pharse the cost ref from the XML file
        /// </summary>
        public PTCostRefObject GetP5CostReference(string xmlFile)
        {
            // Reads only two values, the batch's estimated cost and a unique reference from the
            // records; a field with no matching element keeps what the new PTCostRefObject holds.
            PTCostRefObject cRefObj = new PTCostRefObject();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader myTextReader = null;

            try
            {
                // Same loader settings as the two readers: whitespace dropped and no external
                // resolution.
                myTextReader = new XmlTextReader(xmlFile);
                myTextReader.WhitespaceHandling = WhitespaceHandling.None;
                myTextReader.XmlResolver = null;
                xmlDoc.Load(myTextReader);

                //get the estimated cost
                XmlNodeList nodesP = xmlDoc.SelectNodes("/P5LATELODGEMENT_BATCH/BatchDetails");
                // Uses the same case-sensitive XPath as P5ReadObject; with several BatchDetails
                // elements the last EstimatedBatchCost found is kept.
                foreach (XmlNode node in nodesP)
                {
                    foreach (XmlNode BatchDetails in node.ChildNodes)
                    {
                        switch (BatchDetails.Name.ToLower())
                        {
                            case "estimatedbatchcost":
                                {
                                    // A blank or whitespace-only cost becomes "0", as in
                                    // P5ReadObjectArray; other text is kept untrimmed.
                                    if (BatchDetails.InnerText.Trim() != "")
                                        cRefObj.fileCost = BatchDetails.InnerText;
                                    else
                                        cRefObj.fileCost = "0";
                                    break;
                                }
                        }//switch
                    }
                }//end for each nodes

                //get the unique reference
                XmlNodeList nodes = xmlDoc.SelectNodes("/P5LATELODGEMENT_BATCH/P5LateLodgement");
                // Every record is scanned and each UniqueReference overwrites the previous one, so
                // the result is the last in document order: records holding "R1" then "R2" give
                // "R2".
                foreach (XmlNode node in nodes)
                {
                    foreach (XmlNode PCTObject in node.ChildNodes)
                    {
                        switch (PCTObject.Name.ToLower())
                        {
                            case "uniquereference":
                                {
                                    cRefObj.uniqueReference = PCTObject.InnerText;
                                    break;
                                }
                        }//end switch
                    }//end for each child nodes of the file
                }//end for each nodes
            }
            catch (Exception ex)
            {
                // Nothing is cleared on failure; the caller receives the object with whatever
                // fields were set before the exception.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception ex2)
                {
                    //Do nothing
                }
            }
            finally
            {
                // Closes the reader in every path.
                if (myTextReader != null)
                    myTextReader.Close();
            }

            return cRefObj;

        }
        #endregion P5 LATE LODGEMENT
    }
}

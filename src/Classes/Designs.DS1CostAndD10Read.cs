/*
 * Parses design batch XML files from disk into result objects or a grid view. A new-design batch
 * yields its estimated cost and unique reference. A renewal/restoration batch yields either one
 * DataView row per record or the last record as an object. Each reader loads the whole file into
 * an XmlDocument through an XmlTextReader and then walks child nodes, matching element names after
 * ToLower in switch statements. The two renewal readers share the same nested parsing for fees,
 * applicants, service address and attachments. That parsing gathers entries in temporary
 * ArrayLists and copies them into arrays for each record. On any exception each method writes a
 * local log entry, then tries to report the error to a web service and ignores any failure of that
 * call.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Net;

namespace TorteVik.Classes
{
    partial class Designs
    {
        /// <summary>
        /// Reads a new-design batch file and returns its estimated cost and unique reference. On
        /// any failure the error is logged and the object is returned with whatever fields were
        /// filled before the failure.
        /// </summary>
        public DSCostRefObject GetDS1CostReference(string xmlFile)
        {
            // The result object exists before parsing starts, so it is returned even when no
            // element matches. Fields the file does not supply keep whatever values a new
            // DSCostRefObject starts with.
            DSCostRefObject outputObject = new DSCostRefObject();
            XmlDocument doc = new XmlDocument();
            // The reader is declared outside the try so the finally block can reach it and close
            // the file, whether parsing finished or threw.
            XmlTextReader xr = null;
            try
            {
                // External resources referenced by the file are not resolved because XmlResolver
                // is null. With WhitespaceHandling.None, the parsed document holds no
                // whitespace-only nodes, so the child loops below see only content nodes.
                xr = new XmlTextReader(xmlFile);
                xr.WhitespaceHandling = WhitespaceHandling.None;
                xr.XmlResolver = null;
                // Load reads the whole file before any node is examined. A malformed file
                // therefore throws here, before either field of the result object is set.
                doc.Load(xr);

                // One node list variable is reused for the two separate XPath queries below. Each
                // query replaces the previous result.
                XmlNodeList nodes;

                // XPath matching is case-sensitive, so the root and BatchDetails element names
                // must match this casing exactly. Child element names below are matched
                // case-insensitively through ToLower.
                nodes = doc.SelectNodes("/D1NEWDESIGN_BATCH/BatchDetails");
                // Only direct children of each BatchDetails element are examined, so a cost
                // element nested one level deeper is never seen.
                foreach (XmlNode node in nodes)
                {
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        // Children with any other name match no case and are skipped without
                        // error.
                        switch (subNode.Name.ToLower())
                        {
                            case "estimatedbatchcost":
                                // A cost that is empty or only whitespace becomes "0". Any other
                                // value is stored untrimmed. If several BatchDetails nodes exist,
                                // the last one read wins.
                                if (subNode.InnerText.Trim() != "")
                                {
                                    // The cost stays a string and is never parsed as a number
                                    // here. A value such as "abc" is returned exactly as written.
                                    outputObject.fileCost = subNode.InnerText;
                                }
                                else
                                {
                                    // For example, an empty <EstimatedBatchCost/> element trims to
                                    // an empty string and yields "0".
                                    outputObject.fileCost = "0";
                                }
                                break;
                        }
                    }
                }

                // If the batch holds several D1NewDesign records, each one overwrites
                // uniqueReference, so only the last record's reference is returned.
                nodes = doc.SelectNodes("/D1NEWDESIGN_BATCH/D1NewDesign");
                // As with BatchDetails, the root name in this path must match exactly, and only
                // D1NewDesign elements directly under the root are read.
                foreach (XmlNode node in nodes)
                {
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        switch (subNode.Name.ToLower())
                        {
                            case "uniquereference":
                                // No trim and no empty check is applied to the reference, unlike
                                // the cost. An empty UniqueReference element therefore sets the
                                // reference to an empty string.
                                outputObject.uniqueReference = subNode.InnerText;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is written to the local error log first, so it is recorded even if the
                // web service call below fails.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The remote report runs inside its own try, so a failing service call cannot
                // escape the outer catch. The method then still returns its result object
                // normally.
                try
                {
                    // A new service client is created for each error report inside this block.
                    CUBAApplicationWS.ApplicationServicesSoapClient myService = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This setting applies to the whole process, so every later
                    // ServicePointManager connection also uses TLS 1.2. It must be set before the
                    // service call so that call negotiates TLS 1.2.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote message carries the exception type and stack trace, which the
                    // local entry leaves out. The version number is formatted into the client
                    // label passed with it.
                    myService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " +
                        string.Format("Version {0}", cm.AssemblyVersion),
                        this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    // No log available for WS AddErrorLog function
                }
            }
            finally { xr.Close(); }
            // This return is reached both after a successful read and after a handled error,
            // because the catch block does not rethrow.
            return outputObject;
        }

        /// <summary>
        /// Builds a grid view with one row per D10RenewRestore record in a renewal/restoration
        /// batch. It returns null if reading fails, so callers must handle a null view.
        /// </summary>
        public DataView D10Read(string xmlFile)
        {
            // Set the DataView layout.
            DataView view = new DataView(new DataTable("XmlData"));
            // Column order must match the object arrays passed to Rows.Add below. There are six
            // values per row, the last being the fixed type tag "D10".
            view.Table.Columns.Add("UniqueNo");
            view.Table.Columns.Add("Title");
            view.Table.Columns.Add("Class");
            view.Table.Columns.Add("Status");
            view.Table.Columns.Add("BatchNo");
            // Every row added by this method gets the literal "D10" in this column. No element
            // from the file fills it.
            view.Table.Columns.Add("XMLType");

            // This record object is replaced by a fresh one at the start of each D10RenewRestore
            // element before any field is set.
            D10RestoreRenewObject d10Object = new D10RestoreRenewObject();
            XmlDocument doc = new XmlDocument();
            XmlTextReader xr = null;
            // Each of these working objects is reassigned before its first use in the loops below,
            // so none of these initial instances is ever stored in a record.
            D10FeesPayableObject objD10FeesPayable = new D10FeesPayableObject();
            ApplicantObject objApplicantForService = new ApplicantObject();
            ApplicantObject objApplicant = new ApplicantObject();
            RecordAttachmentsObject objRecordAttachments = new RecordAttachmentsObject();

            string strXMLFile = Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject objBatchData = new BatchObject();

            // These arrays are sized from the temporary lists at the end of each section and then
            // handed to the current record object.
            D10FeesPayableObject[] d10FeesPayableData;
            ApplicantObject[] applicantData;
            RecordAttachmentsObject[] recordAttachmentsData;

            // ArrayList holds untyped entries. The CopyTo calls into typed arrays below succeed
            // because each list only ever receives objects of the matching type.
            ArrayList tempObjD10FeesPayable = new ArrayList();
            ArrayList tempObjApplicant = new ArrayList();
            ArrayList tempObjRecordAttachments = new ArrayList();

            try
            {
                // The file is opened with the same reader settings as in GetDS1CostReference:
                // whitespace-only nodes are dropped and no resolver is used.
                xr = new XmlTextReader(xmlFile);
                xr.WhitespaceHandling = WhitespaceHandling.None;
                xr.XmlResolver = null;
                doc.Load(xr);

                objBatchData = new BatchObject();

                // Element names are compared after ToLower, so any casing of the root and child
                // names is accepted here. D10ReadObject uses case-sensitive XPath instead.
                XmlNodeList nodes = doc.ChildNodes;
                // doc.ChildNodes holds every top-level node, including any XML declaration or
                // comment. Only the element whose lowered name matches the batch root is walked.
                foreach (XmlNode node in nodes)
                {
                    // If no top-level element has this name, no rows are added. The caller then
                    // gets an empty view with the six columns, not null.
                    if (node.Name.ToLower() == "d10renew_restore_batch")
                    {
                        XmlNodeList subNodes = node.ChildNodes;
                        // Children are handled in document order. That order ties each record row
                        // to the batch details read before it.
                        foreach (XmlNode subNode in subNodes)
                        {
                            // Each row takes its batch number from the most recently read
                            // BatchDetails. BatchDetails must therefore come before the records in
                            // the file, or earlier rows get the batch number of the default
                            // BatchObject.
                            if (subNode.Name.ToLower() == "batchdetails")
                            {
                                // A new BatchObject per BatchDetails element means a field missing
                                // from a later BatchDetails is not carried over from an earlier
                                // one.
                                objBatchData = new BatchObject();
                                // Enumerating the XmlNode itself walks its child nodes, the same
                                // set as ChildNodes.
                                foreach (XmlNode node1 in subNode)
                                {
                                    switch (node1.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // Of all the batch fields read here, only batchNumber
                                            // is copied into the grid rows.
                                            objBatchData.batchNumber = node1.InnerText;
                                            break;
                                        case "uniquecode":
                                            objBatchData.uniqueCode = node1.InnerText;
                                            break;
                                        case "useraccount":
                                            objBatchData.userAccount = node1.InnerText;
                                            break;
                                        case "recordcount":
                                            // The record count is stored as the text given in the
                                            // file. Nothing checks it against the number of
                                            // D10RenewRestore elements actually present.
                                            objBatchData.recordCount = node1.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The value is stored as read and then replaced with
                                            // "0" when it is empty. For example,
                                            // <EstimatedBatchCost/> ends up as "0".
                                            objBatchData.estimatedBatchCost = node1.InnerText;
                                            // Only an exactly empty cost becomes "0". A
                                            // whitespace-only value is stored as it is.
                                            if (node1.InnerText == "") { objBatchData.estimatedBatchCost = "0"; }
                                            break;
                                        case "paymentmethod":
                                            objBatchData.paymentMethod = node1.InnerText;
                                            break;
                                        case "creationdate":
                                            objBatchData.creationDate = node1.InnerText;
                                            break;
                                    }
                                }
                            }
                            else if (subNode.Name.ToLower() == "d10renewrestore")
                            {
                                // A fresh object per record keeps fields from the previous record
                                // from carrying over when an element is absent.
                                d10Object = new D10RestoreRenewObject();

                                // Record children whose lowered names match none of the cases
                                // below are skipped.
                                foreach (XmlNode node1 in subNode)
                                {
                                    switch (node1.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            // applicationNumber, articles and designType later
                                            // become the UniqueNo, Title and Class columns of this
                                            // record's row.
                                            d10Object.applicationNumber = node1.InnerText;
                                            break;
                                        case "articles":
                                            d10Object.articles = node1.InnerText;
                                            break;
                                        case "designtype":
                                            d10Object.designType = node1.InnerText;
                                            break;
                                        case "uniquereference":
                                            // uniqueReference is kept on the record object, but
                                            // the grid has no column for it.
                                            d10Object.uniqueReference = node1.InnerText;
                                            break;

                                        // Every child node of Fees_Payable produces one entry in
                                        // the fee array. A child that is not Fees_Item adds an
                                        // entry left at its defaults.
                                        case "fees_payable":
                                            objD10FeesPayable = new D10FeesPayableObject();
                                            foreach (XmlNode node2 in node1.ChildNodes)
                                            {
                                                switch (node2.Name.ToLower())
                                                {
                                                    case "fees_item":
                                                        // Within one Fees_Item, a repeated child element
                                                        // overwrites the earlier value, so for example the
                                                        // last RenewalYear read wins.
                                                        foreach (XmlNode node3 in node2.ChildNodes)
                                                        {
                                                            switch (node3.Name.ToLower())
                                                            {
                                                                case "renewalyear":
                                                                    // The renewal year and all three estimated amounts
                                                                    // are kept as raw strings without any numeric
                                                                    // parsing.
                                                                    objD10FeesPayable.renewalYear = node3.InnerText;
                                                                    break;
                                                                case "renewalfees":
                                                                    // "true" in any casing or exactly "1" gives true.
                                                                    // Every other value, including an empty one, gives
                                                                    // false.
                                                                    if (node3.InnerText.ToLower() == "true" || node3.InnerText == "1") { objD10FeesPayable.renewalFees = true; }
                                                                    else { objD10FeesPayable.renewalFees = false; }
                                                                    break;
                                                                case "estimatedrenewalfees":
                                                                    objD10FeesPayable.estimatedRenewalFees = node3.InnerText;
                                                                    break;
                                                                case "extentionfees":
                                                                    // The extension and restoration flags follow the
                                                                    // same rule as renewalFees. For example, "TRUE"
                                                                    // gives true, while "yes" or "2" gives false.
                                                                    if (node3.InnerText.ToLower() == "true" || node3.InnerText == "1") { objD10FeesPayable.extentionFees = true; }
                                                                    else { objD10FeesPayable.extentionFees = false; }
                                                                    break;
                                                                case "estimatedextentionfees":
                                                                    objD10FeesPayable.estimatedExtentionFees = node3.InnerText;
                                                                    break;
                                                                case "restorationfees":
                                                                    if (node3.InnerText.ToLower() == "true" || node3.InnerText == "1") { objD10FeesPayable.restorationFees = true; }
                                                                    else { objD10FeesPayable.restorationFees = false; }
                                                                    break;
                                                                case "estimatedrestorationfees":
                                                                    objD10FeesPayable.estimatedRestorationFees = node3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        // A Fees_Item with no recognised children still
                                                        // reaches the add below, so it produces an entry
                                                        // with default values.
                                                        break;
                                                }
                                                // A new object is created after each add, so the
                                                // list holds separate instances rather than one
                                                // shared, repeatedly overwritten object.
                                                tempObjD10FeesPayable.Add(objD10FeesPayable);
                                                objD10FeesPayable = new D10FeesPayableObject();
                                            }

                                            // The temporary list is copied into a fixed array and
                                            // then cleared. This way the next record's fees start
                                            // from an empty list, and each record owns its own
                                            // array.
                                            d10FeesPayableData = new D10FeesPayableObject[tempObjD10FeesPayable.Count];
                                            // A Fees_Payable element with no children leaves the
                                            // list empty, so the record gets a zero-length fee
                                            // array rather than null.
                                            tempObjD10FeesPayable.CopyTo(d10FeesPayableData);
                                            tempObjD10FeesPayable.Clear();
                                            // Assigning the array replaces any fee array set by an
                                            // earlier Fees_Payable element in the same record; the
                                            // two are not merged.
                                            d10Object.feesPayable = d10FeesPayableData;
                                            break;

                                        // Every child of Applicants produces one applicant entry,
                                        // whatever its name. Children not named Applicant give an
                                        // entry with default fields.
                                        case "applicants":
                                            // The applicant object is reset here and again after
                                            // every add, so each applicant entry starts from a
                                            // fresh object.
                                            objApplicant = new ApplicantObject();
                                            foreach (XmlNode node2 in node1.ChildNodes)
                                            {
                                                switch (node2.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // Applicant fields are read only from the direct
                                                        // children of each Applicant element.
                                                        foreach (XmlNode node3 in node2.ChildNodes)
                                                        {
                                                            switch (node3.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    objApplicant.name = node3.InnerText;
                                                                    break;
                                                                case "address":
                                                                    objApplicant.address = node3.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    objApplicant.countryCode = node3.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    objApplicant.zipCode = node3.InnerText;
                                                                    break;
                                                                case "town":
                                                                    objApplicant.town = node3.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    objApplicant.phone = node3.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    objApplicant.fax = node3.InnerText;
                                                                    break;
                                                                case "email":
                                                                    objApplicant.email = node3.InnerText;
                                                                    break;

                                                                case "displayowncountry":
                                                                    // Unlike the fee flags, this comparison is
                                                                    // case-sensitive. "True" or "TRUE" give false; only
                                                                    // "true" or "1" give true.
                                                                    if (node3.InnerText == "true" || node3.InnerText == "1")
                                                                    { objApplicant.displayOwnCountry = true; }
                                                                    else { objApplicant.displayOwnCountry = false; }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // For example, an Applicants element with two
                                                // Applicant children and one child of another name
                                                // yields an array of three entries, the third left
                                                // at its defaults.
                                                tempObjApplicant.Add(objApplicant);
                                                objApplicant = new ApplicantObject();
                                            }

                                            // As with fees, a second Applicants element within the
                                            // same record replaces the first array instead of
                                            // adding to it.
                                            applicantData = new ApplicantObject[tempObjApplicant.Count];
                                            tempObjApplicant.CopyTo(applicantData);
                                            tempObjApplicant.Clear();
                                            d10Object.applicant = applicantData;
                                            break;

                                        // The service address is read from direct children of
                                        // AddressForService, one level shallower than applicants.
                                        // A repeated element overwrites the earlier one.
                                        case "addressforservice":
                                            // A fresh object per AddressForService element keeps
                                            // fields from an earlier service address, in this or a
                                            // previous record, from carrying over.
                                            objApplicantForService = new ApplicantObject();
                                            foreach (XmlNode node2 in node1.ChildNodes)
                                            {
                                                // There is no displayOwnCountry case here, so the
                                                // service address always keeps that field's default
                                                // value.
                                                switch (node2.Name.ToLower())
                                                {
                                                    case "name":
                                                        objApplicantForService.name = node2.InnerText;
                                                        break;
                                                    case "address":
                                                        objApplicantForService.address = node2.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        objApplicantForService.countryCode = node2.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        objApplicantForService.zipCode = node2.InnerText;
                                                        break;
                                                    case "town":
                                                        objApplicantForService.town = node2.InnerText;
                                                        break;
                                                    case "phone":
                                                        objApplicantForService.phone = node2.InnerText;
                                                        break;
                                                    case "fax":
                                                        objApplicantForService.fax = node2.InnerText;
                                                        break;
                                                    case "email":
                                                        objApplicantForService.email = node2.InnerText;
                                                        break;
                                                }
                                            }
                                            // The service address is stored as a single object,
                                            // not an array, so a second AddressForService element
                                            // in the same record replaces the first.
                                            d10Object.addressForService = objApplicantForService;
                                            break;

                                        // The element name is matched with this exact spelling,
                                        // "recordattachements", after lowering case.
                                        case "recordattachements":
                                            objRecordAttachments = new RecordAttachmentsObject();
                                            // Unlike fees and applicants, attachment entries are
                                            // checked before they are added to the list.
                                            foreach (XmlNode node2 in node1.ChildNodes)
                                            {
                                                switch (node2.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode node3 in node2.ChildNodes)
                                                        {
                                                            switch (node3.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    objRecordAttachments.fileDescription = node3.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    objRecordAttachments.fileExtension = node3.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    objRecordAttachments.fileType = node3.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    objRecordAttachments.fileField = node3.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // An attachment is kept only when description, type
                                                // and extension are all non-empty. FileField alone
                                                // does not make an entry count. Each dropped
                                                // attachment shortens the array.
                                                if (objRecordAttachments.fileDescription != "" && objRecordAttachments.fileType != "" && objRecordAttachments.fileExtension != "")
                                                {
                                                    // For example, a RecordAttachments element with
                                                    // three RecordAttachment children, one of which has
                                                    // an empty FileType, gives an array of two entries.
                                                    tempObjRecordAttachments.Add(objRecordAttachments);
                                                }
                                                // A new object is created whether or not the
                                                // previous one was kept, so a dropped attachment
                                                // leaves no fields behind for the next one.
                                                objRecordAttachments = new RecordAttachmentsObject();
                                            }

                                            recordAttachmentsData = new RecordAttachmentsObject[tempObjRecordAttachments.Count];
                                            tempObjRecordAttachments.CopyTo(recordAttachmentsData);
                                            tempObjRecordAttachments.Clear();
                                            // As with the other sections, a second attachment
                                            // section in the same record replaces the earlier
                                            // array.
                                            d10Object.recAttachments = recordAttachmentsData;
                                            break;
                                    }
                                }
                                // Records read for the grid are always marked "Waiting for user".
                                // D10ReadObject marks them "Pending".
                                d10Object.recordStatus = "Waiting for user";

                                // The D10RestoreRenewObject is used only to fill this row and is
                                // not returned. Only the grid values leave this method.
                                view.Table.Rows.Add(new object[] { d10Object.applicationNumber, d10Object.articles, d10Object.designType, d10Object.recordStatus, objBatchData.batchNumber, "D10" });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The local log entry is written before the view is discarded and before the
                // service is contacted.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Rows already added are discarded, so a file that fails partway yields null
                // rather than a partial grid.
                view = null;
                // As in GetDS1CostReference, a failed service report is swallowed. The method
                // still returns, here with a null view, without throwing.
                try
                {
                    // A new service client is created for each error report inside this block.
                    CUBAApplicationWS.ApplicationServicesSoapClient myService = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This sets the protocol for the whole process before the service call, as in
                    // GetDS1CostReference.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote message carries the exception type, message and stack trace
                    // joined by " - ", while the local entry holds only the message.
                    myService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " +
                        string.Format("Version {0}", cm.AssemblyVersion),
                        this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    // No log available for WS AddErrorLog function
                }
            }
            finally { xr.Close(); }
            // On success, the view lists one row per D10RenewRestore record, in the order the
            // records appear in the file.
            return view;
        }

        /// <summary>
        /// Reads a renewal/restoration batch into a D10RestoreRenewObject. When the batch holds
        /// several records, each replaces the previous one, so the object returned is the last
        /// record. On failure, whatever was parsed so far is returned rather than null.
        /// </summary>
        public D10RestoreRenewObject D10ReadObject(string xmlFile, string imageName)
        {
            // Set the DataView layout.
            DataView view = new DataView(new DataTable("XmlData"));
            // These four columns match the first four columns of D10Read. There is no BatchNo or
            // XMLType column here.
            view.Table.Columns.Add("UniqueNo");
            view.Table.Columns.Add("Title");
            view.Table.Columns.Add("Class");
            view.Table.Columns.Add("Status");

            // The record object is replaced for every record node, so after the loop it holds the
            // last record. With no record nodes, it stays the empty object created here.
            D10RestoreRenewObject d10Object = new D10RestoreRenewObject();
            // Batch details are collected into batchData, but this method never attaches them to
            // the returned record object.
            BatchObject batchData = new BatchObject();
            XmlDocument doc = new XmlDocument();
            XmlTextReader xr = null;
            D10FeesPayableObject objD10FeesPayable = new D10FeesPayableObject();
            ApplicantObject objApplicantForService = new ApplicantObject();
            ApplicantObject objApplicant = new ApplicantObject();
            RecordAttachmentsObject objRecordAttachments = new RecordAttachmentsObject();

            string strXMLFile = Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject objBatchData = new BatchObject();

            D10FeesPayableObject[] d10FeesPayableData;
            ApplicantObject[] applicantData;
            RecordAttachmentsObject[] recordAttachmentsData;

            ArrayList tempObjD10FeesPayable = new ArrayList();
            ArrayList tempObjApplicant = new ArrayList();
            ArrayList tempObjRecordAttachments = new ArrayList();

            try
            {

                // The file is opened with the same reader settings as in the other two readers.
                xr = new XmlTextReader(xmlFile);
                xr.WhitespaceHandling = WhitespaceHandling.None;
                xr.XmlResolver = null;
                doc.Load(xr);

                batchData = new BatchObject();

                XmlNodeList nodes;


                // XPath here is case-sensitive, so files whose root or element casing differs from
                // these paths yield no nodes. In that case an empty object is returned without
                // error.
                nodes = doc.SelectNodes("/D10RENEW_RESTORE_BATCH/BatchDetails");

                // Several BatchDetails elements all write into the same batchData. A later value
                // overwrites an earlier one, while fields present only in earlier elements remain.
                // D10Read instead starts a new object for each.
                foreach (XmlNode node in nodes)
                {
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        switch (subNode.Name.ToLower())
                        {
                            case "batchnumber":
                                batchData.batchNumber = subNode.InnerText;
                                break;
                            case "uniquecode":
                                batchData.uniqueCode = subNode.InnerText;
                                break;
                            case "useraccount":
                                batchData.userAccount = subNode.InnerText;
                                break;
                            // No empty-to-"0" default is applied here, unlike in the other two
                            // readers.
                            case "estimatedbatchcost":
                                // For example, an empty <EstimatedBatchCost/> leaves
                                // estimatedBatchCost as an empty string.
                                batchData.estimatedBatchCost = subNode.InnerText;
                                break;
                            case "paymentmethod":
                                batchData.paymentMethod = subNode.InnerText;
                                break;
                            case "creationdate":
                                batchData.creationDate = subNode.InnerText;
                                break;
                        }
                    }
                }

                // Only D10RenewRestore elements directly under a root named exactly
                // D10RENEW_RESTORE_BATCH are selected.
                nodes = doc.SelectNodes("/D10RENEW_RESTORE_BATCH/D10RenewRestore");
                // The record count is taken from the number of record nodes found, not from any
                // count element in the file. For example, three D10RenewRestore elements give "3".
                batchData.recordCount = nodes.Count.ToString();

                foreach (XmlNode node in nodes)
                {
                    // A new record object per node keeps the fields of one record from leaking
                    // into the next. The previous record object is dropped.
                    d10Object = new D10RestoreRenewObject();
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        switch (subNode.Name.ToLower())
                        {
                            case "applicationnumber":
                                d10Object.applicationNumber = subNode.InnerText;
                                break;
                            case "articles":
                                d10Object.articles = subNode.InnerText;
                                break;
                            // The design type text also fills locarnoClass.
                            case "designtype":
                                d10Object.designType = subNode.InnerText;
                                d10Object.locarnoClass = subNode.InnerText;
                                break;
                            case "uniquereference":
                                d10Object.uniqueReference = subNode.InnerText;
                                break;

                            case "fees_payable":
                                // Fee, applicant and attachment parsing follows the same rules as
                                // in D10Read: one entry per child node, and temporary lists
                                // cleared after each copy so records do not share entries.
                                objD10FeesPayable = new D10FeesPayableObject();
                                foreach (XmlNode node2 in subNode.ChildNodes)
                                {
                                    switch (node2.Name.ToLower())
                                    {
                                        case "fees_item":
                                            foreach (XmlNode node3 in node2.ChildNodes)
                                            {
                                                switch (node3.Name.ToLower())
                                                {
                                                    case "renewalyear":
                                                        objD10FeesPayable.renewalYear = node3.InnerText;
                                                        break;
                                                    case "renewalfees":
                                                        // The fee flags accept "true" in any casing, or "1".
                                                        // So "True" gives true here, while the same text
                                                        // gives false for displayOwnCountry below.
                                                        if (node3.InnerText.ToLower() == "true" || node3.InnerText == "1") { objD10FeesPayable.renewalFees = true; }
                                                        else { objD10FeesPayable.renewalFees = false; }
                                                        break;
                                                    case "estimatedrenewalfees":
                                                        objD10FeesPayable.estimatedRenewalFees = node3.InnerText;
                                                        break;
                                                    case "extentionfees":
                                                        if (node3.InnerText.ToLower() == "true" || node3.InnerText == "1") { objD10FeesPayable.extentionFees = true; }
                                                        else { objD10FeesPayable.extentionFees = false; }
                                                        break;
                                                    case "estimatedextentionfees":
                                                        objD10FeesPayable.estimatedExtentionFees = node3.InnerText;
                                                        break;
                                                    case "restorationfees":
                                                        if (node3.InnerText.ToLower() == "true" || node3.InnerText == "1") { objD10FeesPayable.restorationFees = true; }
                                                        else { objD10FeesPayable.restorationFees = false; }
                                                        break;
                                                    case "estimatedrestorationfees":
                                                        objD10FeesPayable.estimatedRestorationFees = node3.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    tempObjD10FeesPayable.Add(objD10FeesPayable);
                                    objD10FeesPayable = new D10FeesPayableObject();
                                }

                                // A Fees_Payable element with no children gives a zero-length
                                // array, not null.
                                d10FeesPayableData = new D10FeesPayableObject[tempObjD10FeesPayable.Count];
                                tempObjD10FeesPayable.CopyTo(d10FeesPayableData);
                                tempObjD10FeesPayable.Clear();
                                d10Object.feesPayable = d10FeesPayableData;
                                break;

                            case "applicants":
                                objApplicant = new ApplicantObject();
                                foreach (XmlNode node2 in subNode.ChildNodes)
                                {
                                    switch (node2.Name.ToLower())
                                    {
                                        case "applicant":
                                            foreach (XmlNode node3 in node2.ChildNodes)
                                            {
                                                switch (node3.Name.ToLower())
                                                {
                                                    case "name":
                                                        objApplicant.name = node3.InnerText;
                                                        break;
                                                    case "address":
                                                        objApplicant.address = node3.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        objApplicant.countryCode = node3.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        objApplicant.zipCode = node3.InnerText;
                                                        break;
                                                    case "town":
                                                        objApplicant.town = node3.InnerText;
                                                        break;
                                                    case "phone":
                                                        objApplicant.phone = node3.InnerText;
                                                        break;
                                                    case "fax":
                                                        objApplicant.fax = node3.InnerText;
                                                        break;
                                                    case "email":
                                                        objApplicant.email = node3.InnerText;
                                                        break;

                                                    // This comparison is case-sensitive, as in D10Read.
                                                    // Only "true" or "1" set the flag.
                                                    case "displayowncountry":
                                                        if (node3.InnerText == "true" || node3.InnerText == "1")
                                                        { objApplicant.displayOwnCountry = true; }
                                                        else { objApplicant.displayOwnCountry = false; }
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    tempObjApplicant.Add(objApplicant);
                                    objApplicant = new ApplicantObject();
                                }

                                // This assignment runs only when an Applicants element is present.
                                // A record without one keeps whatever applicant value a new
                                // D10RestoreRenewObject starts with.
                                applicantData = new ApplicantObject[tempObjApplicant.Count];
                                tempObjApplicant.CopyTo(applicantData);
                                tempObjApplicant.Clear();
                                d10Object.applicant = applicantData;
                                break;

                            case "addressforservice":
                                // The service address is read from direct children only, and it
                                // has no displayOwnCountry case, exactly as in D10Read.
                                objApplicantForService = new ApplicantObject();
                                foreach (XmlNode node2 in subNode.ChildNodes)
                                {
                                    switch (node2.Name.ToLower())
                                    {
                                        case "name":
                                            objApplicantForService.name = node2.InnerText;
                                            break;
                                        case "address":
                                            objApplicantForService.address = node2.InnerText;
                                            break;
                                        case "countrycode":
                                            objApplicantForService.countryCode = node2.InnerText;
                                            break;
                                        case "zipcode":
                                            objApplicantForService.zipCode = node2.InnerText;
                                            break;
                                        case "town":
                                            objApplicantForService.town = node2.InnerText;
                                            break;
                                        case "phone":
                                            objApplicantForService.phone = node2.InnerText;
                                            break;
                                        case "fax":
                                            objApplicantForService.fax = node2.InnerText;
                                            break;
                                        case "email":
                                            objApplicantForService.email = node2.InnerText;
                                            break;
                                    }
                                }
                                // As in D10Read, the service address is one object, and a second
                                // AddressForService element replaces it.
                                d10Object.addressForService = objApplicantForService;
                                break;

                            // The lowered element name must be recordattachements. An element
                            // whose lowered name is spelled any other way matches no case, and
                            // that record gets no attachment array from it.
                            case "recordattachements":
                                objRecordAttachments = new RecordAttachmentsObject();
                                foreach (XmlNode node2 in subNode.ChildNodes)
                                {
                                    switch (node2.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode node3 in node2.ChildNodes)
                                            {
                                                switch (node3.Name.ToLower())
                                                {
                                                    case "filedescription":
                                                        objRecordAttachments.fileDescription = node3.InnerText;
                                                        break;
                                                    case "fileextension":
                                                        objRecordAttachments.fileExtension = node3.InnerText;
                                                        break;
                                                    case "filetype":
                                                        objRecordAttachments.fileType = node3.InnerText;
                                                        break;
                                                    case "filefield":
                                                        objRecordAttachments.fileField = node3.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    // Attachments missing a description, type or extension are
                                    // left out of recAttachments.
                                    if (objRecordAttachments.fileDescription != "" && objRecordAttachments.fileType != "" && objRecordAttachments.fileExtension != "")
                                    {
                                        tempObjRecordAttachments.Add(objRecordAttachments);
                                    }
                                    objRecordAttachments = new RecordAttachmentsObject();
                                }

                                // An attachment section whose entries all lack a description, type
                                // or extension yields a zero-length array.
                                recordAttachmentsData = new RecordAttachmentsObject[tempObjRecordAttachments.Count];
                                tempObjRecordAttachments.CopyTo(recordAttachmentsData);
                                tempObjRecordAttachments.Clear();
                                d10Object.recAttachments = recordAttachmentsData;
                                break;
                        }

                    }
                    // Records loaded as objects are marked "Pending", which differs from the grid
                    // status used in D10Read.
                    d10Object.recordStatus = "Pending";

                    // Each row holds the same four values that D10Read places in its first four
                    // columns.
                    view.Table.Rows.Add(new object[] { d10Object.applicationNumber, d10Object.articles, d10Object.designType, d10Object.recordStatus});
                }
            }
            catch (Exception ex)
            {
                // Setting the record to null first means any exception returns null. This holds
                // even when the exception is raised after several records have already been
                // parsed.
                d10Object = null;
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The local view is cleared here, and the record too, so a failed read returns
                // null.
                view = null;
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient myService = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // The protocol setting is applied again before this call, as in the other two
                    // readers, and it affects the whole process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Only the exception details and the client label go to the service. None of
                    // the parsed record or batch data is sent.
                    myService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " +
                        string.Format("Version {0}", cm.AssemblyVersion),
                        this.GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                    // No log available for WS AddErrorLog function
                }
            }
            finally { xr.Close(); }

            // The view built above is not returned; only the last record object leaves this
            // method.
            return d10Object;
        }
    }
}

/*
 * Two readers load batch XML files fully into an XmlDocument and pull values out by walking child
 * nodes and matching lower-cased element names in switch statements. Any element name that no
 * switch lists is skipped. GetPCTCostReference fills a cost-reference object with only an
 * estimated cost and a unique reference. P1PRead builds an object graph for each provisional
 * record, adds each record's transaction fees to the running batch cost held in the shared batch
 * object, and adds one summary row per record to a DataView. Both methods log failures locally
 * through cm, then try the remote error service, and close the reader in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace TorteVik.Classes
{
    partial class Patents
    {

        #region []Public Methods[]

        /// <summary>
        /// Gets the Pct Cost Reference from an xml file
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <returns></returns>
        public PTCostRefObject GetPCTCostReference(string xmlFile)
        {
            // The object is returned even when loading or parsing fails, so a caller may get a
            // cost reference that is only partly filled or empty.
            PTCostRefObject rp = new PTCostRefObject();
            // Create an XmlDocument object.
            XmlDocument xmlDoc = new XmlDocument();
            // Declared outside the try block so the finally clause can reach it and close it,
            // whether parsing succeeded or threw.
            XmlTextReader xmlReader = null;
            
            // Everything that can fail, from opening the file to reading elements, runs inside
            // this block. Any exception goes to the catch below, and whatever fields were set on
            // rp before the failure are still returned.
            try
            {
                // Load the XML Document.
                xmlReader = new XmlTextReader(xmlFile);
                // Whitespace nodes are dropped so each ChildNodes list holds only the elements the
                // switch statements look for.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                   
                // Load reads the whole document through the configured reader. If the file cannot
                // be opened or is not well-formed XML, the exception is raised here, before any
                // field of rp is set.
                xmlDoc.Load(xmlReader);

                // Only the estimated cost is read at batch level. If several BatchDetails elements
                // exist, the last one wins.
                XmlNodeList nodeListBT = xmlDoc.SelectNodes("/P25PCT_BATCH/BatchDetails");
                // XPath matching on element names is case-sensitive, unlike the lower-cased switch
                // below. If the root is not spelled P25PCT_BATCH exactly, the node list is empty,
                // the loop does nothing and fileCost is left unset, with no error raised.
                foreach (XmlNode subNode in nodeListBT)
                {
                    #region []Batch Transaction Level[]

                    // Only direct children of BatchDetails are examined, so an estimatedbatchcost
                    // element nested one level deeper is never found.
                    foreach (XmlNode childNodes in subNode.ChildNodes)
                    {
                        // Element names are lower-cased before matching, so the XML tag case does
                        // not matter.
                        switch (childNodes.Name.ToLower())
                        {
                            // No default case is needed. Any other child of BatchDetails matches
                            // nothing in the switch and is ignored.
                            case "estimatedbatchcost":
                                // A blank cost is stored as "0" rather than empty, so later
                                // numeric parsing of the cost does not fail.
                                if (childNodes.InnerText.Trim() != "")
                                {
                                    // The untrimmed text is stored as it is, and it is not checked
                                    // to be numeric here. For example, " 12.50 " is kept with its
                                    // spaces, and "abc" is kept as "abc".
                                    rp.fileCost = childNodes.InnerText;
                                }
                                else
                                {
                                    // This branch is also taken when the element holds only
                                    // spaces, because the check above trims before comparing. "
                                    // " becomes "0".
                                    rp.fileCost = "0";
                                }
                                break;
                        }
                    }

                    #endregion
                }

                // If several P25NewPCT records exist, the unique reference of the last one is
                // kept.
                XmlNodeList nodeListSC = xmlDoc.SelectNodes("/P25PCT_BATCH/P25NewPCT");
                // Records are selected with the same case-sensitive XPath style. When no P25NewPCT
                // element exists, uniqueReference keeps whatever value the new PTCostRefObject
                // started with.
                foreach (XmlNode subNode in nodeListSC)
                {
                    #region []Common Field Level[]

                    // Only direct children of each record are checked. Every element name other
                    // than uniquereference is ignored by this reader.
                    foreach (XmlNode childNodes in subNode.ChildNodes)
                    {
                        switch (childNodes.Name.ToLower())
                        {
                            case "uniquereference":
                                // InnerText is stored without trimming. An empty element gives an
                                // empty reference and replaces any value read from an earlier
                                // record.
                                rp.uniqueReference = childNodes.InnerText;
                                break;
                        }
                    }

                    #endregion
                }
            }
            catch (Exception err)
            {
                // The error goes to the local log first. Reporting to the service comes after, so
                // a service outage cannot stop the local entry.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                               cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + err.Message);
                // The service report carries the exception type, message and stack trace, while
                // the local log entry above holds only the message.
                try
                {
                    // Any failure while reporting to the service is swallowed, so the method still
                    // reaches its finally block and return.
                    CUBAApplicationWS.ApplicationServicesSoapClient srv = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // The protocol is set before the first call on the client, so the request uses
                    // TLS 1.2. The setting is process-wide.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    //Add an error entry into the database
                    srv.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                                    "Error catched in the specific method." + err.GetType().ToString() + " - " +
                                    err.Message + " - " + err.StackTrace,
                                    "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion),
                                    GetCurrentMethod(),
                                    GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // Close runs on both the success path and the failure path and releases the file
                // opened through the reader.
                xmlReader.Close();
            }

            // Callers cannot tell a failed read from a file that simply lacked these elements,
            // because the same object comes back in both cases. The only trace of a failure is in
            // the error logs.
            return rp;
        }
        #endregion

        #region []CUBA P1Provisional[]

        /// <summary>
        /// Reads an xml file and returns a dataview
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <returns></returns>
        public DataView P1PRead(string xmlFile)
        {
            #region []Initialization[]

            #region []Columns and Rows used[]
            // This reads a P1 provisional batch file into one table row per P1NewProvisional
            // record. Any failure is logged and null is returned instead of a partial view.
            DataView dataView = new DataView(new DataTable("XmlData"));

            // Column order here must match the value order in Rows.Add below.
            dataView.Table.Columns.Add("UniqueNo");
            // Columns added by name alone get the string type, so every cell in this table holds
            // text, including the batch number.
            dataView.Table.Columns.Add("Title");
            // Class receives the joined classification codes that are built after each record has
            // been fully parsed.
            dataView.Table.Columns.Add("Class");
            // Status receives the fixed value that is set on each record just before its row is
            // added.
            dataView.Table.Columns.Add("Status");
            // BatchNo is taken from the batch object in effect when the row is added, not from
            // anything inside the record element.
            dataView.Table.Columns.Add("BatchNo");
            dataView.Table.Columns.Add("XMLType");
            #endregion

            // Many of these objects are replaced per element while parsing. The initial instances
            // only matter when the matching element is absent.
            P1ProvisionalObject rp              = new P1ProvisionalObject();
            // This first batch object is replaced inside the try block before parsing starts, so
            // it never reaches a row.
            BatchObject bo                      = new BatchObject();
            // The whole file is held in memory as a DOM, so memory use grows with the size of the
            // batch.
            XmlDocument xmlDoc                  = new XmlDocument();
            // Declared here and assigned inside the try block, so the finally block can close it.
            XmlTextReader xmlReader             = null;
            DrawingObject d                     = new DrawingObject();
            // td works as a cursor for transaction details. Like app, it is replaced with a fresh
            // object each time the current one is added to a list.
            TransactionDetailsObject td         = new TransactionDetailsObject();
            // app is reused as a cursor by four sections: applicants, substituted applicants,
            // assignees and inventors. Each section adds the current object to a list and then
            // replaces it, so no two list entries share an instance.
            ApplicantObject app                 = new ApplicantObject();
            // Holds the address for service. A record without that element never gets this object
            // assigned, and its addressForService keeps whatever value a new record object starts
            // with.
            ApplicantObject pasApplicant        = new ApplicantObject();
            // Cursor for priority entries. It is replaced after each child of priorities is
            // listed.
            PriorityObject prityObj             = new PriorityObject();            
            // Shared by the transaction-level and record-level attachment parsing. Each one resets
            // it before use and after every child.
            RecordAttachmentsObject recAttach   = new RecordAttachmentsObject();
            // Only assigned to a record inside the p2register case, so the instance created here
            // never reaches a row.
            P2RegisterObject p2Register          = new P2RegisterObject();
            // Like p2Register, this is only attached to a record inside its own case, so this
            // first instance is never used for output.
            P4RequestToRegistrarObject p4Request = new P4RequestToRegistrarObject();
            // Cursor for one classification. It is reset after each child of an ipc element.
            IPCNumberObject ipcNumbers          = new IPCNumberObject();
            // Assigned a fresh array from listOfIPC once for each ipc element.
            IPCNumberObject[] ipc;
            // Collects the classifications of one ipc element and is emptied as soon as its
            // contents are copied into ipc.
            System.Collections.ArrayList listOfIPC = new System.Collections.ArrayList();

            string xmlFileName = System.IO.Path.GetFileNameWithoutExtension(xmlFile);

            #region Lists, Variables used
            //List for batch 
            BatchObject btObject = new BatchObject();
            // Each of these arrays is allocated fresh for every section, so an array stored on one
            // object is never shared with another object.
            TransactionDetailsObject[] tdObj;
            // appObj carries applicants, substituted applicants, assignees and inventors in turn,
            // each time as a new array sized to the list count at that moment.
            ApplicantObject[] appObj;
            PriorityObject[] prtyObj;
            RecordAttachmentsObject[] recObj;

            // These lists are reused for every repeated section. Each one is copied into an array
            // and cleared before the next section uses it.
            System.Collections.ArrayList listOfTransdetails = new System.Collections.ArrayList();
            System.Collections.ArrayList listOfDrawings = new System.Collections.ArrayList();
            System.Collections.ArrayList listOfAppActors = new System.Collections.ArrayList();
            // listOfAllActors is shared by the applicants, substituted applicants, assignees and
            // inventors sections. Because each section clears it right after copying, the entries
            // of one section never appear in another.
            System.Collections.ArrayList listOfAllActors = new System.Collections.ArrayList();
            // Holds the priorities of one priorities element at a time.
            System.Collections.ArrayList listOfPriority = new System.Collections.ArrayList();
            // Used by both transaction-level and record-level attachments. The list is cleared
            // after every copy, so the two kinds of attachment never mix even within one record.
            System.Collections.ArrayList listOfRecordAtt = new System.Collections.ArrayList();
            System.Collections.ArrayList recObjList = new System.Collections.ArrayList();
            #endregion

            #endregion
            // Any exception from loading, parsing a number or walking nodes leaves this block at
            // once. Records later in the file are then not read at all.
            try
            {
                // Load the XML Document.
                xmlReader = new XmlTextReader(xmlFile);
                // Whitespace is dropped so indentation does not become child nodes. Otherwise the
                // per-child loops below would add empty entries to the actor, priority and
                // attachment arrays.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                   
                // Load parses the entire document before any row is built. Malformed XML anywhere
                // in the file therefore gives a null result, even when the records before the bad
                // spot are well-formed.
                xmlDoc.Load(xmlReader);

                // The batch object is replaced again for each BatchDetails element. Records take
                // the batch number of the most recent BatchDetails before them, so BatchDetails
                // should come first in the file.
                bo = new BatchObject();

                // The document's children include the XML declaration, comments and processing
                // instructions as well as the root element. The loop tests names to find the root.
                XmlNodeList nodeList = xmlDoc.ChildNodes;
                // XML allows only one document element, so the branch below runs at most once per
                // file.
                foreach (XmlNode subNode in nodeList)
                {
                    #region []Batch and PCT Level[]
                    // The root element name is compared case-insensitively. Any other root yields
                    // an empty table, not an error.
                    if (subNode.Name.ToLower() == "p1provisional_batch")
                    {
                        // Batch details and records are siblings here and are handled in document
                        // order, so the running batch cost and batch number flow from one element
                        // to the next. For example, BatchDetails with cost "100", then record A
                        // with fees of 20 and record B with fees of 5, leave the batch cost at
                        // "120" after A and "125" after B. Both rows get the same batch number.
                        XmlNodeList nodeListBatch = subNode.ChildNodes;
                        foreach (XmlNode subNode1 in nodeListBatch)
                        {
                            // The two name tests are independent ifs. A child matching neither
                            // name is skipped without error.
                            if (subNode1.Name.ToLower() == "batchdetails")
                            {
                                // Fields missing from this BatchDetails element stay unset,
                                // because nothing from an earlier batch element is carried over.
                                bo = new BatchObject();
                                #region []Batch Level[]

                                // Enumerating an XmlNode directly walks its child nodes, the same
                                // as using ChildNodes.
                                foreach (XmlNode childNodes in subNode1)
                                {
                                    switch (childNodes.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // This number is copied into the BatchNo column of
                                            // every record row that follows, until another
                                            // BatchDetails element replaces the batch object.
                                            bo.batchNumber = childNodes.InnerText;
                                            break;
                                        case "uniquecode":
                                            bo.uniqueCode = childNodes.InnerText;
                                            break;
                                        case "useraccount":
                                            bo.userAccount = childNodes.InnerText;
                                            break;
                                        case "recordcount":
                                            // The declared count is kept as text and is not
                                            // compared with the number of rows actually added.
                                            bo.recordCount = childNodes.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank estimated cost becomes "0". The total later
                                            // adds to this value with double.Parse, which would
                                            // throw on an empty string.
                                            if (childNodes.InnerText.Trim() != "")
                                            {
                                                // The untrimmed text is kept. double.Parse later
                                                // accepts leading and trailing spaces, so " 100 "
                                                // still works as a starting total, while "abc" would
                                                // make the later parse throw.
                                                bo.estimatedBatchCost = childNodes.InnerText;
                                            }
                                            else
                                            {
                                                bo.estimatedBatchCost = "0";
                                            }

                                            break;
                                        case "paymentmethod":
                                            bo.paymentMethod = childNodes.InnerText;
                                            break;
                                        case "creationdate":
                                            // Stored as given, with no date parsing, so any date
                                            // format in the file passes through unchanged.
                                            bo.creationDate = childNodes.InnerText;
                                            break;
                                    }
                                }

                                #endregion
                            }

                            // Records are only parsed when they appear directly under the P1
                            // provisional root. The same element name at any other depth is not
                            // reached.
                            if (subNode1.Name.ToLower() == "p1newprovisional")
                            {
                                // Each record starts from a fresh object, so values from the
                                // previous record never leak into this row.
                                rp = new P1ProvisionalObject();
                                // The fee total is reset per record. Only this record's
                                // transaction fees are added to the batch cost.
                                double trTotalCost = 0;
                                // Holds the batch cost after this record's fees are added. It is
                                // computed only if the record has a p4requesttoregistrar element.
                                // Otherwise the batch cost is left as it was.
                                double totalCost = 0;
                                #region []Common Field Level[]

                                foreach (XmlNode childNodes in subNode1)
                                {
                                    switch (childNodes.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // No trimming is done, so the UniqueNo cell carries
                                            // any surrounding whitespace from the file.
                                            rp.uniqueReference = childNodes.InnerText;
                                            break;
                                        case "title":
                                            // This value goes straight into the Title column of
                                            // the record's row.
                                            rp.patentTitle = childNodes.InnerText;
                                            break;
                                        // Applicants become an array on the record, in document
                                        // order.
                                        case "applicants":
                                            app = new ApplicantObject();
                                            // Whitespace is dropped at load time, but comment
                                            // nodes are kept. A comment inside applicants
                                            // therefore still counts as a child and adds an
                                            // applicant with default fields.
                                            foreach (XmlNode childNode in childNodes.ChildNodes)
                                            {
                                                switch (childNode.Name.ToLower())
                                                {
                                                    // Within an applicant, fields are matched by
                                                    // lower-cased name. A repeated field overwrites the
                                                    // earlier value on the same object.
                                                    case "applicant":
                                                        foreach (XmlNode nm in childNode.ChildNodes)
                                                        {
                                                            switch (nm.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    // InnerText joins the text of all descendants, so
                                                                    // any markup inside name is flattened to plain text.
                                                                    app.name = nm.InnerText;
                                                                    break;
                                                                case "address":
                                                                    app.address = nm.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    app.countryCode = nm.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    app.zipCode = nm.InnerText;
                                                                    break;
                                                                case "town":
                                                                    app.town = nm.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    app.phone = nm.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    app.fax = nm.InnerText;
                                                                    break;
                                                                case "email":
                                                                    app.email = nm.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact strings "true" or "1" set the flag.
                                                                    // Any other text, including "True" or an empty
                                                                    // value, gives false.
                                                                    if (nm.InnerText == "true" || nm.InnerText == "1")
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
                                                    // The default branch does nothing. The add that
                                                    // follows the switch, not this switch, decides that
                                                    // an entry is created.
                                                    default:
                                                        break;
                                                }
                                                // An entry is added for every child node of the
                                                // applicants element, whatever its name. A child
                                                // that is not an applicant adds an applicant with
                                                // default fields.
                                                listOfAllActors.Add(app);
                                                // A fresh object is needed because the list holds a
                                                // reference. Changing app after the add would also
                                                // change the applicant already stored.
                                                app = new ApplicantObject();
                                            }
                                            // The list is copied to a fixed array and then
                                            // cleared, so the next section that shares the list
                                            // starts empty.
                                            appObj = new ApplicantObject[listOfAllActors.Count];
                                            // CopyTo keeps list order, so appObj[0] is the first
                                            // child of the applicants element.
                                            listOfAllActors.CopyTo(appObj);
                                            listOfAllActors.Clear();
                                            // A second applicants element in the same record
                                            // replaces this array instead of adding to it.
                                            rp.applicant = appObj;
                                            break;
                                        case "addressforservice":
                                            // The address for service is a single object, not a
                                            // list. Repeated child elements overwrite the earlier
                                            // value.
                                            pasApplicant = new ApplicantObject();
                                            // Fields are read straight from the children of
                                            // addressforservice. Unlike the applicants section,
                                            // there is no nested applicant element here.
                                            foreach (XmlNode childNode in childNodes.ChildNodes)
                                            {
                                                switch (childNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        pasApplicant.name = childNode.InnerText;
                                                        break;
                                                    case "address":
                                                        pasApplicant.address = childNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        pasApplicant.countryCode = childNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        pasApplicant.zipCode = childNode.InnerText;
                                                        break;
                                                    case "town":
                                                        pasApplicant.town = childNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        pasApplicant.phone = childNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        pasApplicant.fax = childNode.InnerText;
                                                        break;
                                                    case "email":
                                                        pasApplicant.email = childNode.InnerText;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            rp.addressForService = pasApplicant;
                                            break;
                                        case "p2registerlodged":
                                            // Like the other lodged flags, this accepts only the
                                            // exact text "true" or "1". Anything else is stored as
                                            // false.
                                            if (childNodes.InnerText == "true" || childNodes.InnerText == "1")
                                            {
                                                rp.p2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                rp.p2RegisterLodged = false;
                                            }
                                            break;
                                        // This flag follows the same exact-text rule as the one
                                        // above: "TRUE", "yes" or an empty element all store
                                        // false.
                                        case "p3declarationlodged":
                                            if (childNodes.InnerText == "true" || childNodes.InnerText == "1")
                                            {
                                                rp.p3DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                rp.p3DeclarationLodged = false;
                                            }
                                            break;
                                        case "p4requesttoregistrarlodged":
                                            if (childNodes.InnerText == "true" || childNodes.InnerText == "1")
                                            {
                                                rp.p4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                rp.p4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "p6specificationlodged":
                                            if (childNodes.InnerText == "true" || childNodes.InnerText == "1")
                                            {
                                                rp.p6SpecificationLodged = true;
                                            }
                                            else
                                            {
                                                rp.p6SpecificationLodged = false;
                                            }
                                            break;
                                        // For every lodged flag, an absent element leaves the
                                        // field at whatever value a new record object starts with,
                                        // which may differ from an explicit false.
                                        case "p26statementlodged":
                                            if (childNodes.InnerText == "true" || childNodes.InnerText == "1")
                                            {
                                                rp.p26StatementLodged = true;
                                            }
                                            else
                                            {
                                                rp.p26StatementLodged = false;
                                            }
                                            break;
                                        case "specificationpages":
                                            // Page counts are kept as text and not checked to be
                                            // numeric.
                                            rp.specificationPages = childNodes.InnerText;
                                            break;
                                        case "drawingpages":
                                            rp.drawingPages = childNodes.InnerText;
                                            break;
                                        case "p2register":
                                            // A later p2register element in the same record
                                            // replaces the whole earlier register object.
                                            p2Register = new P2RegisterObject();
                                            // Children of p2register are matched one level down.
                                            // The list-valued parts below each build their own
                                            // array through their own shared list.
                                            foreach (XmlNode childNode in childNodes.ChildNodes)
                                            {
                                                switch (childNode.Name.ToLower())
                                                {
                                                    case "provisionalapplicationnumber":
                                                        p2Register.provApplicationNumber = childNode.InnerText;
                                                        break;
                                                    case "provisionallodgingdate":
                                                        // Lodging dates are stored as text without parsing.
                                                        p2Register.provisionalLodgingDate = childNode.InnerText;
                                                        break;
                                                    case "ipc":
                                                        // Each child of the ipc element becomes one
                                                        // classification entry, even when it is not an
                                                        // internationalclassificationnumber element. Such an
                                                        // entry keeps default fields.
                                                        ipcNumbers = new IPCNumberObject();
                                                        // ipcNumbers is reset after each child, so every
                                                        // entry in listOfIPC is a separate object.
                                                        foreach (XmlNode nm in childNode.ChildNodes)
                                                        {
                                                            switch (nm.Name.ToLower())
                                                            {
                                                                case "internationalclassificationnumber":
                                                                    // Section, class and subclass are read separately.
                                                                    // They are joined into the Class column after the
                                                                    // record is parsed.
                                                                    foreach (XmlNode nm1 in nm.ChildNodes)
                                                                    {
                                                                        switch (nm1.Name.ToLower())
                                                                        {
                                                                            // A repeated section, class or subclass element
                                                                            // overwrites the earlier value within the same
                                                                            // classification.
                                                                            case "section":
                                                                                ipcNumbers.section = nm1.InnerText;
                                                                                break;
                                                                            case "class":
                                                                                ipcNumbers.ipcClass = nm1.InnerText;
                                                                                break;
                                                                            case "subclass":
                                                                                ipcNumbers.subClass = nm1.InnerText;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }
                                                            listOfIPC.Add(ipcNumbers);
                                                            ipcNumbers = new IPCNumberObject();
                                                        }
                                                        // Classifications end up in document order. That
                                                        // order decides the order of codes in the Class
                                                        // column.
                                                        ipc = new IPCNumberObject[listOfIPC.Count];
                                                        listOfIPC.CopyTo(ipc);
                                                        listOfIPC.Clear();
                                                        // Two ipc elements in one p2register leave only the
                                                        // later array, because this assignment replaces the
                                                        // earlier one.
                                                        p2Register.internationalClassificationNumber = ipc;
                                                        break;
                                                    case "applicantssubstituted":
                                                        // Substituted applicants use the same per-child rule
                                                        // as applicants: one entry per child node.
                                                        app = new ApplicantObject();
                                                        foreach (XmlNode childNode2 in childNode.ChildNodes)
                                                        {
                                                            switch (childNode2.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode nm in childNode2.ChildNodes)
                                                                    {
                                                                        switch (nm.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                app.name = nm.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                app.address = nm.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                app.countryCode = nm.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                app.zipCode = nm.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                app.town = nm.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                app.phone = nm.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                app.fax = nm.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                app.email = nm.InnerText;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }
                                                            listOfAllActors.Add(app);
                                                            app = new ApplicantObject();
                                                        }
                                                        appObj = new ApplicantObject[listOfAllActors.Count];
                                                        listOfAllActors.CopyTo(appObj);
                                                        listOfAllActors.Clear();
                                                        // Stored on the register, not on the record, so it
                                                        // is kept apart from the record's own applicants
                                                        // array.
                                                        p2Register.applicantSubstituted = appObj;
                                                        break;
                                                    case "assignees":
                                                        // Assignees and inventors read only name, address,
                                                        // country code and zip code. Other applicant fields
                                                        // stay unset for them.
                                                        app = new ApplicantObject();
                                                        foreach (XmlNode childNode1 in childNode.ChildNodes)
                                                        {
                                                            switch (childNode1.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode nm in childNode1.ChildNodes)
                                                                    {
                                                                        switch (nm.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                app.name = nm.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                app.address = nm.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                app.countryCode = nm.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                app.zipCode = nm.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            listOfAllActors.Add(app);
                                                            app = new ApplicantObject();
                                                        }
                                                        appObj = new ApplicantObject[listOfAllActors.Count];
                                                        listOfAllActors.CopyTo(appObj);
                                                        listOfAllActors.Clear();
                                                        // This shared list is empty when the section starts,
                                                        // because every earlier section cleared it after
                                                        // copying.
                                                        p2Register.assignees = appObj;
                                                        break;
                                                    case "inventors":
                                                        app = new ApplicantObject();
                                                        // Inventor children are collected the same way as
                                                        // assignees: one entry per child node, with only
                                                        // name, address, country code and zip code read.
                                                        foreach (XmlNode childNode1 in childNode.ChildNodes)
                                                        {
                                                            switch (childNode1.Name.ToLower())
                                                            {
                                                                case "inventor":
                                                                    foreach (XmlNode nm in childNode1.ChildNodes)
                                                                    {
                                                                        switch (nm.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                app.name = nm.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                app.address = nm.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                app.countryCode = nm.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                app.zipCode = nm.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            listOfAllActors.Add(app);
                                                            app = new ApplicantObject();
                                                        }
                                                        appObj = new ApplicantObject[listOfAllActors.Count];
                                                        listOfAllActors.CopyTo(appObj);
                                                        listOfAllActors.Clear();
                                                        p2Register.inventors = appObj;
                                                        break;
                                                    case "priorities":
                                                        // Priorities are collected per child node, the same
                                                        // way as applicants, and stored in document order.
                                                        prityObj = new PriorityObject();
                                                        // prityObj is replaced after every child, so each
                                                        // stored priority is its own object.
                                                        foreach (XmlNode childNode1 in childNode.ChildNodes)
                                                        {
                                                            switch (childNode1.Name.ToLower())
                                                            {
                                                                case "priority":
                                                                    foreach (XmlNode nm in childNode1.ChildNodes)
                                                                    {
                                                                        switch (nm.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                // Priority number, country, date and type are all
                                                                                // kept as text. No date or country code is validated
                                                                                // here.
                                                                                prityObj.priorityNo = nm.InnerText;
                                                                                break;
                                                                            case "prioritycountry":
                                                                                prityObj.priorityCountry = nm.InnerText;
                                                                                break;
                                                                            case "prioritydate":
                                                                                prityObj.priorityDate = nm.InnerText;
                                                                                break;
                                                                            case "prioritytype":
                                                                                prityObj.priorityType = nm.InnerText;
                                                                                break;
                                                                            case "restrictions":
                                                                                prityObj.restrictions = nm.InnerText;
                                                                                break;
                                                                        }
                                                                    }

                                                                    break;
                                                            }
                                                            listOfPriority.Add(prityObj);
                                                            prityObj = new PriorityObject();
                                                        }
                                                        prtyObj = new PriorityObject[listOfPriority.Count];
                                                        listOfPriority.CopyTo(prtyObj);
                                                        listOfPriority.Clear();
                                                        p2Register.priority = prtyObj;
                                                        break;
                                                    case "additiontopatentno":
                                                        // The plain text fields on the register are copied
                                                        // without trimming.
                                                        p2Register.additionToPatentNo = childNode.InnerText;
                                                        break;
                                                    case "freshapplicationbasedon":
                                                        p2Register.freshApplicationBasedOn = childNode.InnerText;
                                                        break;
                                                    case "dateofanychange":
                                                        p2Register.dateOfAnyChange = childNode.InnerText;
                                                        break;
                                                }
                                            }
                                            // The register is attached only when a p2register
                                            // element exists. The Class code after the loop reads
                                            // rp.p2Register, so a record without this element
                                            // relies on whatever p2Register value a new record
                                            // object has.
                                            rp.p2Register = p2Register;
                                            break;
                                        case "p4requesttoregistrar":
                                            p4Request = new P4RequestToRegistrarObject();
                                            foreach (XmlNode childNode in childNodes.ChildNodes)
                                            {
                                                switch (childNode.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // Each transaction detail adds its estimated fee to
                                                        // the record's running total, which is later folded
                                                        // into the batch cost.
                                                        td = new TransactionDetailsObject();
                                                        // td is reset after each child. Every child node
                                                        // yields an entry, so a child that is not a
                                                        // transaction detail adds a TransactionDetailsObject
                                                        // with default fields.
                                                        foreach (XmlNode childNode1 in childNode.ChildNodes)
                                                        {
                                                            switch (childNode1.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode nm1 in childNode1.ChildNodes)
                                                                    {
                                                                        switch (nm1.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                // Section, regulation and transaction code are kept
                                                                                // as text exactly as they appear in the file.
                                                                                td.section = nm1.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                td.regulation = nm1.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                td.transactionCode = nm1.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                td.transDescription = nm1.InnerText;
                                                                                break;
                                                                            case "useowndescription":
                                                                                // This flag lower-cases its text first, so "True"
                                                                                // and "TRUE" count as true here, unlike the other
                                                                                // boolean fields.
                                                                                if (nm1.InnerText.ToLower() == "true" || nm1.InnerText == "1")
                                                                                {
                                                                                    td.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    td.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            // This writes the same field as description.
                                                                            // Whichever of the two appears later in the XML is
                                                                            // the value kept.
                                                                            case "descriptionfordisplay":
                                                                                td.transDescription = nm1.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // The effective date is stored as text without
                                                                                // parsing.
                                                                                td.effectiveDate = nm1.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                // The raw fee text is stored unchanged. Only the
                                                                                // running total is numeric.
                                                                                td.estimatedFee = nm1.InnerText;
                                                                                // The fee is trimmed before the empty test and
                                                                                // before parsing, so a blank fee adds nothing. A
                                                                                // non-numeric fee makes double.Parse throw, which
                                                                                // ends the whole read with a null result.
                                                                                if (td.estimatedFee.Trim() != "")
                                                                                    trTotalCost += double.Parse(td.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                                break;
                                                                            // Attachments nested in a transaction detail belong
                                                                            // to that transaction, not to the record.
                                                                            case "recordattachements":
                                                                                recAttach = new RecordAttachmentsObject();
                                                                                foreach (XmlNode nm2 in nm1.ChildNodes)
                                                                                {
                                                                                    switch (nm2.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode nm3 in nm2.ChildNodes)
                                                                                            {
                                                                                                switch (nm3.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recAttach.fileDescription = nm3.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        recAttach.fileExtension = nm3.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recAttach.fileType = nm3.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recAttach.fileField = nm3.InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }

                                                                                            break;
                                                                                    }
                                                                                    // An attachment is kept only when none of
                                                                                    // description, type or extension equals the empty
                                                                                    // string. Other entries are dropped silently.
                                                                                    if (recAttach.fileDescription != "" && recAttach.fileType != "" && recAttach.fileExtension != "")
                                                                                    {
                                                                                        listOfRecordAtt.Add(recAttach);
                                                                                    }
                                                                                    // A fresh object for each child means a dropped
                                                                                    // entry's values cannot carry over into the next
                                                                                    // attachment.
                                                                                    recAttach = new RecordAttachmentsObject();
                                                                                }
                                                                                // After filtering, the attachment array can be
                                                                                // empty.
                                                                                recObj = new RecordAttachmentsObject[listOfRecordAtt.Count];
                                                                                // The shared attachment list is emptied after the
                                                                                // copy, so record-level attachments parsed later in
                                                                                // the same record start from an empty list.
                                                                                listOfRecordAtt.CopyTo(recObj);
                                                                                listOfRecordAtt.Clear();
                                                                                td.recAttachments = recObj;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            listOfTransdetails.Add(td);
                                                            td = new TransactionDetailsObject();
                                                        }
                                                        tdObj = new TransactionDetailsObject[listOfTransdetails.Count];
                                                        listOfTransdetails.CopyTo(tdObj);
                                                        listOfTransdetails.Clear();
                                                        // A second requests element replaces this array, but
                                                        // the fees from both have already been added to
                                                        // trTotalCost.
                                                        p4Request.transactionDetails = tdObj;
                                                        break;
                                                }
                                            }
                                            // The record's fees are added to the batch cost parsed
                                            // so far, and the result is written back. The batch
                                            // total therefore grows with each record. For example,
                                            // a batch estimate of "100" and fees of 25.5 and 10
                                            // give 135.5.
                                            totalCost = double.Parse(bo.estimatedBatchCost, System.Globalization.CultureInfo.InvariantCulture) + trTotalCost;
                                            // The new total is stored back as text. The next
                                            // record parses it again as its starting value.
                                            bo.estimatedBatchCost = totalCost.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                            // The request object is attached only when the element
                                            // is present. Records without it leave both this field
                                            // and the batch cost untouched.
                                            rp.p4RequestToRegistrar = p4Request;
                                            break;
                                        // Record-level attachments use the same rule as
                                        // transaction attachments: description, type and extension
                                        // must all be non-empty.
                                        case "recordattachements":
                                            recAttach = new RecordAttachmentsObject();
                                            foreach (XmlNode childNode1 in childNodes.ChildNodes)
                                            {
                                                switch (childNode1.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode nm1 in childNode1.ChildNodes)
                                                        {
                                                            switch (nm1.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttach.fileDescription = nm1.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttach.fileExtension = nm1.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttach.fileType = nm1.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recAttach.fileField = nm1.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // This is the same filter as for transaction
                                                // attachments. Entries that fail it are not counted
                                                // or reported anywhere.
                                                if (recAttach.fileDescription != "" && recAttach.fileType != "" && recAttach.fileExtension != "")
                                                {
                                                    listOfRecordAtt.Add(recAttach);
                                                }
                                                recAttach = new RecordAttachmentsObject();
                                            }
                                            recObj = new RecordAttachmentsObject[listOfRecordAtt.Count];
                                            listOfRecordAtt.CopyTo(recObj);
                                            listOfRecordAtt.Clear();
                                            // A second recordattachements element in the record
                                            // replaces this array.
                                            rp.recAttachments = recObj;
                                            break;
                                    }
                                }

                                // Every row read from the file starts with the status Pending.
                                rp.recordStatus = "Pending";
                                // If the record has no classification array, the Class column
                                // stays an empty string.
                                string classStr = "";
                                // The join runs once per record, after all of the record's
                                // elements have been read, so the order of title, register and
                                // other elements in the XML does not affect the Class column.
                                if (rp.p2Register.internationalClassificationNumber != null)
                                {
                                    // With an empty classification array the loop does not run,
                                    // and an empty string still goes through cm.CleanUpValues.
                                    for (int i = 0; i < rp.p2Register.internationalClassificationNumber.Length; i++)
                                    {
                                        // Each classification adds ";" plus section, class and
                                        // subclass with surrounding spaces removed. For example,
                                        // "A", "01" and "B" add ";A01B", so two entries give
                                        // ";A01B;H04L" before clean-up.
                                        classStr = classStr + ";" + rp.p2Register.internationalClassificationNumber[i].section.Trim() + rp.p2Register.internationalClassificationNumber[i].ipcClass.Trim() + rp.p2Register.internationalClassificationNumber[i].subClass.Trim();
                                    }
                                    // The joined string, which begins with a separator, is passed
                                    // to cm.CleanUpValues, and its result is what fills the Class
                                    // column.
                                    classStr = cm.CleanUpValues(classStr);
                                }
                                // The row uses the batch number from the latest BatchDetails read.
                                // The XMLType column is always "P1P" for this reader.
                                dataView.Table.Rows.Add(rp.uniqueReference, rp.patentTitle, classStr, rp.recordStatus, bo.batchNumber, "P1P");

                                #endregion
                            }
                        }
                    }

                        #endregion
                    
                }

            }
            catch (Exception err)
            {
                // The local log entry is written before the table is discarded and before the
                // service is contacted.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                               cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + err.Message);
                // On any error the caller gets null, so rows added before the failure are never
                // returned.
                dataView = null;
                // The service report sends the exception type, message and stack trace, while the
                // local log entry above holds only the message.
                try
                {
                    // Failures while reporting to the service are swallowed, so the original error
                    // still ends in a null result.
                    CUBAApplicationWS.ApplicationServicesSoapClient srv = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // The protocol is set before the service call so the request goes over TLS
                    // 1.2. This affects the whole process.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    //Add an error entry into the database
                    srv.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                                    "Error catched in the specific method." + err.GetType().ToString() + " - " +
                                    err.Message + " - " + err.StackTrace, 
                                    "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), 
                                    GetCurrentMethod(),
                                    GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // Closing here releases the file on both paths. The table holds its own string
                // values, so the returned rows stay usable after the reader is closed.
                xmlReader.Close();
            }
            // The result is null after any parsing failure. Otherwise it holds one row per
            // P1NewProvisional record.
            return dataView;
        }

        #endregion
    }
}

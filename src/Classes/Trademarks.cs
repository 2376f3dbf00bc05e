using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Xml;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Classes
{
    /// <summary>
    /// Readers of the trade mark batch files (TM1 new marks, TM5 renewal/restoration, TMA
    /// advertisement): grid rows for the batch view, one application as an object for the detail
    /// views and the PDFs, and the cost reference of a split file for the submission.
    /// </summary>
    internal partial class Trademarks
    {
        CommonModules cm = new CommonModules();

        #region TM1
        /// <summary>
        /// One row per TM1Application: UniqueNo, Title (denomination), Class, Status, BatchNo and
        /// XMLType "TM1". Any failure is logged and null is returned instead of a partial view.
        /// </summary>
        public DataView TM1Read(string xmlFile)
        {
            DataView view = NewView();
            string batchNumber = "";

            try
            {
                foreach (XmlNode node in LoadBatch(xmlFile, "tm1newmarks_batch"))
                {
                    switch (node.Name.ToLower())
                    {
                        case "batchdetails":
                            batchNumber = ReadBatch(node).batchNumber;
                            break;
                        case "tm1application":
                            TM1NewMarksObject tm1 = ReadTM1(node, null);
                            view.Table.Rows.Add(tm1.uniqueReference, tm1.denomination, tm1.internationalClassificationNumber, tm1.recordStatus, batchNumber, "TM1");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, GetCurrentMethod());
                view = null;
            }

            return view;
        }

        /// <summary>
        /// Reads a TM1 file into an object. When the file holds several applications, the last one
        /// is returned. The drawing is saved in the TMImages folder as "tm" + imageName. On failure
        /// the error is logged and whatever was read before it is returned.
        /// </summary>
        public TM1NewMarksObject TM1ReadObject(string xmlFile, string imageName)
        {
            TM1NewMarksObject tm1 = new TM1NewMarksObject();

            try
            {
                foreach (XmlNode node in LoadBatch(xmlFile, "tm1newmarks_batch"))
                {
                    if (node.Name.ToLower() == "tm1application")
                    {
                        tm1 = ReadTM1(node, imageName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, GetCurrentMethod());
            }

            return tm1;
        }

        /// <summary>
        /// The estimated cost that the split wrote for this application (EstimatedBatchCost of a
        /// single-application file, "0" when blank) and its unique reference.
        /// </summary>
        public TMCostRefObject GetTM1CostReference(string xmlFile)
        {
            TMCostRefObject costRef = new TMCostRefObject();

            try
            {
                foreach (XmlNode node in LoadBatch(xmlFile, "tm1newmarks_batch"))
                {
                    switch (node.Name.ToLower())
                    {
                        case "batchdetails":
                            costRef.fileCost = ReadBatch(node).estimatedBatchCost;
                            break;
                        case "tm1application":
                            costRef.uniqueReference = ReadTM1(node, null).uniqueReference;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, GetCurrentMethod());
            }

            return costRef;
        }

        private TM1NewMarksObject ReadTM1(XmlNode application, string imageName)
        {
            TM1NewMarksObject tm1 = new TM1NewMarksObject();

            foreach (XmlNode node in application.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "uniquereference":
                        tm1.uniqueReference = node.InnerText;
                        break;
                    case "applicationnumber":
                        tm1.applicationNumber = node.InnerText;
                        break;
                    case "internationalclassificationnumber":
                        tm1.internationalClassificationNumber = node.InnerText;
                        break;
                    case "goodsandservices":
                        tm1.goodsAndServices = node.InnerText;
                        break;
                    case "denomination":
                        tm1.denomination = node.InnerText;
                        break;
                    case "displaydevice":
                        tm1.displayDevice = IsTrue(node.InnerText);
                        break;
                    case "drawing":
                        tm1.drawing = ReadDrawing(node, imageName) ?? tm1.drawing;
                        break;
                    case "nature":
                        tm1.nature = node.InnerText;
                        break;
                    case "endorsement":
                        tm1.endorsement = node.InnerText;
                        break;
                    case "gpanumber":
                        tm1.gpaNumber = node.InnerText;
                        break;
                    case "preservecase":
                        tm1.preserveCase = IsTrue(node.InnerText);
                        break;
                    case "requestseries":
                        tm1.requestSeries = IsTrue(node.InnerText);
                        break;
                    case "serieskey":
                        tm1.seriesKey = node.InnerText;
                        break;
                    case "associations":
                        tm1.association = ReadAssociations(node);
                        break;
                    case "applicants":
                        tm1.applicant = ReadApplicants(node);
                        break;
                    case "addressforservice":
                        tm1.addressForService = ReadAddress(node);
                        break;
                    case "priorities":
                        tm1.priority = ReadPriorities(node);
                        break;
                    case "recordattachements":
                        tm1.recAttachments = ReadAttachments(node);
                        break;
                }
            }

            // Every application read from a file starts as Pending, as in the other readers.
            tm1.recordStatus = "Pending";
            return tm1;
        }
        #endregion

        #region TM5
        /// <summary>
        /// One row per TM5RenewRestore: UniqueNo (the application number, TM5 has no unique
        /// reference), Title (denomination), Class, Status, BatchNo and XMLType "TM5". Null on
        /// failure.
        /// </summary>
        public DataView TM5Read(string xmlFile)
        {
            DataView view = NewView();
            string batchNumber = "";

            try
            {
                foreach (XmlNode node in LoadBatch(xmlFile, "tm5renew_restore_batch"))
                {
                    switch (node.Name.ToLower())
                    {
                        case "batchdetails":
                            batchNumber = ReadBatch(node).batchNumber;
                            break;
                        case "tm5renewrestore":
                            TM5RestoreRenewObject tm5 = ReadTM5(node, null);
                            view.Table.Rows.Add(tm5.applicationNumber, tm5.denomination, tm5.internationalClassificationNumber, tm5.recordStatus, batchNumber, "TM5");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, GetCurrentMethod());
                view = null;
            }

            return view;
        }

        /// <summary>
        /// Reads a TM5 file into an object (the last application when there are several), saving
        /// the drawing in the TMImages folder as "tm" + imageName.
        /// </summary>
        public TM5RestoreRenewObject TM5ReadObject(string xmlFile, string imageName)
        {
            TM5RestoreRenewObject tm5 = new TM5RestoreRenewObject();

            try
            {
                foreach (XmlNode node in LoadBatch(xmlFile, "tm5renew_restore_batch"))
                {
                    if (node.Name.ToLower() == "tm5renewrestore")
                    {
                        tm5 = ReadTM5(node, imageName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, GetCurrentMethod());
            }

            return tm5;
        }

        /// <summary>
        /// The cost of the application in a split TM5 file and its application number. The split
        /// copies the whole batch's EstimatedBatchCost into every file, so the cost is taken from
        /// the application's own fees: the estimated renewal, additional and restoration fees whose
        /// flag is set, added up as the split adds them ("0" when none is set).
        /// </summary>
        public TMCostRefObject GetTM5CostReference(string xmlFile)
        {
            TMCostRefObject costRef = new TMCostRefObject();

            try
            {
                foreach (XmlNode node in LoadBatch(xmlFile, "tm5renew_restore_batch"))
                {
                    if (node.Name.ToLower() == "tm5renewrestore")
                    {
                        TM5RestoreRenewObject tm5 = ReadTM5(node, null);
                        double cost = 0;

                        if (tm5.feesPayable != null)
                        {
                            if (tm5.feesPayable.renewalFees)
                                cost += double.Parse(tm5.feesPayable.estimatedRenewalFees, CultureInfo.InvariantCulture);
                            if (tm5.feesPayable.additionalFees)
                                cost += double.Parse(tm5.feesPayable.estimatedAdditionalFees, CultureInfo.InvariantCulture);
                            if (tm5.feesPayable.restorationFees)
                                cost += double.Parse(tm5.feesPayable.estimatedRestorationFees, CultureInfo.InvariantCulture);
                        }

                        costRef.uniqueReference = tm5.applicationNumber;
                        costRef.fileCost = cost.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, GetCurrentMethod());
            }

            return costRef;
        }

        private TM5RestoreRenewObject ReadTM5(XmlNode application, string imageName)
        {
            TM5RestoreRenewObject tm5 = new TM5RestoreRenewObject();

            foreach (XmlNode node in application.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "applicationnumber":
                        tm5.applicationNumber = node.InnerText;
                        break;
                    case "useofficedata":
                        tm5.useOfficeData = IsTrue(node.InnerText);
                        break;
                    case "internationalclassificationnumber":
                        tm5.internationalClassificationNumber = node.InnerText;
                        break;
                    case "denomination":
                        tm5.denomination = node.InnerText;
                        break;
                    case "displaydevice":
                        tm5.displayDevice = IsTrue(node.InnerText);
                        break;
                    case "drawing":
                        tm5.drawing = ReadDrawing(node, imageName) ?? tm5.drawing;
                        break;
                    case "gpanumber":
                        tm5.gpaNumber = node.InnerText;
                        break;
                    case "expirydate":
                        tm5.expiryDate = node.InnerText;
                        break;
                    case "comments":
                        tm5.comments = node.InnerText;
                        break;
                    case "fees_payable":
                        TM5FeesPayableObject fees = new TM5FeesPayableObject();
                        foreach (XmlNode fee in node.ChildNodes)
                        {
                            switch (fee.Name.ToLower())
                            {
                                case "renewalfees":
                                    fees.renewalFees = IsTrue(fee.InnerText);
                                    break;
                                case "estimatedrenewalfees":
                                    fees.estimatedRenewalFees = fee.InnerText;
                                    break;
                                case "additionalfees":
                                    fees.additionalFees = IsTrue(fee.InnerText);
                                    break;
                                case "estimatedadditionalfees":
                                    fees.estimatedAdditionalFees = fee.InnerText;
                                    break;
                                case "restorationfees":
                                    fees.restorationFees = IsTrue(fee.InnerText);
                                    break;
                                case "estimatedrestorationfees":
                                    fees.estimatedRestorationFees = fee.InnerText;
                                    break;
                            }
                        }
                        tm5.feesPayable = fees;
                        break;
                    case "applicants":
                        tm5.applicant = ReadApplicants(node);
                        break;
                    case "addressforservice":
                        tm5.addressForService = ReadAddress(node);
                        break;
                    case "recordattachements":
                        tm5.recAttachments = ReadAttachments(node);
                        break;
                }
            }

            tm5.recordStatus = "Pending";
            return tm5;
        }
        #endregion

        #region TMA
        /// <summary>
        /// One row per TMAdvertisement: UniqueNo (the application number), Title (denomination),
        /// Class, Status, BatchNo and XMLType "TMA". Null on failure.
        /// </summary>
        public DataView TMARead(string xmlFile)
        {
            DataView view = NewView();
            string batchNumber = "";

            try
            {
                foreach (XmlNode node in LoadBatch(xmlFile, "tmadvertisement_batch"))
                {
                    switch (node.Name.ToLower())
                    {
                        case "batchdetails":
                            batchNumber = ReadBatch(node).batchNumber;
                            break;
                        case "tmadvertisement":
                            TMAObject tma = ReadTMA(node, null);
                            view.Table.Rows.Add(tma.applicationNumber, tma.denomination, tma.internationalClassificationNumber, tma.recordStatus, batchNumber, "TMA");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, GetCurrentMethod());
                view = null;
            }

            return view;
        }

        /// <summary>
        /// Reads a TMA file into an object (the last advertisement when there are several), saving
        /// the drawing in the TMImages folder as "tm" + imageName.
        /// </summary>
        public TMAObject TMAReadObject(string xmlFile, string imageName)
        {
            TMAObject tma = new TMAObject();

            try
            {
                foreach (XmlNode node in LoadBatch(xmlFile, "tmadvertisement_batch"))
                {
                    if (node.Name.ToLower() == "tmadvertisement")
                    {
                        tma = ReadTMA(node, imageName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, GetCurrentMethod());
            }

            return tma;
        }

        private TMAObject ReadTMA(XmlNode application, string imageName)
        {
            TMAObject tma = new TMAObject();

            foreach (XmlNode node in application.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "applicationnumber":
                        tma.applicationNumber = node.InnerText;
                        break;
                    case "useofficedata":
                        tma.useOfficeData = IsTrue(node.InnerText);
                        break;
                    case "internationalclassificationnumber":
                        tma.internationalClassificationNumber = node.InnerText;
                        break;
                    case "goodsandservices":
                        tma.goodsAndServices = node.InnerText;
                        break;
                    case "description":
                        tma.description = node.InnerText;
                        break;
                    case "denomination":
                        tma.denomination = node.InnerText;
                        break;
                    case "displaydevice":
                        tma.displayDevice = IsTrue(node.InnerText);
                        break;
                    case "drawing":
                        tma.drawing = ReadDrawing(node, imageName) ?? tma.drawing;
                        break;
                    case "endorsement":
                        tma.endorsement = node.InnerText;
                        break;
                    case "preservecase":
                        tma.preserveCase = IsTrue(node.InnerText);
                        break;
                    case "filingdate":
                        tma.filingDate = node.InnerText;
                        break;
                    case "associations":
                        tma.association = ReadAssociations(node);
                        break;
                    case "applicants":
                        tma.applicant = ReadApplicants(node);
                        break;
                    case "addressforservice":
                        tma.addressForService = ReadAddress(node);
                        break;
                    case "priorities":
                        tma.priority = ReadPriorities(node);
                        break;
                }
            }

            tma.recordStatus = "Pending";
            return tma;
        }
        #endregion

        #region Common parts
        /// <summary>
        /// Loads the file (no whitespace nodes, no external resources) and returns the children of
        /// its root when the root has the expected name (compared in lower case); any other root
        /// gives no children, so the readers return an empty result rather than an error.
        /// </summary>
        private XmlNodeList LoadBatch(string xmlFile, string rootName)
        {
            XmlDocument doc = new XmlDocument();
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(xmlFile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;
                doc.Load(reader);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            if (doc.DocumentElement.Name.ToLower() != rootName)
            {
                return doc.CreateElement("none").ChildNodes;
            }
            return doc.DocumentElement.ChildNodes;
        }

        private DataView NewView()
        {
            // The column order is the one frmViewXML reads by position.
            DataView view = new DataView(new DataTable("XmlData"));
            view.Table.Columns.Add("UniqueNo");
            view.Table.Columns.Add("Title");
            view.Table.Columns.Add("Class");
            view.Table.Columns.Add("Status");
            view.Table.Columns.Add("BatchNo");
            view.Table.Columns.Add("XMLType");
            return view;
        }

        private BatchObject ReadBatch(XmlNode batchDetails)
        {
            BatchObject batch = new BatchObject();

            foreach (XmlNode node in batchDetails.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "batchnumber":
                        batch.batchNumber = node.InnerText;
                        break;
                    case "uniquecode":
                        batch.uniqueCode = node.InnerText;
                        break;
                    case "useraccount":
                        batch.userAccount = node.InnerText;
                        break;
                    case "recordcount":
                        batch.recordCount = node.InnerText;
                        break;
                    case "estimatedbatchcost":
                        // A blank cost becomes "0", as in the other cost readers.
                        batch.estimatedBatchCost = node.InnerText.Trim() != "" ? node.InnerText : "0";
                        break;
                    case "paymentmethod":
                        batch.paymentMethod = node.InnerText;
                        break;
                    case "creationdate":
                        batch.creationDate = node.InnerText;
                        break;
                }
            }

            return batch;
        }

        /// <summary>
        /// "true" in any case or "1" is true, anything else false, as the split reads the flags.
        /// </summary>
        private bool IsTrue(string value)
        {
            return value.ToLower() == "true" || value == "1";
        }

        /// <summary>
        /// The drawing with one leading dot on its extension, or null when it holds no image. With
        /// an image name the image is saved in the TMImages folder and imageURL, width and height
        /// are set for the PDFs and the views; the grid and cost readers pass null and save nothing.
        /// </summary>
        private DrawingObject ReadDrawing(XmlNode drawingNode, string imageName)
        {
            DrawingObject drawing = new DrawingObject();

            foreach (XmlNode node in drawingNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "drawingfileextension":
                        drawing.extenstion = "." + node.InnerText.Replace(".", "");
                        break;
                    case "drawingfield":
                        if (node.InnerText.Trim() != "")
                        {
                            drawing.imageData = cm.Base64ToImage(node.InnerText);
                        }
                        break;
                    case "drawingviewdescription":
                        drawing.drawingViewDescription = node.InnerText;
                        break;
                }
            }

            if (drawing.imageData == null)
            {
                return null;
            }

            if (imageName != null)
            {
                drawing.imageURL = cm.SaveImageToDisk(drawing.imageData, drawing.extenstion, "tm" + imageName, ConfigurationManager.AppSettings["TMImages"]);
                drawing.imageHeight = drawing.imageData.Height;
                drawing.imageWidth = drawing.imageData.Width;
            }

            return drawing;
        }

        private AssociationsObject[] ReadAssociations(XmlNode associationsNode)
        {
            ArrayList list = new ArrayList();

            foreach (XmlNode node in associationsNode.ChildNodes)
            {
                if (node.Name.ToLower() == "associationnumber")
                {
                    AssociationsObject association = new AssociationsObject();
                    association.association = node.InnerText;
                    list.Add(association);
                }
            }

            return (AssociationsObject[])list.ToArray(typeof(AssociationsObject));
        }

        private ApplicantObject[] ReadApplicants(XmlNode applicantsNode)
        {
            ArrayList list = new ArrayList();

            foreach (XmlNode node in applicantsNode.ChildNodes)
            {
                if (node.Name.ToLower() == "applicant")
                {
                    list.Add(ReadAddress(node));
                }
            }

            return (ApplicantObject[])list.ToArray(typeof(ApplicantObject));
        }

        /// <summary>
        /// An applicant or the address for service: both hold the same child elements.
        /// </summary>
        private ApplicantObject ReadAddress(XmlNode addressNode)
        {
            ApplicantObject address = new ApplicantObject();

            foreach (XmlNode node in addressNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "name":
                        address.name = node.InnerText;
                        break;
                    case "address":
                        address.address = node.InnerText;
                        break;
                    case "countrycode":
                        address.countryCode = node.InnerText;
                        break;
                    case "zipcode":
                        address.zipCode = node.InnerText;
                        break;
                    case "town":
                        address.town = node.InnerText;
                        break;
                    case "phone":
                        address.phone = node.InnerText;
                        break;
                    case "fax":
                        address.fax = node.InnerText;
                        break;
                    case "email":
                        address.email = node.InnerText;
                        break;
                    case "displayowncountry":
                        address.displayOwnCountry = IsTrue(node.InnerText);
                        break;
                }
            }

            return address;
        }

        private PriorityObject[] ReadPriorities(XmlNode prioritiesNode)
        {
            ArrayList list = new ArrayList();

            foreach (XmlNode priorityNode in prioritiesNode.ChildNodes)
            {
                if (priorityNode.Name.ToLower() != "priority")
                {
                    continue;
                }

                PriorityObject priority = new PriorityObject();
                foreach (XmlNode node in priorityNode.ChildNodes)
                {
                    switch (node.Name.ToLower())
                    {
                        case "priorityno":
                            priority.priorityNo = node.InnerText;
                            break;
                        case "prioritycountry":
                            priority.priorityCountry = node.InnerText;
                            break;
                        case "prioritydate":
                            priority.priorityDate = node.InnerText;
                            break;
                        case "prioritytype":
                            priority.priorityType = node.InnerText;
                            break;
                        case "restrictions":
                            priority.restrictions = node.InnerText;
                            break;
                    }
                }
                list.Add(priority);
            }

            return (PriorityObject[])list.ToArray(typeof(PriorityObject));
        }

        /// <summary>
        /// The element names keep the files' spelling ("RecordAttachements"). An attachment is kept
        /// only when its description, type and extension are all given, as in the other readers.
        /// </summary>
        private RecordAttachmentsObject[] ReadAttachments(XmlNode attachmentsNode)
        {
            ArrayList list = new ArrayList();

            foreach (XmlNode attachmentNode in attachmentsNode.ChildNodes)
            {
                if (attachmentNode.Name.ToLower() != "recordattachment")
                {
                    continue;
                }

                RecordAttachmentsObject attachment = new RecordAttachmentsObject();
                foreach (XmlNode node in attachmentNode.ChildNodes)
                {
                    switch (node.Name.ToLower())
                    {
                        case "filedescription":
                            attachment.fileDescription = node.InnerText;
                            break;
                        case "fileextension":
                            attachment.fileExtension = node.InnerText;
                            break;
                        case "filetype":
                            attachment.fileType = node.InnerText;
                            break;
                        case "filefield":
                            attachment.fileField = node.InnerText;
                            break;
                    }
                }

                if (attachment.fileDescription != "" && attachment.fileType != "" && attachment.fileExtension != "")
                {
                    list.Add(attachment);
                }
            }

            return (RecordAttachmentsObject[])list.ToArray(typeof(RecordAttachmentsObject));
        }

        /// <summary>
        /// The error goes to the local error log first, then to the office's error service; a
        /// failure of that call is ignored, so the local entry stands.
        /// </summary>
        private void LogError(Exception ex, string method)
        {
            cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), method, "Internal Error", "Error catched in the specific method." + ex.Message);
            try
            {
                ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), method, GlobalVariables.servKey);
            }
            catch (Exception)
            {
                // No log available for WS AddErrorLog function
            }
        }

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so frame 1 is always the caller
        /// that asked for its name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            StackFrame frame = new StackTrace().GetFrame(1);
            return frame.GetMethod().ToString();
        }
        #endregion
    }
}

/*
 * Reads publication batch XML files into P8PObject records. Each of the three readers loads the
 * whole file into an XmlDocument, through an XmlTextReader that drops whitespace and resolves
 * nothing external. It then reads the batch details into a local BatchObject and walks each record
 * element's children with lower-cased switch statements, filling a P8PObject and its applicant,
 * address-for-service and image objects. The two P8PReadObject overloads share that walk and
 * return one record; the second also passes images and a name built from imageName to
 * cm.SaveImageToDisk. P8PReadObjectArray reads a different root and record element and returns all
 * its records, while every reader logs errors locally and then reports them to a remote service
 * whose failures are ignored.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Schema;

namespace TorteVik.Classes
{
    partial class Patents
    {
        /// <summary>
        /// Parses a P8PUBLICATION_BATCH file and returns the object built from the last
        /// P8Publication node, because each record replaces the one before. With no records it
        /// returns the empty object created at the start. If parsing fails partway, it returns
        /// whatever had been built by then. Images are decoded but not saved to disk.
        /// </summary>
        public P8PObject P8PReadObject(String xmlFile)
        {
            // Create a new DataView over a new DataTable.
            DataView tmpOrgData = new DataView(new DataTable("XmlData"));
            // Columns added by name alone get the default column type of string, so the string
            // array added for each record fits them without any conversion.
            tmpOrgData.Table.Columns.Add("UniqueNo");
            tmpOrgData.Table.Columns.Add("Title");
            tmpOrgData.Table.Columns.Add("Class");
            tmpOrgData.Table.Columns.Add("Status");

            // If the file cannot be loaded, the catch runs before any record is read, and this
            // first object is what the method returns.
            P8PObject P8POObject = new P8PObject();
            BatchObject patentBatch = new BatchObject();
            System.Xml.XmlDocument xXmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlTextReader xReader = null;

            DrawingObject patentDrawing = new DrawingObject();
            ApplicantObject patentApplicant = new ApplicantObject();
            TransactionDetailsObject patentTrans = new TransactionDetailsObject();
            ApplicantObject patentApplicantDO = new ApplicantObject();
            PriorityObject patentPriority = new PriorityObject();
            RecordAttachmentsObject patentAttachments = new RecordAttachmentsObject();
            IPCNumberObject patentIPC = new IPCNumberObject();
            IPCNumberObject[] patentIPCs;
            TransactionDetailsObject[] patentTransactions;
            ApplicantObject[] patentApplicants;
            PriorityObject[] patentPriorities;
            RecordAttachmentsObject[] patentAttachmentsList;

            String xmlFileName = Path.GetFileNameWithoutExtension(xmlFile);

            ArrayList patentIPCList = new ArrayList();
            ArrayList transactionList = new ArrayList();
            ArrayList applicantList = new ArrayList();
            ArrayList applicantDOList = new ArrayList();
            ArrayList priorityList = new ArrayList();
            ArrayList attachmentsList = new ArrayList();
            ArrayList recordStatusList = new ArrayList();
            ArrayList faultCodesList = new ArrayList();

            try // try to load and manipulate the xml document
            {
                // The reader takes the string argument as its input and stays open until the
                // finally block. Load consumes it fully, so everything after Load reads from the
                // in-memory document.
                xReader = new System.Xml.XmlTextReader(xmlFile);
                // Whitespace nodes are dropped, so the ChildNodes loops below see elements,
                // comments and text, but not indentation.
                xReader.WhitespaceHandling = WhitespaceHandling.None;
                // A null resolver stops the reader from fetching external DTDs or entities while
                // the document loads.
                xReader.XmlResolver = null;
                // Load reads the whole file before any node is examined, so malformed XML throws
                // here and the catch runs before any batch or record field has been set.
                xXmlDoc.Load(xReader);
                // The batch object is rebuilt once after a successful load and not once per
                // BatchDetails node. With two such nodes, the second overwrites the fields it
                // repeats and keeps the first node's values for any it lacks.
                patentBatch = new BatchObject();

                // XPath matching is case-sensitive, so the root and BatchDetails tags must match
                // this spelling exactly, even though the child tags below match in any case. A
                // differently cased root gives an empty list and raises no error.
                XmlNodeList xBatchNodeList = xXmlDoc.SelectNodes("/P8PUBLICATION_BATCH/BatchDetails");

                foreach (XmlNode xBatchDetailNode in xBatchNodeList)
                {
                    foreach (XmlNode xBatchChildDetailNode in xBatchDetailNode.ChildNodes)
                    {
                        // Element names are lower-cased, so tag matching ignores case:
                        // "BatchNumber" and "BATCHNUMBER" both match.
                        switch (xBatchChildDetailNode.Name.ToLower())
                        {
                            case "batchnumber":
                                patentBatch.batchNumber = xBatchChildDetailNode.InnerText;
                                break;
                            case "uniquecode":
                                patentBatch.uniqueCode = xBatchChildDetailNode.InnerText;
                                break;
                            case "useraccount":
                                patentBatch.userAccount = xBatchChildDetailNode.InnerText;
                                break;
                            case "estimatedbatchcost":
                                // The cost is always stored as "0" here, whatever the file holds.
                                patentBatch.estimatedBatchCost = "0";
                                break;
                            case "paymentmethod":
                                patentBatch.paymentMethod = xBatchChildDetailNode.InnerText;
                                break;
                            case "creationdate":
                                patentBatch.creationDate = xBatchChildDetailNode.InnerText;
                                break;
                        }
                    }
                }

                // The same case-sensitive absolute path rule applies here. With no matching nodes
                // the count below becomes "0" and the record loop does not run, so no row is
                // added.
                XmlNodeList xTreeNodeList = xXmlDoc.SelectNodes("/P8PUBLICATION_BATCH/P8Publication");
                // The record count comes from the number of P8Publication nodes found, not from a
                // count element in the file.
                patentBatch.recordCount = xTreeNodeList.Count.ToString();

                foreach (XmlNode xtreeNode in xTreeNodeList)
                {
                    // A fresh object for each record, so no field carries over from the previous
                    // publication.
                    P8POObject = new P8PObject();

                    // ChildNodes still holds comment and text nodes, whose names begin with '#',
                    // so they match no case and are skipped. A tag that appears twice in one
                    // record is read twice, and the later value wins.
                    foreach (XmlNode xParentNode in xtreeNode.ChildNodes)
                    {
                        // Tags are lower-cased before matching, so "ApplicationNumber" and
                        // "APPLICATIONNUMBER" fill the same field. This overload has no case for
                        // abstract or displayabstractimage, so those tags are passed over.
                        switch (xParentNode.Name.ToLower())
                        {
                            case "applicationnumber":
                                // InnerText gathers the text of this element and all its
                                // descendants, so any nested markup inside applicationnumber or
                                // title is flattened into one string.
                                P8POObject.applicationNumber = xParentNode.InnerText;
                                break;
                            case "title":
                                P8POObject.patentTitle = xParentNode.InnerText;
                                break;

                            // Every child of the applicants element adds one entry to the list,
                            // including children that are not "applicant" elements. Those children
                            // add an ApplicantObject with no fields set.
                            case "applicants":
                                // Example: an applicants element holding two applicant elements
                                // and one comment gives an array of three, the third with no
                                // fields set. A second applicants element in the same record
                                // builds its own array and replaces the first one on the record.
                                patentApplicantDO = new ApplicantObject();
                                foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                {
                                    switch (xChildNode.Name.ToLower())
                                    {
                                        case "applicant":
                                            // Fields are assigned in document order, so if an
                                            // applicant repeats a tag such as name, the last one
                                            // is kept. Tags outside the eight listed are ignored.
                                            foreach (XmlNode xSubChildNode in xChildNode.ChildNodes)
                                            {
                                                switch (xSubChildNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        patentApplicantDO.name = xSubChildNode.InnerText;
                                                        break;
                                                    case "address":
                                                        patentApplicantDO.address = xSubChildNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        patentApplicantDO.countryCode = xSubChildNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        patentApplicantDO.zipCode = xSubChildNode.InnerText;
                                                        break;
                                                    case "town":
                                                        patentApplicantDO.town = xSubChildNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        patentApplicantDO.phone = xSubChildNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        patentApplicantDO.fax = xSubChildNode.InnerText;
                                                        break;
                                                    case "email":
                                                        patentApplicantDO.email = xSubChildNode.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    // The entry is added once per child and then replaced, so the
                                    // next applicant starts with empty fields.
                                    applicantDOList.Add(patentApplicantDO);
                                    patentApplicantDO = new ApplicantObject();
                                }
                                // The list is copied into a typed array and then cleared, so the
                                // next record's applicants start from zero.
                                patentApplicants = new ApplicantObject[applicantDOList.Count];
                                // The array is sized from Count, so CopyTo fills it exactly. An
                                // applicants element with no children still gives an empty array,
                                // not a missing one.
                                applicantDOList.CopyTo(patentApplicants);
                                applicantDOList.Clear();
                                P8POObject.applicant = patentApplicants;
                                break;

                            case "addressforservice":
                                // A new object for each addressforservice element, so a repeated
                                // element replaces the earlier one instead of merging into it.
                                patentApplicant = new ApplicantObject();
                                // The same eight tags as an applicant are read, but directly under
                                // addressforservice, with no applicant wrapper element in between.
                                foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                {
                                    switch (xChildNode.Name.ToLower())
                                    {
                                        case "name":
                                            patentApplicant.name = xChildNode.InnerText;
                                            break;
                                        case "address":
                                            patentApplicant.address = xChildNode.InnerText;
                                            break;
                                        case "countrycode":
                                            patentApplicant.countryCode = xChildNode.InnerText;
                                            break;
                                        case "zipcode":
                                            patentApplicant.zipCode = xChildNode.InnerText;
                                            break;
                                        case "town":
                                            patentApplicant.town = xChildNode.InnerText;
                                            break;
                                        case "phone":
                                            patentApplicant.phone = xChildNode.InnerText;
                                            break;
                                        case "fax":
                                            patentApplicant.fax = xChildNode.InnerText;
                                            break;
                                        case "email":
                                            patentApplicant.email = xChildNode.InnerText;
                                            break;
                                    }
                                }
                                P8POObject.addressForService = patentApplicant;
                                break;

                            // The flag is set only in this case, so a record with no
                            // displaydrawing tag keeps whatever a new P8PObject holds for it.
                            case "displaydrawing":
                                // Only the exact text "true" or "1" sets the flag. "True", "yes"
                                // or " 1" all give false.
                                if (xParentNode.InnerText == "true" || xParentNode.InnerText == "1") { P8POObject.displayDevice = true; } else { P8POObject.displayDevice = false; }
                                break;

                            case "drawing":
                                // Each drawing element gets its own object. If it holds two
                                // drawingfield children, the second replaces the first image along
                                // with its height and width.
                                patentDrawing = new DrawingObject();
                                foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                {
                                    switch (xChildNode.Name.ToLower())
                                    {
                                        // In this overload the extension is only stored on the
                                        // object; nothing further here reads it back or uses it.
                                        case "drawingfileextension":
                                            patentDrawing.extenstion = xChildNode.InnerText;
                                            break;
                                        case "drawingfield":
                                            // Empty or whitespace-only content leaves imageData
                                            // null, and the height and width keep their defaults.
                                            if (xChildNode.InnerText.Trim() != "")
                                            {
                                                // The image must be decoded before its Height and
                                                // Width can be read.
                                                patentDrawing.imageData = cm.Base64ToImage(xChildNode.InnerText);
                                                patentDrawing.imageHeight = patentDrawing.imageData.Height;
                                                patentDrawing.imageWidth = patentDrawing.imageData.Width;
                                            }
                                            else
                                            {
                                                // Setting null here also clears an image left by an
                                                // earlier drawingfield in the same element. The
                                                // height and width from that earlier image stay as
                                                // they were, because only the non-empty branch
                                                // writes them.
                                                patentDrawing.imageData = null;
                                            }
                                            
                                            break;
                                    }
                                }
                                // A drawing element with no drawingfield child still attaches an
                                // object, with only the extension set if one was given, and no
                                // image data.
                                P8POObject.drawing = patentDrawing;
                                // Cleared after assignment so the next drawing element starts from
                                // a new object.
                                patentDrawing = null;
                                break;

                            case "abstractimage":
                                // The abstract image reuses the drawing variable but always starts
                                // from a new object, so the two images are never shared.
                                patentDrawing = new DrawingObject();
                                foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                {
                                    switch (xChildNode.Name.ToLower())
                                    {
                                        case "abstractfileextension":
                                            patentDrawing.extenstion = xChildNode.InnerText;
                                            break;
                                        case "abstractfield":
                                            // This follows the same empty-content rule as
                                            // drawingfield: whitespace-only text assigns null and
                                            // leaves the size fields untouched.
                                            if (xChildNode.InnerText.Trim() != "")
                                            {
                                                patentDrawing.imageData = cm.Base64ToImage(xChildNode.InnerText);
                                                patentDrawing.imageHeight = patentDrawing.imageData.Height;
                                                patentDrawing.imageWidth = patentDrawing.imageData.Width;
                                            }
                                            else
                                            {
                                                patentDrawing.imageData = null;
                                            }

                                            break;
                                    }
                                }
                                // Unlike the drawing branch, the variable is not set to null here.
                                // The next drawing or abstractimage element replaces it with a new
                                // object anyway, so nothing is shared.
                                P8POObject.abstractDrawing = patentDrawing;
                                break;

                        }
                    }
                    // Every parsed record is marked Pending, and its fault code string starts
                    // empty.
                    P8POObject.recordStatus = "Pending";
                    String faultCodes = "";

                    // cm.CleanUpValues always receives an empty string here, and whatever it
                    // returns is what goes into the third column of the row for this record.
                    faultCodes = cm.CleanUpValues(faultCodes);
                    // One row per record: application number, title, fault codes and status, in
                    // the order of the four columns above.
                    tmpOrgData.Table.Rows.Add(new string[] { P8POObject.applicationNumber, P8POObject.patentTitle, faultCodes, P8POObject.recordStatus });
                }
            }
            catch (Exception error)
            {
                // The local log is written first, so a failure of the remote report below still
                // leaves a record of the error on disk.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + error.Message);
                // The table is dropped on error. The returned object is not reset.
                tmpOrgData = null;
                // This inner try stands after the local log write, so any failure in creating the
                // client, setting the protocol or making the call is swallowed, and the method
                // still goes on to return.
                try
                {
                    // Record the error in the webservices
                    CUBAApplicationWS.ApplicationServicesSoapClient objCl = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This sets the protocol for the whole process, not just this client. It has
                    // to be set before the call so the request goes out over TLS 1.2.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote report carries the exception type, message and stack trace, along
                    // with the client version string.
                    objCl.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + error.GetType().ToString() + " - " + error.Message + " - " + error.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // Load has already read everything into the XmlDocument, so closing here releases
                // the input without affecting the nodes used above. It runs after both the try and
                // the catch.
                xReader.Close();
            }
            // After a load failure this is still the object created before the try, since the
            // record loop never ran.
            return P8POObject;
        }

        /// <summary>
        /// Same parsing as the one-argument overload, plus the abstract text, the abstract display
        /// flag and saving images to disk. Every record in the batch uses the same imageName, so
        /// file names do not vary between records.
        /// </summary>
        public P8PObject P8PReadObject(String xmlFile, String imageName)
        {
            // Create a new DataView over a new DataTable.
            DataView tmpOrgData = new DataView(new DataTable("XmlData"));
            // This is the same string-typed four-column table as in the one-argument overload,
            // filled with one row per parsed record.
            tmpOrgData.Table.Columns.Add("UniqueNo");
            tmpOrgData.Table.Columns.Add("Title");
            tmpOrgData.Table.Columns.Add("Class");
            tmpOrgData.Table.Columns.Add("Status");

            P8PObject P8POObject = new P8PObject();
            BatchObject patentBatch = new BatchObject();
            System.Xml.XmlDocument xXmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlTextReader xReader = null;

            DrawingObject patentDrawing = new DrawingObject();
            ApplicantObject patentApplicant = new ApplicantObject();
            TransactionDetailsObject patentTrans = new TransactionDetailsObject();
            ApplicantObject patentApplicantDO = new ApplicantObject();
            PriorityObject patentPriority = new PriorityObject();
            IPCNumberObject patentIPC = new IPCNumberObject();
            IPCNumberObject[] patentIPCs;
            ArrayList patentIPCList = new ArrayList();

            String xmlFileName = Path.GetFileNameWithoutExtension(xmlFile);

            TransactionDetailsObject[] patentTransactions;
            ApplicantObject[] patentApplicants;
            PriorityObject[] patentPriorities;
            RecordAttachmentsObject[] patentAttachmentsList;
            ArrayList transactionList = new ArrayList();
            ArrayList applicantList = new ArrayList();
            ArrayList applicantDOList = new ArrayList();
            ArrayList priorityList = new ArrayList();
            ArrayList attachmentsList = new ArrayList();
            ArrayList recordStatusList = new ArrayList();
            ArrayList faultCodesList = new ArrayList();

            try // try to load and manipulate the xml document
            {
                xReader = new System.Xml.XmlTextReader(xmlFile);
                xReader.WhitespaceHandling = WhitespaceHandling.None;
                xReader.XmlResolver = null;
                // A malformed file throws here, before any record is walked, so no image is saved
                // for it and the record returned is the empty one created above.
                xXmlDoc.Load(xReader);
                patentBatch = new BatchObject();

                // As in the one-argument overload, this absolute XPath is case-sensitive, while
                // every tag beneath it is lower-cased before matching.
                XmlNodeList xBatchNodeList = xXmlDoc.SelectNodes("/P8PUBLICATION_BATCH/BatchDetails");

                foreach (XmlNode xBatchDetailNode in xBatchNodeList)
                {
                    foreach (XmlNode xBatchChildDetailNode in xBatchDetailNode.ChildNodes)
                    {
                        switch (xBatchChildDetailNode.Name.ToLower())
                        {
                            case "batchnumber":
                                patentBatch.batchNumber = xBatchChildDetailNode.InnerText;
                                break;
                            case "uniquecode":
                                patentBatch.uniqueCode = xBatchChildDetailNode.InnerText;
                                break;
                            case "useraccount":
                                patentBatch.userAccount = xBatchChildDetailNode.InnerText;
                                break;
                            case "estimatedbatchcost":
                                // The cost text in the file is discarded here as well. Only the
                                // array reader keeps the value it finds.
                                patentBatch.estimatedBatchCost = "0";
                                break;
                            case "paymentmethod":
                                patentBatch.paymentMethod = xBatchChildDetailNode.InnerText;
                                break;
                            case "creationdate":
                                patentBatch.creationDate = xBatchChildDetailNode.InnerText;
                                break;
                        }
                    }
                }

                XmlNodeList xTreeNodeList = xXmlDoc.SelectNodes("/P8PUBLICATION_BATCH/P8Publication");
                // The count comes from the matched nodes. For three P8Publication elements it is
                // "3", the table gets three rows, and only the third record is returned.
                patentBatch.recordCount = xTreeNodeList.Count.ToString();

                foreach (XmlNode xtreeNode in xTreeNodeList)
                {
                    // Example: with two records that each have a drawing, SaveImageToDisk is
                    // called twice with the base name "pt" plus imageName, once per record, and
                    // only the second record's object comes back to the caller.
                    P8POObject = new P8PObject();

                    foreach (XmlNode xParentNode in xtreeNode.ChildNodes)
                    {
                        switch (xParentNode.Name.ToLower())
                        {
                            case "applicationnumber":
                                P8POObject.applicationNumber = xParentNode.InnerText;
                                break;
                            case "title":
                                P8POObject.patentTitle = xParentNode.InnerText;
                                break;

                            case "applicants":
                                patentApplicantDO = new ApplicantObject();
                                foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                {
                                    switch (xChildNode.Name.ToLower())
                                    {
                                        case "applicant":
                                            foreach (XmlNode xSubChildNode in xChildNode.ChildNodes)
                                            {
                                                switch (xSubChildNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        patentApplicantDO.name = xSubChildNode.InnerText;
                                                        break;
                                                    case "address":
                                                        patentApplicantDO.address = xSubChildNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        patentApplicantDO.countryCode = xSubChildNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        patentApplicantDO.zipCode = xSubChildNode.InnerText;
                                                        break;
                                                    case "town":
                                                        patentApplicantDO.town = xSubChildNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        patentApplicantDO.phone = xSubChildNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        patentApplicantDO.fax = xSubChildNode.InnerText;
                                                        break;
                                                    case "email":
                                                        patentApplicantDO.email = xSubChildNode.InnerText;
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    // One entry is added per child node, matched or not, exactly
                                    // as in the one-argument overload.
                                    applicantDOList.Add(patentApplicantDO);
                                    patentApplicantDO = new ApplicantObject();
                                }
                                patentApplicants = new ApplicantObject[applicantDOList.Count];
                                applicantDOList.CopyTo(patentApplicants);
                                applicantDOList.Clear();
                                P8POObject.applicant = patentApplicants;
                                break;

                            case "addressforservice":
                                patentApplicant = new ApplicantObject();
                                foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                {
                                    switch (xChildNode.Name.ToLower())
                                    {
                                        case "name":
                                            patentApplicant.name = xChildNode.InnerText;
                                            break;
                                        case "address":
                                            patentApplicant.address = xChildNode.InnerText;
                                            break;
                                        case "countrycode":
                                            patentApplicant.countryCode = xChildNode.InnerText;
                                            break;
                                        case "zipcode":
                                            patentApplicant.zipCode = xChildNode.InnerText;
                                            break;
                                        case "town":
                                            patentApplicant.town = xChildNode.InnerText;
                                            break;
                                        case "phone":
                                            patentApplicant.phone = xChildNode.InnerText;
                                            break;
                                        case "fax":
                                            patentApplicant.fax = xChildNode.InnerText;
                                            break;
                                        case "email":
                                            patentApplicant.email = xChildNode.InnerText;
                                            break;
                                    }
                                }
                                P8POObject.addressForService = patentApplicant;
                                break;

                            case "abstract":
                                // InnerText flattens the abstract, joining the text of any nested
                                // elements into one string and dropping the markup. A later
                                // abstract tag in the same record replaces this value.
                                P8POObject.patentAbstract = xParentNode.InnerText;
                                break;

                            case "displaydrawing":
                                if (xParentNode.InnerText == "true" || xParentNode.InnerText == "1") { P8POObject.displayDevice = true; } else { P8POObject.displayDevice = false; }
                                break;

                            case "drawing":
                                // A new object is made for each drawing element. With two
                                // drawingfield children the image is saved twice, and imageURL
                                // keeps the value returned by the second save.
                                patentDrawing = new DrawingObject();
                                foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                {
                                    switch (xChildNode.Name.ToLower())
                                    {
                                        case "drawingfileextension":
                                            patentDrawing.extenstion = xChildNode.InnerText;
                                            break;
                                        case "drawingfield":
                                            // Whitespace-only content skips both the save and the
                                            // size fields, so imageURL stays unset for that
                                            // drawing.
                                            if (xChildNode.InnerText.Trim() != "")
                                            {
                                                patentDrawing.imageData = cm.Base64ToImage(xChildNode.InnerText);
                                                // The extension passed here is whatever
                                                // drawingfileextension set earlier in this element.
                                                // If drawingfield comes first in the file, the
                                                // extension is still unset when the image is saved.
                                                // Example: imageName "123" gives the base name
                                                // "pt123".
                                                patentDrawing.imageURL = cm.SaveImageToDisk(patentDrawing.imageData, patentDrawing.extenstion, "pt" + imageName, ConfigurationManager.AppSettings["PTImages"]);
                                                // Height and width are read after the save, from the
                                                // same image object that was passed to
                                                // SaveImageToDisk.
                                                patentDrawing.imageHeight = patentDrawing.imageData.Height;
                                                patentDrawing.imageWidth = patentDrawing.imageData.Width;
                                            }
                                            else
                                            {
                                                patentDrawing.imageData = null;
                                            }
                                            break;
                                    }
                                }
                                P8POObject.drawing = patentDrawing;
                                patentDrawing = null;
                                break;

                            // The flag is set only when this tag is present; otherwise
                            // displayAbstractDevice keeps whatever a new P8PObject holds.
                            case "displayabstractimage":
                                // Same exact-text rule as displaydrawing: only "true" or "1" count
                                // as true.
                                if (xParentNode.InnerText == "true" || xParentNode.InnerText == "1") { P8POObject.displayAbstractDevice = true; } else { P8POObject.displayAbstractDevice = false; }
                                break;

                            case "abstractimage":
                                // The abstract image follows the drawing branch. Its extension
                                // must also come before abstractfield inside the element to reach
                                // the save call.
                                patentDrawing = new DrawingObject();
                                foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                {
                                    switch (xChildNode.Name.ToLower())
                                    {
                                        case "abstractfileextension":
                                            patentDrawing.extenstion = xChildNode.InnerText;
                                            break;
                                        case "abstractfield":
                                            // An empty or whitespace-only abstractfield skips the
                                            // save, so no "ptA" file is requested for that record
                                            // and imageURL stays unset.
                                            if (xChildNode.InnerText.Trim() != "")
                                            {
                                                patentDrawing.imageData = cm.Base64ToImage(xChildNode.InnerText);
                                                // The "ptA" prefix keeps abstract images apart from
                                                // drawings. For example, imageName "123" gives
                                                // "ptA123" here and "pt123" for the drawing.
                                                patentDrawing.imageURL = cm.SaveImageToDisk(patentDrawing.imageData, patentDrawing.extenstion, "ptA" + imageName, ConfigurationManager.AppSettings["PTImages"]);
                                                patentDrawing.imageHeight = patentDrawing.imageData.Height;
                                                patentDrawing.imageWidth = patentDrawing.imageData.Width;
                                            }
                                            else
                                            {
                                                patentDrawing.imageData = null;
                                            }
                                            break;
                                    }
                                }
                                P8POObject.abstractDrawing = patentDrawing;
                                break;
                        }
                    }
                    // Each record gets status Pending and empty fault codes before it is added to
                    // the table.
                    P8POObject.recordStatus = "Pending";
                    // Status and fault-code handling match the one-argument overload, and
                    // cm.CleanUpValues again receives an empty string.
                    String faultCodes = "";

                    faultCodes = cm.CleanUpValues(faultCodes);
                    tmpOrgData.Table.Rows.Add(new string[] { P8POObject.applicationNumber, P8POObject.patentTitle, faultCodes, P8POObject.recordStatus });
                }
            }
            catch (Exception error)
            {
                // The configured folder and file name are joined by plain string concatenation,
                // with no separator added between them.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + error.Message);
                // The table is dropped, but the record object is not reset. A failure after an
                // image was saved still returns the partly built record, and nothing here removes
                // files already passed to SaveImageToDisk.
                tmpOrgData = null;
                // This inner try keeps any failure of the remote report, including creating the
                // client, from escaping the catch block.
                try
                {
                    // Record the error in the webservices
                    CUBAApplicationWS.ApplicationServicesSoapClient objCl = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Besides the error details, the call passes the account name, the password
                    // field and the service key from GlobalVariables, with an empty string as the
                    // third argument.
                    objCl.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + error.GetType().ToString() + " - " + error.Message + " - " + error.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // The reader is closed on both the success path and the error path.
                xReader.Close();
            }
            // Only the last record leaves the method, carrying the imageURL values from its own
            // saves. The objects built for earlier records are discarded.
            return P8POObject;
        }

        /// <summary>
        /// Parses a P25PCT_BATCH file and returns one object for each P25NewPCT element, in
        /// document order. It returns null if loading fails before the array is built. Images are
        /// decoded but not checked for empty content and not saved.
        /// </summary>
        public P8PObject[] P8PReadObjectArray(String xmlFile)
        {
            // Create a new DataView over a new DataTable.
            DataView tmpOrgData = new DataView(new DataTable("XmlData"));
            tmpOrgData.Table.Columns.Add("UniqueNo");
            tmpOrgData.Table.Columns.Add("Title");
            tmpOrgData.Table.Columns.Add("Class");
            tmpOrgData.Table.Columns.Add("Status");

            P8PObject P8POObject = new P8PObject();
            BatchObject patentBatch = new BatchObject();
            System.Xml.XmlDocument xXmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlTextReader xReader = null;
            // Collects finished records in document order until they are copied into the result
            // array at the end of the root element.
            ArrayList transactionList = new ArrayList();
            // This stays null unless a p25pct_batch root is found and walked to the end. It is the
            // value returned when loading fails or when the root has another name.
            P8PObject[] P8POObjects = null;

            DrawingObject patentDrawing = new DrawingObject();
            ApplicantObject patentApplicant = new ApplicantObject();
            ApplicantObject patentApplicantDO = new ApplicantObject();
            TransactionDetailsObject patentTrans = new TransactionDetailsObject();
            PriorityObject patentPriority = new PriorityObject();
            IPCNumberObject patentIPC = new IPCNumberObject();
            IPCNumberObject[] patentIPCs;
            ArrayList patentIPCList = new ArrayList();

            String xmlFileName = Path.GetFileNameWithoutExtension(xmlFile);

            TransactionDetailsObject[] patentTransactions;
            ApplicantObject[] patentApplicants;
            PriorityObject[] patentPriorities;
            RecordAttachmentsObject[] patentAttachmentsList;
            ArrayList applicantList = new ArrayList();
            ArrayList applicantDOList = new ArrayList();
            ArrayList priorityList = new ArrayList();
            ArrayList attachmentsList = new ArrayList();
            ArrayList recordStatusList = new ArrayList();
            ArrayList faultCodesList = new ArrayList();

            try // try to load and manipulate the xml document
            {
                xReader = new System.Xml.XmlTextReader(xmlFile);
                xReader.WhitespaceHandling = WhitespaceHandling.None;
                xReader.XmlResolver = null;
                // The whole file is read here, so a load failure goes to the catch with the result
                // array still null.
                xXmlDoc.Load(xReader);
                patentBatch = new BatchObject();

                // The top-level nodes are walked by name instead of by XPath, so the root tag
                // matches in any letter case.
                XmlNodeList P25BatchList = xXmlDoc.ChildNodes;
                foreach (XmlNode P25Batch in P25BatchList)
                {
                    // The document's children include the XML declaration and any top-level
                    // comments, which this name test skips. Only the single document element can
                    // match it.
                    if (P25Batch.Name.ToLower() == "p25pct_batch")
                    {
                        XmlNodeList P25BatchDetails = P25Batch.ChildNodes;
                        // Batch details and records may come in any order, since each child is
                        // tested by name as it is reached. Children with other names are ignored.
                        foreach (XmlNode P25Batchdetail in P25BatchDetails)
                        {
                            if (P25Batchdetail.Name.ToLower() == "batchdetails")
                            {
                                // Each batchdetails element starts a new batch object, so a later
                                // one replaces an earlier one.
                                patentBatch = new BatchObject();
                                // Enumerating an XmlNode walks its child nodes, the same as going
                                // through ChildNodes.
                                foreach (XmlNode xBatchChildDetailNode in P25Batchdetail)
                                {
                                    switch (xBatchChildDetailNode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            patentBatch.batchNumber = xBatchChildDetailNode.InnerText;
                                            break;
                                        case "uniquecode":
                                            patentBatch.uniqueCode = xBatchChildDetailNode.InnerText;
                                            break;
                                        case "useraccount":
                                            patentBatch.userAccount = xBatchChildDetailNode.InnerText;
                                            break;
                                        case "recordcount":
                                            // Unlike the P8 readers, this one takes the record
                                            // count from the file, not from counting records.
                                            patentBatch.recordCount = xBatchChildDetailNode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // An empty or whitespace-only cost becomes "0", and
                                            // any other text is kept as it is.
                                            if (xBatchChildDetailNode.InnerText.Trim() != "")
                                            {
                                                // Example: the text "150" is stored as "150", while
                                                // "   " is stored as "0". Non-empty text is not
                                                // trimmed, so " 150 " keeps its spaces.
                                                patentBatch.estimatedBatchCost = xBatchChildDetailNode.InnerText;
                                            }
                                            else { patentBatch.estimatedBatchCost = "0"; }
                                            break;
                                        case "paymentmethod":
                                            patentBatch.paymentMethod = xBatchChildDetailNode.InnerText;
                                            break;
                                        case "creationdate":
                                            patentBatch.creationDate = xBatchChildDetailNode.InnerText;
                                            break;
                                    }
                                }
                            }
                            else if (P25Batchdetail.Name.ToLower() == "p25newpct")
                            {
                                // A fresh object for each P25NewPCT element, so fields never carry
                                // over between records.
                                P8POObject = new P8PObject();
                                double nationalFee = 0;
                                double processingFee = 0;
                                // The record tags read here are title, applicants,
                                // addressforservice, abstract, the two display flags, drawing and
                                // abstractimage. There is no applicationnumber case, so this
                                // reader never sets applicationNumber.
                                foreach (XmlNode xParentNode in P25Batchdetail)
                                {
                                    switch (xParentNode.Name.ToLower())
                                    {
                                        case "title":
                                            P8POObject.patentTitle = xParentNode.InnerText;
                                            break;
                                        // As in the P8 readers, every child of applicants adds one
                                        // entry, and non-"applicant" children add empty entries.
                                        case "applicants":
                                            patentApplicantDO = new ApplicantObject();
                                            foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                            {
                                                switch (xChildNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode xSubChildNode in xChildNode.ChildNodes)
                                                        {
                                                            switch (xSubChildNode.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    patentApplicantDO.name = xSubChildNode.InnerText;
                                                                    break;
                                                                case "address":
                                                                    patentApplicantDO.address = xSubChildNode.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    patentApplicantDO.countryCode = xSubChildNode.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    patentApplicantDO.zipCode = xSubChildNode.InnerText;
                                                                    break;
                                                                case "town":
                                                                    patentApplicantDO.town = xSubChildNode.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    patentApplicantDO.phone = xSubChildNode.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    patentApplicantDO.fax = xSubChildNode.InnerText;
                                                                    break;
                                                                case "email":
                                                                    patentApplicantDO.email = xSubChildNode.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicantDOList.Add(patentApplicantDO);
                                                patentApplicantDO = new ApplicantObject();
                                            }
                                            // The list is copied into a typed array and cleared so
                                            // the next record's applicants start empty.
                                            patentApplicants = new ApplicantObject[applicantDOList.Count];
                                            applicantDOList.CopyTo(patentApplicants);
                                            applicantDOList.Clear();
                                            P8POObject.applicant = patentApplicants;
                                            break;

                                        case "addressforservice":
                                            // The same eight tags are read as in the P8 readers,
                                            // and a repeated addressforservice element replaces
                                            // the earlier object.
                                            patentApplicant = new ApplicantObject();
                                            foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                            {
                                                switch (xChildNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        patentApplicant.name = xChildNode.InnerText;
                                                        break;
                                                    case "address":
                                                        patentApplicant.address = xChildNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        patentApplicant.countryCode = xChildNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        patentApplicant.zipCode = xChildNode.InnerText;
                                                        break;
                                                    case "town":
                                                        patentApplicant.town = xChildNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        patentApplicant.phone = xChildNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        patentApplicant.fax = xChildNode.InnerText;
                                                        break;
                                                    case "email":
                                                        patentApplicant.email = xChildNode.InnerText;
                                                        break;
                                                }
                                            }
                                            P8POObject.addressForService = patentApplicant;
                                            break;

                                        case "abstract":
                                            // As in the two-argument P8 overload, any nested
                                            // markup in the abstract is flattened by InnerText.
                                            P8POObject.patentAbstract = xParentNode.InnerText;
                                            break;

                                        case "displaydrawing":
                                            // This is an exact match on "true" or "1", so "TRUE"
                                            // gives false. With no displaydrawing tag, the flag
                                            // keeps whatever a new P8PObject holds.
                                            if (xParentNode.InnerText == "true" || xParentNode.InnerText == "1") { P8POObject.displayDevice = true; } else { P8POObject.displayDevice = false; }
                                            break;

                                        case "drawing":
                                            // A new object is made for each drawing element. The
                                            // extension and image are only stored: nothing is
                                            // saved, and imageURL is never assigned by this
                                            // reader.
                                            patentDrawing = new DrawingObject();
                                            foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                            {
                                                switch (xChildNode.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        patentDrawing.extenstion = xChildNode.InnerText;
                                                        break;
                                                    case "drawingfield":
                                                        // There is no empty check here, unlike the P8
                                                        // readers, so the raw text goes straight to
                                                        // Base64ToImage and the image size is not recorded.
                                                        patentDrawing.imageData = cm.Base64ToImage(xChildNode.InnerText);
                                                        break;
                                                }
                                            }
                                            // The drawing object is not cleared after assignment,
                                            // but each drawing and abstractimage element starts
                                            // from a new object.
                                            P8POObject.drawing = patentDrawing;
                                            break;

                                        case "displayabstractimage":
                                            if (xParentNode.InnerText == "true" || xParentNode.InnerText == "1") { P8POObject.displayAbstractDevice = true; } else { P8POObject.displayAbstractDevice = false; }
                                            break;

                                        case "abstractimage":
                                            // As with drawing, only the extension and image are
                                            // stored here, with no save and no height or width.
                                            patentDrawing = new DrawingObject();
                                            foreach (XmlNode xChildNode in xParentNode.ChildNodes)
                                            {
                                                switch (xChildNode.Name.ToLower())
                                                {
                                                    case "abstractfileextension":
                                                        patentDrawing.extenstion = xChildNode.InnerText;
                                                        break;
                                                    case "abstractfield":
                                                        // Whitespace-only abstractfield text is passed to
                                                        // Base64ToImage as well. Anything thrown from that
                                                        // call ends the whole read and gives a null result.
                                                        patentDrawing.imageData = cm.Base64ToImage(xChildNode.InnerText);
                                                        break;
                                                }
                                            }
                                            P8POObject.abstractDrawing = patentDrawing;
                                            break;
                                    }
                                }
                                // The finished record is queued, and a new object is started for
                                // the next P25NewPCT element.
                                transactionList.Add(P8POObject);
                                P8POObject = new P8PObject();
                            }
                        }
                        // This runs for the batch root alone, so a comment or processing
                        // instruction after it leaves the array as it is.
                        P8POObjects = new P8PObject[transactionList.Count];
                        // Example: two P25NewPCT elements with a batchdetails element between them
                        // give an array of two records in file order. The batch details do not
                        // appear in the array.
                        transactionList.CopyTo(P8POObjects);
                        // CopyTo puts the references into the array, so clearing the list
                        // afterwards does not empty the array that is returned.
                        transactionList.Clear();
                    }
                }
            }
            catch (Exception error)
            {
                // The local log is written before the remote report, which can fail silently.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + error.Message);
                // An exception thrown before the copy above discards every record parsed so far,
                // since until then they exist only in the list.
                tmpOrgData = null;
                // The remote report is kept in its own try, so a failure there cannot replace the
                // original exception's handling or stop the method from returning null.
                try
                {
                    // Record the error in the webservices
                    CUBAApplicationWS.ApplicationServicesSoapClient objCl = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This sets the protocol for the whole process before the remote error call.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote message joins the exception type, message and stack trace with "
                    // - ", so it carries more detail than the local log, which records only the
                    // message.
                    objCl.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + error.GetType().ToString() + " - " + error.Message + " - " + error.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // This runs whether or not the catch ran, before either the array or null is
                // returned.
                xReader.Close();
            }
            // An empty array comes back when the root exists but holds no P25NewPCT elements. That
            // differs from the null returned when loading or parsing fails.
            return P8POObjects;
        }
    }
}

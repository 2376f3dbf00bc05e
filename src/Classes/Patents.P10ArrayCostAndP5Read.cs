/*
 * Reads batch XML files from disk into the application's record objects: P10 renew or restore
 * batches become an array of records or a cost reference, and P5 late lodgement batches become a
 * grid-ready DataView or a single record object. Each method opens the file with an XmlTextReader
 * that drops whitespace and resolves no external resources, loads it into an XmlDocument, then
 * walks elements either by lower-cased name comparison or by case-sensitive XPath. Child sections
 * such as applicants, fees and attachments are gathered into ArrayLists, copied into typed arrays
 * and cleared, record by record. On any exception each method writes to a local error log through
 * cm, then tries to send the details to a remote SOAP service, ignoring a failure of that second
 * step. The methods share no parse state with one another, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.IO;
using TorteVik.CUBAApplicationWS;
using System.Net;

namespace TorteVik.Classes
{
    partial class Patents
    {
        /// <summary>
        /// Returns one P10RestoreRenewObject per P10RenewRestore element under a root named
        /// p10renew_restore_batch (any letter case), in document order, each marked "Pending". If
        /// the root has another name, the result is an empty array. If anything throws before the
        /// final copy, the result is null.
        /// </summary>
        public P10RestoreRenewObject[] P10ReadObjectArray(string xmlFile)
        {
            //Reads the P10 objects from XML
            DataView xmldw = new DataView(new DataTable("XmlData"));
            xmldw.Table.Columns.Add("UniqueNo");
            xmldw.Table.Columns.Add("Title");
            xmldw.Table.Columns.Add("Class");
            xmldw.Table.Columns.Add("Status");
            // Holds the record currently being filled; it is replaced with a new object for each
            // record element, so fields from one record never carry into the next.
            P10RestoreRenewObject patents = new P10RestoreRenewObject();
            BatchObject batchData = new BatchObject();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader xmlReader = null;
            // Collects finished records; it is turned into the typed array returned by the method
            // only after the whole document has been walked.
            ArrayList patentsArrayList = new ArrayList();
            P10RestoreRenewObject[] patentsArray = null;
            ApplicantObject addserv = new ApplicantObject();
            P10FeesPayableObject feespay = new P10FeesPayableObject();
            ApplicantObject applicant = new ApplicantObject();
            RecordAttachmentsObject recattachments = new RecordAttachmentsObject();
            string batchFileName = Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject batchInfo = new BatchObject();
            P10FeesPayableObject[] feespaybleArray;
            ApplicantObject[] applicantArray;
            RecordAttachmentsObject[] recattachObj;
            // These lists are created once for the whole method and reused by every record, so
            // each section must clear its list after copying it out.
            ArrayList feespaybleObjArrayList = new ArrayList();
            ArrayList itemFeeArrayList = new ArrayList();
            ArrayList applicantArrayList = new ArrayList();
            ArrayList recAttachArrayList = new ArrayList();
            try
            {
                // The path is opened inside the try, so a missing or unreadable file ends in the
                // catch block and a null result rather than an exception to the caller.
                xmlReader = new XmlTextReader(xmlFile);
                // Dropping whitespace nodes matters because the fees, applicants and attachments
                // loops add one entry per child node; with indentation kept, each whitespace node
                // between elements would add an extra empty object.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, any external DTD or entity the file names is not fetched, so
                // parsing depends on the file's own content only.
                xmlReader.XmlResolver = null;
                // The whole file is parsed into memory here; malformed XML throws at this point
                // and goes to the catch block.
                xmlDoc.Load(xmlReader);

                batchInfo = new BatchObject();
                // The document's children can include the XML declaration and comments besides the
                // root element; only a node whose lower-cased name matches the batch root is
                // walked.
                XmlNodeList startTags = xmlDoc.ChildNodes;
                foreach (XmlNode startTag in startTags)
                {
                    //ROOT NODE p10renew_restore_batch
                    if (startTag.Name.ToLower() == "p10renew_restore_batch")
                    {
                        XmlNodeList Tags = startTag.ChildNodes;
                        // Only BatchDetails and P10RenewRestore children are acted on; any other
                        // element under the root is passed over without error.
                        foreach (XmlNode tag in Tags)
                        {
                            //BATCH DETAILS NODE
                            if (tag.Name.ToLower() == "batchdetails")
                            {
                                // A later BatchDetails element replaces an earlier one, so the
                                // last one in the file wins. This batch object is not part of the
                                // returned array.
                                batchInfo = new BatchObject();
                                foreach (XmlNode childtag in tag)
                                {
                                    // Names are lower-cased before matching, so BatchNumber and
                                    // BATCHNUMBER both hit the same case. Unknown tags are
                                    // ignored, and a repeated tag overwrites the earlier value.
                                    switch (childtag.Name.ToLower())
                                    {
                                        case "batchnumber": batchInfo.batchNumber = childtag.InnerText; break;
                                        case "uniquecode": batchInfo.uniqueCode = childtag.InnerText; break;
                                        case "useraccount": batchInfo.userAccount = childtag.InnerText; break;
                                        case "recordcount": batchInfo.recordCount = childtag.InnerText; break;
                                        // A blank or whitespace-only cost becomes "0"; any other
                                        // text is stored untrimmed. For example, "   " gives "0",
                                        // while " 12.50 " keeps its spaces.
                                        case "estimatedbatchcost": if (childtag.InnerText.Trim() != "") {
                                                batchInfo.estimatedBatchCost = childtag.InnerText;
                                            } else {
                                                batchInfo.estimatedBatchCost = "0";
                                            } break;
                                        case "paymentmethod": batchInfo.paymentMethod = childtag.InnerText; break;
                                        case "creationdate": batchInfo.creationDate = childtag.InnerText; break;
                                    }
                                }
                            }
                            //P10RENEWRESTORE NODE
                            else if (tag.Name.ToLower() == "p10renewrestore")
                            {
                                patents = new P10RestoreRenewObject();
                                double feesPayable = 0;
                                foreach (XmlNode childtag in tag)
                                {
                                    // Record fields are matched by lower-cased element name, so
                                    // their order inside the record does not matter. A repeated
                                    // simple field keeps its last value.
                                    switch (childtag.Name.ToLower())
                                    {
                                        case "applicationnumber": patents.applicationNumber = childtag.InnerText; break;
                                        // Only "true" in any letter case, or exactly "1", gives
                                        // true. Everything else, including "yes", " 1" with a
                                        // space, or an empty element, gives false, since InnerText
                                        // is not trimmed.
                                        case "useofficedata": if (childtag.InnerText.ToLower() == "true" || childtag.InnerText == "1") { patents.useOfficeData = true; } else { patents.useOfficeData = false; } break;
                                        case "title": patents.title = childtag.InnerText; break;
                                        case "uniquereference": patents.uniqueReference = childtag.InnerText; break;
                                        //FEES PAYABLE NODE
                                        case "fees_payable":
                                            // Starts a new fee object; the loop below stores it
                                            // and then makes another one after each child.
                                            feespay = new P10FeesPayableObject();
                                            // Each child node of fees_payable adds one entry to
                                            // the list, and only a fees_item child sets fields on
                                            // it. Two fees_item children give a fees array of
                                            // length 2.
                                            foreach (XmlNode feesChildTag in childtag.ChildNodes)
                                            {
                                                switch (feesChildTag.Name.ToLower())
                                                {
                                                    case "fees_item": foreach (XmlNode fitemchild in feesChildTag.ChildNodes)
                                                        {
                                                            switch (fitemchild.Name.ToLower())
                                                            {
                                                                // The renewal year and the estimated amounts are
                                                                // kept as raw text; no number parsing happens here.
                                                                case "renewalyear": feespay.renewalYear = fitemchild.InnerText; break;
                                                                // Same flag rule as useofficedata: lower-cased
                                                                // "true" or exactly "1" means true.
                                                                case "renewalfees": if (fitemchild.InnerText.ToLower() == "true" || fitemchild.InnerText == "1") { feespay.renewalFees = true; } else { feespay.renewalFees = false; } break;
                                                                case "estimatedrenewalfees": feespay.estimatedRenewalFees = fitemchild.InnerText; break;
                                                                case "extentionfees": if (fitemchild.InnerText.ToLower() == "true" || fitemchild.InnerText == "1") { feespay.extentionFees = true; } else { feespay.extentionFees = false; } break;
                                                                case "estimatedextentionfees": feespay.estimatedExtentionFees = fitemchild.InnerText; break;
                                                                case "restorationfees": if (fitemchild.InnerText.ToLower() == "true" || fitemchild.InnerText == "1") { feespay.restorationFees = true; } else { feespay.restorationFees = false; } break;
                                                                case "estimatedrestorationfees": feespay.estimatedRestorationFees = fitemchild.InnerText; break;
                                                            }

                                                        }
                                                        break;
                                                }
                                                // The stored object is replaced by a new one right
                                                // after it is added, so the next child fills a
                                                // different object instead of changing the one
                                                // already in the list.
                                                feespaybleObjArrayList.Add(feespay);
                                                feespay = new P10FeesPayableObject();
                                            }
                                            // The typed array is sized from the list count, so the
                                            // number of fee entries matches the number of child
                                            // nodes read for this record.
                                            feespaybleArray = new P10FeesPayableObject[feespaybleObjArrayList.Count];
                                            feespaybleObjArrayList.CopyTo(feespaybleArray);
                                            // Clearing the shared list is required: without it, a
                                            // second record's fees would also contain every fee
                                            // entry from the records before it.
                                            feespaybleObjArrayList.Clear();
                                            // A record with no fees_payable element leaves
                                            // feesPayable at the object's default; a second
                                            // fees_payable element in one record replaces the
                                            // first array.
                                            patents.feesPayable = feespaybleArray;
                                            break;
                                        //APPLICANTS NODE
                                        case "applicants":
                                            // Applicants follow the same pattern as fees: one
                                            // ApplicantObject per child node of applicants, filled
                                            // from the fields of an applicant child.
                                            applicant = new ApplicantObject();
                                            foreach (XmlNode childkids in childtag.ChildNodes)
                                            {
                                                switch (childkids.Name.ToLower())
                                                {
                                                    case "applicant": foreach (XmlNode ichild in childkids.ChildNodes)
                                                        {
                                                            switch (ichild.Name.ToLower())
                                                            {
                                                                case "name": applicant.name = ichild.InnerText; break;
                                                                case "address": applicant.address = ichild.InnerText; break;
                                                                case "countrycode": applicant.countryCode = ichild.InnerText; break;
                                                                case "zipcode": applicant.zipCode = ichild.InnerText; break;
                                                                case "town": applicant.town = ichild.InnerText; break;
                                                                case "phone": applicant.phone = ichild.InnerText; break;
                                                                case "fax": applicant.fax = ichild.InnerText; break;
                                                                case "email": applicant.email = ichild.InnerText; break;
                                                                // Unlike the other flags, this value is not
                                                                // lower-cased, so only exactly "true" or "1" gives
                                                                // true; "True" gives false.
                                                                case "displayowncountry": if (ichild.InnerText == "true" || ichild.InnerText == "1") { applicant.displayOwnCountry = true; } else { applicant.displayOwnCountry = false; } break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // The applicant is added for every child node, then
                                                // replaced so the next child cannot change the
                                                // stored one.
                                                applicantArrayList.Add(applicant);
                                                applicant = new ApplicantObject();
                                            }
                                            applicantArray = new ApplicantObject[applicantArrayList.Count];
                                            applicantArrayList.CopyTo(applicantArray);
                                            // Clears the shared applicant list so the next record
                                            // starts with no applicants.
                                            applicantArrayList.Clear();
                                            patents.applicant = applicantArray;
                                            break;
                                        //ADDRESS FOR SERVICE NODE
                                        case "addressforservice":
                                            // The address for service is a single object whose
                                            // fields are direct children of addressforservice; a
                                            // second such element in the same record replaces the
                                            // first.
                                            addserv = new ApplicantObject();
                                            foreach (XmlNode childstuff in childtag.ChildNodes)
                                            {
                                                switch (childstuff.Name.ToLower())
                                                {
                                                    case "name": addserv.name = childstuff.InnerText; break;
                                                    case "address": addserv.address = childstuff.InnerText; break;
                                                    case "countrycode": addserv.countryCode = childstuff.InnerText; break;
                                                    case "zipcode": addserv.zipCode = childstuff.InnerText; break;
                                                    case "town": addserv.town = childstuff.InnerText; break;
                                                    case "phone": addserv.phone = childstuff.InnerText; break;
                                                    case "fax": addserv.fax = childstuff.InnerText; break;
                                                    case "email": addserv.email = childstuff.InnerText; break;
                                                }
                                            }
                                            patents.addressForService = addserv;
                                            break;
                                        //ATTACHMENTS NODE
                                        case "recordattachements":
                                            recattachments = new RecordAttachmentsObject();
                                            foreach (XmlNode childkids in childtag.ChildNodes)
                                            {
                                                switch (childkids.Name.ToLower())
                                                {
                                                    // Attachment fields come only from recordattachment
                                                    // children; fileField is stored as text, with no
                                                    // decoding or file access here.
                                                    case "recordattachment":
                                                        foreach (XmlNode child in childkids.ChildNodes)
                                                        {
                                                            switch (child.Name.ToLower())
                                                            {
                                                                case "filedescription": recattachments.fileDescription = child.InnerText; break;
                                                                case "fileextension": recattachments.fileExtension = child.InnerText; break;
                                                                case "filetype": recattachments.fileType = child.InnerText; break;
                                                                case "filefield": recattachments.fileField = child.InnerText; break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Every child node is kept here without checking its
                                                // fields, unlike the P5 readers, which drop
                                                // attachments missing a description, type or
                                                // extension.
                                                recAttachArrayList.Add(recattachments);
                                                recattachments = new RecordAttachmentsObject();
                                            }
                                            recattachObj = new RecordAttachmentsObject[recAttachArrayList.Count];
                                            recAttachArrayList.CopyTo(recattachObj);
                                            // Clears the shared attachment list so one record's
                                            // attachments do not appear under the next.
                                            recAttachArrayList.Clear();
                                            patents.recAttachments = recattachObj;
                                            break;
                                    }
                                }
                                // The status is set after all child elements are read, so every
                                // returned record starts as "Pending" whatever the file contains.
                                patents.recordStatus = "Pending";
                                patentsArrayList.Add(patents);
                                // A new object replaces the stored record so that nothing later in
                                // the loop can change the record already in the list.
                                patents = new P10RestoreRenewObject();
                            }
                        }
                    }
                }

                // This copy runs only when the whole walk succeeded; an exception skips it,
                // leaving patentsArray null for the return below.
                patentsArray = new P10RestoreRenewObject[patentsArrayList.Count];
                patentsArrayList.CopyTo(patentsArray);
                // Clearing the list after copying does not affect the returned array, which holds
                // its own references to the records.
                patentsArrayList.Clear();

            }
            catch (Exception ex)
            {
                // The local log path is built by joining two configuration values. Only the
                // exception message goes into this entry; the exception type and stack trace go to
                // the remote log below.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                xmldw = null;
                //Log error in server
                try
                {
                    // A new SOAP client is created for each failure to report; nothing in this
                    // method reuses it.
                    ApplicationServicesSoapClient ac = new ApplicationServicesSoapClient();
                    // Sets TLS 1.2 for the whole process before the remote call, which also
                    // affects any other web requests made afterwards.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Sends the stored account name, password and service key with the error text.
                    // Any failure of this call is caught and ignored, so the method still returns
                    // null instead of throwing.
                    ac.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - Version " + cm.AssemblyVersion, GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception exwe) { }

            }
            finally
            {
                // Closing in finally releases the file handle whether the parse succeeded or
                // failed.
                xmlReader.Close();
            }
            // Callers get the filled array, an empty array if the root name did not match, or null
            // after an error.
            return patentsArray;
        }

        /// <summary>
        /// Builds a cost reference from a P10 batch file: the batch's estimated cost and a record's
        /// uniquereference. Unlike the record reader, this method returns the object even after an
        /// error, with only the fields set before the failure.
        /// </summary>
        public PTCostRefObject GetP10CostReference(string xmlFile)
        {
            PTCostRefObject costRef = new PTCostRefObject();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader xmlReader = null;
            try
            {
                xmlReader = new XmlTextReader(xmlFile);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                xmlReader.XmlResolver = null;
                xmlDoc.Load(xmlReader);

                // XPath names are case-sensitive, so only a root spelled P10RENEW_RESTORE_BATCH
                // with a child spelled BatchDetails matches. A file with a lower-case root, which
                // P10ReadObjectArray accepts, yields no matches here, and fileCost keeps its
                // default.
                XmlNodeList batchDetails = xmlDoc.SelectNodes("/P10RENEW_RESTORE_BATCH/BatchDetails");
                foreach (XmlNode root in batchDetails)
                {
                    foreach (XmlNode tag in root.ChildNodes)
                    {
                        // Child names are still lower-cased here, so only the XPath steps above
                        // depend on exact letter case.
                        switch (tag.Name.ToLower())
                        {
                            // Same blank rule as the record reader: an empty or whitespace-only
                            // cost becomes "0", and other text is kept untrimmed. If several
                            // BatchDetails match, the last one sets the value.
                            case "estimatedbatchcost": if (tag.InnerText.Trim() != "") {
                                    costRef.fileCost = tag.InnerText;
                                } else {
                                    costRef.fileCost = "0";
                                } break;
                        }
                    }
                }
                // Every record element is visited, but the object holds only one reference, so
                // each later record overwrites the earlier one.
                XmlNodeList recordInfo = xmlDoc.SelectNodes("/P10RENEW_RESTORE_BATCH/P10RenewRestore");
                foreach (XmlNode root in recordInfo)
                {
                    foreach (XmlNode tag in root.ChildNodes)
                    {
                        switch (tag.Name.ToLower())
                        {
                            // For records with references A, B and C in that order,
                            // uniqueReference ends as "C". A record with no uniquereference
                            // element leaves the previous value in place.
                            case "uniquereference": costRef.uniqueReference = tag.InnerText; break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is reset here, so the returned costRef can hold a cost without a
                // reference if the failure happened between the two loops.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                //Log error in server
                try
                {
                    ApplicationServicesSoapClient ac = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ac.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - Version " + cm.AssemblyVersion, GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception exwe) { }
            }
            finally
            {
                xmlReader.Close();
            }
            // Never null: on an empty or unmatched file it is the new object with its default
            // fields.
            return costRef;
        }

        /// <summary>
        /// Reads a P5 late lodgement batch into a DataView with one row per P5LateLodgement record,
        /// for listing. It returns null if anything throws, and an empty view if the root is not
        /// p5latelodgement_batch in any letter case.
        /// </summary>
        public DataView P5Read(string xmlFile)
        {
            //Reads the P5 objects from XML
            DataView xmldw = new DataView(new DataTable("XmlData"));
            // The six columns are filled by position, so their order must match the value array
            // built for each row below.
            xmldw.Table.Columns.Add("UniqueNo");
            xmldw.Table.Columns.Add("Title");
            xmldw.Table.Columns.Add("Class");
            xmldw.Table.Columns.Add("Status");
            xmldw.Table.Columns.Add("BatchNo");
            xmldw.Table.Columns.Add("XMLType");
            P5LateLodgementObject patents = new P5LateLodgementObject();
            BatchObject batchData = new BatchObject();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader xmlReader = null;
            ApplicantObject addserv = new ApplicantObject();
            ApplicantObject applicant = new ApplicantObject();
            RecordAttachmentsObject recattachments = new RecordAttachmentsObject();
            string batchFileName = Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject batchInfo = new BatchObject();
            P10FeesPayableObject[] feespaybleArray;
            ApplicantObject[] applicantArray;
            RecordAttachmentsObject[] recattachObj;
            ArrayList itemFeeArrayList = new ArrayList();
            ArrayList applicantArrayList = new ArrayList();
            ArrayList recAttachArrayList = new ArrayList();
            try
            {
                xmlReader = new XmlTextReader(xmlFile);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                xmlReader.XmlResolver = null;
                xmlDoc.Load(xmlReader);

                batchInfo = new BatchObject();
                XmlNodeList startTags = xmlDoc.ChildNodes;
                foreach (XmlNode startTag in startTags)
                {
                    //ROOT NODE
                    if (startTag.Name.ToLower() == "p5latelodgement_batch")
                    {
                        XmlNodeList Tags = startTag.ChildNodes;
                        foreach (XmlNode tag in Tags)
                        {
                            //BATCH DETAILS NODE
                            if (tag.Name.ToLower() == "batchdetails")
                            {
                                // The batch object is replaced for each BatchDetails element; its
                                // batchNumber feeds the BatchNo column of every row added after
                                // it.
                                batchInfo = new BatchObject();
                                foreach (XmlNode childtag in tag)
                                {
                                    switch (childtag.Name.ToLower())
                                    {
                                        case "batchnumber": batchInfo.batchNumber = childtag.InnerText; break;
                                        case "uniquecode": batchInfo.uniqueCode = childtag.InnerText; break;
                                        case "useraccount": batchInfo.userAccount = childtag.InnerText; break;
                                        case "recordcount": batchInfo.recordCount = childtag.InnerText; break;
                                        // Only an exactly empty cost becomes "0"; unlike the P10
                                        // readers there is no Trim, so whitespace-only text is
                                        // kept as it is.
                                        case "estimatedbatchcost": batchInfo.estimatedBatchCost = childtag.InnerText; if (childtag.InnerText == "") { batchInfo.estimatedBatchCost = "0"; } break;
                                        case "paymentmethod": batchInfo.paymentMethod = childtag.InnerText; break;
                                        case "creationdate": batchInfo.creationDate = childtag.InnerText; break;
                                    }
                                }
                            }
                            //P5LATELODGEMENT NODE
                            else if (tag.Name.ToLower() == "p5latelodgement")
                            {
                                // A new record object per P5LateLodgement element keeps applicants
                                // and attachments of one record out of the next.
                                patents = new P5LateLodgementObject();
                                double feesPayable = 0;
                                foreach (XmlNode childtag in tag)
                                {
                                    switch (childtag.Name.ToLower())
                                    {
                                        case "applicationnumber": patents.applicationNumber = childtag.InnerText; break;
                                        // The same flag rule as the P10 reader: lower-cased "true"
                                        // or exactly "1" means true, everything else false.
                                        case "useofficedata": if (childtag.InnerText.ToLower() == "true" || childtag.InnerText == "1") { patents.useOfficeData = true; } else { patents.useOfficeData = false; } break;
                                        case "title": patents.title = childtag.InnerText; break;
                                        case "uniquereference": patents.uniqueReference = childtag.InnerText; break;
                                        //APPLICANTS NODE
                                        case "applicants":
                                            // One ApplicantObject per child node of applicants,
                                            // with fields set only from applicant children,
                                            // collected in the shared list that is cleared after
                                            // each copy.
                                            applicant = new ApplicantObject();
                                            foreach (XmlNode childkids in childtag.ChildNodes)
                                            {
                                                switch (childkids.Name.ToLower())
                                                {
                                                    case "applicant": foreach (XmlNode ichild in childkids.ChildNodes)
                                                        {
                                                            switch (ichild.Name.ToLower())
                                                            {
                                                                case "name": applicant.name = ichild.InnerText; break;
                                                                case "address": applicant.address = ichild.InnerText; break;
                                                                case "countrycode": applicant.countryCode = ichild.InnerText; break;
                                                                case "zipcode": applicant.zipCode = ichild.InnerText; break;
                                                                case "town": applicant.town = ichild.InnerText; break;
                                                                case "phone": applicant.phone = ichild.InnerText; break;
                                                                case "fax": applicant.fax = ichild.InnerText; break;
                                                                case "email": applicant.email = ichild.InnerText; break;
                                                                // This flag is compared without lower-casing, so
                                                                // only exactly "true" or "1" counts as true.
                                                                case "displayowncountry": if (ichild.InnerText == "true" || ichild.InnerText == "1") { applicant.displayOwnCountry = true; } else { applicant.displayOwnCountry = false; } break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicantArrayList.Add(applicant);
                                                applicant = new ApplicantObject();
                                            }
                                            applicantArray = new ApplicantObject[applicantArrayList.Count];
                                            applicantArrayList.CopyTo(applicantArray);
                                            // Clearing the shared applicant list keeps each
                                            // record's applicant array limited to its own
                                            // applicants.
                                            applicantArrayList.Clear();
                                            patents.applicant = applicantArray;
                                            break;
                                        //ADDRESS FOR SERVICE NODE
                                        case "addressforservice":
                                            // The address for service is read from direct children
                                            // of a single element; a second such element in one
                                            // record replaces the first.
                                            addserv = new ApplicantObject();
                                            foreach (XmlNode childstuff in childtag.ChildNodes)
                                            {
                                                switch (childstuff.Name.ToLower())
                                                {
                                                    case "name": addserv.name = childstuff.InnerText; break;
                                                    case "address": addserv.address = childstuff.InnerText; break;
                                                    case "countrycode": addserv.countryCode = childstuff.InnerText; break;
                                                    case "zipcode": addserv.zipCode = childstuff.InnerText; break;
                                                    case "town": addserv.town = childstuff.InnerText; break;
                                                    case "phone": addserv.phone = childstuff.InnerText; break;
                                                    case "fax": addserv.fax = childstuff.InnerText; break;
                                                    case "email": addserv.email = childstuff.InnerText; break;
                                                }
                                            }
                                            patents.addressForService = addserv;
                                            break;
                                        //ATTACHMENTS NODE
                                        case "recordattachements":
                                            recattachments = new RecordAttachmentsObject();
                                            foreach (XmlNode childkids in childtag.ChildNodes)
                                            {
                                                switch (childkids.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode child in childkids.ChildNodes)
                                                        {
                                                            switch (child.Name.ToLower())
                                                            {
                                                                case "filedescription": recattachments.fileDescription = child.InnerText; break;
                                                                case "fileextension": recattachments.fileExtension = child.InnerText; break;
                                                                case "filetype": recattachments.fileType = child.InnerText; break;
                                                                case "filefield": recattachments.fileField = child.InnerText; break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // An attachment is kept only when its description,
                                                // type and extension all differ from the empty
                                                // string; fileField is not checked. An attachment
                                                // without a fileextension element is dropped while
                                                // its siblings are still kept.
                                                if (recattachments.fileDescription != ""
                                                    && recattachments.fileType != ""
                                                    && recattachments.fileExtension != "")
                                                {
                                                    recAttachArrayList.Add(recattachments);
                                                }
                                                // A new object is made whether or not the last one
                                                // was kept, so a dropped attachment leaves nothing
                                                // behind in the next one.
                                                recattachments = new RecordAttachmentsObject();
                                            }
                                            recattachObj = new RecordAttachmentsObject[recAttachArrayList.Count];
                                            recAttachArrayList.CopyTo(recattachObj);
                                            // Clears the shared attachment list before the next
                                            // record is read.
                                            recAttachArrayList.Clear();
                                            patents.recAttachments = recattachObj;
                                            break;
                                    }
                                }
                                // Records read for this listing are marked "Waiting for user",
                                // unlike the "Pending" status set by P5ReadObject.
                                patents.recordStatus = "Waiting for user";
                                // Values are placed by column position: application number, title,
                                // an empty Class, status, batch number and the fixed type "P05".
                                // BatchNo takes batchInfo as it stands when this record is
                                // reached, so only a BatchDetails element that comes before the
                                // records in the file supplies the batch number.
                                xmldw.Table.Rows.Add(new string[] { patents.applicationNumber, patents.title, "", patents.recordStatus, batchInfo.batchNumber, "P05" });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Setting the view to null means a caller gets null after an error, even if some
                // rows were already added.
                xmldw = null;
                //Log error in server
                try
                {
                    ApplicationServicesSoapClient ac = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Same remote report as the other readers; a failure here is caught and
                    // ignored so the method still returns.
                    ac.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - Version " + cm.AssemblyVersion, GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception exwe) { }

            }
            finally
            {
                // Closes the reader on both paths so the file is not left open.
                xmlReader.Close();
            }
            // Callers should check for null before binding the view.
            return xmldw;
        }

        /// <summary>
        /// Reads a P5 batch into one record object, filled from the last P5LateLodgement node. If
        /// an exception occurs, null is returned after logging.
        /// </summary>
        public P5LateLodgementObject P5ReadObject(string xmlFile, string imageName)
        {
            //Reads the P5 objects from XML
            DataView xmldw = new DataView(new DataTable("XmlData"));
            // This local table gets one row per record during the loop but is not part of what
            // this method returns.
            xmldw.Table.Columns.Add("UniqueNo");
            xmldw.Table.Columns.Add("Title");
            xmldw.Table.Columns.Add("Class");
            xmldw.Table.Columns.Add("Status");
            P5LateLodgementObject patents = new P5LateLodgementObject();
            BatchObject batchData = new BatchObject();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader xmlReader = null;
            ApplicantObject addserv = new ApplicantObject();
            ApplicantObject applicant = new ApplicantObject();
            RecordAttachmentsObject recattachments = new RecordAttachmentsObject();
            string batchFileName = Path.GetFileNameWithoutExtension(xmlFile);
            BatchObject batchInfo = new BatchObject();
            ApplicantObject[] applicantArray;
            RecordAttachmentsObject[] recattachObj;
            ArrayList itemFeeArrayList = new ArrayList();
            ArrayList applicantArrayList = new ArrayList();
            ArrayList recAttachArrayList = new ArrayList();
            try
            {
                xmlReader = new XmlTextReader(xmlFile);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                xmlReader.XmlResolver = null;
                xmlDoc.Load(xmlReader);

                // Batch details are read into a local object that only this method uses.
                batchData = new BatchObject();
                // Both XPath queries need the exact letter case P5LATELODGEMENT_BATCH,
                // BatchDetails and P5LateLodgement; a file that P5Read accepts in another case
                // matches nothing here.
                XmlNodeList batchDetails = xmlDoc.SelectNodes("/P5LATELODGEMENT_BATCH/BatchDetails");
                foreach (XmlNode root in batchDetails)
                {
                    foreach (XmlNode tag in root.ChildNodes)
                    {
                        switch (tag.Name.ToLower())
                        {
                            case "batchnumber": batchData.batchNumber = tag.InnerText; break;
                            case "uniquecode": batchData.uniqueCode = tag.InnerText; break;
                            case "useraccount": batchData.userAccount = tag.InnerText; break;
                            // Here an empty cost is stored as empty; the "0" default used by the
                            // other readers is not applied.
                            case "estimatedbatchcost": batchData.estimatedBatchCost = tag.InnerText; break;
                            case "paymentmethod": batchData.paymentMethod = tag.InnerText; break;
                            case "creationdate": batchData.creationDate = tag.InnerText; break;
                        }
                    }
                }
                XmlNodeList recordInfo = xmlDoc.SelectNodes("/P5LATELODGEMENT_BATCH/P5LateLodgement");
                // The record count is taken from the number of matched record nodes, not from any
                // recordcount element in the file. Three P5LateLodgement nodes give "3".
                batchData.recordCount = recordInfo.Count.ToString();
                foreach (XmlNode root in recordInfo)
                {
                    double feesPayable = 0;
                    // A new object for each record means that, after the loop, patents holds the
                    // last record only. If no record node matched, the unfilled object created at
                    // the start of the method is returned, not null.
                    patents = new P5LateLodgementObject();
                    foreach (XmlNode tag in root.ChildNodes)
                    {
                        switch (tag.Name.ToLower())
                        {
                            case "applicationnumber": patents.applicationNumber = tag.InnerText; break;
                            // Same flag rule as the other readers: lower-cased "true" or exactly
                            // "1" is true, anything else false.
                            case "useofficedata": if (tag.InnerText.ToLower() == "true" || tag.InnerText == "1") { patents.useOfficeData = true; } else { patents.useOfficeData = false; } break;
                            case "title": patents.title = tag.InnerText; break;
                            case "uniquereference": patents.uniqueReference = tag.InnerText; break;
                            case "applicants":
                                applicant = new ApplicantObject();
                                foreach (XmlNode childkids in tag.ChildNodes)
                                {
                                    switch (childkids.Name.ToLower())
                                    {
                                        case "applicant":
                                            foreach (XmlNode ichild in childkids.ChildNodes)
                                            {
                                                switch (ichild.Name.ToLower())
                                                {
                                                    case "name": applicant.name = ichild.InnerText; break;
                                                    case "address": applicant.address = ichild.InnerText; break;
                                                    case "countrycode": applicant.countryCode = ichild.InnerText; break;
                                                    case "zipcode": applicant.zipCode = ichild.InnerText; break;
                                                    case "town": applicant.town = ichild.InnerText; break;
                                                    case "phone": applicant.phone = ichild.InnerText; break;
                                                    case "fax": applicant.fax = ichild.InnerText; break;
                                                    case "email": applicant.email = ichild.InnerText; break;
                                                    // This flag is matched without lower-casing, so
                                                    // "True" gives false here.
                                                    case "displayowncountry": if (ichild.InnerText == "true" || ichild.InnerText == "1") { applicant.displayOwnCountry = true; } else { applicant.displayOwnCountry = false; } break;
                                                }
                                            }
                                            break;
                                    }
                                    // An applicant is added for every child node of applicants and
                                    // then replaced, so later children cannot change the stored
                                    // one.
                                    applicantArrayList.Add(applicant);
                                    applicant = new ApplicantObject();
                                }
                                applicantArray = new ApplicantObject[applicantArrayList.Count];
                                applicantArrayList.CopyTo(applicantArray);
                                // Clears the shared list so that each record's applicant array
                                // holds only its own applicants.
                                applicantArrayList.Clear();
                                patents.applicant = applicantArray;
                                break;
                            //ADDRESS FOR SERVICE NODE
                            case "addressforservice":
                                addserv = new ApplicantObject();
                                foreach (XmlNode childstuff in tag.ChildNodes)
                                {
                                    switch (childstuff.Name.ToLower())
                                    {
                                        case "name": addserv.name = childstuff.InnerText; break;
                                        case "address": addserv.address = childstuff.InnerText; break;
                                        case "countrycode": addserv.countryCode = childstuff.InnerText; break;
                                        case "zipcode": addserv.zipCode = childstuff.InnerText; break;
                                        case "town": addserv.town = childstuff.InnerText; break;
                                        case "phone": addserv.phone = childstuff.InnerText; break;
                                        case "fax": addserv.fax = childstuff.InnerText; break;
                                        case "email": addserv.email = childstuff.InnerText; break;
                                    }
                                }
                                // A later addressforservice element in the same record replaces
                                // the earlier one.
                                patents.addressForService = addserv;
                                break;
                            //ATTACHMENTS NODE
                            case "recordattachements":
                                recattachments = new RecordAttachmentsObject();
                                foreach (XmlNode childkids in tag.ChildNodes)
                                {
                                    switch (childkids.Name.ToLower())
                                    {
                                        case "recordattachment":
                                            foreach (XmlNode child in childkids.ChildNodes)
                                            {
                                                switch (child.Name.ToLower())
                                                {
                                                    case "filedescription": recattachments.fileDescription = child.InnerText; break;
                                                    case "fileextension": recattachments.fileExtension = child.InnerText; break;
                                                    case "filetype": recattachments.fileType = child.InnerText; break;
                                                    case "filefield": recattachments.fileField = child.InnerText; break;
                                                }
                                            }
                                            break;
                                    }
                                    // Same filter as P5Read: an attachment missing a description,
                                    // type or extension, or with any of them empty, is left out;
                                    // fileField is not checked.
                                    if (recattachments.fileDescription != ""
                                        && recattachments.fileType != ""
                                        && recattachments.fileExtension != "")
                                    {
                                        recAttachArrayList.Add(recattachments);
                                    }
                                    recattachments = new RecordAttachmentsObject();
                                }
                                recattachObj = new RecordAttachmentsObject[recAttachArrayList.Count];
                                recAttachArrayList.CopyTo(recattachObj);
                                // Clears the shared attachment list so the next record starts with
                                // no attachments.
                                recAttachArrayList.Clear();
                                patents.recAttachments = recattachObj;
                                break;
                        }
                    }
                    // Records returned by this method start as "Pending", while P5Read labels the
                    // same records "Waiting for user".
                    patents.recordStatus = "Pending";
                    // The title is written into both the Title and the Class columns of the local
                    // table.
                    xmldw.Table.Rows.Add(new string[] { patents.applicationNumber, patents.title, patents.title, patents.recordStatus });

                }
            }
            catch (Exception ex)
            {
                patents = null;
                // The local entry carries only the exception message; the type and stack trace go
                // to the remote report below.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The table and the record object are discarded on failure; null is returned.
                xmldw = null;
                //Log error in server
                try
                {
                    ApplicationServicesSoapClient ac = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote report uses the stored account details and service key; its own
                    // failure is swallowed so the null result still reaches the caller.
                    ac.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - Version " + cm.AssemblyVersion, GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception exwe) { }

            }
            finally
            {
                // The reader is closed on every path, releasing the file before the result is
                // returned.
                xmlReader.Close();
            }
            // This is the last record read, the unfilled initial object when no record node
            // matched, or null after an error.
            return patents;
        }
    }
}

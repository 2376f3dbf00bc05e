/*
 * Turns a TM1 new-marks batch XML file into one request file per application, and checks such a
 * batch before it is sent. SplitTM1Batch walks the loaded document node by node. It fills a batch
 * header and one TM1NewMarksObject per application, passes each to CreateTM1XMLFile with a running
 * index, and then stores the summed fee through UpdateXMLBatchCostCount. DetailedTM1Validation
 * takes a parsed array from GetTM1ObjectArray and appends a message for each failed header,
 * uniqueness or record rule. Both methods handle exceptions the same way: a local log entry, then
 * a server log call whose own failure is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Net;
using System.Collections;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /*Function used to break the TM1 batch file into individual TM1 request files*/
        private string SplitTM1Batch(string infile)
        {
            // Parses a TM1 batch and writes one request file per application into a folder named
            // after the batch number. It also sums the fee of each application and stores that
            // total with the batch record. It returns an empty string on success, or the exception
            // message if anything throws.
            string allTMOutData = "";
            // Holds the folder returned by CreateNewValidationFolder. Every application met after
            // the header reuses this one value, so all request files of a batch go to the same
            // folder.
            string validationFolder = "";
            // Stays null until the first application element is seen, and afterwards always refers
            // to the most recent application. That is how the final cost update can tell whether
            // any application was read.
            TM1NewMarksObject tm1obj = null;
            // These starting instances are replaced by fresh ones whenever their element is met,
            // before anything is stored. So the instances created here are never attached to a
            // record; they only give the variables a non-null starting value.
            DrawingObject dObj = new DrawingObject();
            AssociationsObject aObj = new AssociationsObject();
            ApplicantObject appObj = new ApplicantObject();
            ApplicantObject apsObj = new ApplicantObject();
            PriorityObject prObj = new PriorityObject();
            RecordAttachmentsObject attObj = new RecordAttachmentsObject();
            string fileNameClean = System.IO.Path.GetFileNameWithoutExtension(infile);

            // Declared null, but a new empty BatchObject is assigned as soon as the document
            // loads. Applications that come before the batchdetails element are therefore written
            // against a header whose fields are all unset.
            BatchObject batchObj = null;
            // These arrays are built anew from the matching list each time an element ends, so
            // every record gets its own array and no two records share one.
            AssociationsObject[] aObjects;
            ApplicantObject[] appObjects;
            PriorityObject[] prObjects;
            RecordAttachmentsObject[] atObjects;

            // The four lists are shared by every application in the batch. Each is copied out and
            // cleared when its element ends, so it is empty again before the next associations,
            // applicants, priorities or attachments element starts.
            ArrayList aAL = new ArrayList();
            ArrayList appAL = new ArrayList();
            ArrayList prAL = new ArrayList();
            ArrayList atAL = new ArrayList();
            XmlDocument doc = new XmlDocument();
            // Declared outside the try block so that the finally block can reach the reader and
            // close it.
            XmlTextReader reader = null;
            try
            {
                // The reader opens the file at the given path directly. The file handle stays open
                // until the finally block runs.
                reader = new XmlTextReader(infile);
                // Whitespace-only text between tags is dropped, so the child loops below do not
                // see formatting nodes. Any other node whose name matches no case, such as a
                // comment, falls through the switches and is ignored.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // The whole file is loaded before any folder or request file is created, so a
                // document that is not well-formed throws here and nothing is written.
                doc.Load(reader);
                batchObj = new BatchObject();
                // Counts the applications already passed to CreateTM1XMLFile, which also makes it
                // the zero-based index of the next application.
                int atmCount = 0;
                // Running fee total for the batch, built from each application's nature-based fee.
                double totalItemCost = 0;

                // The document's top-level children can include the XML declaration and comments
                // as well as the root element. Only an element named tm1newmarks_batch is
                // processed, so a file with any other root produces no request files and no cost
                // update.
                XmlNodeList ROOTLIST = doc.ChildNodes;
                foreach (XmlNode rootNodes in ROOTLIST)
                {
                    // Element names are compared in lower case, so tag case in the batch file does
                    // not matter.
                    if (rootNodes.Name.ToLower() == "tm1newmarks_batch")
                    {
                        // Children of the root are handled in document order, so the header and
                        // the applications take effect in the order they appear in the file.
                        XmlNodeList trademarkRecords = rootNodes.ChildNodes;
                        foreach (XmlNode batchRecords in trademarkRecords)
                        {
                            if (batchRecords.Name.ToLower() == "batchdetails")
                            {
                                // A second batchdetails element would replace the header and
                                // create another folder. Applications after it would then be
                                // written to that folder under the new batch number.
                                batchObj = new BatchObject();
                                foreach (XmlNode detail in batchRecords)
                                {
                                    // Header children with names not listed here are ignored, and
                                    // the matching field keeps its earlier value.
                                    switch (detail.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText joins all text under the element, so any
                                            // nested markup inside a header value is flattened
                                            // into one string.
                                            batchObj.batchNumber = detail.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = detail.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = detail.InnerText;
                                            break;
                                        case "recordcount":
                                            batchObj.recordCount = detail.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            batchObj.estimatedBatchCost = detail.InnerText;
                                            break;
                                        case "paymentmethod":
                                            batchObj.paymentMethod = detail.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObj.creationDate = detail.InnerText;
                                            break;
                                    }
                                }
                                // The folder is created only when batchdetails is read.
                                // Applications that come before batchdetails in the file are
                                // written with an empty folder path.
                                validationFolder = CreateNewValidationFolder("TM1" + batchObj.batchNumber);
                            }
                            else if (batchRecords.Name.ToLower() == "tm1application")
                            {
                                // A fresh object for each application keeps values from the
                                // previous record from carrying over when an element is absent.
                                tm1obj = new TM1NewMarksObject();
                                // Stays zero when an application has no nature element, so such an
                                // application adds nothing to the batch total.
                                double itemCost = 0;
                                foreach (XmlNode tm1 in batchRecords)
                                {

                                    // Each direct child of an application is matched by its
                                    // lower-cased name. Unknown children are skipped, and a
                                    // repeated simple child overwrites the value set by the
                                    // earlier one.
                                    switch (tm1.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // The reference is stored exactly as written,
                                            // including any spaces. Validation later measures its
                                            // length in this form.
                                            tm1obj.uniqueReference = tm1.InnerText;
                                            break;
                                        case "internationalclassificationnumber":
                                            // The class number is kept as text here. Its 1 to 45
                                            // range is checked only during validation.
                                            tm1obj.internationalClassificationNumber = tm1.InnerText;
                                            break;
                                        case "goodsandservices":
                                            tm1obj.goodsAndServices = tm1.InnerText;
                                            break;
                                        case "denomination":
                                            tm1obj.denomination = tm1.InnerText;
                                            break;
                                        case "displaydevice":
                                            // Only "true" (in any case) or "1" sets the flag; any
                                            // other text, including an empty element, clears it.
                                            if (tm1.InnerText.ToLower() == "true" || tm1.InnerText == "1")
                                            {
                                                tm1obj.displayDevice = true;
                                            }
                                            else
                                            {
                                                tm1obj.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            // A new drawing object is made for each drawing
                                            // element, so a second drawing element on the same
                                            // record does not inherit the first one's extension or
                                            // image.
                                            dObj = new DrawingObject();
                                            foreach (XmlNode drawingChild in tm1.ChildNodes)
                                            {
                                                switch (drawingChild.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        // If the drawingfileextension element is empty, the
                                                        // normalisation below turns it into ".", which still
                                                        // passes the non-empty test after this loop.
                                                        dObj.extenstion = drawingChild.InnerText;
                                                        // Normalises the extension to exactly one leading
                                                        // dot. "png", ".png" and "..png" all become ".png",
                                                        // and dots inside the text are removed too.
                                                        dObj.extenstion = "." + dObj.extenstion.Replace(".", "");
                                                        break;
                                                    case "drawingfield":
                                                        // Whitespace-only text counts as blank because it is
                                                        // trimmed before the test. When the field is not
                                                        // blank, the untrimmed text is what gets decoded.
                                                        if (drawingChild.InnerText.Trim() != "")
                                                        {
                                                            // A blank drawing field yields no image, so the
                                                            // drawing is not attached to the record.
                                                            dObj.imageData = Base64ToImage(drawingChild.InnerText);
                                                        }
                                                        else
                                                        {
                                                            // Clearing the image lets a blank drawing field
                                                            // override image data from an earlier drawingfield
                                                            // in the same drawing element.
                                                            dObj.imageData = null;
                                                        }
                                                        break;

                                                }
                                            }
                                            // The drawing is attached only when both an extension
                                            // and decoded image data exist; otherwise
                                            // tm1obj.drawing keeps its default.
                                            if (dObj.extenstion != "" && dObj.imageData != null)
                                            {
                                                tm1obj.drawing = dObj;
                                            }
                                            break;
                                        case "nature":
                                            // The nature code is stored as given. Whether it is
                                            // one of the allowed codes is checked only during
                                            // validation.
                                            tm1obj.nature = tm1.InnerText;
                                            // The fee is looked up by form "TM1" and nature code
                                            // and parsed with the invariant culture, so "123.45"
                                            // reads the same on any machine locale. If nature
                                            // appears twice, only the last fee counts.
                                            itemCost = double.Parse(cm.GetBatchCostNodeValue("TM1", tm1.InnerText, 1).ToString(), System.Globalization.CultureInfo.InvariantCulture); ;
                                            break;
                                        case "endorsement":
                                            tm1obj.endorsement = tm1.InnerText;
                                            break;
                                        case "gpanumber":
                                            tm1obj.gpaNumber = tm1.InnerText;
                                            break;
                                        case "preservecase":
                                            // Uses the same rule as displaydevice: "true" in any
                                            // case, or "1", sets the flag, and any other text
                                            // clears it.
                                            if (tm1.InnerText.ToLower() == "true" || tm1.InnerText == "1")
                                            {
                                                tm1obj.preserveCase = true;
                                            }
                                            else
                                            {
                                                tm1obj.preserveCase = false;
                                            }
                                            break;
                                        case "requestseries":
                                            // Same true/1 rule again. Whether the flag agrees with
                                            // the series key is left to validation.
                                            if (tm1.InnerText.ToLower() == "true" || tm1.InnerText == "1")
                                            {
                                                tm1obj.requestSeries = true;
                                            }
                                            else
                                            {
                                                tm1obj.requestSeries = false;
                                            }
                                            break;
                                        case "serieskey":
                                            // The key is stored without checks. Its length,
                                            // characters and agreement with requestSeries are
                                            // tested during validation.
                                            tm1obj.seriesKey = tm1.InnerText;
                                            break;
                                        case "associations":
                                            // Starts an empty association. Each associationnumber
                                            // child fills it, adds it to the shared list and
                                            // starts a new one, so the object left over after the
                                            // loop is discarded. For example, two
                                            // associationnumber children give an array of two
                                            // associations in file order.
                                            aObj = new AssociationsObject();
                                            foreach (XmlNode assoc in tm1.ChildNodes)
                                            {
                                                switch (assoc.Name.ToLower())
                                                {
                                                    case "associationnumber":
                                                        aObj.association = assoc.InnerText;
                                                        aAL.Add(aObj);
                                                        aObj = new AssociationsObject();
                                                        break;
                                                }
                                            }
                                            // The list is cleared after each copy, so each
                                            // associations element replaces any earlier
                                            // association array on the record.
                                            aObjects = new AssociationsObject[aAL.Count];
                                            aAL.CopyTo(aObjects);
                                            aAL.Clear();
                                            tm1obj.association = aObjects;
                                            break;
                                        case "applicants":
                                            // Each applicant child fills the current object from
                                            // its own name, address, contact and country elements.
                                            // For example, an applicants element with two
                                            // applicant children gives an applicant array of
                                            // length two, in file order.
                                            appObj = new ApplicantObject();
                                            foreach (XmlNode apps in tm1.ChildNodes)
                                            {
                                                switch (apps.Name.ToLower())
                                                {
                                                    case "applicant":

                                                        // Repeated child elements within one applicant
                                                        // overwrite earlier ones, so only the last name,
                                                        // address or other value survives.
                                                        foreach (XmlNode apsCh in apps.ChildNodes)
                                                        {
                                                            switch (apsCh.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    appObj.name = apsCh.InnerText;
                                                                    break;
                                                                case "address":
                                                                    appObj.address = apsCh.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    appObj.countryCode = apsCh.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    appObj.zipCode = apsCh.InnerText;
                                                                    break;
                                                                case "town":
                                                                    appObj.town = apsCh.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    appObj.phone = apsCh.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    appObj.fax = apsCh.InnerText;
                                                                    break;
                                                                case "email":
                                                                    appObj.email = apsCh.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Unlike the other flags, this comparison is
                                                                    // case-sensitive: "True" clears the flag.
                                                                    if (apsCh.InnerText == "true" || apsCh.InnerText == "1")
                                                                    {
                                                                        appObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        appObj.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // An entry is added for every child node of
                                                // applicants, and each entry starts from a new
                                                // object.
                                                appAL.Add(appObj);
                                                appObj = new ApplicantObject();
                                            }
                                            // The array replaces whatever applicant array the
                                            // record held before, so the last applicants element
                                            // on a record wins.
                                            appObjects = new ApplicantObject[appAL.Count];
                                            appAL.CopyTo(appObjects);
                                            appAL.Clear();
                                            tm1obj.applicant = appObjects;
                                            break;
                                        case "addressforservice":
                                            // A new object is always assigned, even when the
                                            // element has no recognised children. A record with an
                                            // empty addressforservice element therefore gets an
                                            // address object with unset fields, not null.
                                            apsObj = new ApplicantObject();
                                            foreach (XmlNode apps1 in tm1.ChildNodes)
                                            {
                                                switch (apps1.Name.ToLower())
                                                {
                                                    case "name":
                                                        apsObj.name = apps1.InnerText;
                                                        break;
                                                    case "address":
                                                        apsObj.address = apps1.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        apsObj.countryCode = apps1.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        apsObj.zipCode = apps1.InnerText;
                                                        break;
                                                    case "town":
                                                        apsObj.town = apps1.InnerText;
                                                        break;
                                                    case "phone":
                                                        apsObj.phone = apps1.InnerText;
                                                        break;
                                                    case "fax":
                                                        apsObj.fax = apps1.InnerText;
                                                        break;
                                                    case "email":
                                                        apsObj.email = apps1.InnerText;
                                                        break;
                                                }
                                            }
                                            tm1obj.addressForService = apsObj;
                                            break;
                                        case "priorities":
                                            // Priorities use the same pattern as applicants: each
                                            // child of priorities adds one entry, and the entry is
                                            // filled only when the child is named priority.
                                            prObj = new PriorityObject();
                                            foreach (XmlNode priors in tm1.ChildNodes)
                                            {
                                                switch (priors.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode prior in priors.ChildNodes)
                                                        {
                                                            switch (prior.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    prObj.priorityNo = prior.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    prObj.priorityCountry = prior.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    prObj.priorityDate = prior.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    prObj.priorityType = prior.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    prObj.restrictions = prior.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // The entry is added even for a child that is not a
                                                // priority element, in which case it keeps default
                                                // fields.
                                                prAL.Add(prObj);
                                                prObj = new PriorityObject();
                                            }
                                            // The copy replaces any earlier priority array on the
                                            // record, so only the last priorities element counts.
                                            prObjects = new PriorityObject[prAL.Count];
                                            prAL.CopyTo(prObjects);
                                            prAL.Clear();
                                            tm1obj.priority = prObjects;
                                            break;
                                        // The element name is matched with this spelling, so a
                                        // batch file must use "recordattachements".
                                        case "recordattachements":
                                            // Attachments use the same pattern: each child adds
                                            // one entry, and the entry is filled only when the
                                            // child is named recordattachment.
                                            attObj = new RecordAttachmentsObject();
                                            foreach (XmlNode atts in tm1.ChildNodes)
                                            {
                                                switch (atts.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode recAtt in atts.ChildNodes)
                                                        {
                                                            switch (recAtt.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    attObj.fileDescription = recAtt.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    attObj.fileExtension = recAtt.InnerText;
                                                                    // Same normalisation as the drawing extension: one
                                                                    // leading dot, with inner dots removed.
                                                                    attObj.fileExtension = "." + attObj.fileExtension.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    attObj.fileType = recAtt.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    // The file content is stored as the raw element
                                                                    // text; it is not decoded at this point.
                                                                    attObj.fileField = recAtt.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;

                                                }
                                                // As with priorities, a child that is not a
                                                // recordattachment still adds an entry with default
                                                // fields.
                                                atAL.Add(attObj);
                                                attObj = new RecordAttachmentsObject();
                                            }
                                            atObjects = new RecordAttachmentsObject[atAL.Count];
                                            atAL.CopyTo(atObjects);
                                            atAL.Clear();
                                            tm1obj.recAttachments = atObjects;
                                            break;
                                    }
                                }
                                // The cost is added only after the request file is written.
                                // atmCount is the zero-based index passed to each file. For
                                // example, three applications with fees 100, 100 and 250 give
                                // atmCount 3 and totalItemCost 450.
                                if (batchObj != null && tm1obj != null)
                                {
                                    // CreateTM1XMLFile receives the shared folder, the batch
                                    // number, the filled application, the whole header and the
                                    // running index. If it throws, the outer catch ends the whole
                                    // walk, and that application's fee is not added.
                                    CreateTM1XMLFile(validationFolder, batchObj.batchNumber, tm1obj, batchObj, atmCount);
                                    atmCount += 1;
                                    totalItemCost = totalItemCost + itemCost;
                                }
                            }
                        }
                    }
                }
                // batchObj is never null here because it is created before parsing starts. tm1obj
                // is non-null only if at least one application was read, so an empty batch updates
                // nothing.
                if (batchObj != null && tm1obj != null)
                {
                    // The record count passed on is the header's recordcount text, not atmCount.
                    // The cost is formatted with the invariant culture, so a total of 450.5 is
                    // always passed as "450.5". Only the file name, without its folder path,
                    // identifies the batch file.
                    UpdateXMLBatchCostCount(System.IO.Path.GetFileName(infile), batchObj.batchNumber, totalItemCost.ToString(System.Globalization.CultureInfo.InvariantCulture), batchObj.recordCount);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged locally first, so a record survives even if the server
                // report below fails.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Returning the message tells the caller the split failed. Request files written
                // before the exception stay on disk, and no cost update is made.
                allTMOutData = ex.Message;
                // Any failure while reporting to the server is swallowed, so the catch block
                // itself never throws.
                try
                {
                    // A separate service client is built only for this report, so a failure to
                    // create it is caught by the inner catch.
                    ApplicationServicesSoapClient errMan = new ApplicationServicesSoapClient();
                    // Sets TLS 1.2 for the whole process before the call is made.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The server entry carries the exception type, message and stack trace, along
                    // with the global account credentials and service key, the assembly version
                    // and the current method name.
                    errMan.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception ez)
                {
                }
            }
            finally
            {
                // Runs on both the success path and the exception path, releasing the file handle
                // opened above.
                reader.Close();
            }
            // An empty string means every application was written and the cost update was made, or
            // there was nothing to update.
            return allTMOutData;
        }

        /// <summary>
        /// Checks the batch header, then each application in order, and returns all messages in
        /// errorMessage. An empty message means the batch passed. Each record check stops at the
        /// first error found, so at most one record-level error is reported.
        /// </summary>
        private xmlValidationObject DetailedTM1Validation(string infile, string userPKID)
        {
            // A single result object gathers every message. The checks below only append to it,
            // but the catch block overwrites it.
            xmlValidationObject xValidation = new xmlValidationObject();
            try
            {
                // One client is created and reused for the server time, the batch existence check
                // and each priority-period lookup below.
                ApplicationServicesSoapClient apOps = new ApplicationServicesSoapClient();
                // Sets TLS 1.2 for the whole process before the first service call.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                DateTime servDate;
                try
                {
                    // Server time is used for the priority-date checks. If the service call or the
                    // parse fails, the local clock is used instead.
                    servDate = System.DateTime.Parse(apOps.GetServerTimeStamp());
                }
                catch (Exception exd)
                {
                    servDate = DateTime.Now;
                }


                // Parsing is left to GetTM1ObjectArray. The checks below read its batch header and
                // its array of application objects.
                TM1NewMarksObjectArray tmObj = GetTM1ObjectArray(infile);
                if (tmObj != null)
                {
                    #region batchObject checks
                    // Only an exactly empty batch number is caught here. Header checks do not stop
                    // at the first failure, so every header problem is reported together.
                    if (tmObj.batchObj.batchNumber == "")
                    {
                        xValidation.errorMessage = xValidation.errorMessage + "Batch number cannot empty.\n\r";
                    }

                    // The duplicate check applies only when the service reports no error. If the
                    // call itself fails, this check is skipped.
                    operationResponse respCheck = apOps.CheckBatchExistence(tmObj.batchObj.batchNumber, System.IO.Path.GetFileName(infile), userPKID, "1", GlobalVariables.servKey);
                    if (respCheck.noError == true)
                    {
                        // In a successful reply, any stringValue other than "0" means the batch
                        // already exists, so the batch is rejected as a repeat.
                        if (respCheck.stringValue != "0")
                        {
                            xValidation.errorMessage = xValidation.errorMessage + "Batch number already submitted.\n\r";
                        }
                    }
                    // The record count is compared as text, so "00" or a non-numeric value passes
                    // this check.
                    if (tmObj.batchObj.recordCount == "" || tmObj.batchObj.recordCount == "0" || tmObj.batchObj.recordCount == null)
                    {
                        xValidation.errorMessage = xValidation.errorMessage + "Record count in the batch cannot be zero.\n\r";
                    }
                    // Both null and empty are rejected here.
                    if (tmObj.batchObj.paymentMethod == "" || tmObj.batchObj.paymentMethod == null)
                    {
                        xValidation.errorMessage = xValidation.errorMessage + "Paymet method cannot null.\n\r";
                    }
                    // An empty or null payment method also fails this test, so it produces both
                    // payment messages.
                    if (tmObj.batchObj.paymentMethod != "AA")
                    {
                        xValidation.errorMessage = xValidation.errorMessage + "Paymet method can only be AA.\n\r";
                    }
                    #endregion
                    // The uniqueness check runs only when the batch header produced no errors.
                    if (xValidation.errorMessage == "")
                    {
                        // Collects the unique references in record order. CheckRepeatingItems
                        // returns an empty string when no value repeats; otherwise its text is
                        // appended as one message.
                        string[] uniqueRs = new string[tmObj.tm1ArrayObj.Length];
                        for (int o = 0; o < tmObj.tm1ArrayObj.Length; o++)
                        {
                            uniqueRs[o] = tmObj.tm1ArrayObj[o].uniqueReference;
                        }
                        string symRes = CheckRepeatingItems(uniqueRs);
                        if (symRes != "")
                        {
                            xValidation.errorMessage = xValidation.errorMessage + symRes + ".\n\r";
                        }
                    }
                    // Record checks run only if both the header and the uniqueness checks passed.
                    // Each break ends the whole record loop, so later records are not checked once
                    // one fails.
                    if (xValidation.errorMessage == "")
                    {
                        // With no records the loop does not run, and errorMessage is left as the
                        // header and uniqueness checks set it.
                        for (int i = 0; i < tmObj.tm1ArrayObj.Length; i++)
                        {
                            // Positions in messages are 1-based. The first record is position 1.
                            int o = i + 1;
                            #region tm1 validation
                            // Whitespace-only references count as empty because the value is
                            // trimmed before the test.
                            if (tmObj.tm1ArrayObj[i].uniqueReference.Trim() == "")
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Unique reference cannot be empty on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            if (tmObj.tm1ArrayObj[i].uniqueReference.Trim() != "")
                            {
                                // Length is measured on the untrimmed text, so surrounding spaces
                                // count. For example, 48 characters plus two spaces pass, while 48
                                // plus three spaces fail.
                                if (tmObj.tm1ArrayObj[i].uniqueReference.Length > 50)
                                {
                                    xValidation.errorMessage = xValidation.errorMessage + "Unique reference is more than 50 characters long on record at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                            }
                            // Empty text and "0" are caught here, before any parsing, so they give
                            // this message instead of an exception. For example, "45" passes both
                            // class checks and "46" fails the range check that follows.
                            if (tmObj.tm1ArrayObj[i].internationalClassificationNumber == "" || tmObj.tm1ArrayObj[i].internationalClassificationNumber == "0")
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "International classification code is not correct on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            // The class must be from 1 to 45. Non-numeric text makes int.Parse
                            // throw, and the outer catch then replaces errorMessage with the
                            // exception text.
                            if (int.Parse(tmObj.tm1ArrayObj[i].internationalClassificationNumber) > 45 || int.Parse(tmObj.tm1ArrayObj[i].internationalClassificationNumber) < 1)
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "International classification code is not correct on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            // A 15-character GPA number passes; 16 characters fail.
                            if (tmObj.tm1ArrayObj[i].gpaNumber.Length > 15)
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "GPA Number is not valid on record at position " + o.ToString() + ". Maximum length is 15. \n\r";
                                break;
                            }
                            // Applies whether or not a device is displayed. The rule that the name
                            // must be present comes a few checks later.
                            if (tmObj.tm1ArrayObj[i].denomination.Length > 250)
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Trade mark name is too long on record at position " + o.ToString() + ". Maximum length is 250. \n\r";
                                break;
                            }
                            // Only exactly empty text fails; whitespace-only goods and services
                            // pass this check.
                            if (tmObj.tm1ArrayObj[i].goodsAndServices == "")
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Goods and services cannot be empty on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            // A word mark name is required only when no device is displayed.
                            if (tmObj.tm1ArrayObj[i].displayDevice == false && tmObj.tm1ArrayObj[i].denomination == "")
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Denomination cannot be empty on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            // Whitespace-only nature fails here because the value is trimmed
                            // first.
                            if (tmObj.tm1ArrayObj[i].nature.Trim() == "")
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Nature cannot be empty on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            if (tmObj.tm1ArrayObj[i].nature.Trim() != "")
                            {
                                // The comparison ignores case, so "o", "Ce" and "CO" are all
                                // accepted.
                                if (tmObj.tm1ArrayObj[i].nature.ToLower() != "o" && tmObj.tm1ArrayObj[i].nature.ToLower() != "ce" && tmObj.tm1ArrayObj[i].nature.ToLower() != "co")
                                {
                                    // The allowed-code test does not trim, so a value such as " o"
                                    // passes the blank check above but fails here.
                                    xValidation.errorMessage = xValidation.errorMessage + "Nature value can only be O or CE or CO (O - Ordinary, CE - Certification, CO - Collective) on record at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                            }
                            // Together with the next check, this makes a series key present
                            // exactly when a series is requested.
                            if (tmObj.tm1ArrayObj[i].requestSeries == true && tmObj.tm1ArrayObj[i].seriesKey == "")
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Series requested flag is set to true but the series key is missing on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            if (tmObj.tm1ArrayObj[i].requestSeries == false && tmObj.tm1ArrayObj[i].seriesKey != "")
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Series requested flag is set to false but the series key has been found on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            // With a series requested, the key must be 1 to 3 characters, and
                            // every character must be an ASCII letter or digit.
                            if (tmObj.tm1ArrayObj[i].requestSeries == true && tmObj.tm1ArrayObj[i].seriesKey != "")
                            {
                                // For example, "AB1" passes both key tests, "ABCD" fails on
                                // length, and "A-1" passes the length test but fails the character
                                // test.
                                if (tmObj.tm1ArrayObj[i].seriesKey.Length > 3)
                                {
                                    xValidation.errorMessage = xValidation.errorMessage + "Series key is more than three characters long on record at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                            }
                            if (tmObj.tm1ArrayObj[i].requestSeries == true && tmObj.tm1ArrayObj[i].seriesKey != "")
                            {
                                if (System.Text.RegularExpressions.Regex.IsMatch(tmObj.tm1ArrayObj[i].seriesKey, "^[a-zA-Z0-9]+$") == false)
                                {

                                    xValidation.errorMessage = xValidation.errorMessage + "Series key contains non-alphanumeric characters on record at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                            }

                            // This check guarantees that drawing is non-null for the dereferences
                            // that follow when the device flag is set.
                            if (tmObj.tm1ArrayObj[i].displayDevice == true && tmObj.tm1ArrayObj[i].drawing == null)
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Device flag is set to true but the actual device is missing on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            // A drawing object with no image data is allowed when the flag is
                            // false; only actual image data triggers this message.
                            if (tmObj.tm1ArrayObj[i].displayDevice == false && tmObj.tm1ArrayObj[i].drawing != null)
                            {
                                if (tmObj.tm1ArrayObj[i].drawing.imageData != null)
                                {
                                    xValidation.errorMessage = xValidation.errorMessage + "Device flag is set to false but the actual device has been found on record at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                            }
                            // Reached with the flag set only when the drawing is non-null, because
                            // the earlier device check breaks out otherwise.
                            if (tmObj.tm1ArrayObj[i].displayDevice == true && tmObj.tm1ArrayObj[i].drawing.imageData == null)
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Device flag is set to true but the actual device is missing on record at position " + o.ToString() + ".\n\r";
                                break;
                            }

                            // An empty extension is reported here, with its own message, before
                            // the supported-type test.
                            if (tmObj.tm1ArrayObj[i].displayDevice == true && tmObj.tm1ArrayObj[i].drawing.extenstion == "")
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Device flag is set to true but the image extension is not specified on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            if (tmObj.tm1ArrayObj[i].displayDevice == true && tmObj.tm1ArrayObj[i].drawing.extenstion != "")
                            {
                                // Extensions reach here already normalised to a leading dot, so
                                // the forms listed with a dot are the ones that match.
                                if (tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != ".jpg" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != ".png" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != ".jpeg" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != ".bmp" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != ".gif" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != ".tiff" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != "jpg" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != "png" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != "jpeg" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != "bmp" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != "gif" && tmObj.tm1ArrayObj[i].drawing.extenstion.ToLower() != "tiff")
                                {
                                    // Comparisons ignore case, so ".PNG" and ".Jpeg" pass. The
                                    // list also includes the forms without a dot.
                                    xValidation.errorMessage = xValidation.errorMessage + "Device flag is set to true but the image extension is not supported on record at position " + o.ToString() + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                    break;
                                }
                            }
                            // A record with no address for service stops here, before any
                            // applicant is checked.
                            if (tmObj.tm1ArrayObj[i].addressForService == null)
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Address for service cannot be empty on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            if (tmObj.tm1ArrayObj[i].addressForService != null)
                            {
                                if (tmObj.tm1ArrayObj[i].addressForService.name == "")
                                {
                                    xValidation.errorMessage = xValidation.errorMessage + "Address for service name cannot be empty on record at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                                if (tmObj.tm1ArrayObj[i].addressForService.address == "")
                                {
                                    xValidation.errorMessage = xValidation.errorMessage + "Address for service's address cannot be empty on record at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                                // Only the country code "ZA" is accepted for the address for
                                // service, and the match is case-sensitive.
                                if (tmObj.tm1ArrayObj[i].addressForService.countryCode != "ZA")
                                {
                                    xValidation.errorMessage = xValidation.errorMessage + "Address for service's country code is invalid on record at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                                if (tmObj.tm1ArrayObj[i].addressForService.email == "")
                                {
                                    xValidation.errorMessage = xValidation.errorMessage + "Address for service's email address cannot be blank at position " + o.ToString() + ".\n\r";
                                    break;
                                }
                                // An email is mandatory for the address for service, but for
                                // applicants below it is checked only when present.
                                if (tmObj.tm1ArrayObj[i].addressForService.email != "")
                                {
                                    // IsValidEmail decides whether the format is acceptable; no
                                    // other format test is applied to this address.
                                    if (!IsValidEmail(tmObj.tm1ArrayObj[i].addressForService.email))
                                    {
                                        xValidation.errorMessage = xValidation.errorMessage + "Address for service's email is not valid at position " + o.ToString() + ".\n\r";
                                        break;
                                    }
                                }
                            }
                            // Checked after the address for service, so a record that lacks both
                            // reports only the address message.
                            if (tmObj.tm1ArrayObj[i].applicant == null)
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Applicant details cannot be empty on record at position " + o.ToString() + ".\n\r";
                                break;
                            }
                            if (tmObj.tm1ArrayObj[i].applicant != null)
                            {
                                // A break in this loop leaves only the applicant loop. The record
                                // loop carries on to the priority and attachment checks, so more
                                // than one message can be added for the same record.
                                for (int x = 0; x < tmObj.tm1ArrayObj[i].applicant.Length; x++)
                                {
                                    // Applicants are checked in order. The first failing applicant
                                    // adds one message and ends the applicant loop, so later
                                    // applicants on that record are not checked.
                                    if (tmObj.tm1ArrayObj[i].applicant[x].name == "")
                                    {
                                        xValidation.errorMessage = xValidation.errorMessage + "Applicant name cannot be empty on record at position " + o.ToString() + ".\n\r";
                                        break;
                                    }
                                    if (tmObj.tm1ArrayObj[i].applicant[x].address == "")
                                    {
                                        xValidation.errorMessage = xValidation.errorMessage + "Applicant's address cannot be empty on record at position " + o.ToString() + ".\n\r";
                                        break;
                                    }
                                    // A code is treated as valid only if the country lookup
                                    // returns a name for it.
                                    if (tmObj.tm1ArrayObj[i].applicant[x].countryCode == "" || cm.GetCountryName(tmObj.tm1ArrayObj[i].applicant[x].countryCode) == "")
                                    {
                                        xValidation.errorMessage = xValidation.errorMessage + "Applicant's country code is invalid on record at position " + o.ToString() + ".\n\r";
                                        break;
                                    }
                                    // An empty applicant email is allowed; only a non-empty one is
                                    // passed to IsValidEmail.
                                    if (tmObj.tm1ArrayObj[i].applicant[x].email != "")
                                    {
                                        if (!IsValidEmail(tmObj.tm1ArrayObj[i].applicant[x].email))
                                        {
                                            xValidation.errorMessage = xValidation.errorMessage + "Applicant's email is not valid at position " + o.ToString() + ".\n\r";
                                            break;
                                        }
                                    }
                                }
                            }
                            // Records with no priorities skip these checks. Each priority makes
                            // its own service call to get the allowed period.
                            if (tmObj.tm1ArrayObj[i].priority != null)
                            {
                                // A break in this loop leaves only the priority loop, so the
                                // attachment checks below still run for the same record.
                                for (int x = 0; x < tmObj.tm1ArrayObj[i].priority.Length; x++)
                                {
                                    // The date is parsed with the current culture. An unparseable
                                    // date throws, and the outer catch then replaces errorMessage
                                    // with the exception text.
                                    if (DateTime.Parse(tmObj.tm1ArrayObj[i].priority[x].priorityDate) > servDate)
                                    {
                                        xValidation.errorMessage = xValidation.errorMessage + "Priority date cannot be a future date on record at position " + o.ToString() + ".\n\r";
                                        break;
                                    }
                                    // The limit in days comes from the server for each priority.
                                    // For example, with a limit of 183, a priority date 200 days
                                    // before the server date fails, while one 150 days before
                                    // passes.
                                    if (servDate.Subtract(DateTime.Parse(tmObj.tm1ArrayObj[i].priority[x].priorityDate)).Days > apOps.GetPriorityValidityPeriod("PRIORITY_SERVICE_KEY", 1))
                                    {
                                        xValidation.errorMessage = xValidation.errorMessage + "Priority date cannot be beyond six months from SERVER DATE [" + servDate.ToShortDateString() + "] on record at position " + o.ToString() + ".\n\r";
                                        break;
                                    }
                                    // The priority number and country are checked only after both
                                    // date tests pass for that priority.
                                    if (tmObj.tm1ArrayObj[i].priority[x].priorityNo == "")
                                    {
                                        xValidation.errorMessage = xValidation.errorMessage + "Priority number cannot be empty on record at position " + o.ToString() + ".\n\r";
                                        break;
                                    }
                                    // A country code is valid only when cm.GetCountryName returns
                                    // a name for it, the same rule used for applicants.
                                    if (tmObj.tm1ArrayObj[i].priority[x].priorityCountry == "" || cm.GetCountryName(tmObj.tm1ArrayObj[i].priority[x].priorityCountry) == "")
                                    {
                                        xValidation.errorMessage = xValidation.errorMessage + "Priority country code is invalid on record at position " + o.ToString() + ".\n\r";
                                        break;
                                    }
                                }
                            }

                            // Attachments are checked in order for extension, then description
                            // length, then type code, which is checked against the "TM" set.
                            if (!ValidRecordExtension(tmObj.tm1ArrayObj[i].recAttachments))
                            {
                                // Each helper gets the record's whole attachment array. A failure
                                // adds one message and ends the record loop.
                                xValidation.errorMessage = xValidation.errorMessage + "Invalid document extension on record at position " + o.ToString() + ". Only pdf files can be attached. \n\r";
                                break;
                            }
                            if (!ValidRecordDescription(tmObj.tm1ArrayObj[i].recAttachments))
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Invalid document description length on record at position " + o.ToString() + ". Maximum description length is 255. \n\r";
                                break;
                            }

                            if (!ValidRecordType(tmObj.tm1ArrayObj[i].recAttachments,"TM"))
                            {
                                xValidation.errorMessage = xValidation.errorMessage + "Invalid document type code on record at position " + o.ToString() + ". Please check system help for allowed document type codes. \n\r";
                                break;
                            }
                            #endregion
                        }
                    }
                }
                else
                {
                    // A null result from parsing the file gives this single generic message.
                    xValidation.errorMessage = "Error Validating Trademark File.";
                }
            }
            catch (Exception ex)
            {
                // Logged locally first, as in SplitTM1Batch.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The exception message replaces any errors collected before the failure.
                xValidation.errorMessage = ex.Message;
                // The server report follows the same pattern as in SplitTM1Batch. Its failures are
                // ignored, so the method still returns a result after an exception.
                try
                {
                    ApplicationServicesSoapClient errMan = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    errMan.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception ez)
                {
                }
            }
            // Callers read errorMessage: an empty value means the batch passed, and anything else
            // holds the collected messages or the exception text.
            return xValidation;
        }

        #region variables


        #endregion
    }
}

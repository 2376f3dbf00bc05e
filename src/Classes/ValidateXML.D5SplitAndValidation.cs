/*
 * Reads a D5 late-lodgement batch XML file in two separate passes and acts on it. GetD5ObjectArray
 * loads the whole file into a batch object and an array of records without calling any service.
 * DetailedD5Validation checks that result against batch rules, registry service answers and
 * per-record field rules, and gathers its messages into one string. SplitD5Batch parses the same
 * file again on its own, fills records that ask for office data from the registry, writes one
 * output per record into a folder named from the batch number, and then writes the summed estimate
 * back to the batch. The two parsers use the same element names but differ in a few details, such
 * as where the title and the batch cost come from. In all three methods, exceptions are caught,
 * logged locally, sent to the remote log when it can be reached, and turned into the return value.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Globalization;
using TorteVik;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TorteVik.CUBAApplicationWS;
using System.Net;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {

        #region "Split Deisgns Batch"

        /// <summary>
        /// Splits a D5 batch file into one output file per late-lodgement record and returns an
        /// empty string on success, otherwise the last error message met. Each record's estimated
        /// cost is added to a running total, and that total is written back to the batch file at
        /// the end. Records that ask for office data are filled from the registry service before
        /// they are written, so the file on disk reflects the office's data rather than what the
        /// batch supplied.
        /// </summary>
        private string SplitD5Batch(string infile)
        {
            // Stays empty unless a registry lookup reports an error or an exception is caught, so
            // an empty return means every record was written cleanly. Each assignment replaces the
            // previous one, so only the last message met is returned.
            string resStatus = "";
            // Receives the folder path once batchdetails has been read, and is then handed to
            // every record write. Until then it is the empty string it starts with.
            string errorPath = "";

            // Left null until the first d5latelodgement element is met. After the loop, a non-null
            // value is the only sign that at least one record was parsed, and that is what allows
            // the cost update at the end.
            D5LateLodgementObject recObject = null;
            // Replaced by a new instance at the start of each addressforservice element and for
            // each office-data address. A record's address object is therefore never shared with
            // another record.
            ApplicantObject appObject = new ApplicantObject();
            ApplicantObject appObjectRep = new ApplicantObject();
            // Like the applicant objects, each attachment gets a new instance, which is replaced
            // right after it is stored in the list.
            RecordAttachmentsObject attachObject = new RecordAttachmentsObject();
            string ccFile = Path.GetFileNameWithoutExtension(infile);
            BatchObject batchObject = null;
            D10FeesPayableObject[] d10FeesPayableArray;
            ApplicantObject[] appObjectArray;
            RecordAttachmentsObject[] attachObjectArray;
            // Shared by the file's applicants parsing and the office-data fill. Each user copies
            // it to an array and clears it at once, so it is empty whenever a new round of
            // additions begins.
            ArrayList appArrayList = new ArrayList();
            // Holds the attachments of the record being parsed, and is cleared after each copy to
            // an array.
            ArrayList attachArrayList = new ArrayList();
            ArrayList feeArrayList = new ArrayList();
            XmlDocument doc = new XmlDocument();
            XmlTextReader reader = null;
            try
            {
                // If the file is missing or locked, the exception raised here goes to the catch
                // below before any record is handled.
                reader = new XmlTextReader(infile);
                // Dropping whitespace nodes keeps indentation between elements out of ChildNodes.
                // This matters below, where every child of applicants or recordattachements adds
                // an entry. With whitespace kept, each line break between applicant elements would
                // add an empty applicant, and the switches would walk over text nodes.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // The whole file is loaded into memory before any record is handled. Malformed XML
                // anywhere in it therefore stops the split before any output is written or any
                // service is called.
                doc.Load(reader);
                // Created before the loop, so batchObject is never null from here on, even when
                // the file has no batchdetails element.
                batchObject = new BatchObject();
                // Counts the records written so far. It starts at 0, so the first record gets
                // index 0, the second index 1, and so on.
                int i = 0;
                // Running sum of the per-record estimates. It is formatted with the invariant
                // culture when it is written back, so the decimal separator is always a dot.
                double currentAmount = 0;

                // Top-level nodes can include the XML declaration and comments as well as the root
                // element. Only a node named d5latelodgement_batch, in any letter case, is
                // processed. A file with any other root produces no output, makes no service call
                // and returns an empty status.
                foreach (XmlNode node in doc.ChildNodes)
                {
                    if (node.Name.ToLower() == "d5latelodgement_batch")
                    {
                        // Children of the root are handled in document order. Only batchdetails
                        // and d5latelodgement are recognised, and any other element is skipped
                        // without a message.
                        XmlNodeList subList = node.ChildNodes;
                        foreach (XmlNode xmlNode in subList)
                        {
                            if (xmlNode.Name.ToLower() == "batchdetails")
                            {
                                // A second batchdetails element starts a fresh batch object and
                                // creates another folder. Records after it are written under that
                                // batch, while the running total and the record index keep
                                // counting across both.
                                batchObject = new BatchObject();
                                foreach (XmlNode subnode in xmlNode)
                                {
                                    // Names are compared in lower case, so BatchNumber and
                                    // batchnumber match the same case. An element that appears
                                    // twice overwrites the earlier value, and unknown elements are
                                    // ignored.
                                    switch (subnode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchObject.batchNumber = subnode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObject.uniqueCode = subnode.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObject.userAccount = subnode.InnerText;
                                            break;
                                        case "recordcount":
                                            batchObject.recordCount = subnode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The estimated batch cost in the file is never read
                                            // here. Whenever the element is present, the value is
                                            // replaced by the figure that the common module
                                            // returns for the "P05" code with an empty application
                                            // number and a count of 1.
                                            batchObject.estimatedBatchCost = cm.GetBatchCostNodeValue("P05", "", 1).ToString();
                                            break;
                                        case "paymentmethod":
                                            batchObject.paymentMethod = subnode.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObject.creationDate = subnode.InnerText;
                                            break;
                                    }
                                }
                                // The output folder is named from "D05" plus the batch number, so
                                // batch details must come before any record in the file. A record
                                // that appears earlier is written with an empty folder path.
                                errorPath = CreateNewValidationFolder("D05" + batchObject.batchNumber);
                            }
                            else
                            {
                                if (xmlNode.Name.ToLower() == "d5latelodgement")
                                {
                                    // A fresh record is made for each element, so fields missing
                                    // from this record keep their defaults instead of carrying
                                    // over values from the previous record.
                                    recObject = new D5LateLodgementObject();
                                    // Stays 0 when the record has no applicationnumber element, so
                                    // such a record adds nothing to the batch total.
                                    double recEstimatedAmount = 0;
                                    foreach (XmlNode subnode in xmlNode)
                                    {
                                        switch (subnode.Name.ToLower())
                                        {
                                            case "applicationnumber":
                                                recObject.applicationNumber = subnode.InnerText;
                                                // The per-record estimate is looked up by
                                                // application number and parsed with the invariant
                                                // culture, so a value like "123.45" reads the same
                                                // whatever the desktop's regional settings are. The
                                                // estimate only counts toward the total once the
                                                // record is actually written.
                                                recEstimatedAmount = double.Parse(cm.GetBatchCostNodeValue("D05", subnode.InnerText, 1).ToString(), CultureInfo.InvariantCulture); ;
                                                break;
                                            case "useofficedata":
                                                // Only "true" in any letter case, or "1", switch
                                                // office data on. Anything else, including an empty
                                                // element, leaves it off.
                                                if (subnode.InnerText.ToLower() == "true" || subnode.InnerText == "1")
                                                {
                                                    recObject.useOfficeData = true;
                                                }
                                                else
                                                {
                                                    recObject.useOfficeData = false;
                                                }
                                                break;
                                            case "articles":
                                                // In this pass the record title is read from the
                                                // articles element. The validation pass reads it
                                                // from a title element instead.
                                                recObject.title = subnode.InnerText;
                                                break;
                                            case "uniquereference":
                                                recObject.uniqueReference = subnode.InnerText;
                                                break;
                                            case "applicants":
                                                // Reset at the start of every applicants element, so
                                                // parsing always begins with an unused instance,
                                                // whatever the office-data fill of an earlier record
                                                // left behind.
                                                appObjectRep = new ApplicantObject();
                                                foreach (XmlNode subnodeY in subnode.ChildNodes)
                                                {
                                                    switch (subnodeY.Name.ToLower())
                                                    {
                                                        case "applicant":
                                                            // Only the child elements of each applicant are
                                                            // read. Attributes and deeper nesting are ignored,
                                                            // and a field that is repeated keeps its last value.
                                                            foreach (XmlNode subnodeY2 in subnodeY.ChildNodes)
                                                            {
                                                                switch (subnodeY2.Name.ToLower())
                                                                {
                                                                    case "name":
                                                                        appObjectRep.name = subnodeY2.InnerText;
                                                                        break;
                                                                    case "address":
                                                                        appObjectRep.address = subnodeY2.InnerText;
                                                                        break;
                                                                    case "countrycode":
                                                                        appObjectRep.countryCode = subnodeY2.InnerText;
                                                                        break;
                                                                    case "zipcode":
                                                                        appObjectRep.zipCode = subnodeY2.InnerText;
                                                                        break;
                                                                    case "town":
                                                                        appObjectRep.town = subnodeY2.InnerText;
                                                                        break;
                                                                    case "phone":
                                                                        appObjectRep.phone = subnodeY2.InnerText;
                                                                        break;
                                                                    case "fax":
                                                                        appObjectRep.fax = subnodeY2.InnerText;
                                                                        break;
                                                                    case "email":
                                                                        appObjectRep.email = subnodeY2.InnerText;
                                                                        break;
                                                                    case "displayowncountry":
                                                                        // This comparison is case-sensitive, unlike the
                                                                        // office-data flag, so "True" gives false here.
                                                                        if (subnodeY2.InnerText == "true" || subnodeY2.InnerText == "1")
                                                                        {
                                                                            appObjectRep.displayOwnCountry = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            appObjectRep.displayOwnCountry = false;
                                                                        }
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    // An entry is added for every child of the
                                                    // applicants element, not only for applicant
                                                    // elements. Any other child therefore adds an
                                                    // applicant with no fields set.
                                                    appArrayList.Add(appObjectRep);
                                                    // A new instance after each add keeps every list
                                                    // entry a separate object. Without it, all entries
                                                    // would point at one applicant holding the last
                                                    // values read.
                                                    appObjectRep = new ApplicantObject();
                                                }
                                                appObjectArray = new ApplicantObject[appArrayList.Count];
                                                appArrayList.CopyTo(appObjectArray);
                                                // The shared list is cleared right after copying so
                                                // the next record, or the office-data fill below,
                                                // starts from an empty list.
                                                appArrayList.Clear();
                                                // If a record has more than one applicants element,
                                                // only the array from the last one is kept.
                                                recObject.applicant = appObjectArray;
                                                break;
                                            case "addressforservice":
                                                // Fields that are absent from the element stay at
                                                // their defaults in this new object.
                                                appObject = new ApplicantObject();
                                                foreach (XmlNode subnodeY in subnode.ChildNodes)
                                                {
                                                    switch (subnodeY.Name.ToLower())
                                                    {
                                                        case "name":
                                                            appObject.name = subnodeY.InnerText;
                                                            break;
                                                        case "address":
                                                            appObject.address = subnodeY.InnerText;
                                                            break;
                                                        case "countrycode":
                                                            appObject.countryCode = subnodeY.InnerText;
                                                            break;
                                                        case "zipcode":
                                                            appObject.zipCode = subnodeY.InnerText;
                                                            break;
                                                        case "town":
                                                            appObject.town = subnodeY.InnerText;
                                                            break;
                                                        case "phone":
                                                            appObject.phone = subnodeY.InnerText;
                                                            break;
                                                        case "fax":
                                                            appObject.fax = subnodeY.InnerText;
                                                            break;
                                                        case "email":
                                                            appObject.email = subnodeY.InnerText;
                                                            break;
                                                    }
                                                }
                                                recObject.addressForService = appObject;
                                                break;
                                            // The element name is matched with this exact
                                            // spelling, in any letter case, so an element spelled
                                            // recordattachments is not recognised and the record
                                            // gets no attachments from it.
                                            case "recordattachements":
                                                attachObject = new RecordAttachmentsObject();
                                                foreach (XmlNode subnodeY in subnode.ChildNodes)
                                                {
                                                    switch (subnodeY.Name.ToLower())
                                                    {
                                                        case "recordattachment":
                                                            // Only recordattachment children supply field
                                                            // values. The entry is still added after the switch
                                                            // for any other child, as the comment below notes.
                                                            foreach (XmlNode subnodeY2 in subnodeY.ChildNodes)
                                                            {
                                                                switch (subnodeY2.Name.ToLower())
                                                                {
                                                                    case "filedescription":
                                                                        attachObject.fileDescription = subnodeY2.InnerText;
                                                                        break;
                                                                    case "fileextension":
                                                                        attachObject.fileExtension = subnodeY2.InnerText;
                                                                        // Every dot is stripped and a single leading dot is
                                                                        // then added. For example, "pdf", ".pdf" and "p.df"
                                                                        // all become ".pdf".
                                                                        attachObject.fileExtension = "." + attachObject.fileExtension.Replace(".", ""); ;
                                                                        break;
                                                                    case "filetype":
                                                                        attachObject.fileType = subnodeY2.InnerText;
                                                                        break;
                                                                    case "filefield":
                                                                        attachObject.fileField = subnodeY2.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    // As with applicants, every child element adds an
                                                    // attachment entry, even when it is not a
                                                    // recordattachment.
                                                    attachArrayList.Add(attachObject);
                                                    attachObject = new RecordAttachmentsObject();
                                                }
                                                // The array keeps the file order of the children,
                                                // and it replaces any attachments array set by an
                                                // earlier recordattachements element in the same
                                                // record.
                                                attachObjectArray = new RecordAttachmentsObject[attachArrayList.Count];
                                                attachArrayList.CopyTo(attachObjectArray);
                                                attachArrayList.Clear();
                                                recObject.recAttachments = attachObjectArray;
                                                break;
                                        }
                                    }

                                    // When office data is requested and the service answers
                                    // without error, the title, applicants and address for service
                                    // from the file are replaced by the registry's values. The
                                    // legal status is copied as well. If the service has no
                                    // applicants or address, the values parsed from the file are
                                    // kept.
                                    if (recObject.useOfficeData)
                                    {
                                        // A new client is built for each record that asks for
                                        // office data, and it is used only for this one lookup.
                                        CUBAApplicationWS.ApplicationServicesSoapClient cubaOfficeTrans = new CUBAApplicationWS.ApplicationServicesSoapClient();

                                        // The protocol setting is process-wide and must be in
                                        // place before the service call opens its connection.
                                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                                        // The lookup passes the record's application number and
                                        // the signed-in account from GlobalVariables. If the call
                                        // throws rather than returning an error, the outer catch
                                        // ends the whole split: records already written stay on
                                        // disk and the batch total is not updated.
                                        PublicPatentObject patentObject = cubaOfficeTrans.GetRenewalPatentObject(recObject.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "YOUR_SERVICE_KEY");
                                        // noError is the service's own success flag. A call can
                                        // return normally and still report a failure through it,
                                        // which is the case handled in the else branch.
                                        if (patentObject.noError)
                                        {
                                            recObject.title = patentObject.patentTitle;
                                            if (patentObject.applicants != null)
                                            {
                                                // Each returned applicant is copied field by field
                                                // into a local object. displayOwnCountry is not
                                                // among the copied fields, so it keeps whatever a
                                                // new ApplicantObject holds.
                                                for (int k = 0; k < patentObject.applicants.Length; k++)
                                                {
                                                    // appObjectRep is a fresh object at this point,
                                                    // because the applicants loop above always ends by
                                                    // allocating a new one. Without that, each returned
                                                    // applicant would overwrite the same instance.
                                                    appObjectRep.name = patentObject.applicants[k].name;
                                                    appObjectRep.address = patentObject.applicants[k].address;
                                                    appObjectRep.countryCode = patentObject.applicants[k].countryCode;
                                                    appObjectRep.zipCode = patentObject.applicants[k].zipCode;
                                                    appObjectRep.town = patentObject.applicants[k].town;
                                                    appObjectRep.phone = patentObject.applicants[k].phone;
                                                    appObjectRep.fax = patentObject.applicants[k].fax;
                                                    appObjectRep.email = patentObject.applicants[k].email;
                                                    appArrayList.Add(appObjectRep);
                                                    appObjectRep = new ApplicantObject();
                                                }
                                                // A non-null but empty applicants array from the
                                                // service still replaces the file's applicants,
                                                // which leaves the record with an empty applicant
                                                // array.
                                                appObjectArray = new ApplicantObject[appArrayList.Count];
                                                appArrayList.CopyTo(appObjectArray);
                                                appArrayList.Clear();
                                                recObject.applicant = appObjectArray;
                                            }

                                            if (patentObject.addressForService != null)
                                            {
                                                // A new object is built rather than writing into
                                                // appObject, because appObject may still be the
                                                // address parsed from the file and referenced by the
                                                // record. That object is left unchanged, and the
                                                // record is pointed at the new one.
                                                appObject = new ApplicantObject();
                                                appObject.name = patentObject.addressForService.name;
                                                appObject.address = patentObject.addressForService.address;
                                                appObject.countryCode = patentObject.addressForService.countryCode;
                                                appObject.zipCode = patentObject.addressForService.zipCode;
                                                appObject.town = patentObject.addressForService.town;
                                                appObject.phone = patentObject.addressForService.phone;
                                                appObject.fax = patentObject.addressForService.fax;
                                                appObject.email = patentObject.addressForService.email;
                                                recObject.addressForService = appObject;
                                            }

                                            // recordStatus is set only on this path. Records
                                            // without office data, or whose lookup reported an
                                            // error, keep the default status.
                                            recObject.recordStatus = patentObject.legalStatus;
                                        }
                                        else
                                        {
                                            // A service error does not stop the record from being
                                            // written. It only sets the returned status, and a
                                            // later failing record replaces the message from an
                                            // earlier one.
                                            resStatus = patentObject.errorMessage;
                                        }
                                    }

                                    // Both references are always set here: batchObject is created
                                    // before the loop and recObject just above. Every parsed
                                    // record is therefore written, whether or not its office-data
                                    // lookup succeeded.
                                    if (batchObject != null && recObject != null)
                                    {
                                        // The index passed is the count of records written so far,
                                        // starting at 0. It is used together with the batch number
                                        // for each record's output.
                                        CreateD5XMLFile(errorPath, batchObject.batchNumber, recObject, batchObject, i);
                                        // Raised only after a write that did not throw, so the
                                        // indexes run 0, 1, 2 without gaps.
                                        i++;
                                        // For example, three written records estimated at 100, 150
                                        // and 100 leave a total of 350.
                                        currentAmount = currentAmount + recEstimatedAmount;
                                    }
                                }
                            }
                        }
                    }
                }

                // The cost and count are written back only if at least one record element was
                // parsed. The count passed is the one declared in the batch details, not the
                // number of records written.
                if (batchObject != null && recObject != null)
                {
                    // The batch file is identified by its name without the folder. The invariant
                    // culture means a total of 350.5 is written as "350.5" on every system, never
                    // "350,5".
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), batchObject.batchNumber, currentAmount.ToString(CultureInfo.InvariantCulture), batchObject.recordCount);
                }
            }
            catch (System.Exception ex)
            {
                // The error goes to the local log first. The remote log call is wrapped on its own
                // so that a failed connection cannot hide the original error, which is still
                // returned.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The exception text becomes the return value and replaces any service error
                // message kept from an earlier record.
                resStatus = ex.Message;

                try
                {
                    // The remote entry includes the exception type and stack trace, which the
                    // local entry leaves out. It also carries the assembly version and the method
                    // name.
                    CUBAApplicationWS.ApplicationServicesSoapClient cubaOfficeTrans = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // The protocol is set again before this call, so the remote log connects the
                    // same way as the main path.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cubaOfficeTrans.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                reader.Close();
            }

            // An empty string when every record was written with no service error and no
            // exception.
            return resStatus;
        }

        #endregion

        #region "Detailed XML validation for D5 Objects"
        /// <summary>
        /// Validates a D5 batch file before it is split. All batch-level checks run and their
        /// messages accumulate. Record-level checks run only when the batch checks and the
        /// duplicate check pass, and they stop at the first failing record. An empty error message
        /// means the file passed.
        /// </summary>
        private xmlValidationObject DetailedD5Validation(string infile, string userPKID)
        {
            // Returned in every case, including after an exception, so the caller always gets an
            // object whose errorMessage it can inspect.
            xmlValidationObject xmlObject = new xmlValidationObject();

            try
            {
                // One client serves the timestamp call, the batch-existence check and every
                // per-record validation call below.
                CUBAApplicationWS.ApplicationServicesSoapClient cubaOfficeTrans = new CUBAApplicationWS.ApplicationServicesSoapClient();

                // Set once, before the first call below, and every later call in this method
                // relies on it.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                DateTime dateNow;
                try
                {
                    // The server clock is preferred. If the call or the date parse fails, the
                    // local clock is used instead.
                    dateNow = DateTime.Parse(cubaOfficeTrans.GetServerTimeStamp());
                }
                catch (System.Exception)
                {
                    dateNow = DateTime.Now;
                }

                D5LateLodgementObjectArray d5XmlObject = new D5LateLodgementObjectArray();
                // A null result means the file could not be read or has no d5latelodgement_batch
                // root element.
                d5XmlObject = GetD5ObjectArray(infile);
                if (d5XmlObject != null)
                {
                    //################################################################################################## batch check validation
                    if (d5XmlObject.batchObj.batchNumber == "")
                    {
                        // Messages are appended, never replaced, so each failing batch check adds
                        // its own text and all of them are returned together.
                        xmlObject.errorMessage = xmlObject.errorMessage + "Batch number cannot empty.\n\r";
                    }

                    //check if batch no exist
                    CUBAApplicationWS.operationResponse resBatch = cubaOfficeTrans.CheckBatchExistence(d5XmlObject.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "35", GlobalVariables.servKey);
                    // The existence check is applied only when the service answers without error.
                    // A "0" string value means the batch has not been submitted yet; any other
                    // value is treated as a previous submission. On a service error, this check is
                    // skipped.
                    if (resBatch.noError)
                    {
                        if (resBatch.stringValue != "0")
                        {
                            xmlObject.errorMessage = xmlObject.errorMessage + "Batch number already submitted.\n\r";
                        }
                    }

                    // A missing, empty or "0" record count is rejected. Other non-numeric text is
                    // not checked here.
                    if (d5XmlObject.batchObj.recordCount == "" | d5XmlObject.batchObj.recordCount == "0" | d5XmlObject.batchObj.recordCount == null)
                    {
                        xmlObject.errorMessage = xmlObject.errorMessage + "Record count in the batch cannot be zero.\n\r";
                    }

                    if (d5XmlObject.batchObj.paymentMethod == "" || d5XmlObject.batchObj.paymentMethod == null)
                    {
                        xmlObject.errorMessage = xmlObject.errorMessage + "Paymet method cannot null.\n\r";
                    }

                    // A null or empty payment method also fails this test, so it gets both this
                    // message and the previous one.
                    if (d5XmlObject.batchObj.paymentMethod != "AA")
                    {
                        // The test is case-sensitive, so "aa" and " AA" are rejected as well.
                        xmlObject.errorMessage = xmlObject.errorMessage + "Paymet method can only be AA.\n\r";
                    }

                    //##################################################################################################
                    string resStr;
                    // The duplicate check compares application numbers across the whole batch and
                    // only runs when every batch-level check passed.
                    if (xmlObject.errorMessage == "")
                    {
                        // Application numbers are gathered in record order from every record,
                        // including those using office data, so duplicates are found across the
                        // whole batch.
                        string[] authNo = new string[d5XmlObject.d5ArrayObj.Length];
                        for (int i = 0; i < d5XmlObject.d5ArrayObj.Length; i++)
                        {
                            authNo[i] = d5XmlObject.d5ArrayObj[i].applicationNumber;
                        }
                        // A non-empty result is taken as the message and appended with a period.
                        // An empty result means no repeat was found.
                        resStr = CheckRepeatingItems(authNo);
                        if (resStr != "")
                        {
                            xmlObject.errorMessage = xmlObject.errorMessage + resStr + ".\n\r";
                        }
                    }

                    if (xmlObject.errorMessage == "")
                    {
                        // Each failing check appends its message and breaks out of the record
                        // loop, so at most one record-level error is reported per run. Later
                        // records are not checked.
                        for (int i = 0; i < d5XmlObject.d5ArrayObj.Length; i++)
                        {
                            // pos is 1-based, so the first record element in the file is reported
                            // as position 1.
                            int pos = i + 1;
                            //###################################################################### record validation checks

                            //################################ applicationno validation

                            if (d5XmlObject.d5ArrayObj[i].applicationNumber.Trim() == "")
                            {
                                xmlObject.errorMessage = xmlObject.errorMessage + "Application number cannot be empty on record at position " + pos.ToString() + ".\n\r";
                                break;
                            }

                            if (d5XmlObject.d5ArrayObj[i].applicationNumber.Trim() != "")
                            {
                                // Application numbers are limited to 50 characters, counting any
                                // surrounding spaces.
                                if (d5XmlObject.d5ArrayObj[i].applicationNumber.Length > 50)
                                {
                                    xmlObject.errorMessage = xmlObject.errorMessage + "Application number is more than 50 characters long on record at position " + pos.ToString() + ".\n\r";
                                    break;
                                }
                            }
                            ////##########################################################################

                            TransactionValidationResponse validateResponsePatent = new TransactionValidationResponse();
                            try
                            {
                                // The registry check is called for every record, including those
                                // using office data. A connection failure is reported for the
                                // record and ends the loop. The response is only inspected for
                                // records that supply their own data.
                                validateResponsePatent = cubaOfficeTrans.TransactionValidateApplication(userPKID, "", "D05", d5XmlObject.d5ArrayObj[i].applicationNumber, "3", GlobalVariables.servKey);
                            }
                            catch (System.Exception)
                            {
                                xmlObject.errorMessage = xmlObject.errorMessage + "Status validation not completed on record at position " + pos.ToString() + " due to connection error.\n\r";
                                break;
                            }

                            // Records that use office data skip the remaining checks, because
                            // their details are replaced from the registry when the batch is
                            // split.
                            if (!d5XmlObject.d5ArrayObj[i].useOfficeData)
                            {
                                // When noError is false, the generic message with the record
                                // position is used. In the empty-PKID case the service's own text
                                // is passed on instead.
                                if (validateResponsePatent.noError)
                                {
                                    // An empty application PKID on a successful call means the
                                    // registry did not accept the application. The service's own
                                    // message is appended in that case, without the record
                                    // position.
                                    if (validateResponsePatent.applicationPKID == "")
                                    {
                                        // The message was empty before the record loop and the
                                        // loop breaks right after this, so the result is a single
                                        // space followed by the service's text, with no separator
                                        // at the end.
                                        xmlObject.errorMessage = xmlObject.errorMessage + " " + validateResponsePatent.errorMessage;
                                        break;
                                    }
                                }
                                else
                                {
                                    xmlObject.errorMessage = xmlObject.errorMessage + "Status validation not completed on record at position " + pos.ToString() + ".\n\r";
                                    break;
                                }

                                //################################ addressforservice validation
                                if (d5XmlObject.d5ArrayObj[i].addressForService == null)
                                {
                                    xmlObject.errorMessage = xmlObject.errorMessage + "Address for service cannot be empty on record at position " + pos.ToString() + ".\n\r";
                                    break;
                                }

                                if (d5XmlObject.d5ArrayObj[i].addressForService != null)
                                {
                                    // Only an empty string fails, so a name made of spaces passes.
                                    if (d5XmlObject.d5ArrayObj[i].addressForService.name == "")
                                    {
                                        xmlObject.errorMessage = xmlObject.errorMessage + "Address for service name cannot be empty on record at position " + pos.ToString() + ".\n\r";
                                        break;
                                    }

                                    if (d5XmlObject.d5ArrayObj[i].addressForService.address == "")
                                    {
                                        xmlObject.errorMessage = xmlObject.errorMessage + "Address for service's address cannot be empty on record at position " + pos.ToString() + ".\n\r";
                                        break;
                                    }

                                    // Only the country code "ZA" is accepted for the address for
                                    // service, and the comparison is case-sensitive.
                                    if (d5XmlObject.d5ArrayObj[i].addressForService.countryCode != "ZA")
                                    {
                                        // For example, "za" and "ZAF" both fail with this message.
                                        xmlObject.errorMessage = xmlObject.errorMessage + "Address for service's country code is invalid on record at position " + pos.ToString() + ".\n\r";
                                        break;
                                    }

                                    // Only an empty string fails here. A missing email element
                                    // leaves the field unset and goes on to the format check.
                                    if (d5XmlObject.d5ArrayObj[i].addressForService.email == "")
                                    {
                                        xmlObject.errorMessage = xmlObject.errorMessage + "Address for service's email address cannot be blank at position " + pos.ToString() + ".\n\r";
                                        break;
                                    }

                                    if (d5XmlObject.d5ArrayObj[i].addressForService.email != "")
                                    {
                                        if (!IsValidEmail(d5XmlObject.d5ArrayObj[i].addressForService.email))
                                        {
                                            xmlObject.errorMessage = xmlObject.errorMessage + "Address for service's email is not valid at position " + pos.ToString() + ".\n\r";
                                            break;
                                        }
                                    }
                                }
                                //##########################################################################

                                //################################ applicants validation
                                if (d5XmlObject.d5ArrayObj[i].applicant == null)
                                {
                                    xmlObject.errorMessage = xmlObject.errorMessage + "Applicant details cannot be empty on record at position " + pos.ToString() + ".\n\r";
                                    break;
                                }

                                if (d5XmlObject.d5ArrayObj[i].applicant != null)
                                {
                                    // This break only leaves the applicant loop. The record still
                                    // goes on to the attachment checks, and the loop moves to the
                                    // next record, so later errors can be appended after this one.
                                    for (int j = 0; j < d5XmlObject.d5ArrayObj[i].applicant.Length; j++)
                                    {
                                        if (d5XmlObject.d5ArrayObj[i].applicant[j].name == "")
                                        {
                                            xmlObject.errorMessage = xmlObject.errorMessage + "Applicant name cannot be empty on record at position " + pos.ToString() + ".\n\r";
                                            break;
                                        }
                                    }
                                }

                                //################################ validate attachments
                                if (!ValidRecordExtension(d5XmlObject.d5ArrayObj[i].recAttachments))
                                {
                                    xmlObject.errorMessage = xmlObject.errorMessage + "Invalid document extension on record at position " + pos.ToString() + ". Only pdf files can be attached. \n\r";
                                    break;
                                }

                                if (!ValidRecordDescription(d5XmlObject.d5ArrayObj[i].recAttachments))
                                {
                                    xmlObject.errorMessage = xmlObject.errorMessage + "Invalid document description length on record at position " + pos.ToString() + ". Maximum description length is 255. \n\r";
                                    break;
                                }

                                // The type check receives the fixed code "DS" as its second
                                // argument, together with the record's attachments.
                                if (!ValidRecordType(d5XmlObject.d5ArrayObj[i].recAttachments, "DS"))
                                {
                                    xmlObject.errorMessage = xmlObject.errorMessage + "Invalid document type code on record at position " + pos.ToString() + ". Please check system help for allowed document type codes. \n\r";
                                    break;
                                }
                                //##########################################################################

                            }
                        }
                    }
                }
                else
                {
                    // This is set when the file could not be parsed into a batch and its records.
                    xmlObject.errorMessage = "Error Validating Design D5 Late Lodgement File.";
                }

            }
            catch (System.Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The exception text replaces any messages gathered so far.
                xmlObject.errorMessage = ex.Message;
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient cubaOfficeTrans = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cubaOfficeTrans.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }

            // The same object is returned on every path, whether it holds the gathered messages or
            // the exception text.
            return xmlObject;
        }

        //##############################################################################################
        //##############################################################################################

        //xml to object for validation
        private D5LateLodgementObjectArray GetD5ObjectArray(string infile)
        {
            // Reads the batch file into a batch object and an array of records for validation,
            // without calling any service. Returns null if the root element is not
            // d5latelodgement_batch or if reading fails.
            D5LateLodgementObjectArray returnD5Object = null;
            // Filled in place. It becomes the return value only once the d5latelodgement_batch
            // root element has been read in full.
            D5LateLodgementObjectArray fullD5ObjectArray = new D5LateLodgementObjectArray();

            // Created before the loop and replaced after each record is stored, so every record in
            // the list is a separate object.
            D5LateLodgementObject recObject = new D5LateLodgementObject();
            ApplicantObject appObject = new ApplicantObject();
            ApplicantObject appObjectRep = new ApplicantObject();

            RecordAttachmentsObject attachObject = new RecordAttachmentsObject();

            string ccFile = Path.GetFileNameWithoutExtension(infile);
            BatchObject batchObject = new BatchObject();
            D5LateLodgementObject[] recObjectArray;
            ApplicantObject[] appObjectArray;
            RecordAttachmentsObject[] attachObjectArray;
            // recArrayList gathers the records. appbigArrayList and attachbigArrayList gather the
            // applicants and attachments of the record being read, and are cleared after each
            // copy.
            ArrayList recArrayList = new ArrayList();
            ArrayList appArrayList = new ArrayList();

            ArrayList appbigArrayList = new ArrayList();
            ArrayList attachbigArrayList = new ArrayList();

            XmlDocument doc = new XmlDocument();
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(infile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // The whole document is loaded before parsing, so malformed XML anywhere in the
                // file makes the method return null.
                doc.Load(reader);

                // This is the only batch object for the file. Unlike the splitting pass, a second
                // batchdetails element does not start a new object but overwrites fields on this
                // one, and later values win.
                batchObject = new BatchObject();

                foreach (XmlNode node in doc.ChildNodes)
                {
                    if (node.Name.ToLower() == "d5latelodgement_batch")
                    {
                        XmlNodeList subList = node.ChildNodes;
                        foreach (XmlNode xmlNode in subList)
                        {
                            if (xmlNode.Name.ToLower() == "batchdetails")
                            {
                                foreach (XmlNode subnode in xmlNode)
                                {
                                    switch (subnode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchObject.batchNumber = subnode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObject.uniqueCode = subnode.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObject.userAccount = subnode.InnerText;
                                            break;
                                        case "recordcount":
                                            batchObject.recordCount = subnode.InnerText;
                                            break;
                                        // This pass keeps the file's own estimated cost, while the
                                        // splitting pass ignores it and stores its own figure.
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only estimated cost is stored
                                            // as "0", so later numeric use never sees an empty
                                            // string.
                                            if (subnode.InnerText.Trim() != "")
                                            {
                                                batchObject.estimatedBatchCost = subnode.InnerText;
                                            }
                                            else
                                            {
                                                batchObject.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            batchObject.paymentMethod = subnode.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObject.creationDate = subnode.InnerText;
                                            break;
                                    }
                                }

                                // batchObj is set only when a batchdetails element exists. A file
                                // without one leaves it unset.
                                fullD5ObjectArray.batchObj = batchObject;
                            }
                            else
                            {
                                // No registry lookup happens in this pass, so every record holds
                                // only what the file gives, even when it asks for office data.
                                if (xmlNode.Name.ToLower() == "d5latelodgement")
                                {
                                    foreach (XmlNode subnode in xmlNode)
                                    {
                                        switch (subnode.Name.ToLower())
                                        {
                                            case "applicationnumber":
                                                // The number is stored exactly as written, including
                                                // any surrounding spaces, and the validation's
                                                // 50-character limit counts those spaces.
                                                recObject.applicationNumber = subnode.InnerText;
                                                break;
                                            case "useofficedata":
                                                // The same flag rule as in the splitting pass:
                                                // "true" in any letter case, or "1". Anything else
                                                // turns office data off.
                                                if (subnode.InnerText.ToLower() == "true" || subnode.InnerText == "1")
                                                {
                                                    recObject.useOfficeData = true;
                                                }
                                                else
                                                {
                                                    recObject.useOfficeData = false;
                                                }
                                                break;
                                            // In this pass the record title comes from the title
                                            // element. The splitting pass reads articles instead.
                                            case "title":
                                                recObject.title = subnode.InnerText;
                                                break;
                                            case "uniquereference":
                                                recObject.uniqueReference = subnode.InnerText;
                                                break;
                                            case "applicants":
                                                // This pass uses appObject for applicants, resetting
                                                // it here and again after each add, and resetting it
                                                // once more for addressforservice.
                                                appObject = new ApplicantObject();
                                                foreach (XmlNode subnodeY in subnode.ChildNodes)
                                                {
                                                    switch (subnodeY.Name.ToLower())
                                                    {
                                                        case "applicant":
                                                            foreach (XmlNode subnodeY2 in subnodeY.ChildNodes)
                                                            {
                                                                switch (subnodeY2.Name.ToLower())
                                                                {
                                                                    case "name":
                                                                        appObject.name = subnodeY2.InnerText;
                                                                        break;
                                                                    case "address":
                                                                        appObject.address = subnodeY2.InnerText;
                                                                        break;
                                                                    case "countrycode":
                                                                        appObject.countryCode = subnodeY2.InnerText;
                                                                        break;
                                                                    case "zipcode":
                                                                        appObject.zipCode = subnodeY2.InnerText;
                                                                        break;
                                                                    case "town":
                                                                        appObject.town = subnodeY2.InnerText;
                                                                        break;
                                                                    case "phone":
                                                                        appObject.phone = subnodeY2.InnerText;
                                                                        break;
                                                                    case "fax":
                                                                        appObject.fax = subnodeY2.InnerText;
                                                                        break;
                                                                    case "email":
                                                                        appObject.email = subnodeY2.InnerText;
                                                                        break;
                                                                    case "displayowncountry":
                                                                        // Case-sensitive, as in the splitting pass, so
                                                                        // "True" sets the flag to false.
                                                                        if (subnodeY2.InnerText == "true" || subnodeY2.InnerText == "1")
                                                                        {
                                                                            appObject.displayOwnCountry = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            appObject.displayOwnCountry = false;
                                                                        }
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    // As in the splitting pass, every child of
                                                    // applicants adds an entry, so an element other than
                                                    // applicant adds an empty applicant.
                                                    appbigArrayList.Add(appObject);
                                                    appObject = new ApplicantObject();
                                                }
                                                // Copied and cleared for each applicants element, so
                                                // a second applicants element in the same record
                                                // replaces the first array.
                                                appObjectArray = new ApplicantObject[appbigArrayList.Count];
                                                appbigArrayList.CopyTo(appObjectArray);
                                                appbigArrayList.Clear();
                                                recObject.applicant = appObjectArray;
                                                break;
                                            case "addressforservice":
                                                appObject = new ApplicantObject();
                                                foreach (XmlNode subnodeY in subnode.ChildNodes)
                                                {
                                                    switch (subnodeY.Name.ToLower())
                                                    {
                                                        case "name":
                                                            appObject.name = subnodeY.InnerText;
                                                            break;
                                                        case "address":
                                                            appObject.address = subnodeY.InnerText;
                                                            break;
                                                        case "countrycode":
                                                            appObject.countryCode = subnodeY.InnerText;
                                                            break;
                                                        case "zipcode":
                                                            appObject.zipCode = subnodeY.InnerText;
                                                            break;
                                                        case "town":
                                                            appObject.town = subnodeY.InnerText;
                                                            break;
                                                        case "phone":
                                                            appObject.phone = subnodeY.InnerText;
                                                            break;
                                                        case "fax":
                                                            appObject.fax = subnodeY.InnerText;
                                                            break;
                                                        case "email":
                                                            appObject.email = subnodeY.InnerText;
                                                            break;
                                                    }
                                                }
                                                // A repeated addressforservice element replaces the
                                                // earlier object. Fields missing from the element
                                                // stay at their defaults.
                                                recObject.addressForService = appObject;
                                                break;
                                            case "recordattachements":
                                                attachObject = new RecordAttachmentsObject();
                                                foreach (XmlNode subnodeY in subnode.ChildNodes)
                                                {
                                                    switch (subnodeY.Name.ToLower())
                                                    {
                                                        case "recordattachment":
                                                            foreach (XmlNode subnodeY2 in subnodeY.ChildNodes)
                                                            {
                                                                switch (subnodeY2.Name.ToLower())
                                                                {
                                                                    case "filedescription":
                                                                        attachObject.fileDescription = subnodeY2.InnerText;
                                                                        break;
                                                                    case "fileextension":
                                                                        // Every dot is removed and one leading dot is added,
                                                                        // the same as in the splitting pass. For example,
                                                                        // "pdf" and ".pdf" both become ".pdf".
                                                                        attachObject.fileExtension = "." + subnodeY2.InnerText.Replace(".", "");
                                                                        break;
                                                                    case "filetype":
                                                                        attachObject.fileType = subnodeY2.InnerText;
                                                                        break;
                                                                    case "filefield":
                                                                        attachObject.fileField = subnodeY2.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    // As in the splitting pass, every child of
                                                    // recordattachements adds an entry, so any other
                                                    // element adds an attachment with no fields set.
                                                    attachbigArrayList.Add(attachObject);
                                                    attachObject = new RecordAttachmentsObject();
                                                }
                                                attachObjectArray = new RecordAttachmentsObject[attachbigArrayList.Count];
                                                attachbigArrayList.CopyTo(attachObjectArray);
                                                attachbigArrayList.Clear();
                                                // Each record gets its own attachment array. A
                                                // second recordattachements element in the same
                                                // record replaces the first.
                                                recObject.recAttachments = attachObjectArray;
                                                break;
                                        }
                                    }

                                    // Every d5latelodgement element adds a record, even one with
                                    // no children. Such a record has no application number, which
                                    // makes the empty-number check in validation throw rather than
                                    // report an error.
                                    recArrayList.Add(recObject);
                                    recObject = new D5LateLodgementObject();
                                }
                            }
                        }
                        // The record array is built after all children are read, so records keep
                        // their file order. Position 1 in the error messages is the first record
                        // element in the file.
                        recObjectArray = new D5LateLodgementObject[recArrayList.Count];
                        recArrayList.CopyTo(recObjectArray);
                        recArrayList.Clear();
                        fullD5ObjectArray.d5ArrayObj = recObjectArray;
                        // Set only after the root element has been read in full. A file whose root
                        // has another name leaves this null, and the caller then reports a general
                        // validation error.
                        returnD5Object = fullD5ObjectArray;
                    }
                }
            }
            catch (System.Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Any parse failure gives null, which the caller reports as a general validation
                // error.
                returnD5Object = null;

                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient cubaOfficeTrans = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cubaOfficeTrans.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                reader.Close();
            }

            // Null means the file could not be used. Otherwise the records array is always set,
            // though it can be empty when the root has no d5latelodgement elements.
            return returnD5Object;
        }
        #endregion

    }
}

/*
 * Splits a P4 request batch XML file into one file per request and checks a batch before it is
 * submitted. SplitP4Batch walks the loaded DOM through nested switches on lower-cased element
 * names and builds one P4RequestObject per request. When a request asks for office data, it
 * overlays values from the application web service, then hands each request to CreateP4XMLFile in
 * a folder made from the batch number, and finally records the summed cost through
 * UpdateXMLBatchCostCount. DetailedP4Validation reads the batch through GetP4ObjectArray, gathers
 * batch-level messages, then runs per-record checks that call the web service for status. Both
 * methods log exceptions locally and to the service, and return a message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Web;
using System.Globalization;
using System.Net;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Splits a P4 request batch into one XML file per p4requesttoregistrar element, inside a
        /// folder named after the batch number. It then records the batch cost and count. Returns
        /// an empty string on success, otherwise the last error message. Element names are matched
        /// case-insensitively.
        /// </summary>
        private string SplitP4Batch(string infile)
        {
            // Holds the text handed back to the caller. It is set either by a web service error in
            // the office-data branch or by the exception text in the catch. Otherwise it stays
            // empty.
            string message = "";
            // Receives the path returned by CreateNewValidationFolder when batchdetails is read.
            // Every request file written later is placed in whatever folder this holds at that
            // moment.
            string valFolder = "";
            // Null until the first p4requesttoregistrar element is reached. After the loops it
            // still refers to the last request read, and the summary test near the end uses it as
            // the sign that at least one request was seen.
            P4RequestObject p4Obj = null;
            // Working object for addressforservice. It is replaced with a new instance at each
            // such element and at each service address, so requests never share one address
            // object.
            ApplicantObject applicantAdd = new ApplicantObject();
            // Working object that is filled and then added to arrayApp. Every add is followed by a
            // new instance, so this is a blank object whenever a new applicant starts, both for
            // file data and for service data.
            ApplicantObject applicant = new ApplicantObject();
            // Working object for one attachment. It is renewed after each add to arrayAttachements
            // for the same reason as applicant.
            RecordAttachmentsObject recAtachmentObj = new RecordAttachmentsObject();
            // Working object for one transaction. It is renewed at the start of each requests
            // element and after each add to arrayTran.
            TransactionDetailsObject transDetailsObj = new TransactionDetailsObject();
            String fileName = System.IO.Path.GetFileNameWithoutExtension(infile);
            // Null only until the try block starts, where it is given a fresh instance before any
            // element is read.
            BatchObject batchObj = null;
            P10FeesPayableObject[] p10Arr;
            // These arrays are created anew at every copy and sized to the list count at that
            // moment, so each request ends up holding its own array and not a shared one.
            ApplicantObject[] applicantArr;
            TransactionDetailsObject[] transDetailsArr;
            RecordAttachmentsObject[] recAttachArr;
            // The ArrayLists act as scratch buffers shared by every request in the batch. Each one
            // is filled, copied into a sized array and cleared straight away, so it is empty
            // whenever the next element begins.
            System.Collections.ArrayList arrayApp = new System.Collections.ArrayList();
            System.Collections.ArrayList arrayTran = new System.Collections.ArrayList();
            System.Collections.ArrayList arrayFees = new System.Collections.ArrayList();
            System.Collections.ArrayList arrayAttachements = new System.Collections.ArrayList();

            // The whole file is loaded into memory as a DOM, and the loops below walk it through
            // ChildNodes rather than streaming it.
            XmlDocument docXML = new XmlDocument();

            // Declared outside the try so that the finally block can close it whatever happens
            // inside.
            XmlTextReader theReader = null;
            try
            {
                // Opens the file named by infile. A missing or locked file throws here and goes to
                // the catch, so the caller gets the exception text and no folder is created.
                theReader = new XmlTextReader(infile);
                // Whitespace nodes are dropped at load because the applicants, requests and
                // recordattachements loops add one entry for every child node, whatever its name.
                // With whitespace kept, each indent would become an extra blank entry.
                theReader.WhitespaceHandling = WhitespaceHandling.None;
                // Parses the whole document at once. Malformed XML throws here, before any folder
                // or request file exists.
                docXML.Load(theReader);
                
                // batchObj is set here, before any element is read, and afterwards it is only ever
                // replaced by another new instance. So it is never null in the tests further down.
                batchObj = new BatchObject();
                // Zero-based index handed to CreateP4XMLFile for each request. For a batch with
                // three requests, the calls receive 0, 1 and 2.
                int counter = 0;
                // Running total of the per-request costs taken from GetBatchCostNodeValue. It
                // starts at zero, so an empty batch totals 0.
                double batchCost = 0;
                // Document-level children can include the XML declaration and comments as well as
                // the root element. Only the name test below picks out the batch root.
                XmlNodeList xtnList = docXML.ChildNodes;
                foreach (XmlNode Xtn in xtnList)
                {
                    // Only a top-level element named p4request_batch is processed. Any other root
                    // yields no files and no cost update.
                    if (Xtn.Name.ToLower() == "p4request_batch")
                    {
                        XmlNodeList xtn1List = Xtn.ChildNodes;
                        // Children of the batch root are handled in document order. Names that
                        // match no case fall through the switch and are ignored.
                        foreach (XmlNode Xtn1 in xtn1List)
                        {
                            switch (Xtn1.Name.ToLower())
                            {
                                case "batchdetails":
                                    // A second batchdetails element replaces the batch object and
                                    // creates another folder. Requests after it use the new batch
                                    // number and folder, while files already written stay where
                                    // they are.
                                    batchObj = new BatchObject();
                                    foreach (XmlNode XBtn in Xtn1)
                                    {
                                        switch (XBtn.Name.ToLower())
                                        {
                                            case "batchnumber":
                                                // The batch number names the folder and is also
                                                // passed to every CreateP4XMLFile call and to the
                                                // cost update.
                                                batchObj.batchNumber = XBtn.InnerText;
                                                break;
                                            case "uniquecode":
                                                batchObj.uniqueCode = XBtn.InnerText;
                                                break;
                                            case "useraccount":
                                                batchObj.userAccount = XBtn.InnerText;
                                                break;
                                            case "recordcount":
                                                // Kept as the raw text without parsing. It is passed
                                                // unchanged to UpdateXMLBatchCostCount, so it need
                                                // not match the number of requests actually written.
                                                batchObj.recordCount = XBtn.InnerText;
                                                break;
                                            case "estimatedbatchcost":
                                                // The element's own text is never read. The stored
                                                // estimate always comes from GetBatchCostNodeValue
                                                // for "P05" with an empty application number.
                                                batchObj.estimatedBatchCost = cm.GetBatchCostNodeValue("P05", "", 1).ToString();
                                                break;
                                            case "paymentmethod":
                                                // Stored as written. DetailedP4Validation accepts
                                                // only the exact value "AA".
                                                batchObj.paymentMethod = XBtn.InnerText;
                                                break;
                                            case "creationdate":
                                                batchObj.creationDate = XBtn.InnerText;
                                                break;
                                        }
                                    }
                                    // The folder is created only when batchdetails is read.
                                    // Requests that appear before batchdetails in the file are
                                    // written with an empty folder path and an empty batch number,
                                    // so batchdetails must come first.
                                    valFolder = CreateNewValidationFolder("P4R" + batchObj.batchNumber);
                                    break;
                                case "p4requesttoregistrar":
                                    // Each request element starts from a new object. Fields whose
                                    // elements are absent keep the object's defaults and do not
                                    // carry over from the previous request.
                                    p4Obj = new P4RequestObject();
                                    // Both totals are reset per request. Only tBatchCost is added
                                    // to batchCost after the request is written.
                                    double tBatchCost = 0;
                                    double tFeesCost = 0;
                                    foreach (XmlNode Xtn2 in Xtn1)
                                    {
                                        switch (Xtn2.Name.ToLower())
                                        {
                                            case "applicationnumber":
                                                // If applicationnumber appears more than once in a
                                                // request, the later one replaces both the number
                                                // and tBatchCost.
                                                p4Obj.applicationNumber = Xtn2.InnerText;
                                                // Parsed with invariant culture, so a dot is the
                                                // decimal separator.
                                                tBatchCost = double.Parse(cm.GetBatchCostNodeValue("P05", Xtn2.InnerText, 1).ToString(), CultureInfo.InvariantCulture);
                                                break;
                                            case "useofficedata":
                                                // Accepts "true" in any case or "1". Anything else,
                                                // including empty, means false.
                                                if (Xtn2.InnerText.ToLower() == "true" || Xtn2.InnerText == "1")
                                                {
                                                    p4Obj.useOfficeData = true;
                                                }
                                                else
                                                {
                                                    p4Obj.useOfficeData = false;
                                                }
                                                break;
                                            case "title":
                                                p4Obj.title = Xtn2.InnerText;
                                                break;
                                            case "uniquereference":
                                                p4Obj.uniqueReference = Xtn2.InnerText;
                                                break;
                                            case "applicants":
                                                // Starts each applicants element from a blank
                                                // object, so the first applicant is not built on top
                                                // of earlier values.
                                                applicant = new ApplicantObject();
                                                foreach (XmlNode childNode in Xtn2.ChildNodes)
                                                {
                                                    switch (childNode.Name.ToLower())
                                                    {
                                                        case "applicant":
                                                            // Each known child sets one field. Unknown children
                                                            // are ignored, and a repeated child keeps its last
                                                            // value.
                                                            foreach (XmlNode applicantNode in childNode.ChildNodes)
                                                            {
                                                                switch (applicantNode.Name.ToLower())
                                                                {
                                                                    case "name":
                                                                        applicant.name = applicantNode.InnerText;
                                                                        break;

                                                                    case "address":
                                                                        applicant.address = applicantNode.InnerText;
                                                                        break;

                                                                    case "countrycode":
                                                                        applicant.countryCode = applicantNode.InnerText;
                                                                        break;

                                                                    case "zipcode":
                                                                        applicant.zipCode = applicantNode.InnerText;
                                                                        break;

                                                                    case "town":
                                                                        applicant.town = applicantNode.InnerText;
                                                                        break;

                                                                    case "phone":
                                                                        applicant.phone = applicantNode.InnerText;
                                                                        break;

                                                                    case "fax":
                                                                        applicant.fax = applicantNode.InnerText;
                                                                        break;

                                                                    case "email":
                                                                        applicant.email = applicantNode.InnerText;
                                                                        break;
                                                                    
                                                                    case "displayowncountry":
                                                                        // Unlike useofficedata, only lowercase "true" or "1"
                                                                        // count here, and the text is not trimmed.
                                                                        if (applicantNode.InnerText == "true" || applicantNode.InnerText == "1")
                                                                        {
                                                                            applicant.displayOwnCountry = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            applicant.displayOwnCountry = false;
                                                                        }
                                                                        break;

                                                                }
                                                            }
                                                            break;

                                                    }
                                                    // Every child of applicants adds an entry, even one
                                                    // not named applicant, which adds a blank
                                                    // ApplicantObject. A new object is created after
                                                    // each add so the array entries never share one
                                                    // instance.
                                                    arrayApp.Add(applicant);
                                                    applicant = new ApplicantObject();
                                                }
                                                // CopyTo puts the list's references into the new
                                                // array in the order they were added, so applicants
                                                // keep their document order.
                                                applicantArr = new ApplicantObject[arrayApp.Count];
                                                arrayApp.CopyTo(applicantArr);
                                                // arrayApp is shared across requests and by the
                                                // office-data fill below, so it must be emptied
                                                // after each copy. Otherwise one request's
                                                // applicants would carry into the next.
                                                arrayApp.Clear();
                                                // A second applicants element in the same request
                                                // replaces the array from the first one rather than
                                                // adding to it.
                                                p4Obj.applicant = applicantArr;
                                                break;
                                            case "addressforservice":
                                                // A fresh object per element means fields missing
                                                // from this address are left at their defaults, not
                                                // taken from an earlier request's address.
                                                applicantAdd = new ApplicantObject();
                                                foreach (XmlNode childNode in Xtn2.ChildNodes)
                                                {
                                                    switch (childNode.Name.ToLower())
                                                    {
                                                        case "name":
                                                            applicantAdd.name = childNode.InnerText;
                                                            break;

                                                        case "address":
                                                            applicantAdd.address = childNode.InnerText;
                                                            break;

                                                        case "countrycode":
                                                            applicantAdd.countryCode = childNode.InnerText;
                                                            break;

                                                        case "zipcode":
                                                            applicantAdd.zipCode = childNode.InnerText;
                                                            break;

                                                        case "town":
                                                            applicantAdd.town = childNode.InnerText;
                                                            break;

                                                        case "phone":
                                                            applicantAdd.phone = childNode.InnerText;
                                                            break;

                                                        case "fax":
                                                            applicantAdd.fax = childNode.InnerText;
                                                            break;

                                                        case "email":
                                                            applicantAdd.email = childNode.InnerText;
                                                            break;

                                                    }
                                                }
                                                // The address is replaced only when the element is
                                                // present. A request without it keeps the object's
                                                // initial value.
                                                p4Obj.addressForService = applicantAdd;
                                                break;
                                            case "requests":                                                
                                                // Starts a blank transaction so that the first
                                                // details_of_transaction child does not inherit
                                                // fields from the previous request.
                                                transDetailsObj = new TransactionDetailsObject();
                                                foreach (XmlNode childNode in Xtn2.ChildNodes)
                                                {
                                                    switch (childNode.Name.ToLower())
                                                    {
                                                        case "details_of_transaction":
                                                            // Each field of one transaction is read here.
                                                            // Unknown names are ignored, and repeated names keep
                                                            // the last value.
                                                            foreach (XmlNode feesNode in childNode.ChildNodes)
                                                            {
                                                                switch (feesNode.Name.ToLower())
                                                                {
                                                                    case "section":
                                                                        transDetailsObj.section = feesNode.InnerText;
                                                                        break;
                                                                    case "regulation":
                                                                        transDetailsObj.regulation = feesNode.InnerText;
                                                                        break;
                                                                    case "transactioncode":
                                                                        transDetailsObj.transactionCode = feesNode.InnerText;
                                                                        break;
                                                                    case "description":
                                                                        transDetailsObj.transDescription = feesNode.InnerText;
                                                                        break;
                                                                    case "useowndescription":
                                                                        // The text is trimmed before comparing, so padded
                                                                        // values such as " 1 " still count as true.
                                                                        if (feesNode.InnerText.ToLower().Trim() == "true" || feesNode.InnerText.Trim() == "1")
                                                                        {
                                                                            transDetailsObj.useOwnDescription = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            transDetailsObj.useOwnDescription = false;
                                                                        }
                                                                        break;
                                                                    case "descriptionfordisplay":
                                                                        transDetailsObj.descriptionForDisplay = feesNode.InnerText;
                                                                        break;
                                                                    case "effectivedate":
                                                                        transDetailsObj.effectiveDate = feesNode.InnerText;
                                                                        break;
                                                                    case "estimatedfee":
                                                                        // The raw text is kept on the transaction even when
                                                                        // it is empty. Only the trimmed value is parsed.
                                                                        transDetailsObj.estimatedFee = feesNode.InnerText;
                                                                        // An empty fee is skipped. A value that does not
                                                                        // parse with invariant culture throws and ends the
                                                                        // whole split in the catch below. Files already
                                                                        // written remain, and the batch cost update is not
                                                                        // made.
                                                                        if (transDetailsObj.estimatedFee.Trim() != "")
                                                                        {
                                                                            // Fees from every transaction in the request are
                                                                            // summed here. For example, "100.50" and "49.50"
                                                                            // give 150.
                                                                            tFeesCost += double.Parse(transDetailsObj.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                        }
                                                                        break;
                                                                    case "recordattachements":
                                                                        // Attachments belong to the transaction being read.
                                                                        // Each recordattachements element starts from a
                                                                        // blank attachment.
                                                                        recAtachmentObj = new RecordAttachmentsObject();
                                                                        foreach (XmlNode attachmentNode in feesNode.ChildNodes)
                                                                        {
                                                                            switch (attachmentNode.Name.ToLower())
                                                                            {
                                                                                case "recordattachment":
                                                                                    // Reads the fields of one attachment. Unknown names
                                                                                    // are ignored, and a repeated name keeps its last
                                                                                    // value.
                                                                                    foreach (XmlNode childAttachNode in attachmentNode.ChildNodes)
                                                                                    {
                                                                                        switch (childAttachNode.Name.ToLower())
                                                                                        {
                                                                                            case "filedescription":
                                                                                                recAtachmentObj.fileDescription = childAttachNode.InnerText;
                                                                                                break;

                                                                                            case "fileextension":
                                                                                                recAtachmentObj.fileExtension = childAttachNode.InnerText;
                                                                                                break;

                                                                                            case "filetype":
                                                                                                recAtachmentObj.fileType = childAttachNode.InnerText;
                                                                                                break;

                                                                                            case "filefield":
                                                                                                recAtachmentObj.fileField = childAttachNode.InnerText;
                                                                                                break;
                                                                                        }
                                                                                    }
                                                                                    break;
                                                                            }
                                                                            // One attachment is added for every child node of
                                                                            // recordattachements, and the object is renewed so
                                                                            // entries stay distinct.
                                                                            arrayAttachements.Add(recAtachmentObj);
                                                                            recAtachmentObj = new RecordAttachmentsObject();
                                                                        }
                                                                        // The attachment list is copied into a new array and
                                                                        // cleared, so attachments from one transaction never
                                                                        // appear on another.
                                                                        recAttachArr = new RecordAttachmentsObject[arrayAttachements.Count];
                                                                        arrayAttachements.CopyTo(recAttachArr);
                                                                        arrayAttachements.Clear();
                                                                        // A second recordattachements element in the same
                                                                        // transaction replaces the first element's array.
                                                                        transDetailsObj.recAttachments = recAttachArr;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    // One transaction is added for every child of
                                                    // requests, named details_of_transaction or not.
                                                    arrayTran.Add(transDetailsObj);
                                                    transDetailsObj = new TransactionDetailsObject();
                                                }
                                                // Transactions keep their document order in the
                                                // array that is stored on the request.
                                                transDetailsArr = new TransactionDetailsObject[arrayTran.Count];
                                                arrayTran.CopyTo(transDetailsArr);
                                                arrayTran.Clear();
                                                // A second requests element in the same request
                                                // replaces the earlier transaction array.
                                                p4Obj.transactionDetails = transDetailsArr;
                                                break;
                                        }
                                    }

                                    // With office data, the service's title, applicants, address
                                    // for service and status replace what the file gave.
                                    // Applicants and address are replaced only when the service
                                    // returns them non-null, so the file's values stay otherwise.
                                    if (p4Obj.useOfficeData)
                                    {

                                        // A new service client is made for every request that uses
                                        // office data.
                                        CUBAApplicationWS.ApplicationServicesSoapClient wsAppServ = new CUBAApplicationWS.ApplicationServicesSoapClient();
                                        // SecurityProtocol is a process-wide setting. It is set
                                        // before the service call because the connection is opened
                                        // by the call, not by the constructor. Assigning Tls12
                                        // alone replaces any other protocol flags.
                                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                        CUBAApplicationWS.PublicPatentObject tPublObj = new CUBAApplicationWS.PublicPatentObject();
                                        // Passes the request's application number with the
                                        // account, password and service key held in
                                        // GlobalVariables. If applicationnumber was missing,
                                        // whatever the object holds by default is sent.
                                        tPublObj = wsAppServ.GetRenewalPatentObject(p4Obj.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, GlobalVariables.servKey);
                                        if (tPublObj.noError)
                                        {
                                            // The title is taken from the service whenever the
                                            // call reports no error, even when the returned title
                                            // is empty.
                                            p4Obj.title = tPublObj.patentTitle;
                                            if (tPublObj.applicants != null)
                                            {
                                                // The service's applicants are copied field by field
                                                // into new ApplicantObject instances, in the order
                                                // the service returns them.
                                                for (int x = 0; x < tPublObj.applicants.Length; x++)
                                                {
                                                    // applicant is always a fresh instance here, because
                                                    // each add is followed by a new object.
                                                    // displayOwnCountry is not taken from the service
                                                    // and keeps its default.
                                                    applicant.name = tPublObj.applicants[x].name;
                                                    applicant.address = tPublObj.applicants[x].address;
                                                    applicant.countryCode = tPublObj.applicants[x].countryCode;
                                                    applicant.zipCode = tPublObj.applicants[x].zipCode;
                                                    applicant.town = tPublObj.applicants[x].town;
                                                    applicant.phone = tPublObj.applicants[x].phone;
                                                    applicant.fax = tPublObj.applicants[x].fax;
                                                    applicant.email = tPublObj.applicants[x].email;
                                                    arrayApp.Add(applicant);
                                                    applicant = new ApplicantObject();
                                                }
                                                // arrayApp is empty at this point because the file's
                                                // applicants loop clears it after copying. So the
                                                // new array holds only the service's applicants. An
                                                // empty service array gives an empty applicant
                                                // array.
                                                applicantArr = new ApplicantObject[arrayApp.Count];
                                                arrayApp.CopyTo(applicantArr);
                                                arrayApp.Clear();
                                                p4Obj.applicant = applicantArr;
                                            }
                                            if (tPublObj.addressForService != null)
                                            {
                                                // A new object is used, so the address the file gave
                                                // is replaced as a whole, not merged field by field.
                                                applicantAdd = new ApplicantObject();
                                                applicantAdd.name = tPublObj.addressForService.name;
                                                applicantAdd.address = tPublObj.addressForService.address;
                                                applicantAdd.countryCode = tPublObj.addressForService.countryCode;
                                                applicantAdd.zipCode = tPublObj.addressForService.zipCode;
                                                applicantAdd.town = tPublObj.addressForService.town;
                                                applicantAdd.phone = tPublObj.addressForService.phone;
                                                applicantAdd.fax = tPublObj.addressForService.fax;
                                                applicantAdd.email = tPublObj.addressForService.email;
                                                p4Obj.addressForService = applicantAdd;
                                            }
                                            // recordStatus is set only on this path. Requests that
                                            // do not use office data, or whose service call
                                            // failed, keep the object's default status.
                                            p4Obj.recordStatus = tPublObj.legalStatus;
                                        }
                                        else
                                        {
                                            // A service error does not stop the split. The request
                                            // is still written with the values read from the file.
                                            // Each later error overwrites message, so only the
                                            // last one is returned.
                                            message = tPublObj.errorMessage;
                                        }
                                    }

                                    // Both objects are set by this point, so every
                                    // p4requesttoregistrar element leads to one CreateP4XMLFile
                                    // call.
                                    if (batchObj != null && p4Obj != null)
                                    {
                                        // counter is the zero-based index of the written request
                                        // file. It only advances after a write, so indices run 0,
                                        // 1, 2 in document order.
                                        CreateP4XMLFile(valFolder, batchObj.batchNumber, p4Obj, batchObj, counter);
                                        counter++;
                                        // The batch cost is the sum of the per-request costs. For
                                        // example, three requests priced 150 each give 450. A
                                        // request without an applicationnumber element adds 0.
                                        batchCost = batchCost + tBatchCost;
                                    }
                                    break;
                            }
                        }
                    }
                }
                // The summary is written only if at least one p4requesttoregistrar element was
                // read. The record count passed is the batchdetails value from the file, not
                // counter.
                if (batchObj != null && p4Obj != null)
                {
                    // Only the file name, not its directory, identifies the batch file. The cost
                    // is formatted with invariant culture, so 450 becomes "450" and 112.5 becomes
                    // "112.5", with a dot whatever the machine's culture.
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), batchObj.batchNumber, batchCost.ToString(System.Globalization.CultureInfo.InvariantCulture), batchObj.recordCount);
                }

            }
            catch (Exception ex)
            {
                // The error is logged locally first, then to the service. A failure of the service
                // log is swallowed so it cannot replace the original message, which is returned to
                // the caller.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The exception text replaces any service error message recorded earlier, so the
                // caller sees the failure that stopped the split.
                message = ex.Message;
                //Log the error.
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient wsAppServ = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The service log gets the exception type, message and stack trace together
                    // with the assembly version. The local log above gets only the message.
                    wsAppServ.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                { }
            }
            finally
            {
                // The reader is closed in finally so the batch file handle is released even when
                // parsing or writing fails.
                if (theReader != null)
                {
                    // Closing the reader releases the handle on infile.
                    theReader.Close();
                }
            }
            // An empty string means every request element was read, sent to CreateP4XMLFile and,
            // if it used office data, got an error-free service reply.
            return message;
        }
        /// <summary>
        /// Checks a P4 batch before submission. Batch-level problems all accumulate in
        /// errorMessage. Per-record checks run only if those pass, and they stop at the first
        /// failing record. An empty errorMessage means the batch passed.
        /// </summary>
        private xmlValidationObject DetailedP4Validation(string infile, string userPKID)
        {
            // A single result object is returned on every path. Only its errorMessage is set in
            // this method.
            xmlValidationObject retObj = new xmlValidationObject();
            try
            {
                // One client serves all service calls made during this validation, including the
                // per-record status checks.
                CUBAApplicationWS.ApplicationServicesSoapClient wsAppServ = new CUBAApplicationWS.ApplicationServicesSoapClient();
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                DateTime timeStamp;
                try
                {
                    // The server's time is preferred. If the call or the parse fails, the local
                    // clock is used instead.
                    timeStamp = DateTime.Parse(wsAppServ.GetServerTimeStamp());
                }
                catch (Exception)
                {
                    timeStamp = DateTime.Now;
                }
                
                P4RequestObjectArray p4Obj = new P4RequestObjectArray();
                // The empty object created above is replaced at once by the result of
                // GetP4ObjectArray, which may be null.
                p4Obj = GetP4ObjectArray(infile);
                if (p4Obj != null)
                {
                    // Only an empty string is caught by this test. A null batch number does not
                    // match it.
                    if (p4Obj.batchObj.batchNumber == "")
                    {
                        retObj.errorMessage = retObj.errorMessage + "Batch number cannot empty.\n\r";
                    }
                    // If this check itself returns an error, the duplicate test is skipped and no
                    // message is added. Any count other than "0" means the batch number was
                    // already used.
                    CUBAApplicationWS.operationResponse batchCheckResult = wsAppServ.CheckBatchExistence(p4Obj.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "40", GlobalVariables.servKey);
                    if (batchCheckResult.noError)
                    {
                        if (batchCheckResult.stringValue != "0")
                        {
                            retObj.errorMessage = retObj.errorMessage + "Batch number already submitted.\n\r";
                        }
                    }
                    // The count is compared as text. So "0", "" and null are rejected, but a value
                    // such as "00" passes.
                    if (p4Obj.batchObj.recordCount == "" || p4Obj.batchObj.recordCount == "0" || p4Obj.batchObj.recordCount == null)
                    {
                        retObj.errorMessage = retObj.errorMessage + "Record count in the batch cannot be zero.\n\r";
                    }
                    // Empty and null both fail. Either one is also rejected by the "AA" test
                    // below.
                    if (p4Obj.batchObj.paymentMethod == "" || p4Obj.batchObj.paymentMethod == null)
                    {
                        retObj.errorMessage = retObj.errorMessage + "Paymet method cannot null.\n\r";
                    }
                    // The method must be exactly "AA", case-sensitive. An empty or null method
                    // fails this test too, so it produces both messages.
                    if (p4Obj.batchObj.paymentMethod != "AA")
                    {
                        retObj.errorMessage = retObj.errorMessage + "Paymet method can only be AA.\n\r";
                    }
                    // Duplicate application numbers are looked for only when the batch details
                    // passed. CheckRepeatingItems returns an empty string when there are none.
                    if (retObj.errorMessage == "")
                    {
                        // One entry per record, in record order, to be handed to
                        // CheckRepeatingItems.
                        String[] arrayApplicationNumbers = new String[p4Obj.p4ArrayObj.Length];
                        String testResult;
                        for (int i = 0; i < p4Obj.p4ArrayObj.Length; i++)
                        {
                            arrayApplicationNumbers[i] = p4Obj.p4ArrayObj[i].applicationNumber;
                        }
                        // The returned text is appended as is, followed by a period and the line
                        // break pair used by the other messages.
                        testResult = CheckRepeatingItems(arrayApplicationNumbers);
                        if (testResult != "")
                        {
                            retObj.errorMessage = retObj.errorMessage + testResult + ".\n\r";
                        }
                    }
                    // Each break below ends the whole record loop, so at most one record error is
                    // reported. The exception is the applicant name check.
                    if (retObj.errorMessage == "")
                    {
                        // Runs only when every batch-level check and the duplicate check left
                        // errorMessage empty.
                        for (int i = 0; i < p4Obj.p4ArrayObj.Length; i++)
                        {
                            // Positions in messages are one-based.
                            int recordPosition = i + 1;
                            // A non-empty application date marks the record as found. Otherwise
                            // the assignment below replaces any earlier text and the loop goes on
                            // to the next record.
                            if (p4Obj.p4ArrayObj[i].applicationDate.Trim() != "")
                            {
                                // An application number that trims to nothing is rejected before
                                // the length test.
                                if (p4Obj.p4ArrayObj[i].applicationNumber.Trim() == "")
                                {
                                    retObj.errorMessage = retObj.errorMessage + "Application number cannot be empty on record at position " + recordPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (p4Obj.p4ArrayObj[i].applicationNumber.Trim() != "")
                                {
                                    // Length is counted on the untrimmed value, so surrounding
                                    // spaces count. Exactly 50 characters passes and 51 fails.
                                    if (p4Obj.p4ArrayObj[i].applicationNumber.Length > 50)
                                    {
                                        retObj.errorMessage = retObj.errorMessage + "Application number is more than 50 characters long on record at position " + recordPosition.ToString() + ".\n\r";
                                        break;
                                    }
                                }
                                // A record with no transaction array fails here, before its first
                                // transaction is read.
                                if (p4Obj.p4ArrayObj[i].transactionDetails == null)
                                {
                                    retObj.errorMessage = retObj.errorMessage + "Fees payable object cannot be empty on record at position " + recordPosition.ToString() + ".\n\r";
                                    break;
                                }
                                // Only the first transaction is checked for a fee and a
                                // transaction code.
                                if (p4Obj.p4ArrayObj[i].transactionDetails[0].estimatedFee == null)
                                {
                                    retObj.errorMessage = retObj.errorMessage + "Fees payable object must have at least 1 fee transaction on record at position " + recordPosition.ToString() + ".\n\r";
                                    break;
                                }
                                // Fails with the same message as the fee check, so the text does
                                // not say which of the two fields was null.
                                if (p4Obj.p4ArrayObj[i].transactionDetails[0].transactionCode == null)
                                {
                                    retObj.errorMessage = retObj.errorMessage + "Fees payable object must have at least 1 fee transaction on record at position " + recordPosition.ToString() + ".\n\r";
                                    break;
                                }

                                // The empty object is only a placeholder. It is replaced by the
                                // call result, and if the call throws the loop is left before it
                                // is read.
                                CUBAApplicationWS.TransactionValidationResponse tResultObj = new CUBAApplicationWS.TransactionValidationResponse();
                                try
                                {
                                    // A connection failure here stops validation with a
                                    // record-specific message rather than falling into the outer
                                    // catch.
                                    tResultObj = wsAppServ.TransactionValidateApplication(userPKID, "", "P4R", p4Obj.p4ArrayObj[i].applicationNumber, "2", GlobalVariables.servKey);
                                }
                                catch (Exception)
                                {
                                    retObj.errorMessage = retObj.errorMessage + "Status validation not completed on record at position " + recordPosition.ToString() + " due to connection error.\n\r";
                                    break;
                                }

                                // Records using office data skip the status, address and applicant
                                // checks. The status call above still runs for them, but its
                                // result is only read here.
                                if (!p4Obj.p4ArrayObj[i].useOfficeData)
                                {
                                    // When noError is false the else branch ends the loop, so the
                                    // address and applicant checks run only for records the
                                    // service handled.
                                    if (tResultObj.noError)
                                    {
                                        // An empty applicationPKID means the service did not find
                                        // the application, and its own message is appended.
                                        if (tResultObj.applicationPKID == "")
                                        {
                                            retObj.errorMessage = retObj.errorMessage + " " + tResultObj.errorMessage;
                                            break;
                                        }
                                        // ValidPTRequestStatus decides from the status the service
                                        // returned. Any status it rejects stops the loop for this
                                        // record.
                                        if (!ValidPTRequestStatus(tResultObj.status))
                                        {
                                            retObj.errorMessage = retObj.errorMessage + "Patent has status that does not allow P4 request on record at position" + recordPosition.ToString() + ".\n\r";
                                            break;
                                        }
                                        // Passes the record's number, acceptance and application
                                        // dates, status, type fields, procedure field and full
                                        // transaction list. Its valStatus decides whether checking
                                        // continues.
                                        XMLValidationErrorObject tReturnObj = ValidatePTRequest(p4Obj.p4ArrayObj[i].applicationNumber, p4Obj.p4ArrayObj[i].acceptanceDate, p4Obj.p4ArrayObj[i].applicationDate, p4Obj.p4ArrayObj[i].patentStatus, p4Obj.p4ArrayObj[i].tyAppli, p4Obj.p4ArrayObj[i].patentType, p4Obj.p4ArrayObj[i].idProc, p4Obj.p4ArrayObj[i].transactionDetails);
                                        if (!tReturnObj.valStatus)
                                        {
                                            // This replaces the accumulated text with the
                                            // validator's message rather than appending to it.
                                            retObj.errorMessage = tReturnObj.errorMessage + " Status validation not completed on record at position " + recordPosition.ToString() + ".\n\r";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // The service's error is put in front of the text gathered
                                        // so far.
                                        retObj.errorMessage = tResultObj.errorMessage + " " + retObj.errorMessage + "Status validation not completed on record at position " + recordPosition.ToString() + ".\n\r";
                                        break;
                                    }
                                    // A record with no address for service fails here, before any
                                    // of its fields are read.
                                    if (p4Obj.p4ArrayObj[i].addressForService == null)
                                    {
                                        retObj.errorMessage = retObj.errorMessage + "Address for service cannot be empty on record at position " + recordPosition.ToString() + ".\n\r";
                                        break;
                                    }
                                    if (p4Obj.p4ArrayObj[i].addressForService != null)
                                    {
                                        // Only an exact empty string is rejected. A null or blank
                                        // name passes this test.
                                        if (p4Obj.p4ArrayObj[i].addressForService.name == "")
                                        {
                                            retObj.errorMessage = retObj.errorMessage + "Address for service name cannot be empty on record at position " + recordPosition.ToString() + ".\n\r";
                                            break;
                                        }
                                        // As with the name, only an exact empty string is rejected
                                        // here.
                                        if (p4Obj.p4ArrayObj[i].addressForService.address == "")
                                        {
                                            retObj.errorMessage = retObj.errorMessage + "Address for service's address cannot be empty on record at position " + recordPosition.ToString() + ".\n\r";
                                            break;
                                        }
                                        // The address for service country code must be exactly
                                        // "ZA".
                                        if (p4Obj.p4ArrayObj[i].addressForService.countryCode != "ZA")
                                        {
                                            retObj.errorMessage = retObj.errorMessage + "Address for service's country code is invalid on record at position " + recordPosition.ToString() + ".\n\r";
                                            break;
                                        }
                                        // Empty email fails here with its own message. A null
                                        // email skips both this test and the format test below.
                                        if (p4Obj.p4ArrayObj[i].addressForService.email == "")
                                        {
                                            retObj.errorMessage = retObj.errorMessage + "Address for service's email address cannot be blank at position " + recordPosition.ToString() + ".\n\r";
                                            break;
                                        }
                                        // The email must be present and must pass IsValidEmail.
                                        if (p4Obj.p4ArrayObj[i].addressForService.email != "")
                                        {
                                            // IsValidEmail decides the format. A failure stops at
                                            // this record.
                                            if (!IsValidEmail(p4Obj.p4ArrayObj[i].addressForService.email))
                                            {
                                                retObj.errorMessage = retObj.errorMessage + "Address for service's email is not valid at position " + recordPosition.ToString() + ".\n\r";
                                                break;
                                            }
                                        }
                                    }
                                    // A record with no applicant array fails here. An empty array
                                    // passes and has no names to check.
                                    if (p4Obj.p4ArrayObj[i].applicant == null)
                                    {
                                        retObj.errorMessage = retObj.errorMessage + "Applicant details cannot be empty on record at position " + recordPosition.ToString() + ".\n\r";
                                        break;
                                    }
                                    if (p4Obj.p4ArrayObj[i].applicant != null)
                                    {
                                        // Each applicant in the array is checked in order, but
                                        // only its name.
                                        for (int x = 0; x < p4Obj.p4ArrayObj[i].applicant.Length; x++)
                                        {
                                            // Only an empty string is rejected, and this break
                                            // leaves only the applicant loop, so checking
                                            // continues with the next record.
                                            if (p4Obj.p4ArrayObj[i].applicant[x].name == "")
                                            {
                                                retObj.errorMessage = retObj.errorMessage + "Applicant name cannot be empty on record at position " + recordPosition.ToString() + ".\n\r";
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Records with an empty application date do not stop the loop.
                                // Each such record overwrites the text, so only the last one's
                                // message survives, together with anything appended after it.
                                retObj.errorMessage = "Error Validating Patent P4 Request File. Application not found on record at position " + recordPosition.ToString() + ".\n\r";
                            }
                        }
                    }
                }
                else
                {
                    // GetP4ObjectArray returned null, so a generic message is given without any
                    // batch checks.
                    retObj.errorMessage = "Error Validating Patent P4 Request File.";
                }
            }
            catch (Exception ex)
            {
                // Same reporting as in the split: the local log first, then the service. A service
                // log failure is ignored so the original message is returned.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Any text gathered before the exception is replaced by the exception message.
                retObj.errorMessage = ex.Message;
                //Log the error.
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient wsAppServ = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    wsAppServ.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                { }
            }
            // The caller treats an empty errorMessage as a pass. Any other text is the list of
            // batch problems or the message for the first record that failed.
            return retObj;
        }
    }
}

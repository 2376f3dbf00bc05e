/*
 * Validates and parses batch submission XML for one part of the ValidateXML class.
 * DetailedRF3Validation loads a batch through GetP8PObjectArray, checks its batch number and
 * record count, and asks the EJournal web service whether the batch number is already recorded,
 * collecting each problem as a line in one error message. GetRF3ObjectArray reads a
 * pat_applications document into a D8PObjectArray: one BatchObject from batchDetails and one
 * D8PObject per patApplication, with nested applicants, inventors, priorities and base64-decoded
 * images. Both methods catch exceptions and report them through their return value instead of
 * throwing; the parser also logs the failure locally and to the CUBA service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Net;
using System.Windows.Forms;
using TorteVik.CUBAApplicationWS;
using TorteVik.EJournalApplicationWS;
namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        FileSystem fs = new FileSystem();
        bool invalid = false;
        /// <summary>
        /// Shared helper that the parser uses to decode base64 element text into images and to tidy
        /// the joined classification string; the error path also reads the assembly version from it
        /// for the remote log entry.
        /// </summary>
        CommonModules cm = new CommonModules();
        #region Use Office Data Selected Validation

        #region RF3
        /// <summary>
        /// Checks the batch header of infile and returns every problem as lines in errorMessage,
        /// without throwing, since any exception is caught. The batch is loaded through
        /// GetP8PObjectArray, and three checks then run in order: empty batch number, duplicate
        /// batch number according to the EJournal service, and missing or zero record count.
        /// noError and errorType of the result are never set here, so success can only be told from
        /// an empty errorMessage.
        /// </summary>
        private xmlValidationObject DetailedRF3Validation(string infile, string userPKID)
        {
            xmlValidationObject validResults = new xmlValidationObject();
            try
            {
                // The security protocol on the next line is a process-wide ServicePointManager
                // setting, so it affects every later connection and not only this client; it has
                // to be set before the first service call below opens a connection.
                EJournalApplicationWS.ApplicationServicesEJOSoapClient ws = new EJournalApplicationWS.ApplicationServicesEJOSoapClient();
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                P8PObjectArray p8PArray = new P8PObjectArray();
                // The freshly created P8PObjectArray is replaced by whatever GetP8PObjectArray
                // returns; if that is null or has no batchObj, the next line throws a
                // NullReferenceException and the catch turns its message into the only error
                // returned.
                p8PArray = this.GetP8PObjectArray(infile);
                #region batch
                //batch validations
                if (p8PArray.batchObj.batchNumber == "")
                {
                    validResults.errorMessage = validResults.errorMessage + "Batch number cannot empty." + "\n\r";
                }
                // The service check runs even when the batch number was already found empty. It
                // receives the bare file name (Path.GetFileName turns C:\in\batch7.xml into
                // batch7.xml), the caller's userPKID, a fixed "1" and the shared service key.
                EJournalApplicationWS.operationResponseEJO batchResults = ws.CheckBatchExistence(p8PArray.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "1", GlobalVariables.servKey);
                // When the service reports a failure (noError false) the duplicate check is
                // skipped without a message, so a service-side error does not by itself fail
                // validation.
                if (batchResults.noError == true)
                {
                    // Any value other than the exact text "0" counts as an earlier submission, for
                    // example "1" or "3"; the comparison is on the string, so " 0" with a space
                    // also counts.
                    if (batchResults.stringValue != "0")
                    {
                        validResults.errorMessage = validResults.errorMessage + "Batch number already submitted." + "\n\r";
                    }
                }
                // The equality tests before the null test do not throw on null, so the order is
                // harmless. Only the exact strings "" and "0" are rejected here: "00" or "abc"
                // pass this check.
                if (p8PArray.batchObj.recordCount == "" || p8PArray.batchObj.recordCount == "0" || p8PArray.batchObj.recordCount == null)
                {
                    validResults.errorMessage = validResults.errorMessage + "Record count in the batch cannot be zero." + "\n\r";
                }
                #endregion batch
            }
            catch (Exception ex)
            {
                // Assigning instead of appending discards any messages gathered before the
                // failure, so after an exception the result holds only ex.Message.
                validResults.errorMessage = ex.Message;
            }

            return validResults;
        }
        #endregion RF3

        #region RF13
        #region GetRF13ObjectArray
        /// <summary>
        /// Parses infile into a D8PObjectArray and returns it, or returns null when the document
        /// has no pat_applications root or when any step throws. Element names are matched
        /// case-insensitively by lowercasing, unknown elements are ignored, and each patApplication
        /// becomes one D8PObject appended in document order. On success no web service is called;
        /// on failure the error is written to a local log and sent to the CUBA service on a
        /// best-effort basis.
        /// </summary>
        private D8PObjectArray GetRF3ObjectArray(string infile)
        {
            // Stays null unless a pat_applications element is found, so a document with any other
            // root gives the caller null.
            D8PObjectArray p8Object = null;
            D8PObjectArray p8ObjectArray = new D8PObjectArray();
            D8PObject p8 = new D8PObject();
            DrawingObject drawing = new DrawingObject();
            ApplicantObject applicant = new ApplicantObject();
            ApplicantObject inventor = new ApplicantObject();
            PriorityObject pririty = new PriorityObject();
            IPClassObject ip = new IPClassObject();
            string uniqueReference = Path.GetFileNameWithoutExtension(infile);
            BatchObject batch = new BatchObject();
            D8PObject[] p8ObjectFinalArray;
            ApplicantObject[] applicantFinalArray;
            PriorityObject[] priorityFinalArray;
            // applicantArray is shared by the applicants and inventors sections and is cleared
            // after each copy, so entries from one section never leak into the next.
            ArrayList d8Array = new ArrayList();
            ArrayList applicantArray = new ArrayList();
            ArrayList inventorArray = new ArrayList();
            ArrayList priorityArray = new ArrayList();

            ArrayList internationalClassificationNumberArray = new ArrayList();
            ArrayList articlesArray = new ArrayList();
            ArrayList locarnoClassArray = new ArrayList();
            ArrayList feesPayableArray = new ArrayList();

            XmlDocument batchFile = new XmlDocument();
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(infile);
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while the document loads.
                reader.XmlResolver = null;
                //// Set the node type to read as a White space node
                reader.WhitespaceHandling = WhitespaceHandling.None;
                //// Load the document object with the XML File being read
                batchFile.Load(reader);
                ////create batch object
                batch = new BatchObject();
                // Top-level children can include the XML declaration and comments as well as the
                // root, but an XmlDocument holds only one root element, so only one
                // pat_applications element can match.
                XmlNodeList paApplicationNodes = batchFile.ChildNodes;
                foreach (XmlNode paApplicationNode in paApplicationNodes)
                {
                    // Lowercasing makes the match case-insensitive, so PAT_APPLICATIONS or
                    // Pat_Applications are accepted too.
                    if (paApplicationNode.Name.ToLower() == "pat_applications")
                    {
                        XmlNodeList paNodes = paApplicationNode.ChildNodes;
                        foreach (XmlNode paNode in paNodes)
                        {
                            if (paNode.Name.ToLower() == "batchdetails")
                            {
                                // The same BatchObject receives the fields of every batchDetails
                                // element, so with two such elements the later values overwrite
                                // the earlier ones field by field.
                                foreach (XmlNode batchDetail in paNode)
                                {
                                    switch (batchDetail.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batch.batchNumber = batchDetail.InnerText;
                                            break;
                                        case "uniquecode":
                                            batch.uniqueCode = batchDetail.InnerText;
                                            break;
                                        case "useraccount":
                                            batch.userAccount = batchDetail.InnerText;
                                            break;
                                        case "recordcount":
                                            batch.recordCount = batchDetail.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The element's text is ignored and the cost is always
                                            // recorded as "0".
                                            batch.estimatedBatchCost = "0";
                                            break;
                                        case "paymentmethod":
                                            batch.paymentMethod = batchDetail.InnerText;
                                            break;
                                        case "creationdate":
                                            batch.creationDate = batchDetail.InnerText;
                                            break;
                                    }

                                }
                                // batchObj is set only when a batchDetails element exists; without
                                // one it keeps its null default.
                                p8ObjectArray.batchObj = batch;
                            } //end of batcthDetails
                            else if (paNode.Name.ToLower() == "patapplication")
                            {
                                p8 = new D8PObject();


                                foreach (XmlNode paDetails in paNode)
                                {
                                    //check each TagName
                                    switch (paDetails.Name.ToLower())
                                    {
                                        // Both spellings write the same field; when a record has
                                        // both elements, the one appearing later in the file wins.
                                        case "applicationno":
                                            p8.applicationNumber = paDetails.InnerText;
                                            break;
                                        case "applicationnumber":
                                            p8.applicationNumber = paDetails.InnerText;
                                            break;
                                        case "filingdate":
                                            p8.filingDate = paDetails.InnerText;
                                            break;
                                        case "acceptancedate":
                                            p8.acceptanceDate = paDetails.InnerText;
                                            break;
                                        case "title":
                                            p8.patentTitle = paDetails.InnerText;
                                            break;
                                        case "abstract":
                                            p8.patentAbstract = paDetails.InnerText;
                                            break;
                                        case "displayabstractimage":

                                            // Only the exact strings "true" and "1" turn the flag
                                            // on; "True", "yes", " 1" or an empty element all give
                                            // false.
                                            if (paDetails.InnerText == "true" || paDetails.InnerText == "1")
                                            {
                                                p8.displayAbstractImage = true;
                                            }
                                            else
                                            {
                                                p8.displayAbstractImage = false;
                                            }
                                            break;
                                        case "abstractimagefiletype":
                                            p8.abstractImageFileType = paDetails.InnerText;
                                            break;
                                        case "abstractimage":
                                            // The base64 text becomes an image through
                                            // CommonModules; if decoding throws, the catch below
                                            // drops the whole batch and the method returns null.
                                            p8.abstractImage = this.cm.Base64ToImage(paDetails.InnerText);
                                            break;

                                        case "displaydevice":
                                            if (paDetails.InnerText == "true" || paDetails.InnerText == "1")
                                            {
                                                p8.displayDevice = true;
                                            }
                                            else
                                            {
                                                p8.displayDevice = false;
                                            }
                                            break;
                                        case "devicefiletype":
                                            p8.deviceFileType = paDetails.InnerText;
                                            break;
                                        case "device":
                                            p8.device = this.cm.Base64ToImage(paDetails.InnerText);
                                            break;
                                        case "deviceviewdescription":
                                            p8.deviceViewDescription = paDetails.InnerText;
                                            break;
                                        case "classes":
                                            // Each class element is prefixed with a semicolon, so
                                            // classes 09 and 42 give ";09;42" before CleanUpValues
                                            // is applied; children not named class are skipped.
                                            string classString = "";
                                            ip = new IPClassObject();
                                            foreach (XmlNode classNode in paDetails.ChildNodes)
                                            {
                                                switch (classNode.Name.ToLower())
                                                {
                                                    case "class":
                                                        classString = classString + ";" + classNode.InnerText;
                                                        break;

                                                }
                                            }
                                            classString = this.cm.CleanUpValues(classString);
                                            p8.internationalClassificationNumber = classString;

                                            break;//end of class
                                        case "applicants":
                                            // An entry is added for every child of applicants, not
                                            // only for applicant elements, so a comment or an
                                            // unexpected element inside applicants adds an
                                            // ApplicantObject with default fields. Within an
                                            // applicant only name is read, and a second name
                                            // element overwrites the first.
                                            applicant = new ApplicantObject();
                                            foreach (XmlNode applicantNode in paDetails.ChildNodes)
                                            {
                                                switch (applicantNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode applDetails in applicantNode.ChildNodes)
                                                        {
                                                            switch (applDetails.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicant.name = applDetails.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;

                                                }
                                                applicantArray.Add(applicant);
                                                applicant = new ApplicantObject();
                                            }
                                            // Copying to a typed array and clearing the shared
                                            // list leaves applicantArray empty for the inventors
                                            // section of this record or the next one.
                                            applicantFinalArray = new ApplicantObject[applicantArray.Count];
                                            applicantArray.CopyTo(applicantFinalArray);
                                            applicantArray.Clear();
                                            p8.applicant = applicantFinalArray;
                                            break;
                                        case "inventors":
                                            // Inventors reuse the applicant list and the
                                            // ApplicantObject type, and the same every-child rule
                                            // applies: each child of inventors yields one entry,
                                            // and only name is read.
                                            inventor = new ApplicantObject();
                                            foreach (XmlNode inventorNode in paDetails.ChildNodes)
                                            {
                                                switch (inventorNode.Name.ToLower())
                                                {
                                                    case "inventor":
                                                        foreach (XmlNode invDetails in inventorNode.ChildNodes)
                                                        {
                                                            switch (invDetails.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    inventor.name = invDetails.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;

                                                }
                                                applicantArray.Add(inventor);
                                                inventor = new ApplicantObject();
                                            }
                                            applicantFinalArray = new ApplicantObject[applicantArray.Count];
                                            applicantArray.CopyTo(applicantFinalArray);
                                            applicantArray.Clear();
                                            p8.inventors = applicantFinalArray;
                                            break;
                                        case "priorities":
                                            // Priorities follow the same pattern: every child of
                                            // priorities adds a PriorityObject, and only
                                            // priorityNo, priorityCountry and priorityDate are
                                            // read from a priority element.
                                            pririty = new PriorityObject();
                                            foreach (XmlNode priorityNode in paDetails.ChildNodes)
                                            {
                                                switch (priorityNode.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode prirityDetails in priorityNode.ChildNodes)
                                                        {
                                                            switch (prirityDetails.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    pririty.priorityNo = prirityDetails.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    pririty.priorityCountry = prirityDetails.InnerText;
                                                                    break;

                                                                case "prioritydate":
                                                                    pririty.priorityDate = prirityDetails.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;

                                                }

                                                priorityArray.Add(pririty);
                                                pririty = new PriorityObject();
                                            }
                                            priorityFinalArray = new PriorityObject[priorityArray.Count];
                                            priorityArray.CopyTo(priorityFinalArray);
                                            priorityArray.Clear();
                                            p8.priority = priorityFinalArray;
                                            break;
                                    }

                                }
                                // The record is added once all its children are read; sections
                                // missing from the element leave their D8PObject defaults, such as
                                // null arrays.
                                d8Array.Add(p8);
                                p8 = new D8PObject();


                            }

                        }
                        // Runs once for the pat_applications element even when it has no
                        // patApplication children, giving an empty d8ArrayObj rather than null.
                        p8ObjectFinalArray = new D8PObject[d8Array.Count];
                        d8Array.CopyTo(p8ObjectFinalArray);
                        d8Array.Clear();
                        p8ObjectArray.d8ArrayObj = p8ObjectFinalArray;
                        p8Object = p8ObjectArray;
                    }


                }
            }
            catch (Exception ex)
            {
                // Writes the failure to the local error log file named by two configuration
                // entries, tagged with the current method's name.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Any data already parsed is dropped, so the caller gets null for a partly read
                // file as well as for an unreadable one.
                p8Object = null;
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote report sends the exception type, message and stack trace with the
                    // client version and the global account credentials; the empty catch around it
                    // ignores any network or service failure, and the method still returns null.
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception) { }
            }
            finally
            {

                // Closing in finally releases the input file whether parsing succeeded or failed.
                if (reader != null)
                {
                    reader.Close();
                }

            }
            return p8Object;
            //end XmlTextReader
        }
        #endregion GetRF13ObjectArray
        #endregion RF13

        #endregion Use Office Data Selected Validation
    }
}

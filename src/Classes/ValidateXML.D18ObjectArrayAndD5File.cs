/*
 * Validates and reads batch XML files for renewal and restoration records, and writes one
 * late-lodgement record out as its own batch XML file. DetailedD18Validation loads a batch through
 * GetD10ObjectArray and checks it in stages, first the batch header, then duplicate application
 * numbers, then each record. It builds up a single error string and contacts the application web
 * service along the way. GetD18ObjectArray parses a D10RENEW_RESTORE_BATCH document into the same
 * D10RestoreRenewObjectArray shape that the validation walks: one batch header plus an array of
 * records with their fees, applicants, address for service and attachments. CreateD5XMLFile goes
 * the other way and serialises a single D5LateLodgementObject plus its batch header to disk. All
 * three methods log failures to a local error log file and then try a remote AddErrorLog call,
 * sharing GlobalVariables for the account, password and service key and cm for the assembly
 * version.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.IO;
using System.Diagnostics;
using iTextSharp.text.pdf;
using System.Reflection;
using System.Windows.Forms;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region BatchFileProcessingMethods
#pragma warning disable CS0612 // Type or member is obsolete
        /// <summary>
        /// Returns an xmlValidationObject whose errorMessage holds every problem found, with each
        /// message ending in ".\n\r"; an unchanged errorMessage means the file passed. Batch-level
        /// checks all run and can each add a message. The duplicate check runs only if none of them
        /// added anything, and the per-record checks run only if the message is still empty after
        /// that. Inside the record loop, the first failing check stops the whole loop, so at most
        /// one record error is reported. Any exception replaces the whole message with the
        /// exception text.
        /// </summary>
        xmlValidationObject DetailedD18Validation(string infile, string userPKID)
        {
            // Shared accumulator for the method: every check appends to its errorMessage, and the
            // same object is returned on both the normal path and the exception path.
            xmlValidationObject xValidate = new xmlValidationObject();

            try
            {
                // This one client serves both the server time request and the batch existence
                // check below.
                CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                // Sets the process-wide ServicePointManager protocol to TLS 1.2 before the first
                // service call. It therefore also affects any other HTTP connection the process
                // opens afterwards.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                // Holds the server's timestamp when it can be fetched and parsed, otherwise the
                // local clock.
                DateTime serverDate;
                try
                {
                    // DateTime.Parse throws if the returned string isn't a recognisable date in
                    // the current culture, and the catch below handles that the same way as a
                    // failed call.
                    serverDate = DateTime.Parse(client.GetServerTimeStamp());
                }
                catch (Exception)
                {
                    // Any failure, whether the service is unreachable or the text can't be parsed,
                    // quietly falls back to the local machine time instead of aborting validation.
                    serverDate = DateTime.Now;
                }

                

                // The freshly constructed object is thrown away on the next line; only the value
                // returned by GetD10ObjectArray is used.
                D10RestoreRenewObjectArray d10Obj = new D10RestoreRenewObjectArray();
                // The loader's result decides the path: a null return skips every check and sets
                // the generic "Error Validating Trademark File." message in the else branch.
                d10Obj = GetD10ObjectArray(infile);

                // All batch and record validation lives inside this branch, so a file that
                // couldn't be loaded gets exactly one message.
                if (d10Obj !=null)
                {
                    #region BatchValidations

                    // Check if the batch is not already submitted
                    if (d10Obj.batchObj.batchNumber == "")
                    {
                        // Only appends a message. The server existence check below still runs,
                        // even with the empty batch number.
                        xValidate.errorMessage = xValidate.errorMessage + "Batch number cannot empty.\n\r";
                    }

                    // Asks the service whether this batch was already submitted. It passes the
                    // batch number, the file name with its directory stripped by Path.GetFileName,
                    // the caller's userPKID, the literal "1" and the service key.
                    CUBAApplicationWS.operationResponse rob = client.CheckBatchExistence(d10Obj.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "1", GlobalVariables.servKey);

                    // The duplicate-submission message is added only when the call reports no
                    // error and its stringValue is not "0", so "2", for example, blocks the batch.
                    // If the service itself reports an error, this check adds nothing and
                    // validation carries on.
                    if (rob.noError)
                        if (rob.stringValue != "0")
                        {
                            // Appended, not returned, so later header checks still add their own
                            // messages to the same string.
                            xValidate.errorMessage = xValidate.errorMessage + "Batch number already submitted.\n\r";
                        }

                    // Check record count

                    if (d10Obj.batchObj.recordCount == "" || d10Obj.batchObj.recordCount == "0" || d10Obj.batchObj.recordCount == null)
                    {
                        // Treats an empty string, the literal "0" and null alike. A non-numeric
                        // value such as "abc" is not caught here.
                        xValidate.errorMessage = xValidate.errorMessage + "Record count in the batch cannot be zero.\n\r";
                    }

                    // Check Paymet method
                    if (d10Obj.batchObj.paymentMethod == "" || d10Obj.batchObj.paymentMethod == null)
                    {
                        // Checks for a missing payment method. Because the next check runs
                        // regardless, a null or empty method yields two messages: this one and the
                        // "only be AA" one.
                        xValidate.errorMessage = xValidate.errorMessage + "Paymet method cannot null.\n\r";
                    }

                    // Exact, case-sensitive comparison: "aa" or " AA" fails, and so do null and
                    // "", since neither equals "AA".
                    if (d10Obj.batchObj.paymentMethod != "AA")
                    {
                        // Together with the previous check, an empty payment method produces both
                        // messages, e.g. "Paymet method cannot null.\n\rPaymet method can only be
                        // AA.\n\r".
                        xValidate.errorMessage = xValidate.errorMessage + "Paymet method can only be AA.\n\r";
                    }

                    // Check Duplicated application numbers
                    if (xValidate.errorMessage == "")
                    {
                        // Collects the application numbers in record order so CheckRepeatingItems
                        // can compare them in one pass. The array length matches d10ArrayObj, so
                        // an empty record array yields an empty list.
                        string[] appNos = new string[d10Obj.d10ArrayObj.Length];
                        // Copies each record's applicationNumber as-is, so nothing is trimmed or
                        // case-folded before the duplicate comparison.
                        for (int i = 0; i < d10Obj.d10ArrayObj.Length; i++)
                        {
                            // A null applicationNumber is copied through unchanged.
                            appNos[i] = d10Obj.d10ArrayObj[i].applicationNumber;
                        }

                        // A non-empty return is treated as a description of the repeated items and
                        // appended below.
                        String dupCheck = CheckRepeatingItems(appNos);

                        // An empty result means no duplicates were reported.
                        if (dupCheck != "")
                        {
                            // The returned text gets its terminator here, so it forms one entry in
                            // the accumulated message.
                            xValidate.errorMessage = xValidate.errorMessage + dupCheck + ".\n\r";
                        }
                    }
                    #endregion

                    #region RecordValidations

                    // This is the second gate: individual records are examined only when the
                    // header and duplicate checks added nothing.
                    if (xValidate.errorMessage == "")
                    {
                        // Walks records in file order. Every "break" inside the record checks
                        // leaves this loop, so the first faulty record ends validation for the
                        // rest of the batch.
                        for (int i = 0; i < d10Obj.d10ArrayObj.Length; i++)
                        {
                            // A one-based position for messages: the record at index 0 is reported
                            // as "position 1".
                            int loopIndex = i + 1;

                            #region applicationNumbers
                            // Check application number
                            if (d10Obj.d10ArrayObj[i].applicationNumber.Trim() == "")
                            {
                                // Calling Trim on a null applicationNumber throws
                                // NullReferenceException. The outer catch then replaces the
                                // message with that exception's text instead of this one.
                                xValidate.errorMessage = xValidate.errorMessage + "Application number cannot be empty on record at position " + loopIndex.ToString() + ".\n\r";

                                // Leaves the record loop, so later records are not examined once
                                // one error is found.
                                break;
                            }

                            // At this point the number is known to be non-blank, so only the
                            // length limit remains to check.
                            if (d10Obj.d10ArrayObj[i].applicationNumber.Trim() != "")
                            {
                                // The limit applies to the untrimmed length. For example, 48
                                // characters followed by three trailing spaces is 51 and fails,
                                // even though the trimmed value would pass.
                                if (d10Obj.d10ArrayObj[i].applicationNumber.Length > 50)
                                {
                                    // Reports the 50-character limit together with the one-based
                                    // record position.
                                    xValidate.errorMessage = xValidate.errorMessage + "Application number is more than 50 characters long on record at position " + loopIndex.ToString() + ".\n\r";

                                    break;
                                }
                            }
                            #endregion

                            #region addressForService
                            // Address for Service
                            if (d10Obj.d10ArrayObj[i].addressForService == null)
                            {
                                // A record with no address-for-service element at all stops
                                // validation here.
                                xValidate.errorMessage = xValidate.errorMessage + "Address for service cannot be empty on record at position " + loopIndex.ToString() + ".\n\r";

                                // Stops the record loop before any field of the missing address is
                                // read.
                                break;
                            }


                            // The field checks below stop at the first one that fails, in this
                            // order: name, address, country code, email presence, email format.
                            if (d10Obj.d10ArrayObj[i].addressForService != null)
                            {
                                // Only the empty string is rejected; a null name passes this
                                // comparison.
                                if (d10Obj.d10ArrayObj[i].addressForService.name == "")
                                {
                                    // Reports an empty address-for-service name for this record.
                                    xValidate.errorMessage = xValidate.errorMessage + "Address for service name cannot be empty on record at position " + loopIndex.ToString() + ".\n\r";

                                    break;
                                }

                                // As with the name, an empty string fails but null passes.
                                if (d10Obj.d10ArrayObj[i].addressForService.address == "")
                                {
                                    // Reports an empty address-for-service address for this
                                    // record.
                                    xValidate.errorMessage = xValidate.errorMessage + "Address for service's address cannot be empty on record at position " + loopIndex.ToString() + ".\n\r";

                                    break;
                                }

                                // The address for service must carry exactly "ZA". The comparison
                                // is case-sensitive, so "za" is rejected, and so is null.
                                if (d10Obj.d10ArrayObj[i].addressForService.countryCode != "ZA")
                                {
                                    // Reports the country code as invalid whenever it isn't
                                    // exactly "ZA".
                                    xValidate.errorMessage = xValidate.errorMessage + "Address for service's country code is invalid on record at position " + loopIndex.ToString() + ".\n\r";

                                    break;
                                }

                                // For the address for service an email is mandatory, unlike
                                // applicants, whose email is checked only when present.
                                if (d10Obj.d10ArrayObj[i].addressForService.email == "")
                                {
                                    // Reports a blank address-for-service email.
                                    xValidate.errorMessage = xValidate.errorMessage + "Address for service's email address cannot be blank at position " + loopIndex.ToString() + ".\n\r";

                                    break;
                                }

                                // A null email skips both this block and the emptiness check
                                // above, so it is never passed to IsValidEmail.
                                if (d10Obj.d10ArrayObj[i].addressForService.email != "")
                                {
                                    // The format rule itself is whatever IsValidEmail decides; a
                                    // false result ends the record loop.
                                    if (!IsValidEmail(d10Obj.d10ArrayObj[i].addressForService.email))
                                    {
                                        // Reports an email that IsValidEmail rejected.
                                        xValidate.errorMessage = xValidate.errorMessage + "Address for service's email is not valid at position " + loopIndex.ToString() + ".\n\r";

                                        break;
                                    }
                                }
                            }
                            #endregion

                            #region applicants
                            // Applicant details
                            if (d10Obj.d10ArrayObj[i].applicant == null)
                            {
                                // A missing applicant array fails here. An empty array passes, and
                                // the loop below then runs zero times, so a record with no
                                // applicants is accepted.
                                xValidate.errorMessage = xValidate.errorMessage + "Applicant details cannot be empty on record at position " + loopIndex.ToString() + ".\n\r";

                                // Stops the record loop before the applicant array is read.
                                break;
                            }

                            // Each applicant is checked in order: name, address, country code,
                            // then email only if one is given.
                            if (d10Obj.d10ArrayObj[i].applicant != null)
                            {
                                // A "break" in this loop exits only the applicant loop. After it,
                                // the error is already appended, but execution continues with this
                                // record's document checks and then with later records, which can
                                // add further messages.
                                for (int j = 0; j < d10Obj.d10ArrayObj[i].applicant.Length; j++)
                                {
                                    // Only the empty string is rejected; a null name passes.
                                    if (d10Obj.d10ArrayObj[i].applicant[j].name == "")
                                    {
                                        // Reports an empty applicant name for this record.
                                        xValidate.errorMessage = xValidate.errorMessage + "Applicant name cannot be empty on record at position " + loopIndex.ToString() + ".\n\r";

                                        break;
                                    }

                                    // Same rule as the name: empty fails, null passes.
                                    if (d10Obj.d10ArrayObj[i].applicant[j].address == "")
                                    {
                                        // Reports an empty applicant address for this record.
                                        xValidate.errorMessage = xValidate.errorMessage + "Applicant's address cannot be empty on record at position " + loopIndex.ToString() + ".\n\r";

                                        break;
                                    }

                                    // The short-circuit || skips the country lookup for an empty
                                    // code. A non-empty code is accepted only if cm.GetCountryName
                                    // returns a non-empty name for it, so applicants, unlike the
                                    // address for service, may be outside "ZA".
                                    if (d10Obj.d10ArrayObj[i].applicant[j].countryCode == "" || cm.GetCountryName(d10Obj.d10ArrayObj[i].applicant[j].countryCode) == "")
                                    {
                                        // Reports an applicant country code that is empty or has
                                        // no name from the lookup.
                                        xValidate.errorMessage = xValidate.errorMessage + "Applicant's country code is invalid on record at position " + loopIndex.ToString() + ".\n\r";

                                        break;
                                    }

                                    // Applicant email is optional: an empty string skips the
                                    // format check entirely.
                                    if (d10Obj.d10ArrayObj[i].applicant[j].email != "")
                                    {
                                        // Only a supplied email goes through IsValidEmail.
                                        if (!IsValidEmail(d10Obj.d10ArrayObj[i].applicant[j].email))
                                        {
                                            // Reports an applicant email that IsValidEmail
                                            // rejected.
                                            xValidate.errorMessage = xValidate.errorMessage + "Applicant's email is not valid at position " + loopIndex.ToString() + ".\n\r";

                                            break;
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region documents
                            // Check file extensions, description and type code

                            if (!ValidRecordExtension(d10Obj.d10ArrayObj[i].recAttachments))
                            {
                                // The three document checks run in order (extension, description,
                                // type code), and the first failure ends the record loop. The
                                // check logic itself lives in ValidRecordExtension and the two
                                // helpers that follow.
                                xValidate.errorMessage = xValidate.errorMessage + "Invalid document extension on record at position " + loopIndex.ToString() + ". " +
                                    "Only pdf files can be attached. \n\r";

                                // Leaves the record loop after an extension failure.
                                break;
                            }

                            // Runs only when every attachment extension was accepted.
                            if (!ValidRecordDescription(d10Obj.d10ArrayObj[i].recAttachments))
                            {
                                // Reports a description length failure; the 255 figure appears
                                // only in this message text.
                                xValidate.errorMessage = xValidate.errorMessage + "Invalid document description length on record at position " + loopIndex.ToString() + ". " +
                                    "Maximum description length is 255. \n\r";

                                // Leaves the record loop after a description failure.
                                break;
                            }

                            // The literal "TM" is passed as the second argument, so the allowed
                            // type codes come from ValidRecordType for that value.
                            if (!ValidRecordType(d10Obj.d10ArrayObj[i].recAttachments, "TM"))
                            {
                                // Reports an invalid document type code for this record.
                                xValidate.errorMessage = xValidate.errorMessage + "Invalid document type code on record at position " + loopIndex.ToString() + ". " +
                                    "Please check system help for allowed document type codes. \n\r";

                                // Leaves the record loop after a type-code failure.
                                break;
                            }

                            #endregion
                        }
                    }

                    #endregion
                }
                else
                    xValidate.errorMessage = "Error Validating Trademark File.";

            }
            catch (Exception ex)
            {
                // Writes to the local error log first. The file path is built by concatenating two
                // configuration values, the error log folder and the error log file name.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Overwrites rather than appends, so any messages gathered before the exception
                // are lost and the caller sees only the exception text.
                xValidate.errorMessage = ex.Message;

                // LOG ERROR
                try
                {
                    // A new client is created because the one from the try block is out of scope
                    // here.
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Sets TLS 1.2 again so the logging call works even when the exception was
                    // thrown before the earlier assignment ran.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // Sends the exception type, message and stack trace, along with the client
                    // version from cm.AssemblyVersion. The empty catch below means a failed remote
                    // log never hides the validation result.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - "
                            + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {

                }
            }
            // Every path reaches this return: success, validation errors, a failed load, or an
            // exception.
            return xValidate;
        }

        /// <summary>
        /// Parses the batch XML file into a D10RestoreRenewObjectArray. It returns null when
        /// loading or parsing throws, or when no top-level element is named D10RENEW_RESTORE_BATCH
        /// in any letter case. Element names are matched case-insensitively through ToLower, and
        /// elements it doesn't recognise are ignored.
        /// </summary>
        private D10RestoreRenewObjectArray GetD18ObjectArray(string infile)
        {
            // Stays null unless the expected root element is found, and that is what makes the
            // method return null for a document with a different root.
            D10RestoreRenewObjectArray d18 = null;

            // The result being built. It is handed out through d18 only once all of its records
            // have been read.
            D10RestoreRenewObjectArray d18_ = new D10RestoreRenewObjectArray();
            // Working object for the current record. It is replaced with a fresh one after each
            // record is added, so records never share an instance.
            D10RestoreRenewObject d18Obj = new D10RestoreRenewObject();
            // These three working objects are likewise recreated for each fees item, applicant,
            // address block and attachment before they are filled.
            D10FeesPayableObject d18FeesObj = new D10FeesPayableObject();
            ApplicantObject d18Applicant = new ApplicantObject();
            ApplicantObject d18Address = new ApplicantObject();
            // Working attachment object, recreated after each entry is stored.
            RecordAttachmentsObject d18Record = new RecordAttachmentsObject();

            string fileName = Path.GetFileNameWithoutExtension(infile);
            // Reassigned after the document loads. It becomes batchObj only if a BatchDetails
            // element exists.
            BatchObject bObj = new BatchObject();

            // Typed arrays filled from the ArrayLists below once each group is complete.
            D10RestoreRenewObject[] d18Arr;
            D10FeesPayableObject[] d18AppObj;
            ApplicantObject[] d18AppArr;
            RecordAttachmentsObject[] d18RObj;

            // Untyped staging lists. Each one is copied into a typed array and then cleared, so
            // the next record starts with an empty list.
            ArrayList arrObj = new ArrayList();
            ArrayList arrObjFees = new ArrayList();
            ArrayList arrObjApplicants = new ArrayList();
            ArrayList arrObjAdresses = new ArrayList();
            ArrayList arrObjRecord = new ArrayList();

            // Setting XmlResolver to null stops the document from resolving external resources
            // such as DTDs or external entities while loading.
            XmlDocument doc = new XmlDocument();
            // Disables external resolution at the document level as well.
            doc.XmlResolver = null;

            // Declared outside the try so the finally block can close it.
            XmlTextReader reader = null;
            try
            {
                // Reads from the path in infile.
                reader = new XmlTextReader(infile);
                // Disables external resolution at the reader level too.
                reader.XmlResolver = null;
                // Whitespace-only nodes are dropped. This matters because the loops below create
                // one object for every child node they visit.
                reader.WhitespaceHandling = WhitespaceHandling.None;

                // A missing file or malformed XML throws here and lands in the catch, which makes
                // the method return null.
                doc.Load(reader);
                // Starts an empty batch header, filled from BatchDetails.
                bObj = new BatchObject();

                // get batch details
                foreach (XmlNode node in doc.ChildNodes)
                {
                    // doc.ChildNodes also contains the XML declaration and any comments, but only
                    // the element with this lower-cased name is processed.
                    if (node.Name.ToLower() == "d10renew_restore_batch")
                    {
                        // Direct children of the root: BatchDetails and any number of
                        // D10RenewRestore records.
                        XmlNodeList nodes_ = node.ChildNodes;

                        foreach (XmlNode node_ in nodes_)
                        {
                            // Copies each recognised batch field as raw text, with no conversion
                            // or validation here.
                            if (node_.Name.ToLower() == "batchdetails")
                            {
                                // Unrecognised child elements of BatchDetails are passed over by
                                // the switch.
                                foreach (XmlNode subNode in node_)
                                {
                                    // Matched on the lower-cased element name, so BatchNumber and
                                    // BATCHNUMBER are treated the same.
                                    switch (subNode.Name.ToLower())
                                    {
                                        // Batch number is stored as raw text.
                                        case "batchnumber":
                                            bObj.batchNumber = subNode.InnerText;
                                            break;
                                        // Unique code is stored as raw text.
                                        case "uniquecode":
                                            bObj.uniqueCode = subNode.InnerText;
                                            break;
                                        // User account is stored as raw text.
                                        case "useraccount":
                                            bObj.userAccount = subNode.InnerText;
                                            break;
                                        // Kept as text; the validator later rejects "", "0" or a
                                        // missing value.
                                        case "recordcount":
                                            bObj.recordCount = subNode.InnerText;
                                            break;
                                        // Blank or whitespace-only text is normalised to "0"; for
                                        // example "  " becomes "0", while "120.50" is kept exactly
                                        // as written.
                                        case "estimatedbatchcost":
                                            if (subNode.InnerText.Trim() != "")
                                                bObj.estimatedBatchCost = subNode.InnerText;
                                            else
                                                bObj.estimatedBatchCost = "0";
                                            break;
                                        // Stored exactly as written, so the validator's exact "AA"
                                        // comparison sees any spaces or lower case.
                                        case "paymentmethod":
                                            bObj.paymentMethod = subNode.InnerText;
                                            break;
                                        // Kept as text and never parsed as a date here.
                                        case "creationdate":
                                            bObj.creationDate = subNode.InnerText;
                                            break;

                                    }
                                }

                                // Set only when a BatchDetails element is present.
                                d18_.batchObj = bObj;
                            }

                            // Each D10RenewRestore element becomes one record, which is added to
                            // arrObj when its children have been read.
                            if (node_.Name.ToLower() == "d10renewrestore")
                            {
                                // Record fields are filled in document order. A repeated element
                                // overwrites the earlier value, and a repeated group replaces the
                                // earlier array.
                                foreach (XmlNode subNode in node_)
                                {
                                    switch (subNode.Name.ToLower())
                                    {
                                        // Application number is stored as raw text.
                                        case "applicationnumber":
                                            d18Obj.applicationNumber = subNode.InnerText;
                                            break;
                                        // Articles text is stored as raw text.
                                        case "articles":
                                            d18Obj.articles = subNode.InnerText;
                                            break;
                                        // The element named "type" is stored in the designType
                                        // property.
                                        case "type":
                                            d18Obj.designType = subNode.InnerText;
                                            break;
                                        // Unique reference is stored as raw text.
                                        case "uniquereference":
                                            d18Obj.uniqueReference = subNode.InnerText;
                                            break;
                                        // Fees group: each child becomes one D10FeesPayableObject
                                        // in this record's feesPayable array.
                                        case "fees_payable":

                                            // Fresh fees object for the first entry of this group.
                                            d18FeesObj = new D10FeesPayableObject();

                                            // Every child of the fees group adds an entry at the
                                            // bottom of this loop. A child not named fees_item
                                            // adds an entry that keeps its default values.
                                            foreach (XmlNode feesitem in subNode.ChildNodes)
                                            {
                                                switch (feesitem.Name.ToLower())
                                                {
                                                    // Only fees_item children have their fields read.
                                                    case "fees_item":

                                                        #region fees_payable
                                                        // Reads the fields of one fees item.
                                                        foreach (XmlNode fee in feesitem.ChildNodes)
                                                        {
                                                            // Matched on the lower-cased field name.
                                                            switch (fee.Name.ToLower())
                                                            {
                                                                // Renewal year is kept as text.
                                                                case "renewalyear":
                                                                    d18FeesObj.renewalYear = fee.InnerText;
                                                                    break;
                                                                // Flag fields accept "true" in any letter case or
                                                                // "1" as true; anything else, including "yes" or an
                                                                // empty value, becomes false.
                                                                case "renewalfees":
                                                                    if (fee.InnerText.ToLower() == "true" || fee.InnerText == "1")
                                                                        d18FeesObj.renewalFees = true;
                                                                    else
                                                                        d18FeesObj.renewalFees = false;

                                                                    break;
                                                                // Amounts are kept as raw text; no number parsing
                                                                // takes place.
                                                                case "estimatedrenewalfees":
                                                                    d18FeesObj.estimatedRenewalFees = fee.InnerText;
                                                                    break;
                                                                // Same true/"1" rule as the renewal flag, applied to
                                                                // the element spelled extentionfees.
                                                                case "extentionfees":
                                                                    if (fee.InnerText.ToLower() == "true" || fee.InnerText == "1")
                                                                        d18FeesObj.extentionFees = true;
                                                                    else
                                                                        d18FeesObj.extentionFees = false;
                                                                    break;
                                                                // Kept as raw text.
                                                                case "estimatedextentionfees":
                                                                    d18FeesObj.estimatedExtentionFees = fee.InnerText;
                                                                    break;
                                                                // Same boolean rule as the other two flags.
                                                                case "restorationfees":
                                                                    if (fee.InnerText.ToLower() == "true" || fee.InnerText == "1")
                                                                        d18FeesObj.restorationFees = true;
                                                                    else
                                                                        d18FeesObj.restorationFees = false;
                                                                    break;
                                                                // Kept as raw text.
                                                                case "estimatedrestorationfees":
                                                                    d18FeesObj.estimatedRestorationFees = fee.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        #endregion

                                                        break;
                                                }

                                                // Stores the filled object and then starts a new
                                                // one, so each entry is a separate instance.
                                                arrObjFees.Add(d18FeesObj);
                                                d18FeesObj = new D10FeesPayableObject();
                                            }

                                            // Sized from the list, so a group with two items gives
                                            // an array of length 2, and an empty group gives an
                                            // empty array rather than null.
                                            d18AppObj = new D10FeesPayableObject[arrObjFees.Count];
                                            arrObjFees.CopyTo(d18AppObj);
                                            // clear list for others
                                            arrObjFees.Clear();

                                            // Replaces any fees array set by an earlier group in
                                            // the same record.
                                            d18Obj.feesPayable = d18AppObj;

                                            break;
                                        // Applicants group: each child becomes one ApplicantObject
                                        // in the record's applicant array.
                                        case "applicants":

                                            // Fresh applicant object for the first entry of this
                                            // group.
                                            d18Applicant = new ApplicantObject();

                                            // As with fees, every child adds an entry at the
                                            // bottom of the loop. Only children named "applicant"
                                            // have their fields read.
                                            foreach (XmlNode applicantitem in subNode.ChildNodes)
                                            {
                                                switch (applicantitem.Name.ToLower())
                                                {
                                                    case "applicant":

                                                        #region applicants
                                                        // Reads the fields of one applicant.
                                                        foreach (XmlNode applicant in applicantitem.ChildNodes)
                                                        {
                                                            // Matched on the lower-cased field name.
                                                            switch (applicant.Name.ToLower())
                                                            {
                                                                // Stored as raw text for the validator's emptiness
                                                                // check.
                                                                case "name":
                                                                    d18Applicant.name = applicant.InnerText;
                                                                    break;
                                                                // Stored as raw text.
                                                                case "address":
                                                                    d18Applicant.address = applicant.InnerText;
                                                                    break;
                                                                // Later checked through cm.GetCountryName during
                                                                // validation.
                                                                case "countrycode":
                                                                    d18Applicant.countryCode = applicant.InnerText;
                                                                    break;
                                                                // Stored as raw text, as are town, phone and fax.
                                                                case "zipcode":
                                                                    d18Applicant.zipCode = applicant.InnerText;
                                                                    break;
                                                                // Stored as raw text.
                                                                case "town":
                                                                    d18Applicant.town = applicant.InnerText;
                                                                    break;
                                                                // Stored as raw text.
                                                                case "phone":
                                                                    d18Applicant.phone = applicant.InnerText;
                                                                    break;
                                                                // Stored as raw text.
                                                                case "fax":
                                                                    d18Applicant.fax = applicant.InnerText;
                                                                    break;
                                                                // Optional at validation time; checked only when
                                                                // non-empty.
                                                                case "email":
                                                                    d18Applicant.email = applicant.InnerText;
                                                                    break;
                                                                // Unlike the fee flags, this comparison is
                                                                // case-sensitive: "true" or "1" gives true, but
                                                                // "True" gives false.
                                                                case "displayowncountry":
                                                                    if (applicant.InnerText == "true" || applicant.InnerText == "1")
                                                                        d18Applicant.displayOwnCountry = true;
                                                                    else
                                                                        d18Applicant.displayOwnCountry = false;
                                                                    break;
                                                            }
                                                        }

                                                        #endregion

                                                        break;
                                                }

                                                // Stores this applicant and starts a new object for
                                                // the next child.
                                                arrObjApplicants.Add(d18Applicant);
                                                d18Applicant = new ApplicantObject();
                                            }

                                            // Sized from the staged list; an empty group gives an
                                            // empty array.
                                            d18AppArr = new ApplicantObject[arrObjApplicants.Count];
                                            arrObjApplicants.CopyTo(d18AppArr);
                                            // clear list for others
                                            arrObjApplicants.Clear();

                                            // Replaces any applicant array from an earlier group
                                            // in the same record.
                                            d18Obj.applicant = d18AppArr;

                                            break;
                                        // Address for service is a single object rather than a
                                        // list. Each field element found is copied into it.
                                        case "addressforservice":

                                            // Fresh object, so a second address-for-service
                                            // element replaces the first entirely.
                                            d18Address = new ApplicantObject();

                                            #region addressforservice
                                            // Reads each field element of the address for service.
                                            foreach (XmlNode address in subNode.ChildNodes)
                                            {
                                                // Matched on the lower-cased field name.
                                                switch (address.Name.ToLower())
                                                {
                                                    // Checked for emptiness during validation.
                                                    case "name":
                                                        d18Address.name = address.InnerText;
                                                        break;
                                                    // Checked for emptiness during validation.
                                                    case "address":
                                                        d18Address.address = address.InnerText;
                                                        break;
                                                    // Validation requires exactly "ZA" for this field.
                                                    case "countrycode":
                                                        d18Address.countryCode = address.InnerText;
                                                        break;
                                                    // Stored as raw text, as are town, phone and fax.
                                                    case "zipcode":
                                                        d18Address.zipCode = address.InnerText;
                                                        break;
                                                    // Stored as raw text.
                                                    case "town":
                                                        d18Address.town = address.InnerText;
                                                        break;
                                                    // Stored as raw text.
                                                    case "phone":
                                                        d18Address.phone = address.InnerText;
                                                        break;
                                                    // Stored as raw text.
                                                    case "fax":
                                                        d18Address.fax = address.InnerText;
                                                        break;
                                                    // Mandatory at validation time, then format-checked.
                                                    case "email":
                                                        d18Address.email = address.InnerText;
                                                        break;
                                                }
                                            }

                                            // Set only when the element appears, so a record
                                            // without it keeps the property's default.
                                            d18Obj.addressForService = d18Address;

                                            #endregion

                                            break;
                                        // The match uses the element name exactly as spelled here
                                        // ("recordattachements") after lower-casing.
                                        case "recordattachements":

                                            // Fresh attachment object for the first entry of this
                                            // group.
                                            d18Record = new RecordAttachmentsObject();

                                            // Every child adds an attachment entry; only children
                                            // named "recordattachment" have their fields read.
                                            foreach (XmlNode recattachentsitem in subNode.ChildNodes)
                                            {
                                                switch (recattachentsitem.Name.ToLower())
                                                {
                                                    case "recordattachment":

                                                        #region recordattachements
                                                        // Reads the fields of one attachment.
                                                        foreach (XmlNode attachment in recattachentsitem.ChildNodes)
                                                        {
                                                            // Matched on the lower-cased field name.
                                                            switch (attachment.Name.ToLower())
                                                            {
                                                                // Description text, which ValidRecordDescription
                                                                // checks later.
                                                                case "filedescription":
                                                                    d18Record.fileDescription = attachment.InnerText;
                                                                    break;
                                                                // Normalised to exactly one leading dot.
                                                                case "fileextension":
                                                                    // Removes every dot and then prefixes one: "pdf" and
                                                                    // ".pdf" both become ".pdf", while "tar.gz" becomes
                                                                    // ".targz".
                                                                    d18Record.fileExtension = "." + attachment.InnerText.Replace(".", "");
                                                                    break;
                                                                // Type code later checked by ValidRecordType.
                                                                case "filetype":
                                                                    d18Record.fileType = attachment.InnerText;
                                                                    break;
                                                                // Stored as raw text.
                                                                case "filefield":
                                                                    d18Record.fileField = attachment.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        #endregion

                                                        break;
                                                }

                                                // Stores this attachment and starts a new object.
                                                arrObjRecord.Add(d18Record);
                                                d18Record = new RecordAttachmentsObject();
                                            }

                                            // Sized from the staged list; an empty group gives an
                                            // empty array.
                                            d18RObj = new RecordAttachmentsObject[arrObjRecord.Count];
                                            arrObjRecord.CopyTo(d18RObj);
                                            // clear list for others
                                            arrObjRecord.Clear();

                                            // Replaces any attachment array from an earlier group
                                            // in the same record.
                                            d18Obj.recAttachments = d18RObj;

                                            break;
                                    }
                                }

                                // Adds the finished record and then starts a fresh one, so records
                                // never share state.
                                arrObj.Add(d18Obj);
                                d18Obj = new D10RestoreRenewObject();
                            }
                        }

                        // Built from all records found under this root. A root with no
                        // D10RenewRestore children gives an empty array.
                        d18Arr = new D10RestoreRenewObject[arrObj.Count];
                        // Copies the records into the typed array.
                        arrObj.CopyTo(d18Arr);
                        // clear list for others
                        arrObj.Clear();

                        // Attaches the record array to the batch.
                        d18_.d10ArrayObj = d18Arr;
                        // Only here does the method get a non-null result.
                        d18 = d18_;
                    }
                }
            }
            catch (Exception ex)
            {
                // Writes to the local error log. The path is two configuration values
                // concatenated.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Any parse or load failure is reported to the caller only as a null return.
                d18 = null;

                // LOG ERROR
                try
                {
                    // New client created just for the remote error log.
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Sets TLS 1.2 before the logging call.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // Sends the exception type, message and stack trace with the client version.
                    // The empty catch keeps a logging failure from replacing the null result with
                    // a new exception.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - "
                            + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {

                }
            }
            finally
            {
                // Closes the reader on every path, including after a load exception.
                reader.Close();
            }

            // Returns either the parsed batch or null.
            return d18;
        }


        /// <summary>
        /// Serialises one late-lodgement record and its batch header to p_batchFolderName +
        /// p_batchNumber + "_" + p_listIndex + ".xml". Text properties that are null are left out,
        /// but the applicant, address and attachment fields are always written. Unlike the other
        /// two methods, failures are logged and then rethrown to the caller.
        /// </summary>
        private void CreateD5XMLFile(string p_batchFolderName, string p_batchNumber, D5LateLodgementObject p_to, BatchObject p_bo, int p_listIndex)
        {
            try
            {
                // The document is built entirely in memory and written only by the Save call at
                // the end.
                XmlDocument doc = new XmlDocument();

                // The declaration asks for UTF-8 encoding and has no standalone attribute.
                XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(node);

                // The root element. Batch details and the single record are its only children.
                XmlNode root = doc.CreateElement("D5LATELODGEMENT_BATCH");
                doc.AppendChild(root);
                // Batch header container.
                XmlNode batch = doc.CreateElement("BatchDetails");
                root.AppendChild(batch);

                // Null header values are skipped. An empty string is still written as an empty
                // element.
                if (p_bo.batchNumber != null)
                {
                    // Batch number element.
                    XmlNode range = doc.CreateElement("BatchNumber");
                    range.AppendChild(doc.CreateTextNode(p_bo.batchNumber));
                    batch.AppendChild(range);
                }

                // Unique code element, written only when set.
                if (p_bo.uniqueCode != null)
                {
                    // Holds the unique code text.
                    XmlNode uc = doc.CreateElement("UniqueCode");
                    uc.AppendChild(doc.CreateTextNode(p_bo.uniqueCode));
                    batch.AppendChild(uc);
                }

                // User account element, written only when set.
                if (p_bo.userAccount != null)
                {
                    // Holds the user account text.
                    XmlNode ua = doc.CreateElement("UserAccount");
                    ua.AppendChild(doc.CreateTextNode(p_bo.userAccount));
                    batch.AppendChild(ua);
                }

                // Always "1", whatever the header's own recordCount says, because each file holds
                // exactly one record.
                XmlNode rc = doc.CreateElement("RecordCount");
                rc.AppendChild(doc.CreateTextNode("1"));
                batch.AppendChild(rc);

                // Payment method element, written only when set.
                if (p_bo.paymentMethod != null)
                {
                    // Holds the payment method text.
                    XmlNode pyt = doc.CreateElement("PaymentMethod");
                    pyt.AppendChild(doc.CreateTextNode(p_bo.paymentMethod));
                    batch.AppendChild(pyt);
                }

                // Creation date element, written only when set.
                if (p_bo.creationDate != null)
                {
                    // Holds the creation date text.
                    XmlNode cd = doc.CreateElement("CreationDate");
                    cd.AppendChild(doc.CreateTextNode(p_bo.creationDate));
                    batch.AppendChild(cd);
                }

                // Container for the single record.
                XmlNode trademarkChild = doc.CreateElement("D5LateLodgement");
                root.AppendChild(trademarkChild);

                // Application number element, written only when set.
                if (p_to.applicationNumber != null)
                {
                    // Holds the application number text.
                    XmlNode an = doc.CreateElement("ApplicationNumber");
                    an.AppendChild(doc.CreateTextNode(p_to.applicationNumber));
                    trademarkChild.AppendChild(an);
                }

                // The flag is always written, as "1" for true and "0" for false.
                if (p_to.useOfficeData)
                {
                    // True case: written as "1".
                    XmlNode uoc = doc.CreateElement("UseOfficeData");
                    uoc.AppendChild(doc.CreateTextNode("1"));
                    trademarkChild.AppendChild(uoc);
                }
                else
                {
                    // False case: written as "0".
                    XmlNode uoc = doc.CreateElement("UseOfficeData");
                    uoc.AppendChild(doc.CreateTextNode("0"));
                    trademarkChild.AppendChild(uoc);
                }

                // The record's title property is written under the element name Articles.
                if (p_to.title != null)
                {
                    // Holds the title text.
                    XmlNode title = doc.CreateElement("Articles");
                    title.AppendChild(doc.CreateTextNode(p_to.title));
                    trademarkChild.AppendChild(title);
                }

                // Unique reference element, written only when set.
                if (p_to.uniqueReference != null)
                {
                    // Holds the unique reference text.
                    XmlNode und = doc.CreateElement("UniqueReference");
                    und.AppendChild(doc.CreateTextNode(p_to.uniqueReference));
                    trademarkChild.AppendChild(und);
                }

                #region ApplicantDetails
                // The whole APPLICANTS block is omitted when the array is null. An empty array
                // writes an empty container.
                if (p_to.applicant != null)
                {
                    // Container for every applicant.
                    XmlNode chequesChild = doc.CreateElement("APPLICANTS");
                    trademarkChild.AppendChild(chequesChild);

                    // Writes applicants in array order, each with all eight text fields plus the
                    // country flag.
                    for (int l = 0; l < p_to.applicant.Length; l++)
                    {
                        // One element per applicant.
                        XmlNode chequeNode = doc.CreateElement("APPLICANT");
                        chequesChild.AppendChild(chequeNode);

                        // Every field element is written, even when its value is null or empty.
                        XmlNode aname = doc.CreateElement("Name");
                        aname.AppendChild(doc.CreateTextNode(p_to.applicant[l].name));
                        chequeNode.AppendChild(aname);

                        // Address element.
                        XmlNode aaddress = doc.CreateElement("Address");
                        aaddress.AppendChild(doc.CreateTextNode(p_to.applicant[l].address));
                        chequeNode.AppendChild(aaddress);

                        // Country code element.
                        XmlNode acountrycode = doc.CreateElement("CountryCode");
                        acountrycode.AppendChild(doc.CreateTextNode(p_to.applicant[l].countryCode));
                        chequeNode.AppendChild(acountrycode);

                        // Element name is ZIPCode.
                        XmlNode azip = doc.CreateElement("ZIPCode");
                        azip.AppendChild(doc.CreateTextNode(p_to.applicant[l].zipCode));
                        chequeNode.AppendChild(azip);

                        // Town element.
                        XmlNode atown = doc.CreateElement("Town");
                        atown.AppendChild(doc.CreateTextNode(p_to.applicant[l].town));
                        chequeNode.AppendChild(atown);

                        // Phone element.
                        XmlNode aphone = doc.CreateElement("Phone");
                        aphone.AppendChild(doc.CreateTextNode(p_to.applicant[l].phone));
                        chequeNode.AppendChild(aphone);

                        // Fax element.
                        XmlNode afax = doc.CreateElement("Fax");
                        afax.AppendChild(doc.CreateTextNode(p_to.applicant[l].fax));
                        chequeNode.AppendChild(afax);

                        // Email element.
                        XmlNode aemail = doc.CreateElement("Email");
                        aemail.AppendChild(doc.CreateTextNode(p_to.applicant[l].email));
                        chequeNode.AppendChild(aemail);

                        // Written as "1" or "0", the same encoding as UseOfficeData.
                        if (p_to.applicant[l].displayOwnCountry)
                        {
                            // True case: written as "1".
                            XmlNode disc = doc.CreateElement("DisplayOwnCountry");
                            disc.AppendChild(doc.CreateTextNode("1"));
                            chequeNode.AppendChild(disc);
                        }
                        else
                        {
                            // False case: written as "0".
                            XmlNode disc = doc.CreateElement("DisplayOwnCountry");
                            disc.AppendChild(doc.CreateTextNode("0"));
                            chequeNode.AppendChild(disc);
                        }
                    }
                }
                #endregion

                #region AddressforService
                // The block is omitted when no address for service is set; otherwise all eight
                // fields are written.
                if (p_to.addressForService != null)
                {
                    // Container for the address for service.
                    XmlNode mailChild = doc.CreateElement("ADDRESSFORSERVICE");
                    trademarkChild.AppendChild(mailChild);

                    // Name element.
                    XmlNode mname = doc.CreateElement("Name");
                    mname.AppendChild(doc.CreateTextNode(p_to.addressForService.name));
                    mailChild.AppendChild(mname);

                    // Address element.
                    XmlNode maddress = doc.CreateElement("Address");
                    maddress.AppendChild(doc.CreateTextNode(p_to.addressForService.address));
                    mailChild.AppendChild(maddress);

                    // Country code element.
                    XmlNode mcountrycode = doc.CreateElement("CountryCode");
                    mcountrycode.AppendChild(doc.CreateTextNode(p_to.addressForService.countryCode));
                    mailChild.AppendChild(mcountrycode);

                    // Element name is ZIPCode, matching the applicant block.
                    XmlNode mzip = doc.CreateElement("ZIPCode");
                    mzip.AppendChild(doc.CreateTextNode(p_to.addressForService.zipCode));
                    mailChild.AppendChild(mzip);

                    // Town element.
                    XmlNode mtown = doc.CreateElement("Town");
                    mtown.AppendChild(doc.CreateTextNode(p_to.addressForService.town));
                    mailChild.AppendChild(mtown);

                    // Phone element.
                    XmlNode mphone = doc.CreateElement("Phone");
                    mphone.AppendChild(doc.CreateTextNode(p_to.addressForService.phone));
                    mailChild.AppendChild(mphone);

                    // Fax element.
                    XmlNode mfax = doc.CreateElement("Fax");
                    mfax.AppendChild(doc.CreateTextNode(p_to.addressForService.fax));
                    mailChild.AppendChild(mfax);

                    // Email element.
                    XmlNode memail = doc.CreateElement("Email");
                    memail.AppendChild(doc.CreateTextNode(p_to.addressForService.email));
                    mailChild.AppendChild(memail);
                }
                #endregion

                #region Attachments
                // The attachment block is omitted when the array is null.
                if (p_to.recAttachments != null)
                {

                    // The container name keeps the spelling RECORDATTACHEMENTS.
                    XmlNode attachChild = doc.CreateElement("RECORDATTACHEMENTS");
                    trademarkChild.AppendChild(attachChild);

                    // One RECORDATTACHMENT element per array entry, in order.
                    for (int j = 0; j < p_to.recAttachments.Length; j++)
                    {
                        // One element per attachment.
                        XmlNode attachNode = doc.CreateElement("RECORDATTACHMENT");
                        attachChild.AppendChild(attachNode);

                        // Despite the variable name, this element is FileDescription and holds the
                        // description.
                        XmlNode ftype = doc.CreateElement("FileDescription");
                        ftype.AppendChild(doc.CreateTextNode(p_to.recAttachments[j].fileDescription));
                        attachNode.AppendChild(ftype);

                        // The extension is written exactly as stored, with no dot normalisation on
                        // output.
                        XmlNode fext = doc.CreateElement("FileExtension");
                        fext.AppendChild(doc.CreateTextNode(p_to.recAttachments[j].fileExtension));
                        attachNode.AppendChild(fext);

                        // File type element.
                        XmlNode ftipe = doc.CreateElement("FileType");
                        ftipe.AppendChild(doc.CreateTextNode(p_to.recAttachments[j].fileType));
                        attachNode.AppendChild(ftipe);

                        // File field element.
                        XmlNode ffield = doc.CreateElement("FileField");
                        ffield.AppendChild(doc.CreateTextNode(p_to.recAttachments[j].fileField));
                        attachNode.AppendChild(ffield);
                    }
                }
                #endregion

                // Plain string concatenation, so the folder must already end with a separator. For
                // example "C:\out\" + "B100" + "_" + 3 gives "C:\out\B100_3.xml", and an existing
                // file of that name is overwritten.
                doc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception ex)
            {
                // Logs locally first, with the path built from two configuration values.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    // New client used only for the remote error log.
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Sets TLS 1.2 before the logging call.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // Sends the exception type, message, stack trace and client version. A failure
                    // of this call is swallowed so it can't replace the original exception.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - "
                            + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {

                }

                // Rethrows the original exception with its stack trace intact, so the caller
                // learns the file wasn't written.
                throw;
            }
        }
        #endregion
    }
}

/*
 * Checks a batch file of design renewal and restoration records before it is submitted. Validation
 * runs in three stages: the XML is read into a batch object holding an array of records, then the
 * batch header is checked, then each record is checked in order. The record checks combine local
 * rules with web-service lookups for the prescribed fee list, payments already made and the
 * application's status. Every failed check appends a line to one shared error message and clears
 * the no-error flag on the same result object. Most checks gate on that message still being empty,
 * so the first batch-level problem keeps the per-record checks from running. Exceptions in either
 * stage are logged to a local file and also sent to the service, and any failure of that remote
 * logging is ignored.
 */
using TorteVik.CUBAApplicationWS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Net.Mail;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Returns a result whose noError flag is true only if every check passed, with all failure
        /// texts joined in errorMessage. Within the record loop, most failures stop the loop with a
        /// break. Any exception, including a failed service call or a parse failure, is caught at
        /// the end: the accumulated message is replaced by the exception text, and the error is
        /// logged.
        /// </summary>
        private xmlValidationObject DetailedD10Validation(string infile, string userPKID)
        {
            xmlValidationObject functionReturnValue = new xmlValidationObject();
            // The result starts out valid. Each check below can only clear this flag and append
            // text, so the messages pile up in the order the checks run.
            functionReturnValue.noError = true;
            try
            {
                // One client is used for every service call in this method.
                ApplicationServicesSoapClient cSC = new ApplicationServicesSoapClient();
                // This sets a process-wide static on ServicePointManager, not a setting on this
                // client. It is assigned before the first call so that every request from here on
                // uses TLS 1.2.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                DateTime serverDate;
                // If the service call fails or returns text that DateTime.Parse cannot read, the
                // local clock is used instead, and validation goes on.
                try
                {
                    serverDate = DateTime.Parse(cSC.GetServerTimeStamp());
                }
                catch (Exception)
                {                    
                    serverDate = DateTime.Now;
                }
                
                
                D10RestoreRenewObjectArray abo = new D10RestoreRenewObjectArray();
                // Returns null when the file cannot be read or has no d10renew_restore_batch root
                // element. That case is handled by the else branch at the end, which reports a
                // generic file error.
                abo = GetD10ObjectArray(infile);
                if (abo != null)
                {
                    if (abo.batchObj.batchNumber == "")
                    {
                        functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Batch number cannot empty." + "\n\r";
                        functionReturnValue.noError = false;
                    }
            
                    // This runs even when the batch number is empty. If the lookup reports an
                    // error (noError false), nothing is added here. Any value other than "0" in
                    // stringValue is treated as a batch that was already submitted.
                    operationResponse bExist = cSC.CheckBatchExistence(abo.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "28", GlobalVariables.servKey);
                    if (bExist.noError)
                    {
                        if (bExist.stringValue != "0")
                        {
                            functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Batch number already submitted." + "\n\r";
                            functionReturnValue.noError = false;
                        }
                    }
            

                    // The check fails for an empty or missing count and for the literal "0". A
                    // value such as "00" or a non-numeric string passes, because the count is only
                    // compared as text.
                    if ((abo.batchObj.recordCount == "" | abo.batchObj.recordCount == "0") || abo.batchObj.recordCount == null)
                    {
                        functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Record count in the batch cannot be zero." + "\n\r";
                        functionReturnValue.noError = false;
                    }
                    if (abo.batchObj.paymentMethod == "" || abo.batchObj.paymentMethod == null)
                    {
                        functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Paymet method cannot null." + "\n\r";
                        functionReturnValue.noError = false;
                    }
                    // A missing payment method also fails this test, so a null value produces both
                    // this message and the one above it.
                    if (abo.batchObj.paymentMethod != "AA")
                    {
                        functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Paymet method can only be AA." + "\n\r";
                        functionReturnValue.noError = false;
                    }
            

                    // Duplicate application numbers are only looked for when the batch header
                    // produced no messages.
                    if (functionReturnValue.errorMessage == "")
                    {
                        string[] abl = new string[abo.d10ArrayObj.Length];
                        string duplicates3;
                        for (int intCounter = 0; intCounter < abo.d10ArrayObj.Length; intCounter++)
                        {
                            abl[intCounter] = abo.d10ArrayObj[intCounter].applicationNumber;

                        }
                        // Any non-empty text returned here is treated as a failure, and it is
                        // appended with a trailing full stop.
                        duplicates3 = CheckRepeatingItems(abl);
                        if (duplicates3 != "")
                        {
                            functionReturnValue.errorMessage = functionReturnValue.errorMessage + duplicates3 + "." + "\n\r";
                            functionReturnValue.noError = false;
                        }
                    }

                    // This is the per-record pass. It only starts when no header or duplicate
                    // problem was found, and the first failing record usually ends it through a
                    // break.
                    if (functionReturnValue.errorMessage == "")
                    {
                        for (int abu = 0; abu < abo.d10ArrayObj.Length; abu++)
                        {
                            // Positions in the messages count from one. For example, the record at
                            // index 0 is reported as "position 1".
                            int recPos = abu + 1;
                            //check required fields
                            if (abo.d10ArrayObj[abu].applicationNumber.Trim() == "")
                            {
                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Application number cannot be empty on record at position " + recPos.ToString() + "." + "\n\r";
                                functionReturnValue.noError = false;
                                break;
                            }
                            else if (abo.d10ArrayObj[abu].applicationNumber.Trim() != "")
                            {
                                // The length limit is measured on the untrimmed value, so
                                // surrounding spaces count toward the 50 characters.
                                if (abo.d10ArrayObj[abu].applicationNumber.Length > 50)
                                {
                                    functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Application number is more than 50 characters long on record at position " + recPos.ToString() + "." + "\n\r";
                                    functionReturnValue.noError = false;
                                    break;
                                }
                            }
                            // The fees array is null when the record had no fees_payable element,
                            // because the parser only assigns it inside that case.
                            if (abo.d10ArrayObj[abu].feesPayable == null)
                            {
                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Fees payable object cannot be empty on record at position " + recPos.ToString() + ". Application number " + abo.d10ArrayObj[abu].applicationNumber + "\n\r";
                                functionReturnValue.noError = false;
                                break;
                            }
                            // Only the first fee item is examined for this check and the next one.
                            // A fees_payable element with no child nodes produces an empty array,
                            // and indexing it throws, which the outer catch turns into the error
                            // message.
                            if (abo.d10ArrayObj[abu].feesPayable[0].estimatedExtentionFees == null && abo.d10ArrayObj[abu].feesPayable[0].estimatedRenewalFees == null && abo.d10ArrayObj[abu].feesPayable[0].estimatedRestorationFees == null)
                            {
                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Fees payable object must have at least 1 fee transaction on record at position " + recPos.ToString() + ". Application number " + abo.d10ArrayObj[abu].applicationNumber + "\n\r";
                                functionReturnValue.noError = false;
                                break;
                            }

                            // At least one of the three fee flags must be set on the first item.
                            // The parser sets a flag to true only for "true" in any case or for
                            // "1".
                            if(abo.d10ArrayObj[abu].feesPayable[0].extentionFees == false && abo.d10ArrayObj[abu].feesPayable[0].renewalFees == false && abo.d10ArrayObj[abu].feesPayable[0].restorationFees == false)
                            {
                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Fees payable object must have at least 1 fee transaction on record at position " + recPos.ToString() + ". Application number " + abo.d10ArrayObj[abu].applicationNumber + "\n\r";
                                functionReturnValue.noError = false;
                                break;
                            }

                            PublicTinyDesignObject pIDD = new PublicTinyDesignObject();

                            // Containing a slash is the only format rule applied to the number.
                            // Without one, the design lookup is skipped, and the message added
                            // here also blocks the fee checks for this record.
                            if (abo.d10ArrayObj[abu].applicationNumber.Contains("/"))
                            {
                                pIDD = cSC.GetIDDesignFromApplication(abo.d10ArrayObj[abu].applicationNumber, GlobalVariables.servKey);
                            }
                            else
                            {
                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Application number format is invalid. Application number " + abo.d10ArrayObj[abu].applicationNumber + Environment.NewLine;
                                functionReturnValue.noError = false;
                            }

                            // Fee and status checks run only while no message has been recorded,
                            // including messages from earlier records. Once any message exists,
                            // each later record that gets this far falls into the else branch,
                            // which puts the file-error heading in front again.
                            if (functionReturnValue.errorMessage == "")
                            {
                                PatentRenewalFeeResponse paC = new PatentRenewalFeeResponse();
                                // The prescribed fee list is fetched again for every record that
                                // reaches this point.
                                paC = cSC.GetDesignRenewalFeesList(GlobalVariables.servKey);

                                // Each fee item is matched to prescribed entries by trimmed
                                // renewal year. Items whose year matches no entry are not checked.
                                // The break below only leaves the inner loop, so later fee items
                                // can add more messages.
                                for (int renewalCount = 0; renewalCount < abo.d10ArrayObj[abu].feesPayable.Length; renewalCount++)
                                {
                                    for (int feecount = 0; feecount < paC.renewalFeeList.Length; feecount++)
                                    {
                                        if (abo.d10ArrayObj[abu].feesPayable[renewalCount].renewalYear.Trim() == paC.renewalFeeList[feecount].renewalYear.Trim())
                                        {
                                            // Amounts are compared as numbers in the invariant
                                            // culture, so "250" and "250.00" match but "250,00"
                                            // does not parse. A missing estimatedRenewalFees is
                                            // not compared; one that is not numeric throws. That
                                            // exception is caught by the outer handler.
                                            if (abo.d10ArrayObj[abu].feesPayable[renewalCount].estimatedRenewalFees != null && !(double.Parse(abo.d10ArrayObj[abu].feesPayable[renewalCount].estimatedRenewalFees.Trim(), System.Globalization.CultureInfo.InvariantCulture) == double.Parse(paC.renewalFeeList[feecount].renewalAmount.Trim(), System.Globalization.CultureInfo.InvariantCulture)))
                                            {
                                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Fees payable amount does not match the prescribed amount " + recPos.ToString() + ". Application number " + abo.d10ArrayObj[abu].applicationNumber + Environment.NewLine;
                                                functionReturnValue.noError = false;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (functionReturnValue.errorMessage == "")
                                {
                                    // Payments already on record for the design are looked up
                                    // next, so that a year that was already paid is rejected.
                                    PatentRenewalFeeResponse paPayments = new PatentRenewalFeeResponse();
                                    // An empty design id from the lookup gets the same message as
                                    // a number with no slash.
                                    if (pIDD.idDesign != "")
                                    {
                                        // int.Parse throws on a non-numeric id, and the outer
                                        // catch reports it.
                                        paPayments = cSC.GetDesignRenewalPaymentObject(int.Parse(pIDD.idDesign), GlobalVariables.servKey);


                                        for (int renewalCount = 0; renewalCount < abo.d10ArrayObj[abu].feesPayable.Length; renewalCount++)
                                        {
                                            // A null list means no payments were returned, so
                                            // nothing can clash.
                                            if (paPayments.renewalFeeList != null)
                                            {
                                                // Any payment whose trimmed year equals a submitted
                                                // renewal year is reported. The break only leaves
                                                // this inner loop.
                                                for (int feecount = 0; feecount < paPayments.renewalFeeList.Length; feecount++)
                                                {
                                                    if (abo.d10ArrayObj[abu].feesPayable[renewalCount].renewalYear.Trim() == paPayments.renewalFeeList[feecount].renewalYear.Trim())
                                                    {
                                                        functionReturnValue.errorMessage = functionReturnValue.errorMessage + "The year provided has already been paid for record at position " + recPos.ToString() + ". Check payment for year " + abo.d10ArrayObj[abu].feesPayable[renewalCount].renewalYear.Trim() + ". Application number " + abo.d10ArrayObj[abu].applicationNumber + Environment.NewLine;
                                                        functionReturnValue.noError = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Application number format is invalid. Application number " + abo.d10ArrayObj[abu].applicationNumber + Environment.NewLine;
                                        functionReturnValue.noError = false;
                                    }

                                    // Status validation is the last gate. It runs only when the
                                    // fee and payment checks added nothing.
                                    if (functionReturnValue.errorMessage == "")
                                    {
                                        RenewalValidationResponse rVal = new RenewalValidationResponse();
                                        try
                                        {
                                            // The call is made even for records that use office
                                            // data, but its result is only examined when
                                            // useOfficeData is false.
                                            rVal = cSC.ValidateApplication(userPKID, "", "D10", abo.d10ArrayObj[abu].applicationNumber, "3", GlobalVariables.servKey);
                                        }
                                        catch (Exception)
                                        {
                                            // On a failed call, rVal is still the freshly created
                                            // object, so the application number in this message
                                            // comes from that empty object.
                                            functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Status validation not completed on record at position " + recPos.ToString() + " due to connection error. Application number " + rVal.applicationNumber + "\n\r";
                                            functionReturnValue.noError = false;
                                            break;
                                        }

                                        // When useOfficeData is true, the status, address,
                                        // applicant and attachment checks below are all skipped
                                        // for this record.
                                        if (abo.d10ArrayObj[abu].useOfficeData == false)
                                        {

                                            if (rVal.noError)
                                            {
                                                // An empty application id means the service did not
                                                // find the application. The service's own error text
                                                // is appended after a space instead of a local
                                                // message.
                                                if (rVal.applicationPKID == "")
                                                {
                                                    functionReturnValue.errorMessage = functionReturnValue.errorMessage + " " + rVal.errorMessage;
                                                    functionReturnValue.noError = false;
                                                    break;
                                                }
                                                // Status and expiry rules live in
                                                // ValidDSRenewalStatus and ValidDSRenewalDate. A
                                                // failure in either one ends the record loop.
                                                if (!ValidDSRenewalStatus(rVal.status))
                                                {
                                                    functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Design has status that is not renewable on record at position" + recPos.ToString() + ". Application number " + rVal.applicationNumber + "\n\r";
                                                    functionReturnValue.noError = false;
                                                    break;
                                                }
                                                if(!ValidDSRenewalDate(rVal.expiryDate, rVal.status))
                                                {
                                                    functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Status validation not completed on record at position " + recPos.ToString() + ". Application number " + rVal.applicationNumber + "\n\r";
                                                    functionReturnValue.noError = false;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Status validation not completed on record at position " + recPos.ToString() + ". Application number " + rVal.applicationNumber + "\n\r";
                                                functionReturnValue.noError = false;
                                                break;
                                            }
                                            // addressForService is null when the record had no
                                            // addressforservice element.
                                            if (abo.d10ArrayObj[abu].addressForService == null)
                                            {
                                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Address for service cannot be empty on record at position " + recPos.ToString() + "." + "\n\r";
                                                functionReturnValue.noError = false;
                                                break;
                                            }
                                            if (abo.d10ArrayObj[abu].addressForService != null)
                                            {
                                                if (abo.d10ArrayObj[abu].addressForService.name == "")
                                                {
                                                    functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Address for service name cannot be empty on record at position " + recPos.ToString() + "." + "\n\r";
                                                    functionReturnValue.noError = false;
                                                    break;
                                                }
                                                if (abo.d10ArrayObj[abu].addressForService.address == "")
                                                {
                                                    functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Address for service's address cannot be empty on record at position " + recPos.ToString() + "." + "\n\r";
                                                    functionReturnValue.noError = false;
                                                    break;
                                                }
                                                // The comparison is exact and case-sensitive, so
                                                // "za" or " ZA" is rejected.
                                                if (abo.d10ArrayObj[abu].addressForService.countryCode != "ZA")
                                                {
                                                    functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Address for service's country code is invalid on record at position " + recPos.ToString() + "." + "\n\r";
                                                    functionReturnValue.noError = false;
                                                    break;
                                                }

                                                // An empty email is reported here. A non-empty one
                                                // goes on to the format check through IsValidEmail.
                                                if (abo.d10ArrayObj[abu].addressForService.email == "")
                                                {
                                                    functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Address for service's email address cannot be blank at position " + recPos.ToString() + "." + "\n\r";
                                                    functionReturnValue.noError = false;
                                                    break;
                                                }
                                                if (abo.d10ArrayObj[abu].addressForService.email != "")
                                                {
                                                    if (IsValidEmail(abo.d10ArrayObj[abu].addressForService.email) == false)
                                                    {
                                                        functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Address for service's email is not valid at position " + recPos.ToString() + "." + "\n\r";
                                                        functionReturnValue.noError = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            // The applicant array is null only when the record had
                                            // no applicants element. An empty applicants element
                                            // gives an empty array, and that passes.
                                            if (abo.d10ArrayObj[abu].applicant == null)
                                            {
                                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Applicant details cannot be empty on record at position " + recPos.ToString() + "." + "\n\r";
                                                functionReturnValue.noError = false;
                                                break;
                                            }
                                            if (abo.d10ArrayObj[abu].applicant != null)
                                            {
                                                // A break here only leaves the applicant loop. After
                                                // an empty applicant name, the attachment checks
                                                // below still run for this record.
                                                for (int applicantCount = 0; applicantCount < abo.d10ArrayObj[abu].applicant.Length; applicantCount++)
                                                {
                                                    if (abo.d10ArrayObj[abu].applicant[applicantCount].name == "")
                                                    {
                                                        functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Applicant name cannot be empty on record at position " + recPos.ToString() + "." + "\n\r";
                                                        functionReturnValue.noError = false;
                                                        break;
                                                    }
                                                }
                                            }

                                            
                                            // The three attachment checks run in order: extension,
                                            // description length, then type code checked against
                                            // "PT". The first failure ends the record loop.
                                            if (!ValidRecordExtension(abo.d10ArrayObj[abu].recAttachments))
                                            {
                                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Invalid document extension on record at position " + recPos.ToString() + ". Only pdf files can be attached. \n\r";
                                                functionReturnValue.noError = false;
                                                break;
                                            }
                                            if (!ValidRecordDescription(abo.d10ArrayObj[abu].recAttachments))
                                            {
                                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Invalid document description length on record at position " + recPos.ToString() + ". Maximum description length is 255. \n\r";
                                                functionReturnValue.noError = false;
                                                break;
                                            }
                                            if (!ValidRecordType(abo.d10ArrayObj[abu].recAttachments, "PT"))
                                            {
                                                functionReturnValue.errorMessage = functionReturnValue.errorMessage + "Invalid document type code on record at position " + recPos.ToString() + ". Please check system help for allowed document type codes. \n\r";
                                                functionReturnValue.noError = false;
                                                break;
                                            }
                                            
                                        }

                                    }
                                    else
                                    {
                                        // Reached when the payment or design-id check added a
                                        // message. The file-error heading is put before everything
                                        // collected so far.
                                        functionReturnValue.errorMessage = "Error Validating Design Renewal File." + functionReturnValue.errorMessage;
                                        functionReturnValue.noError = false;
                                    }

                                }
                                else
                                {
                                    functionReturnValue.errorMessage = "Error Validating Design Renewal File." + functionReturnValue.errorMessage;
                                    functionReturnValue.noError = false;
                                }
                            }

                        }
                    }
                }
                else
                {
                    // Parsing returned null, so no specific reason is available and only the
                    // generic heading is reported.
                    functionReturnValue.errorMessage = "Error Validating Design Renewal File.";
                    functionReturnValue.noError = false;
                }
            }
            catch (Exception ex)
            {
                // The exception text replaces all messages collected so far, rather than being
                // added to them.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                functionReturnValue.errorMessage = ex.Message;
                functionReturnValue.noError = false;

                // Remote logging is best effort. Any failure while reporting the error is
                // swallowed, so the validation result above is still returned.
                try
                {
                    ApplicationServicesSoapClient sC = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    // The service log entry includes the exception type, message and stack trace,
                    // plus a client label built from cm.AssemblyVersion.
                    sC.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, @"CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            return functionReturnValue;
        }
                

        /// <summary>
        /// Builds the batch object from the XML file by walking the element tree by hand. All
        /// element names are matched case-insensitively through ToLower. Returns null if no
        /// d10renew_restore_batch element is found at the document level, or if any exception
        /// occurs.
        /// </summary>
        private D10RestoreRenewObjectArray GetD10ObjectArray(string infile)
        {
            // This stays null unless the expected root element is reached, which is how the caller
            // tells a readable file from an unusable one.
            D10RestoreRenewObjectArray functionReturnValue = null;
            D10RestoreRenewObjectArray D11ObjectArray = new D10RestoreRenewObjectArray();
            D10RestoreRenewObject D10Object = new D10RestoreRenewObject();
            D10FeesPayableObject pfeesObject = new D10FeesPayableObject();
            ApplicantObject applicantObject = new ApplicantObject();
            ApplicantObject applicantObject2 = new ApplicantObject();
            RecordAttachmentsObject attachmentObj = new RecordAttachmentsObject();
            string outfile = Path.GetFileNameWithoutExtension(infile);

            BatchObject bObject = new BatchObject();
            D10RestoreRenewObject[] D10arrayobject;
            D10FeesPayableObject[] feesPayableArray;
            ApplicantObject[] applicantArray;
            RecordAttachmentsObject[] recAttachArray;
            // These untyped lists collect objects while the tree is walked. Each one is copied
            // into a typed array and then cleared, so it can be reused for the next element of the
            // same kind.
            System.Collections.ArrayList markList = new System.Collections.ArrayList();
            System.Collections.ArrayList feeList = new System.Collections.ArrayList();
            System.Collections.ArrayList applicantList = new System.Collections.ArrayList();
            System.Collections.ArrayList applicantList2 = new System.Collections.ArrayList();
            System.Collections.ArrayList recAttachList = new System.Collections.ArrayList();
            XmlDocument xmlDocument = new XmlDocument();
            XmlTextReader objreader = null;

            try
            {
                objreader = new XmlTextReader(infile);
                // Whitespace nodes are dropped, so the ChildNodes loops below see only elements
                // and other non-whitespace nodes.
                objreader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                objreader.XmlResolver = null;
                xmlDocument.Load(objreader);

                bObject = new BatchObject();

                // The document's direct children can include a declaration or comments, and only
                // the node named d10renew_restore_batch is used.
                XmlNodeList coll1 = xmlDocument.ChildNodes;
                foreach (XmlNode n1 in coll1)
                {
                    //get batch object
                    if (n1.Name.ToLower() == "d10renew_restore_batch")
                    {
                        XmlNodeList coll2 = n1.ChildNodes;
                        foreach (XmlNode n2 in coll2)
                        {
                            if (n2.Name.ToLower() == "batchdetails")
                            {
                                // Unknown child elements are ignored. If a name repeats, the last
                                // value read wins.
                                foreach (XmlNode child in n2)
                                {
                                    switch (child.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            bObject.batchNumber = child.InnerText;
                                            break;
                                        case "uniquecode":
                                            bObject.uniqueCode = child.InnerText;
                                            break;
                                        case "useraccount":
                                            bObject.userAccount = child.InnerText;
                                            break;
                                        case "recordcount":
                                            bObject.recordCount = child.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only cost is stored as "0".
                                            // Any other text is kept as it is, untrimmed.
                                            if (child.InnerText.Trim() != "")
                                            {
                                                bObject.estimatedBatchCost = child.InnerText;
                                            }
                                            else
                                            {
                                                bObject.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            bObject.paymentMethod = child.InnerText;
                                            break;
                                        case "creationdate":
                                            bObject.creationDate = child.InnerText;
                                            break;
                                    }
                                }

                                // batchObj is assigned only when a batchdetails element exists.
                                D11ObjectArray.batchObj = bObject;
                            }
                            else if (n2.Name.ToLower() == "d10renewrestore")
                            {
                                // Each d10renewrestore element becomes one record. Its children
                                // fill the current D10Object, which is added to markList after the
                                // loop and then replaced with a new one.
                                foreach (XmlNode n3 in n2)
                                {
                                    switch (n3.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            D10Object.applicationNumber = n3.InnerText;
                                            break;
                                        case "articles":
                                            D10Object.articles = n3.InnerText;
                                            break;
                                        case "type":
                                            D10Object.designType = n3.InnerText;
                                            break;
                                        case "uniquereference":
                                            D10Object.uniqueReference = n3.InnerText;
                                            break;
                                        case "fees_payable":
                                            pfeesObject = new D10FeesPayableObject();
                                            // Every child node of fees_payable adds one entry to
                                            // feeList, whatever its name. Only fees_item children
                                            // get their fields filled, so another kind of child
                                            // node adds an item with default values.
                                            foreach (XmlNode n4 in n3.ChildNodes)
                                            {
                                                switch (n4.Name.ToLower())
                                                {
                                                    case "fees_item":
                                                        foreach (XmlNode n5 in n4.ChildNodes)
                                                        {
                                                            switch (n5.Name.ToLower())
                                                            {
                                                                case "renewalyear":
                                                                    pfeesObject.renewalYear = n5.InnerText;
                                                                    break;
                                                                case "renewalfees":
                                                                    // A flag is true for "true" in any letter case or
                                                                    // for "1". Anything else, including "yes" or "
                                                                    // true", gives false.
                                                                    if (n5.InnerText.ToLower() == "true" || n5.InnerText == "1")
                                                                    {
                                                                        pfeesObject.renewalFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        pfeesObject.renewalFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedrenewalfees":
                                                                    pfeesObject.estimatedRenewalFees = n5.InnerText;
                                                                    break;
                                                                case "extentionfees":
                                                                    if (n5.InnerText.ToLower() == "true" || n5.InnerText == "1")
                                                                    {
                                                                        pfeesObject.extentionFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        pfeesObject.extentionFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedextentionfees":
                                                                    pfeesObject.estimatedExtentionFees = n5.InnerText;
                                                                    break;
                                                                case "restorationfees":
                                                                    if (n5.InnerText.ToLower() == "true" || n5.InnerText == "1")
                                                                    {
                                                                        pfeesObject.restorationFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        pfeesObject.restorationFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedrestorationfees":
                                                                    pfeesObject.estimatedRestorationFees = n5.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                feeList.Add(pfeesObject);
                                                pfeesObject = new D10FeesPayableObject();
                                            }

                                            // The items are copied into a typed array, and the
                                            // shared list is cleared so the next record starts
                                            // with no fee items.
                                            feesPayableArray = new D10FeesPayableObject[feeList.Count];
                                            feeList.CopyTo(feesPayableArray);
                                            feeList.Clear();

                                            D10Object.feesPayable = feesPayableArray;

                                            break;
                                        case "applicants":
                                            // Applicants are collected the same way as fee items.
                                            // Each child of applicants adds one entry, and only
                                            // applicant children get their fields set.
                                            applicantObject2 = new ApplicantObject();
                                            foreach (XmlNode n4 in n3.ChildNodes)
                                            {
                                                switch (n4.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode n5 in n4.ChildNodes)
                                                        {
                                                            switch (n5.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantObject2.name = n5.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantObject2.address = n5.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantObject2.countryCode = n5.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantObject2.zipCode = n5.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantObject2.town = n5.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantObject2.phone = n5.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantObject2.fax = n5.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantObject2.email = n5.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Unlike the fee flags, this comparison is
                                                                    // case-sensitive, so "True" gives false.
                                                                    if (n5.InnerText == "true" || n5.InnerText == "1")
                                                                    {
                                                                        applicantObject2.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObject2.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                applicantList2.Add(applicantObject2);
                                                applicantObject2 = new ApplicantObject();
                                            }
                                            applicantArray = new ApplicantObject[applicantList2.Count];
                                            applicantList2.CopyTo(applicantArray);
                                            applicantList2.Clear();

                                            D10Object.applicant = applicantArray;

                                            break;
                                        case "addressforservice":
                                            // The address for service is read from direct children
                                            // of its element. It has no wrapper element, and only
                                            // one address object is kept per record.
                                            applicantObject = new ApplicantObject();
                                            foreach (XmlNode n4 in n3.ChildNodes)
                                            {
                                                switch (n4.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicantObject.name = n4.InnerText;
                                                        break;
                                                    case "address":
                                                        applicantObject.address = n4.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicantObject.countryCode = n4.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicantObject.zipCode = n4.InnerText;
                                                        break;
                                                    case "town":
                                                        applicantObject.town = n4.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicantObject.phone = n4.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicantObject.fax = n4.InnerText;
                                                        break;
                                                    case "email":
                                                        applicantObject.email = n4.InnerText;
                                                        break;

                                                }
                                            }
                                            D10Object.addressForService = applicantObject;
                                            break;
                                        // The element name is matched with this spelling,
                                        // recordattachements. Each child node adds one attachment
                                        // entry.
                                        case "recordattachements":
                                            attachmentObj = new RecordAttachmentsObject();
                                            foreach (XmlNode n4 in n3.ChildNodes)
                                            {
                                                switch (n4.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode n5 in n4.ChildNodes)
                                                        {
                                                            switch (n5.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    attachmentObj.fileDescription = n5.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    // All dots are removed and one leading dot is added.
                                                                    // For example, "pdf" and ".pdf" both become ".pdf",
                                                                    // and "tar.gz" becomes ".targz".
                                                                    attachmentObj.fileExtension = "." + n5.InnerText.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    attachmentObj.fileType = n5.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    attachmentObj.fileField = n5.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                recAttachList.Add(attachmentObj);
                                                attachmentObj = new RecordAttachmentsObject();
                                            }

                                            recAttachArray = new RecordAttachmentsObject[recAttachList.Count];
                                            recAttachList.CopyTo(recAttachArray);
                                            recAttachList.Clear();

                                            D10Object.recAttachments = recAttachArray;
                                            break;
                                    }
                                }
                                markList.Add(D10Object);
                                D10Object = new D10RestoreRenewObject();
                            }
                        }

                        // All records have been read at this point, so the batch's record array is
                        // fixed here.
                        D10arrayobject = new D10RestoreRenewObject[markList.Count];
                        markList.CopyTo(D10arrayobject);
                        markList.Clear();

                        D11ObjectArray.d10ArrayObj = D10arrayobject;

                        // Only now does the method have a non-null result. A file without the
                        // expected root element leaves it null.
                        functionReturnValue = D11ObjectArray;
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse or load error is logged locally and then reported to the service. Any
                // failure in that second step is ignored.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                functionReturnValue = null;

                try
                {
                    ApplicationServicesSoapClient sC = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    sC.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, @"CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The reader is closed on every path, so the file handle is released whether or
                // not parsing succeeded.
                objreader.Close();
            }
            return functionReturnValue;
        }

    }
}

/*
 * Reads a P10 renewal and restoration batch from an XML file and checks it, collecting all problem
 * text in one xmlValidationObject. GetP10ObjectArray walks the document into a batch header plus
 * one object per record, each with fee items, applicants, an address for service and attachments.
 * DetailedP10Validation then runs local checks and calls to the SOAP application service in
 * stages. The gated stages run only while errorMessage is still empty, so a problem found early
 * keeps the costlier service checks from running. Both methods catch exceptions, write them to a
 * local error log and then try to send them to the service too.
 */
using TorteVik.CUBAApplicationWS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Returns one result for the whole file: errorMessage holds the collected text and noError
        /// the pass flag. userPKID is passed on to the batch existence check and to the application
        /// status check. The data comes from GetP10ObjectArray, and a null from it ends validation
        /// with a general message. Any exception not handled by an inner catch also ends
        /// validation, with noError false.
        /// </summary>
        private xmlValidationObject DetailedP10Validation(string infile, string userPKID)
        {
            xmlValidationObject xmlValidationObj = new xmlValidationObject();
            // noError starts true and any check that sets it to false leaves it so; nothing in
            // this method sets it back to true.
            xmlValidationObj.noError = true;
            try
            {

                // One client is created per call and reused for every service request below,
                // including those made inside the record loop.
                ApplicationServicesSoapClient applServicesWs = new ApplicationServicesSoapClient();
                // ServicePointManager is process-wide, so this forces TLS 1.2 for all later
                // connections the process opens, not only for this client; it is set before the
                // first request goes out.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                DateTime serverDateTime;
                try
                {
                    // DateTime.Parse uses the current culture's date rules. If either the service
                    // call or the parse fails, the local clock is used instead, so this step never
                    // stops validation.
                    serverDateTime = DateTime.Parse(applServicesWs.GetServerTimeStamp());
                }
                catch (Exception)
                {
                    serverDateTime = DateTime.Now;
                }
                P10RestoreRenewObjectArray p10RestoreObjectArray = new P10RestoreRenewObjectArray();
                // The empty array built on the line above is replaced by this result. The result
                // is null when the file could not be read or has no p10renew_restore_batch root,
                // and that decides which branch runs.
                p10RestoreObjectArray = GetP10ObjectArray(infile);
                if (p10RestoreObjectArray != null)
                {
                    //check the batch object
                    if (p10RestoreObjectArray.batchObj.batchNumber == "")
                    {
                        // The batch number is compared only with the empty string. Each message
                        // ends in "\n\r", so successive messages stack as separate lines in
                        // errorMessage.
                        xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Batch number cannot empty.\n\r";
                        xmlValidationObj.noError = false;
                    }

                    //Check if batch has not been submitted before
                    operationResponse batchcheck = applServicesWs.CheckBatchExistence(p10RestoreObjectArray.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "27", GlobalVariables.servKey);
                    // The existence check gets the batch number, the file name without its folder,
                    // userPKID and a fixed code. When the service itself reports an error (noError
                    // false), its answer is ignored and validation goes on as if the batch were
                    // new.
                    if (batchcheck.noError)
                    {
                        // Any stringValue other than "0" counts as an earlier submission, so "1"
                        // or "2" both reject the batch.
                        if (batchcheck.stringValue != "0")
                        {
                            xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Batch number already submitted.\n\r";
                            xmlValidationObj.noError = false;
                        }
                    }


                    //Check Record Count
                    if (p10RestoreObjectArray.batchObj.recordCount == "" || p10RestoreObjectArray.batchObj.recordCount == "0" || p10RestoreObjectArray.batchObj.recordCount == null)
                    {
                        // Null, empty or "0" count as no records; text such as "00" or " 0" does
                        // not match and passes. This check only extends errorMessage, which is
                        // still enough to stop the gated stages below because they test
                        // errorMessage for emptiness.
                        xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Record count in the batch cannot be zero.\n\r";
                    }

                    //Check payment method
                    if (p10RestoreObjectArray.batchObj.paymentMethod == "" || p10RestoreObjectArray.batchObj.paymentMethod == null)
                    {
                        // A null or empty method adds this message. Since neither value equals
                        // "AA", it also adds the next one, so a missing method yields two
                        // messages.
                        xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Paymet method cannot null.\n\r";
                    }
                    // The comparison is exact and case-sensitive, so "aa" or " AA" is rejected.
                    if (p10RestoreObjectArray.batchObj.paymentMethod != "AA")
                    {
                        xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Paymet method can only be AA.\n\r";
                    }

                    //check if there are any repeating application numbers
                    if (xmlValidationObj.errorMessage == "")
                    {
                        // The duplicate check runs only when no batch-level message has been
                        // recorded. Each record's application number is copied into a plain string
                        // array in file order.
                        string[] applList = new string[p10RestoreObjectArray.p10ArrayObj.Length];
                        for (int ff = 0; ff < p10RestoreObjectArray.p10ArrayObj.Length; ff++)
                        {
                            applList[ff] = p10RestoreObjectArray.p10ArrayObj[ff].applicationNumber;
                        }
                        // CheckRepeatingItems returns text. Any non-empty result is appended as
                        // the error, with a period and line break added. An empty string means no
                        // repeats were reported.
                        string valArray = CheckRepeatingItems(applList);
                        if (valArray != "")
                        {
                            xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + valArray + ".\n\r";
                            xmlValidationObj.noError = false;
                        }
                    }

                    // The per-record checks also need an empty errorMessage, so a duplicate or any
                    // batch-level message skips all of them.
                    if (xmlValidationObj.errorMessage == "")
                    {
                        // Records are checked in file order. itemPos is the one-based position
                        // used in messages, so the third record (i = 2) is reported as position 3.
                        // A break placed directly in this loop's body ends checking of all
                        // remaining records, not just the current one.
                        for (int i = 0; i < p10RestoreObjectArray.p10ArrayObj.Length; i++)
                        {
                            //Validate the import file
                            int itemPos = i + 1;
                            // Trim removes surrounding whitespace, so a number made only of spaces
                            // is treated as empty. A null application number would throw here and
                            // end in the outer catch.
                            if (p10RestoreObjectArray.p10ArrayObj[i].applicationNumber.Trim() == "")
                            {
                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Application number cannot be empty on record at position " + itemPos.ToString() + ".\n\r";
                                xmlValidationObj.noError = false;
                                break;
                            }
                            if (p10RestoreObjectArray.p10ArrayObj[i].applicationNumber.Trim() != "")
                            {
                                // The length limit is checked on the untrimmed text, so leading or
                                // trailing spaces count toward the 50 characters.
                                if (p10RestoreObjectArray.p10ArrayObj[i].applicationNumber.Length > 50)
                                {
                                    xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Application number is more than 50 characters long on record at position " + itemPos.ToString() + ".\n\r";
                                    xmlValidationObj.noError = false;
                                    break;
                                }
                            }

                            // Only a null fee array is caught here. An empty array passes, but
                            // then the index 0 access below throws and the outer catch reports the
                            // exception text.
                            if (p10RestoreObjectArray.p10ArrayObj[i].feesPayable == null)
                            {
                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Fees payable object cannot be empty on record at position " + itemPos.ToString() + ". Application number " + p10RestoreObjectArray.p10ArrayObj[i].applicationNumber + "\n\r";
                                xmlValidationObj.noError = false;
                                break;
                            }
                            // This check and the next inspect only the first fee item; later items
                            // in the same record are not tested here. Rejection needs all three
                            // estimated amounts to be null, and an empty string counts as present.
                            if (p10RestoreObjectArray.p10ArrayObj[i].feesPayable[0].estimatedExtentionFees == null && p10RestoreObjectArray.p10ArrayObj[i].feesPayable[0].estimatedRenewalFees == null &&
                                p10RestoreObjectArray.p10ArrayObj[i].feesPayable[0].estimatedRestorationFees == null)
                            {
                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Fees payable object must have at least 1 fee transaction on record at position " + itemPos.ToString() + ". Application number " + p10RestoreObjectArray.p10ArrayObj[i].applicationNumber + "\n\r";
                                xmlValidationObj.noError = false;
                                break;
                            }
                            // The first item also needs at least one of its three flags set. A
                            // flag is true only when its element held "true" in any case, or "1",
                            // at parse time.
                            if (p10RestoreObjectArray.p10ArrayObj[i].feesPayable[0].extentionFees == false && p10RestoreObjectArray.p10ArrayObj[i].feesPayable[0].renewalFees == false &&
                                   p10RestoreObjectArray.p10ArrayObj[i].feesPayable[0].restorationFees == false)
                            {
                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Fees payable object must have at least 1 fee transaction on record at position " + itemPos.ToString() + ". Application number " + p10RestoreObjectArray.p10ArrayObj[i].applicationNumber + "\n\r";
                                xmlValidationObj.noError = false;
                                break;
                            }

                            // The empty object stays in use when the number has no "/". In that
                            // case a message is recorded and the service checks below are skipped,
                            // so its idPatent is never read.
                            PublicTinyPatentObject patObj = new PublicTinyPatentObject();

                            // Containing "/" is the only format test. The service returns the
                            // patent record whose idPatent drives the paid-year check below.
                            if (p10RestoreObjectArray.p10ArrayObj[i].applicationNumber.Contains("/"))
                            {
                                patObj = applServicesWs.GetIDPatentFromApplication(p10RestoreObjectArray.p10ArrayObj[i].applicationNumber, GlobalVariables.servKey);
                            }
                            else
                            {
                                // No break follows, so the loop moves on to the next record.
                                // Because errorMessage is now non-empty, later records get only
                                // the structural checks above and none of the service checks. This
                                // message ends with Environment.NewLine rather than "\n\r".
                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Application number format is invalid. Application number " + p10RestoreObjectArray.p10ArrayObj[i].applicationNumber + Environment.NewLine;
                                xmlValidationObj.noError = false;
                            }
                            //check the payment amount. Client should only send the payment amount 
                            if (xmlValidationObj.errorMessage == "" )
                            {
                                // The prescribed fee list is fetched again for every record that
                                // reaches this point; it is not kept between iterations.
                                PatentRenewalFeeResponse prenewalResponse = applServicesWs.GetPatentRenewalFeesList(GlobalVariables.servKey);

                                // Each fee item of the record is matched against every prescribed
                                // entry that has the same renewal year.
                                for (int rr = 0; rr < p10RestoreObjectArray.p10ArrayObj[i].feesPayable.Length; rr++)
                                {
                                    for (int rr2 = 0; rr2 < prenewalResponse.renewalFeeList.Length; rr2++)
                                    {
                                        // Years are compared as trimmed text, so "05" and "5" do
                                        // not match, and a fee item whose year matches no entry is
                                        // never compared at all.
                                        if (p10RestoreObjectArray.p10ArrayObj[i].feesPayable[rr].renewalYear.Trim() == prenewalResponse.renewalFeeList[rr2].renewalYear.Trim())
                                        {
                                            // Both sides are parsed with the invariant culture, so
                                            // "." is the decimal separator whatever the machine
                                            // locale. For example, "1200.00" and "1200" compare
                                            // equal. A missing estimated renewal amount is not
                                            // compared. An unparsable one throws, and the outer
                                            // catch handles it.
                                            if (p10RestoreObjectArray.p10ArrayObj[i].feesPayable[rr].estimatedRenewalFees != null && double.Parse(p10RestoreObjectArray.p10ArrayObj[i].feesPayable[rr].estimatedRenewalFees.Trim(),System.Globalization.CultureInfo.InvariantCulture) != double.Parse(prenewalResponse.renewalFeeList[rr2].renewalAmount.Trim(),System.Globalization.CultureInfo.InvariantCulture))
                                            {
                                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Fees payable amount does not match the prescribed amount " + itemPos.ToString() + ". Application number " + p10RestoreObjectArray.p10ArrayObj[i].applicationNumber + Environment.NewLine;
                                                xmlValidationObj.noError = false;
                                                // This break leaves only the loop over prescribed
                                                // entries. The outer loop still checks the remaining
                                                // fee items, so several mismatches in one record
                                                // each add a message.
                                                break;
                                            }
                                        }
                                    }
                                }

                                //check that invalid renewal year is not entered. Cannot have duplicate year entered). 
                                if (xmlValidationObj.errorMessage == "")
                                {
                                    // The paid-year check runs only when every fee amount matched.
                                    PatentRenewalFeeResponse paymentStatusResponse = new PatentRenewalFeeResponse();
                                    // idPatent is compared with the empty string; an empty id from
                                    // the lookup is reported with the same text as the missing "/"
                                    // case.
                                    if (patObj.idPatent != "")
                                    {
                                        // idPatent must hold an integer. Any other text makes
                                        // Int32.Parse throw, and the outer catch then replaces all
                                        // collected messages with the exception text. The returned
                                        // list holds the years already paid for this patent.
                                        paymentStatusResponse = applServicesWs.GetPatentRenewalPaymentObject(Int32.Parse(patObj.idPatent), GlobalVariables.servKey);
                                        for (int rr = 0; rr < p10RestoreObjectArray.p10ArrayObj[i].feesPayable.Length; rr++)
                                        {
                                            // A null list is taken to mean nothing has been paid
                                            // yet, so no year can clash.
                                            if (paymentStatusResponse.renewalFeeList != null)
                                            {
                                                for (int rr2 = 0; rr2 < paymentStatusResponse.renewalFeeList.Length; rr2++)
                                                {
                                                    // A fee item for year "7" and a paid entry for " 7 "
                                                    // match after Trim, and that year is rejected. The
                                                    // break ends only the search for that fee item; the
                                                    // next item is still checked, so each already-paid
                                                    // year adds its own message.
                                                    if (p10RestoreObjectArray.p10ArrayObj[i].feesPayable[rr].renewalYear.Trim() == paymentStatusResponse.renewalFeeList[rr2].renewalYear.Trim())
                                                    {
                                                        xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "The year provided has already been paid for record at position " + itemPos.ToString() + ". Check payment for year " + p10RestoreObjectArray.p10ArrayObj[i].feesPayable[rr].renewalYear.Trim() + ". Application number " + p10RestoreObjectArray.p10ArrayObj[i].applicationNumber + Environment.NewLine;
                                                        xmlValidationObj.noError = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Application number format is invalid. Application number " + p10RestoreObjectArray.p10ArrayObj[i].applicationNumber + Environment.NewLine;
                                        xmlValidationObj.noError = false;
                                    }

                                    //check the status of the application
                                    if (xmlValidationObj.errorMessage == "")
                                    {
                                        // A fresh response object is created so that, if the call
                                        // below throws, the catch can still read from it; its
                                        // fields then hold whatever the type's constructor gives
                                        // them.
                                        RenewalValidationResponse statusResponse = new RenewalValidationResponse();
                                        try
                                        {
                                            // The status service is called for every record that
                                            // reaches here, whether or not useOfficeData is set.
                                            statusResponse = applServicesWs.ValidateApplication(userPKID, "", "P10", p10RestoreObjectArray.p10ArrayObj[i].applicationNumber, "2", GlobalVariables.servKey);
                                        }
                                        catch (Exception)
                                        {
                                            // A failed call ends checking of all remaining records
                                            // through this break. statusResponse is still the
                                            // freshly created object here, because the assignment
                                            // never completed.
                                            xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Status validation not completed on record at position " + itemPos.ToString() + " due to connection error. Application number " + statusResponse.applicationNumber + "\n\r";
                                            xmlValidationObj.noError = false;
                                            break;
                                        }
                                        // When useOfficeData is true, the response is not examined
                                        // and the address, applicant and attachment checks below
                                        // are all skipped. Such a record passes as soon as the
                                        // service call itself succeeds.
                                        if (!p10RestoreObjectArray.p10ArrayObj[i].useOfficeData)
                                        {
                                            if (statusResponse.noError)
                                            {
                                                // An empty applicationPKID alongside noError true is
                                                // handled by appending the service's own
                                                // errorMessage after a space, with no position and
                                                // no line break.
                                                if (statusResponse.applicationPKID == "")
                                                {
                                                    xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + " " + statusResponse.errorMessage;
                                                    xmlValidationObj.noError = false;
                                                    break;
                                                }
                                                // ValidPTRenewalStatus gets only the status text; a
                                                // false result ends the loop.
                                                if (!ValidPTRenewalStatus(statusResponse.status))
                                                {
                                                    xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Patent has status that is not renewable on record at position" + itemPos.ToString() + ". Application number " + statusResponse.applicationNumber + "\n\r";
                                                    xmlValidationObj.noError = false;
                                                    break;
                                                }
                                                // ValidPTRenewalDate gets both the expiry date and
                                                // the status. A false result is reported with the
                                                // same text as a failed service answer.
                                                if (!ValidPTRenewalDate(statusResponse.expiryDate, statusResponse.status))
                                                {
                                                    xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Status validation not completed on record at position " + itemPos.ToString() + ". Application number " + statusResponse.applicationNumber + "\n\r";
                                                    xmlValidationObj.noError = false;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // The service answered with noError false; the
                                                // record loop stops here.
                                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Status validation not completed on record at position " + itemPos.ToString() + ". Application number " + statusResponse.applicationNumber + "\n\r";
                                                xmlValidationObj.noError = false;
                                                break;
                                            }

                                            //check the address for service. 

                                            if (p10RestoreObjectArray.p10ArrayObj[i].addressForService == null)
                                            {
                                                // Each failed address, applicant-array or attachment
                                                // check appends its message and breaks out of the
                                                // record loop, so no later records are checked.
                                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Address for service cannot be empty on record at position " + itemPos.ToString() + ".\n\r";
                                                break;
                                            }

                                            if (p10RestoreObjectArray.p10ArrayObj[i].addressForService != null)
                                            {

                                                if (p10RestoreObjectArray.p10ArrayObj[i].addressForService.name == "")
                                                {
                                                    xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Address for service name cannot be empty on record at position " + itemPos.ToString() + ".\n\r";
                                                    break;
                                                }
                                                if (p10RestoreObjectArray.p10ArrayObj[i].addressForService.address == "")
                                                {
                                                    xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Address for service's address cannot be empty on record at position " + itemPos.ToString() + ".\n\r";
                                                    break;
                                                }
                                                // Only the exact, case-sensitive code "ZA" is
                                                // accepted; "za" or an empty code both fail.
                                                if (p10RestoreObjectArray.p10ArrayObj[i].addressForService.countryCode != "ZA")
                                                {
                                                    xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Address for service's country code is invalid on record at position " + itemPos.ToString() + ".\n\r";
                                                    break;
                                                }
                                                if (p10RestoreObjectArray.p10ArrayObj[i].addressForService.email == "")
                                                {
                                                    xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Address for service's email address cannot be blank at position " + itemPos.ToString() + ".\n\r";
                                                    break;
                                                }
                                                if (p10RestoreObjectArray.p10ArrayObj[i].addressForService.email != "")
                                                {
                                                    // IsValidEmail is reached only for a non-empty
                                                    // address, and a false result ends the loop.
                                                    if(!IsValidEmail(p10RestoreObjectArray.p10ArrayObj[i].addressForService.email))
                                                    {
                                                        xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Address for service's email is not valid at position " + itemPos.ToString() + ".\n\r";
                                                        break;
                                                    }
                                                }
                                            }

                                            //validate the applicant details 
                                            if (p10RestoreObjectArray.p10ArrayObj[i].applicant == null)
                                            {
                                                // Only a null applicant array fails here. An
                                                // applicants element with no children gives an empty
                                                // array and passes.
                                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Applicant details cannot be empty on record at position " + itemPos.ToString() + ".\n\r";
                                                break;
                                            }
                                            if (p10RestoreObjectArray.p10ArrayObj[i].applicant != null)
                                            {
                                                // Every applicant is checked, but the break below
                                                // leaves only this inner loop. An empty name adds a
                                                // message and checking continues with the
                                                // attachments of the same record.
                                                for (int j1 = 0; j1 < p10RestoreObjectArray.p10ArrayObj[i].applicant.Length; j1++)
                                                {
                                                    if (p10RestoreObjectArray.p10ArrayObj[i].applicant[j1].name == "")
                                                    {
                                                        xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Applicant name cannot be empty on record at position " + itemPos.ToString() + ".\n\r";
                                                        break;
                                                    }
                                                }
                                            }

                                            //validate the record's attachements
                                            if (!ValidRecordExtension(p10RestoreObjectArray.p10ArrayObj[i].recAttachments))
                                            {
                                                // The three attachment helpers each take the whole
                                                // attachment array of the record. The first that
                                                // returns false appends its message and ends the
                                                // loop.
                                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Invalid document extension on record at position " + itemPos.ToString() + ". Only pdf files can be attached. \n\r";
                                                break;
                                            }
                                            if (!ValidRecordDescription(p10RestoreObjectArray.p10ArrayObj[i].recAttachments))
                                            {
                                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Invalid document description length on record at position " + itemPos.ToString() + ". Maximum description length is 255. \n\r";
                                                break;
                                            }
                                            // "PT" is passed to ValidRecordType as a fixed second
                                            // argument.
                                            if (!ValidRecordType(p10RestoreObjectArray.p10ArrayObj[i].recAttachments, "PT"))
                                            {
                                                xmlValidationObj.errorMessage = xmlValidationObj.errorMessage + "Invalid document type code on record at position " + itemPos.ToString() + ". Please check system help for allowed document type codes. \n\r";
                                                break;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Reached when the paid-year check recorded a message. The
                                        // heading is put in front of everything already collected.
                                        // Later records then skip this whole block, so the heading
                                        // is added at most once.
                                        xmlValidationObj.errorMessage = "Error Validating Patent Renewal File." + xmlValidationObj.errorMessage;
                                        xmlValidationObj.noError = false;
                                    }
                                }
                                else
                                {
                                    // Reached when a fee amount did not match; the heading is put
                                    // in front of the collected messages in the same way.
                                    xmlValidationObj.errorMessage = "Error Validating Patent Renewal File." + xmlValidationObj.errorMessage;
                                    xmlValidationObj.noError = false;
                                }
                            }
                        }
                    }



                }
                else
                {
                    // Set rather than appended, since no check has run on a file that could not be
                    // parsed.
                    xmlValidationObj.errorMessage = "Error Validating Patent Renewal File.";
                    xmlValidationObj.noError = false;
                }

            }
            catch (Exception ex)
            {
                // The local log path is built from two configuration values. The local entry
                // carries only the exception message, while the remote copy also carries the
                // exception type and stack trace.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The exception text replaces, rather than extends, any messages collected before
                // the failure.
                xmlValidationObj.errorMessage = ex.Message;
                xmlValidationObj.noError = false;
                try
                {
                    // A second client is created for the remote log. If sending fails, the empty
                    // catch drops that error so the result is still returned.
                    ApplicationServicesSoapClient applServicesWcf = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    applServicesWcf.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                { }

            }
            // The result is returned on the success path and on every handled failure path above.
            return xmlValidationObj;
        }

        /// <summary>
        /// Parses infile into one batch object with a record array, or returns null when the root
        /// element is missing or anything throws. Element names are matched case-insensitively
        /// through ToLower, and unknown elements are ignored at every level. Records and their
        /// nested items keep file order.
        /// </summary>
        private P10RestoreRenewObjectArray GetP10ObjectArray(string infile)
        {
            // Stays null unless a p10renew_restore_batch element is found; this is how the caller
            // tells a missing root apart from a parsed batch.
            P10RestoreRenewObjectArray P10ArrayObj = null;
            // Filled in place: batchObj when batchdetails is read, and p10ArrayObj once all
            // children of the root have been read.
            P10RestoreRenewObjectArray P10ArrayObjFin = new P10RestoreRenewObjectArray();
            P10RestoreRenewObject P10RestoreRenewObj = new P10RestoreRenewObject();
            P10FeesPayableObject P10FeesPayableObj = new P10FeesPayableObject();
            ApplicantObject applicantObj = new ApplicantObject();
            ApplicantObject applicantAddressObj = new ApplicantObject();
            RecordAttachmentsObject RecordAttachmentObj = new RecordAttachmentsObject();
            BatchObject batchObj = new BatchObject();
            P10RestoreRenewObject[] P10RestoreRenewArray;
            P10FeesPayableObject[] P10FeesPayableArray;
            ApplicantObject[] applicantArray;
            RecordAttachmentsObject[] RecordAttachmentsArray;
            // These four lists are shared across the whole parse. Each is cleared right after
            // being copied into its typed array, so the next record starts with an empty list.
            ArrayList xmlP10ArrayItems = new ArrayList();
            ArrayList xmlP10FeesItems = new ArrayList();
            ArrayList xmlP10ApplicantItems = new ArrayList();
            ArrayList xmlP10RecAttachmentsItems = new ArrayList();
            XmlDocument docOfITEMS = new XmlDocument();
            // Declared outside the try so that the finally block can close it however the parse
            // ends.
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(infile);
                // With WhitespaceHandling.None, formatting whitespace between elements does not
                // become nodes, so the child loops below see only elements and other markup.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // A null XmlResolver stops the reader from fetching external resources, such as an
                // external DTD or entities referenced by the file.
                reader.XmlResolver = null;
                // The whole file is loaded into memory before the walk starts. Malformed XML
                // throws here and ends in the catch with a null result.
                docOfITEMS.Load(reader);
                batchObj = new BatchObject();

                // The document's own children can include an XML declaration and comments besides
                // the root element, so the name test picks out the root.
                XmlNodeList P10RestoreRenew_Batch = docOfITEMS.ChildNodes;
                foreach (XmlNode nAssignmentItems in P10RestoreRenew_Batch)
                {
                    if (nAssignmentItems.Name.ToLower() == "p10renew_restore_batch")
                    {
                        XmlNodeList element_node = nAssignmentItems.ChildNodes;
                        foreach (XmlNode element_node01 in element_node)
                        {
                            // The root's children are either the batch header or one record each;
                            // elements with any other name are skipped.
                            if (element_node01.Name.ToLower() == "batchdetails")
                            {
                                foreach (XmlNode xmlBatchDetails in element_node01)
                                {
                                    // Each known header field copies the element text as is,
                                    // without trimming, and a later duplicate element overwrites
                                    // an earlier one.
                                    switch (xmlBatchDetails.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchObj.batchNumber = xmlBatchDetails.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = xmlBatchDetails.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = xmlBatchDetails.InnerText;
                                            break;
                                        case "recordcount":
                                            batchObj.recordCount = xmlBatchDetails.InnerText;
                                            break;
                                        // A blank or whitespace-only cost becomes "0"; any other
                                        // text is stored untrimmed. For example, "  " gives "0"
                                        // and " 150.50 " stays " 150.50 ".
                                        case "estimatedbatchcost":
                                            if (xmlBatchDetails.InnerText.Trim() != "")
                                            {
                                                batchObj.estimatedBatchCost = xmlBatchDetails.InnerText;
                                            }
                                            else
                                            {
                                                batchObj.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            batchObj.paymentMethod = xmlBatchDetails.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObj.creationDate = xmlBatchDetails.InnerText;
                                            break;
                                    }
                                }
                                // The same batchObj instance is assigned each time, so if the file
                                // holds two batchdetails elements their fields merge, with the
                                // later value winning.
                                P10ArrayObjFin.batchObj = batchObj;
                            }
                            else if (element_node01.Name.ToLower() == "p10renewrestore")
                            {
                                // Each p10renewrestore element fills P10RestoreRenewObj. Fields
                                // whose elements are absent keep the object's default values.
                                foreach (XmlNode xmlP10RestoreRenewDetails in element_node01)
                                {
                                    switch (xmlP10RestoreRenewDetails.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            P10RestoreRenewObj.applicationNumber = xmlP10RestoreRenewDetails.InnerText;
                                            break;
                                        case "useofficedata":
                                            // "true" in any case, or "1", gives true; anything
                                            // else, including "yes" or empty text, gives false.
                                            // The three fee flags below use the same rule.
                                            if (xmlP10RestoreRenewDetails.InnerText.ToLower() == "true" || xmlP10RestoreRenewDetails.InnerText == "1")
                                            {
                                                P10RestoreRenewObj.useOfficeData = true;
                                            }
                                            else
                                            {
                                                P10RestoreRenewObj.useOfficeData = false;
                                            }
                                            break;
                                        case "title":
                                             P10RestoreRenewObj.title = xmlP10RestoreRenewDetails.InnerText;
                                            break;
                                        case "uniquereference":
                                             P10RestoreRenewObj.uniqueReference = xmlP10RestoreRenewDetails.InnerText;
                                            break;
                                        case "fees_payable":
                                            // Instantiating the P10FeesPayableObj
                                            P10FeesPayableObj = new P10FeesPayableObject();
                                            // One fee object is added per child node of
                                            // fees_payable, whatever that child's name. Only
                                            // fees_item children get their fields filled, so any
                                            // other child adds an item with default values.
                                            foreach (XmlNode xmlP10FeesDetails in xmlP10RestoreRenewDetails.ChildNodes)
                                            {
                                                switch (xmlP10FeesDetails.Name.ToLower())
                                                {
                                                    case "fees_item":
                                                        foreach (XmlNode xmlP10FeesItemDetails in xmlP10FeesDetails.ChildNodes)
                                                        {
                                                            switch (xmlP10FeesItemDetails.Name.ToLower())
                                                            {
                                                                case "renewalyear":
                                                                    P10FeesPayableObj.renewalYear = xmlP10FeesItemDetails.InnerText;
                                                                    break;
                                                                case "renewalfees":
                                                                    if (xmlP10FeesItemDetails.InnerText.ToLower() == "true" || xmlP10FeesItemDetails.InnerText == "1")
                                                                    {
                                                                        P10FeesPayableObj.renewalFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        P10FeesPayableObj.renewalFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedrenewalfees":
                                                                    P10FeesPayableObj.estimatedRenewalFees = xmlP10FeesItemDetails.InnerText;
                                                                    break;
                                                                case "extentionfees":
                                                                    if (xmlP10FeesItemDetails.InnerText.ToLower() == "true" || xmlP10FeesItemDetails.InnerText == "1")
                                                                    {
                                                                        P10FeesPayableObj.extentionFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        P10FeesPayableObj.extentionFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedextentionfees":
                                                                    P10FeesPayableObj.estimatedExtentionFees = xmlP10FeesItemDetails.InnerText;
                                                                    break;
                                                                case "restorationfees":
                                                                    if (xmlP10FeesItemDetails.InnerText.ToLower() == "true" || xmlP10FeesItemDetails.InnerText == "1")
                                                                    {
                                                                        P10FeesPayableObj.restorationFees = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        P10FeesPayableObj.restorationFees = false;
                                                                    }
                                                                    break;
                                                                case "estimatedrestorationfees":
                                                                    P10FeesPayableObj.estimatedRestorationFees = xmlP10FeesItemDetails.InnerText;
                                                                    break;
                                                            }

                                                        }
                                                        break;

                                                }
                                                // The filled object goes into the shared list and a
                                                // new one is created, so each fee item is its own
                                                // instance rather than one object repeated.
                                                xmlP10FeesItems.Add(P10FeesPayableObj);
                                                P10FeesPayableObj = new P10FeesPayableObject();

                                            }
                                            // Copying into a typed array and then clearing lets
                                            // the list serve the next record; without Clear, a
                                            // second record would also receive the first record's
                                            // fees. Two items here give an array of length 2 and
                                            // leave an empty list.
                                            P10FeesPayableArray = new P10FeesPayableObject[xmlP10FeesItems.Count];
                                            xmlP10FeesItems.CopyTo(P10FeesPayableArray);
                                            xmlP10FeesItems.Clear();
                                            P10RestoreRenewObj.feesPayable = P10FeesPayableArray;
                                            break;

                                        case "applicants":
                                            // Applicants follow the same per-child pattern as fee
                                            // items. Each child of applicants adds one applicant,
                                            // but only children named applicant are filled in.
                                            applicantObj = new ApplicantObject();
                                            foreach (XmlNode xmlP10ApplicantsDetails in xmlP10RestoreRenewDetails.ChildNodes)
                                            {
                                                switch (xmlP10ApplicantsDetails.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode xmlP10ApplicantsItemDetails in xmlP10ApplicantsDetails.ChildNodes)
                                                        {
                                                            switch (xmlP10ApplicantsItemDetails.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantObj.name = xmlP10ApplicantsItemDetails.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantObj.address = xmlP10ApplicantsItemDetails.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantObj.countryCode = xmlP10ApplicantsItemDetails.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantObj.zipCode = xmlP10ApplicantsItemDetails.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantObj.town = xmlP10ApplicantsItemDetails.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantObj.phone = xmlP10ApplicantsItemDetails.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantObj.fax = xmlP10ApplicantsItemDetails.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantObj.email = xmlP10ApplicantsItemDetails.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Unlike the other flags, this one compares without
                                                                    // lowering case. Only "true" exactly, or "1", gives
                                                                    // true, so "True" gives false.
                                                                    if (xmlP10ApplicantsItemDetails.InnerText == "true" || xmlP10ApplicantsItemDetails.InnerText == "1")
                                                                    {
                                                                        applicantObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObj.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }

                                                        }
                                                        break;
                                                }
                                                xmlP10ApplicantItems.Add(applicantObj);
                                                applicantObj = new ApplicantObject();
                                            }
                                            // Copied and cleared like the fee list, so each record
                                            // gets only its own applicants.
                                            applicantArray = new ApplicantObject[xmlP10ApplicantItems.Count];
                                            xmlP10ApplicantItems.CopyTo(applicantArray);
                                            xmlP10ApplicantItems.Clear();
                                            P10RestoreRenewObj.applicant = applicantArray;
                                            break;

                                        case "addressforservice":
                                            // The address for service is one object read from the
                                            // direct children of addressforservice, with no nested
                                            // item element. A record without this element keeps
                                            // its default addressForService.
                                            applicantAddressObj = new ApplicantObject();
                                            foreach (XmlNode xmlP10AddressDetails in xmlP10RestoreRenewDetails.ChildNodes)
                                            {
                                                switch (xmlP10AddressDetails.Name.ToLower())
                                                {
                                                    case "name":
                                                        applicantAddressObj.name = xmlP10AddressDetails.InnerText;
                                                        break;
                                                    case "address":
                                                        applicantAddressObj.address = xmlP10AddressDetails.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        applicantAddressObj.countryCode = xmlP10AddressDetails.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        applicantAddressObj.zipCode = xmlP10AddressDetails.InnerText;
                                                        break;
                                                    case "town":
                                                        applicantAddressObj.town = xmlP10AddressDetails.InnerText;
                                                        break;
                                                    case "phone":
                                                        applicantAddressObj.phone = xmlP10AddressDetails.InnerText;
                                                        break;
                                                    case "fax":
                                                        applicantAddressObj.fax = xmlP10AddressDetails.InnerText;
                                                        break;
                                                    case "email":
                                                        applicantAddressObj.email = xmlP10AddressDetails.InnerText;
                                                        break;
                                                }

                                            }
                                            // A second addressforservice element in the same
                                            // record replaces the first.
                                            P10RestoreRenewObj.addressForService = applicantAddressObj;
                                            break;

                                        case "recordattachements":
                                            // Attachments follow the per-child pattern. Each child
                                            // of recordattachements adds one entry, but only
                                            // children named recordattachment are filled in.
                                            RecordAttachmentObj = new RecordAttachmentsObject();
                                            foreach (XmlNode xmlP10RecAttachDetails in xmlP10RestoreRenewDetails.ChildNodes)
                                            {
                                                switch (xmlP10RecAttachDetails.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode xmlP10RecAttachItemDetails in xmlP10RecAttachDetails.ChildNodes)
                                                        {
                                                            switch (xmlP10RecAttachItemDetails.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    RecordAttachmentObj.fileDescription = xmlP10RecAttachItemDetails.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    // Every dot is removed and a single leading dot is
                                                                    // added, so "pdf" and ".pdf" both become ".pdf", and
                                                                    // "x.pdf" becomes ".xpdf".
                                                                    RecordAttachmentObj.fileExtension = "." + xmlP10RecAttachItemDetails.InnerText.Replace(".","");
                                                                    break;
                                                                case "filetype":
                                                                    RecordAttachmentObj.fileType = xmlP10RecAttachItemDetails.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    RecordAttachmentObj.fileField = xmlP10RecAttachItemDetails.InnerText;
                                                                    break;
                                                            }

                                                        }
                                                        break;

                                                }
                                                xmlP10RecAttachmentsItems.Add(RecordAttachmentObj);
                                                RecordAttachmentObj = new RecordAttachmentsObject();

                                            }
                                            RecordAttachmentsArray = new RecordAttachmentsObject[xmlP10RecAttachmentsItems.Count];
                                            xmlP10RecAttachmentsItems.CopyTo(RecordAttachmentsArray);
                                            xmlP10RecAttachmentsItems.Clear();
                                            P10RestoreRenewObj.recAttachments = RecordAttachmentsArray;
                                            break;


                                    }

                                }
                                // The record is added once all its child elements are read, and a
                                // new instance is created so that no two records share one object.
                                xmlP10ArrayItems.Add(P10RestoreRenewObj);
                                P10RestoreRenewObj = new P10RestoreRenewObject();
                            }

                        }
                        // Runs after all root children are read. A root with no p10renewrestore
                        // elements yields an empty record array, not null.
                        P10RestoreRenewArray = new P10RestoreRenewObject[xmlP10ArrayItems.Count];
                        xmlP10ArrayItems.CopyTo(P10RestoreRenewArray);
                        xmlP10ArrayItems.Clear();
                        P10ArrayObjFin.p10ArrayObj = P10RestoreRenewArray;
                        // Only here does the method's result become non-null.
                        P10ArrayObj = P10ArrayObjFin;
                    }
                }

            }
            catch (Exception ex)
            {
                // Parse failures are logged locally, then the result is forced to null so the
                // caller reports a general file error instead of using a half-built batch.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                P10ArrayObj = null;
                try
                {
                    ApplicationServicesSoapClient applServicesWcf = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    applServicesWcf.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                { }
            }
            finally
            {
                // Closing in finally releases the file whether loading succeeded or threw. reader
                // stays null if its constructor threw, which is why it is checked first.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return P10ArrayObj;
        }
    }
}

/*
 * Checks a TM5 batch file, read into a batch header and an array of records, before it is
 * uploaded, and gathers the failures into one xmlValidationObject whose errorType and errorMessage
 * the caller reads. DetailedTM5Validation first checks the header locally and against the server,
 * then looks for repeated application numbers, then walks the records in order. For each record it
 * asks the server for the application's state and compares the file's fee claims with the fees
 * GetRenewalFeesObject works out from expiry, today and registration dates. Most record failures
 * append a message and stop the walk, so the report usually ends at the first bad record. An
 * exception escaping the checks is logged and replaces the collected message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TorteVik.CUBAApplicationWS;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net;
using System.Security.Cryptography;
using System.Globalization;
using System.Diagnostics;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        // Make a detailed validation on the TM5 xml file before uploading it on the client database
        /// <summary>
        /// Make a detailed validation on the TM5 xml file before uploading it on the client database
        /// </summary>
        /// <param name="infile">File to validate</param>
        /// <param name="userPKID">User account pkid</param>
        private xmlValidationObject DetailedTM5Validation(String infile, String userPKID)
        {
            // Every check writes into this one object. errorType holds whatever the last failing
            // check wrote, while errorMessage grows by appending, with most messages ending in
            // \n\r.
            xmlValidationObject validationObject = new xmlValidationObject();

            try
            {
                // This one client serves the batch check, the per-record application checks and
                // GetOfficialDateTime below. ServicePointManager.SecurityProtocol is a
                // process-wide static, so the Tls12 value set next also governs every later
                // connection the program opens.
                ApplicationServicesSoapClient client = new ApplicationServicesSoapClient();
                //Establish connection using Tls12 security protocol
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                //Get CALVIVAN server date & time
                DateTime serverTime;
                try
                {
                    serverTime = DateTime.Parse(client.GetServerTimeStamp());
                }
                catch (Exception)
                {
                    //As system fall back, use local time, when no connection can be made. 
                    serverTime = DateTime.Now;
                }

                TM5RestoreRenewObjectArray tm5Object = new TM5RestoreRenewObjectArray();

                // The instance created on the line above is replaced at once. A null result from
                // GetTM5ObjectArray sends control to the else branch near the end, which reports
                // only a generic file error.
                tm5Object = GetTM5ObjectArray(infile);

                if (tm5Object != null)
                {
                    //Validate the batch object
                    if (tm5Object.batchObj.batchNumber == "")
                    {
                        // Header checks do not stop at the first failure: each one appends its own
                        // message, so one file can report several header problems together.
                        validationObject.errorType = "B";
                        validationObject.errorMessage = validationObject.errorMessage + "Batch number cannot empty.\n\r";
                    }
                    // Asks the server whether this batch number is already known for this file
                    // name and user. Only a stringValue of exactly "0" counts as unused. When the
                    // service reports noError as false, no message is added and validation goes
                    // on. This call runs even when the batch number was found empty above.
                    operationResponse submittedUniqueBatchCheck = client.CheckBatchExistence(tm5Object.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "1", GlobalVariables.servKey);
                    if (submittedUniqueBatchCheck.noError)
                    {
                        if (submittedUniqueBatchCheck.stringValue != "0")
                        {
                            validationObject.errorType = "B";
                            validationObject.errorMessage = validationObject.errorMessage + "Batch number already submitted.\n\r";
                        }
                    }
                    // recordCount is compared as text, so only empty, null or the exact text "0"
                    // fail this check.
                    if (tm5Object.batchObj.recordCount == "" || tm5Object.batchObj.recordCount == "0" || tm5Object.batchObj.recordCount == null)
                    {
                        validationObject.errorType = "B";
                        validationObject.errorMessage = validationObject.errorMessage + "Record count in the batch cannot be zero.\n\r";
                    }
                    if (tm5Object.batchObj.paymentMethod == "" || tm5Object.batchObj.paymentMethod == null)
                    {
                        validationObject.errorType = "B";
                        validationObject.errorMessage = validationObject.errorMessage + "Paymet method cannot null.\n\r";
                    }
                    // A null or empty payment method also differs from "AA", so such a batch
                    // collects both this message and the one above.
                    if (tm5Object.batchObj.paymentMethod != "AA")
                    {
                        validationObject.errorType = "B";
                        validationObject.errorMessage = validationObject.errorMessage + "Paymet method can only be AA.\n\r";
                    }

                    //Validate records
                    //General record validation

                    //Checking application duplicates
                    if (validationObject.errorMessage == "")
                    {
                        // This block runs only while errorMessage is still exactly empty, so any
                        // header failure above skips both the duplicate scan and the record walk.
                        // The array copies the application numbers in file order.
                        String[] arr = new String[tm5Object.tm5ArrayObj.Length];

                        for (int i = 0; i < tm5Object.tm5ArrayObj.Length; i++)
                        {
                            arr[i] = tm5Object.tm5ArrayObj[i].applicationNumber;
                        }
                        // CheckRepeatingItems returns an empty string when it finds no repeats;
                        // any other text is appended as the error, followed by ".\n\r".
                        String duplicatesCheckResult = CheckRepeatingItems(arr);
                        if (duplicatesCheckResult != "")
                        {
                            validationObject.errorType = "B";
                            validationObject.errorMessage = validationObject.errorMessage + duplicatesCheckResult + ".\n\r";
                        }
                    }

                    // This is a second gate: a duplicate report from the scan above also prevents
                    // the per-record walk.
                    if (validationObject.errorMessage == "")
                    {
                        for (int i = 0; i < tm5Object.tm5ArrayObj.Length; i++)
                        {
                            // Messages use 1-based positions, so index 0 is reported as "position
                            // 1".
                            Int32 recordPosition = i + 1;
                            // Because of Trim, a whitespace-only number counts as empty. A null
                            // number would throw here and end in the outer catch, whose message
                            // then replaces everything collected so far.
                            if (tm5Object.tm5ArrayObj[i].applicationNumber.Trim() == "")
                            {
                                validationObject.errorType = "B";
                                validationObject.errorMessage = validationObject.errorMessage + "Application number cannot be empty on record at position " + recordPosition + ".\n\r";
                                break;
                            }
                            if (tm5Object.tm5ArrayObj[i].applicationNumber.Trim() != "")
                            {
                                // The length is measured on the untrimmed value, so surrounding
                                // spaces count toward the 50-character limit.
                                if (tm5Object.tm5ArrayObj[i].applicationNumber.Length > 50)
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Application number is more than 50 characters long on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + " \n\r ";
                                    break;
                                }
                            }

                            //Validate the application on the server
                            RenewalValidationResponse applicationDetails = new RenewalValidationResponse();
                            try
                            {
                                // Asks the server for this application's record, status and expiry
                                // date, using the user's id and the shared service key.
                                applicationDetails = client.ValidateApplication(userPKID, "", "TM5", tm5Object.tm5ArrayObj[i].applicationNumber.ToString(), "1", GlobalVariables.servKey);
                            }
                            catch (Exception ex)
                            {
                                //Make a service related error
                                validationObject.errorType = "B";
                                // A thrown call counts as a connection failure: the message is
                                // appended, a best-effort report goes to the server through a new
                                // client, and the walk stops. The empty catch keeps a failed
                                // report from replacing the validation message.
                                validationObject.errorMessage = validationObject.errorMessage + "Status validation not completed on record at position " + recordPosition + " due to connection error. Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";

                                try
                                {
                                    ApplicationServicesSoapClient errorLogClient = new ApplicationServicesSoapClient();
                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    errorLogClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "SOAP", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                                }
                                catch (Exception) { }
                                break;
                            }
                            
                            // A response with noError false goes to the else branch further down,
                            // which adds a "not completed" message and stops the walk.
                            if(applicationDetails.noError)
                            {
                                // This string works only as a per-record marker. It is set to the
                                // current index when the server returns an empty applicationPKID,
                                // and the status and date checks below compare it with
                                // i.ToString() to learn whether this record was already flagged as
                                // unknown. For index 2 the marker becomes "2".
                                String existanceAndStatusMessage = "";
                                if (applicationDetails.applicationPKID == "")
                                {
                                    existanceAndStatusMessage = i.ToString();
                                    // An unknown application is marked "A" and does not break, so
                                    // the walk goes on to the next checks and to later records.
                                    validationObject.errorType = "A";
                                    validationObject.errorMessage = validationObject.errorMessage + "Trade mark with application number " + tm5Object.tm5ArrayObj[i].applicationNumber + " does not exist. Please contact CALVIVAN support.\n\r" ;
                                }

                                // For a known application, a status that ValidTMRenewalStatus
                                // rejects is a "B" error that ends the walk. For an application
                                // already marked unknown, the same message is added as "A" and the
                                // walk continues.
                                if (!ValidTMRenewalStatus(applicationDetails.status))
                                {
                                    if (existanceAndStatusMessage != i.ToString())
                                    {
                                        validationObject.errorType = "B";
                                        validationObject.errorMessage = validationObject.errorMessage + "Trade mark with application number " + tm5Object.tm5ArrayObj[i].applicationNumber + ", is not renewable. Please contact CALVIVAN support.\n\r";
                                        break;
                                    }
                                    else
                                    {
                                        validationObject.errorType = "A";
                                        validationObject.errorMessage = validationObject.errorMessage + "Trade mark with application number " + tm5Object.tm5ArrayObj[i].applicationNumber + ", is not renewable. Please contact CALVIVAN support.\n\r";
                                    }
                                }

                                // This uses the same pattern for the expiry date and status check:
                                // "B" and stop for a known application, "A" and continue for one
                                // already marked unknown.
                                if (!ValidTMRenewalDate(applicationDetails.expiryDate, applicationDetails.status))
                                {
                                    if (existanceAndStatusMessage != i.ToString())
                                    {
                                        validationObject.errorType = "B";
                                        validationObject.errorMessage = validationObject.errorMessage + "Trade mark expiry date and/or status is not renewable for application number " + tm5Object.tm5ArrayObj[i].applicationNumber + ". Please verify mark status or contact CALVIVAN support.\n\r";
                                        break;
                                    }
                                    else
                                    {
                                        validationObject.errorType = "A";
                                        validationObject.errorMessage = validationObject.errorMessage + "Trade mark expiry date and/or status is not renewable for application number " + tm5Object.tm5ArrayObj[i].applicationNumber + ". Please verify mark status or contact CALVIVAN support.\n\r";
                                    }
                                }
                            }
                            else
                            {
                                //Make a service related error
                                validationObject.errorType = "B";
                                validationObject.errorMessage = validationObject.errorMessage + "Status validation not completed on record at position " + recordPosition + " . Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                break;
                            }

                            //Validating the FFeesPayable object
                            if (tm5Object.tm5ArrayObj[i].feesPayable == null)
                            {
                                // Records marked "A" above also reach the fee checks. An unknown
                                // application can therefore still end the walk here with a "B"
                                // error, which overwrites the earlier "A" in errorType.
                                validationObject.errorType = "B";
                                validationObject.errorMessage = validationObject.errorMessage + "Fees payable object cannot be empty on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                break;
                            }

                            // This fails only when all three estimate strings are null. An empty
                            // string is not null, so it passes here, and the amount comparisons
                            // below skip it.
                            if (tm5Object.tm5ArrayObj[i].feesPayable.estimatedAdditionalFees == null && tm5Object.tm5ArrayObj[i].feesPayable.estimatedRenewalFees == null && tm5Object.tm5ArrayObj[i].feesPayable.estimatedRestorationFees == null)
                            {
                                validationObject.errorType = "B";
                                validationObject.errorMessage = validationObject.errorMessage + "Fees payable object must have at least 1 payable fee transaction on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                break;
                            }

                            // At least one of the three fee flags must be claimed.
                            if (!tm5Object.tm5ArrayObj[i].feesPayable.additionalFees && !tm5Object.tm5ArrayObj[i].feesPayable.renewalFees && !tm5Object.tm5ArrayObj[i].feesPayable.restorationFees)
                            {
                                validationObject.errorType = "B";
                                validationObject.errorMessage = validationObject.errorMessage + "Fees payable object must have at least 1 payable fee transaction on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                break;
                            }

                            //Calculate the actual fees
                            TM5FeesPayableObject feesObject = new TM5FeesPayableObject();
                            // Works out the expected fees again for comparison. The file's expiry
                            // date is first passed through the server's GetOfficialDateTime, and
                            // today's local date is formatted yyyy-MM-dd, so that
                            // GetRenewalFeesObject can parse both. That method makes one more
                            // server call for each record.
                            feesObject = GetRenewalFeesObject(client.GetOfficialDateTime(tm5Object.tm5ArrayObj[i].expiryDate), DateTime.Now.ToString("yyyy-MM-dd"), tm5Object.tm5ArrayObj[i].applicationNumber.Trim());

                            //renewal fees
                            if (tm5Object.tm5ArrayObj[i].feesPayable.renewalFees && !String.IsNullOrEmpty(tm5Object.tm5ArrayObj[i].feesPayable.estimatedRenewalFees))
                            {
                                // Amounts are compared only when the file claims the fee and gives
                                // an estimate. Both sides are parsed with the invariant culture,
                                // so "." is the decimal separator on any machine and "260.00"
                                // matches the computed "260". Text that is not a number throws and
                                // ends in the outer catch.
                                if (double.Parse(tm5Object.tm5ArrayObj[i].feesPayable.estimatedRenewalFees, CultureInfo.InvariantCulture) != double.Parse(feesObject.estimatedRenewalFees, CultureInfo.InvariantCulture))
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Fees payable object does not correspond with renewal calculation. Check renewal fees on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }
                            }
                            // The flag must match even when no amount was compared above.
                            // GetRenewalFeesObject sets renewalFees true in every branch, so a
                            // record that leaves renewalFees false always fails here.
                            if (tm5Object.tm5ArrayObj[i].feesPayable.renewalFees != feesObject.renewalFees)
                            {
                                validationObject.errorType = "B";
                                validationObject.errorMessage = validationObject.errorMessage + "Fees payable object does not correspond with renewal calculation. Check renewal fees on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                break;
                            }

                            //additional fees
                            if (tm5Object.tm5ArrayObj[i].feesPayable.additionalFees && !String.IsNullOrEmpty(tm5Object.tm5ArrayObj[i].feesPayable.estimatedAdditionalFees))
                            {
                                // Follows the same rule as the renewal amount, for the additional
                                // fee, which is computed as "48" or "0".
                                if (double.Parse(tm5Object.tm5ArrayObj[i].feesPayable.estimatedAdditionalFees, CultureInfo.InvariantCulture) != double.Parse(feesObject.estimatedAdditionalFees, CultureInfo.InvariantCulture))
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Fees payable object does not correspond with actual renewal calculation. Check additional fees on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }
                            }
                            // The additional-fee flag must equal the computed one. For example, a
                            // record not yet expired is computed without an additional fee, so
                            // claiming one fails here.
                            if (tm5Object.tm5ArrayObj[i].feesPayable.additionalFees != feesObject.additionalFees)
                            {
                                validationObject.errorType = "B";
                                validationObject.errorMessage = validationObject.errorMessage + "Fees payable object does not correspond with actual renewal calculation. Check additional fees on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                break;
                            }

                            //restoration fees
                            if (tm5Object.tm5ArrayObj[i].feesPayable.restorationFees && !String.IsNullOrEmpty(tm5Object.tm5ArrayObj[i].feesPayable.estimatedRestorationFees))
                            {
                                // Follows the same rule again, for the restoration amount, which
                                // is computed as "145" or "0".
                                if (double.Parse(tm5Object.tm5ArrayObj[i].feesPayable.estimatedRestorationFees, CultureInfo.InvariantCulture) != double.Parse(feesObject.estimatedRestorationFees, CultureInfo.InvariantCulture))
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Fees payable object does not correspond with actual restoration calculation. Check restoration fees on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }
                            }
                            // The restoration flag must equal the computed one. Claiming
                            // restoration for a record the calculation places in the 48
                            // additional-fee case fails here.
                            if (tm5Object.tm5ArrayObj[i].feesPayable.restorationFees != feesObject.restorationFees)
                            {
                                validationObject.errorType = "B";
                                validationObject.errorMessage = validationObject.errorMessage + "Fees payable object does not correspond with actual restoration calculation. Check restoration fees on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                break;
                            }

                            //Validate the record
                            //Use office data = false
                            if (!tm5Object.tm5ArrayObj[i].useOfficeData)
                            {
                                //International classification code
                                if (tm5Object.tm5ArrayObj[i].internationalClassificationNumber == "" || tm5Object.tm5ArrayObj[i].internationalClassificationNumber == "0")
                                {
                                    // The checks from here to the end of the loop run only when
                                    // useOfficeData is false. With it true, a record passes once
                                    // its fee checks succeed.
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "International classification code is not correct on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }

                                // int.Parse on text that is not a number throws and ends in the
                                // outer catch. Numbers must lie in 1..45 inclusive, so "45" passes
                                // and "46" fails.
                                if (int.Parse(tm5Object.tm5ArrayObj[i].internationalClassificationNumber) > 45 || int.Parse(tm5Object.tm5ArrayObj[i].internationalClassificationNumber) < 1)
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "International classification code is not correct on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }

                                //Capturing denomination / device
                                if (!tm5Object.tm5ArrayObj[i].displayDevice && tm5Object.tm5ArrayObj[i].denomination == "")
                                {
                                    // Without a device, the record must carry denomination text.
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Denomination cannot be empty on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }
                                // This null check must stay ahead of the imageData and extension
                                // checks below, which read drawing whenever displayDevice is true.
                                if (tm5Object.tm5ArrayObj[i].displayDevice && tm5Object.tm5ArrayObj[i].drawing == null)
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Device flag is set to true but the actual device is missing on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }
                                // Without a device, a drawing is an error only when it carries
                                // imageData. An empty drawing object is accepted.
                                if (!tm5Object.tm5ArrayObj[i].displayDevice && tm5Object.tm5ArrayObj[i].drawing != null)
                                {
                                    if (tm5Object.tm5ArrayObj[i].drawing.imageData != null)
                                    {
                                        validationObject.errorType = "B";
                                        validationObject.errorMessage = validationObject.errorMessage + "Device flag is set to false but the actual device has been found on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                        break;
                                    }
                                }
                                if (tm5Object.tm5ArrayObj[i].displayDevice && tm5Object.tm5ArrayObj[i].drawing.imageData == null)
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Device flag is set to true but the actual device is missing on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }
                                // The extension must be given whenever displayDevice is true.
                                if (tm5Object.tm5ArrayObj[i].displayDevice && tm5Object.tm5ArrayObj[i].drawing.extenstion == "")
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Device flag is set to true but the image extension is not specified on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + "\n\r";
                                    break;
                                }
                                if (tm5Object.tm5ArrayObj[i].displayDevice && tm5Object.tm5ArrayObj[i].drawing.extenstion != "")
                                {
                                    // ToLower is applied before comparing, so the extension is
                                    // accepted in any letter case, with or without a leading dot.
                                    // For example, "PNG" and ".Png" pass, while ".tif" fails.
                                    if (tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != ".jpg" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != ".png" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != ".jpeg" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != ".bmp" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != ".gif" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != ".tiff" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != "jpg" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != "png" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != "jpeg" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != "bmp" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != "gif" && tm5Object.tm5ArrayObj[i].drawing.extenstion.ToLower() != "tiff")
                                    {
                                        validationObject.errorType = "B";
                                        validationObject.errorMessage = validationObject.errorMessage + "Device flag is set to true but the image extension is not supported on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                        break;
                                    }
                                }

                                //Capturing address for service
                                if (tm5Object.tm5ArrayObj[i].addressForService == null)
                                {
                                    // An address for service is required for every record that
                                    // does not use office data.
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Address for service cannot be empty on record at position " + recordPosition + ".\n\r";
                                    break;
                                }
                                if (tm5Object.tm5ArrayObj[i].addressForService != null)
                                {
                                    if (tm5Object.tm5ArrayObj[i].addressForService.name == "")
                                    {
                                        validationObject.errorType = "B";
                                        validationObject.errorMessage = validationObject.errorMessage + "Address for service name cannot be empty on record at position " + recordPosition + ".\n\r";
                                        break;
                                    }
                                    if (tm5Object.tm5ArrayObj[i].addressForService.address == "")
                                    {
                                        validationObject.errorType = "B";
                                        validationObject.errorMessage = validationObject.errorMessage + "Address for service's address cannot be empty on record at position " + recordPosition + ".\n\r";
                                        break;
                                    }
                                    // The country code must be exactly "ZA". The comparison is
                                    // case-sensitive, so "za" fails.
                                    if (tm5Object.tm5ArrayObj[i].addressForService.countryCode != "ZA")
                                    {
                                        validationObject.errorType = "B";
                                        validationObject.errorMessage = validationObject.errorMessage + "Address for service's country code is invalid on record at position " + recordPosition + ".\n\r";
                                        break;
                                    }
                                    if (tm5Object.tm5ArrayObj[i].addressForService.email == "")
                                    {
                                        validationObject.errorType = "B";
                                        validationObject.errorMessage = validationObject.errorMessage + "Address for service's email address cannot be blank at position " + recordPosition + ".\n\r";
                                        break;
                                    }
                                    if (tm5Object.tm5ArrayObj[i].addressForService.email != "")
                                    {
                                        // The address is checked only after it is known to be
                                        // non-empty. IsValidEmail decides the format.
                                        if (!IsValidEmail(tm5Object.tm5ArrayObj[i].addressForService.email))
                                        {
                                            validationObject.errorType = "B";
                                            validationObject.errorMessage = validationObject.errorMessage + "Address for service's email is not valid at position " + recordPosition + ".\n\r";
                                            break;
                                        }
                                    }
                                }

                                //Capturing applicant details
                                if (tm5Object.tm5ArrayObj[i].applicant == null)
                                {
                                    // An applicant array is required. An empty array passes,
                                    // because the name loop below then never runs.
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Applicant details cannot be empty on record at position " + recordPosition + ".\n\r";
                                    break;
                                }
                                if (tm5Object.tm5ArrayObj[i].applicant != null)
                                {
                                    // The break here leaves the applicant loop, and the flag then
                                    // stops the outer record loop as well.
                                    bool applicantNameEmpty = false;
                                    for (int ci = 0; ci < tm5Object.tm5ArrayObj[i].applicant.Length; ci++)
                                    {
                                        // Each applicant's name must be non-empty. The first empty
                                        // one stops both loops.
                                        if (tm5Object.tm5ArrayObj[i].applicant[ci].name == "")
                                        {
                                            validationObject.errorType = "B";
                                            validationObject.errorMessage = validationObject.errorMessage + "Applicant name cannot be empty on record at position " + recordPosition + ".\n\r";
                                            applicantNameEmpty = true;
                                            break;
                                        }
                                    }
                                    if (applicantNameEmpty)
                                    {
                                        break;
                                    }
                                }

                                // The attachment checks run last, in order: extension, description
                                // length, then type code with "TM" as the second argument. Each
                                // has its own message stating the limit it enforces.
                                if (!ValidRecordExtension(tm5Object.tm5ArrayObj[i].recAttachments))
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Invalid document extension on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + ". Only pdf files can be attached. \n\r";
                                    break;
                                }
                                if (!ValidRecordDescription(tm5Object.tm5ArrayObj[i].recAttachments))
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Invalid document description length on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + ". Maximum description length is 255. \n\r";
                                    break;
                                }
                                if (!ValidRecordType(tm5Object.tm5ArrayObj[i].recAttachments, "TM"))
                                {
                                    validationObject.errorType = "B";
                                    validationObject.errorMessage = validationObject.errorMessage + "Invalid document type code on record at position " + recordPosition + ". Application No. " + tm5Object.tm5ArrayObj[i].applicationNumber + ". Please check system help for allowed document type codes. \n\r";
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // This assigns rather than appends, so for a file that could not be read, this
                    // is the only message.
                    validationObject.errorType = "B";
                    validationObject.errorMessage = "Error Validating Trademark File.";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the checks above lands here. It is written to the local log
                // file, whose path is joined from two configuration values. errorMessage is then
                // replaced by the exception text, which discards any messages collected before the
                // failure.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                validationObject.errorType = "B";
                validationObject.errorMessage = ex.Message;
                try
                {
                    ApplicationServicesSoapClient client = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // This reports to the server on a fresh client on a best-effort basis. The
                    // empty catch keeps a reporting failure from escaping the method.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
                // All exceptions are caught above, so this line is always reached, and the caller
                // always receives an object.
                return validationObject;
        }

        //Make calculation
        private TM5FeesPayableObject GetRenewalFeesObject(String expiryDate, String renewalDate, String applicationNumber)
        {
            // Decides which fee types apply and their amounts, as strings, from the expiry date,
            // the renewal date the caller passes (today) and the registration date the server
            // holds for the application. There are three outcomes: renewal only (260) when not yet
            // expired; renewal plus additional (48) when expired within seven months, or when
            // registered after expiry within the last 30 days; renewal plus restoration (145)
            // otherwise.
            TM5FeesPayableObject result = new TM5FeesPayableObject();
            ApplicationServicesSoapClient client = new ApplicationServicesSoapClient();
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            operationResponse registrationDateResponse = new operationResponse();
            String registrationDate = "";
            registrationDateResponse = client.GetRegistrationDate(applicationNumber, "<service-key>");
            // The registration date stays empty when the server reports an error or returns an
            // empty value. In that case a record expired more than seven months ago always gets
            // the restoration fee.
            if (registrationDateResponse.noError && registrationDateResponse.stringValue != "") { registrationDate = registrationDateResponse.stringValue; }
            

            // An expiry on or after the renewal date is the not-yet-expired case at the final
            // else: renewal fee only.
            if (DateTime.Parse(expiryDate) < DateTime.Parse(renewalDate))
            {
                // The test holds only once the renewal date lies whole days beyond seven months
                // after expiry. For example, three months after expiry the difference is negative,
                // giving renewal plus 48. Nine months after expiry it is positive, so the
                // registration date decides.
                if ((DateTime.Parse(renewalDate) - DateTime.Parse(expiryDate).AddMonths(7)).Days > 0)
                {
                    if (registrationDate != "")
                    {
                        // Registration must fall after expiry and no more than 30 days before the
                        // current clock time (DateTime.Now, not renewalDate). Registered 10 days
                        // ago gives renewal plus 48; registered 40 days ago gives renewal plus
                        // 145.
                        if (DateTime.Parse(registrationDate) > DateTime.Parse(expiryDate) && !((DateTime.Now - DateTime.Parse(registrationDate)).Days > 30))
                        {
                            result.estimatedRenewalFees = "260";
                            result.renewalFees = true;
                            result.estimatedRestorationFees = "0";
                            result.restorationFees = false;
                            result.estimatedAdditionalFees = "48";
                            result.additionalFees = true;
                        }
                        else
                        {
                            result.estimatedRenewalFees = "260";
                            result.renewalFees = true;
                            result.estimatedRestorationFees = "145";
                            result.restorationFees = true;
                            result.estimatedAdditionalFees = "0";
                            result.additionalFees = false;
                        }
                    }
                    else
                    {
                        result.estimatedRenewalFees = "260";
                        result.renewalFees = true;
                        result.estimatedRestorationFees = "145";
                        result.restorationFees = true;
                        result.estimatedAdditionalFees = "0";
                        result.additionalFees = false;
                    }
                }
                else
                {
                    // Expired, but still within seven months of expiry: renewal plus the 48
                    // additional fee, no restoration.
                    result.estimatedRenewalFees = "260";
                    result.renewalFees = true;
                    result.estimatedRestorationFees = "0";
                    result.restorationFees = false;
                    result.estimatedAdditionalFees = "48";
                    result.additionalFees = true;
                }
            }
            else
            {
                // Not yet expired: renewal 260 only, with both other fees at "0" and their flags
                // false.
                result.estimatedRenewalFees = "260";
                result.renewalFees = true;
                result.estimatedRestorationFees = "0";
                result.restorationFees = false;
                result.estimatedAdditionalFees = "0";
                result.additionalFees = false;
            }
            // The strings returned here are parsed with the invariant culture by
            // DetailedTM5Validation and compared with the file's estimates.
            return result;
        }
    }
}

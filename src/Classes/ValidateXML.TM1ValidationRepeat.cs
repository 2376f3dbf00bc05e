/*
 * Reads a trade mark application batch from an XML file into typed objects and checks it before
 * submission, returning any problems as text in an xmlValidationObject. DetailedTM1Validation
 * drives the work: it asks the remote application service for its clock, calls GetTM1ObjectArray
 * to parse the file, then runs batch checks, a duplicate reference check and per-record checks in
 * that order. Each later stage runs only when the earlier ones left no message. GetTM1ObjectArray
 * walks the document by element name, ignoring case, and builds one record per application element
 * with its applicants, priorities, associations, attachments and drawing. Both methods log
 * unexpected exceptions locally and, where possible, to the remote service, then turn them into an
 * error message or a null result.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using TorteVik.CUBAApplicationWS;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Net;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region[Detailed Applications]
        /// <summary>
        /// Collects every problem in returnObj.errorMessage, one line per problem, each ending in
        /// "\n\r". infile is the path of the XML batch and userPKID is handed to the batch
        /// existence lookup. The batch checks all run and can add several lines. The duplicate
        /// check and the per-record checks run only while the message still equals the empty
        /// string, so they see only batches that passed the checks before them.
        /// </summary>
        private xmlValidationObject DetailedTM1Validation(string infile, string userPKID)
        {
            xmlValidationObject returnObj = new xmlValidationObject();

            try
            {
                // One client serves this whole validation: the existence lookup and every priority
                // period lookup below use it. The TLS 1.2 setting is process-wide on
                // ServicePointManager and takes effect before the first call goes out.
                ApplicationServicesSoapClient cuba = new ApplicationServicesSoapClient();
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                DateTime serverTime;
                try
                {
                    // The service's clock is the reference for the priority date checks, so the
                    // local machine's clock does not decide them. If the call or the parse fails,
                    // local time is used instead and validation continues.
                    serverTime = DateTime.Parse(cuba.GetServerTimeStamp());
                }
                catch (Exception) { serverTime = DateTime.Now; }

                TM1NewMarksObjectArray givenTM1Details = new TM1NewMarksObjectArray();
                // The instance made on the previous line is replaced at once. GetTM1ObjectArray
                // returns null when the file cannot be loaded or has no tm1newmarks_batch root,
                // which leads to the generic message in the else branch.
                givenTM1Details = GetTM1ObjectArray(infile);

                if (givenTM1Details != null)
                {
                    #region[Batch Checks]
                    // Batch checks do not stop at the first failure. Each adds its own line, so a
                    // file with an empty batch number and a wrong payment method gets both
                    // messages.
                    if (givenTM1Details.batchObj.batchNumber == "")
                    {
                        returnObj.errorMessage = returnObj.errorMessage + "Batch number cannot empty." + "\n\r";
                    }
                    #region[Batch Existence Check]
                    //Check if ifle has already been submitted
                    operationResponse filecheck = cuba.CheckBatchExistence(givenTM1Details.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "1", GlobalVariables.servKey);
                    // The lookup receives the batch number and the file name without its folder.
                    // Only a response with noError true and a stringValue other than "0" adds the
                    // message. A response with noError false adds nothing and validation goes on.
                    if (filecheck.noError == true)
                    {
                        //Has been submitted
                        if (filecheck.stringValue != "0")
                        {
                            returnObj.errorMessage = returnObj.errorMessage + "Batch number already submitted." + "\n\r";
                        }
                    }
                    #endregion
                    // A null, empty or "0" record count is rejected. Any other text passes here,
                    // since the count is neither parsed nor compared with the number of
                    // application elements read.
                    if ((givenTM1Details.batchObj.recordCount == "" || givenTM1Details.batchObj.recordCount == "0") || givenTM1Details.batchObj.recordCount == null)
                    {
                        returnObj.errorMessage = returnObj.errorMessage + "Record count in the batch cannot be zero." + "\n\r";
                    }

                    //Payment method should not be null
                    if (givenTM1Details.batchObj.paymentMethod == "" || givenTM1Details.batchObj.paymentMethod == null)
                    {
                        // The two payment checks run independently. An empty or null method
                        // therefore produces this message and the next one as well.
                        returnObj.errorMessage = returnObj.errorMessage + "Paymet method cannot null." + "\n\r";
                    }
                    //Payment is an element misspelling check
                    if (givenTM1Details.batchObj.paymentMethod != "AA")
                    {
                        // The comparison is exact and case-sensitive, so "aa" or "AA " with a
                        // trailing space fails.
                        returnObj.errorMessage = returnObj.errorMessage + "Paymet method can only be AA." + "\n\r";
                    }
                    #endregion
                    #region[Validate applications in the file]

                    // Runs only when the batch checks added nothing. The references go into the
                    // array in file order, one per record, and whatever non-empty text
                    // CheckRepeatingItems returns is appended as one message ending in a full
                    // stop.
                    if (returnObj.errorMessage == "")
                    {
                        // One slot per parsed record. A batch with no tm1application elements
                        // gives an empty array, and the record loop below then does nothing.
                        string[] uniqueReferenceArray = new string[givenTM1Details.tm1ArrayObj.Length];
                        string repeatingItem;

                        for (int i = 0; i < givenTM1Details.tm1ArrayObj.Length; i++)
                        {
                            uniqueReferenceArray[i] = givenTM1Details.tm1ArrayObj[i].uniqueReference;
                        }
                        // An empty string from CheckRepeatingItems means nothing is added and the
                        // record checks may run.
                        repeatingItem = CheckRepeatingItems(uniqueReferenceArray);

                        if (repeatingItem != "")
                        {
                            returnObj.errorMessage = returnObj.errorMessage + repeatingItem + "." + "\n\r";
                        }
                    }

                    // Tested again because the duplicate check may have added a message. Any
                    // earlier message skips all per-record checks.
                    if (returnObj.errorMessage == "")
                    {
                        // Each break that sits directly in this loop leaves it. The first record
                        // that fails such a check therefore ends validation of the file, and later
                        // records are not examined. Within a record the checks run in the order
                        // shown, and the first failing one reports.
                        for (int j = 0; j < givenTM1Details.tm1ArrayObj.Length; j++)
                        {
                            // Positions in messages count from 1: the first record, j = 0, is
                            // reported as position 1.
                            int currPos = j + 1;

                            #region[Unique Application Reference Checks]
                            //Unique reference sviation / not empty 
                            if (givenTM1Details.tm1ArrayObj[j].uniqueReference.Trim() == "")
                            {
                                // Because of Trim, a reference made only of spaces counts as
                                // empty.
                                returnObj.errorMessage = returnObj.errorMessage + "Unique reference cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            //Unique reference abberation
                            if (givenTM1Details.tm1ArrayObj[j].uniqueReference.Trim() != "")
                            {
                                // The length limit counts the untrimmed text. For example, 49
                                // characters plus two trailing spaces (51) is rejected, although
                                // the trimmed reference would fit.
                                if (givenTM1Details.tm1ArrayObj[j].uniqueReference.Length > 50)
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Unique reference is more than 50 characters long on record at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                            }
                            #endregion

                            #region[International Classification Checks]
                            //IC code abberation / not empty
                            if (givenTM1Details.tm1ArrayObj[j].internationalClassificationNumber == "" || givenTM1Details.tm1ArrayObj[j].internationalClassificationNumber == "0")
                            {
                                // An empty value or the literal "0" is caught here, before any
                                // parsing. The next check then needs int.Parse to succeed and
                                // accepts only 1 to 45, so "46" fails and "12" passes. Text that
                                // is not an integer, such as "A", makes int.Parse throw, which
                                // skips all remaining checks and ends in the outer catch.
                                returnObj.errorMessage = returnObj.errorMessage + "International classification code is not correct on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            //IC code abberation / not empty
                            if (int.Parse(givenTM1Details.tm1ArrayObj[j].internationalClassificationNumber) > 45 || int.Parse(givenTM1Details.tm1ArrayObj[j].internationalClassificationNumber) < 1)
                            {
                                // This reuses the wording of the empty-code case, so the output
                                // does not tell an out-of-range code from a missing one.
                                returnObj.errorMessage = returnObj.errorMessage + "International classification code is not correct on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }
                            #endregion

                            #region[Trade mark checks]
                            //GPA Number
                            if (givenTM1Details.tm1ArrayObj[j].gpaNumber.Length > 15)
                            {
                                // The GPA number may be empty; only its length is limited, to at
                                // most 15 characters.
                                returnObj.errorMessage = returnObj.errorMessage + "GPA Number is not valid on record at position " + currPos.ToString() + ". Maximum length is 15. " + "\n\r";
                                break;
                            }

                            //Denomination
                            if (givenTM1Details.tm1ArrayObj[j].denomination.Length > 250)
                            {
                                // Denomination length is checked before the empty test below, so
                                // an over-long name is reported even when a device is displayed.
                                returnObj.errorMessage = returnObj.errorMessage + "Trade mark name is too long on record at position " + currPos.ToString() + ". Maximum length is 250. " + "\n\r";
                                break;
                            }

                            //Goods and services
                            if (givenTM1Details.tm1ArrayObj[j].goodsAndServices == "")
                            {
                                // Only the exact empty string is rejected. Goods and services made
                                // only of spaces pass, unlike the trimmed tests on reference and
                                // nature.
                                returnObj.errorMessage = returnObj.errorMessage + "Goods and services cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            //Denomination is required when no device is displayed
                            if (givenTM1Details.tm1ArrayObj[j].displayDevice == false && givenTM1Details.tm1ArrayObj[j].denomination == "")
                            {
                                // An empty denomination is allowed only when displayDevice is
                                // true, so a device-only mark needs no name.
                                returnObj.errorMessage = returnObj.errorMessage + "Denomination cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            //Nature
                            if (givenTM1Details.tm1ArrayObj[j].nature.Trim() == "")
                            {
                                // Blank here means empty after Trim, so a nature of only spaces is
                                // reported here and not by the value test below.
                                returnObj.errorMessage = returnObj.errorMessage + "Nature cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            if (givenTM1Details.tm1ArrayObj[j].nature.Trim() != "")
                            {
                                // ToLower makes the match case-insensitive, so "CE" and "Co" pass.
                                // The value is not trimmed at this point, so " O" with a leading
                                // space passes the blank test above but fails here.
                                if (givenTM1Details.tm1ArrayObj[j].nature.ToLower() != "o" && givenTM1Details.tm1ArrayObj[j].nature.ToLower() != "ce" && givenTM1Details.tm1ArrayObj[j].nature.ToLower() != "co")
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Nature value can only be O or CE or CO (O - Ordinary, CE - Certification, CO - Collective) on record at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                            }
                            #endregion

                            #region[Series Checks]
                            // The series checks tie requestSeries to seriesKey. A requested series
                            // needs a key, and an unrequested one must have none. Length and
                            // characters are checked only when both are present.
                            if (givenTM1Details.tm1ArrayObj[j].requestSeries == true && givenTM1Details.tm1ArrayObj[j].seriesKey == "")
                            {
                                returnObj.errorMessage = returnObj.errorMessage + "Series requested flag is set to true but the series key is missing on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            if (givenTM1Details.tm1ArrayObj[j].requestSeries == false && givenTM1Details.tm1ArrayObj[j].seriesKey != "")
                            {
                                // Any non-empty key is refused when no series was requested, even
                                // one that would pass the length and character tests.
                                returnObj.errorMessage = returnObj.errorMessage + "Series requested flag is set to false but the series key has been found on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            if (givenTM1Details.tm1ArrayObj[j].requestSeries == true && givenTM1Details.tm1ArrayObj[j].seriesKey != "")
                            {
                                // At most three characters: "A1" and "A1B" pass this test, while
                                // "ABCD" fails.
                                if (givenTM1Details.tm1ArrayObj[j].seriesKey.Length > 3)
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Series key is more than three characters long on record at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                            }

                            if (givenTM1Details.tm1ArrayObj[j].requestSeries == true && givenTM1Details.tm1ArrayObj[j].seriesKey != "")
                            {
                                // The pattern needs one or more ASCII letters or digits from start
                                // to end, so "A-1" or "A 1" fails. The key is not empty here,
                                // because the enclosing condition requires that.
                                if (!Regex.IsMatch(givenTM1Details.tm1ArrayObj[j].seriesKey, "^[a-zA-Z0-9]+$"))
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Series key contains non-alphanumeric characters on record at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                            }
                            #endregion

                            #region[Device Checks]
                            // This null test comes before the tests that read drawing members.
                            // Every later device test that requires displayDevice true can
                            // therefore read drawing without meeting a null.
                            if (givenTM1Details.tm1ArrayObj[j].displayDevice == true && givenTM1Details.tm1ArrayObj[j].drawing == null)
                            {
                                returnObj.errorMessage = returnObj.errorMessage + "Device flag is set to true but the actual device is missing on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            // When no device is displayed, a drawing object on its own is
                            // tolerated; only one that carries image data is rejected.
                            if (givenTM1Details.tm1ArrayObj[j].displayDevice == false && givenTM1Details.tm1ArrayObj[j].drawing != null)
                            {
                                if (givenTM1Details.tm1ArrayObj[j].drawing.imageData != null)
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Device flag is set to false but the actual device has been found on record at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                            }

                            // Catches a drawing object that exists but whose image data is null
                            // while the device flag is set.
                            if (givenTM1Details.tm1ArrayObj[j].displayDevice == true && givenTM1Details.tm1ArrayObj[j].drawing.imageData == null)
                            {
                                returnObj.errorMessage = returnObj.errorMessage + "Device flag is set to true but the actual device is missing on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            // An empty extension gets its own message, separate from an
                            // unsupported one.
                            if (givenTM1Details.tm1ArrayObj[j].displayDevice == true && givenTM1Details.tm1ArrayObj[j].drawing.extenstion == "")
                            {
                                returnObj.errorMessage = returnObj.errorMessage + "Device flag is set to true but the image extension is not specified on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            if (givenTM1Details.tm1ArrayObj[j].displayDevice == true && givenTM1Details.tm1ArrayObj[j].drawing.extenstion != "")
                            {
                                // The extension is lowered once, so the list below matches any
                                // case. Each format appears both with and without the leading dot,
                                // so "PNG", ".png" and ".Png" all pass, while ".tif" and ".webp"
                                // fail.
                                string drawingExtension = givenTM1Details.tm1ArrayObj[j].drawing.extenstion.ToLower();
                                if (drawingExtension != ".jpg" && drawingExtension != ".png" && drawingExtension != ".jpeg"
                                    && drawingExtension != ".bmp" && drawingExtension != ".gif" && drawingExtension != ".tiff"
                                    && drawingExtension != "jpg" && drawingExtension != "png" && drawingExtension != "jpeg"
                                    && drawingExtension != "bmp" && drawingExtension != "gif" && drawingExtension != "tiff")
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Device flag is set to true but the image extension is not supported on record at position " + currPos.ToString() + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. " + "\n\r";
                                    break;
                                }
                            }
                            #endregion

                            #region[Address For Service Checks]
                            //Address for Service
                            if (givenTM1Details.tm1ArrayObj[j].addressForService == null)
                            {
                                // Only a null address for service is caught here. The field tests
                                // that follow need a non-null object.
                                returnObj.errorMessage = returnObj.errorMessage + "Address for service cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            if (givenTM1Details.tm1ArrayObj[j].addressForService != null)
                            {
                                // Name and address must not be the exact empty string. Unlike the
                                // applicant checks, the country code must be exactly "ZA" and an
                                // email is required.
                                if (givenTM1Details.tm1ArrayObj[j].addressForService.name == "")
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Address for service name cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                                if (givenTM1Details.tm1ArrayObj[j].addressForService.address == "")
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Address for service's address cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                                // The comparison is case-sensitive, so "za" is rejected.
                                if (givenTM1Details.tm1ArrayObj[j].addressForService.countryCode != "ZA")
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Address for service's country code is invalid on record at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                                // An email is mandatory for the address for service. When present,
                                // it must also pass IsValidEmail in the next test.
                                if (givenTM1Details.tm1ArrayObj[j].addressForService.email == "")
                                {
                                    returnObj.errorMessage = returnObj.errorMessage + "Address for service's email address cannot be blank at position " + currPos.ToString() + "." + "\n\r";
                                    break;
                                }
                                if (givenTM1Details.tm1ArrayObj[j].addressForService.email != "")
                                {
                                    if (!IsValidEmail(givenTM1Details.tm1ArrayObj[j].addressForService.email))
                                    {
                                        returnObj.errorMessage = returnObj.errorMessage + "Address for service's email is not valid at position " + currPos.ToString() + "." + "\n\r";
                                        break;
                                    }
                                }
                            }
                            #endregion

                            #region[Applicant Details Checks]
                            //Applicant details checks
                            if (givenTM1Details.tm1ArrayObj[j].applicant == null)
                            {
                                // A null applicants array is rejected, but an empty array passes:
                                // the loop below then runs zero times.
                                returnObj.errorMessage = returnObj.errorMessage + "Applicant details cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                break;
                            }

                            if (givenTM1Details.tm1ArrayObj[j].applicant != null)
                            {
                                // A break inside this loop leaves only the applicant loop, not the
                                // record loop. After an applicant error, the priority and
                                // attachment checks of the same record still run and may add more
                                // messages before a later break stops the record loop.
                                for (int k = 0; k < givenTM1Details.tm1ArrayObj[j].applicant.Length; k++)
                                {
                                    // Each applicant is checked in array order. The first failing
                                    // field of an applicant adds one message that names the record
                                    // position, not the applicant's index.
                                    if (givenTM1Details.tm1ArrayObj[j].applicant[k].name == "")
                                    {
                                        returnObj.errorMessage = returnObj.errorMessage + "Applicant name cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                        break;
                                    }
                                    if (givenTM1Details.tm1ArrayObj[j].applicant[k].address == "")
                                    {
                                        returnObj.errorMessage = returnObj.errorMessage + "Applicant's address cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                        break;
                                    }
                                    // The code must be non-empty, and GetCountryName must return a
                                    // non-empty string for it. A code for which that call returns
                                    // an empty string is rejected the same way as a blank one.
                                    if (givenTM1Details.tm1ArrayObj[j].applicant[k].countryCode == "" || cm.GetCountryName(givenTM1Details.tm1ArrayObj[j].applicant[k].countryCode) == "")
                                    {
                                        returnObj.errorMessage = returnObj.errorMessage + "Applicant's country code is invalid on record at position " + currPos.ToString() + "." + "\n\r";
                                        break;
                                    }
                                    // The applicant email is optional; only a non-empty value is
                                    // passed to IsValidEmail.
                                    if (givenTM1Details.tm1ArrayObj[j].applicant[k].email != "")
                                    {
                                        if (!IsValidEmail(givenTM1Details.tm1ArrayObj[j].applicant[k].email))
                                        {
                                            returnObj.errorMessage = returnObj.errorMessage + "Applicant's email is not valid at position " + currPos.ToString() + "." + "\n\r";
                                            break;
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region[Priority Checks]
                            //Priority
                            if (givenTM1Details.tm1ArrayObj[j].priority != null)
                            {
                                // Priorities are optional, and a null array skips this section. As
                                // with applicants, a break leaves only this inner loop, so the
                                // attachment checks still run for the record.
                                int PK;
                                for (PK = 0; PK < givenTM1Details.tm1ArrayObj[j].priority.Length; PK++)
                                {
                                    // priorityDate goes through DateTime.Parse, which follows the
                                    // current culture's formats. Text it cannot read throws and
                                    // ends in the outer catch. A date later than the server time
                                    // is rejected.
                                    if (DateTime.Parse(givenTM1Details.tm1ArrayObj[j].priority[PK].priorityDate) > serverTime)
                                    {
                                        returnObj.errorMessage = returnObj.errorMessage + "Priority date cannot be a future date on record at position " + currPos.ToString() + "." + "\n\r";
                                        break;
                                    }
                                    // The age is the number of whole days from the priority date
                                    // to the server time, compared with the period the service
                                    // returns for this call. For example, with a returned period
                                    // of 183, a date 190 days back fails, while exactly 183 days
                                    // passes because the test is strictly greater. The service is
                                    // asked once for each priority entry.
                                    if (serverTime.Subtract(DateTime.Parse(givenTM1Details.tm1ArrayObj[j].priority[PK].priorityDate)).Days > cuba.GetPriorityValidityPeriod("65c300fa0b9accbdb4f5af0417d3c129", 1))
                                    {
                                        returnObj.errorMessage = returnObj.errorMessage + "Priority date cannot be beyond six months from SERVER DATE [" + serverTime.ToShortDateString() + "] on record at position " + currPos.ToString() + "." + "\n\r";
                                        break;
                                    }
                                    // The priority number must not be the exact empty string.
                                    if (givenTM1Details.tm1ArrayObj[j].priority[PK].priorityNo == "")
                                    {
                                        returnObj.errorMessage = returnObj.errorMessage + "Priority number cannot be empty on record at position " + currPos.ToString() + "." + "\n\r";
                                        break;
                                    }
                                    // This is the same country test as for applicants: blank, or
                                    // no name returned by GetCountryName, is rejected.
                                    if (givenTM1Details.tm1ArrayObj[j].priority[PK].priorityCountry == "" || cm.GetCountryName(givenTM1Details.tm1ArrayObj[j].priority[PK].priorityCountry) == "")
                                    {
                                        returnObj.errorMessage = returnObj.errorMessage + "Priority country code is invalid on record at position " + currPos.ToString() + "." + "\n\r";
                                        break;
                                    }
                                }
                            }
                            #endregion

                            #region[Record Attachment Checks]
                            // Each of the three attachment helpers receives the record's whole
                            // attachment array. Their order means an extension problem is reported
                            // before a description or type problem.
                            if (!ValidRecordExtension(givenTM1Details.tm1ArrayObj[j].recAttachments))
                            {
                                returnObj.errorMessage = returnObj.errorMessage + "Invalid document extension on record at position " + currPos.ToString() + ". Only pdf files can be attached. " + "\n\r";
                                break;
                            }

                            if (!ValidRecordDescription(givenTM1Details.tm1ArrayObj[j].recAttachments))
                            {
                                returnObj.errorMessage = returnObj.errorMessage + "Invalid document description length on record at position " + currPos.ToString() + ". Maximum description length is 255. " + "\n\r";
                                break;
                            }

                            // ValidRecordType is given the "TM" argument along with the
                            // attachments. A false result adds this message and stops the record
                            // loop.
                            if (!ValidRecordType(givenTM1Details.tm1ArrayObj[j].recAttachments, "TM"))
                            {
                                returnObj.errorMessage = returnObj.errorMessage + "Invalid document type code on record at position " + currPos.ToString() + ". Please check system help for allowed document type codes. " + "\n\r";
                                break;
                            }
                            #endregion
                        }
                    }
                    #endregion
                }
                else
                {
                    // Reached when parsing returned null, meaning the file failed to load or had
                    // no tm1newmarks_batch element at the top level. No more specific reason is
                    // given.
                    returnObj.errorMessage = "Error Validating Trademark File.";
                }
            }
            catch (Exception error)
            {
                // Any exception in the try block ends up here, for instance from int.Parse on a
                // non-numeric class code or DateTime.Parse on a priority date. It is written to
                // the local error log, and the message built so far is replaced by the exception
                // text, so earlier validation lines are lost.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + error.Message);
                returnObj.errorMessage = error.Message;
                // Remote logging uses a fresh client with the same TLS setting. Its own failures
                // are swallowed, so the method still returns returnObj carrying the exception
                // message.
                try
                {
                    ApplicationServicesSoapClient cuba = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    cuba.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + error.GetType()?.ToString() + " - " + error.Message + " - " + error.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            return returnObj;
        }

        /// <summary>
        /// Returns the batch details and one TM1NewMarksObject per tm1application element. It
        /// returns null when loading throws or when no tm1newmarks_batch element is among the
        /// document's top-level nodes. Element names are compared after ToLower, so tag case does
        /// not matter, and unknown elements are skipped without error.
        /// </summary>
        private TM1NewMarksObjectArray GetTM1ObjectArray(String infile)
        {
            // This stays null unless the root batch element is found; the caller reads null as a
            // file it could not parse.
            TM1NewMarksObjectArray tm1ArrayReturn = null;
            TM1NewMarksObjectArray tm1Array = new TM1NewMarksObjectArray();
            // tm1 and the nested working objects are filled field by field, then replaced with new
            // instances once stored. No two records or entries share an object as a result.
            TM1NewMarksObject tm1 = new TM1NewMarksObject();
            DrawingObject drawing = new DrawingObject();
            AssociationsObject associations = new AssociationsObject();
            ApplicantObject applicant = new ApplicantObject();
            ApplicantObject addressForService = new ApplicantObject();
            PriorityObject priority = new PriorityObject();
            RecordAttachmentsObject RecAttachments = new RecordAttachmentsObject();
            String fileNoExt = Path.GetFileNameWithoutExtension(infile);
            BatchObject batch = new BatchObject();
            TM1NewMarksObject[] tm1ArrayTemp;
            AssociationsObject[] associationsArray;
            ApplicantObject[] applicantArray;
            PriorityObject[] priorityArray;
            RecordAttachmentsObject[] RecAttachmentsArray;
            // These lists collect items for the element being read and are cleared after copying
            // to an array, so items do not carry over between records.
            ArrayList tm1ArrayList = new ArrayList();
            ArrayList associationsList = new ArrayList();
            ArrayList applicantList = new ArrayList();
            ArrayList priorityList = new ArrayList();
            ArrayList RecAttachmentsList = new ArrayList();
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader reader = null;

            try
            {
                // Whitespace-only nodes are dropped. With XmlResolver set to null on both reader
                // and document, no external DTD or entity is fetched while loading.
                reader = new XmlTextReader(infile);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.XmlResolver = null;
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(reader);
                batch = new BatchObject();
                // Only the document's direct children are scanned, so tm1newmarks_batch must be
                // the root element. The XML declaration and any comments at that level fail the
                // name test and are skipped.
                XmlNodeList nl = xmlDoc.ChildNodes;
                foreach (XmlNode node in nl)
                {
                    if (node.Name.ToLower() == "tm1newmarks_batch")
                    {
                        XmlNodeList nl1 = node.ChildNodes;
                        // batchdetails and tm1application children may come in any order and
                        // number. A second batchdetails element writes into the same batch object,
                        // so its values overwrite the first wherever the same fields appear.
                        foreach (XmlNode n1 in nl1)
                        {
                            //read batch element
                            if (n1.Name.ToLower() == "batchdetails")
                            {
                                foreach (XmlNode localNode in n1)
                                {
                                    // Fields are stored as raw inner text, with no trimming or
                                    // type conversion; every check is left to
                                    // DetailedTM1Validation.
                                    switch (localNode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batch.batchNumber = localNode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batch.uniqueCode = localNode.InnerText;
                                            break;
                                        case "useraccount":
                                            batch.userAccount = localNode.InnerText;
                                            break;
                                        case "recordcount":
                                            batch.recordCount = localNode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only estimated cost becomes
                                            // "0"; any other text is kept as it is.
                                            if (localNode.InnerText.Trim() != "")
                                            {
                                                batch.estimatedBatchCost = localNode.InnerText;
                                            }
                                            else
                                            {
                                                batch.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            batch.paymentMethod = localNode.InnerText;
                                            break;
                                        case "creationdate":
                                            batch.creationDate = localNode.InnerText;
                                            break;
                                    }
                                }
                                // batchObj is assigned only when a batchdetails element exists.
                                tm1Array.batchObj = batch;
                            }
                            //read data element
                            else if (n1.Name.ToLower() == "tm1application")
                            {
                                // Each tm1application element becomes one record. Fields whose
                                // elements are missing keep the values a new TM1NewMarksObject
                                // starts with.
                                foreach (XmlNode localNode in n1)
                                {
                                    switch (localNode.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            tm1.uniqueReference = localNode.InnerText;
                                            break;
                                        case "internationalclassificationnumber":
                                            tm1.internationalClassificationNumber = localNode.InnerText;
                                            break;
                                        case "goodsandservices":
                                            tm1.goodsAndServices = localNode.InnerText;
                                            break;
                                        case "denomination":
                                            tm1.denomination = localNode.InnerText;
                                            break;
                                        case "displaydevice":
                                            // Flags accept "true" in any case, or "1". Anything
                                            // else, including "yes" or an empty element, becomes
                                            // false.
                                            if (localNode.InnerText.ToLower() == "true" || localNode.InnerText == "1")
                                            {
                                                tm1.displayDevice = true;
                                            }
                                            else
                                            {
                                                tm1.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            drawing = new DrawingObject();
                                            foreach (XmlNode localNode1 in localNode.ChildNodes)
                                            {
                                                switch (localNode1.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        drawing.extenstion = localNode1.InnerText;
                                                        break;
                                                    case "drawingfield":
                                                        // Non-blank text is decoded by Base64ToImage; blank
                                                        // text leaves imageData null.
                                                        if (localNode1.InnerText.Trim() != "")
                                                        { drawing.imageData = Base64ToImage(localNode1.InnerText); }
                                                        else{ drawing.imageData = null; }
                                                        break;
                                                }
                                            }
                                            // The drawing goes on the record only when it has both
                                            // a non-empty extension and image data. Otherwise
                                            // tm1.drawing keeps its earlier value, which is what
                                            // the device checks then see.
                                            if (drawing.extenstion != "" && drawing.imageData != null){ tm1.drawing = drawing; }
                                            break;
                                        case "nature":
                                            tm1.nature = localNode.InnerText;
                                            break;
                                        case "endorsement":
                                            tm1.endorsement = localNode.InnerText;
                                            break;
                                        case "gpanumber":
                                            tm1.gpaNumber = localNode.InnerText;
                                            break;
                                        case "preservecase":
                                            if (localNode.InnerText.ToLower() == "true" || localNode.InnerText == "1")
                                            {
                                                tm1.preserveCase = true;
                                            }
                                            else
                                            {
                                                tm1.preserveCase = false;
                                            }
                                            break;
                                        case "requestseries":
                                            if (localNode.InnerText.ToLower() == "true" || localNode.InnerText == "1")
                                            {
                                                tm1.requestSeries = true;
                                            }
                                            else
                                            {
                                                tm1.requestSeries = false;
                                            }
                                            break;
                                        case "serieskey":
                                            tm1.seriesKey = localNode.InnerText;
                                            break;
                                        case "associations":
                                            // Each associations element produces an array of
                                            // exactly one entry, holding the last
                                            // associationnumber child read. A later associations
                                            // element in the same record replaces that array
                                            // rather than adding to it.
                                            associations = new AssociationsObject();
                                            foreach (XmlNode localNode1 in localNode.ChildNodes)
                                            {
                                                switch (localNode1.Name.ToLower())
                                                {
                                                    case "associationnumber":
                                                        associations.association = localNode1.InnerText;
                                                        break;
                                                }
                                            }
                                            associationsList.Add(associations);
                                            associations = new AssociationsObject();
                                            associationsArray = new AssociationsObject[associationsList.Count];
                                            associationsList.CopyTo(associationsArray);
                                            associationsList.Clear();
                                            tm1.association = associationsArray;
                                            break;
                                        case "applicants":
                                            applicant = new ApplicantObject();
                                            foreach (XmlNode localNode1 in localNode.ChildNodes)
                                            {
                                                switch (localNode1.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode localNode2 in localNode1.ChildNodes)
                                                        {
                                                            switch (localNode2.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicant.name = localNode2.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicant.address = localNode2.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicant.countryCode = localNode2.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicant.zipCode = localNode2.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicant.town = localNode2.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicant.phone = localNode2.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicant.fax = localNode2.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicant.email = localNode2.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Unlike the other flags, displayowncountry is
                                                                    // compared without ToLower. Only exactly "true" or
                                                                    // "1" gives true, so "True" gives false.
                                                                    if (localNode2.InnerText == "true" || localNode2.InnerText == "1")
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
                                                // Every child node of applicants adds one entry,
                                                // whether or not it is an applicant element. Only
                                                // applicant children get their fields filled, so any
                                                // other child adds an entry whose fields stay unset.
                                                applicantList.Add(applicant);
                                                applicant = new ApplicantObject();
                                            }
                                            // A later applicants element in the same record
                                            // replaces the array built from an earlier one.
                                            applicantArray = new ApplicantObject[applicantList.Count];
                                            applicantList.CopyTo(applicantArray);
                                            applicantList.Clear();
                                            tm1.applicant = applicantArray;
                                            break;
                                        case "addressforservice":
                                            // The address for service reads the same fields as an
                                            // applicant except displayowncountry. A second
                                            // addressforservice element replaces the first.
                                            addressForService = new ApplicantObject();
                                            foreach (XmlNode localNode1 in localNode.ChildNodes)
                                            {
                                                switch (localNode1.Name.ToLower())
                                                {
                                                    case "name":
                                                        addressForService.name = localNode1.InnerText;
                                                        break;
                                                    case "address":
                                                        addressForService.address = localNode1.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        addressForService.countryCode = localNode1.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        addressForService.zipCode = localNode1.InnerText;
                                                        break;
                                                    case "town":
                                                        addressForService.town = localNode1.InnerText;
                                                        break;
                                                    case "phone":
                                                        addressForService.phone = localNode1.InnerText;
                                                        break;
                                                    case "fax":
                                                        addressForService.fax = localNode1.InnerText;
                                                        break;
                                                    case "email":
                                                        addressForService.email = localNode1.InnerText;
                                                        break;
                                                }
                                            }
                                            tm1.addressForService = addressForService;
                                            break;
                                        case "priorities":
                                            priority = new PriorityObject();
                                            foreach (XmlNode localNode1 in localNode.ChildNodes)
                                            {
                                                switch (localNode1.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode localNode2 in localNode1.ChildNodes)
                                                        {
                                                            switch (localNode2.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    priority.priorityNo = localNode2.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    priority.priorityCountry = localNode2.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    priority.priorityDate = localNode2.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    priority.priorityType = localNode2.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    priority.restrictions = localNode2.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, every child of priorities adds
                                                // an entry, which is filled only when the child is a
                                                // priority element.
                                                priorityList.Add(priority);
                                                priority = new PriorityObject();
                                            }
                                            priorityArray = new PriorityObject[priorityList.Count];
                                            priorityList.CopyTo(priorityArray);
                                            priorityList.Clear();
                                            tm1.priority = priorityArray;
                                            break;
                                        // The tag is matched as written, recordattachements,
                                        // ignoring case. An element spelled any other way is
                                        // skipped.
                                        case "recordattachements":
                                            RecAttachments = new RecordAttachmentsObject();
                                            foreach (XmlNode localNode1 in localNode.ChildNodes)
                                            {
                                                switch (localNode1.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode localNode2 in localNode1.ChildNodes)
                                                        {
                                                            switch (localNode2.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    RecAttachments.fileDescription = localNode2.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    // Every dot is removed and one is put in front. For
                                                                    // example, "pdf" and ".pdf" both become ".pdf",
                                                                    // while "a.pdf" becomes ".apdf".
                                                                    RecAttachments.fileExtension = "." + localNode2.InnerText.Replace(".", "");
                                                                    break;
                                                                case "filetype":
                                                                    RecAttachments.fileType = localNode2.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    RecAttachments.fileField = localNode2.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, each child of the attachments
                                                // element adds an entry, filled only for
                                                // recordattachment children.
                                                RecAttachmentsList.Add(RecAttachments);
                                                RecAttachments = new RecordAttachmentsObject();
                                            }
                                            RecAttachmentsArray = new RecordAttachmentsObject[RecAttachmentsList.Count];
                                            RecAttachmentsList.CopyTo(RecAttachmentsArray);
                                            RecAttachmentsList.Clear();
                                            tm1.recAttachments = RecAttachmentsArray;
                                            break;
                                    }
                                }
                                // The record is stored and tm1 replaced, so the next
                                // tm1application starts from a fresh object.
                                tm1ArrayList.Add(tm1);
                                tm1 = new TM1NewMarksObject();
                            }
                        }
                        // Records are copied into an array in document order. The result is
                        // assigned only here, after the whole root element has been read.
                        tm1ArrayTemp = new TM1NewMarksObject[tm1ArrayList.Count];
                        tm1ArrayList.CopyTo(tm1ArrayTemp);
                        tm1ArrayList.Clear();
                        tm1Array.tm1ArrayObj = tm1ArrayTemp;
                        tm1ArrayReturn = tm1Array;
                    }
                }
                
            }
            catch(Exception error)
            {
                // Load or parse failures, such as malformed XML or a missing file, are logged
                // locally and make the result null. Remote logging is then tried, and its failures
                // are ignored.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + error.Message);
                tm1ArrayReturn = null;
                try
                {
                    ApplicationServicesSoapClient cuba = new ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    cuba.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + error.GetType()?.ToString() + " - " + error.Message + " - " + error.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch(Exception) { }
            }
            finally
            {
                // The reader is closed on every path, including after an exception, so the file is
                // not held open after the method returns.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return tm1ArrayReturn;
        }
        #endregion
    }
}

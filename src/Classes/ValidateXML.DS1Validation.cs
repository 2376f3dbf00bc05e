/*
 * Validates a batch file of design records before submission and reports every problem as text
 * rather than by throwing. The file is loaded into a batch header plus an array of records, and
 * the header fields are checked. The remote application service is asked whether the batch number
 * was already submitted, and the records' unique references are tested for repeats. Each record is
 * then walked in order, checking its fields, the forms it declares, its parties, priorities, D4
 * requests, D8 publication images and attachments. Messages build up in one string on the returned
 * object, and an exception replaces that string with its own message.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using System.ServiceModel;
using TorteVik.CUBAApplicationWS;


namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region ValidateXML

        /// <summary>
        /// Returns an object whose errorMessage holds one message per problem found, each ending in
        /// "\n\r". The caller detects problems from that text, since nothing is thrown out of this
        /// method. userPKID is passed only to the remote batch-existence check.
        /// </summary>
        private xmlValidationObject DetailedDS1Validation(string infile, string userPKID)
        {
            // Every check appends to this object's errorMessage, so the order of the checks below
            // is the order of the messages the user reads.
            xmlValidationObject result = new xmlValidationObject();
            try
            {
                // One SOAP client is created per validation and used only for the batch-existence
                // call further down.
                ApplicationServicesSoapClient aserv = new ApplicationServicesSoapClient();

                // ServicePointManager is process-wide, so this forces TLS 1.2 for every later
                // connection in the application, not just this client. It is set before the client
                // makes its first request so that request uses it.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                D1NewDesignObjectArray d1oarr = new D1NewDesignObjectArray();
                // The parsed result has a batch header (batchObj) and the record array
                // (ds1ArrayObj). Both are dereferenced below without a null check, so a failed
                // parse surfaces through the catch block.
                d1oarr = GetDS1ObjectArray(infile);

                // An empty batch number is reported, but checking continues. The remote lookup
                // below is still made with the empty value.
                if (d1oarr.batchObj.batchNumber == "")
                {
                    result.errorMessage = result.errorMessage + "Batch number cannot empty.\n\r";
                }

                // The service answers in stringValue, and any value other than "0" is taken to
                // mean the batch number is already known. The literal "13" is passed through
                // unchanged, along with the bare file name rather than the full path.
                operationResponse opb = aserv.CheckBatchExistence(d1oarr.batchObj.batchNumber, System.IO.Path.GetFileName(infile), userPKID, "13", GlobalVariables.servKey);

                // When the service reports an error, no message is added, so a failed lookup lets
                // the batch through this check.
                if (opb.noError)
                {
                    if (opb.stringValue != "0")
                    {
                        result.errorMessage = result.errorMessage + "Batch number already submitted.\n\r";
                    }
                }

                // Accepts any record count other than empty, null or the exact text "0". The count
                // is not compared with the number of records actually present.
                if (d1oarr.batchObj.recordCount == "" || d1oarr.batchObj.recordCount == "0" || d1oarr.batchObj.recordCount == null)
                {
                    result.errorMessage = result.errorMessage + "Record count in the batch cannot be zero.\n\r";
                }
                // An empty payment method produces this message and also the next one, because ""
                // is neither "CC" nor "AA". A null method likewise produces both messages.
                if (d1oarr.batchObj.paymentMethod == "" || d1oarr.batchObj.paymentMethod == null)
                {
                    result.errorMessage = result.errorMessage + "Paymet method cannot null.\n\r";
                }
                // The comparison is case-sensitive, so "cc" is rejected.
                if (d1oarr.batchObj.paymentMethod != "CC" && d1oarr.batchObj.paymentMethod != "AA")
                {
                    result.errorMessage = result.errorMessage + "Paymet method can only be CC or AA. \n\r";
                }

                // The duplicate-reference check runs only while errorMessage is still empty. Any
                // batch-level problem above, including an already-submitted batch, hides duplicate
                // references until that problem is resolved.
                if (result.errorMessage == "")
                {
                    // References are copied in record order into a plain array for
                    // CheckRepeatingItems. An empty or null reference is copied as is.
                    string[] uniqueReferences = new string[d1oarr.ds1ArrayObj.Length];

                    for (int i = 0; i < d1oarr.ds1ArrayObj.Length; i++)
                    {
                        uniqueReferences[i] = d1oarr.ds1ArrayObj[i].uniqueReference;
                    }

                    // An empty return means no repeats. Anything else is treated as a ready-made
                    // message and gets a full stop and line ending appended.
                    string rr = CheckRepeatingItems(uniqueReferences);

                    if (rr != "")
                    {
                        result.errorMessage = result.errorMessage + rr + ".\n\r";
                    }
                }

                // The first few checks in this loop only append messages. Most later checks end
                // with break, which stops the walk over all records, so records after the first
                // such failure are not examined. A break inside an inner loop over applicants,
                // priorities, assignees or transactions leaves only that inner loop, and the
                // current record's remaining checks still run.
                for (int i = 0; i < d1oarr.ds1ArrayObj.Length; i++)
                {
                    // Positions in messages are 1-based, so the record at index 0 is reported as
                    // position 1.
                    int itemNo = i + 1;

                    if (d1oarr.ds1ArrayObj[i].uniqueReference == "")
                    {
                        result.errorMessage = result.errorMessage + "Unique reference cannot be empty on record at position " + itemNo + ".\n\r";
                    }

                    // ToLower and Trim are applied before comparing, so a design type of only
                    // spaces counts as empty. A null design type throws here and ends validation
                    // through the catch block.
                    if (d1oarr.ds1ArrayObj[i].designType.ToLower().Trim() == "")
                    {
                        result.errorMessage = result.errorMessage + "Design type cannot be empty on record at position " + itemNo + ".\n\r";
                    }

                    // Matching ignores case and surrounding spaces, so " PART A " passes. An empty
                    // design type fails here too, so it produces two messages for the same record.
                    if (d1oarr.ds1ArrayObj[i].designType.ToLower().Trim() != "part a" && d1oarr.ds1ArrayObj[i].designType.ToLower().Trim() != "part f")
                    {
                        result.errorMessage = result.errorMessage + "Design type can only be Part A or Part F on record at position " + itemNo + ".\n\r";
                    }

                    // The emptiness test uses the trimmed reference, but the length limit applies
                    // to the untrimmed value. For example, 48 characters plus three trailing
                    // spaces is 51 characters and is rejected.
                    if (d1oarr.ds1ArrayObj[i].uniqueReference.Trim() != "")
                    {
                        if (d1oarr.ds1ArrayObj[i].uniqueReference.Length > 50)
                        {
                            result.errorMessage = result.errorMessage + "Unique reference is more than 50 characters long on record at position " + itemNo + ".\n\r";
                            break;
                        }
                    }

                    // Only an empty value or the exact text "0" is rejected. The classification
                    // number is not otherwise checked for format.
                    if (d1oarr.ds1ArrayObj[i].internationalClassificationNumber == "" || d1oarr.ds1ArrayObj[i].internationalClassificationNumber == "0")
                    {
                        result.errorMessage = result.errorMessage + "International classification code is not correct on record at position " + itemNo + ".\n\r";
                    }

                    // This check and the next one require the D3 flag and a "D3D" attachment to
                    // agree. A flag without the form, or a form without the flag, is reported and
                    // ends the record walk.
                    if (d1oarr.ds1ArrayObj[i].d3DeclarationLodged && !IsFormAttached("D3D", d1oarr.ds1ArrayObj[i].recAttachments))
                    {
                        result.errorMessage = result.errorMessage + "D3 declarationn document must be attached on record at position " + itemNo + ".\n\r";
                        break;
                    }

                    if (!d1oarr.ds1ArrayObj[i].d3DeclarationLodged && IsFormAttached("D3D", d1oarr.ds1ArrayObj[i].recAttachments))
                    {
                        result.errorMessage = result.errorMessage + "D3 declaration is not expected on record at position " + itemNo + ".\n\r";
                        break;
                    }

                    // This check and the next one require d4RequestToRegistrarLodged to match
                    // whether a D4 object is present. The detailed D4 content is checked further
                    // down.
                    if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrarLodged && d1oarr.ds1ArrayObj[i].d4RequestToRegistrar == null)
                    {
                        result.errorMessage = result.errorMessage + "At least one D4 request is expected on record at position " + itemNo + ".\n\r";
                        break;
                    }

                    if (!d1oarr.ds1ArrayObj[i].d4RequestToRegistrarLodged && d1oarr.ds1ArrayObj[i].d4RequestToRegistrar != null)
                    {
                        result.errorMessage = result.errorMessage + "D4 request is not expected on record at position " + itemNo + ".\n\r";
                        break;
                    }

                    // The same presence rule as D4 applies to the D8 publication flag and object.
                    if (d1oarr.ds1ArrayObj[i].d8PublicationLodged && d1oarr.ds1ArrayObj[i].d8Publication == null)
                    {
                        result.errorMessage = result.errorMessage + "D8 publication is expected on record at position " + itemNo + ".\n\r";
                        break;
                    }

                    if (!d1oarr.ds1ArrayObj[i].d8PublicationLodged && d1oarr.ds1ArrayObj[i].d8Publication != null)
                    {
                        result.errorMessage = result.errorMessage + "D8 publication is not expected on record at position " + itemNo + ".\n\r";
                        break;
                    }

                    // A missing address for service ends the record walk. Because of this break,
                    // the block below always sees a non-null address.
                    if (d1oarr.ds1ArrayObj[i].addressForService == null)
                    {
                        result.errorMessage = result.errorMessage + "Address for service cannot be empty on record at position " + itemNo + ".\n\r";
                        break;
                    }

                    if (d1oarr.ds1ArrayObj[i].addressForService != null)
                    {
                        if (d1oarr.ds1ArrayObj[i].addressForService.name == "")
                        {
                            result.errorMessage = result.errorMessage + "Address for service name cannot be empty on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        if (d1oarr.ds1ArrayObj[i].addressForService.address == "")
                        {
                            result.errorMessage = result.errorMessage + "Address for service's address cannot be empty on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        // The address for service must be in one country. The comparison is exact
                        // and case-sensitive, so "za" is rejected.
                        if (d1oarr.ds1ArrayObj[i].addressForService.countryCode != "ZA")
                        {
                            result.errorMessage = result.errorMessage + "Address for service's country code is invalid on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        // Unlike applicants, the address for service must carry an email, and it
                        // must also pass IsValidEmail below.
                        if (d1oarr.ds1ArrayObj[i].addressForService.email == "")
                        {
                            result.errorMessage = result.errorMessage + "Address for service's email address cannot be blank at position " + itemNo + ".\n\r";
                            break;
                        }

                        if (d1oarr.ds1ArrayObj[i].addressForService.email != "")
                        {
                            if (!IsValidEmail(d1oarr.ds1ArrayObj[i].addressForService.email))
                            {
                                result.errorMessage = result.errorMessage + "Address for service's email is not valid at position " + itemNo + ".\n\r";
                                break;
                            }
                        }
                    }

                    // A null applicant array ends the record walk. An empty array passes, because
                    // the loop below then runs zero times.
                    if (d1oarr.ds1ArrayObj[i].applicant == null)
                    {
                        result.errorMessage = result.errorMessage + "Applicant details cannot be empty on record at position " + itemNo + ".\n\r";
                        break;
                    }

                    if (d1oarr.ds1ArrayObj[i].applicant != null)
                    {
                        for (int j = 0; j < d1oarr.ds1ArrayObj[i].applicant.Length; j++)
                        {
                            if (d1oarr.ds1ArrayObj[i].applicant[j].name == "")
                            {
                                result.errorMessage = result.errorMessage + "Applicant name cannot be empty on record at position " + itemNo + ".\n\r";
                                break;
                            }

                            if (d1oarr.ds1ArrayObj[i].applicant[j].address == "")
                            {
                                result.errorMessage = result.errorMessage + "Applicant's address cannot be empty on record at position " + itemNo + ".\n\r";
                                break;
                            }

                            // A country code is accepted only when cm.GetCountryName returns a
                            // non-empty name for it. The empty check comes first, so no lookup is
                            // made for a blank code.
                            if (d1oarr.ds1ArrayObj[i].applicant[j].countryCode == "" || cm.GetCountryName(d1oarr.ds1ArrayObj[i].applicant[j].countryCode) == "")
                            {
                                result.errorMessage = result.errorMessage + "Applicant's country code is invalid on record at position " + itemNo + ".\n\r";
                                break;
                            }

                            // Applicant email is optional: it is validated only when not empty.
                            if (d1oarr.ds1ArrayObj[i].applicant[j].email != "")
                            {
                                if (!IsValidEmail(d1oarr.ds1ArrayObj[i].applicant[j].email))
                                {
                                    result.errorMessage = result.errorMessage + "Applicant's email is not valid at position " + itemNo + ".\n\r";
                                    break;
                                }
                            }
                        }
                    }

                    if (d1oarr.ds1ArrayObj[i].priority != null)
                    {
                        for (int j = 0; j < d1oarr.ds1ArrayObj[i].priority.Length; j++)
                        {
                            // DateTime.Parse uses the current culture and throws on unparseable
                            // text, which ends validation through the catch block. The comparison
                            // is against the current local date and time, so a date of today
                            // passes.
                            if (DateTime.Parse(d1oarr.ds1ArrayObj[i].priority[j].priorityDate) > DateTime.Now)
                            {
                                result.errorMessage = result.errorMessage + "Priority date cannot be a future date on record at position " + itemNo + ".\n\r";
                                break;
                            }

                            if (d1oarr.ds1ArrayObj[i].priority[j].priorityNo == "")
                            {
                                result.errorMessage = result.errorMessage + "Priority number cannot be empty on record at position " + itemNo + ".\n\r";
                                break;
                            }

                            // Priority countries are looked up in the same way as applicant
                            // countries, through cm.GetCountryName.
                            if (d1oarr.ds1ArrayObj[i].priority[j].priorityCountry == "" || cm.GetCountryName(d1oarr.ds1ArrayObj[i].priority[j].priorityCountry) == "")
                            {
                                result.errorMessage = result.errorMessage + "Priority country code is invalid on record at position " + itemNo + ".\n\r";
                                break;
                            }
                        }
                    }

                    // D2 register data is optional. When present, substituted applicants and
                    // assignees are each checked only if their arrays are non-null.
                    if (d1oarr.ds1ArrayObj[i].d2Register != null)
                    {
                        if (d1oarr.ds1ArrayObj[i].d2Register.applicantSubstituted != null)
                        {
                            for (int j = 0; j < d1oarr.ds1ArrayObj[i].d2Register.applicantSubstituted.Length; j++)
                            {
                                if (d1oarr.ds1ArrayObj[i].d2Register.applicantSubstituted[j].name == "")
                                {
                                    result.errorMessage = result.errorMessage + "Applicant substituted name cannot be empty on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                if (d1oarr.ds1ArrayObj[i].d2Register.applicantSubstituted[j].address == "")
                                {
                                    result.errorMessage = result.errorMessage + "Applicant substituted's address cannot be empty on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                // Unlike applicants, these country codes are not looked up. Only
                                // emptiness and a maximum of three characters are checked, so
                                // "ZAF" passes and "ABCD" fails.
                                if (d1oarr.ds1ArrayObj[i].d2Register.applicantSubstituted[j].countryCode == "" || d1oarr.ds1ArrayObj[i].d2Register.applicantSubstituted[j].countryCode.Length > 3)
                                {
                                    result.errorMessage = result.errorMessage + "Applicant substituted's country code is invalid on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                if (d1oarr.ds1ArrayObj[i].d2Register.applicantSubstituted[j].email != "")
                                {
                                    if (!IsValidEmail(d1oarr.ds1ArrayObj[i].d2Register.applicantSubstituted[j].email))
                                    {
                                        result.errorMessage = result.errorMessage + "Applicant substituted's email is not valid at position " + itemNo + ".\n\r";
                                        break;
                                    }
                                }
                            }
                        }

                        if (d1oarr.ds1ArrayObj[i].d2Register.assignees != null)
                        {
                            for (int j = 0; j < d1oarr.ds1ArrayObj[i].d2Register.assignees.Length; j++)
                            {
                                if (d1oarr.ds1ArrayObj[i].d2Register.assignees[j].name == "")
                                {
                                    result.errorMessage = result.errorMessage + "Assignee name cannot be empty on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                if (d1oarr.ds1ArrayObj[i].d2Register.assignees[j].address == "")
                                {
                                    result.errorMessage = result.errorMessage + "Assignee's address cannot be empty on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                // Assignee country codes follow the same length-only rule as
                                // substituted applicants.
                                if (d1oarr.ds1ArrayObj[i].d2Register.assignees[j].countryCode == "" || d1oarr.ds1ArrayObj[i].d2Register.assignees[j].countryCode.Length > 3)
                                {
                                    result.errorMessage = result.errorMessage + "Assignee's country code is invalid on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                if (d1oarr.ds1ArrayObj[i].d2Register.assignees[j].email != "")
                                {
                                    if (!IsValidEmail(d1oarr.ds1ArrayObj[i].d2Register.assignees[j].email))
                                    {
                                        result.errorMessage = result.errorMessage + "Assignee's email is not valid at position " + itemNo + ".\n\r";
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar != null)
                    {
                        // A D4 object without transaction details ends the record walk. Because of
                        // this break, the block below always has a non-null array to loop over.
                        if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails == null)
                        {
                            result.errorMessage = result.errorMessage + "D4 form must have at least one transaction on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails != null)
                        {
                            for (int j = 0; j < d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails.Length; j++)
                            {
                                if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].section == "")
                                {
                                    result.errorMessage = result.errorMessage + "D4 request must specify section of Act on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].transDescription == "")
                                {
                                    result.errorMessage = result.errorMessage + "D4 request must have description of request on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].transactionCode == "")
                                {
                                    result.errorMessage = result.errorMessage + "D4 request must specify transaction code on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                // The transaction code must be known to cm for the "DS" and "D4"
                                // pair. An empty result means the code is unknown.
                                if (cm.GetRequestCode(d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].transactionCode, "DS", "D4") == "")
                                {
                                    result.errorMessage = result.errorMessage + "D4 Request Code is not valid on record at position " + itemNo + ".\n\r";
                                    break;
                                }

                                // cm decides per transaction code whether an effective date is
                                // required. When it is, the date must be both present and accepted
                                // by cm.IsValidDate. When it is not, any effective date given is
                                // not checked.
                                if (cm.GetRequestEffectiveDateFlag(d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].transactionCode, "DS", "D4"))
                                {
                                    if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].effectiveDate == "")
                                    {
                                        result.errorMessage = result.errorMessage + "D4 effective date is expected for this type of request on record at position " + itemNo + ".\n\r";
                                        break;
                                    }

                                    if (cm.IsValidDate(d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].effectiveDate) == false)
                                    {
                                        result.errorMessage = result.errorMessage + "D4 effective date is not valid on record at position " + itemNo + ".\n\r";
                                        break;
                                    }
                                }

                                // The estimated fee is optional, and both null and empty skip the
                                // numeric check.
                                if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].estimatedFee != null)
                                {
                                    if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].estimatedFee != "")
                                    {
                                        double out_estimatedFee;

                                        // These styles allow no sign and no leading or trailing
                                        // spaces. With InvariantCulture, "1,250.50" parses as
                                        // 1250.5, while "-5" and " 5" fail. Zero is accepted.
                                        System.Globalization.NumberStyles style = System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands;

                                        // The parsed value is used only to decide validity. It is
                                        // not kept or compared with any limit.
                                        bool out_estimatedFeeIsValid = double.TryParse(d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].estimatedFee, style, System.Globalization.CultureInfo.InvariantCulture, out out_estimatedFee);

                                        if (out_estimatedFeeIsValid == false)
                                        {
                                            result.errorMessage = result.errorMessage + "D4's estimated fee must be a positive numeric number on record at position " + itemNo + ".\n\r";
                                            break;
                                        }

                                    }
                                }

                                // When useOwnDescription is set, the display description must
                                // contain more than whitespace.
                                if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].useOwnDescription)
                                {
                                    if (d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].descriptionForDisplay.Trim() == "")
                                    {
                                        result.errorMessage = result.errorMessage + "D4's display description must be populated" + " when UseOwnDescription is set to True on record at position " + itemNo + ".\n\r";
                                        break;
                                    }
                                }

                                // ValidRecordExtension, ValidRecordDescription and ValidRecordType
                                // judge each attachment list. The same pair of checks is applied
                                // to D4 transactions, D8 publications and the record itself.
                                if (!ValidRecordExtension(d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].recAttachments))
                                {
                                    result.errorMessage = result.errorMessage + "Invalid document extension on D4 form on record at position " + itemNo + ". Only pdf files can be attached. \n\r";
                                    break;
                                }

                                if (!ValidRecordDescription(d1oarr.ds1ArrayObj[i].d4RequestToRegistrar.transactionDetails[j].recAttachments))
                                {
                                    result.errorMessage = result.errorMessage + "Invalid document description length on D4 form on record at position " + itemNo + ". Maximum description length is 255. \n\r";
                                    break;
                                }
                            }
                        }
                    }

                    if (d1oarr.ds1ArrayObj[i].d8Publication != null)
                    {
                        // Only an exactly empty abstract is rejected. Whitespace passes.
                        if (d1oarr.ds1ArrayObj[i].d8Publication.designAbstract == "")
                        {
                            result.errorMessage = result.errorMessage + "Design abstract cannot be empty on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        // A null drawing with displayDevice set ends the record walk. Later checks
                        // that read drawing.imageData and drawing.extenstion under displayDevice
                        // therefore always see a non-null drawing.
                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayDevice && d1oarr.ds1ArrayObj[i].d8Publication.drawing == null)
                        {
                            result.errorMessage = result.errorMessage + "Drawing flag is set to true but the actual device is missing on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        // A drawing object supplied while the flag is false is rejected only if it
                        // actually carries image data. An empty drawing object is tolerated.
                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayDevice == false && d1oarr.ds1ArrayObj[i].d8Publication.drawing != null)
                        {
                            if (d1oarr.ds1ArrayObj[i].d8Publication.drawing.imageData != null)
                            {
                                result.errorMessage = result.errorMessage + "Drawing flag is set to false but the actual device has been found on record at position " + itemNo + ".\n\r";
                                break;
                            }
                        }

                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayDevice && d1oarr.ds1ArrayObj[i].d8Publication.drawing.imageData == null)
                        {
                            result.errorMessage = result.errorMessage + "Drawing flag is set to true but the actual device is missing on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayDevice && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion == "")
                        {
                            result.errorMessage = result.errorMessage + "Drawing flag is set to true but the image extension is not specified on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        // Drawing extensions are lower-cased first, so ".JPG" and "PNG" pass. Both
                        // the dotted and undotted forms are accepted.
                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayDevice && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion != "")
                        {
                            //CDBTD107 - 08 MARCH 2019 - You can only add the following file formats PNG, JPEG, JPG, BMP, GIF or TIFF on drawings - Drawing flag is set to true but the image extension is not specified on record at position 1
                            if (d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != ".jpg" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != ".png" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != ".jpeg" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != ".bmp" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != ".gif" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != ".tiff" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != "jpg" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != "png" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != "jpeg" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != "bmp" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != "gif" && d1oarr.ds1ArrayObj[i].d8Publication.drawing.extenstion.ToLower() != "tiff")
                            {
                                result.errorMessage = result.errorMessage + "Drawing flag is set to true but the image extension is not supported on record at position " + itemNo + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                break;
                            }
                        }

                        // Abstract drawings follow the same presence rules as the main drawing.
                        // The null check here is what makes the later abstractDrawing dereferences
                        // under displayAbstractDevice reachable only with a non-null object.
                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayAbstractDevice && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing == null)
                        {
                            result.errorMessage = result.errorMessage + "Abstract drawing flag is set to true but the actual abstract drawing is missing on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayAbstractDevice == false && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing != null)
                        {
                            if (d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.imageData != null)
                            {
                                result.errorMessage = result.errorMessage + "Abstract drawing flag is set to false but the actual abstract drawing has been found on record at position " + itemNo + ".\n\r";
                                break;
                            }
                        }

                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayAbstractDevice && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.imageData == null)
                        {
                            result.errorMessage = result.errorMessage + "Abstract drawing flag is set to true but the actual device is missing on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayAbstractDevice && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion == "")
                        {
                            result.errorMessage = result.errorMessage + "Abstract drawing flag is set to true but the image extension is not specified on record at position " + itemNo + ".\n\r";
                            break;
                        }

                        // Here the extension is compared without lowering its case, so only
                        // lower-case forms match. ".jpg" passes, but ".JPG" is reported as
                        // unsupported, unlike for the main drawing.
                        if (d1oarr.ds1ArrayObj[i].d8Publication.displayAbstractDevice && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != "")
                        {
                            //CDBTD107 - 08 MARCH 2019 - You can only add the following file formats PNG, JPEG, JPG, BMP, GIF or TIFF on drawings - Drawing flag is set to true but the image extension is not specified on record at position 1
                            if (d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != ".jpg" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != ".png" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != ".jpeg" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != ".bmp" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != ".gif" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != ".tiff" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != "jpg" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != "png" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != "jpeg" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != "bmp" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != "gif" && d1oarr.ds1ArrayObj[i].d8Publication.abstractDrawing.extenstion != "tiff")
                            {
                                result.errorMessage = result.errorMessage + "Abstract drawing flag is set to true but the image extension is not supported on record at position " + itemNo + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                break;
                            }
                        }

                        if (!ValidRecordExtension(d1oarr.ds1ArrayObj[i].d8Publication.recAttachments))
                        {
                            result.errorMessage = result.errorMessage + "Invalid document extension on D8 form on record at position " + itemNo + ". Only pdf files can be attached. \n\r";
                            break;
                        }

                        if (!ValidRecordDescription(d1oarr.ds1ArrayObj[i].d8Publication.recAttachments))
                        {
                            result.errorMessage = result.errorMessage + "Invalid document description length on D8 form on record at position " + itemNo + ". Maximum description length is 255. \n\r";
                            break;
                        }
                    }


                    // The record's own attachments are checked last. Besides the extension and
                    // description checks, their document type codes are validated against the "DS"
                    // set by ValidRecordType.
                    if (!ValidRecordExtension(d1oarr.ds1ArrayObj[i].recAttachments))
                    {
                        result.errorMessage = result.errorMessage + "Invalid document extension on record at position " + itemNo + ". Only pdf files can be attached. \n\r";
                        break;
                    }

                    if (!ValidRecordDescription(d1oarr.ds1ArrayObj[i].recAttachments))
                    {
                        result.errorMessage = result.errorMessage + "Invalid document description length on record at position " + itemNo + ". Maximum description length is 255. \n\r";
                        break;
                    }

                    if (!ValidRecordType(d1oarr.ds1ArrayObj[i].recAttachments, "DS"))
                    {
                        result.errorMessage = result.errorMessage + "Invalid document type code on record at position " + itemNo + ". Please check system help for allowed document type codes. \n\r";
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, such as a parse failure, a null field or a service fault,
                // replaces every message gathered so far with the exception's message. The caller
                // then sees only that one message.
                result.errorMessage = ex.Message;
            }

            // The result is returned in both the normal and the exception path. An unchanged
            // errorMessage means no check failed.
            return result;
        }
        #endregion
    }
}

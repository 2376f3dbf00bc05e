/*
 * Checks a P1C batch file before submission and gathers readable error messages into one
 * xmlValidationObject. DetailedP1CValidation parses the file through GetP1CObjectArray and checks
 * the batch header. It then asks the ApplicationServices SOAP client whether the batch number is
 * already in use, and checks each record along with its nested forms, parties, classifications,
 * requests, drawings and attachments. Messages are joined into errorMessage, each ending in
 * "\n\r". Most record-level failures leave the record loop with break, so later records go
 * unchecked. Any exception replaces all gathered messages with its own text.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.IO;


namespace TorteVik.Classes
{
    public partial class ValidateXML
    {

        /// <summary>
        /// Returns a new xmlValidationObject whose errorMessage holds every message produced. The
        /// outer try/catch turns any exception into that same field. infile is used as the path to
        /// parse and, through Path.GetFileName, as the file name sent to the batch check. userPKID
        /// and GlobalVariables.servKey go unchanged to every service call.
        /// </summary>
        xmlValidationObject DetailedP1CValidation(string infile, string userPKID)
        {
            // Only errorMessage is written on this object here. Each message is added by string
            // concatenation, and C# concatenation treats a null starting value as empty.
            xmlValidationObject xmlObj = new xmlValidationObject();


            // Parsing and every check run inside this one try. A parse failure, a service fault or
            // a null member in the input therefore ends up as a message instead of reaching the
            // caller as an exception.
            try
            {

                // One client instance serves both the batch-existence call and the per-record
                // divisional-patent calls made later in the loop.
                TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient ws = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();

                // ServicePointManager.SecurityProtocol is process-wide, so this setting also
                // applies to later ServicePointManager-based connections anywhere in the process.
                // It is set before the first service call below so that call uses TLS 1.2.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;


                P1CompleteObjectArray resObj = new P1CompleteObjectArray();

                // GetP1CObjectArray supplies the parsed batch header (batchObj) and the record
                // array (pt1ArrayObj) that every later check reads. The instance created on the
                // line above is replaced by this result.
                resObj = GetP1CObjectArray(infile);

                //check batch information
                if (resObj.batchObj.batchNumber == "")
                {
                    xmlObj.errorMessage = xmlObj.errorMessage + "Batch number cannot empty.\n\r";
                }

                // This call runs whatever the result of the empty check above, so an empty batch
                // number is also sent to the service. Only the file-name part of infile is sent.
                // For example, a path ending in \in\batch7.xml sends batch7.xml.
                CUBAApplicationWS.operationResponse opsBatch = ws.CheckBatchExistence(resObj.batchObj.batchNumber, System.IO.Path.GetFileName(infile), userPKID, "9", GlobalVariables.servKey);
                // When noError is false, the service result is ignored and no message is added.
                // When the call succeeds, "0" is the only stringValue accepted. Any other value,
                // such as "1", adds the already-submitted message.
                if (opsBatch.noError)
                {
                    if (opsBatch.stringValue != "0")
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "Batch number already submitted.\n\r";
                    }
                }


                // recordCount is text. Exactly "", "0" and null each give this message, and no
                // other value is rejected here. The == comparisons do not dereference the string,
                // so testing "" before null is harmless.
                if (resObj.batchObj.recordCount == "" || resObj.batchObj.recordCount == "0" || resObj.batchObj.recordCount == null)
                {
                    xmlObj.errorMessage = xmlObj.errorMessage + "Record count in the batch cannot be zero.\n\r";
                }

                // A null or empty payment method fails both this check and the next one, so it
                // yields two messages. For example, "" adds the 'cannot null' message and then the
                // 'only CC or AA' message.
                if (resObj.batchObj.paymentMethod == "" || resObj.batchObj.paymentMethod == null)
                {
                    xmlObj.errorMessage = xmlObj.errorMessage + "Paymet method cannot null.\n\r";
                }

                // String != is exact and case-sensitive, so "cc" or " CC" is rejected along with
                // any other code.
                if (resObj.batchObj.paymentMethod != "CC" && resObj.batchObj.paymentMethod != "AA")
                {
                    xmlObj.errorMessage = xmlObj.errorMessage + "Paymet method can only be CC or AA. \n\r";
                }


                //check for repeating reference number. All must me unique.
                if (xmlObj.errorMessage == "")
                {

                    // This block runs only when errorMessage equals "" at this point, that is,
                    // when no batch-level message was added. The array holds each record's
                    // uniqueReference in record order, one slot per record.
                    string[] uniqueReferences = new string[resObj.pt1ArrayObj.Length];
                    string repeatingItem;

                    for (int i = 0; i < resObj.pt1ArrayObj.Length; i++)
                    {
                        uniqueReferences[i] = resObj.pt1ArrayObj[i].uniqueReference;
                    }

                    // A non-empty return from CheckRepeatingItems is used as the message text
                    // itself, with ".\n\r" appended. An empty return means there is nothing to
                    // report.
                    repeatingItem = CheckRepeatingItems(uniqueReferences);

                    if (repeatingItem != "")
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + repeatingItem + ".\n\r";
                    }
                }





                // Records are checked in order. Almost every failed rule appends one message and
                // calls break, which leaves this loop, so records after the first failing one are
                // never examined. A break written inside one of the nested k loops below leaves
                // only that inner loop, and checking of the same record continues.
                for (int i = 0; i < resObj.pt1ArrayObj.Length; i++)
                {
                    // ni is the 1-based position used in messages, so the first record (i = 0) is
                    // reported as position 1.
                    int ni = i + 1;

                    if (resObj.pt1ArrayObj[i].uniqueReference == "")
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "Unique reference cannot be empty on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    // Length is measured on the untrimmed value, and only when the trimmed value
                    // is non-blank: 50 characters pass and 51 fail. A value made only of spaces
                    // passes both this check and the empty check above.
                    if (resObj.pt1ArrayObj[i].uniqueReference.Trim() != "")
                    {
                        if (resObj.pt1ArrayObj[i].uniqueReference.Length > 50)
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "Unique reference is more than 50 characters long on record at position " + ni.ToString() + ".\n\r";
                            break;
                        }
                    }

                    if (resObj.pt1ArrayObj[i].patentTitle == "")
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "Patent title cannot be empty on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    // The P2 register is mandatory, so a record with p2RegisterLodged false always
                    // stops the loop here. Because of that, the next check only has to catch a
                    // lodged flag with a null p2Register element. The later p2Register block would
                    // otherwise skip such a record without a message.
                    if (resObj.pt1ArrayObj[i].p2RegisterLodged == false)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P2 register is compulsory on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    if (resObj.pt1ArrayObj[i].p2RegisterLodged == true && resObj.pt1ArrayObj[i].p2Register == null)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P2 register element not found on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    // In the P3, P7 and P26 pairs below, the lodged flag and an attachment of the
                    // given type code ("P3D", "P7S", "P26") must agree both ways. Lodged without
                    // the attachment fails, and the attachment without the flag fails.
                    if (resObj.pt1ArrayObj[i].p3DeclarationLodged == true && IsFormAttached("P3D", resObj.pt1ArrayObj[i].recAttachments) == false)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P3 declarationn document must be attached on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    if (resObj.pt1ArrayObj[i].p3DeclarationLodged == false && IsFormAttached("P3D", resObj.pt1ArrayObj[i].recAttachments) == true)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P3 declaration is not expected on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    // P4 and P8 follow the same two-way rule, but they compare the lodged flag
                    // with whether the nested element itself is present. The contents of these
                    // elements are checked further down, after the party and P2 checks.
                    if (resObj.pt1ArrayObj[i].p4RequestToRegistrarLodged == true && resObj.pt1ArrayObj[i].p4RequestToRegistrar == null)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "At least one P4 request is expected on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    if (resObj.pt1ArrayObj[i].p4RequestToRegistrarLodged == false && resObj.pt1ArrayObj[i].p4RequestToRegistrar != null)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P4 request is not expected on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    if (resObj.pt1ArrayObj[i].p7SpecificationLodged == true && IsFormAttached("P7S", resObj.pt1ArrayObj[i].recAttachments) == false)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P7 specification document must be attached on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    if (resObj.pt1ArrayObj[i].p7SpecificationLodged == false && IsFormAttached("P7S", resObj.pt1ArrayObj[i].recAttachments) == true)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P7 specification is not expected on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    if (resObj.pt1ArrayObj[i].p8PublicationLodged == true && resObj.pt1ArrayObj[i].p8Publication == null)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P8 publication is expected on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }


                    if (resObj.pt1ArrayObj[i].p8PublicationLodged == false && resObj.pt1ArrayObj[i].p8Publication != null)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P8 publication is not expected on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    if (resObj.pt1ArrayObj[i].p26StatementLodged == true && IsFormAttached("P26", resObj.pt1ArrayObj[i].recAttachments) == false)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P26 statement document must be attached on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }
                    if (resObj.pt1ArrayObj[i].p26StatementLodged == false && IsFormAttached("P26", resObj.pt1ArrayObj[i].recAttachments) == true)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "P26 statement is not expected on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    // A missing address for service ends the loop here. The block below can
                    // therefore read its fields without a null test, and its own null condition is
                    // always true when reached.
                    if (resObj.pt1ArrayObj[i].addressForService == null)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "Address for service cannot be empty on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }


                    if (resObj.pt1ArrayObj[i].addressForService != null)
                    {
                        if (resObj.pt1ArrayObj[i].addressForService.name == "")
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "Address for service name cannot be empty on record at position " + ni.ToString() + ".\n\r";
                            break;
                        }

                        if (resObj.pt1ArrayObj[i].addressForService.address == "")
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "Address for service's address cannot be empty on record at position " + ni.ToString() + ".\n\r";
                            break;
                        }

                        // Only the exact code "ZA" is accepted for the address for service.
                        // Applicant codes are treated differently: they are accepted when
                        // cm.GetCountryName returns non-empty text for them.
                        if (resObj.pt1ArrayObj[i].addressForService.countryCode != "ZA")
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "Address for service's country code is invalid on record at position " + ni.ToString() + ".\n\r";
                            break;
                        }

                        // Unlike the applicant and party emails below, this email is required. A
                        // non-empty value must also pass IsValidEmail.
                        if (resObj.pt1ArrayObj[i].addressForService.email == "")
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "Address for service's email address cannot be blank at position " + ni.ToString() + ".\n\r";
                            break;
                        }

                        if (resObj.pt1ArrayObj[i].addressForService.email != "")
                        {
                            if (IsValidEmail(resObj.pt1ArrayObj[i].addressForService.email) == false)
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Address for service's email is not valid at position " + ni.ToString() + ".\n\r";
                                break;
                            }
                        }
                    }



                    // applicant must be a non-null array. An empty array passes, because the inner
                    // loop then runs zero times.
                    if (resObj.pt1ArrayObj[i].applicant == null)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "Applicant details cannot be empty on record at position " + ni.ToString() + ".\n\r";
                        break;
                    }

                    if (resObj.pt1ArrayObj[i].applicant != null)
                    {
                        // Each applicant needs a name, an address, and a country code for which
                        // cm.GetCountryName returns non-empty text. Email is optional but is
                        // checked when given. The breaks here end only this k loop: checking stops
                        // at the first bad applicant, but the record loop goes on to the P2 checks
                        // for the same record.
                        for (int k = 0; k < resObj.pt1ArrayObj[i].applicant.Length; k++)
                        {

                            if (resObj.pt1ArrayObj[i].applicant[k].name == "")
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Applicant name cannot be empty on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }

                            if (resObj.pt1ArrayObj[i].applicant[k].address == "")
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Applicant's address cannot be empty on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }

                            // The empty test comes first, so an empty code is rejected without
                            // calling cm.GetCountryName.
                            if (resObj.pt1ArrayObj[i].applicant[k].countryCode == "" || cm.GetCountryName(resObj.pt1ArrayObj[i].applicant[k].countryCode) == "")
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Applicant's country code is invalid on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }

                            if (resObj.pt1ArrayObj[i].applicant[k].email != "")
                            {
                                if (IsValidEmail(resObj.pt1ArrayObj[i].applicant[k].email) == false)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Applicant's email is not valid at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                            }

                        }

                    }


                    // Each nested list in p2Register is checked only when it is non-null, and a
                    // missing list is accepted. As with applicants, the breaks inside these k
                    // loops leave only that list's loop.
                    if (resObj.pt1ArrayObj[i].p2Register != null)
                    {
                        if (resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber != null)
                        {
                            // Each classification entry is shape-checked after trimming: section
                            // exactly 1 character, ipcClass 1 to 3 characters, subClass exactly 1
                            // character. For example, section "A", ipcClass "01" and subClass "B"
                            // pass the shape rules and go on to the lookup. Section "AB" fails the
                            // length rule before any lookup.
                            for (int k = 0; k < resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber.Length; k++)
                            {
                                if (resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].section.Trim() == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "International classification code is not correct on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].section.Trim().Length > 1)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "International classification code is not correct on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].ipcClass.Trim() == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + " International classification code is not correct on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].ipcClass.Trim().Length > 3)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + " International classification code is not correct on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].subClass.Trim() == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + " International classification code is not correct on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].subClass.Trim().Length > 1)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + " International classification code is not correct on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                // The trimmed parts are passed to cm.GetIPCCode. An empty return
                                // rejects the entry even when its shape is correct.
                                if (cm.GetIPCCode(resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].section.Trim(), resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].ipcClass.Trim(), resObj.pt1ArrayObj[i].p2Register.internationalClassificationNumber[k].subClass.Trim()) == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + " International classification code cannot be found on record at position " + ni.ToString() + ". Please check the system help valid IPC codes.\n\r";
                                    break;
                                }


                            }
                        }

                        if (resObj.pt1ArrayObj[i].p2Register.applicantSubstituted != null)
                        {
                            // Substituted applicants and assignees get a lighter country rule than
                            // applicants: the code must be non-empty and at most 3 characters,
                            // with no lookup. So "ZA" and "ZAF" pass and "ZAFR" fails.
                            for (int k = 0; k < resObj.pt1ArrayObj[i].p2Register.applicantSubstituted.Length; k++)
                            {
                                if (resObj.pt1ArrayObj[i].p2Register.applicantSubstituted[k].name == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Applicant substituted name cannot be empty on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.applicantSubstituted[k].address == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Applicant substituted's address cannot be empty on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.applicantSubstituted[k].countryCode == "" || resObj.pt1ArrayObj[i].p2Register.applicantSubstituted[k].countryCode.Length > 3)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Applicant substituted's country code is invalid on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.applicantSubstituted[k].email != "")
                                {
                                    if (IsValidEmail(resObj.pt1ArrayObj[i].p2Register.applicantSubstituted[k].email) == false)
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "Applicant substituted's email is not valid at position " + ni.ToString() + ".\n\r";
                                        break;
                                    }

                                }

                            }
                        }

                        // Assignees follow the same name, address, country-length and
                        // optional-email rules as substituted applicants above.
                        if (resObj.pt1ArrayObj[i].p2Register.assignees != null)
                        {
                            for (int k = 0; k < resObj.pt1ArrayObj[i].p2Register.assignees.Length; k++)
                            {
                                if (resObj.pt1ArrayObj[i].p2Register.assignees[k].name == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Assignee name cannot be empty on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.assignees[k].address == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Assignee's address cannot be empty on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.assignees[k].countryCode == "" || resObj.pt1ArrayObj[i].p2Register.assignees[k].countryCode.Length > 3)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Assignee's country code is invalid on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.assignees[k].email != "")
                                {
                                    if (IsValidEmail(resObj.pt1ArrayObj[i].p2Register.assignees[k].email) == false)
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "Assignee's email is not valid at position " + ni.ToString() + ".\n\r";
                                        break;
                                    }

                                }
                            }
                        }

                        if (resObj.pt1ArrayObj[i].p2Register.inventors != null)
                        {
                            for (int k = 0; k < resObj.pt1ArrayObj[i].p2Register.inventors.Length; k++)
                            {

                                // Inventor fields are tested only when non-null, so a null name or
                                // email is accepted. An empty-string name is rejected, and a
                                // non-empty email must pass IsValidEmail.
                                if (resObj.pt1ArrayObj[i].p2Register.inventors[k].name != null)
                                {
                                    if (resObj.pt1ArrayObj[i].p2Register.inventors[k].name == "")
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "Inventor name cannot be empty on record at position " + ni.ToString() + ".\n\r";
                                        break;
                                    }
                                }

                               

                                if (resObj.pt1ArrayObj[i].p2Register.inventors[k].email != null)
                                {
                                    if (resObj.pt1ArrayObj[i].p2Register.inventors[k].email != "")
                                    {
                                        if (IsValidEmail(resObj.pt1ArrayObj[i].p2Register.inventors[k].email) == false)
                                        {
                                            xmlObj.errorMessage = xmlObj.errorMessage + "Inventor's email is not valid at position " + ni.ToString() + ".\n\r";
                                            break;
                                        }

                                    }
                                }
                                  


                            }
                        }

                        if (resObj.pt1ArrayObj[i].p2Register.priority != null)
                        {
                            for (int k = 0; k < resObj.pt1ArrayObj[i].p2Register.priority.Length; k++)
                            {

                                // DateTime.Parse uses the current culture and throws
                                // FormatException on a string it cannot read. That exception
                                // reaches the outer catch, which replaces all gathered messages
                                // with its text. A parsed date later than the local DateTime.Now
                                // is rejected.
                                if (DateTime.Parse(resObj.pt1ArrayObj[i].p2Register.priority[k].priorityDate) > DateTime.Now)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Priority date cannot be a future date on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (resObj.pt1ArrayObj[i].p2Register.priority[k].priorityNo == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Priority number cannot be empty on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }


                                // Like the applicant country, the priority country must be
                                // non-empty and must give non-empty text from cm.GetCountryName.
                                if (resObj.pt1ArrayObj[i].p2Register.priority[k].priorityCountry == "" || cm.GetCountryName(resObj.pt1ArrayObj[i].p2Register.priority[k].priorityCountry) == "" )
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Priority country code is invalid on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }
                            }
                        }

                        // additionToPatentNo and freshApplicationBasedOn are mutually exclusive.
                        // This break is not inside a k loop, so when both are non-empty the whole
                        // record loop ends before either service check runs.
                        if (resObj.pt1ArrayObj[i].p2Register.additionToPatentNo != "" && resObj.pt1ArrayObj[i].p2Register.freshApplicationBasedOn != "")
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "A complete patent cannot allow 'Addition to Patent' and 'Fresh Application Based On' simultaneously on record at position " + ni.ToString() + ".\n\r";
                            break;
                        }

                        if (resObj.pt1ArrayObj[i].p2Register.additionToPatentNo != "")
                        {
                            // The "A" passed here, against "F" in the next call, is the only
                            // argument that differs between the two divisional checks. After a
                            // successful call, a non-empty stringValue is used as the message text
                            // exactly as returned.
                            CUBAApplicationWS.operationResponse opRs = ws.CheckDivisionalPatentExistence(resObj.pt1ArrayObj[i].p2Register.additionToPatentNo, userPKID, "A", GlobalVariables.servKey);
                            if (opRs.noError)
                            {
                                if (opRs.stringValue != "")
                                {
                                    // The service's text is appended to the messages gathered
                                    // earlier. It does not end the record loop.
                                    xmlObj.errorMessage = xmlObj.errorMessage + opRs.stringValue + "\n\r";
                                }
                            }
                            else
                            {
                                // When the call reports an error, the service's own text is used
                                // if there is any; otherwise a fallback message naming the record
                                // position is built. No break follows, so the remaining checks for
                                // this record still run.
                                xmlObj.errorMessage = xmlObj.errorMessage + (string.IsNullOrEmpty(opRs.stringValue) ? "Addition to patent number could not be checked on record at position " + ni.ToString() + "." : opRs.stringValue) + "\n\r";

                            }
                        }

                        if (resObj.pt1ArrayObj[i].p2Register.freshApplicationBasedOn != "")
                        {
                            // Handled the same way as the addition check. Both calls never run for
                            // one record, because the mutual-exclusion check above has already
                            // broken out in that case.
                            CUBAApplicationWS.operationResponse opRs = ws.CheckDivisionalPatentExistence(resObj.pt1ArrayObj[i].p2Register.freshApplicationBasedOn, userPKID, "F", GlobalVariables.servKey);
                            if (opRs.noError)
                            {
                                if (opRs.stringValue != "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + opRs.stringValue + "\n\r";
                                }
                            }
                            else
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + (string.IsNullOrEmpty(opRs.stringValue) ? "Fresh application base could not be checked on record at position " + ni.ToString() + "." : opRs.stringValue) + "\n\r";

                            }
                        }


                    }

                    // P4 content is validated only when the element exists. The earlier two-way
                    // lodged check has already tied its presence to p4RequestToRegistrarLodged.
                    if (resObj.pt1ArrayObj[i].p4RequestToRegistrar != null)
                    {
                        // A null transactionDetails ends the record loop. An empty array passes,
                        // because the loop below then runs zero times.
                        if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails == null)
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "P4 form must have at least one transaction on record at position " + ni.ToString() + ".\n\r";
                            break;
                        }

                        if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails != null)
                        {
                            for (int k = 0; k < resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails.Length; k++)
                            {
                                // A transaction needs either a non-blank transDescription or
                                // attachments in which cm.DocumentExists finds "P4R". Both failing
                                // cases give the same message. The null test runs first, so
                                // cm.DocumentExists is never given a null list on this path.
                                if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].transDescription.Trim() == "")
                                {
                                    if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].recAttachments == null )
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "P4 request must have description of request if no P4 PDF document is attached on record at position " + ni.ToString() + ".\n\r";
                                        break;
                                    }

                                    if (cm.DocumentExists(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].recAttachments, "P4R") == false)
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "P4 request must have description of request if no P4 PDF document is attached on record at position " + ni.ToString() +".\n\r";
                                        break;
                                    }

                                }

                                if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].transactionCode == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "P4 request must specify transaction code on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                // The code must give non-empty text from cm.GetRequestCode with
                                // "PT" and "P4". The same arguments then go to
                                // cm.GetRequestEffectiveDateFlag. Only when that returns true is a
                                // non-empty effective date required and checked with
                                // cm.IsValidDate.
                                if (cm.GetRequestCode(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].transactionCode, "PT", "P4") == "")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "P4 Request Code is not valid on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }

                                if (cm.GetRequestEffectiveDateFlag(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].transactionCode, "PT", "P4") == true)
                                {
                                    if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].effectiveDate == "")
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "P4 effective date is expected for this type of request on record at position " + ni.ToString() + ".\n\r";
                                        break;
                                    }

                                    if (cm.IsValidDate(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].effectiveDate) == false)
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "P4 effective date is not valid on record at position " + ni.ToString() + ".\n\r";
                                        break;
                                    }

                                }

                                // estimatedFee is optional: null or "" skips the check.
                                // AllowDecimalPoint | AllowThousands with the invariant culture
                                // accepts "1,250.50" (1250.5). It rejects "-5", "+5" and " 5",
                                // because no sign or surrounding whitespace is allowed.
                                if(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].estimatedFee != null)
                                {
                                    if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].estimatedFee != "")
                                    {
                                        double result;
                                        System.Globalization.NumberStyles style = System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands;
                                        bool status = double.TryParse(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].estimatedFee, style, System.Globalization.CultureInfo.InvariantCulture, out result);

                                        if(status == false)
                                        {
                                            xmlObj.errorMessage = xmlObj.errorMessage + "P4's estimated fee must be a positive numeric number on record at position " + ni.ToString() + ".\n\r";
                                            break;
                                        }

                                    }
                                }
                                      


                                // With useOwnDescription true, descriptionForDisplay must contain
                                // non-whitespace text. With it false, the field is not read.
                                if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].useOwnDescription == true)
                                {
                                    if (resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].descriptionForDisplay.Trim() == "")
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "P4's display description must be populated when UseOwnDescription is set to True on record at position " + ni.ToString() + ".\n\r";
                                        break;
                                    }
                                }


                                // These last three checks apply the class's attachment helpers to
                                // this transaction's own recAttachments, with "PT" passed to
                                // ValidRecordType. The same three checks run again later on the
                                // record's top-level attachments.
                                if (ValidRecordExtension(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].recAttachments) == false)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Invalid document extension on P4 form on record at position " + ni.ToString() + ". Only pdf files can be attached. \n\r";
                                    break;
                                }

                                if (ValidRecordDescription(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].recAttachments) == false)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Invalid document description length P4 form on record at position " + ni.ToString() + ". Maximum description length is 255. \n\r";
                                    break;
                                }

                                if (ValidRecordType(resObj.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[k].recAttachments, "PT") == false)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Invalid document type P4 form on record at position " + ni.ToString() + ". Please check system help for allowed document type codes. \n\r";
                                    break;
                                }

                            }
                        }


                    }

                    if (resObj.pt1ArrayObj[i].p8Publication != null)
                    {
                        // The abstract text may be empty only when displayAbstractDevice is true.
                        // The drawing and abstract-drawing checks below each run in the same
                        // order: required by flag, forbidden by flag, image data present,
                        // extension present, extension allowed.
                        if (resObj.pt1ArrayObj[i].p8Publication.patentAbstract == "" && resObj.pt1ArrayObj[i].p8Publication.displayAbstractDevice == false)
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "Patent abstract cannot be empty on record at position " + ni.ToString() + ".\n\r";
                            break;
                        }

                        // This null test must stay before the later displayDevice checks, which
                        // read drawing.imageData and drawing.extenstion directly. When drawing is
                        // null, the break here leaves the loop before those reads.
                        if (resObj.pt1ArrayObj[i].p8Publication.displayDevice == true)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.drawing == null)
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Drawing flag is set to true but the actual device is missing on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }
                        }

                        // With displayDevice false, a drawing object is accepted as long as its
                        // imageData is null. Only actual image data contradicts the flag.
                        if (resObj.pt1ArrayObj[i].p8Publication.displayDevice == false)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.drawing != null)
                            {
                                if (resObj.pt1ArrayObj[i].p8Publication.drawing.imageData != null)
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Drawing flag is set to false but the actual device has been found on record at position " + ni.ToString() + ".\n\r";
                                    break;
                                }
                            }

                        }

                        // This is reached only with drawing known to be non-null. A null drawing
                        // with the flag true has already broken out at the first displayDevice
                        // check.
                        if (resObj.pt1ArrayObj[i].p8Publication.displayDevice == true)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.drawing.imageData == null)
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Drawing flag is set to true but the actual device is missing on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }
                        }

                        if (resObj.pt1ArrayObj[i].p8Publication.displayDevice == true)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion == "")
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Drawing flag is set to true but the image extension is not specified on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }
                        }

                        if (resObj.pt1ArrayObj[i].p8Publication.displayDevice == true)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion != "")
                            {
                                // The extension is lower-cased and compared against six image
                                // types, each allowed with or without a leading dot. For example,
                                // ".PNG" becomes ".png" and passes, while ".pdf" fails.
                                if (resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".jpg" && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".png"
                                    && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".jpeg" && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".bmp"
                                    && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".gif" && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".tiff"
                                    && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "jpg" && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "png"
                                    && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "jpeg" && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "bmp"
                                    && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "gif" && resObj.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "tiff")
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Drawing flag is set to true but the image extension is not supported on record at position " + ni.ToString() + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                    break;
                                }
                            }
                        }


                        if (resObj.pt1ArrayObj[i].p8Publication.displayAbstractDevice == true)
                        {
                            // As with the main drawing, this null test must come before the
                            // imageData and extenstion reads below. Those reads assume
                            // abstractDrawing is non-null whenever displayAbstractDevice is true.
                            if (resObj.pt1ArrayObj[i].p8Publication.abstractDrawing == null)
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Abstract drawing flag is set to true but the actual abstract drawing is missing on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }
                        }

                        // With displayAbstractDevice false, an abstractDrawing whose imageData is
                        // null is accepted.
                        if (resObj.pt1ArrayObj[i].p8Publication.displayAbstractDevice == false)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.abstractDrawing != null)
                            {
                                if (resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.imageData != null)
                                { 
                                xmlObj.errorMessage = xmlObj.errorMessage + "Abstract drawing flag is set to false but the actual abstract drawing has been found on record at position " + ni.ToString() + ".\n\r";
                                break;
                                }
                            }

                        }

                        if (resObj.pt1ArrayObj[i].p8Publication.displayAbstractDevice == true)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.imageData == null)
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Abstract drawing flag is set to true but the actual device is missing on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }
                        }

                        if (resObj.pt1ArrayObj[i].p8Publication.displayAbstractDevice == true)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion == "")
                            {
                                xmlObj.errorMessage = xmlObj.errorMessage + "Abstract drawing flag is set to true but the image extension is not specified on record at position " + ni.ToString() + ".\n\r";
                                break;
                            }
                        }

                        if (resObj.pt1ArrayObj[i].p8Publication.displayAbstractDevice == true)
                        {
                            if (resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "")
                            {
                                if (resObj.pt1ArrayObj[i].p8Publication.abstractDrawing != null)
                                { 
                                    // The same six image names as for the main drawing are listed
                                    // here, each with and without the leading dot.
                                    if (resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".jpg" && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".png"
                                    && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".jpeg" && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".bmp"
                                    && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".gif" && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".tiff"
                                    && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "jpg" && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "png"
                                    && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "jpeg" && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "bmp"
                                    && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "gif" && resObj.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "tiff")
                                    {
                                        xmlObj.errorMessage = xmlObj.errorMessage + "Abstract drawing flag is set to true but the image or image extension is not supported on record at position " + ni.ToString() + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                        break;
                                    }
                                }
                                else
                                {
                                    xmlObj.errorMessage = xmlObj.errorMessage + "Abstract drawing flag is set to true but the image or image extension is not supported on record at position " + ni.ToString() + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                    break;

                                }
                            }
                        }

                        // P8's own attachments get the extension and description-length checks,
                        // with the same messages as the record-level checks apart from naming the
                        // P8 form.
                        if (ValidRecordExtension(resObj.pt1ArrayObj[i].p8Publication.recAttachments) == false)
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "Invalid document extension on P8 form on record at position " + ni.ToString() + ". Only pdf files can be attached. \n\r";
                            break;
                        }

                        if (ValidRecordDescription(resObj.pt1ArrayObj[i].p8Publication.recAttachments) == false)
                        {
                            xmlObj.errorMessage = xmlObj.errorMessage + "Invalid document description length on P8 form on record at position " + ni.ToString() + ". Maximum description length is 255. \n\r";
                            break;
                        }

                    }

                    // The record's top-level attachments are checked last, after all nested forms.
                    // If all three checks pass, the loop moves on to the next record.
                    if (ValidRecordExtension(resObj.pt1ArrayObj[i].recAttachments) == false)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "Invalid document extension on record at position " + ni.ToString() + ". Only pdf files can be attached. \n\r";
                        break;
                    }

                    if (ValidRecordDescription(resObj.pt1ArrayObj[i].recAttachments) == false)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "Invalid document description length on record at position " + ni.ToString() + ". Maximum description length is 255. \n\r";
                        break;
                    }

                    // "PT" is the same argument given to ValidRecordType for P4 transaction
                    // attachments.
                    if (ValidRecordType(resObj.pt1ArrayObj[i].recAttachments, "PT") == false)
                    {
                        xmlObj.errorMessage = xmlObj.errorMessage + "Invalid document type code on record at position " + ni.ToString() + ". Please check system help for allowed document type codes. \n\r";
                        break;
                    }

                }

            }
            catch (Exception e)
            {
                // This is an assignment, not concatenation: every message gathered before the
                // exception is discarded and only e.Message remains. Failures in
                // GetP1CObjectArray, a service call, DateTime.Parse, or a member access or Trim on
                // a null field all end here.
                xmlObj.errorMessage = e.Message;
            }



            // No field other than errorMessage is set by this method, so that field carries the
            // whole outcome back to the caller.
            return xmlObj;

        }


    }
}

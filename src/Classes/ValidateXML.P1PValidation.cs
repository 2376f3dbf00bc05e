/*
 * Validates a batch of P1 provisional patent records read from an XML file and collects every
 * problem found into one error text, returned inside an xmlValidationObject. GetP1PObjectArray
 * parses the file first. Batch-level rules come next, including a web-service call that asks
 * whether the batch number was already submitted. The per-record loop then checks each record's
 * flags, attachments, address for service, applicants, P2 register details, P4 requests and
 * documents against helper methods and lookups on cm. An empty error text means the batch passed,
 * and any exception replaces the collected text with the exception message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.Mail;
using System.Globalization;
using System.Net;


namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Returns one result object whose errorMessage holds every failure, each ending in
        /// ".\n\r", so several problems can be reported in a single pass. Batch-level checks all
        /// run and can each add a message. Per-record checks stop at the first failure that breaks
        /// out of the record loop. A failure inside a nested loop (applicants, IPC codes, parties,
        /// priorities, P4 transactions) leaves only that nested loop, so checking carries on with
        /// the same record and the ones after it.
        /// </summary>
        private xmlValidationObject DetailedP1PValidation(string infile, string userPKID)
        {
            // Accumulates the messages. Later checks compare errorMessage with "" to decide
            // whether earlier checks have failed.
            xmlValidationObject sResult = new xmlValidationObject();
            
            try
            {
                CUBAApplicationWS.ApplicationServicesSoapClient ws = new CUBAApplicationWS.ApplicationServicesSoapClient();
                // ServicePointManager.SecurityProtocol is a process-wide static setting. Setting
                // it here, before the service call below, forces TLS 1.2 for that call and for any
                // later connection the process makes.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                P1ProvisionalObjectArray P1PObject = new P1ProvisionalObjectArray();
                // The freshly constructed object is discarded and replaced by the parsed result.
                // Every check below reads from what GetP1PObjectArray returns for infile.
                P1PObject = GetP1PObjectArray(infile);

                // Only an exact empty string is caught here. The service call below still runs
                // even when this message has been added.
                if (P1PObject.batchObj.batchNumber == "")
                {
                    sResult.errorMessage = sResult.errorMessage + "Batch number cannot empty.\n\r";
                }
                
                // Only the file name, without its directory, is sent to the service, together with
                // the user key, the fixed "8" argument and the service key from GlobalVariables.
                CUBAApplicationWS.operationResponse batchResult = ws.CheckBatchExistence(P1PObject.batchObj.batchNumber,
                                                                                                            Path.GetFileName(infile),
                                                                                                            userPKID, "8", GlobalVariables.servKey);
                // When the service reports an error, no message is added and validation carries on
                // as though the batch were new. A stringValue of "0" means no earlier submission,
                // and any other value, such as "1", marks the batch as a duplicate.
                if (batchResult.noError)
                {
                    if (batchResult.stringValue != "0")
                    {
                        sResult.errorMessage = sResult.errorMessage + "Batch number already submitted.\n\r";
                    }
                }

                // An empty, null or "0" record count fails. Other text, such as "abc", is not
                // checked here.
                if ((P1PObject.batchObj.recordCount == "") || (P1PObject.batchObj.recordCount == "0") || (P1PObject.batchObj.recordCount == null))
                {
                    sResult.errorMessage = sResult.errorMessage + "Record count in the batch cannot be zero.\n\r";
                }

                if (P1PObject.batchObj.paymentMethod == "" || P1PObject.batchObj.paymentMethod == null)
                {
                    sResult.errorMessage = sResult.errorMessage + "Paymet method cannot null.\n\r";
                }
                // These two checks are independent. A null or empty payment method fails both and
                // adds two messages, while "XX" fails only this one.
                if (P1PObject.batchObj.paymentMethod != "CC" && P1PObject.batchObj.paymentMethod != "AA")
                {
                    sResult.errorMessage = sResult.errorMessage + "Paymet method can only be CC or AA. \n\r";
                }

                // The duplicate-reference check runs only when every batch-level check passed. A
                // batch with a bad payment method therefore gets no duplicate report, even if its
                // references repeat.
                if (sResult.errorMessage == "")
                {
                    // Holds one unique reference per record, in record order, as input for
                    // CheckRepeatingItems.
                    string[] arrObjects = new string[P1PObject.pt1ArrayObj.Length];
                    string repeatingItems;

                    for (int iPt1Arr = 0; iPt1Arr < P1PObject.pt1ArrayObj.Length; iPt1Arr++)
                    {
                        arrObjects[iPt1Arr] = P1PObject.pt1ArrayObj[iPt1Arr].uniqueReference;
                    }

                    // CheckRepeatingItems returns a non-empty description when any reference
                    // repeats. For references "A1", "B2", "A1" it yields some text, which is
                    // appended with the usual terminator.
                    repeatingItems = CheckRepeatingItems(arrObjects);

                    if (repeatingItems != "")
                    {
                        sResult.errorMessage = sResult.errorMessage + repeatingItems + ".\n\r";
                    }

                }

                // This loop runs whether or not batch-level errors were found, so record messages
                // can follow batch messages. Each top-level failure appends one message and
                // breaks, which ends validation of this record and of every later record.
                for (int iPt1 = 0; iPt1 < P1PObject.pt1ArrayObj.Length; iPt1++)
                {
                    // Messages report 1-based positions, so the record at index 0 is reported as
                    // position 1.
                    int iPosition = iPt1 + 1;
                    if (P1PObject.pt1ArrayObj[iPt1].uniqueReference == "")
                    {
                        sResult.errorMessage = sResult.errorMessage + "Unique reference cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    
                    // A reference made only of spaces passes the empty check above and skips this
                    // length check, so it is accepted. The limit is 50 characters, counting any
                    // surrounding spaces.
                    if(P1PObject.pt1ArrayObj[iPt1].uniqueReference.Trim() != "")
                    {
                        if (P1PObject.pt1ArrayObj[iPt1].uniqueReference.Length > 50)
                        {
                            sResult.errorMessage = sResult.errorMessage + "Unique reference is more than 50 characters long on record at position " + iPosition.ToString() + ".\n\r";
                            break;
                        }
                    }

                    if (P1PObject.pt1ArrayObj[iPt1].patentTitle == "")
                    {
                        sResult.errorMessage = sResult.errorMessage + "Patent title cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }


                    // A record without a lodged P2 register is rejected outright. Any record that
                    // reaches the later checks therefore has p2RegisterLodged set to true.
                    if (P1PObject.pt1ArrayObj[iPt1].p2RegisterLodged == false)
                    {
                        sResult.errorMessage = sResult.errorMessage + "P2 register is compulsory on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    
                    // Because the flag is already known to be true here, this effectively requires
                    // the p2Register element to be present.
                    if ((P1PObject.pt1ArrayObj[iPt1].p2RegisterLodged == true)
                                &&(P1PObject.pt1ArrayObj[iPt1].p2Register == null))
                    {
                        sResult.errorMessage = sResult.errorMessage + "P2 register element not found on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    
                    // The P3 declaration flag must match whether a "P3D" attachment exists. A true
                    // flag without the document fails here, and the else branch rejects a document
                    // that is attached while the flag is false.
                    if ((P1PObject.pt1ArrayObj[iPt1].p3DeclarationLodged == true) 
                                    && (IsFormAttached("P3D", P1PObject.pt1ArrayObj[iPt1].recAttachments) == false))
                    {
                        sResult.errorMessage = sResult.errorMessage + "P3 declarationn document must be attached on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    else
                    {
                        if ((P1PObject.pt1ArrayObj[iPt1].p3DeclarationLodged == false) 
                                    && (IsFormAttached("P3D", P1PObject.pt1ArrayObj[iPt1].recAttachments) == true))
                        {
                            sResult.errorMessage = sResult.errorMessage + "P3 declaration is not expected on record at position " + iPosition.ToString() + ".\n\r";
                            break;
                        }
                    }
                    
                    // The P4 flag and the P4 element must agree both ways: a true flag needs the
                    // element, and a false flag must have no element.
                    if ((P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrarLodged == true)
                                        && (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar == null))
                    {
                        sResult.errorMessage = sResult.errorMessage + "At least one P4 request is expected on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    
                    if ((P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrarLodged == false)
                                        && (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar != null))
                    {
                        sResult.errorMessage = sResult.errorMessage + "P4 request is not expected on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }

                    
                    // The first two P6 checks reject a mismatch between the flag and the "P6S"
                    // attachment. After they pass, the flag and the attachment agree.
                    if ((P1PObject.pt1ArrayObj[iPt1].p6SpecificationLodged == true) 
                                    && (IsFormAttached("P6S", P1PObject.pt1ArrayObj[iPt1].recAttachments) == false))
                    {
                        sResult.errorMessage = sResult.errorMessage + "P6 specification flag is true, but P6 specification document has not been found on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }

                    if ((P1PObject.pt1ArrayObj[iPt1].p6SpecificationLodged == false)
                                    && (IsFormAttached("P6S", P1PObject.pt1ArrayObj[iPt1].recAttachments) == true))
                    {
                        sResult.errorMessage = sResult.errorMessage + "P6 specification flag is false, but P6 specification document has been found on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }

                    // Since the flag and the attachment agree at this point, this fires only when
                    // both are absent. A record with the flag false and no "P6S" document passes
                    // both earlier checks but is stopped here, so P6 is effectively compulsory.
                    if ((P1PObject.pt1ArrayObj[iPt1].p6SpecificationLodged == false)
                                    || (IsFormAttached("P6S", P1PObject.pt1ArrayObj[iPt1].recAttachments) == false))
                    {
                        sResult.errorMessage = sResult.errorMessage + "P6 specification is a required document on record at position " + iPosition.ToString() + ".\n\r";
                        break;                        
                    }
                    
                    // P26 follows the same two-way rule as P3: the flag and the presence of a
                    // "P26" attachment must match.
                    if ((P1PObject.pt1ArrayObj[iPt1].p26StatementLodged == true) 
                                    && (IsFormAttached("P26", P1PObject.pt1ArrayObj[iPt1].recAttachments) == false))
                    {
                        sResult.errorMessage = sResult.errorMessage + "P26 statement document must be attached on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    
                    if ((P1PObject.pt1ArrayObj[iPt1].p26StatementLodged == false) 
                                    && (IsFormAttached("P26", P1PObject.pt1ArrayObj[iPt1].recAttachments) == true))
                    {
                        sResult.errorMessage = sResult.errorMessage + "P26 statement is not expected on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    
                    // A missing address-for-service element stops this record. When it exists, its
                    // name, address, country and email are checked in that order.
                    if (P1PObject.pt1ArrayObj[iPt1].addressForService == null)
                    {
                        sResult.errorMessage = sResult.errorMessage + "Address for service cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    else
                    {

                        if (P1PObject.pt1ArrayObj[iPt1].addressForService.name == "")
                        {
                            sResult.errorMessage = sResult.errorMessage + "Address for service name cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                            break;
                        }
                        if (P1PObject.pt1ArrayObj[iPt1].addressForService.address == "")
                        {
                            sResult.errorMessage = sResult.errorMessage + "Address for service's address cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                            break;
                        }

                        // The country code must be exactly "ZA". Lower-case "za" or any other
                        // country fails.
                        if (P1PObject.pt1ArrayObj[iPt1].addressForService.countryCode != "ZA")
                        {
                            sResult.errorMessage = sResult.errorMessage + "Address for service's country code is invalid on record at position " + iPosition.ToString() + ".\n\r";
                            break;
                        }

                        // Email is compulsory for the address for service, but optional for
                        // applicants and the parties further down.
                        if (P1PObject.pt1ArrayObj[iPt1].addressForService.email == "")
                        {
                            sResult.errorMessage = sResult.errorMessage + "Address for service's email address cannot be blank at position " + iPosition.ToString() + ".\n\r";
                            break;
                        }

                        if (P1PObject.pt1ArrayObj[iPt1].addressForService.email != "")
                        {
                            if (IsValidEmail(P1PObject.pt1ArrayObj[iPt1].addressForService.email) == false)
                            {
                                sResult.errorMessage = sResult.errorMessage + "Address for service's email is not valid at position " + iPosition.ToString() + ".\n\r";
                                break;
                            }
                        }

                    }

                    // A null applicant array fails. An empty array passes, because the loop below
                    // then has nothing to check.
                    if (P1PObject.pt1ArrayObj[iPt1].applicant == null)
                    {
                        sResult.errorMessage = sResult.errorMessage + "Applicant details cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                        break;
                    }
                    else
                    {
                        for (int iApplicant = 0; iApplicant < P1PObject.pt1ArrayObj[iPt1].applicant.Length; iApplicant++)
                        {
                            if (P1PObject.pt1ArrayObj[iPt1].applicant[iApplicant].name == "")
                            {
                                sResult.errorMessage = sResult.errorMessage + "Applicant name cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                                break;
                            }
                            if (P1PObject.pt1ArrayObj[iPt1].applicant[iApplicant].address == "")
                            {
                                sResult.errorMessage = sResult.errorMessage + "Applicant's address cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                                break;
                            }
                            // The country code is checked by lookup: cm.GetCountryName returning
                            // "" marks the code as unknown. Applicant codes are checked more
                            // strictly than those of substituted applicants and assignees, which
                            // are only length-checked.
                            if ((P1PObject.pt1ArrayObj[iPt1].applicant[iApplicant].countryCode == "") || (cm.GetCountryName(P1PObject.pt1ArrayObj[iPt1].applicant[iApplicant].countryCode) == ""))
                            {
                                sResult.errorMessage = sResult.errorMessage + "Applicant's country code is invalid on record at position " + iPosition.ToString() + ".\n\r";
                                break;
                            }

                            // An empty email is allowed, and only a non-empty value is passed to
                            // IsValidEmail.
                            if (P1PObject.pt1ArrayObj[iPt1].applicant[iApplicant].email != "")
                            {
                                if (IsValidEmail(P1PObject.pt1ArrayObj[iPt1].applicant[iApplicant].email) == false)
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Applicant's email is not valid at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }

                            }

                        }
                    }

                    

                    // Reaching this point requires p2RegisterLodged to be true and p2Register to
                    // be non-null, so this block runs for every record that gets this far.
                    if (P1PObject.pt1ArrayObj[iPt1].p2Register != null)
                    {
                        
                        
                        // Each IPC entry must have a one-character section, a class of one to
                        // three characters and a one-character subclass, all measured after
                        // trimming. The trimmed triple must then be found by cm.GetIPCCode. For
                        // example, section "A", class "01", subclass "B" passes the length checks
                        // and is then looked up, while a class of "1234" fails before any lookup.
                        if (P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber != null)
                        {
                            for (int iIpc = 0; iIpc < P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber.Length; iIpc++)
                            {
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].section.Trim() == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "International classification code is not correct on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].section.Trim().Length  > 1)
                                {
                                    sResult.errorMessage = sResult.errorMessage + "International classification code is not correct on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].ipcClass.Trim() == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + " International classification code is not correct on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].ipcClass.Trim().Length > 3)
                                {
                                    sResult.errorMessage = sResult.errorMessage + " International classification code is not correct on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].subClass.Trim() == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + " International classification code is not correct on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].subClass.Trim().Length > 1)
                                {
                                    sResult.errorMessage = sResult.errorMessage + " International classification code is not correct on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }

                                // Lookup happens only after all length checks pass. An empty
                                // result from cm.GetIPCCode means the combination is not a known
                                // code.
                                if (cm.GetIPCCode(P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].section.Trim(),
                                                P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].ipcClass.Trim(),
                                                P1PObject.pt1ArrayObj[iPt1].p2Register.internationalClassificationNumber[iIpc].subClass.Trim()) == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + " International classification code cannot be found on record at position " + iPosition.ToString() + ". Please check the system help valid IPC codes.\n\r";
                                    break;
                                }

                            }
                        }

                        

                        // Substituted applicants need a name and an address. The country code is
                        // only checked for being between one and three characters long, with no
                        // lookup, and the email is validated only when present.
                        if (P1PObject.pt1ArrayObj[iPt1].p2Register.applicantSubstituted != null)
                        {
                            for (int iApplicantSub = 0; iApplicantSub < P1PObject.pt1ArrayObj[iPt1].p2Register.applicantSubstituted.Length; iApplicantSub++)
                            {
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.applicantSubstituted[iApplicantSub].name == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Applicant substituted name cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.applicantSubstituted[iApplicantSub].address == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Applicant substituted's address cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if ((P1PObject.pt1ArrayObj[iPt1].p2Register.applicantSubstituted[iApplicantSub].countryCode == "") 
                                    || (P1PObject.pt1ArrayObj[iPt1].p2Register.applicantSubstituted[iApplicantSub].countryCode.Length > 3))
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Applicant substituted's country code is invalid on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }

                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.applicantSubstituted[iApplicantSub].email != "")
                                {
                                    if (IsValidEmail(P1PObject.pt1ArrayObj[iPt1].p2Register.applicantSubstituted[iApplicantSub].email) == false)
                                    {
                                        sResult.errorMessage = sResult.errorMessage + "Applicant substituted's email is not valid at position " + iPosition.ToString() + ".\n\r";
                                        break;
                                    }

                                }

                            }
                        }

                        
                        // Assignees use the same rules as substituted applicants: name and address
                        // are required, the country code must be one to three characters, and the
                        // email is optional but must be valid when given.
                        if (P1PObject.pt1ArrayObj[iPt1].p2Register.assignees != null)
                        {
                            for (int iAssignee = 0; iAssignee < P1PObject.pt1ArrayObj[iPt1].p2Register.assignees.Length; iAssignee++)
                            {
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.assignees[iAssignee].name == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Assignee name cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.assignees[iAssignee].address == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Assignee's address cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if ((P1PObject.pt1ArrayObj[iPt1].p2Register.assignees[iAssignee].countryCode == "")
                                    || (P1PObject.pt1ArrayObj[iPt1].p2Register.assignees[iAssignee].countryCode.Length > 3))
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Assignee's country code is invalid on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }

                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.assignees[iAssignee].email != "")
                                {
                                    if (IsValidEmail(P1PObject.pt1ArrayObj[iPt1].p2Register.assignees[iAssignee].email) == false)
                                    {
                                        sResult.errorMessage = sResult.errorMessage + "Assignee's email is not valid at position " + iPosition.ToString() + ".\n\r";
                                        break;
                                    }

                                }

                            }
                        }

                        
                        // Inventors are checked only for a non-empty name and, when present, a
                        // valid email.
                        if (P1PObject.pt1ArrayObj[iPt1].p2Register.inventors != null)
                        {
                            for (int iInventor = 0; iInventor < P1PObject.pt1ArrayObj[iPt1].p2Register.inventors.Length; iInventor++)
                            {
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.inventors[iInventor].name == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Inventor name cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }

                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.inventors[iInventor].email != "")
                                {
                                    if (IsValidEmail(P1PObject.pt1ArrayObj[iPt1].p2Register.inventors[iInventor].email) == false)
                                    {
                                        sResult.errorMessage = sResult.errorMessage + "Inventor's email is not valid at position " + iPosition.ToString() + ".\n\r";
                                        break;
                                    }

                                }

                            }
                        }

                        
                        if (P1PObject.pt1ArrayObj[iPt1].p2Register.priority != null)
                        {
                            for (int iPRQ = 0; iPRQ < P1PObject.pt1ArrayObj[iPt1].p2Register.priority.Length; iPRQ++)
                            {
                                // DateTime.Parse uses the current culture and throws on text it
                                // cannot read. Such an exception lands in the catch block, which
                                // replaces all messages collected so far. A parsed date later than
                                // the current local time is rejected.
                                if (DateTime.Parse(P1PObject.pt1ArrayObj[iPt1].p2Register.priority[iPRQ].priorityDate) > DateTime.Now)
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Priority date cannot be a future date on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                if (P1PObject.pt1ArrayObj[iPt1].p2Register.priority[iPRQ].priorityNo == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Priority number cannot be empty on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                // The priority country must be non-empty and known to
                                // cm.GetCountryName, the same rule used for applicants.
                                if ((P1PObject.pt1ArrayObj[iPt1].p2Register.priority[iPRQ].priorityCountry == "")
                                            || (cm.GetCountryName(P1PObject.pt1ArrayObj[iPt1].p2Register.priority[iPRQ].priorityCountry) == ""))
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Priority country code is invalid on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                            }
                        }

                        
                        // Addition to patent and fresh application based on are mutually
                        // exclusive: both non-empty fails. This break sits in the record loop
                        // itself, so it ends validation of all remaining records.
                        if ((P1PObject.pt1ArrayObj[iPt1].p2Register.additionToPatentNo != "")
                                && (P1PObject.pt1ArrayObj[iPt1].p2Register.freshApplicationBasedOn != ""))
                        {
                            sResult.errorMessage = sResult.errorMessage + "A complete patent cannot allow 'Addition to Patent' and 'Fresh Application Based On' simultaneously on record at position " + iPosition.ToString() + ".\n\r";
                            break;
                        }


                    }

                    // Earlier checks guarantee this element exists only when
                    // p4RequestToRegistrarLodged is true. Each transaction then needs a section, a
                    // description and a transaction code.
                    if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar != null)
                    {
                        
                        if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails == null)
                        {
                            sResult.errorMessage = sResult.errorMessage + "P4 form must have at least one transaction on record at position " + iPosition.ToString() + ".\n\r";
                            break;
                        }
                        else
                        {
                            for (int iP4 = 0; iP4 < P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails.Length; iP4++)
                            {
                                if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].section == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "P4 request must specify section of Act on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }

                                if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].transDescription == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "P4 request must have description of request on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }

                                if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].transactionCode == "")
                                {
                                    sResult.errorMessage = sResult.errorMessage + "P4 request must specify transaction code on record at position " + iPosition.ToString() + ".\n\r";
                                    break;
                                }
                                else
                                {
                                    // The transaction code must be known to cm.GetRequestCode for
                                    // the "PT" and "P4" combination.
                                    // cm.GetRequestEffectiveDateFlag then decides whether that
                                    // code also requires an effective date, which must pass
                                    // cm.IsValidDate.
                                    if (cm.GetRequestCode(P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].transactionCode, "PT", "P4") == "")
                                    {
                                        sResult.errorMessage = sResult.errorMessage + "P4 Request Code is not valid on record at position " + iPosition.ToString() + ".\n\r";
                                        break;
                                    }

                                    if (cm.GetRequestEffectiveDateFlag(P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].transactionCode, "PT", "P4"))
                                    {
                                        if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].effectiveDate == "")
                                        {
                                            sResult.errorMessage = sResult.errorMessage + "P4 effective date is expected for this type of request on record at position " + iPosition.ToString() + ".\n\r";
                                            break;
                                        }
                                        else
                                        {
                                            if (cm.IsValidDate(P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].effectiveDate) == false)
                                            {
                                                sResult.errorMessage = sResult.errorMessage + "P4 effective date is not valid on record at position " + iPosition.ToString() + ".\n\r";
                                                break;
                                            }
                                        }
                                    }
                                }
                                
                                // The estimated fee is optional, but when present it must parse
                                // with only a decimal point and thousands separators allowed, in
                                // invariant culture. "1,250.50" passes. "-5" fails because no sign
                                // is allowed, " 100" fails because no surrounding spaces are
                                // allowed, and "10,50" is read with the comma as a thousands
                                // separator.
                                if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].estimatedFee != null)
                                {
                                    if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].estimatedFee != "")
                                    {
                                        double nOut;
                                        NumberStyles style;

                                        style = NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands;

                                        bool isnumeric = double.TryParse(P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].estimatedFee, 
                                                                                style, System.Globalization.CultureInfo.InvariantCulture, out nOut);
                                        if (!isnumeric)
                                        {
                                            sResult.errorMessage = sResult.errorMessage + "P4's estimated fee must be a positive numeric number on record at position " + iPosition.ToString() + ".\n\r";
                                            break;
                                        }

                                    }
                                }

                                // A transaction that asks for its own description must supply
                                // non-blank display text. Text made only of spaces counts as blank
                                // after trimming.
                                if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].useOwnDescription == true)
                                {
                                    if (P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].descriptionForDisplay.Trim() == "")
                                    {
                                        sResult.errorMessage = sResult.errorMessage + "P4's display description must be populated when UseOwnDescription is set to True on record at position " + iPosition.ToString() + ".\n\r";
                                        break;
                                    }
                                }

                                // Each transaction's own attachments are checked by
                                // ValidRecordExtension and ValidRecordDescription. The messages
                                // state that only pdf files and descriptions of up to 255
                                // characters are accepted.
                                if (ValidRecordExtension(P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].recAttachments) == false)
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Invalid document extension on P4 form on record at position " + iPosition.ToString() + ". Only pdf files can be attached. \n\r";
                                    break;
                                }

                                if (ValidRecordDescription(P1PObject.pt1ArrayObj[iPt1].p4RequestToRegistrar.transactionDetails[iP4].recAttachments) == false)
                                {
                                    sResult.errorMessage = sResult.errorMessage + "Invalid document description length on record at position " + iPosition.ToString() + ". Maximum description length is 255. \n\r";
                                    break;
                                }

                            }

                        }
                    }

                    // The record-level attachments go through the same extension and description
                    // helpers as the P4 transaction attachments, and then through a document-type
                    // check for "PT".
                    if (ValidRecordExtension(P1PObject.pt1ArrayObj[iPt1].recAttachments) == false)
                    {
                        sResult.errorMessage = sResult.errorMessage + "Invalid document extension on record at position " + iPosition.ToString() + ". Only pdf files can be attached. \n\r";
                        break;
                    }

                    if (ValidRecordDescription(P1PObject.pt1ArrayObj[iPt1].recAttachments) == false)
                    {
                        sResult.errorMessage = sResult.errorMessage + "Invalid document description length on record at position " + iPosition.ToString() + ". Maximum description length is 255. \n\r";
                        break;
                    }

                    if (ValidRecordType(P1PObject.pt1ArrayObj[iPt1].recAttachments, "PT") == false)
                    {
                        sResult.errorMessage = sResult.errorMessage + "Invalid document type code on record at position " + iPosition.ToString() + ". Please check system help for allowed document type codes. \n\r";
                        break;
                    }

                }

                
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed date parse, a null field being trimmed or a
                // failed service call, overwrites every message gathered so far with the exception
                // text alone.
                sResult.errorMessage = ex.Message;
            }

            // An errorMessage that is still empty means every check passed. Otherwise it holds the
            // messages in the order the checks ran.
            return sResult;

        }

    }
}

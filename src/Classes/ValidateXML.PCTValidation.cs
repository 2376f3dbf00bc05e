/*
 * Checks one batch file of PCT patent records and reports every problem it finds as text in a
 * single validation object. DetailedPCTValidation loads the file through GetPCTObjectArray, tests
 * the batch header, asks a remote service whether the batch was already submitted and looks for
 * repeated unique references. It then walks the records in order, testing required fields, whether
 * lodged flags agree with attached forms or nested objects, and the P2, P4 and P8 contents, partly
 * through lookups on cm and helpers such as IsFormAttached and IsValidEmail. Messages accumulate
 * in errorMessage, most failures stop the record walk, and any exception replaces the collected
 * messages.
 */
using System;
using System.Linq;
using System.Net;


namespace TorteVik.Classes
{
    public partial class ValidateXML
    {

        /// <summary>
        /// Returns an object whose errorMessage holds the concatenated messages, each ending in
        /// "\n\r". infile is a path, and its file name is also sent to the service; userPKID is
        /// passed through to the service unchanged. Batch-level messages accumulate without
        /// stopping anything. Record checks stop at the first record that fails an outer check, so
        /// when record 2 fails its PCT number check, record 5 is never examined.
        /// </summary>
        private xmlValidationObject DetailedPCTValidation(string infile, string userPKID)
        {
            // Single result object for the whole run. Every check below appends to its
            // errorMessage rather than returning early, and it comes back unchanged when all
            // checks pass.
            xmlValidationObject val = new xmlValidationObject();

            // All work runs inside this try, including the remote call and the DateTime.Parse on
            // priority dates, so any thrown exception ends validation and becomes the reported
            // message.
            try
            {
                // A new service client is built on each call and used once below for the
                // batch-existence query.
                CUBAApplicationWS.ApplicationServicesSoapClient server = new CUBAApplicationWS.ApplicationServicesSoapClient();
                // Sets TLS 1.2 as the process-wide protocol for connections opened from here on,
                // which covers the batch-existence request made a few lines later. The setting is
                // global to the application domain, not tied to this client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;



                P25PCTObjectArray P25ObjectArray = new P25PCTObjectArray();


                //Populate P25 Object Array
                P25ObjectArray = GetPCTObjectArray(infile);

                #region Batch Validations
                //batch numbers
                if (P25ObjectArray.batchObj.batchNumber == "")
                {
                    // An empty batch number is recorded but does not stop validation, and the
                    // existence query below still runs with that empty value.
                    val.errorMessage = val.errorMessage + "Batch number cannot empty.\n\r";
                }

                //Check whether the batch was submitted already via the service from client
                CUBAApplicationWS.operationResponse opResp;

                // Asks the service whether this batch number, together with the file name stripped
                // of its directory, was already submitted for this user. The fourth argument and
                // the service key are passed as fixed values.
                opResp = server.CheckBatchExistence(P25ObjectArray.batchObj.batchNumber, System.IO.Path.GetFileName(infile), userPKID, "10", TorteVik.Classes.GlobalVariables.servKey);
                // When the service reports an error (noError false), no message is added and
                // validation goes on as though the batch were new.
                if (opResp.noError == true)
                {
                    // Any stringValue other than "0" counts as an existing submission, so "1" or
                    // "3" both trigger the message.
                    if (opResp.stringValue != "0")
                    {
                        // This message is added alongside any other batch messages and does not
                        // stop the remaining checks.
                        val.errorMessage = val.errorMessage + "Batch number already submitted.\n\r";
                    }
                }

                //record count
                if (P25ObjectArray.batchObj.recordCount == "" || P25ObjectArray.batchObj.recordCount == "0" || P25ObjectArray.batchObj.recordCount == null)
                {
                    // The record count is tested only for null, empty or the literal "0", so a
                    // value such as "00" passes.
                    val.errorMessage = val.errorMessage + "Record count in the batch cannot be zero.\n\r";
                }

                //payment method
                //PaymentMethod cannot be null
                if (P25ObjectArray.batchObj.paymentMethod == "" || P25ObjectArray.batchObj.paymentMethod == null)
                {
                    // Null and empty are both rejected here.
                    val.errorMessage = val.errorMessage + "Paymet method cannot null.\n\r";
                }

                //PaymentMethod can be only CC or CA
                if ((P25ObjectArray.batchObj.paymentMethod != "CC" && P25ObjectArray.batchObj.paymentMethod != "CA"))
                {
                    // The test is an exact, case-sensitive match against "CC" and "CA", so "cc"
                    // fails. A null or empty method also fails it, so such a batch receives both
                    // this message and the previous one.
                    val.errorMessage = val.errorMessage + "Paymet method can only be CC or AA. \n\r";
                }

                //Check if P25Object array Contains repeating Unique References
                //Stop validation until the point where unique references are not repeating
                if (val.errorMessage == "")
                {
                    // The duplicate scan runs only while errorMessage still equals the empty
                    // string, so any batch-level message skips it. Each record's uniqueReference
                    // is copied in file order into a plain array for CheckRepeatingItems.
                    string[] strArr = new string[P25ObjectArray.pt1ArrayObj.Length];
                    for (int cnt = 0; cnt < P25ObjectArray.pt1ArrayObj.Length; cnt++)
                    {
                        // Entries keep the parsed order and include empty references as they are,
                        // so the helper sees exactly what the file holds.
                        strArr[cnt] =P25ObjectArray.pt1ArrayObj[cnt].uniqueReference;
                    }

                   // CheckRepeatingItems returns an empty string when nothing repeats; otherwise
                   // its text is taken as the duplicate report and gets a period and separator
                   // appended. Finding duplicates does not prevent the per-record loop below from
                   // running.
                   string  sError = CheckRepeatingItems(strArr);
                    if (sError != "")
                    {
                        val.errorMessage = val.errorMessage + sError + ".\n\r";
                    }
                }
                #endregion


               //Loop through all the records for validation
                for (int i = 0; i < P25ObjectArray.pt1ArrayObj.Length; i++)
                {
                    // One-based position used in every record message, so the first record in the
                    // file is reported as position 1.
                    int position = i + 1;

                    #region Case Specific Validations
                    //unique reference cannot be empty
                    if (P25ObjectArray.pt1ArrayObj[i].uniqueReference == "")
                    {
                        // Every break written directly in this loop body leaves the whole record
                        // loop, so later records are never checked. Breaks inside the nested
                        // applicant, classification, party, priority and P4 transaction loops
                        // leave only that inner loop, and the same record then carries on with its
                        // next group of checks.
                        val.errorMessage = val.errorMessage + "Unique reference cannot be empty on record at position " + position.ToString() + ".\n\r";
                        break;
                    }
                    

                    //unique reference must not be more than 50 characters
                    if (P25ObjectArray.pt1ArrayObj[i].uniqueReference.Trim() != "")
                    {
                        // Length is measured on the untrimmed value, so 48 characters plus 3
                        // trailing spaces (51) fails. A reference made only of spaces passes both
                        // this check and the empty check.
                        if (P25ObjectArray.pt1ArrayObj[i].uniqueReference.Length > 50)
                        {
                            val.errorMessage = val.errorMessage + "Unique reference is more than 50 characters long on record at position " + position.ToString() + ".\n\r";
                            break;
                        }
                    }

                    //pct number must exist and follow pct/xxxx/yyyyy pattern
                    if (P25ObjectArray.pt1ArrayObj[i].pctNumber == "")
                    {
                        // Only the empty string is tested here; a null number goes on to the block
                        // below.
                        val.errorMessage = val.errorMessage + "PCT number cannot be empty on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    if (P25ObjectArray.pt1ArrayObj[i].pctNumber != null)
                    {
                        if (P25ObjectArray.pt1ArrayObj[i].pctNumber != "")
                        {
                            // Splits on '/' and needs at least three parts: "pct" in any case,
                            // then 4 or 6 characters, then 5 or 6. For example "PCT/2019/12345"
                            // passes and "PCT/19/12345" fails on the second part. Parts after the
                            // third are not examined, so "pct/2019/12345/x" passes.
                            string[] pctele = P25ObjectArray.pt1ArrayObj[i].pctNumber.Split('/');
                            if (pctele.Length < 3 || pctele[0].ToLower() != "pct")
                            {
                                val.errorMessage = val.errorMessage + "Invalid PCT Number on record at position " + position.ToString() + ".\n\r";
                                break;
                            }
                            if (pctele[1].Length != 4 && pctele[1].Length != 6)
                            {
                                val.errorMessage = val.errorMessage + "Invalid PCT Number on record at position " + position.ToString() + ".\n\r";
                                break;
                            }
                            if (pctele[2].Length != 5 && pctele[2].Length !=6)
                            {
                                val.errorMessage = val.errorMessage + "Invalid PCT Number on record at position " + position.ToString() + ".\n\r";
                                break;
                            }
                        }
                        else
                        {
                            val.errorMessage = val.errorMessage + "PCT Number is required on record at position " + position.ToString() + ".\n\r";
                            break;
                        }
                    }
                    else
                    {
                        // A null pctNumber passes the earlier empty-string test and is caught here
                        // instead.
                        val.errorMessage = val.errorMessage + "PCT Number is required on record at position " + position.ToString() + ".\n\r";
                        break;
                    }
                     
                    //patent title must be specified
                    if (P25ObjectArray.pt1ArrayObj[i].patentTitle == "")
                    {
                        // Only the exact empty string is rejected; the title is not trimmed, so a
                        // title of spaces passes.
                        val.errorMessage = val.errorMessage + "Patent title cannot be empty on record at position " + position.ToString() + ".\n\r";
                        break;
                    }
                    if (P25ObjectArray.pt1ArrayObj[i].p2RegisterLodged == false)
                    {
                        // A P2 register must always be lodged. Together with the next check, this
                        // means every record that reaches the P2 content block has a non-null
                        // p2Register.
                        val.errorMessage = val.errorMessage + "P2 register is compulsory on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    //P2 register mist not be empty
                    if (P25ObjectArray.pt1ArrayObj[i].p2RegisterLodged == true && P25ObjectArray.pt1ArrayObj[i].p2Register==null)
                    {
                        val.errorMessage = val.errorMessage + "P2 register element not found on record at position " + position.ToString() + ".\n\r";
                        break;
                    }
                    //P3 form must be attached if specified
                    if (P25ObjectArray.pt1ArrayObj[i].p3DeclarationLodged == true && IsFormAttached("P3D", P25ObjectArray.pt1ArrayObj[i].recAttachments) == false)
                    {
                        // P3, P7 and P26 forms are tied to record attachments in both directions.
                        // The lodged flag must be true exactly when IsFormAttached finds the
                        // matching code ("P3D", "P7S" or "P26") in recAttachments, so a flag
                        // without a document and a document without a flag both fail.
                        val.errorMessage = val.errorMessage + "P3 declaration document must be attached on record at position " + position.ToString() + ".\n\r";
                        break;
                    }
                    if (P25ObjectArray.pt1ArrayObj[i].p3DeclarationLodged == false && IsFormAttached("P3D", P25ObjectArray.pt1ArrayObj[i].recAttachments) == true)
                    {
                        val.errorMessage = val.errorMessage + "P3 declaration is not expected on record at position " + position.ToString() + ".\n\r";
                        break;
                    }
                    //P4 Checks
                    if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrarLodged == true && P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar == null)
                    {
                        // P4 and P8 follow the same two-way rule, but against the nested object
                        // instead of an attachment: a true lodged flag needs a non-null object,
                        // and a false flag needs it to be null.
                        val.errorMessage = val.errorMessage + "At least one P4 request is expected on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrarLodged == false && P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar!=null)
                    {
                        val.errorMessage = val.errorMessage + "P4 request is not expected on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    //P7 form must be attached if specified
                    if (P25ObjectArray.pt1ArrayObj[i].p7SpecificationLodged == true && IsFormAttached("P7S", P25ObjectArray.pt1ArrayObj[i].recAttachments) == false)
                    {
                        val.errorMessage = val.errorMessage + "P7 specification document must be attached on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    if (P25ObjectArray.pt1ArrayObj[i].p7SpecificationLodged == false && IsFormAttached("P7S", P25ObjectArray.pt1ArrayObj[i].recAttachments) == true)
                    {
                        val.errorMessage = val.errorMessage + "P7 specification is not expected on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    //publication details are expected if publication data exist
                    if (P25ObjectArray.pt1ArrayObj[i].p8PublicationLodged == true && P25ObjectArray.pt1ArrayObj[i].p8Publication== null)
                    {
                        val.errorMessage = val.errorMessage + "P8 publication is expected on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    if (P25ObjectArray.pt1ArrayObj[i].p8PublicationLodged == false && P25ObjectArray.pt1ArrayObj[i].p8Publication != null)
                    {
                        val.errorMessage = val.errorMessage + "P8 publication is not expected on record at position " + position.ToString() + ".\n\r";
                        break;
                    }


                    //P26 form must be attached if specified
                    if (P25ObjectArray.pt1ArrayObj[i].p26StatementLodged == true && IsFormAttached("P26", P25ObjectArray.pt1ArrayObj[i].recAttachments) == false)
                    {
                        val.errorMessage = val.errorMessage + "P26 statement document must be attached on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    if (P25ObjectArray.pt1ArrayObj[i].p26StatementLodged == false && IsFormAttached("P26", P25ObjectArray.pt1ArrayObj[i].recAttachments) == true)
                    {
                        val.errorMessage = val.errorMessage + "P26 statement is not expected on record at position " + position.ToString() + ".\n\r";
                        break;
                    }



                    //address for service specified
                    if (P25ObjectArray.pt1ArrayObj[i].addressForService == null)
                    {
                        // A missing addressForService object stops here, so the block below always
                        // runs with a non-null object.
                        val.errorMessage = val.errorMessage + "Address for service cannot be empty on record at position " + position.ToString() + ".\n\r";
                        break;
                    }

                    //Address service values
                    if (P25ObjectArray.pt1ArrayObj[i].addressForService != null)
                    {
                        //address for service name specified
                        if (P25ObjectArray.pt1ArrayObj[i].addressForService.name == "")
                        {
                            val.errorMessage = val.errorMessage + "Address for service name cannot be empty on record at position " + position.ToString() + ".\n\r";
                            break;
                        } 
                        //address for service address specified
                        if (P25ObjectArray.pt1ArrayObj[i].addressForService.address == "")
                        {
                            // Name and address are compared only with the empty string, so a value
                            // of spaces passes.
                            val.errorMessage = val.errorMessage + "Address for service's address cannot be empty on record at position " + position.ToString() + ".\n\r";
                            break;
                        }

                        //address for service country code must be known
                        //Address for service country code must be South Africa
                        if (P25ObjectArray.pt1ArrayObj[i].addressForService.countryCode != "ZA")
                        {
                            // The country code must be exactly "ZA", matched case-sensitively, so
                            // "za" and "ZAF" are both rejected.
                            val.errorMessage = val.errorMessage + "Address for service's country code is invalid on record at position " + position.ToString() + ".\n\r";
                            break;
                        }
                        //address for service must have a valid email specified

                        if (P25ObjectArray.pt1ArrayObj[i].addressForService.email == "")
                        {
                            // Unlike the applicant and party emails below, the service email is
                            // mandatory, and a non-empty value must also pass IsValidEmail.
                            val.errorMessage = val.errorMessage + "Address for service's email address cannot be blank at position " + position.ToString() + ".\n\r";
                            break;
                        }

                        if (P25ObjectArray.pt1ArrayObj[i].addressForService.email != "")
                        {
                            if (IsValidEmail(P25ObjectArray.pt1ArrayObj[i].addressForService.email) == false)
                            {
                                val.errorMessage = val.errorMessage + "Address for service's email is not valid at position " + position.ToString() + ".\n\r";
                                break;
                            }
                        }
                       
                    }

                    //Applicant details mandatory
                    if (P25ObjectArray.pt1ArrayObj[i].applicant == null)
                    {
                        // A null applicant array stops validation. An empty array passes, because
                        // the loop below then has nothing to check.
                        val.errorMessage = val.errorMessage + "Applicant details cannot be empty on record at position " + position.ToString() + ".\n\r";
                        break;
                    }


                    //applicant values
                    if (P25ObjectArray.pt1ArrayObj[i].applicant != null)
                    {
                        // A break inside this loop leaves only the applicant loop, so at most one
                        // applicant message is added and the record goes on to the P2 register
                        // checks.
                        for (int ap = 0; ap < P25ObjectArray.pt1ArrayObj[i].applicant.Length; ap++)
                        {
                            //applicant name cannot be empty
                            if (P25ObjectArray.pt1ArrayObj[i].applicant[ap].name == "")
                            {
                                val.errorMessage = val.errorMessage + "Applicant name cannot be empty on record at position " + position.ToString() + ".\n\r";
                                break;
                            }

                            //applicant's address cannot be empty
                            if (P25ObjectArray.pt1ArrayObj[i].applicant[ap].address == "")
                            {
                                val.errorMessage = val.errorMessage + "Applicant's address cannot be empty on record at position " + position.ToString() + ".\n\r";
                                break;
                            }

                            //applicant's countrycode must exist
                            if ((P25ObjectArray.pt1ArrayObj[i].applicant[ap].countryCode == "" || cm.GetCountryName(P25ObjectArray.pt1ArrayObj[i].applicant[ap].countryCode) == ""))
                            {
                                // An applicant country code is rejected when cm.GetCountryName
                                // returns an empty string for it. An empty code is rejected before
                                // that lookup runs, because || short-circuits.
                                val.errorMessage = val.errorMessage + "Applicant's country code is invalid on record at position " + position.ToString() + ".\n\r";
                                break;
                            }

                            //Check if email is specified,if specified, it must match a valid email pattern
                            if (P25ObjectArray.pt1ArrayObj[i].applicant[ap].email != "")
                            {
                                if (IsValidEmail(P25ObjectArray.pt1ArrayObj[i].applicant[ap].email) == false)
                                {
                                    // Applicant email is optional, and an empty string skips the
                                    // pattern test.
                                    val.errorMessage = val.errorMessage + "Applicant's email is not valid at position " + position.ToString() + ".\n\r";
                                    break;
                                }
                            }

                        }
                    }

                    //P2 Register Contents Checks
                    if (P25ObjectArray.pt1ArrayObj[i].p2Register!=null)
                    {

                        //international clasification code checks if specified
                        if (P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber != null)
                        {
                            //Check each entry in the array for conditions to hold
                            for (int ic = 0; ic < P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber.Length; ic++)
                            {
                                // Each classification entry needs, after trimming, a one-character
                                // section, a class of one to three characters and a one-character
                                // subclass. For example, section "A", class "01" and subclass "B"
                                // pass the length checks and are then looked up together.
                                if ((P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].section.Trim() == ""))
                                {
                                    val.errorMessage = val.errorMessage + "International classification code is not correct on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }
                                if ((P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].section.Trim().Length > 1))
                                {
                                    val.errorMessage = val.errorMessage + "International classification code is not correct on record at position " + position.ToString() + ".\n\r";
                                    // A section of two or more characters after trimming, such as
                                    // "AB", fails here.
                                    break;
                                }
                                if ((P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].ipcClass.Trim() == ""))
                                {
                                    val.errorMessage = val.errorMessage + " International classification code is not correct on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }
                                if ((P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].ipcClass.Trim().Length > 3))
                                {
                                    // A class such as "101" passes this limit, while "1011" fails.
                                    val.errorMessage = val.errorMessage + " International classification code is not correct on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }
                                if ((P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].subClass.Trim() == ""))
                                {
                                    val.errorMessage = val.errorMessage + " International classification code is not correct on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }
                                if ((P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].subClass.Trim().Length > 1))
                                {
                                    val.errorMessage = val.errorMessage + " International classification code is not correct on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }
                                //IPC Code must exist in the lookupdata table
                                if ((cm.GetIPCCode(P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].section.Trim(), P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].ipcClass.Trim(), P25ObjectArray.pt1ArrayObj[i].p2Register.internationalClassificationNumber[ic].subClass.Trim()) == ""))
                                {
                                    // The three trimmed parts are passed to cm.GetIPCCode, and an
                                    // empty result rejects the entry. The break leaves only this
                                    // entry loop, so later entries of the same record are not
                                    // checked.
                                    val.errorMessage = val.errorMessage + " International classification code cannot be found on record at position " + position.ToString() + ". Please check the system help valid IPC codes.\n\r";
                                    break;
                                }

                            }

                        }

                        //Applicants replaced
                        if(P25ObjectArray.pt1ArrayObj[i].p2Register.applicantSubstituted!=null)
                        {
                            //Check each entry in the array for conditions to hold
                            
                            for (int ap = 0; ap < P25ObjectArray.pt1ArrayObj[i].p2Register.applicantSubstituted.Length; ap++)
                            {
                                //applicant substituted name cannot be empty
                                  if (P25ObjectArray.pt1ArrayObj[i].p2Register.applicantSubstituted[ap].name == "")               
                                 {
                                    // Substituted applicants and assignees share one rule set.
                                    // Each needs a non-empty name and address and a country code
                                    // of one to three characters, and may carry an optional email
                                    // that must pass IsValidEmail.
                                    val.errorMessage = val.errorMessage + "Applicant substituted name cannot be empty on record at position " + position.ToString() + ".\n\r";
                                    break;
                                 }
                               //Applicant substituted address cannot be empty
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.applicantSubstituted[ap].address == "")
                                 {
                                    val.errorMessage = val.errorMessage + "Applicant substituted's address cannot be empty on record at position " + position.ToString() + ".\n\r";
                                    break;
                                 }
                               
                                //Applicant substituted countrycode cannot be empty
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.applicantSubstituted[ap].countryCode == "" || P25ObjectArray.pt1ArrayObj[i].p2Register.applicantSubstituted[ap].countryCode.Length>3)                   
                                 {
                                    // Unlike the applicant check, this country code only gets a
                                    // length test and no lookup, so "ZA" and "ZAF" pass while
                                    // "ZAFR" fails.
                                    val.errorMessage = val.errorMessage + "Applicant substituted's country code is invalid on record at position " + position.ToString() + ".\n\r";
                                    break;
                                 }

                                //Check if email is specified,If specified,it must match a valid email pattern
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.applicantSubstituted[ap].email != "")
                                 {
                                     if (IsValidEmail(P25ObjectArray.pt1ArrayObj[i].p2Register.applicantSubstituted[ap].email) == false)
                                     {
                                         val.errorMessage = val.errorMessage + "Applicant substituted's email is not valid at position " + position.ToString() + ".\n\r";
                                         break;
                                     }
                                 }

                              
                            }
                        }

                        //Assignees
                        if (P25ObjectArray.pt1ArrayObj[i].p2Register.assignees!=null)
                        {
                            //Check each entry in the array for conditions to hold
                           
                            for (int asg = 0; asg < P25ObjectArray.pt1ArrayObj[i].p2Register.assignees.Length; asg++)
                            {
                                 //Assignee's name cannot be emtpy
                                  if (P25ObjectArray.pt1ArrayObj[i].p2Register.assignees[asg].name == "")                
                                 {
                                    // Each break here leaves only the assignee loop, and the
                                    // inventor checks then run for the same record.
                                    val.errorMessage = val.errorMessage + "Assignee name cannot be empty on record at position " + position.ToString() + ".\n\r";
                                    break;
                                 }
                               //Assignee's address cannot be empty
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.assignees[asg].address == "")
                                 {
                                    val.errorMessage = val.errorMessage + "Assignee's address cannot be empty on record at position " + position.ToString() + ".\n\r";
                                    break;
                                 }

                                //Assignee's countrycode cannot be empty
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.assignees[asg].countryCode == "" || P25ObjectArray.pt1ArrayObj[i].p2Register.assignees[asg].countryCode.Length > 3)                   
                                 {
                                    val.errorMessage = val.errorMessage + "Assignee's country code is invalid on record at position " + position.ToString() + ".\n\r";
                                    break;
                                 }

                                //Check if email is specified, if specified, it must match a valid email pattern
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.assignees[asg].email != "")
                                 {
                                     if (IsValidEmail(P25ObjectArray.pt1ArrayObj[i].p2Register.assignees[asg].email) == false)
                                     {
                                         val.errorMessage = val.errorMessage + "Assignee's email is not valid at position " + position.ToString() + ".\n\r";
                                         break;
                                     }
                                 }

                              
                            }




                        }

                        //Inventors
                        if (P25ObjectArray.pt1ArrayObj[i].p2Register.inventors!=null)
                        {
                            //Check each entry in the array for conditions to hold
                           
                            for (int inv = 0; inv <P25ObjectArray.pt1ArrayObj[i].p2Register.inventors.Length; inv++)
                            {
                                 //Inventors name cannot be emtpy
                                  if (P25ObjectArray.pt1ArrayObj[i].p2Register.inventors[inv].name == "")              
                                 {
                                    // Inventors need only a non-empty name; address and country
                                    // code are not tested, and email is checked only when given.
                                    val.errorMessage = val.errorMessage + "Inventor name cannot be empty on record at position " + position.ToString() + ".\n\r";
                                    break;
                                 }

                                //Check if email is specified, if specified, it must match a valid email pattern
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.inventors[inv].email != "")
                                 {
                                     if (IsValidEmail(P25ObjectArray.pt1ArrayObj[i].p2Register.inventors[inv].email) == false)
                                     {
                                         val.errorMessage = val.errorMessage + "Inventor's email is not valid at position " + position.ToString() + ".\n\r";
                                         break;
                                     }
                                 }
                                
                              
                            }




                        }

                        //Priority
                        if (P25ObjectArray.pt1ArrayObj[i].p2Register.priority!=null)
                        {
                            //Check each entry in the array for conditions to hold
                           
                            for (int pr = 0; pr <P25ObjectArray.pt1ArrayObj[i].p2Register.priority.Length; pr++)
                            {
                                 
                                //Priority date cannot be a future date
                                if (DateTime.Parse(P25ObjectArray.pt1ArrayObj[i].p2Register.priority[pr].priorityDate) > DateTime.Now)
                                 {
                                     // DateTime.Parse uses the current culture, and a string it
                                     // cannot read throws a FormatException, which the outer catch
                                     // turns into the only reported message. The comparison uses
                                     // local time, so today's date at midnight passes while
                                     // tomorrow's date fails.
                                     val.errorMessage = val.errorMessage + "Priority date cannot be a future date on record at position " + position.ToString() + ".\n\r";
                                     break;
                                 }


                                //Priority number cannot be empty
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.priority[pr].priorityNo == "")
                                {
                                    // The priority number is compared only with the empty string.
                                    val.errorMessage = val.errorMessage + "Priority number cannot be empty on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }
                                //Priority country code cannot be empty
                                if (P25ObjectArray.pt1ArrayObj[i].p2Register.priority[pr].priorityCountry == "" || cm.GetCountryName(P25ObjectArray.pt1ArrayObj[i].p2Register.priority[pr].priorityCountry) == "")
                                 {
                                     // The priority country uses the same cm.GetCountryName lookup
                                     // as the applicant country code, and an empty result counts
                                     // as invalid.
                                     val.errorMessage = val.errorMessage + "Priority country code is invalid on record at position " + position.ToString() + ".\n\r";
                                     break;
                                 }

                             
                              
                            }




                        }
                        //Can a complete patent has  AdditionToPatentNO and FreshApplicationBasedOn simultaneously
                        if (P25ObjectArray.pt1ArrayObj[i].p2Register.additionToPatentNo != "" && P25ObjectArray.pt1ArrayObj[i].p2Register.freshApplicationBasedOn != "")
                        {
                            // Records with both additionToPatentNo and freshApplicationBasedOn
                            // non-empty are rejected. This break sits outside any inner loop, so
                            // it ends the whole record loop.
                            val.errorMessage = val.errorMessage + "A complete patent cannot allow 'Addition to Patent' and 'Fresh Application Based On' simultaneously on record at position " + position.ToString() + ".\n\r";
                            break;
                        }

                    }

                    //P4 Checks
                    if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar!=null)
                    {
                        if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails == null)
                        {
                            // A P4 request with no transactionDetails array stops validation. An
                            // empty array passes, because the loop below has nothing to check.
                            val.errorMessage = val.errorMessage + "P4 form must have at least one transaction on record at position " + position.ToString() + ".\n\r";
                            break;
                        }
                        if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails != null)
                        {

                            // Transactions are checked in order. A break here leaves only the
                            // transaction loop, so after the first failing transaction the record
                            // continues to the P8 checks.
                            for (int t1 = 0; t1 < P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails.Length; t1++)
                            {


                                if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].section == "")
                                {
                                    val.errorMessage = val.errorMessage + "P4 request must specify section of Act on record at position " + position.ToString() + ".\n\r";
                                    // Section, description and transaction code must be non-empty
                                    // strings, and whitespace alone passes these three tests.
                                    break;
                                }

                                if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].transDescription == "")
                                {
                                    val.errorMessage = val.errorMessage + "P4 request must have description of request on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }

                                if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].transactionCode == "")
                                {
                                    val.errorMessage = val.errorMessage + "P4 request must specify transaction code on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }


                                if (cm.GetRequestCode(P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].transactionCode.Trim(), "PT", "P4") == "")
                                {
                                    // The trimmed code is looked up through cm.GetRequestCode with
                                    // "PT" and "P4", and an empty result rejects the transaction.
                                    val.errorMessage = val.errorMessage + "P4 request transaction code is not valid on record at position " + position.ToString() + " Please check help for valid request codes. \n\r";
                                    break;
                                }

                                //P4 sequence must be linked to a corresponding request code in the database
                                if (cm.GetRequestCode(P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].transactionCode, "PT", "P4") == "")
                                {
                                    val.errorMessage = val.errorMessage + "P4 Request Code is not valid on record at position " + position.ToString() + ".\n\r";
                                    break;
                                }

                                //P4 Requests that require an effective date must carry a valid effective date
                                if (cm.GetRequestEffectiveDateFlag(P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].transactionCode, "PT", "P4") == true)
                                {
                                    if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].effectiveDate == "")
                                    {
                                        // cm.GetRequestEffectiveDateFlag decides whether this
                                        // transaction code needs an effective date. When it does,
                                        // the date must be non-empty and accepted by
                                        // cm.IsValidDate; when it does not, any supplied date is
                                        // left unchecked.
                                        val.errorMessage = val.errorMessage + "P4 effective date is expected for this type of request on record at position " + position.ToString() + ".\n\r";
                                        break;
                                    }

                                    if (cm.IsValidDate(P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].effectiveDate) == false)
                                    {
                                        val.errorMessage = val.errorMessage + "P4 effective date is not valid on record at position " + position.ToString() + ".\n\r";
                                        break;
                                    }
                                }
                                if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].estimatedFee != null)
                                {
                                    if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].estimatedFee != "")
                                    {
                                        // The fee is optional, and null or empty skips this test.
                                        // Parsing uses the invariant culture and allows only a
                                        // decimal point and thousands separators, so "1,250.50"
                                        // reads as 1250.5. "-5", "+5" and " 12" with a leading
                                        // space fail, because signs and whitespace are not
                                        // permitted; "0" passes.
                                        double fee;
                                        System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands;
                                        bool isNumber = double.TryParse(P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].estimatedFee, styles, System.Globalization.CultureInfo.InvariantCulture, out fee);
                                        if (isNumber == false)
                                        {
                                            val.errorMessage = val.errorMessage + "P4's estimated fee must be a positive numeric number on record at position " + position.ToString() + ".\n\r";
                                            break;
                                        }
                                    }
                                }

                                if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].useOwnDescription == true)
                                {
                                    if (P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].descriptionForDisplay.Trim() == "")
                                    {
                                        // When useOwnDescription is true, descriptionForDisplay
                                        // must contain more than spaces.
                                        val.errorMessage = val.errorMessage + "P4's display description must be populated when UseOwnDescription is set to True on record at position " + position.ToString() + ".\n\r";
                                        break;
                                    }
                                }

                                //P4 attached documents
                                //only pdf is allowed else deliver the error
                                if (ValidRecordExtension(P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].recAttachments) == false)
                                {
                                    // Attachments on each transaction go through
                                    // ValidRecordExtension and then ValidRecordDescription. The
                                    // messages state that only pdf files are accepted and that
                                    // descriptions are limited to 255 characters.
                                    val.errorMessage = val.errorMessage + "Invalid document extension on P4 form on record at position " + position.ToString() + ". Only pdf files can be attached. \n\r";
                                    break;
                                }

                                //descriptions must be within limits
                                if (ValidRecordDescription(P25ObjectArray.pt1ArrayObj[i].p4RequestToRegistrar.transactionDetails[t1].recAttachments) == false)
                                {
                                    val.errorMessage = val.errorMessage + "Invalid document description length on P4 form on record at position " + position.ToString() + ". Maximum description length is 255. \n\r";
                                    break;
                                }

                            }

                        }
                    }
                    //P8 Checks

                    if (P25ObjectArray.pt1ArrayObj[i].p8Publication!=null)
                    {
                        //Publication details

                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.patentAbstract == "" && P25ObjectArray.pt1ArrayObj[i].p8Publication.displayAbstractDevice==false)
                        {
                            // The P8 abstract may be left empty only when displayAbstractDevice is
                            // true, that is, when an abstract drawing is supplied instead.
                            val.errorMessage = val.errorMessage + "Patent abstract cannot be empty on record at position " + position.ToString() + ".\n\r";
                            break;
                        }
                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayDevice == true && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing== null)
                        {
                            // displayDevice must agree with the drawing: true needs a drawing
                            // object, and false allows a drawing object only when its imageData is
                            // null.
                            val.errorMessage = val.errorMessage + "Drawing flag is set to true but the actual device is missing on record at position " + position.ToString() + ".\n\r";
                            break;
                        }
                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayDevice == false && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing!= null)
                        {
                            if(P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.imageData!=null)
                            {
                                val.errorMessage = val.errorMessage + "Drawing flag is set to false but the actual device has been found on record at position " + position.ToString() + ".\n\r";
                                break;
                            }
                           
                        }

                        //device must exist if flag is set to true

                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayDevice == true && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.imageData==null)
                        {
                            // This check is reached only with a non-null drawing when
                            // displayDevice is true, because the earlier null check already broke
                            // out of the loop. A drawing object whose imageData is null still
                            // fails here.
                            val.errorMessage = val.errorMessage + "Drawing flag is set to true but the actual device is missing on record at position " + position.ToString() + ".\n\r";
                            break;
                        }

                        //image device must  have an extension also
                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayDevice == true && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion=="")
                        {
                            // When displayDevice is true, the drawing extension must be non-empty.
                            val.errorMessage = val.errorMessage + "Drawing flag is set to true but the image extension is not specified on record at position " + position.ToString() + ".\n\r";
                            break;
                        }

                          //image device provided  must any be in any of the acceptable image types
                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayDevice == true && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion != "")
                        {
                            // The extension is lowercased before comparison and may be written
                            // with or without a leading dot, so ".PNG", "png" and "tiff" all pass,
                            // while ".tif" and ".webp" do not.
                            if (P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".jpg" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".png" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".jpeg" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".bmp" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".gif" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != ".tiff" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "jpg" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "png" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "jpeg" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "bmp" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "gif" && P25ObjectArray.pt1ArrayObj[i].p8Publication.drawing.extenstion.ToLower() != "tiff")
                            {
                                val.errorMessage = val.errorMessage + "Drawing flag is set to true but the image extension is not supported on record at position " + position.ToString() + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                break;
                            }
                        }

                        //device abstractiondvice 
                        //device must exist if flag is set to true

                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayAbstractDevice == true && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing == null)
                        {
                            // The abstract drawing follows the same flag rules as the main
                            // drawing. True needs an object with imageData and a supported
                            // extension; false tolerates an object only when its imageData is
                            // null.
                            val.errorMessage = val.errorMessage + "Abstract drawing flag is set to true but the actual abstract drawing is missing on record at position " + position.ToString() + ".\n\r";
                            break;
                        }

                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayAbstractDevice == false && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing != null)
                        {
                            if(P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.imageData!=null)
                            {
                                val.errorMessage = val.errorMessage + "Abstract drawing flag is set to false but the actual abstract drawing has been found on record at position " + position.ToString() + ".\n\r";
                                break;
                            }
                           
                        }

                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayAbstractDevice == true &&  P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.imageData == null)
                        {
                            val.errorMessage = val.errorMessage + "Abstract drawing flag is set to true but the actual device is missing on record at position " + position.ToString() + ".\n\r";
                            break;
                        }

                        //image device must  have an extension also
                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayAbstractDevice == true && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion == "")
                        {
                             val.errorMessage = val.errorMessage + "Abstract drawing flag is set to true but the image extension is not specified on record at position " + position.ToString() + ".\n\r";
                             break;
                         }

                       //abstract  image device provided  must any be in any of the acceptable image types
                        if (P25ObjectArray.pt1ArrayObj[i].p8Publication.displayAbstractDevice == true && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "")
                        {
                            if (P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing != null)
                            {
                                if (P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".jpg" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".png" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".jpeg" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".bmp" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".gif" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != ".tiff" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "jpg" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "png" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "jpeg" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "bmp" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "gif" && P25ObjectArray.pt1ArrayObj[i].p8Publication.abstractDrawing.extenstion != "tiff")
                                {
                                        // Here the extension is compared without lowercasing, so
                                        // "png" and ".jpeg" pass but ".PNG" is rejected for the
                                        // abstract drawing, even though it would pass for the main
                                        // drawing.
                                        val.errorMessage = val.errorMessage + "Abstract drawing flag is set to true but the image or image extension is not supported on record at position " + position.ToString() + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                        break;
                                }
                            }
                            else
                            {
                                 val.errorMessage = val.errorMessage + "Abstract drawing flag is set to true but the image or image extension is not supported on record at position " + position.ToString() + ". Only .png, .jpg, .jpeg, .bmp, .gif and .tiff images are supported. \n\r";
                                        break;
                            }
                        }


                 
                                
                        //P8 attached documents
                        //only pdf is allowed else deliver the error
                        if (ValidRecordExtension(P25ObjectArray.pt1ArrayObj[i].p8Publication.recAttachments) == false)
                        {
                            // P8 attachments go through the same extension and description helpers
                            // as the P4 transactions, but these breaks leave the whole record
                            // loop.
                            val.errorMessage = val.errorMessage + "Invalid document extension on P8 form on record at position " + position.ToString() + ". Only pdf files can be attached. \n\r";
                            break;
                        }

                        //descriptions must be within limits
                        if (ValidRecordDescription(P25ObjectArray.pt1ArrayObj[i].p8Publication.recAttachments) == false)
                        {
                            val.errorMessage = val.errorMessage + "Invalid document description length on P8 form on record at position " + position.ToString() + ". Maximum description length is 255. \n\r";
                            break;
                        }

                    }

                    //record Attachment on xml (outside other forms)
                    //only pdf is allowed else deliver the error
                    if (ValidRecordExtension(P25ObjectArray.pt1ArrayObj[i].recAttachments) == false)
                    {
                        // Record-level attachments are checked last, in this order: extension,
                        // description length, then document type.
                        val.errorMessage = val.errorMessage + "Invalid document extension on record at position " + position.ToString() + ". Only pdf files can be attached. \n\r";
                        break;
                    }

                    //descriptions must be within limits
                    if (ValidRecordDescription(P25ObjectArray.pt1ArrayObj[i].recAttachments) == false)
                    {
                        val.errorMessage = val.errorMessage + "Invalid document description length on record at position " + position.ToString() + ". Maximum description length is 255. \n\r";
                        break;
                    }

                    //document types must be valid
                    if (ValidRecordType(P25ObjectArray.pt1ArrayObj[i].recAttachments, "PT") == false)
                    {
                        // ValidRecordType receives the record's attachments and "PT", and a false
                        // result ends the record loop.
                        val.errorMessage = val.errorMessage + "Invalid document type code on record at position " + position.ToString() + ". Please check system help for allowed document type codes. \n\r";
                        break;
                    }
                    #endregion

                }//end record validations

            }
            catch(Exception ex)
            {
                // Any exception, such as an unparseable priority date or a failed service call,
                // overwrites errorMessage with ex.Message, discarding the messages already
                // collected.
                val.errorMessage = ex.Message;
            }
            // Returned on every path, including after an exception, so callers read the outcome
            // only from errorMessage.
            return val;
        }
        
    }
}

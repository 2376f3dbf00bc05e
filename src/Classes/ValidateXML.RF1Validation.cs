/*
 * Checks one parsed RF1 batch file and gathers the problems it finds into a single error text,
 * returned in an xmlValidationObject. GetRF1ObjectArray turns the file into an
 * RF1NewCopyrightObjectArray. Batch-level fields are then checked, and a SOAP service is asked
 * whether the batch number was already submitted. After that, each record and its nested titles,
 * parties and forms are checked in turn. Messages are appended to xvo.errorMessage in a fixed
 * order, most naming the record's one-based position. Many failures cut the checks short, either
 * for a nested list or for all later records, and any exception replaces the gathered text with
 * its own message.
 */
using System;
using TorteVik.CUBAApplicationWS;
using System.Net.Mail;
using System.IO;
using System.Net;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Validates the batch in infile for the user identified by userPKID and returns the
        /// accumulated messages. Each message ends with ".\n\r", so three failures produce three
        /// such segments joined end to end. The checks run in a set order, and a later check can be
        /// skipped by a break in an earlier one. A break directly inside the record loop ends
        /// validation of that record and of every record after it. A break inside a nested loop
        /// only leaves that nested list, and the record's remaining checks still run.
        /// </summary>
        private xmlValidationObject DetailedRF1Validation(string infile, string userPKID)
        {   
            // Holds the result; every check below appends to its errorMessage field rather than
            // replacing it, except the catch block.
            xmlValidationObject xvo = new xmlValidationObject();
            // Everything, including the service call and file parsing, runs inside this try so
            // that any exception is turned into an error message instead of reaching the caller.
            try
            {
                // A new SOAP client is created on every call and used only for the batch existence
                // check below.
                ApplicationServicesSoapClient appServ = new ApplicationServicesSoapClient();
                // The protocol is set before the first request on appServ is sent.
                // ServicePointManager is process-wide, so this also affects other outbound
                // connections made by the process afterwards.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;              

                //rf1 object array
                RF1NewCopyrightObjectArray rf1 = new RF1NewCopyrightObjectArray();
                // The parsed result replaces the empty instance created on the line above; all
                // later checks read rf1.batchObj for batch fields and rf1.rf1ArrayObj for the
                // records.
                rf1 = GetRF1ObjectArray(infile);
                //do some checks
                if (rf1.batchObj.batchNumber == "")
                {
                    // Only the exact empty string is caught here; a null batch number passes this
                    // test and still goes to the service call below.
                    xvo.errorMessage = xvo.errorMessage + "Batch number cannot empty.\n\r";
                }
                // The existence check is sent even when the batch number failed the check above.
                // The literal "22" and GlobalVariables.servKey are passed as they stand, together
                // with the file name without its directory, e.g. "batch01.xml" for a full path
                // ending in that name.
                operationResponse opResp = appServ.CheckBatchExistence(rf1.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "22", GlobalVariables.servKey);

                // The answer is only examined when the service reports no error. If noError is
                // false, no message is added and validation continues as if the batch were new.
                if (opResp.noError)
                {
                    // Any stringValue other than "0" counts as already submitted, e.g. "1" or "3"
                    // both add the message.
                    if (opResp.stringValue != "0")
                    {
                        xvo.errorMessage = xvo.errorMessage + "Batch number already submitted.\n\r";
                    }
                }

                // recordCount is held as text, so "0", "" and null are each rejected. A value such
                // as "00" or " 0" is not equal to "0" and passes.
                if (rf1.batchObj.recordCount == "" || rf1.batchObj.recordCount == "0" || rf1.batchObj.recordCount == null)
                {
                    xvo.errorMessage = xvo.errorMessage + "Record count in the batch cannot be zero.\n\r";
                }

                // A null or empty payment method gets the "cannot null" message; the else branch
                // then only runs for a non-empty value.
                if (rf1.batchObj.paymentMethod == "" || rf1.batchObj.paymentMethod == null)
                {
                    xvo.errorMessage = xvo.errorMessage + "Paymet method cannot null.\n\r";
                }
                else if (rf1.batchObj.paymentMethod != "CC" && rf1.batchObj.paymentMethod != "AA")
                {
                    xvo.errorMessage = xvo.errorMessage + "Paymet method can only be CC or AA. \n\r";
                }

                // The duplicate-reference check only runs when every batch-level check above added
                // nothing, i.e. when errorMessage still equals the empty string at this point.
                if (xvo.errorMessage == "")
                {
                    //check repeated unique reference
                    string[] uniqueRef = new string[rf1.rf1ArrayObj.Length];
                    // Copies each record's uniqueReference into a parallel array in record order,
                    // including empty or null values, so CheckRepeatingItems sees one entry per
                    // record.
                    for (int nn = 0; nn < rf1.rf1ArrayObj.Length; nn++)
                    {
                        uniqueRef[nn] = rf1.rf1ArrayObj[nn].uniqueReference;
                    }
                    // Any non-empty text returned is appended as one message followed by ".\n\r";
                    // an empty return means no repeats were reported.
                    string repContent = CheckRepeatingItems(uniqueRef);
                    if (repContent != "")
                    {
                        xvo.errorMessage = xvo.errorMessage + repContent + ".\n\r";
                    }
                }
                
                // The per-record loop runs whether or not the batch-level checks failed, so batch
                // and record messages can appear together in one result.
                for (int x = 0; x < rf1.rf1ArrayObj.Length; x++)
                {
                    // One-based position used in every message, e.g. the first record (x = 0) is
                    // reported as position 1.
                    int cnt = x + 1;
                    // Only the exact empty string is caught; a reference made only of spaces
                    // passes this test and is also skipped by the trimmed length check below.
                    if (rf1.rf1ArrayObj[x].uniqueReference == "")
                    {
                        xvo.errorMessage = xvo.errorMessage + "Unique reference cannot be empty on record at position " + cnt .ToString() + ".\n\r";                       
                    }

                    // Trim is called on the reference directly. A null reference would throw here,
                    // and the catch block would then replace every message gathered so far.
                    if (rf1.rf1ArrayObj[x].uniqueReference.Trim() != "")
                    {
                        // The length limit is counted on the untrimmed value, so 48 characters
                        // plus 3 trailing spaces (51) fail.
                        if (rf1.rf1ArrayObj[x].uniqueReference.Length > 50)
                        {
                            xvo.errorMessage = xvo.errorMessage + "Unique reference is more than 50 characters long on record at position " + cnt  .ToString()+ ".\n\r";                            
                            // Leaves the record loop, so no later field of this record and no
                            // later record is checked after an over-long reference.
                            break;
                        }              
                    }

                    // The four mandatory record fields below each reject both null and empty text
                    // and do not break, so one record can report all four.
                    if (rf1.rf1ArrayObj[x].mainTitle == "" || rf1.rf1ArrayObj[x].mainTitle == null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "Main title cannot be blank on record at position " + cnt.ToString() + ".\n\r";
                    }

                    if (rf1.rf1ArrayObj[x].category == "" || rf1.rf1ArrayObj[x].category == null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "Category cannot be blank on record at position " + cnt.ToString() + ".\n\r";
                    }

                    if (rf1.rf1ArrayObj[x].language== "" || rf1.rf1ArrayObj[x].language == null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "Language cannot be blank on record at position " + cnt.ToString() + ".\n\r";
                    }

                    if (rf1.rf1ArrayObj[x].totalRunningTime == "" || rf1.rf1ArrayObj[x].totalRunningTime == null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "Total running time cannot be blank on record at position " + cnt.ToString() + ".\n\r";
                    }

                    //title
                    if (rf1.rf1ArrayObj[x].title != null)
                    {
                        for (int y = 0; y < rf1.rf1ArrayObj[x].title.Length; y++)
                        {
                            // Episode fields are tested against the empty string only; a null
                            // titleName, runningTime or storyLine is not reported here.
                            if (rf1.rf1ArrayObj[x].title[y].titleName == "")
                            {
                                xvo.errorMessage = xvo.errorMessage + "Episode title cannot be empty on record at position " + cnt.ToString() + ".\n\r";                              
                                // Breaks inside the title loop only stop checking further titles
                                // of this record; the RF9 and later checks for the same record
                                // still run.
                                break;
                            }

                            if (rf1.rf1ArrayObj[x].title[y].runningTime == "")
                            {
                                xvo.errorMessage = xvo.errorMessage + "Episode running time cannot be empty on record at position " + cnt.ToString() + ".\n\r";                             
                                break;
                            }

                            if (rf1.rf1ArrayObj[x].title[y].storyLine == "")
                            {
                                xvo.errorMessage = xvo.errorMessage + "Storyline cannot be empty on record at position " + cnt.ToString() + ".\n\r";                            
                                break;
                            }

                            // Each title needs non-null author, producer, director and player
                            // lists; an empty list (length 0) passes because its inner loop never
                            // runs.
                            if (rf1.rf1ArrayObj[x].title[y].author != null)
                            {
                                for (int z = 0; z < rf1.rf1ArrayObj[x].title[y].author.Length; z++)
                                {
                                    if (rf1.rf1ArrayObj[x].title[y].author[z].name == "")
                                    {
                                        // The break here leaves only the author loop, so the
                                        // producer, director and player checks for the same title
                                        // still run.
                                        xvo.errorMessage = xvo.errorMessage + "Author name cannot be empty on record at position " +  cnt.ToString() + ".\n\r";                                       
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A null author list ends the title loop for this record, so the
                                // lists after it and any later titles are not checked.
                                xvo.errorMessage = xvo.errorMessage + "At least one author is required on record at position " + cnt.ToString() + ".\n\r";                              
                                break;
                            }

                            // Same pattern as authors: a blank producer name stops scanning
                            // producers, while a null list ends the title loop.
                            if (rf1.rf1ArrayObj[x].title[y].producer != null)
                            {
                                for (int p = 0; p < rf1.rf1ArrayObj[x].title[y].producer.Length; p++)
                                {
                                    if (rf1.rf1ArrayObj[x].title[y].producer[p].name == "")
                                    {
                                        xvo.errorMessage = xvo.errorMessage + "Producer name cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                      
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                xvo.errorMessage = xvo.errorMessage + "At least one producer is required on record at position " + cnt.ToString() + ".\n\r";                              
                                break;
                            }

                            // Directors follow the same rule: the first empty name is reported
                            // once, and a null list ends the title loop.
                            if (rf1.rf1ArrayObj[x].title[y].director != null)
                            {
                                for (int q = 0; q < rf1.rf1ArrayObj[x].title[y].director.Length; q++)
                                {
                                    if (rf1.rf1ArrayObj[x].title[y].director[q].name == "")
                                    {
                                        xvo.errorMessage = xvo.errorMessage + "Director name cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                       
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                xvo.errorMessage = xvo.errorMessage + "At least one director is required on record at position " + cnt.ToString() + ".\n\r";                               
                                break;
                            }

                            // Players follow the same rule: the first empty name is reported once,
                            // and a null list ends the title loop.
                            if (rf1.rf1ArrayObj[x].title[y].player != null)
                            {
                                for (int c = 0; c < rf1.rf1ArrayObj[x].title[y].player.Length; c++)
                                {
                                    if (rf1.rf1ArrayObj[x].title[y].player[c].name == "")
                                    {
                                        xvo.errorMessage = xvo.errorMessage + "Player name cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                        
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                xvo.errorMessage = xvo.errorMessage + "At least one player is required on record at position " + cnt.ToString() + ".\n\r";                              
                                break;
                            }

                            //first publication date
                            if (rf1.rf1ArrayObj[x].title[y].firstPublication != null)
                            {
                                if (rf1.rf1ArrayObj[x].title[y].firstPublication.firstPublicationDate == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "First publication date cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                  
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].title[y].firstPublication.firstPublicationPlace == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "First publication place cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                    
                                    break;
                                }
                            }

                            //making
                            if (rf1.rf1ArrayObj[x].title[y].making != null)
                            {
                                if (rf1.rf1ArrayObj[x].title[y].making.makingStartDate == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Making start date cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                   
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].title[y].making.makingEndDate == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Making end date cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                  
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].title[y].making.makingPlace == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Making publication place cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                    
                                    break;
                                }
                            }                        
                        }
                    }

                    //rf9
                    if (rf1.rf1ArrayObj[x].rf9DeclarationLodged == true && ! IsFormAttached("RF9", rf1.rf1ArrayObj[x].recAttachments))
                    {
                        xvo.errorMessage = xvo.errorMessage + "RF9 declarationn document must be attached on record at position " + cnt.ToString() + ".\n\r";                        
                        break;
                    }
                    else if (rf1.rf1ArrayObj[x].rf9DeclarationLodged == false && IsFormAttached("RF9", rf1.rf1ArrayObj[x].recAttachments))
                    {
                        xvo.errorMessage = xvo.errorMessage + "RF9 declaration is not expected on record at position " + cnt.ToString() + ".\n\r";                     
                        break;
                    }

                    //rf4
                    if (rf1.rf1ArrayObj[x].rf4RequestToRegistrarLodged == true && rf1.rf1ArrayObj[x].rf4RequestToRegistrar == null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "At least one RF4 request is expected on record at position " + cnt.ToString() + ".\n\r";                       
                        break;
                    }
                    else if (rf1.rf1ArrayObj[x].rf4RequestToRegistrarLodged == false && rf1.rf1ArrayObj[x].rf4RequestToRegistrar != null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "RF4 request is not expected on record at position " + cnt.ToString() + ".\n\r";                        
                        break;
                    }

                    //rf3
                    if (rf1.rf1ArrayObj[x].rf3PublicationLodged == true && rf1.rf1ArrayObj[x].rf3Publication == null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "RF3 publication is expected on record at position " + cnt.ToString() + ".\n\r";                       
                        break;
                    }
                    else if (rf1.rf1ArrayObj[x].rf3PublicationLodged == false && rf1.rf1ArrayObj[x].rf3Publication != null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "RF3 publication is not expected on record at position " + cnt.ToString() + ".\n\r";
                        break;
                    }

                    //address for service. This is mandatory
                    if (rf1.rf1ArrayObj[x].addressForService == null)
                    {
                        xvo.errorMessage = xvo.errorMessage + "Address for service cannot be empty on record at position " + cnt.ToString() + ".\n\r";                       
                        break;
                    }

                    if(rf1.rf1ArrayObj[x].addressForService != null)
                    {
                        // The address fields are checked in order: name, address, country code,
                        // then email. The first failure ends the record loop.
                        if (rf1.rf1ArrayObj[x].addressForService.name == "")
                        {
                            xvo.errorMessage = xvo.errorMessage + "Address for service name cannot be empty on record at position " + cnt.ToString() + ".\n\r";
                            break;
                        }

                        if (rf1.rf1ArrayObj[x].addressForService.address == "")
                        {
                            xvo.errorMessage = xvo.errorMessage + "Address for service's address cannot be empty on record at position " + cnt.ToString() + ".\n\r";
                            break;
                        }

                        // Only the exact code "ZA" is accepted for the address for service, so
                        // "za" or "ZAF" fail. Applicants and RF2 parties are checked differently
                        // below.
                        if (rf1.rf1ArrayObj[x].addressForService.countryCode != "ZA")
                        {
                            xvo.errorMessage = xvo.errorMessage + "Address for service's country code is invalid on record at position " + cnt.ToString() + ".\n\r";
                            break;
                        }

                        // Email is mandatory here and must also pass IsValidEmail. For applicants
                        // and RF2 parties, email is optional and only validated when non-empty.
                        if (rf1.rf1ArrayObj[x].addressForService.email == "")
                        {
                            xvo.errorMessage = xvo.errorMessage + "Address for service's email address cannot be blank at position " + cnt.ToString() + ".\n\r";                           
                            break;
                        }
                        if (rf1.rf1ArrayObj[x].addressForService.email != "")
                        {
                            if (IsValidEmail(rf1.rf1ArrayObj[x].addressForService.email) == false)
                            {
                                xvo.errorMessage = xvo.errorMessage + "Address for service's email is not valid at position " + cnt.ToString() + ".\n\r";                               
                                break;
                            }
                        }
                    }

                    //applicant details
                    if (rf1.rf1ArrayObj[x].applicant == null)
                    {                        
                        xvo.errorMessage = xvo.errorMessage + "Applicant details cannot be empty on record at position " + cnt.ToString() + ".\n\r";                        
                        break;
                    }

                    if (rf1.rf1ArrayObj[x].applicant != null)
                    {
                        // Breaks inside this loop stop checking further applicants of the same
                        // record only; the RF2, RF4, RF3 and attachment checks for the record
                        // still run.
                        for (int y = 0; y < rf1.rf1ArrayObj[x].applicant.Length; y++)
                        {
                            if (rf1.rf1ArrayObj[x].applicant[y].name == "")
                            {
                                xvo.errorMessage = xvo.errorMessage + "Applicant name cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                
                                break;
                            }

                            if (rf1.rf1ArrayObj[x].applicant[y].address == "")
                            {
                                xvo.errorMessage = xvo.errorMessage + "Applicant's address cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                
                                break;
                            }

                            // The code must be non-empty and cm.GetCountryName must return
                            // non-empty text for it. The second call is skipped when the code is
                            // empty, because || short-circuits.
                            if (rf1.rf1ArrayObj[x].applicant[y].countryCode == "" || cm.GetCountryName(rf1.rf1ArrayObj[x].applicant[y].countryCode) == "")
                            {
                                xvo.errorMessage = xvo.errorMessage + "Applicant's country code is invalid on record at position " + cnt.ToString() + ".\n\r";                                
                                break;
                            }
                            // An empty email is allowed; only a supplied address is passed to
                            // IsValidEmail.
                            if (rf1.rf1ArrayObj[x].applicant[y].email != "")
                            {
                                if (IsValidEmail(rf1.rf1ArrayObj[x].applicant[y].email) == false)
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Applicant's email is not valid at position " + cnt.ToString() + ".\n\r";                                   
                                    break;
                                }
                            }
                        }
                    }

                    //rf2register
                    if (rf1.rf1ArrayObj[x].rf2Register != null)
                    {
                        //applicant substituted
                        if (rf1.rf1ArrayObj[x].rf2Register.applicantSubstituted != null)
                        {
                            for (int y = 0; y < rf1.rf1ArrayObj[x].rf2Register.applicantSubstituted.Length; y++)
                            {
                                if (rf1.rf1ArrayObj[x].rf2Register.applicantSubstituted[y].name == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Applicant substituted name cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                    
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].rf2Register.applicantSubstituted[y].address == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Applicant substituted's address cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                   
                                    break;
                                }

                                // Unlike the applicant check, the country code here is only
                                // limited by length: any non-empty code of up to 3 characters
                                // passes, e.g. "ZA" or "ZAF", while "ZAFR" fails.
                                if (rf1.rf1ArrayObj[x].rf2Register.applicantSubstituted[y].countryCode == "" || rf1.rf1ArrayObj[x].rf2Register.applicantSubstituted[y].countryCode.Length > 3)
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Applicant substituted's country code is invalid on record at position " + cnt.ToString() + ".\n\r";                                   
                                    break;
                                }

                                // An empty email is allowed, and a supplied one must pass
                                // IsValidEmail. A failure stops checking further substituted
                                // applicants only.
                                if (rf1.rf1ArrayObj[x].rf2Register.applicantSubstituted[y].email != "")
                                {
                                    if (IsValidEmail(rf1.rf1ArrayObj[x].rf2Register.applicantSubstituted[y].email) == false)
                                    {
                                        xvo.errorMessage = xvo.errorMessage + "Applicant substituted's email is not valid at position " + cnt.ToString() + ".\n\r";                                      
                                        break;
                                    }
                                }                           
                            }
                        }

                        //assignees
                        if (rf1.rf1ArrayObj[x].rf2Register.assignees != null)
                        {
                            // Assignees follow the same rules as substituted applicants: non-empty
                            // name and address, a country code of 1 to 3 characters, and an
                            // optional valid email.
                            for (int y = 0; y < rf1.rf1ArrayObj[x].rf2Register.assignees.Length; y++)
                            {
                                if (rf1.rf1ArrayObj[x].rf2Register.assignees[y].name == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Assignee name cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                   
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].rf2Register.assignees[y].address == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Assignee's address cannot be empty on record at position " + cnt.ToString() + ".\n\r";                                   
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].rf2Register.assignees[y].countryCode == "" || rf1.rf1ArrayObj[x].rf2Register.assignees[y].countryCode.Length > 3)
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Assignee's country code is invalid on record at position " + cnt.ToString() + ".\n\r";                                    
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].rf2Register.assignees[y].email != "")
                                {
                                    if (IsValidEmail(rf1.rf1ArrayObj[x].rf2Register.assignees[y].email) == false)
                                    {
                                        xvo.errorMessage = xvo.errorMessage + "Assignee's email is not valid at position " + cnt.ToString() + ".\n\r";                                       
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    //rf4 request
                    if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar != null)
                    {
                        //section of act
                        if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails == null)
                        {
                            xvo.errorMessage = xvo.errorMessage + "RF4 form must have at least one transaction on record at position " + cnt.ToString() + ".\n\r";                            
                            break;
                        }

                        if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails != null)
                        {
                            // Breaks inside this loop stop checking further transactions of this
                            // request only; the RF3 and record attachment checks still run.
                            for (int y = 0; y < rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails.Length; y++)
                            {
                                if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].section == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "RF4 request must specify section of Act on record at position " + cnt.ToString() + ".\n\r";                                    
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].transDescription == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "RF4 request must have description of request on record at position " + cnt.ToString() + ".\n\r";                                    
                                    break;
                                }

                                if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].transactionCode == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "RF4 request must specify transaction code on record at position " + cnt.ToString() + ".\n\r";                                   
                                    break;
                                }

                                // Besides being non-empty, the transaction code must make
                                // cm.GetRequestCode return non-empty text when called with the
                                // code and the fixed values "CP" and "RF4".
                                if (cm.GetRequestCode(rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].transactionCode, "CP","RF4") == "")
                                {
                                    xvo.errorMessage = xvo.errorMessage + "RF4 Request Code is not valid on record at position " + cnt.ToString() + ".\n\r";                                    
                                    break;
                                }

                                // The effective date is only required for codes where
                                // cm.GetRequestEffectiveDateFlag, called with the same "CP" and
                                // "RF4" values, returns true. An empty date is reported before its
                                // format is checked with cm.IsValidDate.
                                if (cm.GetRequestEffectiveDateFlag(rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].transactionCode, "CP", "RF4") == true)
                                {
                                    if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].effectiveDate == "")
                                    {
                                        xvo.errorMessage = xvo.errorMessage + "RF4 effective date is expected for this type of request on record at position " + cnt.ToString() + ".\n\r";                                       
                                        break;
                                    }

                                    if (cm.IsValidDate(rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].effectiveDate) == false)
                                    {
                                        xvo.errorMessage = xvo.errorMessage + "RF4 effective date is not valid on record at position " + cnt.ToString() + ".\n\r";                                        
                                        break;
                                    }
                                }

                                // The estimated fee is optional; both null and empty skip the
                                // check.
                                if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].estimatedFee != null)
                                {
                                    if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].estimatedFee != "")
                                    {
                                        double iVal;
                                        // Only whether the text parses as a double decides the
                                        // outcome, using the current culture's number format. So
                                        // "12.50" passes or fails depending on that culture's
                                        // decimal separator, and "abc" always fails.
                                        bool bRes = double.TryParse(rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].estimatedFee, out iVal);
                                        if (bRes == false)
                                        {
                                            xvo.errorMessage = xvo.errorMessage + "RF4's estimated fee must be a positive numeric number on record at position " + cnt.ToString() + ".\n\r";                                            
                                            break;
                                        }
                                    }
                                }

                                //if use own description is configured, the string must not be null or blank
                                if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].useOwnDescription == true)
                                {
                                    // Trim means a description made only of spaces counts as blank
                                    // when useOwnDescription is true. When the flag is false,
                                    // descriptionForDisplay is not read at all.
                                    if (rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].descriptionForDisplay.Trim() == "")
                                    {
                                        xvo.errorMessage = xvo.errorMessage + "RF4's display description must be populated when UseOwnDescription is set to True on record at position " + cnt.ToString() + ".\n\r";                                        
                                        break;
                                    }
                                }

                                //check the attachments always
                                if (ValidRecordExtension(rf1.rf1ArrayObj[x].rf4RequestToRegistrar.transactionDetails[y].recAttachments) == false)
                                {
                                    xvo.errorMessage = xvo.errorMessage + "Invalid document extension on D4 form on record at position " + cnt.ToString() + ". Only pdf files can be attached. \n\r";                                    
                                    break;
                                }
                            }
                        }
                    }

                    //rf3 publication
                    if (rf1.rf1ArrayObj[x].rf3Publication != null)
                    {
                        //film abstract
                        if (rf1.rf1ArrayObj[x].rf3Publication.filmAbstract == "")
                        {
                            xvo.errorMessage = xvo.errorMessage + "Film abstract cannot be empty on record at position " + cnt.ToString() + ".\n\r";                            
                            break;
                        }
                    }

                    //check the attachments always
                    if (ValidRecordExtension(rf1.rf1ArrayObj[x].recAttachments) == false)
                    {
                        xvo.errorMessage = xvo.errorMessage + "Invalid document extension on record at position " +cnt.ToString() + ". Only pdf files can be attached. \n\r";                        
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception message replaces, not appends to, whatever was gathered so far, so
                // only the exception text is returned.
                xvo.errorMessage = ex.Message;
            }
            // The same object is returned whether validation finished, broke out early or hit an
            // exception.
            return xvo;
        }
    }
}

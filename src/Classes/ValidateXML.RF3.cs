/*
 * Reads and checks XML batch files for RF3. DetailedRF3Validation loads a P8PObjectArray through
 * GetP8PObjectArray, checks the batch number, asks the ApplicationServicesEJO web service whether
 * that batch was already submitted, and checks the record count, collecting messages in an
 * xmlValidationObject. GetRF3ObjectArray parses a pat_applications document into a D8PObjectArray:
 * one BatchObject from batchdetails and one D8PObject per patapplication element. When parsing
 * fails it logs to a local file and to the CUBA web service, then returns null.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Schema;
using System.Security.Cryptography;
using TorteVik.EJournalApplicationWS;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        FileSystem fs = new FileSystem();
        
        /// <summary>
        /// Checks do not return early: each failing check appends its own message, so one run can
        /// report an empty batch number, an already-submitted batch and a zero count together. The
        /// result is built only from errorMessage text.
        /// </summary>
        private xmlValidationObject DetailedRF3Validation(string infile, string userPKID)
        {
            xmlValidationObject retObj = new xmlValidationObject();
            try
            {
                // The client is created before SecurityProtocol is set; the setting takes effect
                // for connections opened later, so the first call below already uses TLS 1.2.
                ApplicationServicesEJOSoapClient ws = new ApplicationServicesEJOSoapClient();
                // ServicePointManager.SecurityProtocol is static, so this setting applies to every
                // HTTPS connection opened afterwards anywhere in the process.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                P8PObjectArray batchObj = new P8PObjectArray();
                
                // If GetP8PObjectArray returns null or leaves batchObj null, the next line throws
                // a NullReferenceException and control passes to the catch block.
                batchObj = GetP8PObjectArray(infile);

                if (batchObj.batchObj.batchNumber == "")
                {
                    retObj.errorMessage = retObj.errorMessage + "Batch number cannot empty." + "\n\r";
                }

                // Sends the file name without its folder, the userPKID passed in, the literal "1"
                // and GlobalVariables.servKey. When the response has noError set, any stringValue
                // other than "0" means the batch number is already known; when it does not, this
                // check adds no message.
                operationResponseEJO resObj = ws.CheckBatchExistence(batchObj.batchObj.batchNumber, System.IO.Path.GetFileName(infile), userPKID, "1", GlobalVariables.servKey);
                if (resObj.noError)
                {
                    if (resObj.stringValue != "0")
                    {
                        retObj.errorMessage = retObj.errorMessage + "Batch number already submitted." +  "\n\r";
                    }
                }

                // The count is text, so each of "", "0" and null fails; for example, "0" adds the
                // message and "3" passes.
                if ((batchObj.batchObj.recordCount == "" || batchObj.batchObj.recordCount == "0") || batchObj.batchObj.recordCount == null)
                {
                    retObj.errorMessage = retObj.errorMessage + "Record count in the batch cannot be zero." + "\n\r";
                }
            }
            catch (Exception Ex)
            {
                // Assigns rather than appends, so any messages gathered before the exception are
                // replaced by the exception's text.
                retObj.errorMessage = Ex.Message;
            }
            return retObj;
        }
        
        /// <summary>
        /// Returns null when the file cannot be opened or parsed, or when no top-level element is
        /// named pat_applications (compared in lower case). Otherwise it returns a D8PObjectArray
        /// whose batchObj is null if no batchdetails element appears.
        /// </summary>
        private D8PObjectArray GetRF3ObjectArray(string infile)
        {

            // retObj stays null until a matching root element is found; lcRetObj collects the
            // batch and records, and is assigned to retObj only after the records array is
            // complete.
            D8PObjectArray retObj = null;
            D8PObjectArray lcRetObj = new D8PObjectArray();
            D8PObject p8Obj = new D8PObject();
            DrawingObject drObj = new DrawingObject();
            ApplicantObject appObj = new ApplicantObject();
            ApplicantObject aui = new ApplicantObject();
            PriorityObject prObj = new PriorityObject();
            IPClassObject ipcObj = new IPClassObject();
            string fileName = System.IO.Path.GetFileNameWithoutExtension(infile);
            BatchObject bgObj = new BatchObject();
            D8PObject[] p8ObjArr;
            ApplicantObject[] appObjArr;
            PriorityObject[] prObjArr;
            ArrayList p8ObjArrayList = new ArrayList();
            // These lists are reused across sections and records and cleared after each copy, so
            // one record's applicants never carry into its inventors or into the next record.
            ArrayList appObjArrayList = new ArrayList();
            ArrayList iportObjArrayList = new ArrayList();
            ArrayList opransactionObjArrayList = new ArrayList();
            ArrayList opransactionObjRefArrayList = new ArrayList();
            ArrayList opnoticeObjArrayList = new ArrayList();
            ArrayList prObjArrayList = new ArrayList();
            ArrayList drObjArrayList = new ArrayList();
            XmlDocument oreXMLDocument = new XmlDocument();
            XmlTextReader reader = null;
                    try
                    {
                        reader = new XmlTextReader(infile);
                        // Whitespace-only nodes are dropped, so the child loops below see only
                        // elements and their text.
                        reader.WhitespaceHandling = WhitespaceHandling.None;
                        // With no resolver, external DTDs and entities referenced by the file are
                        // not fetched while loading.
                        reader.XmlResolver = null;
                        oreXMLDocument.Load(reader);

                        bgObj = new BatchObject();

                        // Only top-level nodes are examined; the XML declaration and any comments
                        // fall through because their names do not match.
                        XmlNodeList child = oreXMLDocument.ChildNodes;
                        foreach (XmlNode item in child)
                        {
                            if (item.Name.ToLower() == "pat_applications")
                            {
                                XmlNodeList chlst = item.ChildNodes;
                                foreach (XmlNode chitm in chlst)
                                {
                                    if (chitm.Name.ToLower() == "batchdetails")
                                    {
                                        foreach (XmlNode batchitm in chitm)
                                        {
                                            // Names are lower-cased before matching, so
                                            // BatchNumber and batchnumber are treated alike;
                                            // unrecognised elements are skipped.
                                            switch (batchitm.Name.ToLower())
                                            {
                                                case "batchnumber":
                                                    bgObj.batchNumber = batchitm.InnerText;
                                                    break;
                                                case "uniquecode":
                                                    bgObj.uniqueCode = batchitm.InnerText;
                                                    break;
                                                case "useraccount":
                                                    bgObj.userAccount = batchitm.InnerText;
                                                    break;
                                                case "recordcount":
                                                    bgObj.recordCount = batchitm.InnerText;
                                                    break;
                                                case "estimatedbatchcost":
                                                    // Stores "0" whatever text the element holds.
                                                    bgObj.estimatedBatchCost = "0";
                                                    break;
                                                case "paymentmethod":
                                                    bgObj.paymentMethod = batchitm.InnerText;
                                                    break;
                                                case "creationdate":
                                                    bgObj.creationDate = batchitm.InnerText;
                                                    break;
                                            }
                                        }

                                        // Assigned after each batchdetails element, so if there
                                        // are several, the values set last win.
                                        lcRetObj.batchObj = bgObj;
                                    }
                                    else if (chitm.Name.ToLower() == "patapplication")
                                    {
                                        // A fresh object per patapplication keeps one record's
                                        // fields from leaking into the next.
                                        p8Obj = new D8PObject();
                                        foreach (XmlNode patitm in chitm)
                                        {
                                            switch (patitm.Name.ToLower())
                                            {
                                                // Both spellings fill applicationNumber; if both
                                                // appear, the later one in the file wins.
                                                case "applicationno":
                                                    p8Obj.applicationNumber = patitm.InnerText;
                                                    break;
                                                case "applicationnumber":
                                                    p8Obj.applicationNumber = patitm.InnerText;
                                                    break;
                                                case "filingdate":
                                                    p8Obj.filingDate = patitm.InnerText;
                                                    break;
                                                case "acceptancedate":
                                                    p8Obj.acceptanceDate = patitm.InnerText;
                                                    break;
                                                case "title":
                                                    p8Obj.patentTitle = patitm.InnerText;
                                                    break;
                                                case "abstract":
                                                    p8Obj.patentAbstract = patitm.InnerText;
                                                    break;
                                                case "displayabstractimage":
                                                    // The comparison is case-sensitive: only exact
                                                    // "true" or "1" gives true, so "True", "yes" or an
                                                    // absent element all leave false.
                                                    if (patitm.InnerText == "true" || patitm.InnerText == "1")
                                                    {
                                                        p8Obj.displayAbstractImage = true;
                                                    }
                                                    else
                                                    {
                                                        p8Obj.displayAbstractImage = false;
                                                    }
                                                    break;
                                                case "abstractimagefiletype":
                                                    p8Obj.abstractImageFileType = patitm.InnerText;
                                                    break;
                                                case "abstractimage":
                                                    p8Obj.abstractImage = cm.Base64ToImage(patitm.InnerText);
                                                    break;
                                                case "displaydevice":
                                                    if (patitm.InnerText == "true" || patitm.InnerText == "1")
                                                    {
                                                        p8Obj.displayDevice = true;
                                                    }
                                                    else
                                                    {
                                                        p8Obj.displayDevice = false;
                                                    }
                                                    break;
                                                case "devicefiletype":
                                                    p8Obj.deviceFileType = patitm.InnerText;
                                                    break;
                                                case "device":
                                                    p8Obj.device = cm.Base64ToImage(patitm.InnerText);
                                                    break;
                                                case "deviceviewdescription":
                                                    p8Obj.deviceViewDescription = patitm.InnerText;
                                                    break;
                                                case "classes":
                                                    // Each class text gets a ";" prefix, so classes A
                                                    // and B give ";A;B", which then goes through
                                                    // cm.CleanUpValues before it is stored.
                                                    string iptext="";
                                                    ipcObj = new IPClassObject();
                                                    foreach (XmlNode clssitm in patitm.ChildNodes)
                                                    {
                                                        switch (clssitm.Name.ToLower())
                                                        {
                                                            case "class":
                                                                iptext = iptext + ";" + clssitm.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    iptext = cm.CleanUpValues(iptext);
                                                    p8Obj.internationalClassificationNumber = iptext;
                                                    break;
                                                case "applicants":
                                                    // One ApplicantObject is appended per child node of
                                                    // applicants, with its name taken from the last name
                                                    // element inside it; a new object is started for the
                                                    // next child.
                                                    appObj = new ApplicantObject();
                                                    foreach (XmlNode appitm in patitm.ChildNodes)
                                                    {
                                                        switch (appitm.Name.ToLower())
                                                        {
                                                            case "applicant":
                                                                foreach (XmlNode adtlitm in appitm.ChildNodes)
                                                                {
                                                                    switch (adtlitm.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            appObj.name = adtlitm.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        appObjArrayList.Add(appObj);
                                                        appObj = new ApplicantObject();
                                                    }

                                                    // A present but empty applicants element yields a
                                                    // zero-length array, while an absent one leaves the
                                                    // field null.
                                                    appObjArr = new ApplicantObject[appObjArrayList.Count];
                                                    appObjArrayList.CopyTo(appObjArr);
                                                    // Clearing here lets the inventors and any later
                                                    // record reuse the same list.
                                                    appObjArrayList.Clear();

                                                    p8Obj.applicant = appObjArr;
                                                    break;
                                                case "inventors":
                                                    // Same pattern as applicants, matching inventor
                                                    // elements; the result goes into the inventors
                                                    // field.
                                                    appObj = new ApplicantObject();
                                                    foreach (XmlNode appitm in patitm.ChildNodes)
                                                    {
                                                        switch (appitm.Name.ToLower())
                                                        {
                                                            case "inventor":
                                                                foreach (XmlNode adtlitm in appitm.ChildNodes)
                                                                {
                                                                    switch (adtlitm.Name.ToLower())
                                                                    {
                                                                        case "name":
                                                                            appObj.name = adtlitm.InnerText;
                                                                            break;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        appObjArrayList.Add(appObj);
                                                        appObj = new ApplicantObject();
                                                    }

                                                    appObjArr = new ApplicantObject[appObjArrayList.Count];
                                                    appObjArrayList.CopyTo(appObjArr);
                                                    appObjArrayList.Clear();

                                                    p8Obj.inventors = appObjArr;
                                                    break;
                                                case "priorities":
                                                    // One PriorityObject is appended per child of
                                                    // priorities, with its number, country and date
                                                    // copied as text; a fresh object follows each
                                                    // append.
                                                    prObj = new PriorityObject();
                                                    foreach (XmlNode prirt in patitm.ChildNodes)
                                                    {
                                                        switch (prirt.Name.ToLower())
                                                        {
                                                            case "priority":
                                                                foreach (XmlNode prs in prirt.ChildNodes)
                                                                {
                                                                    switch (prs.Name.ToLower())
                                                                    {
                                                                        case "priorityno":
                                                                            prObj.priorityNo = prs.InnerText;
                                                                            break;
                                                                        case "prioritycountry":
                                                                            prObj.priorityCountry = prs.InnerText;
                                                                            break;
                                                                        case "prioritydate":
                                                                            prObj.priorityDate = prs.InnerText;
                                                                            break;
                                                                    }
                                                                }

                                                                break;
                                                        }
                                                        prObjArrayList.Add(prObj);
                                                        prObj = new PriorityObject();
                                                    }

                                                    // As with applicants, an empty priorities element
                                                    // gives a zero-length array and a missing one leaves
                                                    // the field null.
                                                    prObjArr = new PriorityObject[prObjArrayList.Count];
                                                    prObjArrayList.CopyTo(prObjArr);
                                                    prObjArrayList.Clear();

                                                    p8Obj.priority = prObjArr;
                                                    break;
                                            }
                                        }
                                        // Records are appended in file order, and that order
                                        // carries into d8ArrayObj.
                                        p8ObjArrayList.Add(p8Obj);
                                        p8Obj = new D8PObject();
                                    }
                                }

                                // The list is copied into a typed array and then cleared.
                                p8ObjArr = new D8PObject[p8ObjArrayList.Count];
                                p8ObjArrayList.CopyTo(p8ObjArr);
                                p8ObjArrayList.Clear();

                                lcRetObj.d8ArrayObj = p8ObjArr;

                                // Reached only inside the pat_applications branch, so a file with
                                // any other root returns null.
                                retObj = lcRetObj;
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        // Logs locally first, using paths read from configuration, then sets
                        // retObj to null, so callers see a failure only as a null result.
                        AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + Ex.Message);
                        retObj = null;
                        // Remote logging sends GlobalVariables.userAccount and userAccountPWD with
                        // the exception type, message and stack trace, cm.AssemblyVersion and
                        // servKey; any exception from this attempt is swallowed, so the method
                        // still returns null.
                        try
                        {
                            CUBAApplicationWS.ApplicationServicesSoapClient ws = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                            ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + Ex.GetType() + " - " + Ex.Message + " - " + Ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    finally
                    {
                        // Runs on both success and failure, so the file handle is released however
                        // parsing ends.
                        reader.Close();
                    }

            return retObj;


        }
    }
}

/*
 * Validates and dispatches uploaded XML batch files and supplies the shared helpers that the
 * type-specific validators and splitters rely on. validateXml checks a file against one schema and
 * namespace, and the dispatchers route a file-type code to the matching Detailed…Validation or
 * Split…Batch method. Both static schema handlers write the last validation message into
 * GlobalVariables.validationError, which validateXml reads and then clears. Every failure path
 * follows the same pattern: it writes an entry to a local XML error log through AddErrorLog, then
 * tries to report it to the remote SOAP service, ignoring any failure of that second step. The
 * remaining helpers update batch cost and count in upload log files, convert between Base64 and
 * images or streams, create per-batch folders, and check e-mail addresses and attachment records.
 */
using System;
using System.Linq;
using System.Xml;
using System.Configuration;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Timers;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text.exceptions;


namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Public static flag shared by every instance; both validation handlers set it to false,
        /// and nothing in this code sets it back to true.
        /// </summary>
        public static bool m_Success = true;
        /// <summary>
        /// Instance flag raised by DomainMapper when a domain cannot be converted to ASCII; nothing
        /// in this code resets it.
        /// </summary>
        private bool invalid = false;

        /// <summary>
        /// Shared helper instance supplying the assembly version for remote error reports, status
        /// folder paths and document type codes.
        /// </summary>
        private CommonModules cm = new CommonModules();

        /// <summary>
        /// Returns valStatus true only when the file loads against the given schema, its root
        /// element carries targetNameSpace, and XmlDocument.Validate reports no message; every
        /// other outcome returns valStatus false with a message instead of throwing.
        /// </summary>
        public XMLValidationErrorObject validateXml(string xmlInfile, String targetNameSpace, String schemaUri)
        {
            XmlReader cache = null;
            XMLValidationErrorObject responseMessage = new XMLValidationErrorObject();

            try
            {
                // Empty strings for either argument skip validation entirely and return the fixed
                // "not resolved" message from the last else branch.
                if (targetNameSpace != "" && schemaUri != "")
                {
                    XmlReaderSettings rs = new XmlReaderSettings();
                    // Schemas.Add loads the schema at this point, so a bad URI or namespace fails
                    // here and is handled by the outer catch blocks, not by the inner catch around
                    // XmlReader.Create.
                    rs.Schemas.Add(targetNameSpace, schemaUri);
                    rs.ValidationType = System.Xml.ValidationType.Schema;
                    // Processing instructions are dropped as the reader reads, so they never reach
                    // the loaded document.
                    rs.IgnoreProcessingInstructions = true;

                    try
                    {
                        // If creation fails, cache stays null and the message records the
                        // exception text; the finally block's Close call depends on this null case
                        // being swallowed.
                        cache = XmlReader.Create(xmlInfile, rs);
                    }
                    catch(Exception cacheEx)
                    {
                        responseMessage.valStatus = false;
                        responseMessage.errorMessage = "Validation schema namespace or URI not resolved. Please contact CALVIVAN administrator." + cacheEx.Message;
                    }

                    // Continues only when the reader-creation catch recorded nothing. Otherwise
                    // the else branch replaces the message with the fixed text, so the exception
                    // detail from the catch is not returned.
                    if (responseMessage.errorMessage == "")
                    {
                        XmlDocument cacheNS = new XmlDocument();
                        // The reader validates while it reads. Because the settings have no
                        // ValidationEventHandler, the first schema error throws
                        // XmlSchemaValidationException here and lands in the first catch rather
                        // than in GlobalVariables.validationError.
                        cacheNS.Load(cache);

                        // Compares the namespace URI of the root element exactly. For example, a
                        // root declared with xmlns="urn:a" fails when targetNameSpace is "urn:a/"
                        // even if it is otherwise valid.
                        if (cacheNS.DocumentElement.NamespaceURI == targetNameSpace)
                        {
                            System.Xml.Schema.ValidationEventHandler eventHandler = new System.Xml.Schema.ValidationEventHandler(ValidationEventHandler);

                            // Errors found here go through the static handler, which overwrites
                            // GlobalVariables.validationError each time, so only the last message
                            // survives.
                            cacheNS.Validate(eventHandler);

                            // A null value and a blank or whitespace value both count as success;
                            // only non-blank text marks the file invalid.
                            if (GlobalVariables.validationError != null)
                            {
                                if (GlobalVariables.validationError.Trim() == "")
                                {
                                    responseMessage.valStatus = true;
                                }
                                else
                                {
                                    responseMessage.valStatus = false;
                                    responseMessage.errorMessage = GlobalVariables.validationError;
                                }
                            }
                            else
                            {
                                responseMessage.valStatus = true;
                                responseMessage.errorMessage = "";
                            }
                        }
                        else
                        {
                            responseMessage.valStatus = false;
                            // Puts the expected namespace and the file path into the message so
                            // the user can see which root declaration is missing.
                            responseMessage.errorMessage = "Target name space attribute '" + targetNameSpace + "' is not specified in the root element of file - " + xmlInfile;
                        }

                        // Reset on this path so the next call does not read this file's message.
                        // The catch paths do not reach this line.
                        GlobalVariables.validationError = null;
                    }
                    else
                    {
                        responseMessage.valStatus = false;
                        responseMessage.errorMessage = "Validation schema namespace or URI not resolved. Please contact CALVIVAN administrator.";
                    }
                }
                else
                {
                    responseMessage.valStatus = false;
                    responseMessage.errorMessage = "Validation schema namespace or URI not resolved. Please contact CALVIVAN administrator.";
                }
            }
            catch (System.Xml.Schema.XmlSchemaValidationException schEx)
            {
                // AddErrorLog receives the method signature as its fileNameValue and "Internal
                // Error" as its xmlType, so these values end up in the FileName and FileType
                // attributes of the log entry.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + schEx.Message);
                responseMessage.valStatus = false;
                responseMessage.errorMessage = schEx.Message;

                try
                {
                    // Remote reporting is best effort: any failure to create the client or call
                    // the service is swallowed so the caller still gets responseMessage.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // ServicePointManager.SecurityProtocol is process-wide, so this assignment
                    // also affects every later HTTPS connection in the application.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + schEx.GetType().ToString() + " - " + schEx.Message + " - " + schEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            catch (System.Exception cEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + cEx.Message);
                responseMessage.valStatus = false;
                responseMessage.errorMessage = cEx.Message;

                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + cEx.GetType().ToString() + " - " + cEx.Message + " - " + cEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                try
                {
                    // Wrapped in its own try because cache is null when reader creation failed or
                    // the arguments were empty.
                    cache.Close();
                }
                catch (Exception)
                {

                }
            }

            return responseMessage;
        }

        /// <summary>
        /// Routes a file to its type-specific validator by exact, case-sensitive code. Any code not
        /// listed, including "TMA" or "D18", returns a new empty xmlValidationObject without
        /// validating.
        /// </summary>
        public xmlValidationObject DetailedValidationPost(string infile, string xmlFileType, string userPKID)
        {
            xmlValidationObject returnResponse = new xmlValidationObject();

            try
            {
                switch (xmlFileType)
                {
                    case "TM1": returnResponse = DetailedTM1Validation(infile, userPKID);
                        break;
                    case "TM5": returnResponse = DetailedTM5Validation(infile, userPKID);
                        break;
                    case "P1C": returnResponse = DetailedP1CValidation(infile, userPKID);
                        break;
                    case "PCT": returnResponse = DetailedPCTValidation(infile, userPKID);
                        break;
                    case "P1P": returnResponse = DetailedP1PValidation(infile, userPKID);
                        break;
                    case "P10": returnResponse = DetailedP10Validation(infile, userPKID);
                        break;
                    case "P05": returnResponse = DetailedP5Validation(infile, userPKID);
                        break;
                    case "DS1": returnResponse = DetailedDS1Validation(infile, userPKID);
                        break;
                    case "D10": returnResponse = DetailedD10Validation(infile, userPKID);
                        break;
                    case "D05": returnResponse = DetailedD5Validation(infile, userPKID);
                        break;
                    case "RF1": returnResponse = DetailedRF1Validation(infile, userPKID);
                        break;
                }
            }
            catch (Exception errEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + errEx.Message);
                // An exception means the assignment in the switch never happened, so the object
                // returned here is the new one created above, with only errorMessage set.
                returnResponse.errorMessage = errEx.Message;

                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + errEx.GetType().ToString() + " - " + errEx.Message + " - " + errEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }

            return returnResponse;
        }

        //EJO Service
        public xmlValidationObject DetailedValidationEJO(string infile, string xmlFileType, string userPKID)
        {
            xmlValidationObject returnResponse = new xmlValidationObject();

            try
            {
                switch (xmlFileType)
                {
                    case "TMA":
                        returnResponse = DetailedTMAValidation(infile, userPKID);
                        break;
                    case "P8P":
                        returnResponse = DetailedP8PValidation(infile, userPKID);
                        break;
                    case "D8P":
                        returnResponse = DetailedD8PValidation(infile, userPKID);
                        break;
                    case "RF3":
                        returnResponse = DetailedRF3Validation(infile, userPKID);
                        break;
                }
            }
            catch (Exception errEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + errEx.Message);
                returnResponse.errorMessage = errEx.Message;

                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + errEx.GetType().ToString() + " - " + errEx.Message + " - " + errEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }

            return returnResponse;
        }

        /// <summary>
        /// Routes a file to the batch splitter for its type and returns that splitter's result
        /// string; unlike the validation dispatchers, it handles "TMA" and also "D18".
        /// </summary>
        public string XMLSplitting(string infile, string xmlFileType, string xmlFileStatus)
        {
            // Value returned for unlisted codes; for example, "XYZ" produces "XYZ - validation
            // error". On an exception it is replaced by the exception message.
            string result = xmlFileType + " - validation error";
            try
            {
                switch (xmlFileType)
                {
                    case "TM1":
                        result = SplitTM1Batch(infile);
                        break;
                    case "TM5":
                        result = SplitTM5Batch(infile);
                        break;
                    case "TMA":
                        result = SplitTMABatch(infile);
                        break;
                    case "P1C":
                        result = SplitP1CBatch(infile);
                        break;
                    case "PCT":
                        result = SplitPCTBatch(infile);
                        break;
                    case "P1P":
                        result = SplitP1PBatch(infile);
                        break;
                    case "P10":
                        result = SplitP10Batch(infile);
                        break;
                    case "P05":
                        result = SplitP5Batch(infile);
                        break;
                    case "DS1":
                        result = SplitDS1Batch(infile);
                        break;
                    case "D10":
                        result = SplitD10Batch(infile);
                        break;
                    case "D05":
                        result = SplitD5Batch(infile);
                        break;
                    case "D18":
                        result = SplitD18Batch(infile);
                        break;
                    case "RF1":
                        result = SplitRF1Batch(infile);
                        break;
                }
            }
            catch (Exception errEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + errEx.Message);
                result = errEx.Message;

                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + errEx.GetType().ToString() + " - " + errEx.Message + " - " + errEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Has the same effect as ValidationEventHandler: it clears the shared success flag and
        /// stores the message, replacing any earlier one.
        /// </summary>
        private static void ValidationCallBack(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            m_Success = false;
            GlobalVariables.validationError = e.Message;
        }

        /// <summary>
        /// Static schema handler used by validateXml. Because it writes to static and global state,
        /// validations running at the same time would overwrite each other's message.
        /// </summary>
        private static void ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            m_Success = false;
            GlobalVariables.validationError = e.Message;
        }

        /// <summary>
        /// Writes batchCost and batchCount onto every entry of the upload log whose CleanFileName
        /// and BatchName match. The file is saved even when nothing matched.
        /// </summary>
        private void UpdateXMLBatchCostCount(string fileName, string batchName, string batchCost, string batchCount)
        {
            XmlDocument newDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the log file are not
            // fetched while loading.
            newDoc.XmlResolver = null;

            string uploadValidationFilePath = GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newXMLLogFile.ToString());

            try
            {
                newDoc.Load(uploadValidationFilePath);

                // The absolute path selects the root element only if it is named NewXMLFiles, so
                // the loop runs at most once; with any other root the list is empty and the file
                // is saved unchanged.
                XmlNodeList newXmlList = newDoc.DocumentElement.SelectNodes("/NewXMLFiles");

                if (newXmlList != null)
                {
                    foreach (XmlNode newNode in newXmlList)
                    {
                        for (int i = 0; i < newNode.ChildNodes.Count; i++)
                        {
                            // Every child is assumed to be an element with both attributes. A
                            // child without one of them throws here, outside the inner try, so the
                            // outer catch runs and the file is not saved.
                            if (newNode.ChildNodes[i].Attributes["CleanFileName"].InnerText == fileName && newNode.ChildNodes[i].Attributes["BatchName"].InnerText == batchName)
                            {
                                try
                                {
                                    // If BatchCost exists but BatchCount does not, the cost is
                                    // already changed when the exception is swallowed, so the
                                    // saved entry can hold the new cost and the old count.
                                    newNode.ChildNodes[i].Attributes["BatchCost"].InnerText = batchCost;
                                    newNode.ChildNodes[i].Attributes["BatchCount"].InnerText = batchCount;
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }

                //Save changes to the file
                newDoc.Save(uploadValidationFilePath);
            }
            catch (System.Xml.XmlException xEx)
            {
                // Load, parse and save failures are logged locally and remotely but not rethrown,
                // so callers cannot tell whether the update happened.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xEx.Message);
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + xEx.GetType().ToString() + " - " + xEx.Message + " - " + xEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception eEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + eEx.Message);
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + eEx.GetType().ToString() + " - " + eEx.Message + " - " + eEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                if (newDoc != null) newDoc = null;
            }
        }

        /// <summary>
        /// Identical to UpdateXMLBatchCostCount except that it edits the log file named by the
        /// newEJOXMLLogFile setting.
        /// </summary>
        private void UpdateXMLBatchCostCountEJO(string fileName, string batchName, string batchCost, string batchCount)
        {
            XmlDocument newDoc = new XmlDocument();
            newDoc.XmlResolver = null;

            string uploadValidationFilePath = GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newEJOXMLLogFile.ToString());

            try
            {
                newDoc.Load(uploadValidationFilePath);

                XmlNodeList newXmlList = newDoc.DocumentElement.SelectNodes("/NewXMLFiles");

                if (newXmlList != null)
                {
                    foreach (XmlNode newNode in newXmlList)
                    {
                        for (int i = 0; i < newNode.ChildNodes.Count; i++)
                        {
                            if (newNode.ChildNodes[i].Attributes["CleanFileName"].InnerText == fileName && newNode.ChildNodes[i].Attributes["BatchName"].InnerText == batchName)
                            {
                                try
                                {
                                    newNode.ChildNodes[i].Attributes["BatchCost"].InnerText = batchCost;
                                    newNode.ChildNodes[i].Attributes["BatchCount"].InnerText = batchCount;
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }

                //Save changes to the file
                newDoc.Save(uploadValidationFilePath);
            }
            catch (System.Xml.XmlException xEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xEx.Message);
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + xEx.GetType().ToString() + " - " + xEx.Message + " - " + xEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception eEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + eEx.Message);
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + eEx.GetType().ToString() + " - " + eEx.Message + " - " + eEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                if (newDoc != null) newDoc = null;
            }
        }

        /// <summary>
        /// Decodes Base64 into a new MemoryStream positioned at zero. Invalid or null input is
        /// logged, and the method returns null instead of throwing.
        /// </summary>
        private System.IO.MemoryStream Base64ToImageForDocuments(string base64String)
        {
            try
            {
                // Convert Base64 String to byte[]
                byte[] imageBytes = Convert.FromBase64String(base64String);
                MemoryStream ms = new MemoryStream(imageBytes);

                return ms;
            }
            catch (Exception errEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + errEx.Message);
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient Services = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    Services.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + errEx.GetType().ToString() + " - " + errEx.Message + " - " + errEx.StackTrace, "CUBA Desktop Client" + " - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }

                // Callers must check for null, because every decoding failure ends here.
                return null;
            }
        }

        /// <summary>
        /// Decodes Base64 straight into a System.Drawing.Image with embedded colour management;
        /// decoding or image errors propagate. The stream is left open because GDI+ needs it for
        /// the image's lifetime.
        /// </summary>
        private static System.Drawing.Image Base64ToImage(string base64String)
        {
            // Convert Base64 String to byte[]
            byte[] imageBytes = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(imageBytes);

            // Convert byte[] to Image
            return System.Drawing.Image.FromStream(ms, true);
        }

        /// <summary>
        /// Builds the batch folder by appending p_batchNumber directly to the Validated status
        /// path, so that path must already end in a separator. For example, base "…\Validated\" and
        /// batch "B12" give "…\Validated\B12\".
        /// </summary>
        private string CreateNewValidationFolder(string p_batchNumber)
        {
            string validationFolder = cm.GetFolderPathFromStatus("Validated");

            if (!Directory.Exists(validationFolder + p_batchNumber))
            {
                Directory.CreateDirectory(validationFolder + p_batchNumber);
            }

            // The trailing backslash lets callers append a file name directly.
            return validationFolder + p_batchNumber + "\\";
        }

        /// <summary>
        /// Same as CreateNewValidationFolder, but based on the EJO Validated status folder.
        /// </summary>
        private string CreateNewValidationFolderEJO(string p_batchNumber)
        {
            string validationFolder = cm.GetFolderPathFromStatusEJO("Validated");

            if (!Directory.Exists(validationFolder + p_batchNumber))
            {
                Directory.CreateDirectory(validationFolder + p_batchNumber);
            }

            return validationFolder + p_batchNumber + "\\";
        }

        /// <summary>
        /// Returns a Base64 string, not a byte array: the image is re-encoded as GIF first, so
        /// images with more than 256 colours are reduced to a palette.
        /// </summary>
        private string imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Thin wrapper that encodes raw bytes without re-encoding them as an image.
        /// </summary>
        private string byteArrayToBase64(byte[] imageArrayIn)
        {
            return Convert.ToBase64String(imageArrayIn);
        }

        /// <summary>
        /// Appends one ErrorFile element to the local XML error log at fileName, creating the file
        /// with an empty ErrorXMLFiles root if needed. Every exception is swallowed so logging
        /// never disturbs the caller's own error handling.
        /// </summary>
        private void AddErrorLog(string fileName, string fileNameValue, string xmlType, string errorDescription)
        {
            XmlDocument newDoc = new XmlDocument();
            newDoc.XmlResolver = null;
            XmlNode rootNode = null;
            XmlElement childElementOne = null;

            try
            {
                // Creating and saving the skeleton first lets the single Load below handle both a
                // new file and an existing one.
                if (!File.Exists(fileName))
                {
                    XmlDeclaration xmldecl = newDoc.CreateXmlDeclaration("1.0", null, null);
                    newDoc.AppendChild(xmldecl);

                    XmlElement root = newDoc.CreateElement("ErrorXMLFiles");
                    newDoc.AppendChild(root);
                    newDoc.Save(fileName);
                }

                newDoc.Load(fileName);

                // If an existing file has a different root element, nothing is appended and the
                // file is left as it was.
                rootNode = newDoc.SelectSingleNode("/ErrorXMLFiles");

                if (rootNode != null)
                {
                    childElementOne = newDoc.CreateElement("ErrorFile");
                    childElementOne.SetAttribute("FileName", fileNameValue);
                    // hh is the hour on a 12-hour clock with no AM or PM marker; for example,
                    // 13:05:09 is written as 01:05:09.
                    childElementOne.SetAttribute("ErrorDate", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                    childElementOne.SetAttribute("Description", errorDescription);
                    childElementOne.SetAttribute("FileType", xmlType);
                    childElementOne.SetAttribute("Deleted", "false");
                    childElementOne.SetAttribute("UserAccount", GlobalVariables.userAccount);
                    rootNode.AppendChild(childElementOne);

                    // Appending a node that is already in the tree moves it to the same last
                    // position, so only one ErrorFile element is added per call.
                    rootNode.AppendChild(childElementOne);
                    newDoc.Save(fileName);
                }
            }
            catch (System.Xml.XmlException)
            {

            }
            catch (Exception)
            {
            }
            finally
            {
                if (newDoc != null) newDoc = null;
            }
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, which the frame index below relies
        /// on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            StackTrace st = new StackTrace();
            // Frame 0 is this method, so frame 1 is the caller. The result is the caller's
            // signature text, its return type, name and parameter types, and not just its name.
            StackFrame sf = st.GetFrame(1);

            return sf.GetMethod().ToString();
        }

        /// <summary>
        /// Returns the appSettings value for key. Callers pass enum member names, so
        /// LocalFolders.errorLogPath.ToString() looks up the key "errorLogPath". A missing key
        /// yields null, which string concatenation treats as empty.
        /// </summary>
        private string GetConfig(string key)
        {
            try
            {
                return ConfigurationManager.AppSettings[key];
            }
            catch (System.Configuration.ConfigurationException errEx)
            {
                throw errEx;
            }
        }

        /// <summary>
        /// Returns true when the input, or each part of a list, matches the address pattern. Null
        /// input throws a NullReferenceException, which is rethrown to the caller.
        /// </summary>
        public static bool IsValidEmail(string inputEmail)
        {
            bool returnResult = true;
            string[] emailParts = null;

            try
            {
                if (inputEmail.Contains(';'))
                {
                    emailParts = inputEmail.Split(';');
                }
                else if (inputEmail.Contains(','))
                {
                    emailParts = inputEmail.Split(',');
                }

                if (emailParts != null)
                {
                    for (int i = 0; i < emailParts.Length; i++)
                    {
                        String strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
                        Regex re = new Regex(strRegex);

                        if (re.IsMatch(emailParts[i]))
                        {
                            returnResult = true;
                        }
                        else
                        {
                            returnResult = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Single-address case, using the same pattern as the list case.
                    String strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
                    Regex re = new Regex(strRegex);

                    if (re.IsMatch(inputEmail))
                    {
                        returnResult = true;
                    }
                    else
                    {
                        returnResult = false;
                    }
                }
            }
            catch (Exception errEx)
            {
                throw errEx;
            }

            return returnResult;
        }

        /// <summary>
        /// Match evaluator that returns group 1 followed by group 2 converted to ASCII with IDNA,
        /// for example "bücher.de" becomes "xn--bcher-kva.de". If conversion fails, it sets invalid
        /// and keeps group 2 unchanged.
        /// </summary>
        private string DomainMapper(Match match)
        {
            // IdnMapping class with default property values.
            IdnMapping idn = new IdnMapping();

            string domainName = match.Groups[2].Value;
            try
            {
                domainName = idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
                invalid = true;
            }
            return match.Groups[1].Value + domainName;
        }

        /// <summary>
        /// Returns an error message naming the first duplicate value in sorted order, or an empty
        /// string if there is none.
        /// </summary>
        private string CheckRepeatingItems(string[] repeatArray)
        {
            string strResult = "";

            try
            {
                // Sorts the caller's array in place, so the caller sees it reordered afterwards.
                // Sorting puts equal values next to each other, so one adjacent comparison pass
                // finds any duplicate; for example, {"B","A","B"} becomes {"A","B","B"} and
                // reports "B".
                Array.Sort(repeatArray);

                for (int i = 0; i < repeatArray.Length; i++)
                {
                    if (i + 1 < repeatArray.Length)
                    {
                        if (repeatArray[i] == repeatArray[i + 1])
                        {
                            strResult = "Repeating UniqueReference element value " + repeatArray[i] + " is not allowed.";
                            break;
                        }
                    }
                }
            }
            catch (Exception errEx)
            {
                // A null array makes Array.Sort throw, and its message is returned; any non-empty
                // result should therefore be treated as a failure.
                strResult = errEx.Message;
            }

            return strResult;
        }

        /// <summary>
        /// True when any attachment's fileType equals formCode exactly, with case counting. A null
        /// array returns false, and a null element throws.
        /// </summary>
        private bool IsFormAttached(string formCode, RecordAttachmentsObject[] recAttachArr)
        {
            bool returnResult = false;

            if (recAttachArr != null)
            {
                for (int i = 0; i < recAttachArr.Length; i++)
                {
                    if (recAttachArr[i].fileType == formCode)
                    {
                        returnResult = true;
                        break;
                    }
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Accepts only ".pdf" or "pdf" in any letter case, for example ".PDF" but not ".pdfx". A
        /// null or empty array passes, and a null fileExtension throws.
        /// </summary>
        private bool ValidRecordExtension(RecordAttachmentsObject[] recAttachArr)
        {
            bool returnResult = true;
            if (recAttachArr != null)
            {
                for (int i = 0; i < recAttachArr.Length; i++)
                {
                    if (recAttachArr[i].fileExtension.ToLower() != ".pdf" && recAttachArr[i].fileExtension.ToLower() != "pdf")
                    {
                        returnResult = false;
                        break;
                    }
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Each attachment's fileType must map to a non-empty document type code for p_domain
        /// through CommonModules; an empty code rejects the whole set. A null array passes.
        /// </summary>
        private bool ValidRecordType(RecordAttachmentsObject[] recAttachArr, string p_domain)
        {
            bool returnResult = true;
            if (recAttachArr != null)
            {
                for (int i = 0; i < recAttachArr.Length; i++)
                {
                    if (cm.GetDocumentTypeCode(recAttachArr[i].fileType, p_domain) == "")
                    {
                        returnResult = false;
                        break;
                    }
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Descriptions of up to 255 characters pass; 256 fails the whole set. A null array passes,
        /// and a null description throws.
        /// </summary>
        private bool ValidRecordDescription(RecordAttachmentsObject[] recAttachArr)
        {
            bool returnResult = true;
            if (recAttachArr != null)
            {
                for (int i = 0; i < recAttachArr.Length; i++)
                {
                    if (recAttachArr[i].fileDescription.Length > 255)
                    {
                        returnResult = false;
                        break;
                    }
                }
            }

            return returnResult;
        }
    }
}

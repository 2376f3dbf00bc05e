/*
 * Validates uploaded XML files against an XSD, and dispatches them by a form-type code string to
 * per-type detailed validation and batch splitting routines. Schema errors reach the caller
 * through a static callback that writes the latest message into GlobalVariables.validationError.
 * validateXml reads that shared field and then clears it. Most methods write failures to a local
 * XML error log through AddErrorLog, then also try a SOAP error-logging service and swallow its
 * failures. Smaller helpers update batch cost and count in upload log files, create per-batch
 * validated folders, convert between base64 and images or streams, and check emails, duplicate
 * references and attachment lists.
 */
using System;
using System.Linq;
using System.Web;
using TorteVik.CUBAApplicationWS;
using System.Xml.Schema;
using System.Xml;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Configuration;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Globalization;
using System.Text.RegularExpressions;
using TorteVik.Classes;
using TorteVik.CUBAValidationWS;
using System.Runtime.CompilerServices;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Static, so every instance and thread shares it; both validation callbacks set it to
        /// false whenever a schema error is reported.
        /// </summary>
        public static bool m_Success = false;

        /// <summary>
        /// Will do basic xml validation on form types
        /// </summary>
        /// <param name="xmlInfile"></param>
        /// <param name="targetNameSpace"></param>
        /// <param name="schemaUri"></param>
        /// <returns></returns>
        public XMLValidationErrorObject validateXml(string xmlInfile, string targetNameSpace, string schemaUri)
        {
            // Declared outside the try so the finally block can close it; it stays null when
            // XmlReader.Create fails.
            XmlReader objXmlRdr = null;
            // Every branch below sets valStatus, and errorMessage holds the reason whenever
            // valStatus ends up false.
            XMLValidationErrorObject errorObj = new XMLValidationErrorObject();
            try
            {
                // Both strings must differ from the empty string; a null value is not equal to ""
                // and so passes this test and goes on to Schemas.Add.
                if (targetNameSpace != "" && schemaUri != "")
                {
                    XmlReaderSettings rs = new XmlReaderSettings();
                    // Loads and compiles the schema from schemaUri outside the inner try, so an
                    // unreachable or malformed schema throws into the outer catch blocks, not the
                    // reader-creation catch.
                    rs.Schemas.Add(targetNameSpace, schemaUri);
                    // No ValidationEventHandler is attached to these settings, so the reader
                    // validates while d.Load reads the file and throws
                    // XmlSchemaValidationException at the first schema error, which the first
                    // outer catch handles.
                    rs.ValidationType = ValidationType.Schema;
                    rs.IgnoreProcessingInstructions = true;

                    try
                    {
                        // An exception here leaves objXmlRdr null and records a message that
                        // steers control into the else branch below.
                        objXmlRdr = XmlReader.Create(xmlInfile, rs);
                    }
                    catch (Exception ex1)
                    {
                        errorObj.valStatus = false;
                        errorObj.errorMessage = "Validation schema namespace or URI not resolved. Please contact CALVIVAN administrator." + ex1.Message;
                    }

                    // A message set by the catch above sends control to the else branch, so the
                    // document is loaded only when reader creation reported no error.
                    if (errorObj.errorMessage == "")
                    {
                        XmlDocument d = new XmlDocument();
                        // Reading through the validating reader means a document that breaks the
                        // schema fails here, before the namespace check and the second validation
                        // pass.
                        d.Load(objXmlRdr);
                        // Compares the root element's namespace URI with the requested target
                        // namespace exactly; a root in another namespace or in none fails with a
                        // message naming the file.
                        if (d.DocumentElement.NamespaceURI == targetNameSpace)
                        {
                            // Second validation pass over the loaded document, this time with a
                            // handler, so errors arrive through the callback instead of being
                            // thrown; each error overwrites GlobalVariables.validationError, so
                            // after two errors only the second message remains.
                            ValidationEventHandler eventHandler = new ValidationEventHandler(ValidationEventHandler);
                            d.Validate(eventHandler);
                            // A null value means the callback never ran; an empty or
                            // whitespace-only value is treated the same as no error.
                            if (GlobalVariables.validationError != null)
                            {
                                if (GlobalVariables.validationError.Trim() == "")
                                {
                                    errorObj.valStatus = true;
                                }
                                else
                                {
                                    errorObj.valStatus = false;
                                    errorObj.errorMessage = GlobalVariables.validationError;
                                }
                            }
                            else
                            {
                                // Explicitly clears errorMessage so a successful result carries an
                                // empty message.
                                errorObj.valStatus = true;
                                errorObj.errorMessage = "";
                            }
                        }
                        else
                        {
                            errorObj.valStatus = false;
                            errorObj.errorMessage = "Target name space attribute '" + targetNameSpace + "' is not specified in the root element of file - " + xmlInfile;
                        }
                        // Clears the shared error so the next call does not read a message left
                        // from this one; this runs after both the namespace match and mismatch
                        // branches.
                        GlobalVariables.validationError = null;
                    }
                    else
                    {
                        errorObj.valStatus = false;
                        // Reached when reader creation failed; the fixed text replaces the message
                        // set in the catch, without the exception detail.
                        errorObj.errorMessage = "Validation schema namespace or URI not resolved. Please contact CALVIVAN administrator.";
                    }
                }
                else
                {
                    errorObj.valStatus = false;
                    // Reached when either argument equals the empty string; no file or schema
                    // access is attempted.
                    errorObj.errorMessage = "Validation schema namespace or URI not resolved. Please contact CALVIVAN administrator.";
                }
            }
            catch (XmlSchemaValidationException valEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + valEx.Message);
                errorObj.valStatus = false;
                errorObj.errorMessage = valEx.Message;
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    // SecurityProtocol is a process-wide setting; it is set after the client is
                    // created but before the call that opens the connection.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Sends the user account credentials, the exception type, message and stack
                    // trace, a client version label and the calling method's signature.
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + valEx.GetType()?.ToString() + " - " + valEx.Message + " - " + valEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                // Catches everything else, including schema load failures from Schemas.Add and a
                // missing root element; the exception message becomes the returned errorMessage.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                errorObj.valStatus = false;
                errorObj.errorMessage = ex.Message;
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // When reader creation failed objXmlRdr is null, and the exception from calling
                // Close on it is swallowed by the empty catch.
                try { objXmlRdr.Close(); }
                catch (Exception) { }
            }
            return errorObj;
        }

        #region DETAILED XML VALIDATION
        /// <summary>
        /// Sends the file to the detailed validator for its form-type code; for a code not listed,
        /// the freshly created, unfilled validation object is returned.
        /// </summary>
        public xmlValidationObject DetailedValidationPost(string infile, string xmlFileType, string userPKID)
        {
            xmlValidationObject validationObject = new xmlValidationObject();
            try
            {
                //Detailed File Validation Rules
                switch (xmlFileType)
                {
                    case "TM1":
                        validationObject = DetailedTM1Validation(infile, userPKID);
                        break;
                    case "TM5":
                        validationObject = DetailedTM5Validation(infile, userPKID);
                        break;
                    case "P1C":
                        validationObject = DetailedP1CValidation(infile, userPKID);
                        break;
                    case "PCT":
                        validationObject = DetailedPCTValidation(infile, userPKID);
                        break;
                    case "P1P":
                        validationObject = DetailedP1PValidation(infile, userPKID);
                        break;
                    case "P10":
                        validationObject = DetailedP10Validation(infile, userPKID);
                        break;
                    case "P05":
                        validationObject = DetailedP5Validation(infile, userPKID);
                        break;
                    case "P4R":
                        validationObject = DetailedP4Validation(infile, userPKID);
                        break;

                    case "DS1":
                        validationObject = DetailedDS1Validation(infile, userPKID);
                        break;
                    case "D10":
                        validationObject = DetailedD10Validation(infile, userPKID);
                        break;
                    case "D05":
                        validationObject = DetailedD5Validation(infile, userPKID);
                        break;
                    case "RF1":
                        validationObject = DetailedRF1Validation(infile, userPKID);
                        break;
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // If a detailed validator threw, validationObject is still the new one created
                // above, so only errorMessage carries the outcome.
                validationObject.errorMessage = ex.Message;
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            return validationObject;
        }

        /// <summary>
        /// Same dispatch and error handling as DetailedValidationPost, but for the separate code
        /// set TMA, P8P, D8P and RF3.
        /// </summary>
        public xmlValidationObject DetailedValidationEJO(string infile, string xmlFileType, string userPKID)
        {
            xmlValidationObject validationObject = new xmlValidationObject();

            try
            {
                //Detailed File Validation Rules
                switch (xmlFileType)
                {
                    case "TMA":
                        validationObject = DetailedTMAValidation(infile, userPKID);
                        break;
                    case "P8P":
                        validationObject = DetailedP8PValidation(infile, userPKID);
                        break;
                    case "D8P":
                        validationObject = DetailedD8PValidation(infile, userPKID);
                        break;
                    case "RF3":
                        validationObject = DetailedRF3Validation(infile, userPKID);
                        break;
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                validationObject.errorMessage = ex.Message;
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }

            return validationObject;
        }
        #endregion

        #region XML FILE SPLITTING
        /// <summary>
        /// Will filter passed XML and move the files not meeting xml spcification
        /// </summary>
        /// <param name="infile">XML Upload file to be processed</param>
        /// <param name="xmlFileType">XMl File Type - based on specific form type</param>
        public string XMLSplitting(string infile, string xmlFileType, string xmlFileStatus)
        {
            // Default result for a code with no case; for example, type "XYZ" returns "XYZ -
            // validation error" unchanged.
            string valMessage = xmlFileType + " - validation error";
            try
            {
                // Covers the DetailedValidationPost codes plus TMA and D18; each splitter's
                // returned string becomes the result.
                switch (xmlFileType)
                {
                    case "TM1":
                        valMessage = SplitTM1Batch(infile);
                        break;
                    case "TM5":
                        valMessage = SplitTM5Batch(infile);
                        break;
                    case "TMA":
                        valMessage = SplitTMABatch(infile);
                        break;
                    case "P1C":
                        valMessage = SplitP1CBatch(infile);
                        break;
                    case "PCT":
                        valMessage = SplitPCTBatch(infile);
                        break;
                    case "P1P":
                        valMessage = SplitP1PBatch(infile);
                        break;
                    case "P10":
                        valMessage = SplitP10Batch(infile);
                        break;
                    case "P05":
                        valMessage = SplitP5Batch(infile);
                        break;
                    case "P4R":
                        valMessage = SplitP4Batch(infile);
                        break;

                    case "DS1":
                        valMessage = SplitDS1Batch(infile);
                        break;
                    case "D10":
                        valMessage = SplitD10Batch(infile);
                        break;
                    case "D05":
                        valMessage = SplitD5Batch(infile);
                        break;
                    case "D18":
                        valMessage = SplitD18Batch(infile);
                        break;
                    case "RF1":
                        valMessage = SplitRF1Batch(infile);
                        break;
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // On an exception the returned string is the exception message instead of a
                // splitter result.
                valMessage = ex.Message;
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }

            return valMessage;
        }
        #endregion

        /// <summary>
        /// Xml Validation call back
        /// </summary>
        private static void ValidationCallBack(object sender, ValidationEventArgs e)
        {
            // Keeps only the latest message; earlier errors from the same validation pass are
            // overwritten.
            m_Success = false;
            GlobalVariables.validationError = e.Message;
        }

        /// <summary>
        /// Xml Validation callback
        /// </summary>
        private static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // This is the handler validateXml passes to XmlDocument.Validate; like
            // ValidationCallBack, it overwrites the shared message and clears m_Success.
            m_Success = false;
            GlobalVariables.validationError = e.Message;
        }

        /// <summary>
        /// Invidual XML file to be proccessed
        /// </summary>
        /// <param name="fileName">file to be procesed as updated to the log</param>
        /// <param name="batchName">Individual batch name</param>
        /// <param name="batchCost">Individual batch cost</param>
        /// <param name="batchCount">Individual record count</param>
        private void UpdateXMLBatchCostCount(string fileName, string batchName, string batchCost, string batchCount)
        {
            // The log path is built by plain concatenation of two app settings, so the folder
            // setting must end with a path separator for the file to land inside that folder.
            XmlDocument xmlDoc = new XmlDocument();
            string logFilePath = GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newXMLLogFile.ToString());
            try
            {
                xmlDoc.Load(logFilePath);
                // The absolute XPath matches the document root only when the root is named
                // NewXMLFiles; otherwise the list is empty and the unchanged document is saved
                // back.
                XmlNodeList rootList = xmlDoc.DocumentElement.SelectNodes("/NewXMLFiles");
                if (rootList != null)
                {
                    foreach (XmlNode root in rootList)
                    {
                        for (int i = 0; i < root.ChildNodes.Count; i++)
                        {
                            // Every child whose CleanFileName and BatchName both match is updated,
                            // so duplicate entries all receive the same values. A child node
                            // without these attributes makes this test throw, which skips the save
                            // and lands in the general catch.
                            if (root.ChildNodes[i].Attributes["CleanFileName"].InnerText == fileName && root.ChildNodes[i].Attributes["BatchName"].InnerText == batchName)
                            {
                                // If the BatchCost attribute is missing, the exception is
                                // swallowed and BatchCount is not set either, while the loop moves
                                // on to the remaining children.
                                try
                                {
                                    root.ChildNodes[i].Attributes["BatchCost"].InnerText = batchCost;
                                    root.ChildNodes[i].Attributes["BatchCount"].InnerText = batchCount;
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
                // Writes the whole document back to the same path, replacing the previous log
                // contents.
                xmlDoc.Save(logFilePath);
            }
            catch (XmlException xmlEx)
            {
                // A missing log file raises FileNotFoundException, which the general catch below
                // handles instead; no new log file is created.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + xmlEx.GetType()?.ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally { if (xmlDoc != null) xmlDoc = null; }
        }

        /// <summary>
        /// Invidual XML file to be proccessed
        /// </summary>
        /// <param name="fileName">file to be procesed as updated to the log</param>
        /// <param name="batchName">Individual batch name</param>
        /// <param name="batchCost">Individual batch cost</param>
        /// <param name="batchCount">Individual record count</param>
        private void UpdateXMLBatchCostCountEJO(string fileName, string batchName, string batchCost, string batchCount)
        {
            // Same matching and update steps as UpdateXMLBatchCostCount, applied to the file named
            // by the newEJOXMLLogFile setting.
            XmlDocument xmlDoc = new XmlDocument();
            string logFilePath = GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newEJOXMLLogFile.ToString());
            try
            {
                xmlDoc.Load(logFilePath);
                XmlNodeList rootList = xmlDoc.DocumentElement.SelectNodes("/NewXMLFiles");
                if (rootList != null)
                {
                    foreach (XmlNode root in rootList)
                    {
                        for (int i = 0; i < root.ChildNodes.Count; i++)
                        {
                            if (root.ChildNodes[i].Attributes["CleanFileName"].InnerText == fileName && root.ChildNodes[i].Attributes["BatchName"].InnerText == batchName)
                            {
                                try
                                {
                                    root.ChildNodes[i].Attributes["BatchCost"].InnerText = batchCost;
                                    root.ChildNodes[i].Attributes["BatchCount"].InnerText = batchCount;
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
                xmlDoc.Save(logFilePath);
            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + xmlEx.GetType()?.ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally { if (xmlDoc != null) xmlDoc = null; }
        }

        /// <summary>
        /// Will convert supplied base64 string to a stream
        /// </summary>
        /// <param name="base64String">Base64string from the XML</param>
        /// <returns></returns>
        private MemoryStream Base64ToImageForDocuments(string base64String)
        {
            // Invalid base64 text or a null string throws here and is handled below, so callers
            // get null rather than an exception and must check for it.
            try
            {
                byte[] bPhoto = Convert.FromBase64String(base64String);
                // The stream wraps the decoded bytes directly and starts at position zero, ready
                // to read; the caller owns it afterwards.
                MemoryStream ms = new MemoryStream(bPhoto);
                return ms;
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    ApplicationServicesSoapClient cuba_Service = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cuba_Service.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                                                    "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
                // A null return signals a decoding failure that has already been logged.
                MemoryStream msEmpty = null;
                return msEmpty;
            }
        }

        /// <summary>
        /// Will convert supplied base64 string to image displayed in the UI
        /// </summary>
        /// <param name="base64String">Base64string from the XML</param>
        /// <returns></returns>
        private static Image Base64ToImage(string base64String)
        {
            // This method has no exception handling, so bad base64 or bad image data throws to the
            // caller.
            byte[] bPhoto = Convert.FromBase64String(base64String);
            // The stream is left open because an image created by Image.FromStream needs its
            // source stream for the lifetime of the image.
            MemoryStream ms = new MemoryStream(bPhoto);
            return Image.FromStream(ms, true);
        }

        /// <summary>
        /// Created the destination folder path
        /// </summary>
        /// <param name="p_batchNumber">Created Batch Number</param>
        /// <returns>Created destination batch folder</returns>
        private string CreateNewValidationFolder(string p_batchNumber)
        {
            // The batch folder is the base path joined to the batch number by plain concatenation,
            // so the base must end in a separator; Directory.CreateDirectory also creates any
            // missing parent folders.
            string theValidationFolder = cm.GetFolderPathFromStatus("Validated");
            // create folder if not exist
            if (!Directory.Exists(theValidationFolder + p_batchNumber))
            {
                Directory.CreateDirectory(theValidationFolder + p_batchNumber);
            }
            // Returned with a trailing backslash so callers can append a file name directly; batch
            // "B123" gives the base path plus "B123\".
            return theValidationFolder + p_batchNumber + @"\";
        }

        /// <summary>
        /// Created the destination folder path
        /// </summary>
        /// <param name="p_batchNumber">Created Batch Number</param>
        /// <returns>Created destination batch folder</returns>
        private string CreateNewValidationFolderEJO(string p_batchNumber)
        {
            // Same steps as CreateNewValidationFolder, except the base path comes from
            // GetFolderPathFromStatusEJO.
            string theValidationFolder = cm.GetFolderPathFromStatusEJO("Validated");
            // create folder if not exist
            if (!Directory.Exists(theValidationFolder + p_batchNumber))
            {
                Directory.CreateDirectory(theValidationFolder + p_batchNumber);
            }
            return theValidationFolder + p_batchNumber + @"\";
        }

        /// <summary>
        /// Convert the image to base64 string
        /// </summary>
        /// <param name="imageIn">Supplied image</param>
        /// <returns>Base64 string representing the image</returns>
        private string imageToByteArray(Image imageIn)
        {
            // Re-encodes the image as GIF whatever its source format, then returns the bytes as
            // base64 text, not as a byte array.
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, ImageFormat.Gif);
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Will convert the supplied byter array to base64 string
        /// </summary>
        /// <param name="imageArrayIn">Suppolied byte array image</param>
        /// <returns>Base64 string of the supplied image byte array</returns>
        private string byteArrayToBase64(byte[] imageArrayIn)
        {
            // A null array makes Convert.ToBase64String throw ArgumentNullException, which is not
            // caught here.
            return Convert.ToBase64String(imageArrayIn);
        }

        /// <summary>
        /// Add Error to the log
        /// </summary>
        /// <param name="fileName">XML file which caused the error</param>
        /// <param name="fileNameValue">FileName attribute value</param>
        /// <param name="xmlType">XML file type</param>
        /// <param name="errorDescription">Error description to be inserted</param>
        private void AddErrorLog(string fileName, string fileNameValue, string xmlType, string errorDescription)
        {

            // Every failure in this method is swallowed, so logging never throws back into the
            // catch blocks that call it.
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode rootNode = null;
            XmlElement userElt = null;
            try
            {
                //add root node
                if (!System.IO.File.Exists(fileName))
                {
                    XmlDeclaration xmldecl;
                    xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                    xmlDoc.AppendChild(xmldecl);

                    XmlElement rootEle = xmlDoc.CreateElement("ErrorXMLFiles");
                    xmlDoc.AppendChild(rootEle);
                    xmlDoc.Save(fileName);
                }
                xmlDoc.Load(fileName);
                // If an existing file has a root with another name, nothing is appended and the
                // file is left unchanged.
                rootNode = xmlDoc.SelectSingleNode("/ErrorXMLFiles");
                if (rootNode != null)
                {
                    userElt = xmlDoc.CreateElement("ErrorFile");
                    // Callers in this class pass GetCurrentMethod() here and "Internal Error" as
                    // the type, so FileName holds the calling method's signature.
                    userElt.SetAttribute("FileName", fileNameValue);
                    // hh is the 12-hour clock with no AM/PM marker, so a time of 14:05:09 is
                    // written as 02:05:09.
                    userElt.SetAttribute("ErrorDate", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                    userElt.SetAttribute("Description", errorDescription);
                    userElt.SetAttribute("FileType", xmlType);
                    userElt.SetAttribute("Deleted", "false");
                    userElt.SetAttribute("UserAccount", GlobalVariables.userAccount);
                    rootNode.AppendChild(userElt);
                    rootNode.AppendChild(userElt);
                    xmlDoc.Save(fileName);
                }
            }
            catch (XmlException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                if (xmlDoc != null) xmlDoc = null;
            }
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so frame 1 is reliably the method
        /// that called it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
            // Frame 0 is this method and frame 1 is its caller; when called inside a catch block,
            // it names the method that contains that block.
            System.Diagnostics.StackFrame sf = st.GetFrame(1);
            // MethodBase.ToString gives the return type, name and parameter types, for example
            // "System.String XMLSplitting(System.String, System.String, System.String)".
            return sf.GetMethod().ToString();
        }

        /// <summary>
        /// Helper Class - Retrieving a string value from the web config
        /// </summary>
        /// <param name="key">key to be retrieved</param>
        /// <returns>(string) should retrive the path as string if the key exists</returns>
        private string GetConfig(string key)
        {
            try
            {
                // A key missing from appSettings yields null, and string concatenation treats null
                // as empty, so a missing setting gives a shortened path rather than an exception.
                return ConfigurationManager.AppSettings[key];
            }
            catch (ConfigurationException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Simple email istValidation utility based on regular expressions 
        /// to determine whether an email address potentially is valid. 
        /// Can support multiple portentially valid addresses separated
        /// by ; or , (no spaces)
        /// 
        /// Will return true if email rule compliant 
        /// Will return false if not email rule compliant
        /// </summary>
        /// <param name="inputEmail"></param>
        /// <returns></returns>
        public static bool IsValidEmail(string inputEmail)
        {
            // Starts true; only a failed regex match sets it to false.
            bool isMatch = true;
            string[] emailArr = null;
            try
            {
                //Check delimitted bits first
                if (inputEmail.Contains(';'))
                {
                    emailArr = inputEmail.Split(';');
                }
                else if (inputEmail.Contains(','))
                {
                    emailArr = inputEmail.Split(',');
                }

                if (emailArr != null)
                {
                    for (int i = 0; i < emailArr.Length; i++)
                    {
                        string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
                        Regex re = new Regex(strRegex);
                        if (re.IsMatch(emailArr[i]))
                        {
                            isMatch = true;
                        }
                        else
                        {
                            isMatch = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Without either separator the whole string is tested once; a null input has
                    // already thrown at Contains above, and that exception is rethrown to the
                    // caller.
                    string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
                    Regex re = new Regex(strRegex);
                    if (re.IsMatch(inputEmail))
                    {
                        isMatch = true;
                    }
                    else
                    {
                        isMatch = false;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return isMatch;
        }

        /// <summary>
        /// Will check for international domain names
        /// </summary>
        private string DomainMapper(Match match)
        {
            // IdnMapping class with default property values.
            IdnMapping idn = new IdnMapping();

            // Group 2 is taken as the domain and group 1 as the text before it; the Match
            // parameter fits the MatchEvaluator delegate shape used to rebuild matched text.
            string domainName = match.Groups[2].Value;
            try
            {
                // Converts an internationalized domain to its ASCII form, for example "münchen.de"
                // becomes "xn--mnchen-3ya.de"; a name that cannot be converted throws
                // ArgumentException.
                domainName = idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
                // On failure the invalid flag is set, and the original domain text is kept in the
                // returned string.
                invalid = true;
            }
            return match.Groups[1].Value + domainName;
        }

        /// <summary>
        /// Will test if the passed array does not have any repeating item
        /// </summary>
        /// <param name="repeatArray">The array to be tested for repeating item</param>
        /// <returns></returns>
        private string CheckRepeatingItems(string[] repeatArray)
        {
            // An empty result means no duplicates were found.
            string repeatTestMessage = "";
            try
            {
                // Sorts the caller's array in place, so its order changes; sorting makes equal
                // values adjacent, so one pass comparing neighbours finds any repeat.
                Array.Sort(repeatArray);
                for (int i = 0; i < repeatArray.Length; i++)
                {
                    if (i + 1 < repeatArray.Length)
                    {
                        // Stops at the first equal pair in sorted order: ["B","A","B"] sorts to
                        // ["A","B","B"] and yields the message for value B. Empty or one-item
                        // arrays return the empty string.
                        if (repeatArray[i] == repeatArray[i + 1])
                        {
                            repeatTestMessage = "Repeating UniqueReference element value " + repeatArray[i] + " is not allowed.";
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A null array makes Array.Sort throw, and that exception message is returned in
                // place of a repeat message.
                repeatTestMessage = exc.Message;
            }
            return repeatTestMessage;
        }

        /// <summary>
        /// Check mandatory form type request for validity
        /// </summary>
        /// <param name="formCode">record form code to check for</param>
        /// <param name="recAttachArr">request attaached document array</param>
        /// <returns></returns>
        private bool IsFormAttached(string formCode, RecordAttachmentsObject[] recAttachArr)
        {
            // Returns true as soon as any attachment's fileType equals formCode exactly, case
            // included; a null array counts as nothing attached.
            bool isAttached = false;
            if (recAttachArr != null)
            {
                for (int j = 0; j < recAttachArr.Length; j++)
                {
                    if (recAttachArr[j].fileType == formCode)
                    {
                        isAttached = true;
                        break;
                    }
                }
            }
            return isAttached;
        }

        /// <summary>
        /// Will check for valid associated record file extensions
        /// </summary>
        /// <param name="recAttachArr">reqeust passed records</param>
        /// <returns></returns>
        private bool ValidRecordExtension(RecordAttachmentsObject[] recAttachArr)
        {
            // Every attachment must have extension "pdf" or ".pdf" in any letter case, so ".PDF"
            // passes and "pdfx" fails; a null or empty array returns true.
            bool required = true;

            if (recAttachArr != null)
            {
                for (int k = 0; k < recAttachArr.Length; k++)
                {
                    // A null fileExtension throws here, and this method does not catch it.
                    if (recAttachArr[k].fileExtension.ToLower() != ".pdf" && recAttachArr[k].fileExtension.ToLower() != "pdf")
                    {
                        required = false;
                        break;
                    }
                }
            }
            return required;
        }

        /// <summary>
        /// Will check if only valid type code definitions are passed for each passed records
        /// </summary>
        /// <param name="recAttachArr">request records to inspect</param>
        /// <returns></returns>
        private bool ValidRecordType(RecordAttachmentsObject[] recAttachArr, string p_domain)
        {
            // Each fileType must give a non-empty result from GetDocumentTypeCode for the given
            // domain; the first empty result returns false, and a null array returns true.
            bool required = true;

            if (recAttachArr != null)
            {
                for (int k = 0; k < recAttachArr.Length; k++)
                {
                    if (cm.GetDocumentTypeCode(recAttachArr[k].fileType, p_domain) == "")
                    {
                        required = false;
                        break;
                    }
                }
            }
            return required;
        }

        /// <summary>
        /// Every attachment description must be at most 255 characters, so 255 passes and 256
        /// fails; a null array returns true, and a null description throws.
        /// </summary>
        private bool ValidRecordDescription(RecordAttachmentsObject[] recAttachArr)
        {
            bool required = true;

            if (recAttachArr != null)
            {
                for (int k = 0; k < recAttachArr.Length; k++)
                {
                    if (recAttachArr[k].fileDescription.Length > 255)
                    {
                        required = false;
                        break;
                    }
                }
            }
            return required;
        }
    }
}


/*
 * Gathers the shared helpers of a desktop filing client. They sweep incoming XML batch files into
 * status folders, keep XML log files of uploads, errors, users and messages, look up fees, codes,
 * countries and classes in XML tables stored beside the executable, and turn records into text or
 * DataViews for display. The sweep methods read each file's root element and batch number, record
 * a log entry through AddNewXMLLog, then move the file with the shared FileSystem instance. Folder
 * and file names come from appSettings through GetConfig, keyed by enum member names. Paths are
 * mostly built by plain concatenation, so configured folders must end with a separator. Failures
 * go to a local XML error log through AddErrorLog and, in most handlers, also to a remote
 * error-logging web service, and any failure of that remote report is swallowed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Xml;
using System.Linq;
using System.Globalization;


namespace TorteVik.Classes
{
    /// <summary>
    /// Holds no state besides the FileSystem helper declared below. Each method works only from its
    /// arguments, appSettings, the XML files it opens and GlobalVariables, which supplies the
    /// account written to log entries and sent with error reports.
    /// </summary>
    public class CommonModules
    {
        //saved object declarations
        FileSystem fs = new FileSystem();

        #region Public Functions

        #region ExtraLayer

        public string AssemblyVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Builds a bare token from a file name by deleting each listed character in turn,
        /// including spaces and dots, so the extension separator disappears: "My File (v2).xml"
        /// becomes "MyFilev2xml". Letters, digits, underscores, hyphens and any character not in
        /// the list are kept. A null fileName throws from the first Replace, because nothing here
        /// catches it.
        /// </summary>
        public string StripSpecialCharacters(string fileName)
        {
            string strLine = "";
            // Each Replace removes every occurrence of its character, so the order of these steps
            // has no effect on the result.
            strLine = fileName.Replace("/", "");
            strLine = strLine.Replace("\\", "");
            strLine = strLine.Replace(">", "");
            strLine = strLine.Replace("<", "");
            strLine = strLine.Replace("=", "");
            strLine = strLine.Replace("+", "");
            strLine = strLine.Replace("*", "");
            strLine = strLine.Replace("@", "");
            strLine = strLine.Replace("?", "");
            strLine = strLine.Replace(":", "");
            strLine = strLine.Replace("|", "");
            strLine = strLine.Replace(";", "");
            strLine = strLine.Replace(",", "");
            strLine = strLine.Replace("'", "");
            strLine = strLine.Replace("\"", "");
            strLine = strLine.Replace(" ", "");
            strLine = strLine.Replace("#", "");
            strLine = strLine.Replace("&", "");
            strLine = strLine.Replace("!", "");
            strLine = strLine.Replace("{", "");
            strLine = strLine.Replace("}", "");
            strLine = strLine.Replace("[", "");
            strLine = strLine.Replace("]", "");
            strLine = strLine.Replace("^", "");
            strLine = strLine.Replace("%", "");
            strLine = strLine.Replace("(", "");
            strLine = strLine.Replace(")", "");
            strLine = strLine.Replace("~", "");
            strLine = strLine.Replace("`", "");
            // Removing the dot is what merges the name and the extension, so anything built from
            // the result has no extension of its own.
            strLine = strLine.Replace(".", "");
            strLine = strLine.Replace("$", "");

            return strLine;

        }

        //getFilesEJO
        public void GetFilesEJO(string sourceFolderName, string destFolderName)
        {
            // Sweeps every file that fs.GetFiles returns for the configured XML extension in
            // sourceFolderName. A file with a readable root element and a batch number moves to
            // destFolderName and gets a "Not Submitted" entry in the journal upload log. Any other
            // file moves to the journal error folder and gets an "XML Error" entry. The response
            // object is reused for both lookups, so each check reads the result of the call just
            // made.
            StringTransactionResponse valueResponse = new StringTransactionResponse();
            ArrayList arrayList = new ArrayList();
            try
            {
                // The extension pattern is the appSettings value stored under the member name of
                // FileExtensions.xmlFiles. The returned FileObject list is walked in the order
                // fs.GetFiles built it.
                arrayList = fs.GetFiles(sourceFolderName, GetConfig(FileExtensions.xmlFiles.ToString()));

                foreach (FileObject item in arrayList)
                {
                    // Reset for each file, so a file that fails logs empty root and batch values
                    // rather than the values of the previous file.
                    string xmlRootElement = "";
                    string submissionNumber = "";
                    try
                    {
                        //check for document root element and location in object array
                        valueResponse = GetRootXMLElement(Path.Combine(item.DirectoryPath, item.FileName));

                        // GetRootXMLElement sets noError only after the document has loaded. A
                        // file that has vanished since the listing returns with noError false.
                        if (valueResponse.noError)
                        {
                            xmlRootElement = valueResponse.stringValue;
                            // GetBatchNumber needs the root name found above, because it only
                            // searches top-level nodes whose name equals that root name.
                            valueResponse = GetBatchNumber(Path.Combine(item.DirectoryPath, item.FileName), xmlRootElement);

                            if (valueResponse.noError)
                            {
                                // The log entry is written before the move, so it records the path
                                // in sourceFolderName where the file was found. The log path is
                                // the upload log folder setting concatenated with the journal log
                                // file name.
                                submissionNumber = valueResponse.stringValue;
                                //Add Log File
                                AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newEJOXMLLogFile.ToString()), Path.Combine(sourceFolderName, Path.GetFileName(item.FileName)), xmlRootElement, submissionNumber, "Not Submitted");
                                //move file to unsumbitted directory
                                fs.MoveFile(item.DirectoryPath, item.FileName, destFolderName);

                            }
                            else
                            {
                                //Add Log File
                                AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newEJOXMLLogFile.ToString()), Path.Combine(sourceFolderName, Path.GetFileName(item.FileName)), xmlRootElement, submissionNumber, "XML Error");

                                //move file to error directory
                                fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorEJODirectory.ToString()));
                            }
                        }
                        else
                        {
                            //Add Log File
                            AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newEJOXMLLogFile.ToString()), Path.Combine(sourceFolderName, Path.GetFileName(item.FileName)), xmlRootElement, submissionNumber, "XML Error");

                            //move file to error directory
                            fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorEJODirectory.ToString()));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A per-file exception logs the bare file name as "Unknown File Type" and
                        // moves the file to the general error directory rather than the journal
                        // one, then the loop carries on with the next file. If this move throws in
                        // turn, the exception leaves the loop and reaches the outer catch, and the
                        // rest of the folder is not processed in this pass.
                        AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), item.FileName, "Unknown File Type", ex.Message);
                        //move file to error directory
                        fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorDirectory.ToString()));

                        // The remote report is best effort. Its empty catch keeps a failed web
                        // call from escaping the sweep or hiding the local log entry already
                        // written.
                        try
                        {

                            CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            // SecurityProtocol is a process-wide ServicePointManager setting, so
                            // this line also applies to every later web request the process makes.
                            // It has to be set before the AddErrorLog call on the next line opens
                            // its connection.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            // GetCurrentMethod reads its caller's stack frame, so the report names
                            // the method that contains this line.
                            webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when listing the folder fails or when a per-file handler throws. In
                // either case the files not yet handled stay where they are until the next sweep.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            finally
            {
                arrayList.Clear();
                arrayList = null;
            }

        }


        //filetype- getFilesEJO
        public void GetFilesEJO(string fileType, string sourceFolderName, string destFolderName)
        {
            // The same sweep as the two-argument overload, with two differences. fileType is an
            // appSettings key whose value goes to fs.GetFiles as an extra filter. File paths are
            // joined with a literal backslash instead of Path.Combine.
            StringTransactionResponse valueResponse = new StringTransactionResponse();
            ArrayList arrayList = new ArrayList();
            try
            {
                // GetConfig(fileType) returns the value stored under the caller's key. A key
                // missing from appSettings passes null to fs.GetFiles.
                arrayList = fs.GetFiles(sourceFolderName, GetConfig(FileExtensions.xmlFiles.ToString()), GetConfig(fileType));

                foreach (FileObject item in arrayList)
                {
                    string xmlRootElement = "";
                    string submissionNumber = "";
                    try
                    {
                        //check for document root element and location in object array
                        valueResponse = GetRootXMLElement(item.DirectoryPath + @"\" + item.FileName);

                        // Same two-step check as the first overload: root element first, then the
                        // batch number under that root.
                        if (valueResponse.noError)
                        {
                            xmlRootElement = valueResponse.stringValue;
                            valueResponse = GetBatchNumber(item.DirectoryPath + @"\" + item.FileName, xmlRootElement);

                            if (valueResponse.noError)
                            {
                                submissionNumber = valueResponse.stringValue;
                                //Add Log File
                                AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newEJOXMLLogFile.ToString()), sourceFolderName + @"\" + Path.GetFileName(item.FileName), xmlRootElement, submissionNumber, "Not Submitted");
                                //move file to unsumbitted directory
                                fs.MoveFile(item.DirectoryPath, item.FileName, destFolderName);

                            }
                            else
                            {
                                //Add Log File
                                AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newEJOXMLLogFile.ToString()), sourceFolderName + @"\" + Path.GetFileName(item.FileName), xmlRootElement, submissionNumber, "XML Error");

                                //move file to error directory
                                fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorEJODirectory.ToString()));
                            }
                        }
                        else
                        {
                            //Add Log File
                            AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newEJOXMLLogFile.ToString()), sourceFolderName + @"\" + Path.GetFileName(item.FileName), xmlRootElement, submissionNumber, "XML Error");

                            //move file to error directory
                            fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorEJODirectory.ToString()));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the two-argument overload, a per-file failure here logs this
                        // method's signature with "Internal Error" instead of the file name, so
                        // the local error log does not say which file failed. The file still moves
                        // to the general error directory.
                        AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                        //move file to error directory
                        fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorDirectory.ToString()));

                        try
                        {

                            CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches listing failures and failures thrown by the per-file handler. The
                // remaining files are left in sourceFolderName.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            finally
            {
                arrayList.Clear();
                arrayList = null;
            }

        }




        /// <summary>
        /// The same sweep for filing batches. Entries go to the general upload log named by
        /// newXMLLogFile, and bad files go to the general error directory in every branch, not only
        /// in the exception branch.
        /// </summary>
        public void GetFiles(string sourceFolderName, string destFolderName)
        {
            StringTransactionResponse valueResponse = new StringTransactionResponse();
            ArrayList arrayList = new ArrayList();
            try
            {
                // The extension filter is the same setting the journal sweep uses, so both sweeps
                // pick up the same kind of file from their own folders.
                arrayList = fs.GetFiles(sourceFolderName, GetConfig(FileExtensions.xmlFiles.ToString()));

                foreach (FileObject item in arrayList)
                {
                    string xmlRootElement = "";
                    string submissionNumber = "";
                    try
                    {
                        //check for document root element and location in object array
                        valueResponse = GetRootXMLElement(Path.Combine(item.DirectoryPath, item.FileName));

                        // A file whose root cannot be read is logged with an empty root and batch
                        // number, because both locals still hold their initial empty values.
                        if (valueResponse.noError)
                        {
                            xmlRootElement = valueResponse.stringValue;
                            valueResponse = GetBatchNumber(Path.Combine(item.DirectoryPath, item.FileName), xmlRootElement);

                            if (valueResponse.noError)
                            {
                                // The upload log path joins the folder setting and the
                                // newXMLLogFile setting by plain concatenation, so the folder
                                // setting needs a trailing separator.
                                submissionNumber = valueResponse.stringValue;
                                //Add Log File
                                AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newXMLLogFile.ToString()), Path.Combine(sourceFolderName, Path.GetFileName(item.FileName)), xmlRootElement, submissionNumber, "Not Submitted");
                                //move file to unsumbitted directory
                                fs.MoveFile(item.DirectoryPath, item.FileName, destFolderName);

                            }
                            else
                            {
                                //Add Log File
                                AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newXMLLogFile.ToString()), Path.Combine(sourceFolderName, Path.GetFileName(item.FileName)), xmlRootElement, submissionNumber, "XML Error");

                                //move file to error directory
                                fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorDirectory.ToString()));
                            }
                        }
                        else
                        {
                            //Add Log File
                            AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newXMLLogFile.ToString()), Path.Combine(sourceFolderName, Path.GetFileName(item.FileName)), xmlRootElement, submissionNumber, "XML Error");
                            //move file to error directory
                            fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorDirectory.ToString()));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A per-file failure is recorded under the bare file name and the file
                        // moves to the error directory. If that move throws, control passes to the
                        // outer catch and the sweep stops.
                        AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), item.FileName, "Unknown File Type", ex.Message);
                        //move file to error directory
                        fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorDirectory.ToString()));

                        try
                        {

                            CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                        }
                        catch (Exception)
                        {
                        }
                    }



                }

            }
            catch (Exception ex)
            {
                // Logged under this method's own signature, because GetCurrentMethod is called
                // from here.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            finally
            {
                arrayList.Clear();
                arrayList = null;
            }

        }


        //filetype- getFiles
        public void GetFiles(string fileType, string sourceFolderName, string destFolderName)
        {
            // Filtered variant of the filing sweep. As in the filtered journal variant, the extra
            // filter is read from appSettings under fileType and paths are joined with a
            // backslash.
            StringTransactionResponse valueResponse = new StringTransactionResponse();
            ArrayList arrayList = new ArrayList();
            try
            {
                arrayList = fs.GetFiles(sourceFolderName, GetConfig(FileExtensions.xmlFiles.ToString()), GetConfig(fileType));

                foreach (FileObject item in arrayList)
                {
                    string xmlRootElement = "";
                    string submissionNumber = "";
                    try
                    {
                        //check for document root element and location in object array
                        valueResponse = GetRootXMLElement(item.DirectoryPath + @"\" + item.FileName);

                        // Only a successfully loaded document reaches the batch number lookup.
                        // Anything else is treated as an XML error.
                        if (valueResponse.noError)
                        {
                            xmlRootElement = valueResponse.stringValue;
                            valueResponse = GetBatchNumber(item.DirectoryPath + @"\" + item.FileName, xmlRootElement);

                            if (valueResponse.noError)
                            {
                                submissionNumber = valueResponse.stringValue;
                                //Add Log File
                                AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newXMLLogFile.ToString()), sourceFolderName + @"\" + Path.GetFileName(item.FileName), xmlRootElement, submissionNumber, "Not Submitted");
                                //move file to unsumbitted directory
                                fs.MoveFile(item.DirectoryPath, item.FileName, destFolderName);

                            }
                            else
                            {
                                //Add Log File
                                AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newXMLLogFile.ToString()), sourceFolderName + @"\" + Path.GetFileName(item.FileName), xmlRootElement, submissionNumber, "XML Error");

                                //move file to error directory
                                fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorDirectory.ToString()));
                            }
                        }
                        else
                        {
                            //Add Log File
                            AddNewXMLLog(GetConfig(LocalFolders.uploadLogFolder.ToString()) + GetConfig(XMLFileNames.newXMLLogFile.ToString()), sourceFolderName + @"\" + Path.GetFileName(item.FileName), xmlRootElement, submissionNumber, "XML Error");
                            //move file to error directory
                            fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorDirectory.ToString()));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A per-file failure is logged under this method's signature rather than
                        // the file name, then the file moves to the general error directory.
                        AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                        //move file to error directory
                        fs.MoveFile(item.DirectoryPath, item.FileName, GetConfig(LocalFolders.errorDirectory.ToString()));

                        try
                        {

                            CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                        }
                        catch (Exception)
                        {
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Outer failures end the sweep. The list is still cleared in the finally block
                // below.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }

            }
            finally
            {
                arrayList.Clear();
                arrayList = null;
            }

        }


        #endregion

        #region XMLRelatedFunctions


        /// <summary>
        /// Loads the whole file into an XmlDocument and returns the name of its document element,
        /// for example "TM2_BATCH", in stringValue with noError true. A missing file returns
        /// noError false with the path in errorMessage. A parse failure is caught as XmlException
        /// with nothing set, so the response comes back exactly as constructed. Any other exception
        /// is logged locally and remotely and returns noError false with the message.
        /// </summary>
        public StringTransactionResponse GetRootXMLElement(string fullFilePath)
        {
            StringTransactionResponse valueResponce = new StringTransactionResponse();
            XmlTextReader xReader = null;

            try
            {
                if (File.Exists(fullFilePath))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xReader = new XmlTextReader(fullFilePath);
                    // Clearing XmlResolver stops the reader from fetching any external DTD or
                    // entity that the file names while it loads.
                    xReader.XmlResolver = null;
                    // Whitespace-only nodes are skipped while loading. Only the root name is read,
                    // so this affects nothing else here.
                    xReader.WhitespaceHandling = WhitespaceHandling.None;
                    xDoc.Load(xReader);

                    XmlElement root = xDoc.DocumentElement;

                    // For a file with no root element, Load throws XmlException before this line,
                    // so DocumentElement is set whenever the code gets here.
                    valueResponce.stringValue = root.Name;
                    valueResponce.noError = true;
                    valueResponce.errorMessage = "";
                    xDoc = null;                }
                else
                {
                    // A file that is not found is reported as an error result instead of an
                    // exception, so callers branch on noError alone.
                    valueResponce.stringValue = "";
                    valueResponce.noError = false;
                    valueResponce.errorMessage = "File does not exist in path -  "+ fullFilePath;
                }
                

                
            }
            catch (XmlException)
            {
                //do not catch anything because parameter values will be Zeros
            }
            catch (Exception ex)
            {
                valueResponce.stringValue = "";
                valueResponce.noError = false;
                valueResponce.errorMessage = ex.Message;

                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }

            }
            finally
            {
                // The reader keeps the file open until it is closed. Closing it on every path,
                // including the swallowed XmlException, lets the sweep methods move the file right
                // afterwards.
                if (xReader != null) xReader.Close();
            }


            return valueResponce;
        }

        /// <summary>
        /// Appends one UserRecord element under the UserSettings root of the given XML file. When
        /// the file is missing, it first creates it with a declaration and an empty root. Nothing
        /// is deduplicated: each call adds a record stamped with the current time, Status "Active"
        /// and Deleted "false". If the file exists but has a different root element,
        /// SelectSingleNode returns null and nothing is written.
        /// </summary>
        public void AddNewUserLog(string fileName, string userName, string userPassword, string usrPKID, string usrOrgPKID, string usrEmail, string usrOrganisation)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlRoot = null;
            XmlElement xmlRecord = null;


            try
            {
                // Creating and saving the skeleton first means the Load below runs on one path for
                // both new and existing files.
                if (!File.Exists(fileName))
                {
                    XmlDeclaration xDeclaration = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                    xmlDoc.AppendChild(xDeclaration);

                    XmlElement xmlRootElement = xmlDoc.CreateElement("UserSettings");
                    xmlDoc.AppendChild(xmlRootElement);
                    xmlDoc.Save(fileName);
                }

                // Loading replaces the skeleton built in memory with the file's saved content, so
                // both cases continue from the same state.
                xmlDoc.Load(fileName);

                // Absolute XPath, so only a document whose root is UserSettings matches.
                xmlRoot = xmlDoc.SelectSingleNode("/UserSettings");

                if (xmlRoot != null)
                {
                    xmlRecord = xmlDoc.CreateElement("UserRecord");

                    //file node attributes
                    xmlRecord.SetAttribute("UserName", userName);
                    xmlRecord.SetAttribute("UserPassword", userPassword);
                    xmlRecord.SetAttribute("LastLoginDate", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));

                    //Added 16 May 2014
                    xmlRecord.SetAttribute("UID", usrPKID);
                    xmlRecord.SetAttribute("OGID", usrOrgPKID);
                    // New records always start as active and not deleted. Other code that reads
                    // these flags decides whether a record counts.
                    xmlRecord.SetAttribute("Status", "Active");
                    xmlRecord.SetAttribute("Deleted", "false");
                    xmlRecord.SetAttribute("Email", usrEmail);
                    xmlRecord.SetAttribute("Organisation", usrOrganisation);

                    xmlRoot.AppendChild(xmlRecord);
                    xmlRoot.AppendChild(xmlRecord);

                    xmlDoc.Save(fileName);
                }
            }
            catch (XmlException xmlEx)
            {
                // XML errors here include a malformed existing file, which Load rejects. In that
                // case the file is left as it was.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);

                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                // Covers I/O failures such as a missing folder or a read-only file, which throw
                // before any record is saved.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            finally
            {
                if (xmlDoc != null) xmlDoc = null;
            }

        }



        /// <summary>
        /// Maps a batch root element name to the short file type code stored in the FileType
        /// attribute of log entries; for example, "P25PCT_BATCH" gives "PCT". The match is exact
        /// and case-sensitive, and any other name, including null, gives "Other". The same short
        /// codes appear as keys in GetSchemaSpaceURI, GetTransCode and CheckFileTypes.
        /// </summary>
        public string GetXMLFileType(string xmlRootElement)
        {
            string returnString = "";

            switch (xmlRootElement)
            {
                case "TM1NEWMARKS_BATCH":
                    returnString = "TM1";
                    break;

                case "TM2_BATCH":
                    returnString = "TM2";
                    break;

                case "TM3OPPOSITION_BATCH":
                    returnString = "TM3";
                    break;

                case "TM4DEFEND_BATCH":
                    returnString = "TM4";
                    break;

                case "TM5RENEW_RESTORE_BATCH":
                    returnString = "TM5";
                    break;

                case "TM6AMEND_BATCH":
                    returnString = "TM6";
                    break;

                case "TM7AMEND_BATCH":
                    returnString = "TM7";
                    break;

                case "P1COMPLETE_BATCH":
                    returnString = "P1C";
                    break;

                case "D1NEWDESIGN_BATCH":
                    returnString = "DS1";
                    break;

                case "D10RENEW_RESTORE_BATCH":
                    returnString = "D10";
                    break;

                case "RF1APPLICATIONS_BATCH":
                    returnString = "RF1";
                    break;

                case "P25PCT_BATCH":
                    returnString = "PCT";
                    break;

                case "P1PROVISIONAL_BATCH":
                    returnString = "P1P";
                    break;

                case "P10RENEW_RESTORE_BATCH":
                    returnString = "P10";
                    break;

                case "P5LATELODGEMENT_BATCH":
                    returnString = "P05";
                    break;

                case "D5LATELODGEMENT_BATCH":
                    returnString = "D05";
                    break;
                // The four publication roots from here on get codes that GetFilingModeFromType
                // classifies as journal (EJO) batches.
                case "P8PUBLICATION_BATCH":
                    returnString = "P8P";
                    break;
                case "TMADVERTISEMENT_BATCH":
                    returnString = "TMA";
                    break;
                case "D8PUBLICATION_BATCH":
                    returnString = "D8P";
                    break;
                case "RF3PUBLICATION_BATCH":
                    returnString = "RF3";
                    break;
                default:
                    returnString = "Other";
                    break;
            }
            return returnString;
        }


        /// <summary>
        /// Classifies a batch root element name as "EFL" for the filing batches or "EJO" for the
        /// four publication batches. It uses the same root names as GetXMLFileType, but unknown
        /// names give an empty string rather than "Other".
        /// </summary>
        public string GetFilingModeFromType(string xmlRootElement)
        {
            string returnString = "";
            switch (xmlRootElement)
            {
                case "TM1NEWMARKS_BATCH":
                    returnString = "EFL";
                    break;

                case "TM2_BATCH":
                    returnString = "EFL";
                    break;

                case "TM3OPPOSITION_BATCH":
                    returnString = "EFL";
                    break;

                case "TM4DEFEND_BATCH":
                    returnString = "EFL";
                    break;

                case "TM5RENEW_RESTORE_BATCH":
                    returnString = "EFL";
                    break;

                case "TM6AMEND_BATCH":
                    returnString = "EFL";
                    break;

                case "TM7AMEND_BATCH":
                    returnString = "EFL";
                    break;

                case "P1COMPLETE_BATCH":
                    returnString = "EFL";
                    break;

                case "D1NEWDESIGN_BATCH":
                    returnString = "EFL";
                    break;

                case "D10RENEW_RESTORE_BATCH":
                    returnString = "EFL";
                    break;

                case "RF1APPLICATIONS_BATCH":
                    returnString = "EFL";
                    break;

                case "P25PCT_BATCH":
                    returnString = "EFL";
                    break;

                case "P1PROVISIONAL_BATCH":
                    returnString = "EFL";
                    break;

                case "P10RENEW_RESTORE_BATCH":
                    returnString = "EFL";
                    break;

                case "P5LATELODGEMENT_BATCH":
                    returnString = "EFL";
                    break;

                case "D5LATELODGEMENT_BATCH":
                    returnString = "EFL";
                    break;
                // The publication roots in the last four cases are the only ones classed as "EJO"
                // in this table.
                case "P8PUBLICATION_BATCH":
                    returnString = "EJO";
                    break;
                case "TMADVERTISEMENT_BATCH":
                    returnString = "EJO";
                    break;
                case "D8PUBLICATION_BATCH":
                    returnString = "EJO";
                    break;
                case "RF3PUBLICATION_BATCH":
                    returnString = "EJO";
                    break;
                default:
                    returnString = "";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// A second root-to-mode table that differs from GetFilingModeFromType. Its EJO keys are
        /// PAT_APPLICATIONS, TM_ADVERTISEMENTS and DS_APPLICATIONS, it has no late-lodgement or
        /// publication batch roots, and unknown names give "Other". So "P8PUBLICATION_BATCH" gives
        /// "EJO" there but "Other" here, and a caller must use the table that matches the root
        /// names it holds.
        /// </summary>
        public string GetXMLFileMode(string xmlRootElement)
        {
            string returnString = "";

            switch (xmlRootElement)
            {
                case "TM1NEWMARKS_BATCH":
                    returnString = "EFL";
                    break;

                case "TM2_BATCH":
                    returnString = "EFL";
                    break;

                case "TM3OPPOSITION_BATCH":
                    returnString = "EFL";
                    break;

                case "TM4DEFEND_BATCH":
                    returnString = "EFL";
                    break;

                case "TM5RENEW_RESTORE_BATCH":
                    returnString = "EFL";
                    break;

                case "TM6AMEND_BATCH":
                    returnString = "EFL";
                    break;

                case "TM7AMEND_BATCH":
                    returnString = "EFL";
                    break;

                case "P1COMPLETE_BATCH":
                    returnString = "EFL";
                    break;

                case "D1NEWDESIGN_BATCH":
                    returnString = "EFL";
                    break;

                case "D10RENEW_RESTORE_BATCH":
                    returnString = "EFL";
                    break;

                case "RF1APPLICATIONS_BATCH":
                    returnString = "EFL";
                    break;

                case "P25PCT_BATCH":
                    returnString = "EFL";
                    break;

                case "P1PROVISIONAL_BATCH":
                    returnString = "EFL";
                    break;

                case "P10RENEW_RESTORE_BATCH":
                    returnString = "EFL";
                    break;

                // These three EJO keys have no _BATCH suffix and appear in none of the other root
                // tables in this class.
                case "PAT_APPLICATIONS":
                    returnString = "EJO";
                    break;

                case "TM_ADVERTISEMENTS":
                    returnString = "EJO";
                    break;
                case "DS_APPLICATIONS":
                    returnString = "EJO";
                    break;
                default:
                    returnString = "Other";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Reloads the file and walks three levels: document children named rootElement, their
        /// children named batchdetails in any case, then those children named batchnumber in any
        /// case. It returns the InnerText of the batchnumber element, and when several match, the
        /// last one wins. If no batchnumber element exists, the response comes back as constructed
        /// and the sweep methods act on its noError field. Load and parse failures set noError
        /// false with the message, after local and remote logging.
        /// </summary>
        public StringTransactionResponse GetBatchNumber(string fullFilePath, string rootElement)
        {
            StringTransactionResponse valueResponce = new StringTransactionResponse();
            XmlDocument xDoc = new XmlDocument();
            XmlTextReader xReader = null;

            try
            {
                xReader = new XmlTextReader(fullFilePath);
                xReader.XmlResolver = null;
                xReader.WhitespaceHandling = WhitespaceHandling.None;
                xDoc.Load(xReader);

                // The document's ChildNodes include the declaration and any top-level comments as
                // well as the root, so the name test below picks out the root element.
                XmlNodeList xmlNodesRoot = xDoc.ChildNodes;

                foreach (XmlNode rootNode in xmlNodesRoot)
                {
                    if (rootNode.Name == rootElement)
                    {
                        XmlNodeList batchNodeDetails = rootNode.ChildNodes;

                        foreach (XmlNode batchNodeChild in batchNodeDetails)
                        {
                            // ToLower makes BatchDetails, batchDetails and BATCHDETAILS all match,
                            // whereas the root name test above is exact.
                            if (batchNodeChild.Name.ToLower() == "batchdetails")
                            {
                                foreach (XmlNode batchChylds in batchNodeChild)
                                {
                                    switch (batchChylds.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText joins all the text under the element, so a
                                            // batch number containing child markup comes back
                                            // flattened into one string.
                                            valueResponce.stringValue = batchChylds.InnerText;
                                            valueResponce.noError = true;
                                            valueResponce.errorMessage = "";
                                            break;


                                    }
                                }
                            }
                        }
                    }
                }

                xDoc = null;
            }

            catch (Exception ex)
            {
                valueResponce.stringValue = "";
                valueResponce.noError = false;
                valueResponce.errorMessage = ex.Message;
                //write error in log file
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey); 

                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Closing the reader releases the file handle before the sweep moves the file.
                xReader.Close();
            }


            return valueResponce;
        }

        /// <summary>
        /// Records one upload in the log file fileName under a NewXMLFiles root, creating the file
        /// first if it is missing. Earlier XMLFile entries whose CleanFileName and BatchName
        /// attributes equal fileNameValue and batchName are soft-deleted by setting Deleted to
        /// "true". A new entry is then appended with the current time, the status, the type code
        /// from GetXMLFileType, zero cost and count, and the account from GlobalVariables. Errors
        /// are logged and shown in a modal message box but are not thrown to the caller.
        /// </summary>
        public void AddNewXMLLog(string fileName, string fileNameValue, string xmlType, string batchName, string xmlStatus)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlRoot = null;
            XmlElement xmlLog = null;
            try
            {
                if (!File.Exists(fileName))
                {
                    XmlDeclaration xDeclaration = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                    xmlDoc.AppendChild(xDeclaration);

                    // The root name written here is the one the XPath queries below require. A log
                    // file with any other root gets no updates.
                    XmlElement xmlRootElement = xmlDoc.CreateElement("NewXMLFiles");
                    xmlDoc.AppendChild(xmlRootElement);
                    xmlDoc.Save(fileName);
                }

                xmlDoc.Load(fileName);

                // An absolute XPath evaluated from DocumentElement still starts at the document
                // root. It yields the root itself when the root is named NewXMLFiles and an empty
                // list otherwise.
                XmlNodeList xmlDocNodeList = xmlDoc.DocumentElement.SelectNodes("/NewXMLFiles");


                if (xmlDocNodeList != null)
                {
                    foreach (XmlNode nodeList in xmlDocNodeList)
                    {
                        // Every child must carry CleanFileName and BatchName attributes. A child
                        // without them, or a comment node, makes an attribute lookup null, and the
                        // resulting exception aborts the whole call through the outer catch before
                        // anything is saved.
                        for (int child = 0; child < nodeList.ChildNodes.Count; child++)
                        {
                            if (nodeList.ChildNodes[child].Attributes["CleanFileName"].InnerText == fileNameValue && nodeList.ChildNodes[child].Attributes["BatchName"].InnerText == batchName)
                            {
                                try
                                {
                                    // Only the Deleted flag changes, and old entries stay in the
                                    // file, so the log grows by one element per call. If a
                                    // matching entry has no Deleted attribute, a message box
                                    // reports it and the loop continues.
                                    nodeList.ChildNodes[child].Attributes["Deleted"].InnerText = "true";
                                }
                                catch (Exception ex)
                                {
                                    System.Windows.Forms.MessageBox.Show("Error - " + ex.Message, "Error Uploading XML Files.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                }
                            }
                        }
                    }

                    // Looked up again as a single node, so the new entry goes under the same root
                    // whose children were just scanned.
                    xmlRoot = xmlDoc.SelectSingleNode("/NewXMLFiles");

                    if (xmlRoot != null)
                    {
                        xmlLog = xmlDoc.CreateElement("XMLFile");

                        //file node attributes
                        xmlLog.SetAttribute("FileName", fileNameValue);
                        // CleanFileName keeps only the last path segment; for example,
                        // "C:\in\a.xml" becomes "a.xml".
                        xmlLog.SetAttribute("CleanFileName", Path.GetFileName(fileNameValue));
                        // 24-hour, zero-padded timestamp, so entries written by this method sort
                        // correctly as plain text.
                        xmlLog.SetAttribute("DateUploaded", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        xmlLog.SetAttribute("Status", xmlStatus);
                        // xmlType holds the root element name, and it is stored as its short code,
                        // for example "TM1".
                        xmlLog.SetAttribute("FileType", GetXMLFileType(xmlType));
                        xmlLog.SetAttribute("Deleted", "false");
                        xmlLog.SetAttribute("BatchName", batchName);
                        xmlLog.SetAttribute("UserAccount", GlobalVariables.userAccount);
                        xmlLog.SetAttribute("BatchCost", "0.00");
                        xmlLog.SetAttribute("BatchCount", "0");

                        xmlRoot.AppendChild(xmlLog);
                        xmlRoot.AppendChild(xmlLog);
                    }

                    // Rewrites the whole file once, so the soft-deletes and the new entry are
                    // written together.
                    xmlDoc.Save(fileName);
                }
            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
                // The dialog comes after both error reports, so the failure is logged even while
                // the user leaves the dialog open.
                System.Windows.Forms.MessageBox.Show("Error - " + xmlEx.Message, "Error Uploading XML Files.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
                
                System.Windows.Forms.MessageBox.Show("Error - " + ex.Message, "Error Uploading XML Files.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                if (xmlDoc != null) xmlDoc = null;
            }

        }


        /// <summary>
        /// Appends an ErrorFile element to the ErrorXMLFiles log at fileName, creating the file if
        /// it is missing. The element holds the given name, description and type, a timestamp,
        /// Deleted "false" and the current account. Every exception is swallowed because the rest
        /// of this class calls this method from inside its own catch blocks, where a throw would
        /// escape those handlers. If the log cannot be written, the error is lost without any
        /// report.
        /// </summary>
        public void AddErrorLog(string fileName, string fileNameValue, string xmlType, string errorDescription)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlRoot = null;
            XmlElement xmlError = null;
            try
            {
                // The first error creates the log file, so the folder must already exist. A
                // missing folder makes the save throw, and that exception is swallowed below.
                if (!File.Exists(fileName))
                {
                    XmlDeclaration xDeclaration = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                    xmlDoc.AppendChild(xDeclaration);

                    XmlElement xmlRootElement = xmlDoc.CreateElement("ErrorXMLFiles");
                    xmlDoc.AppendChild(xmlRootElement);
                    xmlDoc.Save(fileName);
                }

                xmlDoc.Load(fileName);

                // A log whose root is not ErrorXMLFiles gets nothing appended and is not saved.
                xmlRoot = xmlDoc.SelectSingleNode("/ErrorXMLFiles");

                if (xmlRoot != null)
                {
                    xmlError = xmlDoc.CreateElement("ErrorFile");

                    //file node attributes
                    xmlError.SetAttribute("FileName", fileNameValue);
                    xmlError.SetAttribute("ErrorDate", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                    xmlError.SetAttribute("Description", errorDescription);
                    xmlError.SetAttribute("FileType", xmlType);
                    xmlError.SetAttribute("Deleted", "false");
                    xmlError.SetAttribute("UserAccount", GlobalVariables.userAccount);
                    xmlRoot.AppendChild(xmlError);
                    xmlRoot.AppendChild(xmlError);

                    // Saved inside the root check, so an unexpected root leaves the file
                    // untouched.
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
        /// Same append pattern for an IncomingMessages file. Each call adds one Message element
        /// holding the smsID, sender, subject, received text and full text, with Deleted "false".
        /// createdDate is stored exactly as given and is not parsed. All failures are swallowed and
        /// nothing is reported.
        /// </summary>
        public void AddIncomingMessages(string fileName, string messageFrom, string messageSubject, string createdDate, string fullMessage, string smsID)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlRoot = null;
            XmlElement xmlMessage = null;
            try
            {
                if (!File.Exists(fileName))
                {
                    XmlDeclaration xDeclaration = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                    xmlDoc.AppendChild(xDeclaration);

                    XmlElement xmlRootElement = xmlDoc.CreateElement("IncomingMessages");
                    xmlDoc.AppendChild(xmlRootElement);
                    xmlDoc.Save(fileName);
                }

                // Existing messages are kept and the new one is added after them. A repeated smsID
                // adds another element.
                xmlDoc.Load(fileName);

                xmlRoot = xmlDoc.SelectSingleNode("/IncomingMessages");

                if (xmlRoot != null)
                {
                    xmlMessage = xmlDoc.CreateElement("Message");

                    xmlMessage.SetAttribute("SMSID", smsID);
                    xmlMessage.SetAttribute("From", messageFrom);
                    xmlMessage.SetAttribute("Subject", messageSubject);
                    xmlMessage.SetAttribute("Received", createdDate);
                    xmlMessage.SetAttribute("DetailedMessage", fullMessage);
                    xmlMessage.SetAttribute("Deleted", "false");

                    xmlRoot.AppendChild(xmlMessage);
                    xmlRoot.AppendChild(xmlMessage);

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
        /// Reads one appSettings value. A missing key returns null rather than throwing, and
        /// callers then concatenate that null or pass it on. Keys throughout this class are enum
        /// member names obtained with ToString, so LocalFolders.errorDirectory reads the key
        /// "errorDirectory". A ConfigurationException from an unreadable configuration is rethrown
        /// to the caller.
        /// </summary>
        public string GetConfig(string key)
        {

            try
            {
                return System.Configuration.ConfigurationManager.AppSettings[key];
            }
            catch (System.Configuration.ConfigurationException cEx)
            {
                throw cEx;
            }

        }

        #endregion

        #region Formatting Functions

        /// <summary>
        /// Turns a parseable date string into yyyy-MM-dd; for example, "2014/05/16" gives
        /// "2014-05-16". Blank input and the exact text "1900/01/01 12:00:00 AM", which is treated
        /// as no date, give "". Parsing follows the current culture, and unparseable or null input
        /// is logged and also gives "".
        /// </summary>
        public string FormatDate(string unformattedDate)
        {
            string returnText = "";
            try
            {
                // Only this exact text counts as the no-date value. Other spellings of the same
                // moment parse and format normally, so "1900-01-01" gives "1900-01-01".
                if (unformattedDate.Trim() != "" && unformattedDate != "1900/01/01 12:00:00 AM")
                {
                    // The same text is parsed once per part, so the three parts always agree.
                    returnText = DateTime.Parse(unformattedDate).Year.ToString()
                    + "-" + DateTime.Parse(unformattedDate).Month.ToString("D2")
                    + "-" + DateTime.Parse(unformattedDate).Day.ToString("D2");
                }
                else
                {
                    returnText = "";
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);


                }
                catch (Exception)
                {
                }
            }
            return returnText;
        }

        /// <summary>
        /// Concatenates day, month, year, hour, minute and second with no padding or separators.
        /// For example, 5 March 2014 at 09:07:03 gives "532014973", so the length of the result
        /// varies with the date and time.
        /// </summary>
        public string GetDateStamp()
        {
            return DateTime.Now.Day.ToString() + DateTime.Now.Month.ToString() +
                DateTime.Now.Year.ToString() + DateTime.Now.Hour.ToString() +
                DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
        }

        /// <summary>
        /// Probes a URL with a single request and returns "OK" when any response arrives. It
        /// returns "Error" when GetResponse throws, which covers HTTP error statuses, timeouts and
        /// name lookup failures. The Uri is built outside the try, so a null or malformed URL
        /// throws to the caller instead of returning "Error".
        /// </summary>
        public string CheckConnection(string webServiceURL)
        {
            string returnString = "";
            Uri cUri = new Uri(webServiceURL);

            WebRequest cWebRequest = WebRequest.Create(cUri);
            // Timeout is in milliseconds, so 15000 allows 15 seconds for the response.
            cWebRequest.Timeout = 15000;


            try
            {
                // The response is disposed at once, because only its arrival matters.
                using (WebResponse cWebResponse = cWebRequest.GetResponse())
                {
                    returnString = "OK";
                }
            }
            catch (Exception)
            {
                returnString = "Error";
            }

            return returnString;


        }

        /// <summary>
        /// Hashes the UTF-8 bytes of input with MD5 and returns the 16-byte digest as 32 lowercase
        /// hex characters. The "x2" format already writes lowercase, so the ToLower call does not
        /// change the text. A null input throws in GetBytes, is logged, and gives "".
        /// </summary>
        public string GetMD5Hash(string input)
        {
            string returnString = "";
            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider x =
                new System.Security.Cryptography.MD5CryptoServiceProvider();
                // UTF-8 fixes the byte form of non-ASCII text, so the same string always gives the
                // same hash on any machine.
                byte[] bs = System.Text.Encoding.UTF8.GetBytes(input);
                bs = x.ComputeHash(bs);

                StringBuilder s = new StringBuilder();
                foreach (byte b in bs)
                {
                    s.Append(b.ToString("x2").ToLower());
                }
                returnString = s.ToString();
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey); 

                }
                catch (Exception)
                {
                }
            }
            return returnString;
        }

        /// <summary>
        /// Returns schema information for a short file type code. With schemaAttribute "namespace"
        /// in any case it returns the XML namespace for the code's domain, and with "uri" it
        /// returns the schema file name. Codes missing from the chosen table give "", and so does a
        /// null schemaAttribute, through the catch. The two tables differ: P8P and D8P appear only
        /// in the namespace table, and PTA only in the uri table.
        /// </summary>
        public string GetSchemaSpaceURI(string p_fileType, string schemaAttribute)
        {
            string returnValue = "";
            try
            {
                if (schemaAttribute.ToLower() == "namespace")
                {
                    switch (p_fileType)
                    {
                        //Designs
                        case "DS1":
                            returnValue = "http://www.calvivan.co.za/ip/designs";
                            break;
                        case "D10":
                            returnValue = "http://www.calvivan.co.za/ip/designs";
                            break;
                        case "D05":
                            returnValue = "http://www.calvivan.co.za/ip/designs";
                            break;
                        //Copyright
                        case "RF1":
                            returnValue = "http://www.calvivan.co.za/ip/copyright";
                            break;
                        //Patents
                        case "P1C":
                            returnValue = "http://www.calvivan.co.za/ip/patents";
                            break;
                        case "PCT":
                            returnValue = "http://www.calvivan.co.za/ip/patents";
                            break;
                        case "P1P":
                            returnValue = "http://www.calvivan.co.za/ip/patents";
                            break;
                        case "P10":
                            returnValue = "http://www.calvivan.co.za/ip/patents";
                            break;
                        case "P05":
                            returnValue = "http://www.calvivan.co.za/ip/patents";
                            break;
                        //Trademarks
                        case "TM1":
                            returnValue = "http://www.calvivan.co.za/ip/trademarks";
                            break;
                        case "TM5":
                            returnValue = "http://www.calvivan.co.za/ip/trademarks";
                            break;
                        case "P8P":
                            returnValue = "http://www.calvivan.co.za/ip/patents";
                            break;
                        case "TMA":
                            returnValue = "http://www.calvivan.co.za/ip/trademarks";
                            break;
                        case "D8P":
                            returnValue = "http://www.calvivan.co.za/ip/designs";
                            break;
                            
                    }
                }
                else if (schemaAttribute.ToLower() == "uri")
                {
                    // Schema file names are given per form, unlike the shared namespaces above.
                    switch (p_fileType)
                    {
                        //Designs
                        case "DS1":
                            returnValue = "D1NewDesignXS.xsd";
                            break;
                        case "D10":
                            returnValue = "D10RenewRestoreSchemaXS.xsd";
                            break;
                        case "D05":
                            returnValue = "D5LateLodgementXS.xsd";
                            break;

                        //Copyright
                        case "RF1":
                            returnValue = "RF1CopyrightXS.xsd";
                            break;

                        //Patents
                        case "P1C":
                            returnValue = "P1CompleteSchemaXS.xsd";
                            break;
                        case "PCT":
                            returnValue = "P25PCTSchemaXS.xsd";
                            break;
                        case "P1P":
                            returnValue = "P1ProvisionalSchemaXS.xsd";
                            break;
                        case "P10":
                            returnValue = "P10RenewRestoreSchemaXS.xsd";
                            break;
                        case "P05":
                            returnValue = "P5LateLodgementXS.xsd";
                            break;
                       
                            //Trademarks
                        case "TM1":
                            returnValue = "TM1NewMarksSchemaXS.xsd";
                            break;
                        case "TM5":
                            returnValue = "TM5RenewRestoreSchemaXS.xsd";
                            break;
                        // PTA appears only in this table; in the namespace table the patent
                        // publication code is P8P.
                        case "PTA":
                            returnValue = "EJO_P8PublicationSchemaXS.xsd";
                            break;

                        case "TMA":
                            returnValue = "EJO_TMAdvertisementSchemaXS.xsd";
                            break;
                    }
                }
            }
            catch (Exception)
            {
                returnValue = "";
            }
            return returnValue;
        }


        /// <summary>
        /// Maps a log entry status to the configured folder that holds its file. "Not Submitted"
        /// goes to the unsubmitted folder; "Submitted", "In Progress" and "Processed" go to the
        /// submitted folder; "Validated" and "Submission Error" go to the verified folder; "XML
        /// Error" goes to the error folder. Matching is exact, and any other status gives "".
        /// </summary>
        public string GetFolderPathFromStatus(string xmlFileStatus)
        {
            string folderPath = "";
            try
            {
                // Statuses are compared case-sensitively, so "not submitted" falls through and
                // leaves folderPath empty.
                switch (xmlFileStatus)
                {

                    case "Not Submitted":
                        folderPath = GetConfig(LocalFolders.unsubmittedDirectory.ToString());
                        break;

                    case "Submitted":
                        folderPath = GetConfig(LocalFolders.submittedDirectory.ToString());
                        break;

                    case "In Progress":
                        folderPath = GetConfig(LocalFolders.submittedDirectory.ToString());
                        break;

                    case "Processed":
                        folderPath = GetConfig(LocalFolders.submittedDirectory.ToString());
                        break;

                    case "Validated":
                        folderPath = GetConfig(LocalFolders.verifiedXMLPath.ToString());
                        break;

                    case "Submission Error":
                        folderPath = GetConfig(LocalFolders.verifiedXMLPath.ToString());
                        break;

                    case "XML Error":
                        folderPath = GetConfig(LocalFolders.errorDirectory.ToString());
                        break;

                }

            }
            catch (Exception ex)
            {

                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }

            return folderPath;
        }


        /// <summary>
        /// Journal counterpart of GetFolderPathFromStatus: the same seven statuses map to the EJO
        /// folder settings instead.
        /// </summary>
        public string GetFolderPathFromStatusEJO(string xmlFileStatus)
        {
            string folderPath = "";
            try
            {
                switch (xmlFileStatus)
                {
                    //EJO
                    case "Not Submitted":
                        folderPath = GetConfig(LocalFolders.unsubmittedEJODirectory.ToString());
                        break;

                    case "Submitted":
                        folderPath = GetConfig(LocalFolders.submittedEJODirectory.ToString());
                        break;

                    case "In Progress":
                        folderPath = GetConfig(LocalFolders.submittedEJODirectory.ToString());
                        break;

                    case "Processed":
                        folderPath = GetConfig(LocalFolders.submittedEJODirectory.ToString());
                        break;

                    case "Validated":
                        folderPath = GetConfig(LocalFolders.verifiedEJOXMLPath.ToString());
                        break;

                    case "Submission Error":
                        folderPath = GetConfig(LocalFolders.verifiedEJOXMLPath.ToString());
                        break;

                    case "XML Error":
                        folderPath = GetConfig(LocalFolders.errorEJODirectory.ToString());
                        break;

                }

            }
            catch (Exception ex)
            {

                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }

            return folderPath;
        }

        /// <summary>
        /// Returns the transaction code text for a filing file type. Any code not listed gives "0",
        /// including journal codes such as TMA. A null input goes to the default and also gives
        /// "0".
        /// </summary>
        public string GetTransCode(string p_fileType)
        {
            string transCode = "0";
            try
            {
                switch (p_fileType)
                {
                    case "TM1":
                        transCode = "1";
                        break;

                    case "TM5":
                        transCode = "5";
                        break;

                    case "P1C":
                        transCode = "9";
                        break;

                    case "DS1":
                        transCode = "13";
                        break;

                    case "PCT":
                        transCode = "10";
                        break;

                    case "P1P":
                        transCode = "8";
                        break;

                    case "RF1":
                        transCode = "22";
                        break;

                    case "P10":
                        transCode = "27";
                        break;

                    case "P05":
                        transCode = "34";
                        break;

                    case "D10":
                        transCode = "28";
                        break;

                    case "D05":
                        transCode = "35";
                        break;

                }

            }
            catch (Exception)
            {
                transCode = "0";
            }
            return transCode;
        }

        //getTransCodeEJO
        public string GetTransCodeEJO(string p_fileType)
        {
            // Journal counterpart of GetTransCode with its own numbering: "TMA" gives "2" here,
            // and "DS1" gives "13" in both tables. Unknown codes give "0".
            string transCode = "0";
            try
            {
                switch (p_fileType)
                {
                    case "PTA":
                        transCode = "1";
                        break;

                    case "TMA":
                        transCode = "2";
                        break;

                    case "DSA":
                        transCode = "3";
                        break;
                    case "DS1":
                        transCode = "13";
                        break;

                    case "CPA":
                        transCode = "4";
                        break;

                }

            }
            catch (Exception)
            {
                transCode = "0";
            }
            return transCode;
        }

        /// <summary>
        /// True only for the thirteen codes listed, which are eleven filing types plus the journal
        /// codes PTA and TMA. Others, such as TM2, P8P or D8P, give false, and the match is
        /// case-sensitive.
        /// </summary>
        public bool CheckFileTypes(string p_fileType)
        {
            bool returnResult = false;
            try
            {
                switch (p_fileType)
                {
                    case "TM1":
                        returnResult = true;
                        break;

                    case "TM5":
                        returnResult = true;
                        break;

                    case "P1C":
                        returnResult = true;
                        break;

                    case "PCT":
                        returnResult = true;
                        break;

                    case "P1P":
                        returnResult = true;
                        break;

                    case "P10":
                        returnResult = true;
                        break;

                    case "P05":
                        returnResult = true;
                        break;

                    case "DS1":
                        returnResult = true;
                        break;

                    case "D10":
                        returnResult = true;
                        break;

                    case "D05":
                        returnResult = true;
                        break;

                    case "RF1":
                        returnResult = true;
                        break;

                    case "PTA":
                        returnResult = true;
                        break;
                    case "TMA":
                        returnResult = true;
                        break;

                }

            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                returnResult = false;
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            return returnResult;
        }


        /// <summary>
        /// True for "Validated" and "Submission Error", the two statuses whose files
        /// GetFolderPathFromStatus places in the verified folder. Every other status, including
        /// null, gives false.
        /// </summary>
        public bool CheckSubmissionFileStatus(string p_status)
        {
            bool returnResult = false;
            try
            {
                switch (p_status)
                {
                    case "Validated":
                        returnResult = true;
                        break;

                    case "Submission Error":
                        returnResult = true;
                        break;

                }

            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                returnResult = false;
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            return returnResult;
        }


        /// <summary>
        /// Looks up a fee in the fees XML stored next to the executable. Each child of the
        /// FeesStructure root whose FileType and TransactionSection match, ignoring case, sets the
        /// result to recordCount times its FeeAmount, so the last matching row wins. For example,
        /// FeeAmount "150.00" with recordCount 2 gives 300. No match gives 0.
        /// </summary>
        public double BatchCost(string xmlFileType, string xmlFileTransaction, int recordCount)
        {

            double feeValue = 0;
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                // Path.GetDirectoryName drops the trailing separator, so the cubaFees setting must
                // begin with one. The file is read again on every call.
                xmlDoc.Load(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + GetConfig(XMLFileNames.cubaFees.ToString()));

                // Absolute path from the document root: this matches only when the root element is
                // named FeesStructure, and each of the root's children is treated as one fee row.
                XmlNodeList xmlDocNodeList = xmlDoc.DocumentElement.SelectNodes("/FeesStructure");
                foreach (XmlNode nodeList in xmlDocNodeList)
                {

                    for (int child = 0; child < nodeList.ChildNodes.Count; child++)
                    {
                        try
                        {
                            // A row missing any of the three attributes, or with a FeeAmount that
                            // is not a number, throws inside this inner try. The error is logged
                            // and the scan moves on to the next row. FeeAmount is parsed with the
                            // invariant culture, so a dot is always the decimal separator.
                            if (nodeList.ChildNodes[child].Attributes["FileType"].InnerText.ToLower() == xmlFileType.ToLower()
                                && nodeList.ChildNodes[child].Attributes["TransactionSection"].InnerText.ToLower() == xmlFileTransaction.ToLower())
                                feeValue = recordCount * double.Parse(nodeList.ChildNodes[child].Attributes["FeeAmount"].InnerText, CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex)
                        {
                            AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                            try
                            {

                                CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (XmlException xmlEx)
            {
                // Only XmlException is caught at this level. A missing fees file raises a
                // different exception type, which propagates to the caller.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
                return feeValue;
            }

            return feeValue;
        }

        /// <summary>
        /// Picks the fee section for a file type, and for TM1 also a transaction letter, then asks
        /// BatchCost for one record. The number is returned as text in the current culture, so 300
        /// becomes "300" and 12.5 becomes "12.5". File types and TM1 transactions that are not
        /// listed return "00".
        /// </summary>
        public string GetBatchCostNodeValue(string xmlFileType, string xmlFileTransaction, int recordCount)
        {
            string returnMethod = "";

            //Trademarks
            switch (xmlFileType)
            {
                case "TM1":
                    switch (xmlFileTransaction)
                    {
                        // TM1 transactions O, CU, CE and CO map to sections a to d of the fees
                        // table.
                        case "O":
                            returnMethod = BatchCost(xmlFileType, "a", 1).ToString();
                            break;
                        case "CU":
                            returnMethod = BatchCost(xmlFileType, "b", 1).ToString();
                            break;
                        case "CE":
                            returnMethod = BatchCost(xmlFileType, "c", 1).ToString();
                            break;
                        case "CO":
                            returnMethod = BatchCost(xmlFileType, "d", 1).ToString();
                            break;

                        default:
                            returnMethod = "00";
                            break;
                    }
                    break;
                case "P1C":
                    // The count passed to BatchCost is always 1 here, so the result is the fee for
                    // a single record.
                    returnMethod = BatchCost(xmlFileType, "a", 1).ToString();
                    break;
                case "P1P":
                    returnMethod = BatchCost(xmlFileType, "a", 1).ToString();
                    break;
                case "PCT":
                    returnMethod = BatchCost(xmlFileType, "a", 1).ToString();
                    break;
                case "P05":
                    // P05 uses section "P5" rather than "a".
                    returnMethod = BatchCost(xmlFileType, "P5", 1).ToString();
                    break;
                case "RF1":
                    returnMethod = BatchCost(xmlFileType, "a", 1).ToString();
                    break;
                case "DS1":
                    returnMethod = BatchCost(xmlFileType, "a", 1).ToString();
                    break;

                default:
                    returnMethod = "00";
                    break;
            }

            return returnMethod;
        }

        /*REQUESTS COSTING*/

        public double RequestCost(string xmlFileType, string xmlFileTransaction, int recordCount)
        {
            // The same fees-table lookup as BatchCost, used for request fees: the last row
            // matching FileType and TransactionSection wins, multiplied by recordCount.
            // GetRequestPayableMonths passes month counts as recordCount, so per-month rows scale
            // with the number of months due.
            double feeValue = 0;
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                xmlDoc.Load(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + GetConfig(XMLFileNames.cubaFees.ToString()));

                XmlNodeList xmlDocNodeList = xmlDoc.DocumentElement.SelectNodes("/FeesStructure");
                foreach (XmlNode nodeList in xmlDocNodeList)
                {

                    for (int child = 0; child < nodeList.ChildNodes.Count; child++)
                    {
                        try
                        {
                            if (nodeList.ChildNodes[child].Attributes["FileType"].InnerText.ToLower() == xmlFileType.ToLower()
                                && nodeList.ChildNodes[child].Attributes["TransactionSection"].InnerText.ToLower() == xmlFileTransaction.ToLower())
                                feeValue = recordCount * double.Parse(nodeList.ChildNodes[child].Attributes["FeeAmount"].InnerText, CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex)
                        {
                            AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                            try
                            {

                                CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
                return feeValue;
            }

            return feeValue;
        }
        /// <summary>
        /// Only file type "P4" is priced. A known transaction code is looked up with RequestCost,
        /// using one unit for flat codes and recordCount for the 18- and 21-month codes, and the
        /// result is returned as text. Any other type or code returns "0", unlike the "00" returned
        /// by GetBatchCostNodeValue.
        /// </summary>
        public string GetRequestCostNodeValue(string xmlFileType, string xmlFileTransaction, int recordCount)
        {
            string returnMethod = "0";

            switch (xmlFileType )
            {
                case "P4":
                    switch (xmlFileTransaction)
                    {
                        case "EOT":
                            // Flat request fees are always priced for one unit, whatever
                            // recordCount says.
                            returnMethod = RequestCost(xmlFileType, "EOT", 1).ToString();
                            break;
                        case "ANT":
                            returnMethod = RequestCost(xmlFileType, "ANT", 1).ToString();
                            break;
                        case "ETP":
                            returnMethod = RequestCost(xmlFileType, "ETP", 1).ToString();
                            break;
                        case "EXA":
                            returnMethod = RequestCost(xmlFileType, "EXA", 1).ToString();
                            break;
                        case "ACP":
                            returnMethod = RequestCost(xmlFileType, "ACP", 1).ToString();
                            break;
                        case "PTD":
                            returnMethod = RequestCost(xmlFileType, "PTD", 1).ToString();
                            break;
                        case "AMA":
                            returnMethod = RequestCost(xmlFileType, "AMA", 1).ToString();
                            break;
                        case "CCP":
                            returnMethod = RequestCost(xmlFileType, "CCP", 1).ToString();
                            break;
                        case "ARV":
                            returnMethod = RequestCost(xmlFileType, "ARV", 1).ToString();
                            break;
                        case "AEP":
                            returnMethod = RequestCost(xmlFileType, "AEP", 1).ToString();
                            break;
                        case "OTH":
                            returnMethod = RequestCost(xmlFileType, "OTH", 1).ToString();
                            break;
                        case "EOT18":
                            // For these codes recordCount counts months; for example, 2 months at
                            // a per-month fee of 40 returns "80".
                            returnMethod = RequestCost(xmlFileType, "EOT18", recordCount).ToString();
                            break;
                        case "EOT21":
                            returnMethod = RequestCost(xmlFileType, "EOT21", recordCount).ToString();
                            break;
                        case "ANT18":
                            returnMethod = RequestCost(xmlFileType, "ANT18", recordCount).ToString();
                            break;
                        case "ANT21":
                            returnMethod = RequestCost(xmlFileType, "ANT21", recordCount).ToString();
                            break;
                        case "ETP18":
                            returnMethod = RequestCost(xmlFileType, "ETP18", recordCount).ToString();
                            break;
                        case "ETP21":
                            returnMethod = RequestCost(xmlFileType, "ETP21", recordCount).ToString();
                            break;

                    }
                    break;
            }

            return returnMethod;
        }
        /// <summary>
        /// Counts months by stepping from filingDate one calendar month at a time until the step
        /// reaches or passes effectiveDate, then subtracting one. From 1 Jan to 1 Apr it steps to
        /// Feb, Mar and Apr, so the counter is 3 and the result 2. From 1 Jan to 2 Apr it needs a
        /// fourth step to 1 May, so the result is 3. If effectiveDate is not after filingDate, the
        /// loop never runs and the result is 0.
        /// </summary>
        public int MonthsBetween(DateTime filingDate,DateTime effectiveDate)
        {
            int returnVal = 0;
            DateTime tempDate = filingDate;
            int counter = 0;
              // TotalDays includes the time of day, so a later clock time on the same date still
              // counts as after.
              while((effectiveDate - tempDate).TotalDays > 0)
              {
                  // AddMonths clamps to the end of the month; for example, 31 Jan plus one month
                  // is 28 or 29 Feb, and later steps continue from that shortened date.
                  tempDate = tempDate.AddMonths(1);
                  counter++;
              }

                if (counter > 0)
                {
                    // The subtraction is what makes an exact three-month gap count as 2; callers
                    // comparing with 18 and 21 rely on this counting.
                    counter--;
                    returnVal = counter;
                }
                   
            return returnVal;
        }
        /// <summary>
        /// Computes the late-fee amount for a P4 request from the months between two dates. Up to
        /// 18 months costs nothing. Months 19 to 21 are each charged at the 18-month rate. From 22
        /// months on, three months are charged at the 18-month rate plus the 21-month rate for each
        /// month above 21. For example, 24 months gives RequestCost EOT18 for 3 plus EOT21 for 3.
        /// Only EOT, ANT and ETP are priced; other codes return 0.
        /// </summary>
        public double GetRequestPayableMonths(DateTime filingDate, DateTime effectiveDate,string xmlFileTransaction)
        {
            double returnVal = 0;
            int payableMonths = 0;
          
            try
            {
                switch (xmlFileTransaction)
                {
                    case "EOT":
                        payableMonths = MonthsBetween(filingDate, effectiveDate);
                        // With 20 months, 2 months are charged at the first rate.
                        if (payableMonths > 18 && payableMonths <= 21)
                        {
                            returnVal = RequestCost("P4", "EOT18", payableMonths - 18);
                        }
                        else if (payableMonths > 18 && payableMonths > 21)
                        {
                            returnVal = RequestCost("P4", "EOT18", 3);
                            returnVal = returnVal + RequestCost("P4", "EOT21", payableMonths - 21);
                        }
                        break;
                    case "ANT":
                        // ANT counts from effectiveDate to filingDate, the reverse of EOT and ETP,
                        // so it prices an effective date that lies before the filing date.
                        payableMonths = MonthsBetween(effectiveDate, filingDate);
                        if (payableMonths > 18 && payableMonths <= 21)
                        {
                            returnVal = RequestCost("P4", "ANT18", payableMonths - 18);
                        }
                        else if (payableMonths > 18 && payableMonths > 21)
                        {
                            returnVal = RequestCost("P4", "ANT18", 3);
                            returnVal = returnVal + RequestCost("P4", "ANT21", payableMonths - 21);
                        }
                        break;
                    case "ETP":
                        // ETP uses the same direction and bands as EOT, with its own rows in the
                        // fees table.
                        payableMonths = MonthsBetween(filingDate, effectiveDate);
                        if (payableMonths > 18 && payableMonths <= 21)
                        {
                            returnVal = RequestCost("P4", "ETP18", payableMonths - 18);
                        }
                        else if (payableMonths > 18 && payableMonths > 21)
                        {
                            returnVal = RequestCost("P4", "ETP18", 3);
                            returnVal = returnVal + RequestCost("P4", "ETP21", payableMonths - 21);
                        }
                        break;
                    default: 
                        break;
                }

               

            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey); 

                }
                catch (Exception)
                {
                }
            }

           

            return returnVal;

        }

        /// <summary>
        /// Decodes base64 text and builds a GDI+ Image from it, which also checks that the bytes
        /// are image data. Empty input gives null without logging. Bad base64 or non-image bytes
        /// are logged and also give null. A null input is not equal to "", so it reaches
        /// FromBase64String, which throws, and the error is logged.
        /// </summary>
        public Image Base64ToImage(string base64String)
        {
            Image image = null;
            try
            {
                if (base64String != "")
                {
                    // Convert base 64 string to byte[]
                    byte[] imageBytes = Convert.FromBase64String(base64String);
                    // Convert byte[] to Image
                    MemoryStream ms = new MemoryStream(imageBytes);
                    // The MemoryStream is not disposed because GDI+ keeps reading from the stream
                    // for the lifetime of the Image. Disposing it would break later drawing or
                    // saving of the returned image.
                    image = Image.FromStream(ms, true);
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            return image;
        }

        /// <summary>
        /// Returns a MemoryStream over the decoded bytes, positioned at the start and fixed in
        /// size, which the caller owns and disposes. Invalid base64, or null input, is logged and
        /// gives null.
        /// </summary>
        public MemoryStream Base64ToImageForDocuments(string base64String)
        {
            try
            {
                // Convert base 64 string to byte[]
                byte[] imageBytes = Convert.FromBase64String(base64String);
                // Convert byte[] to Image
                MemoryStream ms = new MemoryStream(imageBytes);
                return ms;

            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }

                return null;
            }
        }

        /// <summary>
        /// Writes a base64 image to imagePath + imageName + extension and returns that path. The
        /// image is decoded by Base64ToImage and re-encoded as GIF by imageToByteArray, whatever
        /// the extension says. An extension that contains a dot is used as is; otherwise a dot is
        /// prepended, so "png" and ".png" both give ".png". With a null extension nothing is
        /// written, and the returned path has no extension. Any failure is rethrown to the caller.
        /// </summary>
        public string SaveImageToDisk(string imageString, string imgExtension, string imageName, string imagePath)
        {
            string imgNameExtension = "";
            string directory = "";
            try
            {
                Image imageBlob = null;

                imageBlob = Base64ToImage(imageString);

                // imageToByteArray calls Save on the image, so a null from Base64ToImage throws
                // here and is rethrown.
                byte[] imageData = imageToByteArray(imageBlob);
                if (imgExtension != null)
                {
                    if (imgExtension.Contains('.'))
                    {
                        imgNameExtension = imgExtension;
                    }
                    else
                    {
                        imgNameExtension = "." + imgExtension;
                    }


                    MemoryStream ms = new MemoryStream(imageData, 0, imageData.Length);
                    ms.Write(imageData, 0, imageData.Length);
                    directory = imagePath;

                    // imagePath is joined by concatenation, so it needs a trailing separator.
                    // OpenWrite creates the file or opens an existing one for writing from its
                    // start.
                    System.IO.FileStream fs = System.IO.File.OpenWrite(directory + imageName + imgNameExtension);
                    fs.Write(imageData, 0, imageData.Length);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return directory + imageName + imgNameExtension;
        }

        /// <summary>
        /// Finds the application number recorded for one batch entry in the update log named by the
        /// xmlUpdateLogFolder and xmlUpdateLogFile settings. An entry matches when its BatchName,
        /// UniqueNo and FileType attributes all equal the arguments exactly, and the
        /// ApplicationNumber of the last match wins. With no file, no match, or a match lacking
        /// ApplicationNumber, it returns the text "Application number not assigned".
        /// </summary>
        public string GetSingleXMLStatus(string p_fileType, string p_batchName, string p_uniqueNo)
        {
            string returnedState = "Application number not assigned";
            XmlDocument xDoc = new XmlDocument();
            string xmlUpdateFile = GetConfig(LocalFolders.xmlUpdateLogFolder.ToString()) + GetConfig(XMLFileNames.xmlUpdateLogFile.ToString());

            try
            {
                if (File.Exists(xmlUpdateFile))
                {
                    xDoc.Load(xmlUpdateFile);

                    // Absolute XPath, so only a log whose root is XMLUpdateFiles is searched, and
                    // each child of that root is one entry.
                    XmlNodeList xmlNodeFileList = xDoc.DocumentElement.SelectNodes("/XMLUpdateFiles");

                    if (xmlNodeFileList != null)
                    {
                        foreach (XmlNode subNode in xmlNodeFileList)
                        {
                            if (subNode.ChildNodes.Count > 0)
                            {
                                for (int childCnt = 0; childCnt < subNode.ChildNodes.Count; childCnt++)
                                {
                                    // A child lacking any of the three attributes throws a null
                                    // reference here. The outer catch logs it, and the scan ends
                                    // with whatever value was found before that child.
                                    if (subNode.ChildNodes[childCnt].Attributes["BatchName"].InnerText == p_batchName
                                           && subNode.ChildNodes[childCnt].Attributes["UniqueNo"].InnerText == p_uniqueNo
                                           && subNode.ChildNodes[childCnt].Attributes["FileType"].InnerText == p_fileType
                                           )
                                    {

                                        try
                                        {
                                            // A missing ApplicationNumber on a matching entry is
                                            // ignored, leaving the previous value in place.
                                            returnedState = subNode.ChildNodes[childCnt].Attributes["ApplicationNumber"].InnerText;
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            finally
            {
                if (xDoc != null) xDoc = null;
            }

            return returnedState;
        }

        /// <summary>
        /// Returns the Description of the last row in the document types table whose FileTypeCode
        /// equals p_fileTypeCode and whose Domain contains p_domain, both ignoring case; no match
        /// gives "". Because Domain is a substring test, an empty p_domain matches every row's
        /// domain.
        /// </summary>
        public string GetDocumentTypeCode(string p_fileTypeCode, string p_domain)
        {
            string returnDescription = "";
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // The table is read fresh on every call from the executable's folder plus the
                // cubaDocumentTypes setting, which must begin with a separator. A missing file
                // throws to the caller, because only XmlException is caught.
                xmlDoc.Load(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + GetConfig(XMLFileNames.cubaDocumentTypes.ToString()));

                XmlNodeList xmlDocNodeList = xmlDoc.DocumentElement.SelectNodes("/DocumentTypeStructure");
                foreach (XmlNode nodeList in xmlDocNodeList)
                {
                    for (int child = 0; child < nodeList.ChildNodes.Count; child++)
                    {
                        try
                        {
                            // Rows missing an attribute throw here. The error is only written to
                            // debug output, which is compiled out without the DEBUG symbol, so
                            // such rows are skipped with no visible trace.
                            if (nodeList.ChildNodes[child].Attributes["FileTypeCode"].InnerText.ToLower() == p_fileTypeCode.ToLower()
                                && nodeList.ChildNodes[child].Attributes["Domain"].InnerText.ToLower().Contains(p_domain.ToLower()))
                                returnDescription = nodeList.ChildNodes[child].Attributes["Description"].InnerText;
                        }
                        catch (Exception ex)
                        {
                            //do not catch anything because parameter values will be Zeros
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }

            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }

            return returnDescription;
        }

        /// <summary>
        /// Works like GetDocumentTypeCode against the request codes table, with an added FormCode
        /// match that is exact and ignores case. It returns the last matching Description, or "".
        /// </summary>
        public string GetRequestCode(string p_fileTypeCode, string p_domain, string p_formCode)
        {
            string returnDescription = "";
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + GetConfig(XMLFileNames.cubaRequestCodes.ToString()));

                XmlNodeList xmlDocNodeList = xmlDoc.DocumentElement.SelectNodes("/RequestCodeStructure");
                foreach (XmlNode nodeList in xmlDocNodeList)
                {
                    for (int child = 0; child < nodeList.ChildNodes.Count; child++)
                    {
                        try
                        {
                            // All three conditions must hold. The domain test is again a substring
                            // test, while file type and form code must match in full.
                            if (nodeList.ChildNodes[child].Attributes["FileTypeCode"].InnerText.ToLower() == p_fileTypeCode.ToLower()
                                && nodeList.ChildNodes[child].Attributes["Domain"].InnerText.ToLower().Contains(p_domain.ToLower())
                                && nodeList.ChildNodes[child].Attributes["FormCode"].InnerText.ToLower() == p_formCode.ToLower()
                                )
                                returnDescription = nodeList.ChildNodes[child].Attributes["Description"].InnerText;
                        }
                        catch (Exception ex)
                        {
                            //do not catch anything because parameter values will be Zeros
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }

            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }

            return returnDescription;
        }

        /// <summary>
        /// Reads the EffectDate flag of the last request code row that matches file type, domain
        /// substring and form code, using the same test as GetRequestCode. bool.Parse accepts
        /// "true" or "false" in any case, with surrounding whitespace. Any other text throws, is
        /// written to debug output, and leaves the previous value. No match gives false.
        /// </summary>
        public bool GetRequestEffectiveDateFlag(string p_fileTypeCode, string p_domain, string p_formCode) 
        {
            bool returnDescription = false;
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + GetConfig(XMLFileNames.cubaRequestCodes.ToString()));

                XmlNodeList xmlDocNodeList = xmlDoc.DocumentElement.SelectNodes("/RequestCodeStructure");
                foreach (XmlNode nodeList in xmlDocNodeList)
                {
                    for (int child = 0; child < nodeList.ChildNodes.Count; child++)
                    {
                        try
                        {
                            if (nodeList.ChildNodes[child].Attributes["FileTypeCode"].InnerText.ToLower() == p_fileTypeCode.ToLower()
                                && nodeList.ChildNodes[child].Attributes["Domain"].InnerText.ToLower().Contains(p_domain.ToLower())
                                && nodeList.ChildNodes[child].Attributes["FormCode"].InnerText.ToLower() == p_formCode.ToLower()
                                )
                                returnDescription = bool.Parse(nodeList.ChildNodes[child].Attributes["EffectDate"].InnerText);
                        }
                        catch (Exception ex)
                        {
                            //do not catch anything because parameter values will be Zeros
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }

            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }

            return returnDescription;
        }
        //GetCountryName
        public string GetCountryName(string p_countryName)
        {
            // Resolves a country given either its name or its code, ignoring case, to the Name
            // attribute of the last matching row in the countries table. So a stored country code
            // comes back as a display name, and a name comes back in the table's spelling. Input
            // that matches no row gives "". The table file is reloaded on every call, including
            // each call made by the address formatters.
            string returnDescription = "";
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + GetConfig(XMLFileNames.cubaCountries.ToString()));

                XmlNodeList xmlDocNodeList = xmlDoc.DocumentElement.SelectNodes("/CountriesStructure");
                foreach (XmlNode nodeList in xmlDocNodeList)
                {
                    for (int child = 0; child < nodeList.ChildNodes.Count; child++)
                    {
                        try
                        {
                            // Name and Code are both compared, so a value that equals one row's
                            // name and another row's code returns whichever of those rows comes
                            // later.
                            if (nodeList.ChildNodes[child].Attributes["Name"].InnerText.ToLower() == p_countryName.ToLower()
                                || nodeList.ChildNodes[child].Attributes["Code"].InnerText.ToLower() == p_countryName.ToLower()
                                )
                                returnDescription = nodeList.ChildNodes[child].Attributes["Name"].InnerText;
                        }
                        catch (Exception ex)
                        {
                            //do not catch anything because parameter values will be Zeros
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }

            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }

            return returnDescription;
        }

        /// <summary>
        /// Returns the Description of the IPC classes table row whose Section, Number and
        /// SubSection all equal the arguments, ignoring case. The last match wins, and no match
        /// gives "".
        /// </summary>
        public string GetIPCCode(string p_classSection, string p_classNo,string p_classSubSection)
        {
            string returnDescription = "";
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + GetConfig(XMLFileNames.cubaIPC.ToString()));

                XmlNodeList xmlDocNodeList = xmlDoc.DocumentElement.SelectNodes("/IPCClassesStructure");
                foreach (XmlNode nodeList in xmlDocNodeList)
                {
                    for (int child = 0; child < nodeList.ChildNodes.Count; child++)
                    {
                        try
                        {
                            if (nodeList.ChildNodes[child].Attributes["Section"].InnerText.ToLower() == p_classSection.ToLower()
                                && nodeList.ChildNodes[child].Attributes["Number"].InnerText.ToLower() == p_classNo.ToLower()
                                && nodeList.ChildNodes[child].Attributes["SubSection"].InnerText.ToLower() == p_classSubSection.ToLower()
                                )
                                returnDescription = nodeList.ChildNodes[child].Attributes["Description"].InnerText;
                        }
                        catch (Exception ex)
                        {
                            //do not catch anything because parameter values will be Zeros
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }

            }
            catch (XmlException xmlEx)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + xmlEx.Message);
                try
                {

                    CUBAApplicationWS.ApplicationServicesSoapClient webServiceAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webServiceAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method."  + xmlEx.GetType().ToString() + " - " + xmlEx.Message + " - " + xmlEx.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }

            return returnDescription;
        }


        /// <summary>
        /// Frame 0 is this method, so frame 1 is whoever called it. NoInlining keeps this method's
        /// own frame on the stack so that index stays correct. The result is the caller's method
        /// text, for example "Void GetFiles(System.String, System.String)", which the error logs
        /// record as the failing method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);

            return sf.GetMethod().ToString();
        }


        /// <summary>
        /// Gives the decoded size in bytes as text. Every 4 base64 characters carry 3 bytes, minus
        /// any padding, so "QUJD" gives "3" and "QQ==" gives "1". Invalid or null input throws to
        /// the caller.
        /// </summary>
        public string GetFileSize(string fileBase64)
        {
            //base64 size
            byte[] uploadByteArrayFile = System.Convert.FromBase64String(fileBase64);

            return uploadByteArrayFile.Length.ToString();
        }

        /// <summary>
        /// Builds a view over a new table of four text columns. It adds one row per attachment
        /// whose description, extension and type are not "" and whose fileField is not null. Size
        /// is the decoded byte count from GetFileSize. A null array throws, and rows appear in
        /// array order.
        /// </summary>
        public DataView GetDocumentsDataView(RecordAttachmentsObject[] to)
        {

            DataView myView = new DataView(new DataTable("XmlData"));
            myView.Table.Columns.Add("DocDescription");
            myView.Table.Columns.Add("DocType");
            myView.Table.Columns.Add("Size");
            myView.Table.Columns.Add("Extension");

            String fileSize = "";
            for (int i = 0; i < to.Length; i++)
            {
                // Attachments that fail this test are left out of the view entirely, so the row
                // count can be lower than the array length.
                if (to[i].fileDescription != "" && to[i].fileExtension != "" && to[i].fileType != "" && to[i].fileField != null)
                {
                    RecordAttachmentsObject p_recordAtt = new RecordAttachmentsObject()
                    {
                        fileDescription = to[i].fileDescription,
                        fileExtension = to[i].fileExtension,
                        fileType = to[i].fileType,
                        fileField = to[i].fileField

                    };
                    fileSize = GetFileSize(p_recordAtt.fileField);
                    myView.Table.Rows.Add(p_recordAtt.fileDescription, p_recordAtt.fileType, fileSize, p_recordAtt.fileExtension);
                }
            }

            return myView;
        }

        /// <summary>
        /// One row per priority claim, with country, number, date and restrictions, in array order.
        /// Bindings must use the fourth column's name exactly as written here: "Restictions".
        /// </summary>
        public DataView GetPriorityDataView(PriorityObject[] to)
        {

            DataView myView = new DataView(new DataTable("XmlData"));

            myView.Table.Columns.Add("Country");
            myView.Table.Columns.Add("PriorityNo");
            myView.Table.Columns.Add("PriorityDate");
            myView.Table.Columns.Add("Restictions");

            for (int i = 0; i < to.Length; i++)
            {
                PriorityObject p_priority = new PriorityObject()
                {
                    priorityCountry = to[i].priorityCountry,
                    priorityNo = to[i].priorityNo,
                    priorityDate = to[i].priorityDate,
                    restrictions = to[i].restrictions

                };

                myView.Table.Rows.Add(p_priority.priorityCountry, p_priority.priorityNo, p_priority.priorityDate, p_priority.restrictions);
            }

            return myView;
        }

        /// <summary>
        /// One row per former name, with its registration date shown as stored, without
        /// reformatting.
        /// </summary>
        public DataView GetChangedNamesDataView(NameChangeObject[] to)
        {

            DataView myView = new DataView(new DataTable("XmlData"));


            myView.Table.Columns.Add("Name");
            myView.Table.Columns.Add("DateRegistered");

            for (int i = 0; i < to.Length; i++)
            {
                NameChangeObject p_changedName = new NameChangeObject()
                {
                    name = to[i].name,
                    dateRegistered = to[i].dateRegistered
                };

                myView.Table.Rows.Add(p_changedName.name, p_changedName.dateRegistered);
            }

            return myView;
        }

        /// <summary>
        /// The EstimatedAdditionalFees column is filled from estimatedExtentionFees. The plain
        /// renewal, extension and restoration fee fields are copied into the object but not placed
        /// in any column.
        /// </summary>
        public DataView GetP10RenewalDataView(P10FeesPayableObject[] to)
        {
            DataView myView = new DataView(new DataTable("XmlData"));

            myView.Table.Columns.Add("RenewalYear");
            myView.Table.Columns.Add("EstimatedRenewalFees");
            myView.Table.Columns.Add("EstimatedAdditionalFees");
            myView.Table.Columns.Add("EstimatedRestorationFees");

            for (int i = 0; i < to.Length; i++)
            {
                P10FeesPayableObject p_p10Fees = new P10FeesPayableObject()
                {
                    renewalYear = to[i].renewalYear,

                    renewalFees = to[i].renewalFees,
                    estimatedRenewalFees = to[i].estimatedRenewalFees,

                    extentionFees = to[i].extentionFees,
                    estimatedExtentionFees = to[i].estimatedExtentionFees,

                    restorationFees = to[i].restorationFees,
                    estimatedRestorationFees = to[i].estimatedRestorationFees

                };
                myView.Table.Rows.Add(p_p10Fees.renewalYear, p_p10Fees.estimatedRenewalFees, p_p10Fees.estimatedExtentionFees, p_p10Fees.estimatedRestorationFees);
            }

            return myView;
        }

        /// <summary>
        /// The same four columns as the patent renewal view, filled from D10FeesPayableObject.
        /// </summary>
        public DataView GetD10RenewalDataView(D10FeesPayableObject[] to)
        {
            DataView myView = new DataView(new DataTable("XmlData"));

            myView.Table.Columns.Add("RenewalYear");
            myView.Table.Columns.Add("EstimatedRenewalFees");
            myView.Table.Columns.Add("EstimatedAdditionalFees");
            myView.Table.Columns.Add("EstimatedRestorationFees");

            for (int i = 0; i < to.Length; i++)
            {
                D10FeesPayableObject p_p10Fees = new D10FeesPayableObject()
                {
                    renewalYear = to[i].renewalYear,

                    renewalFees = to[i].renewalFees,
                    estimatedRenewalFees = to[i].estimatedRenewalFees,

                    extentionFees = to[i].extentionFees,
                    estimatedExtentionFees = to[i].estimatedExtentionFees,

                    restorationFees = to[i].restorationFees,
                    estimatedRestorationFees = to[i].estimatedRestorationFees

                };
                myView.Table.Rows.Add(p_p10Fees.renewalYear, p_p10Fees.estimatedRenewalFees, p_p10Fees.estimatedExtentionFees, p_p10Fees.estimatedRestorationFees);
            }

            return myView;
        }

        /// <summary>
        /// Shows each applicant with a one-line address made of the street address followed by
        /// town, zip, country code, phone, fax and email. Each part is added after ", " only when
        /// it is not empty. For example, address "1 Main Rd", town "Springs" and phone "0111" give
        /// "1 Main Rd, Springs, Tel: 0111". The country stays as its code, unlike the string
        /// formatters that call GetCountryName.
        /// </summary>
        public DataView GetPlayerDataView(ApplicantObject[] to)
        {
            DataView myView = new DataView(new DataTable("XmlData"));

            myView.Table.Columns.Add("ApplicantName");
            myView.Table.Columns.Add("Address");
            myView.Table.Columns.Add("DateRegistered");

            for (int i = 0; i < to.Length; i++)
            {
                ApplicantObject p_applicant = new ApplicantObject()
                {
                    name = to[i].name,
                    address = to[i].address,
                    countryCode = to[i].countryCode,
                    zipCode = to[i].zipCode,
                    town = to[i].town,
                    phone = to[i].phone,
                    fax = to[i].fax,
                    email = to[i].email,
                    dateRegistered = to[i].dateRegistered
                };

                string p_fullApplicantAddress = p_applicant.address;

                if (p_applicant.town != "")
                    p_fullApplicantAddress = p_fullApplicantAddress + ", " + p_applicant.town;

                if (p_applicant.zipCode != "")
                    p_fullApplicantAddress = p_fullApplicantAddress + ", " + p_applicant.zipCode;

                if (p_applicant.countryCode != "")
                    p_fullApplicantAddress = p_fullApplicantAddress + ", " + p_applicant.countryCode;

                if (p_applicant.phone != "")
                    p_fullApplicantAddress = p_fullApplicantAddress + ", " + "Tel: " + p_applicant.phone;

                if (p_applicant.fax != "")
                    p_fullApplicantAddress = p_fullApplicantAddress + ", " + "Fax: " + p_applicant.fax;

                if (p_applicant.email != "")
                    p_fullApplicantAddress = p_fullApplicantAddress + ", " + "Email: " + p_applicant.email;

                myView.Table.Rows.Add(p_applicant.name, p_fullApplicantAddress, p_applicant.dateRegistered);
            }

            return myView;
        }

        /// <summary>
        /// Seven columns, filled in the order of the Rows.Add call. effectiveDate and estimatedFee
        /// are shown as stored, without formatting.
        /// </summary>
        public DataView GetTransDetailsDataView(TransactionDetailsObject[] to)
        {
            DataView myView = new DataView(new DataTable("XmlData"));

            myView.Table.Columns.Add("Section");
            myView.Table.Columns.Add("Regulation");
            myView.Table.Columns.Add("TransactionCode");
            myView.Table.Columns.Add("Description");
            myView.Table.Columns.Add("EstimatedFee");
            myView.Table.Columns.Add("EffectiveDate");
            myView.Table.Columns.Add("DescriptionForDisplay");

            for (int i = 0; i < to.Length; i++)
            {
                TransactionDetailsObject p_transDetails = new TransactionDetailsObject()
                {
                    section = to[i].section,
                    regulation = to[i].regulation,
                    transactionCode = to[i].transactionCode,
                    transDescription = to[i].transDescription,
                    estimatedFee = to[i].estimatedFee,
                    effectiveDate = to[i].effectiveDate,
                    descriptionForDisplay = to[i].descriptionForDisplay,

                };

                myView.Table.Rows.Add(p_transDetails.section, p_transDetails.regulation, p_transDetails.transactionCode, p_transDetails.transDescription, p_transDetails.estimatedFee, p_transDetails.effectiveDate, p_transDetails.descriptionForDisplay);
            }

            return myView;
        }

        /// <summary>
        /// Rights variant of the transaction view. The CurrentTransaction and ProposedTransaction
        /// columns hold ApplicantToString text for the current and proposed applicants, which costs
        /// one countries file load per applicant in each row.
        /// </summary>
        public DataView GetTransDetailsDataView(RightsTransactionDetailsObject[] to)
        {
            DataView myView = new DataView(new DataTable("XmlData"));

            myView.Table.Columns.Add("Transaction");
            myView.Table.Columns.Add("Description");
            myView.Table.Columns.Add("Section");
            myView.Table.Columns.Add("Regulation");
            myView.Table.Columns.Add("EffectiveDate");
            myView.Table.Columns.Add("ReasonForApplication");
            myView.Table.Columns.Add("EstimatedFee");
            myView.Table.Columns.Add("CurrentTransaction");
            myView.Table.Columns.Add("ProposedTransaction");

            for (int i = 0; i < to.Length; i++)
            {
                RightsTransactionDetailsObject p_transDetails = new RightsTransactionDetailsObject()
                {
                    transactionCode = to[i].transactionCode,
                    transDescription = to[i].transDescription,
                    section = to[i].section,
                    regulation = to[i].regulation,
                    effectiveDate = to[i].effectiveDate,
                    reasonForApplication = to[i].reasonForApplication,
                    estimatedFee = to[i].estimatedFee,
                    currentApplicants = to[i].currentApplicants,
                    proposedApplicants = to[i].proposedApplicants,
                    recAttachments = to[i].recAttachments
                };

                myView.Table.Rows.Add(p_transDetails.transactionCode, p_transDetails.transDescription, p_transDetails.section,
                    p_transDetails.regulation, p_transDetails.effectiveDate, p_transDetails.reasonForApplication, p_transDetails.estimatedFee,
                    ApplicantToString(p_transDetails.currentApplicants),
                    ApplicantToString(p_transDetails.proposedApplicants)
                    );
            }

            return myView;
        }

        /// <summary>
        /// Reads ProductVersion from the file version resource of the executing assembly's file.
        /// This can differ from AssemblyVersion, the assembly identity version used in error
        /// reports.
        /// </summary>
        public String GetCurrentCUBAVersion()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
            return fvi.ProductVersion;
        }

        #endregion

        #region FormattingFunctions

        /// <summary>
        /// Reformats a parseable date string as dd/MM/yyyy; for example, "2014-05-16" gives
        /// "16/05/2014". Anything unparseable, including null, gives "".
        /// </summary>
        public string CustomizeDate(string unformattedDate)
        {
            string returnString = "";
            try
            {
                returnString = DateTime.Parse(unformattedDate).Day.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Month.ToString("D2") + "/" + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception) {
                returnString = "";
            }
            return returnString;
        }

        /// <summary>
        /// Reformats a parseable date string as yyyy/MM/dd with zero-padded month and day. Text
        /// that fails to parse comes back unchanged, "" stays "", and null input returns null
        /// because null is not equal to "".
        /// </summary>
        public string CustomizeDateNoTime(string unformattedDate)
        {
            string returnString = "";
            try
            {
                returnString = DateTime.Parse(unformattedDate).Year.ToString() 
                    + "/" + DateTime.Parse(unformattedDate).Month.ToString("D2") 
                    + "/" + DateTime.Parse(unformattedDate).Day.ToString("D2");
            }
            catch (Exception)
            {
                if (unformattedDate != "")
                {
                    returnString = unformattedDate;
                }
                else
                {
                    returnString = "";
                }
            }
            return returnString;
        }

        /// <summary>
        /// Turns HTML character references back into characters; for example, "R&amp;amp;D" gives
        /// "R&amp;D".
        /// </summary>
        public string GetDecodedText(string inputText)
        {
            StringWriter sw = new StringWriter();
            HttpUtility.HtmlDecode(inputText, sw);
            return sw.ToString();
        }

        /// <summary>
        /// Escapes HTML-significant characters as entities; for example, "A&amp;B" gives
        /// "A&amp;amp;B" and "&lt;b&gt;" gives "&amp;lt;b&amp;gt;".
        /// </summary>
        public string GetEncodedText(string inputText)
        {
            return HttpUtility.HtmlEncode(inputText);
        }

        /// <summary>
        /// Lists the descriptions of attachments whose fileType, trimmed and ignoring case, is
        /// "oth", "doa" or "seq", in array order. Null input gives null, and input with no such
        /// attachments gives an empty array.
        /// </summary>
        public ProcessingObjects.AccompaningDocListObject[] GetDocumentAccompaningList(RecordAttachmentsObject[] recAttachments)
        {
            ProcessingObjects.AccompaningDocListObject[] returnValue = null;
            ProcessingObjects.AccompaningDocListObject p_recAccompDoc = new ProcessingObjects.AccompaningDocListObject();
            ArrayList p_documentArray = new ArrayList();

			if(recAttachments != null)
			{
				if (recAttachments != null)
	            {
	                for (int docCnt = 0; docCnt < recAttachments.Length; docCnt++)
	                {
	                    if (recAttachments[docCnt].fileType != null)
	                    {
	                        if (((recAttachments[docCnt].fileType.Trim().ToLower() == "oth")
	                            || (recAttachments[docCnt].fileType.Trim().ToLower() == "doa")) || (recAttachments[docCnt].fileType.Trim().ToLower() == "seq"))
	                        {
	                            p_recAccompDoc.listDescription = recAttachments[docCnt].fileDescription;
	                            p_documentArray.Add(p_recAccompDoc);
	                            // A fresh object is created after each add, so the list entries
	                            // never share one instance and later descriptions do not overwrite
	                            // earlier ones.
	                            p_recAccompDoc = new ProcessingObjects.AccompaningDocListObject();
	                        }
	                    }
	                }
	            }
				// The list holds only AccompaningDocListObject items, so CopyTo into an array of
				// that type succeeds.
				returnValue = new ProcessingObjects.AccompaningDocListObject[p_documentArray.Count];
            	p_documentArray.CopyTo(returnValue);
        		p_documentArray.Clear();
			}

            return returnValue;
        }

        /// <summary>
        /// Drops the first character, which callers use to strip a leading separator: ";A01B;C07D"
        /// becomes "A01B;C07D". "" stays "", but null throws on Remove.
        /// </summary>
        public string CleanUpValues(string unCleanValue)
        {
            string returnValue = "";

            if (unCleanValue != "")
            {
                returnValue = unCleanValue.Remove(0, 1);
            }

            return returnValue;
        }

        /// <summary>
        /// Gives the English month name and the year; for example, "2014-05-16" gives "May 2014".
        /// Unparseable input gives "".
        /// </summary>
        public string CustomizeToFullDate(string unformattedDate)
        {
            string returnString = "";
            try
            {
                returnString = GetFullMonth(DateTime.Parse(unformattedDate).Month) + " " + DateTime.Parse(unformattedDate).Year.ToString();
            }
            catch (Exception)
            {
                returnString = "";
            }
            return returnString;
        }
        //GetFormattedDays
        public string GetFormattedDay(string unformattedDate)
        {
            // Returns the day of the month with its English ordinal suffix: 1, 21 and 31 take
            // "st"; 2 and 22 take "nd"; 3 and 23 take "rd"; every other day takes "th". So 11, 12
            // and 13 read "11th", "12th" and "13th". Unparseable input gives "".
            string unformattedDay = "";
            string formattedDay = "";
            try
            {
                unformattedDay = DateTime.Parse(unformattedDate).Day.ToString();

                switch (int.Parse(unformattedDay))
                {
                    case 1:
                        formattedDay = unformattedDay + "st";
                        break;
                    case 21:
                        formattedDay = unformattedDay + "st";
                        break;
                    case 31:
                        formattedDay = unformattedDay + "st";
                        break;

                    case 2:
                        formattedDay = unformattedDay + "nd";
                        break;
                    case 22:
                        formattedDay = unformattedDay + "nd";
                        break;

                    case 3:
                        formattedDay = unformattedDay + "rd";
                        break;
                    case 23:
                        formattedDay = unformattedDay + "rd";
                        break;

                    default:
                        formattedDay = unformattedDay + "th";
                        break;

                }
            }
            catch (Exception)
            {
                formattedDay = "";
            }
            return formattedDay;
        }

        /// <summary>
        /// The name followed by a line break, or "" for a null object.
        /// </summary>
        public string NameChangedToString(NameChangeObject p_nameChange)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_nameChange != null)
            {
                sb.AppendLine(p_nameChange.name);
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// The registration date as dd/MM/yyyy plus a line break. A null object or an empty date
        /// gives "", and a date that CustomizeDate cannot parse still adds a line break.
        /// </summary>
        public string DateRegNameToString(NameChangeObject p_nameChange)
        {
            string returnString = "";
            try
            {
                StringBuilder sb = new StringBuilder();
                if (p_nameChange != null)
                {
                    if (p_nameChange.dateRegistered != "")
                    {
                        sb.AppendLine(CustomizeDate(p_nameChange.dateRegistered));
                    }
                }
                returnString += sb.ToString();
            }
            catch (Exception)
            {
                returnString = "";
            }
            return returnString;
        }

        /// <summary>
        /// Formats each applicant as a name line, then the address with ", town" when a town is
        /// set, then the country name from GetCountryName and a line break, then ", zip" on its own
        /// line when a zip is set. The country name follows the address or town text with no
        /// separator. A null array gives "".
        /// </summary>
        public string ApplicantToString(ApplicantObject[] p_applicantAddress)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_applicantAddress != null)
            {
                for (int x = 0; x < p_applicantAddress.Length; x++)
                {
                    sb.AppendLine(p_applicantAddress[x].name);
                    sb.Append(p_applicantAddress[x].address);
                    if (p_applicantAddress[x].town != "") sb.Append(", " + p_applicantAddress[x].town);
                    sb.AppendLine(GetCountryName(p_applicantAddress[x].countryCode));
                    if (p_applicantAddress[x].zipCode != "") sb.AppendLine(", " + p_applicantAddress[x].zipCode);
                }
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// Single-applicant version of the same layout. Each call also reloads the countries table
        /// once.
        /// </summary>
        public string ApplicantToString(ApplicantObject p_applicantAddress)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_applicantAddress != null)
            {
                sb.AppendLine(p_applicantAddress.name);
                sb.Append(p_applicantAddress.address);
                if (p_applicantAddress.town != "") sb.Append(", " + p_applicantAddress.town);
                sb.AppendLine(GetCountryName(p_applicantAddress.countryCode));
                if (p_applicantAddress.zipCode != "") sb.AppendLine(", " + p_applicantAddress.zipCode);

            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// One line per applicant name. CRLF pairs inside a name become spaces and the ends are
        /// trimmed, while a lone CR or LF is kept.
        /// </summary>
        public string ApplicantNameToString(ApplicantObject[] p_applicantAddress)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_applicantAddress != null)
            {
                for (int x = 0; x < p_applicantAddress.Length; x++)
                {
                    sb.AppendLine(p_applicantAddress[x].name.Replace("\r\n", " ").Trim());
                }
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// Single-applicant version: the flattened name plus a line break, or "" for null.
        /// </summary>
        public string ApplicantNameToString(ApplicantObject p_applicantAddress)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_applicantAddress != null)
            {
                sb.AppendLine(p_applicantAddress.name.Replace("\r\n", " ").Trim());
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// Address without the name: the street, then town and zip after ", " on one line, then the
        /// country name in upper case on the next line. Town is tested and written after
        /// flattening, while zip is tested flattened but written as stored.
        /// </summary>
        public string ApplicantNoNameToString(ApplicantObject p_applicantAddress)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_applicantAddress != null)
            {
                sb.Append(p_applicantAddress.address.Replace("\r\n", " ").Trim());
                if (p_applicantAddress.town.Replace("\r\n", " ").Trim() != "") sb.Append(", " + p_applicantAddress.town.Replace("\r\n", " ").Trim());
                if (p_applicantAddress.zipCode.Replace("\r\n", " ").Trim() != "") sb.Append(", " + p_applicantAddress.zipCode); 
                sb.AppendLine("");
                sb.Append(GetCountryName(p_applicantAddress.countryCode).ToUpper());
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// Writes the name, the address, a line of town and zip ending in the upper-cased country
        /// name, and an optional DocEx part. In each field, CR, LF and CRLF become spaces and the
        /// ends are trimmed, and these cleaned values are written back into the passed object, so
        /// the caller's object changes. Null name, address, town or zip fields throw.
        /// </summary>
        public string AddressToString(ApplicantObject p_addressForService)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_addressForService != null)
            {
                // CRLF is replaced first, so a pair becomes one space rather than two.
                p_addressForService.name = p_addressForService.name.Replace("\r\n", " ").Trim();
                p_addressForService.name = p_addressForService.name.Replace("\r", " ").Trim();
                p_addressForService.name = p_addressForService.name.Replace("\n", " ").Trim();
                sb.AppendLine(p_addressForService.name.Replace("\r\n", " ").Trim());
                
                p_addressForService.address = p_addressForService.address.Replace("\r\n", " ").Trim();
                p_addressForService.address = p_addressForService.address.Replace("\r", " ").Trim();
                p_addressForService.address = p_addressForService.address.Replace("\n", " ").Trim();
                sb.AppendLine(p_addressForService.address.Replace("\r\n", " ").Trim());
                
                p_addressForService.town = p_addressForService.town.Replace("\r\n", " ").Trim();
                p_addressForService.town = p_addressForService.town.Replace("\r", " ").Trim();
                p_addressForService.town = p_addressForService.town.Replace("\n", " ").Trim();
                // The town and the ", zip" part share the line that the country name finishes.
                if (p_addressForService.town.Replace("\r\n", " ").Trim() != "") sb.Append(p_addressForService.town.Replace("\r\n", " ").Trim() + " ");
                
                p_addressForService.zipCode = p_addressForService.zipCode.Replace("\r\n", " ").Trim();
                p_addressForService.zipCode = p_addressForService.zipCode.Replace("\r", " ").Trim();
                p_addressForService.zipCode = p_addressForService.zipCode.Replace("\n", " ").Trim();
                if (p_addressForService.zipCode.Replace("\r\n", " ").Trim() != "") sb.Append(", " + p_addressForService.zipCode + " ");
                
                sb.AppendLine(GetCountryName(p_addressForService.countryCode).Trim().ToUpper());
                // docEx may be null. Only a value that is not blank adds the "DocEx :" text.
                if(p_addressForService.docEx!=null){
                if (p_addressForService.docEx.Trim() != "") sb.Append("DocEx :" + p_addressForService.docEx);
            }
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// The name goes on the first line, then the address. When displayOwnCountry is false, the
        /// town, zip and country name follow after commas. Like AddressToString, it writes the
        /// flattened fields back into the passed object.
        /// </summary>
        public string ApplicantAddressToString(ApplicantObject p_applicantAddress)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_applicantAddress != null)
            {
                p_applicantAddress.name = p_applicantAddress.name.Replace("\r\n", " ").Trim();
                p_applicantAddress.name = p_applicantAddress.name.Replace("\r", " ").Trim();
                p_applicantAddress.name = p_applicantAddress.name.Replace("\n", " ").Trim();
                sb.AppendLine(p_applicantAddress.name.Replace("\r\n", " ").Trim());

                p_applicantAddress.address = p_applicantAddress.address.Replace("\r\n", " ").Trim();
                p_applicantAddress.address = p_applicantAddress.address.Replace("\r", " ").Trim();
                p_applicantAddress.address = p_applicantAddress.address.Replace("\n", " ").Trim();
                sb.Append(p_applicantAddress.address.Replace("\r\n", " ").Trim());

                // When displayOwnCountry is true, only the name and street address are written,
                // and town and zip stay unchanged in the object.
                if (p_applicantAddress.displayOwnCountry == false)
                {
                    p_applicantAddress.town = p_applicantAddress.town.Replace("\r\n", " ").Trim();
                    p_applicantAddress.town = p_applicantAddress.town.Replace("\r", " ").Trim();
                    p_applicantAddress.town = p_applicantAddress.town.Replace("\n", " ").Trim();
                    if (p_applicantAddress.town.Replace("\r\n", " ").Trim() != "") sb.Append(", " + p_applicantAddress.town.Replace("\r\n", " ").Trim() + ", ");
                    p_applicantAddress.zipCode = p_applicantAddress.zipCode.Replace("\r\n", " ").Trim();
                    p_applicantAddress.zipCode = p_applicantAddress.zipCode.Replace("\r", " ").Trim();
                    p_applicantAddress.zipCode = p_applicantAddress.zipCode.Replace("\n", " ").Trim();
                    if (p_applicantAddress.zipCode.Replace("\r\n", " ").Trim() != "") sb.Append(p_applicantAddress.zipCode.Replace("\r\n", " ").Trim() + ", ");
                    sb.Append(GetCountryName(p_applicantAddress.countryCode));
                }
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// The same as ApplicantAddressToString, but on a single line: every part is separated by
        /// ", ", and the country name always gets a leading comma.
        /// </summary>
        public string ApplicantAddressToStringCompressed(ApplicantObject p_applicantAddress)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_applicantAddress != null)
            {
                p_applicantAddress.name = p_applicantAddress.name.Replace("\r\n", " ").Trim();
                p_applicantAddress.name = p_applicantAddress.name.Replace("\r", " ").Trim();
                p_applicantAddress.name = p_applicantAddress.name.Replace("\n", " ").Trim();
                sb.Append(p_applicantAddress.name.Replace("\r\n", " ").Trim() + ", ");

                p_applicantAddress.address = p_applicantAddress.address.Replace("\r\n", " ").Trim();
                p_applicantAddress.address = p_applicantAddress.address.Replace("\r", " ").Trim();
                p_applicantAddress.address = p_applicantAddress.address.Replace("\n", " ").Trim();
                sb.Append(p_applicantAddress.address.Replace("\r\n", " ").Trim());

                if (p_applicantAddress.displayOwnCountry == false)
                {
                    p_applicantAddress.town = p_applicantAddress.town.Replace("\r\n", " ").Trim();
                    p_applicantAddress.town = p_applicantAddress.town.Replace("\r", " ").Trim();
                    p_applicantAddress.town = p_applicantAddress.town.Replace("\n", " ").Trim();
                    if (p_applicantAddress.town.Replace("\r\n", " ").Trim() != "") sb.Append(", " + p_applicantAddress.town.Replace("\r\n", " ").Trim());
                    p_applicantAddress.zipCode = p_applicantAddress.zipCode.Replace("\r\n", " ").Trim();
                    p_applicantAddress.zipCode = p_applicantAddress.zipCode.Replace("\r", " ").Trim();
                    p_applicantAddress.zipCode = p_applicantAddress.zipCode.Replace("\n", " ").Trim();
                    if (p_applicantAddress.zipCode.Replace("\r\n", " ").Trim() != "") sb.Append(", " + p_applicantAddress.zipCode.Replace("\r\n", " ").Trim());
                    sb.Append(", " + GetCountryName(p_applicantAddress.countryCode));
                }
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// The inventor name, flattened, plus ", country name" when a country code is set.
        /// </summary>
        public string InventorToString(ApplicantObject p_inventorAddress)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            if (p_inventorAddress != null)
            {
                sb.Append(p_inventorAddress.name.Replace("\r\n", " ").Trim());
                if (p_inventorAddress.countryCode != "") sb.Append(", " + GetCountryName(p_inventorAddress.countryCode));
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// Joins section, class and subclass of each IPC number with ";" separators; for example,
        /// A/01/B and C/07/D give "A01B;C07D". Null input gives "".
        /// </summary>
        public string IPCNumberToString(IPCNumberObject[] p_ipcNumber)
        {
            string returnString = "";
            if (p_ipcNumber != null)
            {
                for (int x = 0; x < p_ipcNumber.Length; x++)
                {
                    // Each entry is prefixed with ";", and CleanUpValues then removes only the
                    // first one.
                    returnString = returnString + ";" + p_ipcNumber[x].section + p_ipcNumber[x].ipcClass + p_ipcNumber[x].subClass;
                }
                returnString = CleanUpValues(returnString);
            }
            return returnString;
        }

        /// <summary>
        /// Joins each non-null author as name, address, then town, country code, zip, phone, fax
        /// and email where set, each prefixed with ", ", and ends each author with "; ". The
        /// address is appended straight after the name. A null array throws on Length.
        /// </summary>
        public string AuthorToString(ApplicantObject[] p_author)
        {
            string returnString = "";
            StringBuilder sb = new StringBuilder();
            for (int x = 0; x < p_author.Length; x++)
            {
                if (p_author[x] != null)
                {
                    sb.Append(p_author[x].name);
                    if (p_author[x].address != "") sb.Append(p_author[x].address);
                    if (p_author[x].town != "") sb.Append(", " + p_author[x].town);
                    if (p_author[x].countryCode != "") sb.Append(", " + p_author[x].countryCode);
                    if (p_author[x].zipCode != "") sb.Append(", " + p_author[x].zipCode);

                    if (p_author[x].phone != "") sb.Append(", Phone :" + p_author[x].phone);
                    if (p_author[x].fax != "") sb.Append(", Fax :" + p_author[x].fax);
                    if (p_author[x].email != "") sb.Append(", Email :" + p_author[x].email);
                    sb.Append("; ");
                }
            }
            returnString += sb.ToString();
            return returnString;
        }

        /// <summary>
        /// Joins non-null player names after "; " separators, then drops the first character. So
        /// "Ann" and "Bob" give " Ann; Bob", with a leading space. Empty or all-null input gives
        /// "".
        /// </summary>
        public string PlayerToString(PersonPlayerObject[] p_player)
        {
            string returnString = "";
            for (int x = 0; x < p_player.Length; x++)
            {
                if (p_player[x] != null)
                {
                    returnString = returnString + "; " + p_player[x].name;
                }
            }
            return CleanUpValues(returnString);
        }

        /// <summary>
        /// Same as DateRegNameToString, for an applicant's registration date.
        /// </summary>
        public string DateRegAppToString(ApplicantObject p_addressForService)
        {
            string returnString = "";
            try
            {
                StringBuilder sb = new StringBuilder();
                if (p_addressForService != null)
                {
                    if (p_addressForService.dateRegistered != "")
                    {
                        sb.AppendLine(CustomizeDate(p_addressForService.dateRegistered));
                    }
                }
                returnString += sb.ToString();
            }
            catch (Exception)
            {
                returnString = "";
            }
            return returnString;
        }



        /// <summary>
        /// Two decimals, rounded, with the current culture's decimal separator; for example, 3.456
        /// gives "3.46" and 2 gives "2.00".
        /// </summary>
        public string DecimalFormat(double myNumber)
        {
            string returnValue = "";
            try
            {
                returnValue = String.Format("{0:0.00}", myNumber);
            }
            catch (Exception)
            {
                returnValue = "0.00";
            }
            return returnValue;
        }

        /// <summary>
        /// True when DateTime.Parse accepts the text under the current culture. "" gives false
        /// without parsing, and null fails the parse and gives false.
        /// </summary>
        public bool IsValidDate(string dateString)
        {
            bool returnValue = false;
            if (dateString != "")
            {
                try
                {
                    DateTime testDateTime = DateTime.Parse(dateString);
                    returnValue = true;
                }
                catch (Exception)
                {
                    returnValue = false;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// True when any attachment's fileType equals docCode, ignoring case; the loop stops at the
        /// first match. A null docCode throws once an attachment with a fileType is reached.
        /// </summary>
        public bool DocumentExists(RecordAttachmentsObject[] p_recAttachObj, string docCode)
        {
            bool returnValue = false;
            if (p_recAttachObj != null)
            {
                if (p_recAttachObj.Length > 0)
                {
                    for (int x = 0; x < p_recAttachObj.Length; x++)
                    {
                        if (p_recAttachObj[x].fileType != null)
                        {
                            if (p_recAttachObj[x].fileType.ToLower() == docCode.ToLower())
                            {
                                returnValue = true;
                                break;
                            }
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the priority claim with the earliest priorityDate, keeping the first one on
        /// ties; a single entry is returned without parsing. Null or empty input returns a new
        /// empty PriorityObject rather than null. A date that does not parse throws FormatException
        /// to the caller.
        /// </summary>
        public PriorityObject EarliestPriority(PriorityObject[] priority)
        {
            PriorityObject returnedValue = new PriorityObject();
            if (priority != null)
            {
                if (priority.Length > 1)
                {
                    returnedValue = priority[0];
                    for (int x = 0; x < priority.Length; x++)
                    {
                        if (DateTime.Parse(returnedValue.priorityDate) > DateTime.Parse(priority[x].priorityDate))
                        {
                            returnedValue = priority[x];
                        }
                    }
                }
                else if (priority.Length == 1)
                {
                    returnedValue = priority[0];
                }
            }
            return returnedValue;
        }

        /// <summary>
        /// Saves an Image as GIF bytes under imagePath + imageName + extension and returns the full
        /// path. All dots are removed from the extension before one is prepended, so "jpg" and
        /// ".jpg" both give ".jpg". A null extension writes nothing but still returns the full
        /// path, without an extension. Failures are rethrown.
        /// </summary>
        public string SaveImageToDisk(Image imageBlob, string imgExtension, string imageName, string imagePath)
        {
            try
            {
                byte[] imageData = imageToByteArray(imageBlob);
                if (imgExtension != null)
                {
                    imgExtension = "." + imgExtension.Replace(".", "");

                    MemoryStream ms = new MemoryStream(imageData, 0, imageData.Length);
                    ms.Write(imageData, 0, imageData.Length);
                    // imagePath is joined by concatenation, so it needs a trailing separator for
                    // the file to land inside that folder.
                    System.IO.FileStream fs = System.IO.File.OpenWrite(imagePath + imageName + imgExtension);
                    fs.Write(imageData, 0, imageData.Length);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // GetFullPath resolves a relative imagePath against the current directory, so the
            // returned path is absolute.
            return Path.GetFullPath(imagePath + imageName + imgExtension);
        }

        /// <summary>
        /// True for any drawing object that is not null; its content is not checked.
        /// </summary>
        public bool ImageExists(DrawingObject p_drawingObj)
        {
            bool returnValue = false;

            if (p_drawingObj != null)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// True when any transaction detail's code equals reqType, ignoring case. A null object, or
        /// null or empty details, give false.
        /// </summary>
        public bool P4RequestExists(P4RequestToRegistrarObject p4_requestObj, string reqType)
        {
            bool returnValue = false;
            if (p4_requestObj != null)
            {
                if (p4_requestObj.transactionDetails != null)
                {
                    if (p4_requestObj.transactionDetails.Length > 0)
                    {
                        for (int x = 0; x < p4_requestObj.transactionDetails.Length; x++)
                        {
                            if (p4_requestObj.transactionDetails[x].transactionCode != null)
                            {
                                if (p4_requestObj.transactionDetails[x].transactionCode.ToLower() == reqType.ToLower())
                                {
                                    returnValue = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// The same selection as GetDocumentAccompaningList, taking the attachments from a P1
        /// complete object. A null object gives null, and a null attachment list gives an empty
        /// array.
        /// </summary>
        public AccompaningDocListObject[] GetPatentAccompaningListP1C(P1CompleteObject p_pt1Object)
        {
            AccompaningDocListObject[] recAccompDocls = null;
            AccompaningDocListObject p_recAccompDoc = new AccompaningDocListObject();
            ArrayList p_documentArray = new ArrayList();

            if (p_pt1Object != null)
            {
                if (p_pt1Object.recAttachments != null)
                {
                    for (int docCnt = 0; docCnt < p_pt1Object.recAttachments.Length; docCnt++)
                    {
                        if (p_pt1Object.recAttachments[docCnt].fileType != null)
                        {
                            if (((p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "oth")
                                || (p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "doa")) || (p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "seq"))
                            {
                                p_recAccompDoc.listDescription = p_pt1Object.recAttachments[docCnt].fileDescription;
                                p_documentArray.Add(p_recAccompDoc);
                                p_recAccompDoc = new AccompaningDocListObject();
                            }
                        }
                    }
                }
                recAccompDocls = new AccompaningDocListObject[p_documentArray.Count];
                p_documentArray.CopyTo(recAccompDocls);
                p_documentArray.Clear();
            }
            return recAccompDocls;
        }

        /// <summary>
        /// The same selection for a P1 provisional object, with the same null and empty results.
        /// </summary>
        public AccompaningDocListObject[] GetPatentAccompaningListP1P(P1ProvisionalObject p_pt1Object)
        {
            AccompaningDocListObject[] recAccompDocls = null;
            AccompaningDocListObject p_recAccompDoc = new AccompaningDocListObject();
            ArrayList p_documentArray = new ArrayList();

            if (p_pt1Object != null)
            {
                if (p_pt1Object.recAttachments != null)
                {
                    for (int docCnt = 0; docCnt < p_pt1Object.recAttachments.Length; docCnt++)
                    {
                        if (p_pt1Object.recAttachments[docCnt].fileType != null)
                        {
                            if (((p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "oth")
                                || (p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "doa")) || (p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "seq"))
                            {
                                p_recAccompDoc.listDescription = p_pt1Object.recAttachments[docCnt].fileDescription;
                                p_documentArray.Add(p_recAccompDoc);
                                p_recAccompDoc = new AccompaningDocListObject();
                            }
                        }
                    }
                }
                recAccompDocls = new AccompaningDocListObject[p_documentArray.Count];
                p_documentArray.CopyTo(recAccompDocls);
                p_documentArray.Clear();
            }
            return recAccompDocls;
        }

        /// <summary>
        /// The P25 variant also accepts fileType "ass", besides "oth", "doa" and "seq".
        /// </summary>
        public AccompaningDocListObject[] GetPatentAccompaningListP25(P25PCTObject p_pt1Object)
        {
            AccompaningDocListObject[] recAccompDocls = null;
            AccompaningDocListObject p_recAccompDoc = new AccompaningDocListObject();
            ArrayList p_documentArray = new ArrayList();

            if (p_pt1Object != null)
            {
                if (p_pt1Object.recAttachments != null)
                {
                    for (int docCnt = 0; docCnt < p_pt1Object.recAttachments.Length; docCnt++)
                    {
                        if (p_pt1Object.recAttachments[docCnt].fileType != null)
                        {
                            if (((p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "oth")
                                || (p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "doa") 
                                || (p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "seq")
                                || (p_pt1Object.recAttachments[docCnt].fileType.Trim().ToLower() == "ass")))
                            {
                                p_recAccompDoc.listDescription = p_pt1Object.recAttachments[docCnt].fileDescription;
                                p_documentArray.Add(p_recAccompDoc);
                                p_recAccompDoc = new AccompaningDocListObject();
                            }
                        }
                    }
                }
                recAccompDocls = new AccompaningDocListObject[p_documentArray.Count];
                p_documentArray.CopyTo(recAccompDocls);
                p_documentArray.Clear();
            }
            return recAccompDocls;
        }

        /// <summary>
        /// Gives the same output as IPCNumberToString, but CleanUpValues runs even for null input,
        /// which still gives "" because the string stays empty.
        /// </summary>
        public string FormatPTOIPC(IPCNumberObject[] internationalClassificationNumber)
        {
            string returnString = "";
            if (internationalClassificationNumber != null)
            {
                for (int x = 0; x < internationalClassificationNumber.Length; x++)
                {
                    returnString = returnString + ";" + internationalClassificationNumber[x].section + internationalClassificationNumber[x].ipcClass + internationalClassificationNumber[x].subClass;
                }
            }
            return CleanUpValues(returnString);
        }

        /// <summary>
        /// Encodes as GIF whatever the source format, so both image save methods write GIF bytes
        /// even under another extension. A null image throws.
        /// </summary>
        private byte[] imageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }

        /// <summary>
        /// 1 to 12 give English month names, and any other number gives "".
        /// </summary>
        private string GetFullMonth(int p_month)
        {
            string month = "";
            switch (p_month)
            {
                case 1: month = "January"; break;
                case 2: month = "February"; break;
                case 3: month = "March"; break;
                case 4: month = "April"; break;
                case 5: month = "May"; break;
                case 6: month = "June"; break;
                case 7: month = "July"; break;
                case 8: month = "August"; break;
                case 9: month = "September"; break;
                case 10: month = "October"; break;
                case 11: month = "November"; break;
                case 12: month = "December"; break;
            }
            return month;
        }
        #endregion

        #region EJournalFunctions

        /// <summary>
        /// Fetches one trademark journal record by application number from the journal web service.
        /// It copies the number, denomination, class, goods and services, endorsement, dates,
        /// device flag and drawing into a new object marked noError true. A null result returns a
        /// freshly constructed object instead. Web service failures are not caught and reach the
        /// caller.
        /// </summary>
        public TorteVik.EJournalApplicationWS.PublicTradeMarkObject getPublicTMAtObject(string applicationNo)
        {
            TorteVik.EJournalApplicationWS.PublicTradeMarkObject returnObj = new TorteVik.EJournalApplicationWS.PublicTradeMarkObject();
            TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoapClient webServiceAS = new TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoapClient();
            // The process-wide TLS 1.2 setting must be in place before the call below opens its
            // connection.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            TorteVik.EJournalApplicationWS.PublicTradeMarkObject p_tradeMarkAtSearch = new TorteVik.EJournalApplicationWS.PublicTradeMarkObject();

            ArrayList tradeMarkObjList = new ArrayList();
            ArrayList tradeMarkObjTransList = new ArrayList();
            ArrayList tradeMarkObjCorrespondenceList = new ArrayList();

            TorteVik.EJournalApplicationWS.PublicTradeMarkObject trademarkSearchResults = webServiceAS.GetJournalTrademarkObject(applicationNo,"","","YOUR_SERVICE_KEY");

            if (trademarkSearchResults != null)
            {
                p_tradeMarkAtSearch.applicationNumber = trademarkSearchResults.applicationNumber;
                p_tradeMarkAtSearch.denomination = trademarkSearchResults.denomination;
                p_tradeMarkAtSearch.tmClass = trademarkSearchResults.tmClass;
                p_tradeMarkAtSearch.goodsAndServices = trademarkSearchResults.goodsAndServices;
                p_tradeMarkAtSearch.endorsement = trademarkSearchResults.endorsement;
                p_tradeMarkAtSearch.applicationDate = trademarkSearchResults.applicationDate;
                p_tradeMarkAtSearch.acceptanceDate = trademarkSearchResults.acceptanceDate;
                p_tradeMarkAtSearch.displayDevice = trademarkSearchResults.displayDevice;
                p_tradeMarkAtSearch.drawing = trademarkSearchResults.drawing;

                // noError is set only when a record came back, so callers can tell a found record
                // from the empty default object.
                p_tradeMarkAtSearch.noError = true;

                returnObj = p_tradeMarkAtSearch;
            }

            return returnObj;
        }
        
        #endregion

        #endregion

    }
}

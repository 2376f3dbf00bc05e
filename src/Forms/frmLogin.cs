/*
 * Runs the login window. On Login it first makes sure the configured working folders exist and, if
 * a setting allows it, deletes cached document and image files. It then asks the web service
 * whether the running client version is current, and authenticates the user either from a local
 * XML log of earlier logins (when offline use is allowed) or against the web service. A successful
 * login writes the user name, password hash and IDs into static GlobalVariables fields, sets
 * loggedIN and closes the form; a failure shows text in lblErrorMessage and leaves the form open
 * for another try. LoadUserXMLData filters the log file and GetLastLoginDetails packs one matching
 * entry into a semicolon-separated string, which btnLogin_Click splits by position. Cancel and
 * Alt+F4 end the whole application.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Configuration;
using System.Security.Cryptography;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Forms
{
    public partial class frmLogin : Form
    {
        /// <summary>
        /// File helper that ClearTemporaryDocuments uses to list and remove files by directory and
        /// pattern.
        /// </summary>
        private FileSystem fs = new FileSystem();
        /// <summary>
        /// Shared helper that supplies config values by key, the password hash, the connection
        /// check and the user log writer used throughout the login flow.
        /// </summary>
        private CommonModules cm = new CommonModules();
        private GlobalVariables gv = new GlobalVariables();

        public frmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exits the whole application rather than only closing this form, so the window never
        /// closes with GlobalVariables.loggedIN left unset while the program keeps running.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Application.Exit();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Creates each folder named by an appSettings key when it is absent.
        /// Directory.CreateDirectory also builds any missing parent folders. The order matters:
        /// everything runs in one try, so if a key is missing (AppSettings returns null,
        /// Directory.Exists gives false and CreateDirectory throws), every folder later in this
        /// list is also left uncreated.
        /// </summary>
        private void CreateFolders()
        {
            try
            {
                if (Directory.Exists(ConfigurationManager.AppSettings["unsubmittedDirectory"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["unsubmittedDirectory"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["userLogPath"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["userLogPath"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["sourceDirectory"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["sourceDirectory"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["errorDirectory"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["errorDirectory"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["verifiedXMLPath"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["verifiedXMLPath"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["submittedDirectory"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["submittedDirectory"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["deletedDirectory"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["deletedDirectory"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["verifiedBackUp"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["verifiedBackUp"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["uploadLogFolder"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["uploadLogFolder"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["defaultXMLSource"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["defaultXMLSource"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["cubaUpdatesFolder"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["cubaUpdatesFolder"]);
                }

                //Additional EJO Directories
                if (Directory.Exists(ConfigurationManager.AppSettings["errorEJODirectory"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["errorEJODirectory"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["unsubmittedEJODirectory"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["unsubmittedEJODirectory"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["verifiedEJOXMLPath"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["verifiedEJOXMLPath"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["submittedEJODirectory"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["submittedEJODirectory"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["verifiedEJOBackUp"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["verifiedEJOBackUp"]);
                }

                //digital policies documents and images
                if (Directory.Exists(ConfigurationManager.AppSettings["TMDocuments"]) == false)
	            {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["TMDocuments"]);
	            }
                if (Directory.Exists(ConfigurationManager.AppSettings["PTDocuments"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["PTDocuments"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["DSDocuments"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["DSDocuments"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["CPDocuments"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["CPDocuments"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["TMImages"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["TMImages"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["PTImages"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["PTImages"]);
                }
                if (Directory.Exists(ConfigurationManager.AppSettings["DSImages"]) == false)
                {
                    Directory.CreateDirectory(ConfigurationManager.AppSettings["DSImages"]);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Empties the cached files in the document folders (by the pdf pattern) and in the image
        /// folders (by the jpeg, jpg, bmp and png patterns). It skips any folder that does not
        /// exist. All the work sits in one try, so a failure on any file stops the rest of the
        /// cleanup, and files already removed stay removed.
        /// </summary>
        private void ClearTemporaryDocuments()
        {
            ArrayList arrFiledList = new ArrayList();
            try
            {
                //TM
                if (Directory.Exists(ConfigurationManager.AppSettings["TMDocuments"]) == true)
                {
                    // The search pattern comes from the config entry whose key is the enum
                    // member's name, so FileExtensions.pdfFiles looks up "pdfFiles"; the same
                    // holds for each listing below.
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["TMDocuments"], cm.GetConfig(FileExtensions.pdfFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                }
                //PT
                if (Directory.Exists(ConfigurationManager.AppSettings["PTDocuments"]) == true)
                {
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["PTDocuments"], cm.GetConfig(FileExtensions.pdfFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                }
                //DS
                if (Directory.Exists(ConfigurationManager.AppSettings["DSDocuments"]) == true)
                {
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["DSDocuments"], cm.GetConfig(FileExtensions.pdfFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                }
                //CP
                if (Directory.Exists(ConfigurationManager.AppSettings["CPDocuments"]) == true)
                {
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["CPDocuments"], cm.GetConfig(FileExtensions.pdfFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                }
                //TM
                if (Directory.Exists(ConfigurationManager.AppSettings["TMImages"]) == true)
                {
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["TMImages"], cm.GetConfig(FileExtensions.jpegFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["TMImages"], cm.GetConfig(FileExtensions.jpgFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["TMImages"], cm.GetConfig(FileExtensions.bmpFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["TMImages"], cm.GetConfig(FileExtensions.pngFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                }
                //PT
                if (Directory.Exists(ConfigurationManager.AppSettings["PTImages"]) == true)
                {
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["PTImages"], cm.GetConfig(FileExtensions.jpegFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["PTImages"], cm.GetConfig(FileExtensions.jpgFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["PTImages"], cm.GetConfig(FileExtensions.bmpFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["PTImages"], cm.GetConfig(FileExtensions.pngFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                }
                //DS
                if (Directory.Exists(ConfigurationManager.AppSettings["DSImages"]) == true)
                {
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["DSImages"], cm.GetConfig(FileExtensions.jpegFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["DSImages"], cm.GetConfig(FileExtensions.jpgFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["DSImages"], cm.GetConfig(FileExtensions.bmpFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                    arrFiledList = fs.GetFiles(ConfigurationManager.AppSettings["DSImages"], cm.GetConfig(FileExtensions.pngFiles.ToString()));
                    foreach (FileObject file in arrFiledList)
                    {
                        fs.RemoveFile(file.DirectoryPath, file.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Runs the whole login in order: folders, optional cleanup, version check, then either the
        /// offline-first path or the service-only path, depending on the allowOfflineUser switch.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // A new service client is built on each click from the "ApplicationServicesSoap"
            // endpoint configuration, with the address taken from the webServiceURL app setting.
            ApplicationServicesSoapClient CUBAApplicationWS = new ApplicationServicesSoapClient("ApplicationServicesSoap", ConfigurationManager.AppSettings["webServiceURL"]);
            // Sets TLS 1.2 for every later HTTP connection in the process; it has to happen before
            // the first service call below.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Replaced by an error message on failure. On success the form closes with this text
            // still in place, and it also stays when the outer catch shows its message box.
            lblErrorMessage.Text = "Please wait......";
            userProfileResult uProfileResult = new userProfileResult();
            // Number of days a stored offline login stays valid. For example, with 30 an entry
            // whose last login was 29 days ago passes, while one from 31 days ago sends the user
            // on to the online login.
            int daysDifference = int.Parse(cm.GetConfig(NumericSettings.userHistoryLife.ToString()));
            try
            {
                // Runs before anything touches the user log, so the userLogPath folder exists by
                // the time AddNewUserLog writes to it.
                CreateFolders();
                // bool.Parse accepts only "true" or "false", in any letter case; any other value
                // throws, and the outer catch ends the login attempt.
                if (bool.Parse(cm.GetConfig(Switches.clearTempFiles.ToString())) == true)
                {
                    ClearTemporaryDocuments();
                }
                // connError marks a failed update call; verFound marks an exact match between the
                // service's version and the local one.
                bool connError = false;
                bool verFound = false;
                string currentVersion = cm.GetCurrentCUBAVersion();
                CUBAVersionResponse currentVersDetails = new CUBAVersionResponse();

                //Start Check Cuba App Update
                try
                {
                    // Any exception from the update call counts as a connection problem and does
                    // not stop the login; currentVersDetails then keeps the empty object created
                    // above, which is not null.
                    currentVersDetails = CUBAApplicationWS.CheckCUBAUpdates(currentVersion);
                }
                catch (Exception)
                {
                    connError = true;
                }

                // The match is plain string equality, so "1.2" and "1.2.0" count as different
                // versions.
                if (currentVersDetails != null)
                {
                    if (currentVersDetails.versionNumber != null)
                    {
                        if (currentVersDetails.versionNumber == currentVersion)
                        {
                            verFound = true;
                        }
                    }
                }
                // There are three outcomes. If a reply came back and did not match, the
                // newer-version notice shows the number and link from that reply. If the call
                // threw, the offline notice is shown. If the versions matched, or the service
                // returned null without an error, no message is shown.
                if (verFound == false && connError == false && currentVersDetails != null)
                {
                    MessageBox.Show("A newer version of CUBA Desktop Client [" + currentVersDetails.versionNumber + "] is available.  You can download CUBA Desktop Client from " + currentVersDetails.versionLink, "CUBA Desktop Client update.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (verFound == false && connError == true)
                {
                    MessageBox.Show("Your CUBA Desktop Client version could not be verified. Please check internet connectivity. You are now logged on in offline mode. A newer version of CUBA Desktop Client could be available. ", "CUBA Desktop Client Version.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                //End Check Cuba App Update
                if (bool.Parse(cm.GetConfig(Switches.allowOfflineUser.ToString())) == true)
                {
                    //Start check if username and password is in the file.
                    string logDetails = GetLastLoginDetails(txtUsername.Text, cm.GetMD5Hash(txtPassword.Text));
                    // logDetails has the form name;hash;date;UID;OGID;Deleted. When no entry
                    // matches it is empty, and Split returns a single empty element; for any
                    // non-empty user name the first comparison below then fails and short-circuits
                    // before index 1 is read, so control falls through to the online login.
                    string[] splitString = logDetails.ToString().Split(char.Parse(";"));
                    // Offline acceptance needs all four conditions: matching name, matching hash,
                    // a last login within daysDifference days, and Deleted false. DateTime.Parse
                    // uses the current culture, so the stored date must be readable in that
                    // culture, or the outer catch is reached.
                    if (splitString[0] == txtUsername.Text && splitString[1] == cm.GetMD5Hash(txtPassword.Text) && (System.DateTime.Now - DateTime.Parse(splitString[2])) < TimeSpan.FromDays(daysDifference) && bool.Parse(splitString[5]) == false)
                    {
                        // Sets the same globals as the online path, but the IDs come from the
                        // stored UID and OGID fields instead of a service reply.
                        GlobalVariables.userAccountPWD = cm.GetMD5Hash(txtPassword.Text);
                        GlobalVariables.userAccount = txtUsername.Text;
                        GlobalVariables.userPKID = splitString[3];
                        GlobalVariables.userOrgPKID = splitString[4];
                        GlobalVariables.loggedIN = true;
                        this.Close();
                    }
                    else
                    {
                        // Only the exact string "OK" from CheckConnection counts as reachable; any
                        // other result shows the connection failure message.
                        if (cm.CheckConnection(cm.GetConfig(wsURLs.webServiceURL.ToString())) == "OK")
                        {
                            // Sends the hash from cm.GetMD5Hash, never the typed password,
                            // together with GlobalVariables.servKey; a fault thrown by the service
                            // ends up in the outer catch.
                            uProfileResult = CUBAApplicationWS.SSO_UserLoginNEW(txtUsername.Text, cm.GetMD5Hash(txtPassword.Text), GlobalVariables.servKey);
                            // On success the entry is added to the user log before the globals are
                            // set, so the next offline attempt can find it. The log path is the
                            // folder setting joined directly to the file name, so that folder
                            // setting has to end with a path separator.
                            if (uProfileResult.noError == true)
                            {
                                //Store user details
                                cm.AddNewUserLog(cm.GetConfig(LocalFolders.userLogPath.ToString()) + cm.GetConfig(XMLFileNames.userLogFile.ToString()), txtUsername.Text, cm.GetMD5Hash(txtPassword.Text), uProfileResult.userProfile.userPKID.ToString(), uProfileResult.userProfile.agentCode, uProfileResult.userProfile.userEmailAccount, uProfileResult.userProfile.userOrganisationName);
                                GlobalVariables.userAccountPWD = cm.GetMD5Hash(txtPassword.Text);
                                GlobalVariables.userAccount = txtUsername.Text;
                                GlobalVariables.userPKID = uProfileResult.userProfile.userPKID.ToString();
                                GlobalVariables.userOrgPKID = uProfileResult.userProfile.agentCode;
                                GlobalVariables.loggedIN = true;
                                this.Close();
                            }
                            else
                            {
                                // Shows the service's own error text and keeps the form open for
                                // another attempt.
                                lblErrorMessage.Text = uProfileResult.errorMessage;
                            }
                        }
                        else
                        {
                            // Reached when the local log did not match and the server is
                            // unreachable, so the user cannot log in either way.
                            lblErrorMessage.Text = "Failed to connect to remote server.";
                        }
                    }
                }
                else
                {
                    //Normal Login
                    if (cm.CheckConnection(cm.GetConfig(wsURLs.webServiceURL.ToString())) == "OK")
                    {
                        // With offline use switched off, every login goes to the service; the
                        // reply is handled the same way as in the offline fallback above.
                        uProfileResult = CUBAApplicationWS.SSO_UserLoginNEW(txtUsername.Text, cm.GetMD5Hash(txtPassword.Text), GlobalVariables.servKey);

                        // On success the entry is logged and the globals are set in the same order
                        // as the fallback branch.
                        if (uProfileResult.noError == true)
                        {
                            //Store user details
                            cm.AddNewUserLog(cm.GetConfig(LocalFolders.userLogPath.ToString()) + cm.GetConfig(XMLFileNames.userLogFile.ToString()), txtUsername.Text, cm.GetMD5Hash(txtPassword.Text), uProfileResult.userProfile.userPKID.ToString(), uProfileResult.userProfile.agentCode, uProfileResult.userProfile.userEmailAccount, uProfileResult.userProfile.userOrganisationName);

                            GlobalVariables.userAccountPWD = cm.GetMD5Hash(txtPassword.Text);
                            GlobalVariables.userAccount = txtUsername.Text;
                            GlobalVariables.userPKID = uProfileResult.userProfile.userPKID.ToString();
                            GlobalVariables.userOrgPKID = uProfileResult.userProfile.agentCode;
                            GlobalVariables.loggedIN = true;
                            this.Close();
                        }
                        else
                        {
                            lblErrorMessage.Text = uProfileResult.errorMessage;
                        }
                    }
                    else
                    {
                        // No local fallback exists on this path, so an unreachable server always
                        // blocks the login.
                        lblErrorMessage.Text = "Failed to connect to remote server.";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not handled above ends up here, such as a bad switch value, a
                // service fault or a log write failure; the form stays open behind the message
                // box.
                MessageBox.Show("Error - General authentification error. Please check your network hardware or conatact your system administrator. " + ex.Message, "CUBA Client Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the fields of the last row in the loaded table, joined by ";", or an empty
        /// string when there are no rows. It reads Table.Rows and not the DataView, so the view's
        /// sort does not apply: "last" means the last matching element in file order. Any
        /// exception, including a missing or malformed log file rethrown by the loader, also gives
        /// an empty string, which btnLogin_Click treats as no stored login.
        /// </summary>
        private string GetLastLoginDetails(string userName, string userPassword)
        {
            string lastLoginDetails = "";
            DataView dvEntityList = null;

            try
            {
                dvEntityList = LoadUserXMLData(cm.GetConfig(LocalFolders.userLogPath.ToString()) + cm.GetConfig(XMLFileNames.userLogFile.ToString()), userName, userPassword);
                if (dvEntityList != null)
                {
                    for (int i = 0; i < dvEntityList.Table.Rows.Count; i++)
                    {
                        if (i == dvEntityList.Table.Rows.Count - 1)
                        {
                            lastLoginDetails = lastLoginDetails + dvEntityList.Table.Rows[i].ItemArray.GetValue(0).ToString() + ";" + dvEntityList.Table.Rows[i].ItemArray.GetValue(1).ToString() + ";" + dvEntityList.Table.Rows[i].ItemArray.GetValue(2).ToString() + ";" + dvEntityList.Table.Rows[i].ItemArray.GetValue(3).ToString() + ";" + dvEntityList.Table.Rows[i].ItemArray.GetValue(4).ToString() + ";" + dvEntityList.Table.Rows[i].ItemArray.GetValue(5).ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lastLoginDetails = "";
                string error = ex.Message;
            }
            return lastLoginDetails;
        }

        /// <summary>
        /// Builds a six-column table whose column order matches the indexes 0 to 5 that
        /// GetLastLoginDetails reads. It keeps only the children of the root element whose
        /// attributes match the given name and hash and whose Deleted attribute is exactly "false",
        /// so every returned row carries Deleted "false".
        /// </summary>
        private DataView LoadUserXMLData(String xmlFile, string userName, string userPassword)
        {
            DataView dvEntityList = new DataView(new DataTable("XmlData"));
            dvEntityList.Table.Columns.Add("UserName");
            dvEntityList.Table.Columns.Add("UserPassword");
            dvEntityList.Table.Columns.Add("LastLoginDate");
            dvEntityList.Table.Columns.Add("UID");
            dvEntityList.Table.Columns.Add("OGID");
            dvEntityList.Table.Columns.Add("Deleted");

            XmlDocument objXMLDOMDataDoc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs or external
            // entities named in the file.
            objXMLDOMDataDoc.XmlResolver = null;

            try
            {
                // Throws if the file is missing or is not well-formed XML; both kinds of failure
                // go up to GetLastLoginDetails.
                objXMLDOMDataDoc.Load(xmlFile);

                XmlNodeList xmlEntityList;
                // The absolute path "/UserSettings" matches the document element only when it has
                // exactly that name; any other root gives an empty list and an empty table.
                xmlEntityList = objXMLDOMDataDoc.DocumentElement.SelectNodes("/UserSettings");

                foreach (System.Xml.XmlNode node in xmlEntityList)
                {
                    // Walks every child node, of any node type. A comment or text node has null
                    // Attributes, and an element missing one of the six attributes gives a null
                    // lookup; either way the access throws, the inner catch writes to Debug, and
                    // that child is skipped.
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        try
                        {
                            // The comparison is exact and case-sensitive, so "False" or "FALSE"
                            // leaves the entry out, the same as a deleted one.
                            if (node.ChildNodes[i].Attributes["Deleted"].InnerText == "false")
                            {
                                if ((node.ChildNodes[i].Attributes["UserName"].InnerText == userName) && (node.ChildNodes[i].Attributes["UserPassword"].InnerText == userPassword))
                                {
                                    dvEntityList.Table.Rows.Add(new object[] { node.ChildNodes[i].Attributes["UserName"].InnerText,
                                                                                node.ChildNodes[i].Attributes["UserPassword"].InnerText,
                                                                                node.ChildNodes[i].Attributes["LastLoginDate"].InnerText,
                                                                                node.ChildNodes[i].Attributes["UID"].InnerText,
                                                                                node.ChildNodes[i].Attributes["OGID"].InnerText,
                                                                                node.ChildNodes[i].Attributes["Deleted"].InnerText });
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }
            }
            catch (XmlException xe)
            {
                throw xe;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objXMLDOMDataDoc != null)
                    objXMLDOMDataDoc = null;
            }
            // The columns were added without a type, so they are strings, and this sort compares
            // LastLoginDate as text, not as a date.
            dvEntityList.Sort = "LastLoginDate ASC";

            return dvEntityList;
        }

        /// <summary>
        /// Shows the version, puts focus on the user name box and turns on KeyPreview, so the form
        /// sees key presses before the focused text box does; the Alt+F4 check depends on that.
        /// </summary>
        private void frmLogin_Load(object sender, EventArgs e)
        {
            try
            {

                lblVersion.Text = "Version:" + AssemblyVersion;
                txtUsername.Focus();
                this.KeyPreview = true;
                this.KeyDown += new KeyEventHandler(frmLogin_KeyDown);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Alt+F4 exits the whole application, the same as Cancel, instead of only closing this
        /// window. The key is found by comparing the enum name with "F4".
        /// </summary>
        private void frmLogin_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.Alt == true && e.KeyCode.ToString() == "F4")
                {
                    this.KeyPreview = false;
                    System.Windows.Forms.Application.Exit();
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}

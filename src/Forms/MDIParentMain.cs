/*
 * Shows the logged-in user's uploaded XML files in a grid, colours each row by its status, and
 * validates selected files so they can move on to the next stage. On load, a modal login runs
 * first. The app then chooses e-journal or e-filing mode from configuration, stores that choice in
 * GlobalVariables.systemMode, and fills the grid. The stored mode decides which upload log file
 * the grid reads and which folder set the validation methods use. Validation moves a file to a
 * backup folder and records its new status through UpdateXMLStatus; reloading the grid then shows
 * the change.
 */
using System;
using TorteVik.Classes;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using System.Drawing;

namespace TorteVik.Forms
{
    public partial class MDIParentMain : Form
    {
        /// <summary>
        /// One helper instance of each kind lives as long as the form. cm resolves configuration
        /// values, status folders and schema locations. vXML runs schema, detailed and splitting
        /// checks. fs moves files between folders.
        /// </summary>
        TorteVik.Classes.FileSystem fs = new Classes.FileSystem();
        TorteVik.Classes.CommonModules cm = new Classes.CommonModules();
        TorteVik.Classes.ValidateXML vXML = new Classes.ValidateXML();
        TorteVik.Classes.Trademarks trm = new Classes.Trademarks();
        TorteVik.Classes.Patents ptn = new Classes.Patents();
        TorteVik.Classes.Designs dsn = new Classes.Designs();
        TorteVik.Classes.Copyright cpn = new Classes.Copyright();

        bool m_Busy;
        bool a_Busy;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadMenu;
        private System.Windows.Forms.ToolStripMenuItem historyLogsMenu;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem settingsMenu;
        private System.Windows.Forms.ToolStripMenuItem exitMenu;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton uploadToolStripButton;
        private System.Windows.Forms.ToolStripButton submittedToolStripButton;
        private System.Windows.Forms.ToolStripButton toSubmitToolStripButton;
        private System.Windows.Forms.ToolStripButton showAllXMLToolStripButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox groupBoxMain;
        private System.Windows.Forms.ToolStripMenuItem errorXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem submittedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem awaitingSubmissionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem securityToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonLock;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem validatedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAllToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Timer tmrNotify;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.ToolStripButton toolStripSelectAll;
        private System.Windows.Forms.DataGridView dataGridViewMain;
        private System.Windows.Forms.GroupBox groupBoxBottom;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.Label lblSelectStatus;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelNetwork;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusUserAccount;
        private System.ComponentModel.BackgroundWorker bgWorkerSubmit;
        private System.Windows.Forms.ToolStripButton toolStripButtonSubmissionError;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.Timer tmrAutoSubmit;
        private System.ComponentModel.BackgroundWorker bgWorkerAutoSubmit;
        private System.Windows.Forms.DataGridViewImageColumn clmNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBatchNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDateUploaded;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFileType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStatus;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmChecked;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFullFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBatchName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmUserAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBatchCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmlBatchCount;
        private System.Windows.Forms.ToolStripMenuItem errorLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usageStatisticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem receivedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem processedToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonReceived;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButtonProcessed;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem incomingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outgoingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signingSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem countryCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripComboBox toolStripComboFilter;
        private System.Windows.Forms.ToolStripMenuItem iPCCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem documentTypeCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem p4TransactionCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem eJournalXMLMenu;
        private System.Windows.Forms.ToolStripMenuItem selectModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eFilingModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eJournalModeToolStripMenuItem;
        private System.Windows.Forms.Label lblSystemMode;
        private System.Windows.Forms.ToolStripMenuItem previewToolStripMenuItem;

        #region Initialization

        public bool m_CheckAll = false;
        /// <summary>
        /// These public string fields start as empty strings rather than null, so they can be
        /// compared with "" before anything assigns them.
        /// </summary>
        public string xmlFileName = "";
        public string xmlFileType = "";
        public string xmlFileStatus = "";
        public string xmlUploadedBy = "";
        public string xmlBatchNo = "";
        public string xmlSourcePath = "";
        public string xmlBatchCost = "";
        public string xmlBatchCount = "";
        public string xmlBatchUploadDate = "";
        /// <summary>
        /// Appended to the cubaUpdatesFolder setting when a finished download is launched, so it
        /// must already hold the downloaded file's name by the time the download completes.
        /// </summary>
        public string cubaFileName = "";

        /// <summary>
        /// InitializeComponent must run first so the designer-created controls exist before any
        /// handler touches them; both busy flags then start cleared.
        /// </summary>
        public MDIParentMain()
        {
            InitializeComponent();

            m_Busy = false;
            a_Busy = false;
        }
        #endregion

        #region Basic Methods

        /// <summary>
        /// Reads the version of the running assembly and returns it in the four-part
        /// major.minor.build.revision text form that Version.ToString produces.
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Completion handler for an asynchronous file download. A successful download is started
        /// as a process and the running application then exits; a cancelled or failed one only
        /// shows a message.
        /// </summary>
        private void client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Cancellation and error are both treated as failure, and the handler returns before
            // anything is launched, so the application keeps running in its current state.
            if (e.Cancelled || e.Error != null)
            {
                MessageBox.Show("New CUBA Version could not be downloaded.");
                return;
            }
            MessageBox.Show("New CUBA Version has been successfully downloaded.");
            // The path is the cubaUpdatesFolder setting joined directly to cubaFileName, so the
            // setting has to end with a path separator. Application.Exit follows so this instance
            // closes while the launched file runs.
            System.Diagnostics.Process.Start(ConfigurationManager.AppSettings["cubaUpdatesFolder"] + cubaFileName);
            Application.Exit();
        }

        /// <summary>
        /// Startup sequence: login dialog, account check, mode selection from configuration, then
        /// the first grid load. When no account is present after login, the application exits
        /// instead of showing data.
        /// </summary>
        private void MDIParentMain_Load(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog blocks until the login form closes, so every line below runs only
                // after the login attempt has finished.
                Form f = new frmLogin();
                f.ShowDialog();
                this.statusLabelNetwork.Text = "Ready.";

                // A null or empty account after the dialog counts as a failed or abandoned login
                // and leads to Application.Exit in the else branch.
                if (GlobalVariables.userAccount != "" && GlobalVariables.userAccount != null)
                {
                    this.toolStripStatusUserAccount.Text = GlobalVariables.userAccount;

                    // This first choice reflects whatever systemMode holds after login, but the
                    // DefaultSystemMode block below always overwrites the label, buttons and mode,
                    // so the configuration setting decides the final state.
                    if (GlobalVariables.systemMode == "ejournal")
                    {
                        lblSystemMode.Text = "E-Journal Mode";
                        btnSubmit.Enabled = false;
                        btnValidate.Enabled = false;
                    }
                    else
                    {
                        lblSystemMode.Text = "E-Filing Mode";
                        btnSubmit.Enabled = true;
                        btnValidate.Enabled = true;
                    }
                    this.dataGridViewMain.ClearSelection();

                    // The setting is lowercased before comparison, so "EJournal" and "ejournal"
                    // both select e-journal mode, and any other value selects e-filing. If the
                    // setting is absent, ToLower throws; the outer catch absorbs it, and the grid
                    // is never loaded.
                    if (ConfigurationManager.AppSettings["DefaultSystemMode"].ToLower() == "ejournal")
                    {
                        GlobalVariables.systemMode = "ejournal";
                        // Submit and Validate are disabled in e-journal mode and enabled in
                        // e-filing mode. The two menu check marks are kept mutually exclusive.
                        btnSubmit.Enabled = false;
                        btnValidate.Enabled = false;
                        eFilingModeToolStripMenuItem.Checked = false;
                        eJournalModeToolStripMenuItem.Checked = true;
                        // The bottom group box colour gives a visible cue of the active mode:
                        // OrangeRed for e-journal, Teal for e-filing.
                        this.groupBoxBottom.BackColor = System.Drawing.Color.OrangeRed;
                        lblSystemMode.Text = "E-Journal Mode";
                    }
                    else
                    {
                        GlobalVariables.systemMode = "efiling";
                        btnSubmit.Enabled = true;
                        btnValidate.Enabled = true;
                        eFilingModeToolStripMenuItem.Checked = true;
                        eJournalModeToolStripMenuItem.Checked = false;
                        this.groupBoxBottom.BackColor = System.Drawing.Color.Teal;
                        lblSystemMode.Text = "E-Filing Mode";
                    }

                    //Load and count results to main grid
                    int am = LoadMainGrid("All");
                    // The label keeps the form "Status (count)". For example, five logged files
                    // give "All (5)". autoUploadXML later splits this text on '(' to recover the
                    // current status filter, so the format must not change.
                    this.lblSelectStatus.Text = "All (" + am.ToString() + ")";
                }
                else
                {
                    // Reached when the login produced no account; the main window never shows data
                    // in that case.
                    Application.Exit();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Frame 0 is GetCurrentMethod itself, so frame 1 is its caller. The result is that
        /// caller's MethodBase.ToString text, for example "Void Save(System.String)".
        /// </summary>
        public string GetCurrentMethod()
        {
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
            System.Diagnostics.StackFrame sf = st.GetFrame(1);

            return sf.GetMethod().ToString();
        }

        /// <summary>
        /// Rebuilds the grid from the upload log for the active mode and returns the number of rows
        /// read. A statusValue of exactly "All" loads every entry; any other value is passed on as
        /// a status filter.
        /// </summary>
        private int LoadMainGrid(string statusValue)
        {
            String uploadLogFile = "";
            // Both modes share the upload log folder but use different log file names. A wrong
            // systemMode value therefore reads the e-filing log, because only the exact string
            // "ejournal" selects the other file.
            if (GlobalVariables.systemMode == "ejournal")
            {
                uploadLogFile = cm.GetConfig(Classes.LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(Classes.XMLFileNames.newEJOXMLLogFile.ToString());
            }
            else
            {
                uploadLogFile = cm.GetConfig(Classes.LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(Classes.XMLFileNames.newXMLLogFile.ToString());
            }

            int rowCount = 0;
            System.Data.DataView dv = null;
            try
            {
                // The grid is cleared before refilling, so row index i in the grid always matches
                // row i of the loaded table.
                dataGridViewMain.Rows.Clear();

                // The comparison is case-sensitive, so "all" would be treated as a status filter,
                // not as the unfiltered load.
                if (statusValue != "All")
                {
                    dv = LoadNewXMLData(uploadLogFile, statusValue);
                }
                else
                {
                    dv = LoadNewXMLData(uploadLogFile);
                }
                if (dv != null)
                {
                    // Rows are read from dv.Table, so their order and content follow the
                    // underlying table. Grid column 0 gets the first image from imageList1. Table
                    // items 0 to 3 fill grid columns 1 to 4. Column 5 is the checkbox. Items 4 to
                    // 8 fill columns 6 to 10.
                    for (int i = 0; i < dv.Table.Rows.Count; i++)
                    {
                        dataGridViewMain.Rows.Add();
                        dataGridViewMain[0, i].Value = imageList1.Images[0];
                        dataGridViewMain[1, i].Value = dv.Table.Rows[i].ItemArray.GetValue(0).ToString();
                        dataGridViewMain[2, i].Value = dv.Table.Rows[i].ItemArray.GetValue(1).ToString();
                        dataGridViewMain[3, i].Value = dv.Table.Rows[i].ItemArray.GetValue(2).ToString();
                        dataGridViewMain[4, i].Value = dv.Table.Rows[i].ItemArray.GetValue(3).ToString();
                        // The checkbox column is reset to false on every reload, so user
                        // selections never survive a refresh.
                        dataGridViewMain[5, i].Value = false;
                        dataGridViewMain[6, i].Value = dv.Table.Rows[i].ItemArray.GetValue(4).ToString();
                        dataGridViewMain[7, i].Value = dv.Table.Rows[i].ItemArray.GetValue(5).ToString();
                        dataGridViewMain[8, i].Value = dv.Table.Rows[i].ItemArray.GetValue(6).ToString();
                        dataGridViewMain[9, i].Value = dv.Table.Rows[i].ItemArray.GetValue(7).ToString();
                        dataGridViewMain[10, i].Value = dv.Table.Rows[i].ItemArray.GetValue(8).ToString();

                        // Item 3 is the status, the same value placed in grid column 4, and it
                        // picks the row background. Any status not listed here keeps the grid's
                        // default row colour.
                        switch (dv.Table.Rows[i].ItemArray.GetValue(3).ToString())
                        {
                            case "Processed":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#66ff99");
                                break;
                            case "In Progress":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#66ccff");
                                break;
                            case "Submitted":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#99cc66");
                                break;
                            case "Not Submitted":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffcc");
                                break;
                            case "Validated":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#99ffff");
                                break;
                            case "XML Error":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffcc99");
                                break;
                            case "Submission Error":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Orange;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var ss = ex.Message;

            }

            // The count comes from the table, not from the grid. It is 0 when the load returned
            // null, and it can exceed the rows shown if filling stopped early on an exception.
            if (dv != null)
            {
                rowCount = dv.Table.Rows.Count;
            }

            return rowCount;
        }

        /// <summary>
        /// Same column mapping, colouring and count as the single-argument overload. The difference
        /// is that filterValue is passed to LoadNewXMLDataFilter together with the optional status.
        /// </summary>
        private int LoadMainGrid(string statusValue, string filterValue)
        {
            String uploadLogFile = "";
            if (GlobalVariables.systemMode == "ejournal")
            {
                uploadLogFile = cm.GetConfig(Classes.LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(Classes.XMLFileNames.newEJOXMLLogFile.ToString());
            }
            else
            {
                uploadLogFile = cm.GetConfig(Classes.LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(Classes.XMLFileNames.newXMLLogFile.ToString());
            }

            int rowCount = 0;
            System.Data.DataView dv = null;
            try
            {
                dataGridViewMain.Rows.Clear();

                // As in the other overload, only the exact string "All" skips the status argument;
                // filterValue is applied in both branches.
                if (statusValue != "All")
                {
                    dv = LoadNewXMLDataFilter(uploadLogFile, statusValue, filterValue);
                }
                else
                {
                    dv = LoadNewXMLDataFilter(uploadLogFile, filterValue);
                }
                if (dv != null)
                {
                    for (int i = 0; i < dv.Table.Rows.Count; i++)
                    {
                        dataGridViewMain.Rows.Add();
                        dataGridViewMain[0, i].Value = imageList1.Images[0];
                        dataGridViewMain[1, i].Value = dv.Table.Rows[i].ItemArray.GetValue(0).ToString();
                        dataGridViewMain[2, i].Value = dv.Table.Rows[i].ItemArray.GetValue(1).ToString();
                        dataGridViewMain[3, i].Value = dv.Table.Rows[i].ItemArray.GetValue(2).ToString();
                        dataGridViewMain[4, i].Value = dv.Table.Rows[i].ItemArray.GetValue(3).ToString();
                        dataGridViewMain[5, i].Value = false;
                        dataGridViewMain[6, i].Value = dv.Table.Rows[i].ItemArray.GetValue(4).ToString();
                        dataGridViewMain[7, i].Value = dv.Table.Rows[i].ItemArray.GetValue(5).ToString();
                        dataGridViewMain[8, i].Value = dv.Table.Rows[i].ItemArray.GetValue(6).ToString();
                        dataGridViewMain[9, i].Value = dv.Table.Rows[i].ItemArray.GetValue(7).ToString();
                        dataGridViewMain[10, i].Value = dv.Table.Rows[i].ItemArray.GetValue(8).ToString();

                        switch (dv.Table.Rows[i].ItemArray.GetValue(3).ToString())
                        {
                            case "Processed":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#66ff99");
                                break;
                            case "In Progress":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#66ccff");
                                break;
                            case "Submitted":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#99cc66");
                                break;
                            case "Not Submitted":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffcc");
                                break;
                            case "Validated":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#99ffff");
                                break;
                            case "XML Error":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffcc99");
                                break;
                            case "Submission Error":
                                this.dataGridViewMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Orange;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var ss = ex.Message;

            }

            if (dv != null)
            {
                rowCount = dv.Table.Rows.Count;
            }

            return rowCount;
        }

        /// <summary>
        /// Copies a file into targetFolder, adds an entry for it to the upload log, and reloads the
        /// grid under the status filter currently shown in lblSelectStatus.
        /// </summary>
        private void autoUploadXML(string fullPathName, string targetFolder)
        {
            // The log path is the uploadLogPath setting plus a fixed file name, so it does not
            // depend on the active system mode.
            string tempFileName = ConfigurationManager.AppSettings["uploadLogPath"] + "NewXMLUploads.xml";

            try
            {
                // The existence check looks in the unsubmittedDirectory setting, while the copy
                // writes to targetFolder. Which branch runs, and so whether the copy overwrites,
                // depends only on the unsubmitted folder.
                if (!File.Exists(ConfigurationManager.AppSettings["unsubmittedDirectory"] + Path.GetFileName(fullPathName)))
                {
                    // File.Copy without the overwrite flag throws IOException when targetFolder
                    // already holds a file of that name. The catch below absorbs it, so the log
                    // entry is then not added.
                    File.Copy(fullPathName, targetFolder + Path.GetFileName(fullPathName));

                    AddNewXMLLog(tempFileName, fullPathName);

                    LoadNewXMLData(tempFileName);

                    // For a label of "Validated (4)", splitting on '(' and trimming gives
                    // "Validated". That value is passed as the status filter, which keeps the
                    // user's current view after the reload.
                    string[] words = this.lblSelectStatus.Text.Split('(');

                    //Load and count results to main grid
                    int am = LoadMainGrid(words[0].Trim());
                }
                else
                {
                    // Here the copy overwrites an existing target. A log entry is still appended,
                    // so re-uploading the same file adds another log entry.
                    File.Copy(fullPathName, targetFolder + Path.GetFileName(fullPathName), true);
                    AddNewXMLLog(tempFileName, fullPathName);

                    string[] words = this.lblSelectStatus.Text.Split('(');

                    //Load and count results to main grid
                    int am = LoadMainGrid(words[0].Trim());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets which context-menu actions apply to a row in the given status. A status not listed
        /// leaves every item as it was. The preview item is changed only for "TMA" files; for other
        /// types it keeps its previous state.
        /// </summary>
        private void EnableContextMenu(string currentStatus, string XMLfileType)
        {
            switch (currentStatus)
            {
                // The first three statuses allow only view and properties, plus preview for TMA.
                // Sign, validate and delete stay off.
                case "Processed":
                    viewToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem.Enabled = true;
                    signToolStripMenuItem.Enabled = false;
                    validateToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                    if (XMLfileType == "TMA")
                    {
                        previewToolStripMenuItem.Enabled = true;
                    }
                    break;
                case "In Progress":
                    viewToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem.Enabled = true;
                    signToolStripMenuItem.Enabled = false;
                    validateToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                    if (XMLfileType == "TMA")
                    {
                        previewToolStripMenuItem.Enabled = true;
                    }
                    break;
                case "Submitted":
                    signToolStripMenuItem.Enabled = false;
                    validateToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                    viewToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem.Enabled = true;
                    if (XMLfileType == "TMA")
                    {
                        previewToolStripMenuItem.Enabled = true;
                    }
                    break;
                // Only "Not Submitted" enables validate. Preview is turned off because the file
                // has not yet passed validation.
                case "Not Submitted":
                    viewToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem.Enabled = true;
                    signToolStripMenuItem.Enabled = false;
                    validateToolStripMenuItem.Enabled = true;
                    deleteToolStripMenuItem.Enabled = true;
                    if (XMLfileType == "TMA")
                    {
                        previewToolStripMenuItem.Enabled = false;
                    }
                    break;
                // Sign is enabled only here and for "Submission Error". Validate stays off because
                // the file has already passed, and delete remains possible.
                case "Validated":
                    viewToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem.Enabled = true;
                    signToolStripMenuItem.Enabled = true;
                    validateToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = true;
                    if (XMLfileType == "TMA")
                    {
                        previewToolStripMenuItem.Enabled = true;
                    }
                    break;
                case "Submission Error":
                    viewToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem.Enabled = true;
                    signToolStripMenuItem.Enabled = true;
                    validateToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = true;
                    if (XMLfileType == "TMA")
                    {
                        previewToolStripMenuItem.Enabled = false;
                    }
                    break;
                // "XML Error" is the only status that disables view; properties and delete stay
                // available.
                case "XML Error":
                    viewToolStripMenuItem.Enabled = false;
                    signToolStripMenuItem.Enabled = false;
                    validateToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem.Enabled = true;
                    if (XMLfileType == "TMA")
                    {
                        previewToolStripMenuItem.Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Validates one e-journal file in two stages: schema validation, then detailed e-journal
        /// validation for the user in GlobalVariables.userPKID. An empty return means success,
        /// after which the file has been moved to the e-journal verified backup folder and logged
        /// as "Validated". A non-empty return holds the first stage's error text.
        /// </summary>
        private string ValidateBulkXMLEJO(string p_xmlFileName, string p_fileStatus, string p_fileType, string p_batchNo)
        {
            string errMsg = "";
            string errorMessage = "";
            bool valStatus = true;
            TorteVik.Classes.xmlValidationObject xvObject = new Classes.xmlValidationObject();

            // The folder comes from the file's current status, so p_fileStatus must match where
            // the file actually sits on disk. Otherwise the existence check below fails.
            string sourcePath = cm.GetFolderPathFromStatusEJO(p_fileStatus) + p_xmlFileName;

            // A missing file is reported twice: once in a message box and once as the returned
            // error string, so callers treat it like any other failure.
            if (!File.Exists(sourcePath))
            {
                MessageBox.Show("The file you are refering to has been manually moved from its folder.");
                return "The file you are refering to has been manually moved from its folder.";
            }
            else
            {
                try
                {
                    // Controls are disabled for the duration of validation, and the finally block
                    // re-enables them even when validation throws. The method has no catch, so
                    // such exceptions reach the caller after the controls are restored.
                    EnableDisable(false);

                    // Both the schema namespace and its location are looked up by file type, so a
                    // type without an entry in cm's lookup cannot pass schema validation.
                    string targetNamespace = cm.GetSchemaSpaceURI(p_fileType, "namespace");
                    string targetURI = cm.GetSchemaSpaceURI(p_fileType, "URI");
                    TorteVik.Classes.XMLValidationErrorObject errObj = vXML.validateXml(sourcePath, targetNamespace, targetURI);
                    errorMessage = errObj.errorMessage;
                    valStatus = errObj.valStatus;
                    // Detailed validation runs only after the schema check passes, so each call
                    // returns at most one stage's errors.
                    if (valStatus == true)
                    {
                        //XSD validation is successful
                        // 1.) If status is Unsubmitted - Do Detailed Validation for type (TMA, PTN, DSN)
                        xvObject = vXML.DetailedValidationEJO(sourcePath, p_fileType, GlobalVariables.userPKID);
                        if (xvObject.errorMessage == "")
                        {
                            // The file is moved before its status is updated. If the move throws,
                            // the log keeps the old status, and the file stays where the old
                            // status says it is.
                            fs.MoveFile(cm.GetFolderPathFromStatusEJO(p_fileStatus), p_xmlFileName, cm.GetConfig(Classes.LocalFolders.verifiedEJOBackUp.ToString()));
                            UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Validated");
                        }
                        else
                        {
                            errMsg = xvObject.errorMessage;
                        }
                    }
                    else
                    {
                        errMsg = errorMessage;
                    }
                }
                finally
                {
                    EnableDisable(true);
                }

                return errMsg;
            }
        }

        /// <summary>
        /// E-filing counterpart of ValidateBulkXMLEJO. It uses the e-filing status folders and
        /// DetailedValidationPost, and adds an XML splitting stage that must also succeed before
        /// the file moves to the verified backup folder and is logged as "Validated".
        /// </summary>
        private string ValidateBulkXML(string p_xmlFileName, string p_fileStatus, string p_fileType, string p_batchNo)
        {
            string errMsg = "";
            string errorMessage = "";
            bool valStatus = true;
            TorteVik.Classes.xmlValidationObject xvObject = new Classes.xmlValidationObject();

            // Uses the e-filing folder lookup; a file in an e-journal folder is reported as moved.
            string sourcePath = cm.GetFolderPathFromStatus(p_fileStatus) + p_xmlFileName;

            if (!File.Exists(sourcePath))
            {
                MessageBox.Show("The file you are refering to has been manually moved from its folder.");
                return "The file you are refering to has been manually moved from its folder.";
            }
            else
            {
                try
                {
                    EnableDisable(false);

                    string targetNamespace = cm.GetSchemaSpaceURI(p_fileType, "namespace");
                    string targetURI = cm.GetSchemaSpaceURI(p_fileType, "URI");
                    TorteVik.Classes.XMLValidationErrorObject errObj = vXML.validateXml(sourcePath, targetNamespace, targetURI);
                    errorMessage = errObj.errorMessage;
                    valStatus = errObj.valStatus;
                    if (valStatus == true)
                    {
                        //XSD validation is successful
                        // 1.) If status is Unsubmitted - Do Detailed Validation for type (TMA, PTN, DSN)
                        xvObject = vXML.DetailedValidationPost(sourcePath, p_fileType, GlobalVariables.userPKID);
                        if (xvObject.errorMessage == "")
                        {
                            //Do XML Splitting
                            string returnStr = vXML.XMLSplitting(sourcePath, p_fileType, p_fileStatus);
                            if (returnStr == "")
                            {
                                // The file leaves its status folder only after all three stages
                                // succeed, so a failed file can be validated again from its
                                // original location.
                                fs.MoveFile(cm.GetFolderPathFromStatus(p_fileStatus), p_xmlFileName, cm.GetConfig(Classes.LocalFolders.verifiedBackUp.ToString()));
                                UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Validated");
                            }
                            else
                            {
                                // The returned text is appended after "schema", so the caller
                                // receives the splitting stage's own explanation.
                                errMsg = "Error - XML File " + xmlFileName + " has not been processed against the schema " + returnStr;
                            }
                        }
                        else
                        {
                            errMsg = xvObject.errorMessage;
                        }
                    }
                    else
                    {
                        errMsg = errorMessage;
                    }
                }
                finally
                {
                    EnableDisable(true);
                }

                return errMsg;
            }
        }

        #endregion
    }

}

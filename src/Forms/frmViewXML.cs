/*
 * Lists the applications held in one batch of XML files in a grid and keeps each row's status in
 * step with a local update log and the remote application web service. The constructor stores the
 * batch's file name, type, status and number. On load, the status and system mode pick a folder,
 * and the XML files are read through per-type readers into a seven-column DataView that fills the
 * grid. Application numbers or statuses recorded in the update log are then laid over the status
 * column. For submitted or in-progress batches, a refresh asks the service for each row's status,
 * writes the answer into the update log through UpdateSingleXMLStatus or AddXMLUpdateLog, and
 * re-reads the log with UpdateFileGrid. A right-click stores the chosen row in the single_ fields,
 * which the View, Print and Refresh context menu items then read; Print rebuilds the row's file
 * path, generates a PDF and opens it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;
using System.Xml;
using System.IO;
using System.Collections;
using System.Web;
using System.Net;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace TorteVik.Forms
{
    public class frmViewXML : Form
    {
        /// <summary>
        /// Shared helper for config values, status-to-folder paths, XML root elements, the assembly
        /// version and the local error log; most methods below reach the file system only through
        /// paths it returns.
        /// </summary>
        CommonModules cm = new CommonModules();
        /// <summary>
        /// Per-domain readers chosen by file type: LoadNewXMLData uses their DataView readers for
        /// the grid, and the print handler uses their object readers to build the PDF input.
        /// </summary>
        Trademarks tm = new Trademarks();
        Patents pt = new Patents();
        Designs ds = new Designs();
        Copyright cp = new Copyright();
        /// <summary>
        /// Lists the XML files of a group folder for GetFilesObject; each entry is cast to
        /// FileObject and only its FileName is used.
        /// </summary>
        FileSystem fs = new FileSystem();

        /// <summary>
        /// Set on each right-click to the row's column 0 value (the unique number), not to a file
        /// name; the View menu and the error logs pass it on.
        /// </summary>
        public string xmlFileName = string.Empty;
        /// <summary>
        /// The batch's file as handed to the constructor; the Not Submitted branch reads it
        /// directly from the status folder, and it is shown in the window title and passed to every
        /// view form.
        /// </summary>
        public string xmlOriginalFileName = string.Empty;
        /// <summary>
        /// Form-wide type key: it chooses the reader for group-folder files, the view form, the
        /// print branch, the label text and the key under which statuses are logged.
        /// </summary>
        public string xmlFileType = string.Empty;
        /// <summary>
        /// Batch status from the constructor; it chooses the source folder and the load branch,
        /// gates refresh and print, and sets which context menu items are enabled.
        /// </summary>
        public string xmlFileStatus = string.Empty;
        public string xmlUploadedBy = string.Empty;
        /// <summary>
        /// The batch number is used in the group folder name, the title, the print path and as the
        /// BatchName key written to the update log.
        /// </summary>
        public string xmlBatchNo = string.Empty;
        public string xmlSourcePath = string.Empty;
        /// <summary>
        /// Built in the constructor as type plus batch number, e.g. "TM1" and "0042" give
        /// "TM10042", then appended to the status folder path to name the folder holding the
        /// batch's split files.
        /// </summary>
        public string xmlGroupFolderName = string.Empty;
        /// <summary>
        /// Copied from the hidden FileName column on right-click; the print handler strips ".xml"
        /// and backslashes from it in place before rebuilding the path.
        /// </summary>
        public string single_FileName = string.Empty;
        /// <summary>
        /// Unique number of the right-clicked row, sent to the service by the Refresh menu item and
        /// used as the UniqueNo key in the log.
        /// </summary>
        public string single_UniqueRef = string.Empty;
        /// <summary>
        /// Batch number of the right-clicked row from hidden column 4; the Refresh menu item sends
        /// it to the service.
        /// </summary>
        public string single_xmlBatchNo = string.Empty;

        //Form Objects
        private ImageList imageList1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItemView;
        private ToolStripMenuItem toolStripMenuItemDelete;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private GroupBox groupBoxBottom;
        private Label lblSelectStatus;
        private DataGridView dataGridViewXML;
        private Button btnClose;
        private ToolStripMenuItem printToolStripMenuItem;
        private Button btnRefresh;
        private Label lblFileType;
        /// <summary>
        /// The seven grid columns are added in this order in InitializeComponent, which fixes the
        /// indexes 0 to 6 used by every grid read and write below: unique no, title, class, status,
        /// batch no, XML type and file name.
        /// </summary>
        private DataGridViewTextBoxColumn clmUnique;
        private DataGridViewTextBoxColumn clmTitle;
        private DataGridViewTextBoxColumn clmClass;
        private DataGridViewTextBoxColumn clmStatus;
        private DataGridViewTextBoxColumn BatchNo;
        private DataGridViewTextBoxColumn XMLType;
        private DataGridViewTextBoxColumn FileName;
        /// <summary>
        /// Designer container that owns the image list and context menu; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first so the controls exist; Load later reads the values stored
        /// here, so they must be set before the form is shown.
        /// </summary>
        public frmViewXML(string p_xmlFileName, string p_xmlFileType, string p_xmlFileStatus, string p_xmlBatchNo)
		{
			InitializeComponent();
            xmlOriginalFileName = p_xmlFileName;
            xmlFileType = p_xmlFileType;
            xmlFileStatus = p_xmlFileStatus;
            xmlBatchNo = p_xmlBatchNo;
            // Plain concatenation with no separator, so the result names a sub-folder only if the
            // status folder path ends in a separator.
            xmlGroupFolderName = p_xmlFileType + p_xmlBatchNo;
		}

        /// <summary>
        /// Runs once when the form is first shown: it fills the grid from the source that fits the
        /// batch status, lays the update log over it and sets the title. Any exception is
        /// swallowed, so the form still opens with whatever rows were loaded.
        /// </summary>
        private void frmViewXML_Load(object sender, EventArgs e)
        {
            try
            {
                // Unknown or batch-style type keys give an empty label, because
                // GetFileTypeDescription only knows the short codes.
                lblFileType.Text = GetFileTypeDescription(xmlFileType);

                string l_filePath = string.Empty;
                string l_rootElement = string.Empty;
                DataView dv = null;

                // In ejournal mode the folders come from the EJO status map and the bottom bar is
                // recoloured; every other mode uses the standard map.
                if ((GlobalVariables.systemMode) == "ejournal")
                {
                    l_filePath = cm.GetFolderPathFromStatusEJO(xmlFileStatus);
                    groupBoxBottom.BackColor = Color.OrangeRed;
                }
                else
                {
                    l_filePath = cm.GetFolderPathFromStatus(xmlFileStatus);
                }
                
                // Not Submitted reads the single original file; every other listed status reads
                // each XML file in the group folder and puts a placeholder text in the status
                // column. A status with no case leaves the grid empty but still runs the log
                // overlay and sets the title.
                switch (xmlFileStatus)
                {
                    case "Validated":
                        dv = GetFilesObject(l_filePath + xmlGroupFolderName);
                        // "Waiting for user" stays in column 3 unless the update log holds an
                        // entry for the row.
                        LoadMainGrid(dv, "Waiting for user");
                        break;
                    case "Not Submitted":
                        // The root element name of the file is passed on as the type key, so it
                        // must equal one of LoadNewXMLData's case labels; otherwise no rows load.
                        l_rootElement = cm.GetRootXMLElement(l_filePath + xmlOriginalFileName).stringValue;
                        LoadMainGrid(l_filePath + xmlOriginalFileName , l_rootElement);
                        break;
                    case "Submitted":
                        if ((GlobalVariables.systemMode) == "ejournal")
                        {
                             // In ejournal mode too a submitted batch is read from its group
                             // folder, where the submission moved the split files.
                             dv = GetFilesObject(l_filePath + xmlGroupFolderName);
                        }
                        else
                        {
                            dv = GetFilesObject(l_filePath + xmlGroupFolderName);
                        }
                        
                        LoadMainGrid(dv, "Waiting for server");
                        // The grid must already be filled at this point, because the refresh walks
                        // its rows. The refresh catches its own errors: it shows a message and
                        // loading carries on.
                        btnRefresh_Click(sender, e);
                        break;
                    // In Progress batches, like Submitted ones, ask the service for fresh statuses
                    // on open; Processed batches below show only what the log already holds.
                    case "In Progress":
                        dv = GetFilesObject(l_filePath + xmlGroupFolderName);
                        LoadMainGrid(dv , "Waiting for server");
                        btnRefresh_Click(sender, e);
                        break;
                   case "Processed":
                        dv = GetFilesObject(l_filePath + xmlGroupFolderName);
                        LoadMainGrid(dv , "Waiting for server");
                        break;
                   case "Submission Error":
                        dv = GetFilesObject(l_filePath + xmlGroupFolderName);
                        LoadMainGrid(dv , "Waiting for user");
                        break;
                   case "XML Error":
                        dv = GetFilesObject(l_filePath + xmlGroupFolderName);
                        LoadMainGrid(dv, "Waiting for user");
                        break;
                    default:
                        break;
                }

                // Runs after every branch, so a matching log entry replaces the placeholder or the
                // read value in column 3 of each row.
                UpdateFileGrid();

                // For example, file "batch.xml" with batch "0042" gives the title "File Name:
                // batch.xml [0042]".
                this.Text = "File Name: " + xmlOriginalFileName + " [" + xmlBatchNo + "]";
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Copies columns 0 to 5 of each table row, the status included, into the grid and leaves
        /// the file name column empty; it returns the table's row count, or 0 for a null view.
        /// </summary>
        private int LoadMainGrid(DataView dv)
        {
            // Clearing first makes grid row d line up with table row d, which the indexed writes
            // below depend on.
            dataGridViewXML.Rows.Clear();
            int l_RowCount = 0;

            try
            {
                if (dv != null)
                {
                    // The loop walks dv.Table, not the view, so any sort or filter set on the view
                    // is ignored.
                    for (int d = 0; d < dv.Table.Rows.Count; d++)
                    {
                        dataGridViewXML.Rows.Add();
                        dataGridViewXML[0, d].Value = dv.Table.Rows[d].ItemArray.GetValue(0).ToString();    // Unique
                        dataGridViewXML[1, d].Value = dv.Table.Rows[d].ItemArray.GetValue(1).ToString();    // Title
                        dataGridViewXML[2, d].Value = dv.Table.Rows[d].ItemArray.GetValue(2).ToString();    // Class
                        dataGridViewXML[3, d].Value = dv.Table.Rows[d].ItemArray.GetValue(3).ToString();    // Ser / App No
                        dataGridViewXML[4, d].Value = dv.Table.Rows[d].ItemArray.GetValue(4).ToString();    // BatchNo
                        dataGridViewXML[5, d].Value = dv.Table.Rows[d].ItemArray.GetValue(5).ToString();    // XML Type
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The message is caught and dropped, so rows added before a failure stay in the
                // grid and the table count is still returned.
                string l_Error = ex.Message;
            }

            if (dv != null)
            {
                l_RowCount = dv.Table.Rows.Count;
            }
            return l_RowCount;
        }

        /// <summary>
        /// Like the first overload, but column 3 gets statusValue for every row instead of the read
        /// status, and column 6 gets the file name from the table.
        /// </summary>
        private int LoadMainGrid(DataView dv , string statusValue)
        {
            dataGridViewXML.Rows.Clear();
            int l_RowCount = 0;

            try
            {
                if (dv != null)
                {
                    for (int d = 0; d < dv.Table.Rows.Count; d++)
                    {
                        dataGridViewXML.Rows.Add();
                        dataGridViewXML[0, d].Value = dv.Table.Rows[d].ItemArray.GetValue(0).ToString();    // Unique
                        dataGridViewXML[1, d].Value = dv.Table.Rows[d].ItemArray.GetValue(1).ToString();    // Title
                        dataGridViewXML[2, d].Value = dv.Table.Rows[d].ItemArray.GetValue(2).ToString();    // Class
                        dataGridViewXML[3, d].Value = statusValue;                                          // Ser / App No
                        dataGridViewXML[4, d].Value = dv.Table.Rows[d].ItemArray.GetValue(4).ToString();    // BatchNo
                        dataGridViewXML[5, d].Value = dv.Table.Rows[d].ItemArray.GetValue(5).ToString();    // XML Type
                        // The bare file name listed by GetFiles is kept here, and the right-click
                        // handler and print handler later rebuild a full path from it.
                        dataGridViewXML[6, d].Value = dv.Table.Rows[d].ItemArray.GetValue(6).ToString();    // FileName
                    }

                    // Rows.Add leaves the first row selected, so the selection is cleared to show
                    // no row as picked until the user clicks.
                    dataGridViewXML.ClearSelection();
                }
            }
            catch (System.Exception ex)
            {
                string l_Error = ex.Message;
            }

            if (dv != null)
            {
                l_RowCount = dv.Table.Rows.Count;
            }

            return l_RowCount;
        }

        /// <summary>
        /// Reads one file through LoadNewXMLData with the given root element as type key and copies
        /// every returned row, putting the full path passed in into column 6.
        /// </summary>
        private int LoadMainGrid(string fileName , string rootElement)
        {
            dataGridViewXML.Rows.Clear();
            int l_RowCount = 0;
            DataView dv = null;

            try
            {
                dv = LoadNewXMLData(fileName, rootElement);

                if (dv != null)
                {
                    for (int d = 0; d < dv.Table.Rows.Count; d++)
                    {
                        dataGridViewXML.Rows.Add();
                        dataGridViewXML[0, d].Value = dv.Table.Rows[d].ItemArray.GetValue(0).ToString();    // Unique
                        dataGridViewXML[1, d].Value = dv.Table.Rows[d].ItemArray.GetValue(1).ToString();    // Title
                        dataGridViewXML[2, d].Value = dv.Table.Rows[d].ItemArray.GetValue(2).ToString();    // Class
                        dataGridViewXML[3, d].Value = dv.Table.Rows[d].ItemArray.GetValue(3).ToString();    // Ser / App No
                        dataGridViewXML[4, d].Value = dv.Table.Rows[d].ItemArray.GetValue(4).ToString();    // BatchNo
                        dataGridViewXML[5, d].Value = dv.Table.Rows[d].ItemArray.GetValue(5).ToString();    // XML Type
                        // Column 6 holds a full path in this overload. The print handler acts only
                        // for Validated, Submitted and In Progress, so a Not Submitted path never
                        // reaches it.
                        dataGridViewXML[6, d].Value = fileName;                                             // FileName
                    }

                    dataGridViewXML.ClearSelection();
                }
            }
            catch (System.Exception ex)
            {
                string l_Error = ex.Message;
            }

            if (dv != null)
            {
                l_RowCount = dv.Table.Rows.Count;
            }
            return l_RowCount;
        }

        /// <summary>
        /// Lays the update log over the grid: for each row, each XMLApp entry under the log root is
        /// checked on UniqueNo, BatchName and FileType against columns 0, 4 and 5. A match sets
        /// column 3 to the entry's ApplicationNumber, or to "Waiting for server" when that is empty
        /// or missing. When several entries match, the last one wins; when the log file is absent,
        /// the grid is left as it is.
        /// </summary>
        private void UpdateFileGrid()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading never fetches external DTDs or entities named in the log
            // file.
            xmlDoc.XmlResolver = null;

            try
            {
                // Log location is the configured folder plus the configured file name, joined with
                // no separator; UpdateSingleXMLStatus builds the same path, so both read and write
                // one file.
                string l_filePath = cm.GetConfig(LocalFolders.xmlUpdateLogFolder.ToString()) + cm.GetConfig(XMLFileNames.xmlUpdateLogFile.ToString());

                if (File.Exists(l_filePath))
                {
                    xmlDoc.Load(l_filePath);
                    // An absolute path from the root selects at most the XMLUpdateFiles element
                    // itself, so the loop below visits that one node and reads its children as
                    // entries.
                    XmlNodeList l_nodeList = xmlDoc.DocumentElement.SelectNodes("/XMLUpdateFiles");

                    for (int i = 0; i < dataGridViewXML.Rows.Count; i++)
                    {
                        if (l_nodeList != null)
                        {
                            foreach (XmlNode childrenNode in l_nodeList)
                            {
                                if (childrenNode.ChildNodes.Count > 0)
                                {
                                    for (int i2 = 0; i2 < childrenNode.ChildNodes.Count; i2++)
                                    {
                                        // An entry without UniqueNo, BatchName or FileType, or a
                                        // grid cell with no value, throws here. The outer catch
                                        // then ends the whole pass, and rows not yet reached keep
                                        // their current status.
                                        if (childrenNode.ChildNodes[i2].Attributes["UniqueNo"].InnerText == dataGridViewXML[0, i].Value.ToString() && childrenNode.ChildNodes[i2].Attributes["BatchName"].InnerText == dataGridViewXML[4, i].Value.ToString() && childrenNode.ChildNodes[i2].Attributes["FileType"].InnerText == dataGridViewXML[5, i].Value.ToString())
                                        {
                                            try
                                            {
                                                // A missing ApplicationNumber attribute throws
                                                // inside this inner try and falls back to the same
                                                // "Waiting for server" text as an empty one.
                                                if (childrenNode.ChildNodes[i2].Attributes["ApplicationNumber"].InnerText != "")
                                                {
                                                    dataGridViewXML[3, i].Value = childrenNode.ChildNodes[i2].Attributes["ApplicationNumber"].InnerText;
                                                }
                                                else
                                                {
                                                    dataGridViewXML[3, i].Value = "Waiting for server";
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                dataGridViewXML[3, i].Value = "Waiting for server";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { 
            
            }
            finally
            {
                if (xmlDoc != null) xmlDoc = null;
            }
        }

        /// <summary>
        /// Builds the same seven-column table as GetFilesObject but from one file, keeping every
        /// row the reader returns and stamping each with the given file name. Errors go to a
        /// message box, and whatever rows were added are still returned.
        /// </summary>
        private DataView GetFilesObjectEJO(string fullPathName, string fileName)
        {
            ArrayList FileList = new ArrayList();
            // The column order must match the indexes LoadMainGrid reads, 0 to 6.
            DataView dv = new DataView(new DataTable("XmlData"));
            dv.Table.Columns.Add("UniqueNo");
            dv.Table.Columns.Add("Title");
            dv.Table.Columns.Add("Class");
            dv.Table.Columns.Add("Status");
            dv.Table.Columns.Add("BatchNo");
            dv.Table.Columns.Add("XMLType");
            dv.Table.Columns.Add("FileName");

            try
            {
                // Reads with the form's type key, not a root element, so the file must be of the
                // batch's own type.
                DataView l_singleDV = LoadNewXMLData(fullPathName, xmlFileType);
                
                if (l_singleDV != null)
                {
                    for (int i = 0; i < l_singleDV.Table.Rows.Count; i++)
                    {
                        dv.Table.Rows.Add(l_singleDV.Table.Rows[i].ItemArray.GetValue(0).ToString(), l_singleDV.Table.Rows[i].ItemArray.GetValue(1).ToString(),
                                            l_singleDV.Table.Rows[i].ItemArray.GetValue(2).ToString(), l_singleDV.Table.Rows[i].ItemArray.GetValue(3).ToString(),
                                            l_singleDV.Table.Rows[i].ItemArray.GetValue(4).ToString(), l_singleDV.Table.Rows[i].ItemArray.GetValue(5).ToString(),
                                            fileName
                                            );
                    }

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return dv;
        }

        /// <summary>
        /// Lists the files with the configured XML extension in the folder and reads each one with
        /// the form's type key. Only the first row of each result is kept, giving one grid row per
        /// file, tagged with that file's name. The path is the folder string and the file name
        /// joined directly, with no separator added.
        /// </summary>
        private DataView GetFilesObject(string groupFolderName)
        {
            ArrayList FileList = new ArrayList();
            DataView dv = new DataView(new DataTable("XmlData"));
            dv.Table.Columns.Add("UniqueNo");
            dv.Table.Columns.Add("Title");
            dv.Table.Columns.Add("Class");
            dv.Table.Columns.Add("Status");
            dv.Table.Columns.Add("BatchNo");
            dv.Table.Columns.Add("XMLType");
            dv.Table.Columns.Add("FileName");

            try
            {
                FileList = fs.GetFiles(groupFolderName , cm.GetConfig(FileExtensions.xmlFiles.ToString()));

                foreach (var item in FileList)
                {
                    // A file whose type has no reader, or whose reader throws, yields null and is
                    // skipped without a message.
                    DataView l_singleDV = LoadNewXMLData(groupFolderName + ((FileObject)item).FileName, xmlFileType);

                    if (l_singleDV != null)
                    {
                        // A reader that returns an empty table makes Rows[0] throw; the catch
                        // below ends the loop, and the files after it are not listed.
                        dv.Table.Rows.Add(l_singleDV.Table.Rows[0].ItemArray.GetValue(0).ToString(), l_singleDV.Table.Rows[0].ItemArray.GetValue(1).ToString(),
                                            l_singleDV.Table.Rows[0].ItemArray.GetValue(2).ToString(), l_singleDV.Table.Rows[0].ItemArray.GetValue(3).ToString(),
                                            l_singleDV.Table.Rows[0].ItemArray.GetValue(4).ToString(), l_singleDV.Table.Rows[0].ItemArray.GetValue(5).ToString(),
                                            ((FileObject)item).FileName
                                            );
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The error text is shown and the rows gathered so far are still returned, so the
                // grid shows a partial batch.
                MessageBox.Show(ex.Message);
            }

            return dv;
        }

        /// <summary>
        /// Maps a type key to a reader. Each short code and its batch-style name go to the same
        /// reader, e.g. both "TM1" and "TM1NEWMARKS_BATCH" go to TM1Read. An unknown key, or a
        /// reader exception (swallowed), returns null, which every caller treats as nothing to
        /// show.
        /// </summary>
        private DataView LoadNewXMLData(string p_xmlFile , string p_xmlFileType)
        {
            DataView l_singleDV = null;

            try
            {
                switch (p_xmlFileType)
                {
                    case "TM1":
                        l_singleDV = tm.TM1Read(p_xmlFile);
                        break;

                    case "TM1NEWMARKS_BATCH":
                        l_singleDV = tm.TM1Read(p_xmlFile);
                        break;

                    case "TM5":
                        l_singleDV = tm.TM5Read(p_xmlFile);
                        break;

                    case "TM5RENEW_RESTORE_BATCH":
                        l_singleDV = tm.TM5Read(p_xmlFile);
                        break;

                    case "P1C":
                        l_singleDV = pt.P1CRead(p_xmlFile);
                        break;

                    case "P1COMPLETE_BATCH":
                        l_singleDV = pt.P1CRead(p_xmlFile);
                        break;

                    case "D1NEWDESIGN_BATCH":
                        l_singleDV = ds.D1Read(p_xmlFile);
                        break;

                    case "DS1":
                        l_singleDV = ds.D1Read(p_xmlFile);
                        break;

                    case "PCT":
                        l_singleDV = pt.PCTRead(p_xmlFile);
                        break;

                    case "P25PCT_BATCH":
                        l_singleDV = pt.PCTRead(p_xmlFile);
                        break;

                    case "P1P":
                        l_singleDV = pt.P1PRead(p_xmlFile);
                        break;

                    case "P1PROVISIONAL_BATCH":
                        l_singleDV = pt.P1PRead(p_xmlFile);
                        break;

                    case "RF1":
                        l_singleDV = cp.RF1Read(p_xmlFile);
                        break;

                    case "RF1APPLICATIONS_BATCH":
                        l_singleDV = cp.RF1Read(p_xmlFile);
                        break;

                    case "P10":
                        l_singleDV = pt.P10Read(p_xmlFile);
                        break;

                    case "P10RENEW_RESTORE_BATCH":
                        l_singleDV = pt.P10Read(p_xmlFile);
                        break;

                    case "D10":
                        l_singleDV = ds.D10Read(p_xmlFile);
                        break;

                    case "D10RENEW_RESTORE_BATCH":
                        l_singleDV = ds.D10Read(p_xmlFile);
                        break;

                    case "P05":
                        l_singleDV = pt.P5Read(p_xmlFile);
                        break;

                    case "P5LATELODGEMENT_BATCH":
                        l_singleDV = pt.P5Read(p_xmlFile);
                        break;

                    case "D05":
                        l_singleDV = ds.D5Read(p_xmlFile);
                        break;

                    case "D5LATELODGEMENT_BATCH":
                        l_singleDV = ds.D5Read(p_xmlFile);
                        break;

                    case "TMA":
                        l_singleDV = tm.TMARead(p_xmlFile);
                        break;

                    case "TMADVERTISEMENT_BATCH":
                        l_singleDV = tm.TMARead(p_xmlFile);
                        break;

                    // "PTA" and "PAT_APPLICATIONS" share P8PTARead.
                    case "PTA":
                        l_singleDV = pt.P8PTARead(p_xmlFile);
                        break;

                    case "PAT_APPLICATIONS":
                        l_singleDV = pt.P8PTARead(p_xmlFile);
                        break;
                }
            }
            catch (Exception ex)
            {
                
            }

            return l_singleDV;
        }

        /// <summary>
        /// Right-click on a data cell only: header clicks carry index -1 and are excluded, and left
        /// clicks do nothing here. The row's values are copied into fields before the menu opens,
        /// so every menu action works on that row.
        /// </summary>
        private void dataGridViewXML_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        // The unique number from column 0 goes into xmlFileName as well as
                        // single_UniqueRef; the View menu reads the first, and Refresh and print
                        // read the second.
                        xmlFileName = dataGridViewXML[0, e.RowIndex].Value.ToString();
                        // Under Mono the file name starts with "/" rather than a backslash: drop it here.
                        single_FileName = dataGridViewXML[6, e.RowIndex].Value.ToString().Replace("/", "");
                        single_UniqueRef = dataGridViewXML[0, e.RowIndex].Value.ToString();
                        single_xmlBatchNo = dataGridViewXML[4, e.RowIndex].Value.ToString();

                        dataGridViewXML.Rows[e.RowIndex].Selected = true;
                        // e.X and e.Y are relative to the clicked cell, so they are added to the
                        // cell's rectangle to place the menu at the pointer in grid coordinates.
                        Rectangle rect = dataGridViewXML.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        contextMenuStrip1.Show(dataGridViewXML, new Point(rect.Left + e.X, rect.Top + e.Y));

                        // Called after Show, so items change their enabled state while the menu is
                        // already open. Statuses with no case in EnableContextMenu leave the items
                        // as the last right-click set them.
                        EnableContextMenu(xmlFileStatus, xmlFileType);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "WELLATOR Desktop Client Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the modal view form that fits the form-wide type, passing the right-clicked unique
        /// number and the batch details. Types with no case, the batch-style names among them, open
        /// nothing. Any failure is logged locally and then reported to the service.
        /// </summary>
        private void toolStripMenuItemView_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches on the batch's type, not the clicked row's column 5, so every row of a
                // batch opens in the same form class.
                switch ( xmlFileType )
                {
                    case "TM1":
                        Form frmTM1View = new TrademarkForms.frmTM1View(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo , xmlOriginalFileName);
                        frmTM1View.ShowDialog();
                        break;

                    case "TM5":
                        Form frmTM5View = new TrademarkForms.frmTM5View(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo , xmlOriginalFileName);
                        frmTM5View.ShowDialog();
                        break;

                    case "TMA":
                        Form frmTMAView = new TrademarkForms.frmTMAView(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmTMAView.ShowDialog();
                        break;

                    case "P1C":
                        Form frmP1ApplicationView = new PatentForms.frmP1ApplicationView(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmP1ApplicationView.ShowDialog();
                        break;

                    case "PCT":
                        Form frmP25ApplicationView = new PatentForms.frmP25ApplicationView(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmP25ApplicationView.ShowDialog();
                        break;

                    case "P1P":
                        Form frmP1PApplicationView = new PatentForms.frmP1PApplicationView(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmP1PApplicationView.ShowDialog();
                        break;

                    case "P10":
                        Form frmP10View = new PatentForms.frmP10View(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmP10View.ShowDialog();
                        break;

                    case "P05":
                        Form frmP5View = new PatentForms.frmP5View(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmP5View.ShowDialog();
                        break;

                    case "DS1":
                        Form frmD1ApplicationView = new DesignForms.frmD1ApplicationView(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmD1ApplicationView.ShowDialog();
                        break;

                    case "D10":
                        Form frmD10View = new DesignForms.frmD10View(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmD10View.ShowDialog();
                        break;

                    case "D05":
                        Form frmD5View = new DesignForms.frmD5View(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmD5View.ShowDialog();
                        break;

                    case "RF1":
                        Form frmRF1ApplicationView = new CopyrightForms.frmRF1ApplicationView(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo, xmlOriginalFileName);
                        frmRF1ApplicationView.ShowDialog();
                        break;
                }
                
            }
            catch (Exception ex)
            {
                // The message uses ex.InnerException, which is often null and then adds nothing,
                // so the logged text may not say what failed.
                cm.AddErrorLog((cm.GetConfig(LocalFolders.errorLogPath.ToString())) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), xmlFileName, xmlFileType, "Error validation XML file : " + xmlFileName + ".  " + ex.InnerException);
                try
                {
                    // A service failure while reporting is swallowed, so the user sees nothing
                    // whether or not the report got through.
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // SecurityProtocol is process-wide, so this also fixes TLS 1.2 for every later
                    // connection the program opens.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // GetCurrentMethod is called from this handler, so it reports this handler's
                    // own signature.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + xmlFileName + ".  " + ex.InnerException, "WELLATOR Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception ex2)
                { 
                    
                }
            }
        }

        /// <summary>
        /// Frame 0 is this method and frame 1 its caller, so the result is the caller's MethodBase
        /// text, e.g. "Void toolStripMenuItemView_Click(System.Object, System.EventArgs)".
        /// </summary>
        public string GetCurrentMethod()
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);

           return sf.GetMethod().ToString();
        }

        #region DataGridView Controls
        /// <summary>
        /// Opens the view form for a double-clicked data row; RowIndex &gt;= 0 skips the header.
        /// Unlike the menu, it passes the row's own unique number and type from columns 0 and 5,
        /// and after logging it also shows the error to the user.
        /// </summary>
        private void dataGridViewXML_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string l_xmlFileName = string.Empty;
                string l_xmlFileType = string.Empty;
            
                if ( dataGridViewXML.RowCount > 0 && e.RowIndex >= 0 )
                {
                    l_xmlFileName = dataGridViewXML[0, e.RowIndex].Value.ToString();
                    l_xmlFileType = dataGridViewXML[5, e.RowIndex].Value.ToString();
                
                    //View file
                    switch (xmlFileType)
                    {
                        case "TM1":
                            Form frmTM1View = new TrademarkForms.frmTM1View(l_xmlFileName, l_xmlFileType, xmlFileStatus, xmlBatchNo , xmlOriginalFileName);
                            frmTM1View.ShowDialog();
                            break;

                        case "TM5":
                            Form frmTM5View = new TrademarkForms.frmTM5View(l_xmlFileName, l_xmlFileType, xmlFileStatus, xmlBatchNo,xmlOriginalFileName);
                            frmTM5View.ShowDialog();
                            break;

                        case "P1C":
                            Form frmP1ApplicationView = new PatentForms.frmP1ApplicationView(l_xmlFileName, l_xmlFileType, xmlFileStatus, xmlBatchNo , xmlOriginalFileName);
                            frmP1ApplicationView.ShowDialog();
                            break;

                        case "DS1":
                            Form frmD1ApplicationView = new DesignForms.frmD1ApplicationView(l_xmlFileName, l_xmlFileType, xmlFileStatus, xmlBatchNo , xmlOriginalFileName);
                            frmD1ApplicationView.ShowDialog();
                            break;

                        case "RF1":
                            Form frmRF1ApplicationView = new CopyrightForms.frmRF1ApplicationView(l_xmlFileName, l_xmlFileType, xmlFileStatus, xmlBatchNo , xmlOriginalFileName);
                            frmRF1ApplicationView.ShowDialog();
                            break;

                        case "PCT":
                            Form frmP25ApplicationView = new PatentForms.frmP25ApplicationView(l_xmlFileName, l_xmlFileType, xmlFileStatus, xmlBatchNo , xmlOriginalFileName);
                            frmP25ApplicationView.ShowDialog();
                            break;

                        case "P1P":
                            Form frmP1PApplicationView = new PatentForms.frmP1PApplicationView(l_xmlFileName, l_xmlFileType, xmlFileStatus,  xmlBatchNo, xmlOriginalFileName);
                            frmP1PApplicationView.ShowDialog();
                            break;

                        case "P10":
                            Form frmP10View = new PatentForms.frmP10View(l_xmlFileName, l_xmlFileType, xmlFileStatus , xmlBatchNo, xmlOriginalFileName);
                            frmP10View.ShowDialog();
                            break;

                        case "P05":
                            Form frmP5View = new PatentForms.frmP5View(l_xmlFileName, l_xmlFileType, xmlFileStatus , xmlBatchNo, xmlOriginalFileName);
                            frmP5View.ShowDialog();
                            break;

                        case "D10":
                            Form frmD10View = new DesignForms.frmD10View(l_xmlFileName, l_xmlFileType, xmlFileStatus , xmlBatchNo, xmlOriginalFileName);
                            frmD10View.ShowDialog();
                            break;

                        case "D05":
                            Form frmD5View = new DesignForms.frmD5View(l_xmlFileName, l_xmlFileType, xmlFileStatus, xmlBatchNo , xmlOriginalFileName);
                            frmD5View.ShowDialog();
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Same two-step error report as the View menu, followed by a message box that the
                // menu handler does not show.
                cm.AddErrorLog((cm.GetConfig(LocalFolders.errorLogPath.ToString())) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), xmlFileName, xmlFileType, "Error validation XML file : " + xmlFileName + ".  " + ex.InnerException);
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + xmlFileName + ".  " + ex.InnerException, "WELLATOR Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception ex2)
                { 
                    
                }
                MessageBox.Show("Error - " + ex.Message, "WELLATOR Desktop Client Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets View, Delete and Print per batch status. Not Submitted alone also looks at the type
        /// and turns View off for TMA. Statuses with no case keep the items' current state;
        /// exceptions are swallowed.
        /// </summary>
        private void EnableContextMenu(string currentStatus , string XMLfileType)
        {
            try
            {
                switch (currentStatus)
                {
                    case "Submitted":
                        toolStripMenuItemView.Enabled = true;
                        toolStripMenuItemDelete.Enabled = false;
                        printToolStripMenuItem.Enabled = true;
                        break;
                    case "Not Submitted":
                        toolStripMenuItemView.Enabled = true;
                        toolStripMenuItemDelete.Enabled = true;
                        // Print stays off for Not Submitted, and the print handler ignores that
                        // status as well.
                        printToolStripMenuItem.Enabled = false;

                        if (XMLfileType == "TMA")
                        {
                            toolStripMenuItemView.Enabled = false;
                        }
                        break;
                    case "Validated":
                        toolStripMenuItemView.Enabled = true;
                        toolStripMenuItemDelete.Enabled = true;
                        printToolStripMenuItem.Enabled = true;
                        break;
                    case "Submission Error":
                        toolStripMenuItemView.Enabled = true;
                        toolStripMenuItemDelete.Enabled = true;
                        printToolStripMenuItem.Enabled = false;
                        break;
                    case "Error":
                        toolStripMenuItemView.Enabled = false;
                        toolStripMenuItemDelete.Enabled = false;
                        printToolStripMenuItem.Enabled = false;
                        break;
                    case "In Progress":
                        toolStripMenuItemView.Enabled = true;
                        toolStripMenuItemDelete.Enabled = false;
                        printToolStripMenuItem.Enabled = true;
                        break;
                    default:
                        break;

                }
            }
            catch (Exception ex)
            { 
            
            }
        }

        /// <summary>
        /// Asks the service for the status of the right-clicked row only, and only for Submitted or
        /// In Progress batches. The answer is written to the update log and then shown through
        /// UpdateFileGrid. Errors, including a user id that is not numeric, end in a message box.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string l_appStatus = string.Empty;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (xmlFileStatus == "Submitted"|| xmlFileStatus == "In Progress")
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The row's own batch number and unique number are sent, with the user id
                    // parsed to int on every call.
                    CUBAApplicationWS.operationResponse response = client.GetSingleApplicationStatus(single_xmlBatchNo, int.Parse(GlobalVariables.userPKID), single_UniqueRef, GlobalVariables.servKey);

                    if (response.noError)
                    {
                        l_appStatus = response.stringValue;

                        string l_status = "";

                        // The value "12" is shown as "Waiting for server"; any other value is
                        // shown exactly as the service returned it.
                        switch (l_appStatus)
                        {
                            case "12":
                                l_status = "Waiting for server";
                                break;
                           default:
                                l_status = l_appStatus;
                                break;
                        }

                        // The status text is stored in the log's ApplicationNumber attribute,
                        // which is the value UpdateFileGrid puts in the status column.
                        UpdateSingleXMLStatus(xmlFileType, xmlBatchNo, single_UniqueRef, l_status, "");
                        UpdateFileGrid();
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Refresh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends one XMLApp entry to the given log file, creating the file first with an XML
        /// declaration and an empty XMLUpdateFiles root if it is absent. The entry holds batch,
        /// unique number, local timestamp, application number, type, response message and Deleted
        /// "false". Any XML or other exception is swallowed, so a failed write leaves the log
        /// unchanged and reports nothing.
        /// </summary>
        private void AddXMLUpdateLog(string p_fileName, string p_fileType, string p_batchName, string p_uniqueNo, string p_applicationNo, string p_responseMessage)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            XmlNode xmlRootNode = null;
            XmlElement elem = null;

            try
            {
                if (!File.Exists(p_fileName))
                {
                    XmlDeclaration xmldecl;
                    // Version "1.0" with null encoding and standalone writes a declaration without
                    // those two parts.
                    xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                    xmlDoc.AppendChild(xmldecl);
                    XmlElement root1 = xmlDoc.CreateElement("XMLUpdateFiles");
                    xmlDoc.AppendChild(root1);
                    // The new file is saved and then reloaded below, so a new log and an existing
                    // one take the same path from here.
                    xmlDoc.Save(p_fileName);
                }

                xmlDoc.Load(p_fileName);

                // Without an XMLUpdateFiles root the method writes nothing.
                xmlRootNode = xmlDoc.SelectSingleNode("/XMLUpdateFiles");

                if (xmlRootNode != null)
                {
                    elem = xmlDoc.CreateElement("XMLApp");
                    elem.SetAttribute("BatchName", p_batchName);
                    elem.SetAttribute("UniqueNo", p_uniqueNo);
                    elem.SetAttribute("LastUpdateDate", (DateTime.Now).ToString("yyyy-MM-dd hh:mm:ss"));
                    elem.SetAttribute("ApplicationNumber", p_applicationNo);
                    elem.SetAttribute("FileType", p_fileType);
                    elem.SetAttribute("ResponseMessage", p_responseMessage);
                    elem.SetAttribute("Deleted", "false");
                    xmlRootNode.AppendChild(elem);
                    xmlRootNode.AppendChild(elem);
                    xmlDoc.Save(p_fileName);
                }
            }
            catch (XmlException ex)
            {

            }
            catch (System.Exception ex)
            {

            }
            finally
            {
                if (xmlDoc != null) xmlDoc = null;
            }
        }

        /// <summary>
        /// Updates the log entry that matches type, batch and unique number, setting its
        /// ApplicationNumber and ResponseMessage and saving after each match. If the root has no
        /// entries or none match, AddXMLUpdateLog appends a new one. The file is created empty
        /// first if absent, and all exceptions are swallowed.
        /// </summary>
        private void UpdateSingleXMLStatus(string p_fileType, string p_batchName, string p_uniqueNo, string p_applicationNo, string p_responseMessage)
        {
            Boolean l_fileExists = false;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // Same path as UpdateFileGrid builds, so the grid reads what is written here.
            string l_filePath = cm.GetConfig(LocalFolders.xmlUpdateLogFolder.ToString()) + cm.GetConfig(XMLFileNames.xmlUpdateLogFile.ToString());

            try
            {
                if (!File.Exists(l_filePath))
                {
                    XmlDeclaration xmldecl;
                    xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                    xmlDoc.AppendChild(xmldecl);
                    XmlElement root1 = xmlDoc.CreateElement("XMLUpdateFiles");
                    xmlDoc.AppendChild(root1);
                    xmlDoc.Save(l_filePath);
                }

                xmlDoc.Load(l_filePath);
                // As in UpdateFileGrid, this selects the root element itself, whose children are
                // the entries.
                XmlNodeList l_nodeList = xmlDoc.DocumentElement.SelectNodes("/XMLUpdateFiles");

                if (l_nodeList != null)
                {
                    foreach (XmlNode childrenNode in l_nodeList)
                    {
                        if (childrenNode.ChildNodes.Count > 0)
                        {
                            for (int i = 0; i < childrenNode.ChildNodes.Count; i++)
                            {
                                // The three keys must all match as exact, case-sensitive strings;
                                // an entry lacking any of them throws, and the outer catch ends
                                // the update without saving.
                                if (childrenNode.ChildNodes[i].Attributes["BatchName"].InnerText == p_batchName && childrenNode.ChildNodes[i].Attributes["UniqueNo"].InnerText == p_uniqueNo 
                                    && childrenNode.ChildNodes[i].Attributes["FileType"].InnerText == p_fileType)
                                {
                                    try
                                    {
                                        // The flag is set before the writes, so an entry whose
                                        // attributes fail to update still counts as found and no
                                        // duplicate is appended.
                                        l_fileExists = true;
                                        childrenNode.ChildNodes[i].Attributes["ApplicationNumber"].InnerText = p_applicationNo;
                                        childrenNode.ChildNodes[i].Attributes["ResponseMessage"].InnerText = p_responseMessage;
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // Reached when an entry lacks one of the two attributes;
                                        // an empty ApplicationNumber is appended so later reads
                                        // find one, and UpdateFileGrid shows such an entry as
                                        // "Waiting for server".
                                        XmlAttribute l_attr = xmlDoc.CreateAttribute("ApplicationNumber");
                                        l_attr.Value = "";
                                        childrenNode.ChildNodes[i].Attributes.Append(l_attr);
                                        if (l_attr != null) l_attr = null;
                                    }

                                    // Saved once per matching entry; when several entries match,
                                    // each is written before the loop goes on.
                                    xmlDoc.Save(l_filePath);
                                }
                            }

                            // AddXMLUpdateLog reloads the file from disk, so it starts from the
                            // last saved state rather than from this document.
                            if (!l_fileExists)
                            {
                                AddXMLUpdateLog(l_filePath, p_fileType , p_batchName, p_uniqueNo, p_applicationNo, p_responseMessage);
                            }
                        }
                        else
                        {
                            AddXMLUpdateLog(l_filePath, p_fileType, p_batchName, p_uniqueNo, p_applicationNo, p_responseMessage);
                        }
                    }
                }
                else
                {
                    AddXMLUpdateLog(l_filePath, p_fileType , p_batchName, p_uniqueNo, p_applicationNo, p_responseMessage);
                }
            }
            catch (XmlException ex)
            {

            }
            catch (System.Exception ex)
            {

            }
            finally
            {
                if (xmlDoc != null) xmlDoc = null;
            }
        }

        /// <summary>
        /// Closing the form ends ShowDialog in the caller; the update log written during the
        /// session stays on disk.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refreshes every row of a Submitted or In Progress batch from the service, creating a
        /// client per row and logging each answer. An exception stops the loop at the failing row,
        /// but earlier answers are already saved. UpdateFileGrid runs after the try in every case,
        /// so the grid shows whatever reached the log.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string l_appStatus = string.Empty;

            try
            {
            for (int i = 0; i < dataGridViewXML.Rows.Count; i++)
            {
                // The status check sits inside the loop, so for other statuses no row is queried
                // and only the final overlay runs.
                if (xmlFileStatus == "Submitted" || xmlFileStatus == "In Progress")
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient client = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Each row's batch number from column 4 and unique number from column 0 are
                    // sent; a row with a null cell throws and ends the loop.
                    CUBAApplicationWS.operationResponse response = client.GetSingleApplicationStatus(dataGridViewXML[4,i].Value.ToString() , int.Parse(GlobalVariables.userPKID) , dataGridViewXML[0, i].Value.ToString() , GlobalVariables.servKey);

                    if (response.noError)
                    {
                        l_appStatus = response.stringValue;

                        string l_status = "";

                        switch (l_appStatus)
                        {
                            case "12":
                                l_status = "Waiting for server";
                                break;
                            default:
                                l_status = l_appStatus;
                                break;
                        }

                        // Logged under the form's batch number and type; UpdateFileGrid matches on
                        // the row's column 4 and 5, so the row updates where these agree.
                        UpdateSingleXMLStatus(xmlFileType, xmlBatchNo, dataGridViewXML[0, i].Value.ToString(), l_status, "");
                    }
                }
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Refresh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs even after an error, because it sits outside the try.
            UpdateFileGrid();    
        }
        #endregion

        /// <summary>
        /// Prints the right-clicked row: for the form-wide type it rebuilds the file path from the
        /// status folder, type, batch number and row file name, reads it into the matching object,
        /// generates a PDF and opens the returned document with the shell. Only Validated,
        /// Submitted and In Progress act; other statuses and types with no case do nothing, and
        /// exceptions are not caught here.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PDFGenerationResponse l_PDFResponse = new PDFGenerationResponse();

            switch (xmlFileType)
            {
                case "TM1":
                    CreateTM1PDF l_TM1PDF = new CreateTM1PDF();
                    TM1NewMarksObject l_tm1DO = new TM1NewMarksObject();

                    // Lower-casing lets the status compare case-insensitively against the three
                    // printable statuses.
                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        // Every ".xml" and every backslash is removed, e.g. "\ABC.xml" becomes
                        // "ABC". The path is then rebuilt as folder + "TM1" + batch + "\ABC.xml".
                        // Because single_FileName is a field, it keeps the stripped name for later
                        // prints.
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        // The folder comes from the standard status map whatever the system mode;
                        // the reader also gets the bare name.
                        l_tm1DO = tm.TM1ReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_TM1PDF.GenerateTM1PDF(l_tm1DO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            // Process.Start on a path or URL opens it with the default handler for
                            // that file type.
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating TM1 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    break;

                case "TM5":
                    CreateTM5PDF l_TM5PDF = new CreateTM5PDF();
                    TM5RestoreRenewObject l_tm5DO = new TM5RestoreRenewObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_tm5DO = tm.TM5ReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_TM5PDF.GenerateTM5PDF(l_tm5DO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating TM5 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    break;

                case "TMA":
                    CreateTMAPDF l_TMAPDF = new CreateTMAPDF();
                    TMAObject l_tmaDO = new TMAObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        // In this branch alone the folder comes from the EJO status map.
                        l_tmaDO = tm.TMAReadObject(cm.GetFolderPathFromStatusEJO(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml", single_FileName);
                        l_PDFResponse = l_TMAPDF.GenerateTMAPDF(l_tmaDO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating TM5 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    break;

                case "RF1":
                        CreateRF1PDF l_RF1PDF = new CreateRF1PDF();
                        RF1NewCopyrightObject l_rf1DO = new RF1NewCopyrightObject();

                        if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                        {
                            single_FileName = single_FileName.Replace(".xml", "");
                            single_FileName = single_FileName.Replace("\\", "");
                            // RF1ReadObject takes the path only, not the bare name.
                            l_rf1DO = cp.RF1ReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml");
                            l_PDFResponse = l_RF1PDF.GenerateRF1PDF(l_rf1DO, single_FileName);

                            if (l_PDFResponse.noError)
                            {
                                System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                            }
                            else
                            {
                                MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating RF1 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        break;

                case "PCT":
                    // PCT, P1C and P1P all use CreatePT1PDF, each calling a different generate
                    // method for its own object type.
                    CreatePT1PDF l_PT1PCTPDF = new CreatePT1PDF();
                    P25PCTObject l_p25DO = new P25PCTObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_p25DO = pt.PCTReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_PT1PCTPDF.GenerateP25PDF(l_p25DO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating RF1 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    break;

                case "P1C":
                    CreatePT1PDF l_PT1PDF = new CreatePT1PDF();
                    P1CompleteObject l_p1cDO = new P1CompleteObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_p1cDO = pt.P1CReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_PT1PDF.GenerateP1CPDF(l_p1cDO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating RF1 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                
                    break;

                case "P1P":
                    CreatePT1PDF l_PT1PPDF = new CreatePT1PDF();
                    P1ProvisionalObject l_p1pDO = new P1ProvisionalObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_p1pDO = pt.P1PReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_PT1PPDF.GenerateP1PPDF(l_p1pDO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating RF1 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    
                    break;

                case "P10":
                    CreateP10PDF l_P10PDF = new CreateP10PDF();
                    P10RestoreRenewObject l_p10DO = new P10RestoreRenewObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_p10DO = pt.P10ReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_P10PDF.GenerateP10PDF(l_p10DO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating P10 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    break;

                // P8P can be printed here, though LoadNewXMLData has no P8P key to list such
                // files.
                case "P8P":
                    CreateP8PPDF CreateP8PPDF = new CreateP8PPDF();
                    P8PObject l_P8PDO = new P8PObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_P8PDO = pt.P8PReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = CreateP8PPDF.GenerateP8PPDF(l_P8PDO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating RF1 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    break;

                case "P05":
                    CreateP5PDF l_P5PDF = new CreateP5PDF();
                    P5LateLodgementObject l_P5DO = new P5LateLodgementObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_P5DO = pt.P5ReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_P5PDF.GenerateP5PDF(l_P5DO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating P10 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    break;

                case "DS1":
                    CreateDS1PDF l_DS1PDF = new CreateDS1PDF();
                    D1NewDesignObject l_D1NewDesignDO = new D1NewDesignObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_D1NewDesignDO = ds.D1ReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_DS1PDF.GenerateDS1PDF(l_D1NewDesignDO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating D1 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    break;

                case "D10":
                    CreateD10PDF l_D10PDF = new CreateD10PDF();
                    D10RestoreRenewObject l_D10DO = new D10RestoreRenewObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_D10DO = ds.D10ReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_D10PDF.GenerateD10PDF(l_D10DO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating D10 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    break;

                case "D05":
                    CreateD5PDF l_D5PDF = new CreateD5PDF();
                    D5LateLodgementObject l_D5LateLodgementDO = new D5LateLodgementObject();

                    if (xmlFileStatus.ToLower() == "validated" || xmlFileStatus.ToLower() == "submitted" || xmlFileStatus.ToLower() == "in progress")
                    {
                        single_FileName = single_FileName.Replace(".xml", "");
                        single_FileName = single_FileName.Replace("\\", "");
                        l_D5LateLodgementDO = ds.D5ReadObject(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "\\" + single_FileName + ".xml" , single_FileName);
                        l_PDFResponse = l_D5PDF.GenerateD5PDF(l_D5LateLodgementDO, single_FileName);

                        if (l_PDFResponse.noError)
                        {
                            System.Diagnostics.Process.Start(l_PDFResponse.documentURL);
                        }
                        else
                        {
                            MessageBox.Show("Error - " + l_PDFResponse.errorMessage, "Error Generating D5 form.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Maps short type codes to the text shown in the bottom label; batch-style names and
        /// unknown codes return an empty string.
        /// </summary>
        private string GetFileTypeDescription(string l_FileType)
        {
            string l_FileTypeDescription = "";

            switch (l_FileType)
            {   
                case "RF1":
                    l_FileTypeDescription = "New Copyright";
                    break;
                case "P1C":
                    l_FileTypeDescription = "New Complete Patent(s)";
                    break;
                case "PCT":
                    l_FileTypeDescription = "New PCT National Phase Patent(s)";
                    break;
                case "P1P":
                    l_FileTypeDescription = "New Provisional Patent(s)";
                    break;
                case "TM1":
                    l_FileTypeDescription = "New Trade Mark(s)";
                    break;
                case "TM5":
                    l_FileTypeDescription = "Trade Mark Renewal(s)";
                    break;
                case "DS1":
                    l_FileTypeDescription = "New Design(s)";
                    break;
                case "D10":
                    l_FileTypeDescription = "Design Renewal(s)";
                    break;
                case "P10":
                    l_FileTypeDescription = "Patent Renewal(s)";
                    break;
                case "P05":
                    l_FileTypeDescription = "Patent Late Lodgement(s)";
                    break;
                case "D05":
                    l_FileTypeDescription = "Design Late Lodgement(s)";
                    break;
                case "P8P":
                    l_FileTypeDescription = "Patent advertisement(s)";
                    break;
                case "TMA":
                    l_FileTypeDescription = "Trade Mark advertisement(s)";
                    break;
                case "D8P":
                    l_FileTypeDescription = "Design advertisement(s)";
                    break;
                case "RF3":
                    l_FileTypeDescription = "Copyright advertisement(s)";
                    break;
            }

            return l_FileTypeDescription;
        }

        /// <summary>
        /// Standard form disposal: the designer container's components are released along with the
        /// form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: it sets the menu items, the bottom bar and the grid, whose column
        /// order fixes indexes 0 to 6 and whose last three columns are hidden. EditProgrammatically
        /// stops users from editing cells while code writes them, and the Load, click and grid
        /// mouse handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewXML));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxBottom = new System.Windows.Forms.GroupBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSelectStatus = new System.Windows.Forms.Label();
            this.dataGridViewXML = new System.Windows.Forms.DataGridView();
            this.clmUnique = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmClass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.XMLType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBoxBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXML)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Symbol - Add.ico");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemView,
            this.printToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.toolStripMenuItemDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(114, 92);
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemView.Image")));
            this.toolStripMenuItemView.Name = "toolStripMenuItemView";
            this.toolStripMenuItemView.Size = new System.Drawing.Size(113, 22);
            this.toolStripMenuItemView.Text = "View";
            this.toolStripMenuItemView.Click += new System.EventHandler(this.toolStripMenuItemView_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("refreshToolStripMenuItem.Image")));
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDelete.Image")));
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(113, 22);
            this.toolStripMenuItemDelete.Text = "Delete";
            // 
            // groupBoxBottom
            // 
            this.groupBoxBottom.BackColor = System.Drawing.Color.Teal;
            this.groupBoxBottom.Controls.Add(this.lblFileType);
            this.groupBoxBottom.Controls.Add(this.btnRefresh);
            this.groupBoxBottom.Controls.Add(this.btnClose);
            this.groupBoxBottom.Controls.Add(this.lblSelectStatus);
            this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxBottom.Location = new System.Drawing.Point(0, 393);
            this.groupBoxBottom.Name = "groupBoxBottom";
            this.groupBoxBottom.Size = new System.Drawing.Size(885, 61);
            this.groupBoxBottom.TabIndex = 4;
            this.groupBoxBottom.TabStop = false;
            // 
            // lblFileType
            // 
            this.lblFileType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileType.ForeColor = System.Drawing.Color.PaleTurquoise;
            this.lblFileType.Location = new System.Drawing.Point(20, 16);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(465, 33);
            this.lblFileType.TabIndex = 6;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(677, 16);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(109, 42);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Text = "&Refresh All";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(786, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 42);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSelectStatus
            // 
            this.lblSelectStatus.AutoSize = true;
            this.lblSelectStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectStatus.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblSelectStatus.Location = new System.Drawing.Point(14, 21);
            this.lblSelectStatus.Name = "lblSelectStatus";
            this.lblSelectStatus.Size = new System.Drawing.Size(0, 22);
            this.lblSelectStatus.TabIndex = 4;
            // 
            // dataGridViewXML
            // 
            this.dataGridViewXML.AllowUserToAddRows = false;
            this.dataGridViewXML.AllowUserToDeleteRows = false;
            this.dataGridViewXML.AllowUserToResizeRows = false;
            this.dataGridViewXML.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewXML.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewXML.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXML.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmUnique,
            this.clmTitle,
            this.clmClass,
            this.clmStatus,
            this.BatchNo,
            this.XMLType,
            this.FileName});
            this.dataGridViewXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewXML.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewXML.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewXML.Name = "dataGridViewXML";
            this.dataGridViewXML.RowHeadersVisible = false;
            this.dataGridViewXML.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewXML.Size = new System.Drawing.Size(885, 393);
            this.dataGridViewXML.TabIndex = 5;
            this.dataGridViewXML.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewXML_CellDoubleClick);
            this.dataGridViewXML.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewXML_CellMouseClick);
            // 
            // clmUnique
            // 
            this.clmUnique.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.clmUnique.HeaderText = "Unique No";
            this.clmUnique.Name = "clmUnique";
            // 
            // clmTitle
            // 
            this.clmTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmTitle.HeaderText = " Mark / Title";
            this.clmTitle.Name = "clmTitle";
            // 
            // clmClass
            // 
            this.clmClass.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmClass.HeaderText = "Classification";
            this.clmClass.Name = "clmClass";
            this.clmClass.Width = 115;
            // 
            // clmStatus
            // 
            this.clmStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmStatus.HeaderText = "Status";
            this.clmStatus.Name = "clmStatus";
            this.clmStatus.Width = 73;
            // 
            // BatchNo
            // 
            this.BatchNo.HeaderText = "BatchNo";
            this.BatchNo.Name = "BatchNo";
            this.BatchNo.Visible = false;
            // 
            // XMLType
            // 
            this.XMLType.HeaderText = "XMLType";
            this.XMLType.Name = "XMLType";
            this.XMLType.Visible = false;
            // 
            // FileName
            // 
            this.FileName.HeaderText = "FileName";
            this.FileName.Name = "FileName";
            this.FileName.Visible = false;
            // 
            // frmViewXML
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 454);
            this.Controls.Add(this.dataGridViewXML);
            this.Controls.Add(this.groupBoxBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(901, 488);
            this.Name = "frmViewXML";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View XML";
            this.Load += new System.EventHandler(this.frmViewXML_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBoxBottom.ResumeLayout(false);
            this.groupBoxBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXML)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

/*
 * Drives the main file grid. A background worker checks the client version with the web service,
 * then validates log entries still marked "Not Submitted" and submits those marked "Validated".
 * Grid click handlers open a file viewer or a context menu, toolbar handlers refresh, validate and
 * submit the checked rows, and filter buttons reload the grid by status. The status text before
 * the "(" in lblSelectStatus is what the refresh, validate, submit and delete handlers reload
 * with. A right-click stores the clicked row in the xml* fields, which the view, properties and
 * delete menu items read later.
 */
using TorteVik.CUBAApplicationWS;
using TorteVik.Classes;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Xml.Schema;
using System.Xml.Linq;
using System.Net;

namespace TorteVik.Forms
{
    public partial class MDIParentMain : Form
    {
        /// <summary>
        /// Unattended validate-and-submit pass run by a BackgroundWorker, so it runs off the UI
        /// thread and reads its work from the upload log file rather than from the grid. It first
        /// validates pending entries, then submits the validated ones, and does so only when the
        /// local client version matches the service's version. Every exception is swallowed, so a
        /// failed pass ends without any message.
        /// </summary>
        private void bgWorkerAutoSubmit_DoWork(object sender, DoWorkEventArgs e)
        {
            ApplicationServicesSoapClient appWS = new ApplicationServicesSoapClient();
            // ServicePointManager.SecurityProtocol is process-wide, so setting it here also
            // applies to later connections made anywhere in the application. It is set before the
            // first service call below.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // a_Busy stays true for the whole pass. Because the catch below swallows every
            // exception, the reset at the end is reached on failure too.
            a_Busy = true;
            try {
                Boolean v_canUpload = false;
                string xmlVersion = cm.GetCurrentCUBAVersion();

                // The service is asked about the current local version. Uploading is allowed only
                // when the version it returns is exactly the same string, so "2.1" against "2.1.0"
                // blocks the pass.
                CUBAVersionResponse cubaVersionResponse = appWS.CheckCUBAUpdates(xmlVersion);

                // A null response is treated the same as a mismatch: nothing is validated or
                // submitted, and no message is shown.
                if (cubaVersionResponse != null) {
                    if (cubaVersionResponse.versionNumber == xmlVersion) {
                        v_canUpload = true;
                    } else {
                        v_canUpload = false;
                    }
                } else {
                    v_canUpload = false;
                }

                if (v_canUpload) {
                    string v_fileNo = "";
                    string v_xmlStatus = "";
                    string v_fileType = "";
                    string v_fileUploadDate = "";
                    string v_validateMsg = "";

                    Boolean v_processFile = false;
                    int SelectedRow;
                    int Selectedcount = 0;

                    // The log path is the configured upload log folder joined directly to the
                    // configured log file name, with no separator added, so the folder setting has
                    // to end in one.
                    string filePath = cm.GetConfig(LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(XMLFileNames.newXMLLogFile.ToString());

                    // Starts as an empty view so the later checks have something to test when the
                    // log file does not exist.
                    DataView MyTempView = new DataView();

                    if (File.Exists(filePath))
                    {
                        // Column 3 of the loaded rows holds the status text. The scan below only
                        // decides whether at least one row is "Not Submitted".
                        MyTempView = LoadNewXMLData(filePath, "Not Submitted");
                        for (SelectedRow = 0; SelectedRow <= MyTempView.Table.Rows.Count - 1; SelectedRow++) {
                            if (MyTempView.Table.Rows[SelectedRow].ItemArray.GetValue(3).ToString() == "Not Submitted") {
                                v_processFile = true;
                            }
                        }
                    }

                    // Counts the "Not Submitted" rows. Validation below runs only when this count
                    // is above zero.
                    if (v_processFile)
                    {
                        for (SelectedRow = 0; SelectedRow <= MyTempView.Table.Rows.Count - 1; SelectedRow++) {
                            if (MyTempView.Table.Rows[SelectedRow].ItemArray.GetValue(3).ToString() == "Not Submitted") {
                                Selectedcount++;
                            }
                        }
                    }

                    if (v_processFile && Selectedcount > 0) {
                        // Takes file number, type and upload date from columns 0, 2 and 5 of each
                        // row of the view's table, along with the status from column 3. Only types
                        // accepted by cm.CheckFileTypes are validated.
                        for (SelectedRow = 0; SelectedRow <= MyTempView.Table.Rows.Count - 1; SelectedRow++) {
                            v_fileNo = MyTempView.Table.Rows[SelectedRow].ItemArray.GetValue(0).ToString();
                            v_xmlStatus = MyTempView.Table.Rows[SelectedRow].ItemArray.GetValue(3).ToString();
                            v_fileType = MyTempView.Table.Rows[SelectedRow].ItemArray.GetValue(2).ToString();
                            v_fileUploadDate = MyTempView.Table.Rows[SelectedRow].ItemArray.GetValue(5).ToString();
                            if (cm.CheckFileTypes(v_fileType)) {
                                v_validateMsg = ValidateBulkXMLAuto(v_fileNo, v_xmlStatus, v_fileType, v_fileUploadDate);
                                // Any non-empty text returned from validation counts as a failure,
                                // and the row's status is rewritten from its current value to "XML
                                // Error".
                                if (v_validateMsg != "") {
                                    UpdateXMLStatus(v_fileNo, v_fileUploadDate, v_xmlStatus, "XML Error");
                                }
                            }
                        }
                    }

                    string v_subFileNo = "";
                    string v_subXmlStatus = "";
                    string v_subFileType = "";
                    string v_subUploadDate = "";
                    string v_subRecordCount = "";
                    Boolean v_submitFile = false;
                    int v_submitCount = 0;
                    int v_recordTotal = 0;

                    // A second load of the same log file is made after validation, so that rows
                    // just validated above can appear with the "Validated" status.
                    DataView MyValidatedView = new DataView();

                    if (File.Exists(filePath))
                    {
                        MyValidatedView = LoadNewXMLData(filePath, "Validated");
                        for (SelectedRow = 0; SelectedRow <= MyValidatedView.Table.Rows.Count - 1; SelectedRow++) {
                            if (MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(3).ToString() == "Validated") {
                                v_submitFile = true;
                            }
                        }
                    }

                    // Either this scan or the one above can set v_submitFile. A view with no rows
                    // leaves it as the earlier scan set it.
                    if (MyValidatedView != null) {
                        if (MyValidatedView.Count > 0) {
                            for (SelectedRow = 0; SelectedRow <= MyValidatedView.Table.Rows.Count - 1; SelectedRow++) {
                                if (MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(3).ToString() == "Validated") {
                                    v_submitFile = true;
                                }
                            }
                        }
                    }

                    if (v_submitFile)
                    {
                        for (SelectedRow = 0; SelectedRow <= MyValidatedView.Table.Rows.Count - 1; SelectedRow++) {
                            if (MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(3).ToString() == "Validated") {
                                // Column 8 holds the record count. A value that is not an integer
                                // makes int.Parse throw, which ends the whole pass through the
                                // swallowed catch before anything is submitted. Three validated
                                // rows with 10, 5 and 0 records give a total of 15 and a count of
                                // 3.
                                v_recordTotal += int.Parse(MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(8).ToString());
                                v_submitCount++;
                            }
                        }
                    }

                    if (v_submitFile && v_submitCount > 0) {
                        // Submission also needs GlobalVariables.validCertificate to be already
                        // true. This worker never sets that flag or asks for a certificate, so
                        // without it validated rows wait for a later pass.
                        if (GlobalVariables.validCertificate) {
                            for (SelectedRow = 0; SelectedRow <= MyValidatedView.Table.Rows.Count - 1; SelectedRow++) {
                                if (MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(3).ToString() == "Validated") {
                                    v_subFileNo = MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(0).ToString();
                                    v_subXmlStatus = MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(3).ToString();
                                    v_subFileType = MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(2).ToString();
                                    v_subUploadDate = MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(5).ToString();
                                    v_subRecordCount = MyValidatedView.Table.Rows[SelectedRow].ItemArray.GetValue(8).ToString();
                                    if (cm.CheckFileTypes(v_subFileType)) {
                                        // Rows are submitted one at a time in table order, each
                                        // with its record count parsed from column 8.
                                        SubmitBulkFilesAuto(v_subFileNo, v_subXmlStatus, v_subFileType, v_subUploadDate, int.Parse(v_subRecordCount));
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception err) {
            }
            a_Busy = false;
        }

        /// <summary>
        /// Right-click on a data cell: copies the row's values into the xml* fields, selects the
        /// row and opens the context menu at the pointer. Header cells, where the row or column
        /// index is -1, and left clicks are ignored.
        /// </summary>
        private void dataGridViewMain_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Right) {
                    // Column map used throughout this file: 1 name, 2 upload date, 3 type, 4
                    // status, 6 source path, 7 batch number, 8 uploaded by, 9 cost, 10 record
                    // count. An empty cell whose Value is null throws here, and the user sees the
                    // error box.
                    this.xmlFileName = dataGridViewMain[1, e.RowIndex].Value.ToString();
                    this.xmlFileType = dataGridViewMain[3, e.RowIndex].Value.ToString();
                    this.xmlFileStatus = dataGridViewMain[4, e.RowIndex].Value.ToString();
                    this.xmlBatchNo = dataGridViewMain[7, e.RowIndex].Value.ToString();
                    this.xmlSourcePath = dataGridViewMain[6, e.RowIndex].Value.ToString();
                    this.xmlUploadedBy = dataGridViewMain[8, e.RowIndex].Value.ToString();
                    this.xmlBatchCost = dataGridViewMain[9, e.RowIndex].Value.ToString();
                    this.xmlBatchCount = dataGridViewMain[10, e.RowIndex].Value.ToString();
                    this.xmlBatchUploadDate = dataGridViewMain[2, e.RowIndex].Value.ToString();

                    dataGridViewMain.Rows[e.RowIndex].Selected = true;
                    // GetCellDisplayRectangle gives the cell's position in grid coordinates.
                    // Adding e.X and e.Y, which are relative to the cell, places the menu at the
                    // mouse pointer.
                    Rectangle r = dataGridViewMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    contextMenuStrip1.Show(dataGridViewMain, new Point(r.Left + e.X, r.Top + e.Y));
                    // Runs after the menu is shown and receives the status and type just stored
                    // from the clicked row.
                    this.EnableContextMenu(xmlFileStatus, xmlFileType);
                } else { }
            } catch (Exception ex) {
                // Errors reading the row are shown to the user, unlike most handlers in this file,
                // which swallow them.
                MessageBox.Show("Error - " + ex.Message, "CUBA Desktop Client Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Single click: a click in column 5 starts edit mode so the check box can be toggled, and
        /// a click in column 0 opens the row in a modal viewer. Errors are swallowed silently.
        /// </summary>
        private void dataGridViewMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try {
                String v_fileName = "";
                String v_filetype = "";
                String v_filestatus = "";
                String v_cubafileno = "";
                String v_batchFee = "";
                String v_batchCount = "";
                String v_batchUploadDate = "";

                if (dataGridViewMain.RowCount > 0) {
                    // RowIndex is -1 for a header click, so header clicks do nothing.
                    if (e.RowIndex >= 0) {
                        v_fileName = dataGridViewMain[1, e.RowIndex].Value.ToString();
                        v_filetype = dataGridViewMain[3, e.RowIndex].Value.ToString();
                        v_filestatus = dataGridViewMain[4, e.RowIndex].Value.ToString();
                        v_cubafileno = dataGridViewMain[7, e.RowIndex].Value.ToString();
                        v_batchFee = dataGridViewMain[9, e.RowIndex].Value.ToString();
                        v_batchCount = dataGridViewMain[10, e.RowIndex].Value.ToString();
                        v_batchUploadDate = dataGridViewMain[2, e.RowIndex].Value.ToString();

                        // The column is read from CurrentCell, not from e.ColumnIndex, so the
                        // branch follows the grid's current cell after the click.
                        if (dataGridViewMain.CurrentCell.ColumnIndex == 5) {
                            // BeginEdit(true) puts column 5 into edit mode straight away and
                            // selects its content.
                            dataGridViewMain.BeginEdit(true);
                        } else if (dataGridViewMain.CurrentCell.ColumnIndex == 0) {
                            Form frmView = new frmViewXML(v_fileName, v_filetype, v_filestatus, v_cubafileno);
                            frmView.ShowDialog();
                        } else { }
                    }
                } else { }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Double-click anywhere on a row opens it in the modal viewer. There is no row-index
        /// check, so a header double-click indexes row -1; the resulting exception is swallowed and
        /// nothing opens.
        /// </summary>
        private void dataGridViewMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try {
                String v_fileName = "";
                String v_filetype = "";
                String v_filestatus = "";
                String v_cubafileno = "";
                String v_sourcePath = "";
                String v_uploadedBy = "";
                String v_batchFee = "";
                String v_batchCount = "";
                String v_batchUploadDate = "";

                if (dataGridViewMain.RowCount > 0) {
                    v_fileName = dataGridViewMain[1, e.RowIndex].Value.ToString();
                    v_filetype = dataGridViewMain[3, e.RowIndex].Value.ToString();
                    v_filestatus = dataGridViewMain[4, e.RowIndex].Value.ToString();
                    v_cubafileno = dataGridViewMain[7, e.RowIndex].Value.ToString();
                    v_sourcePath = dataGridViewMain[6, e.RowIndex].Value.ToString();
                    v_uploadedBy = dataGridViewMain[8, e.RowIndex].Value.ToString();
                    v_batchFee = dataGridViewMain[9, e.RowIndex].Value.ToString();
                    v_batchCount = dataGridViewMain[10, e.RowIndex].Value.ToString();
                    v_batchUploadDate = dataGridViewMain[2, e.RowIndex].Value.ToString();

                    // The viewer gets name, type, status and batch number. The other values read
                    // above are not passed on.
                    Form frmView = new frmViewXML(v_fileName, v_filetype, v_filestatus, v_cubafileno);
                    frmView.ShowDialog();
                } else { }
            } catch (Exception ex) {
            }
        }



        /// <summary>
        /// Asks for confirmation before ending the application. The default button is No, so
        /// pressing Enter cancels the exit.
        /// </summary>
        private void exitMenu_Click(object sender, EventArgs e)
        {
            try {
                // The DialogResult is compared by its name, so only DialogResult.Yes, whose text
                // is "Yes", exits the application.
                if (MessageBox.Show("Are you sure you want to exit?", "Exit CUBA?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).ToString().ToUpper() == "YES") {
                    Application.Exit();
                } else { }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Opens the upload dialog modally. The grid is not reloaded here afterwards, unlike the
        /// toolbar's new-file button.
        /// </summary>
        private void uploadMenu_Click(object sender, EventArgs e)
        {
            try {
                Form frmUploadXML = new frmUploadXML();
                frmUploadXML.ShowDialog();
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Reloads the current status list, then asks the service about every row whose status is
        /// still "Submitted", "In Progress" or "Work In Progress", and writes back any new status
        /// it reports. The button is disabled for the duration and re-enabled in the finally block.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
            String v_batchNo = "";
            try {
                // The label reads "Status (count)", for example "Validated (4)". Splitting at '('
                // and trimming the first part gives "Validated", the status passed to
                // LoadMainGrid.
                string[] v_inString = this.lblSelectStatus.Text.Split('(');
                int v_numRecords = 0;

                // When the filter combo has text, it is passed to LoadMainGrid as a second
                // argument along with the status.
                if (this.toolStripComboFilter.Text != "") {
                    v_numRecords = this.LoadMainGrid(v_inString[0].Trim(), this.toolStripComboFilter.Text);
                } else {
                    v_numRecords = this.LoadMainGrid(v_inString[0].Trim());
                }

                // Rebuilds the label with the row count LoadMainGrid returned, for example
                // "Validated (7)".
                this.lblSelectStatus.Text = v_inString[0].Trim() + " (" + v_numRecords.ToString() + ")";
                this.dataGridViewMain.ClearSelection();

                for (int i = 0; i < dataGridViewMain.Rows.Count; i++) {
                    if (dataGridViewMain[4, i].Value.ToString() == "Submitted" || dataGridViewMain[4, i].Value.ToString() == "In Progress" || dataGridViewMain[4, i].Value.ToString() == "Work In Progress") {
                        // A new client is created for each row that needs a status check.
                        // GlobalVariables.userPKID is parsed to int for every call, so a
                        // non-numeric value stops the refresh with an error box.
                        ApplicationServicesSoapClient cubaws = new ApplicationServicesSoapClient();
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                        // The batch number comes from column 7. The reply's stringValue carries a
                        // status code from "1" to "7".
                        operationResponse opResponse = cubaws.GetBatchStatus(dataGridViewMain[7, i].Value.ToString(), int.Parse(GlobalVariables.userPKID), GlobalVariables.servKey);

                        // When the reply reports an error, the row is skipped and keeps its
                        // status.
                        if (opResponse.noError) {
                            v_batchNo = opResponse.stringValue;

                            string v_batchStatus = "";

                            // Only rows whose record count in column 10 is above zero are updated.
                            // A count that is not an integer stops the loop and shows the error
                            // box.
                            if (int.Parse(dataGridViewMain[10, i].Value.ToString()) > 0) {
                                switch (v_batchNo) {
                                    case "1":
                                        v_batchStatus = "Pending";
                                        break;
                                    case "2":
                                        v_batchStatus = "Submitted";
                                        break;
                                    case "3":
                                        v_batchStatus = "In Progress";
                                        break;
                                    case "4":
                                        v_batchStatus = "Work In Progress";
                                        break;
                                    case "5":
                                        v_batchStatus = "Billed";
                                        break;
                                    case "6":
                                        v_batchStatus = "Semi-Billed";
                                        break;
                                    case "7":
                                        v_batchStatus = "Synchronized";
                                        break;
                                    // An unknown code leaves v_batchStatus empty, and then no
                                    // status is written by UpdateXMLStatus below.
                                    default:
                                        break;
                                }

                                // Writes the mapped status for this file and batch. For example,
                                // code "5" on a "Submitted" row is written as "Billed", passing
                                // the old status "Submitted" along with it.
                                if (v_batchStatus != "") {
                                    UpdateXMLStatus(dataGridViewMain[1, i].Value.ToString(), dataGridViewMain[7, i].Value.ToString(), dataGridViewMain[4, i].Value.ToString(), v_batchStatus);
                                }
                            } else { }
                        } else {
                        }
                    }
                }
            } catch (Exception ex) {
                // Any failure, including an empty cell or a failed service call, stops the loop at
                // that row. Rows already updated keep their new status.
                MessageBox.Show("Error - " + ex.Message, "Error Refresh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                btnRefresh.Enabled = true;
            }
        }

        /// <summary>
        /// Validates the checked rows against the schema once the version check passes. Every
        /// checked row must have status "Not Submitted" and at least one must be checked. The mode
        /// picks the validation routine, the grid is reloaded, and one summary message is shown.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            ApplicationServicesSoapClient cubaws = new ApplicationServicesSoapClient();
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // The button is disabled and the wait cursor shown until the finally block restores
            // both, whatever path the click takes.
            btnValidate.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            String v_fileNo = "";
            String v_xmlStatus = "";
            String v_fileType = "";
            String v_batchNo = "";
            Boolean v_hasSelected = false;
            // Becomes false as soon as any checked row has a status other than "Not Submitted",
            // which turns the whole click into an invalid-selection message.
            Boolean v_allNew = true;
            int v_SelectedCount = 0;
            try {
                Boolean v_canUpload = false;
                string xmlVersion = cm.GetCurrentCUBAVersion();

                CUBAVersionResponse cubaVersionResponse = cubaws.CheckCUBAUpdates(xmlVersion);

                if (cubaVersionResponse != null) {
                    if (cubaVersionResponse.versionNumber == xmlVersion) {
                        v_canUpload = true;
                    } else {
                        v_canUpload = false;
                    }
                } else {
                    v_canUpload = false;
                }

                if (v_canUpload) {
                    for (int i = 0; i < dataGridViewMain.Rows.Count; i++) {
                        // The check box value must render as "True" or "False". A null cell
                        // throws, and the catch below then ends the click with an error message.
                        if (Boolean.Parse(dataGridViewMain[5, i].Value.ToString())) {
                            if (dataGridViewMain[4, i].Value.ToString() != "Not Submitted") {
                                v_allNew = false;
                            } else {
                            }
                        }
                    }

                    // Counts the checked rows. With nothing checked the count stays 0, and the
                    // click ends with the same invalid-selection message.
                    if (v_allNew) {
                        for (int i = 0; i < dataGridViewMain.Rows.Count; i++) {
                            if (Boolean.Parse(dataGridViewMain[5, i].Value.ToString())) {
                                if (dataGridViewMain[4, i].Value.ToString() == "Not Submitted") {
                                    v_SelectedCount++;
                                } else {
                                }
                            }
                        }
                    }

                    if (v_allNew && v_SelectedCount > 0) {
                        String v_validateMsg = "";
                        String v_allValidateMessages = "";

                        // Validation runs row by row in grid order, and only for file types
                        // accepted by cm.CheckFileTypes.
                        for (int i = 0; i < dataGridViewMain.Rows.Count; i++) {
                            if (Boolean.Parse(dataGridViewMain[5, i].Value.ToString()) && dataGridViewMain[4, i].Value.ToString() == "Not Submitted") {
                                v_hasSelected = true;
                                v_fileNo = dataGridViewMain[1, i].Value.ToString();
                                v_xmlStatus = dataGridViewMain[4, i].Value.ToString();
                                v_fileType = dataGridViewMain[3, i].Value.ToString();
                                v_batchNo = dataGridViewMain[7, i].Value.ToString();

                                if (cm.CheckFileTypes(v_fileType)) {
                                    // Mode "efiling" uses ValidateBulkXML. Any other mode uses
                                    // ValidateBulkXMLEJO.
                                    if (GlobalVariables.systemMode == "efiling") {
                                        try {
                                            v_validateMsg = ValidateBulkXML(v_fileNo, v_xmlStatus, v_fileType, v_batchNo);
                                            // Every result is appended with a trailing newline, so
                                            // two clean files leave "\n\n" here.
                                            v_allValidateMessages += v_validateMsg + "\n";
                                        } catch (Exception ex) {
                                            // An exception replaces the collected text with its
                                            // own message rather than appending to it, so earlier
                                            // results are dropped from the final report.
                                            v_allValidateMessages = ex.Message + "\n";
                                        }
                                    } else {
                                        try {
                                            v_validateMsg = ValidateBulkXMLEJO(v_fileNo, v_xmlStatus, v_fileType, v_batchNo);
                                            v_allValidateMessages += v_validateMsg + "\n";
                                        } catch (Exception ex) {
                                            v_allValidateMessages = ex.Message + "\n";
                                        }



                                    }
                                } else { }
                            } else { }
                        }

                        // Removing the newlines turns an all-clean run such as "\n\n" into "",
                        // which is the success test below.
                        String v_strvalidateMsg = v_allValidateMessages.Replace("\n", ""); ;

                        // Success needs at least one file validated and no message text at all.
                        // Either way the grid is reloaded before the message box, so the new
                        // statuses are visible behind it.
                        if (v_hasSelected && v_strvalidateMsg == "") {
                            string[] v_inString2 = this.lblSelectStatus.Text.Split('(');
                            if (this.toolStripComboFilter.Text != "") {
                                this.LoadMainGrid(v_inString2[0].Trim(), this.toolStripComboFilter.Text);
                            } else {
                                this.LoadMainGrid(v_inString2[0].Trim());
                            }

                            MessageBox.Show("XML Files has successfully been validated against the schema", "Validation Completed Successfully.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        } else {
                            string[] v_inString2 = this.lblSelectStatus.Text.Split('(');
                            if (this.toolStripComboFilter.Text != "") {
                                this.LoadMainGrid(v_inString2[0].Trim(), this.toolStripComboFilter.Text);
                            } else {
                                this.LoadMainGrid(v_inString2[0].Trim());
                            }

                            MessageBox.Show("Error validating multiple xml files against the schema. " + v_allValidateMessages, "Error Validating XML files.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // Loads the grid once more so the label shows the fresh row count for the
                        // current status.
                        string[] v_inString = this.lblSelectStatus.Text.Split('(');
                        int v_numRecords = 0;

                        if (this.toolStripComboFilter.Text != "") {
                            v_numRecords = this.LoadMainGrid(v_inString[0].Trim(), this.toolStripComboFilter.Text);
                        } else {
                            v_numRecords = this.LoadMainGrid(v_inString[0].Trim());
                        }

                        this.lblSelectStatus.Text = v_inString[0].Trim() + " (" + v_numRecords.ToString() + ")";
                        this.dataGridViewMain.ClearSelection();
                    } else {
                        // Reached when a checked row has another status or when nothing is
                        // checked.
                        MessageBox.Show("Invalid selection. Only files with status Not Submitted can be validated.", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                } else {
                    // This is reached with a null response too. Then versionNumber throws, and
                    // the catch shows the error.
                    MessageBox.Show("Your CUBA Desktop Client is currently on version " + xmlVersion + ". You need to update your version of CUBA Desktop Client to " + cubaVersionResponse.versionNumber + " in order to perform this operation.\n\r You can download CUBA Desktop Client from " + cubaVersionResponse.versionLink, "CUBA Version Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } catch (Exception ex) {
                // Also catches a check box value that does not parse as a Boolean, which ends the
                // click before any validation.
                MessageBox.Show("Error - " + ex.Message, "Error Validating XML files.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                Cursor.Current = Cursors.Default;
                btnValidate.Enabled = true;
            }
        }

        /// <summary>
        /// Submits the checked rows whose status is "Validated" or "Submission Error". Totals of
        /// cost, record count and batch numbers are shown in an agreement dialog first. A
        /// certificate is then confirmed according to the mode, and each row is sent in grid order.
        /// The grid and label are refreshed afterwards, and the agreement flag is always reset.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            ApplicationServicesSoapClient cubaws = new ApplicationServicesSoapClient();
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            String v_fileNo = "";
            String v_xmlStatus = "";
            String v_fileType = "";
            String v_batchNo = "";
            String v_recordCount = "";
            Boolean v_hasSelected = false;
            // Turns false when any checked row has a status other than "Validated" or "Submission
            // Error".
            Boolean v_allNew = true;
            int v_SelectedCount = 0;
            double v_batchCost = 0;
            String v_batchNumbers = "";
            int v_recordcount1 = 0;

            try {
                Boolean v_canUpload = false;
                string xmlVersion = cm.GetCurrentCUBAVersion();

                CUBAVersionResponse cubaVersionResponse = cubaws.CheckCUBAUpdates(xmlVersion);

                if (cubaVersionResponse != null) {
                    if (cubaVersionResponse.versionNumber == xmlVersion) {
                        v_canUpload = true;
                    } else {
                        v_canUpload = false;
                    }
                } else {
                    v_canUpload = false;
                }

                if (v_canUpload) {
                    for (int i = 0; i < dataGridViewMain.Rows.Count; i++) {
                        if (Boolean.Parse(dataGridViewMain[5, i].Value.ToString())) {
                            if (dataGridViewMain[4, i].Value.ToString() != "Validated" && dataGridViewMain[4, i].Value.ToString() != "Submission Error") {
                                v_allNew = false;
                            } else {
                            }
                        }
                    }

                    if (v_allNew) {
                        for (int i = 0; i < dataGridViewMain.Rows.Count; i++) {
                            if (Boolean.Parse(dataGridViewMain[5, i].Value.ToString())) {
                                if (dataGridViewMain[4, i].Value.ToString() == "Validated" || dataGridViewMain[4, i].Value.ToString() == "Submission Error") {
                                    // Batch numbers are joined with "; ", including after the last
                                    // one. Batches B1 and B2 give "B1; B2; ".
                                    v_batchNumbers = v_batchNumbers + dataGridViewMain[7, i].Value.ToString() + "; ";
                                    // Cost is parsed with the invariant culture, so "1.50" reads
                                    // as 1.5 whatever the machine's locale. Rows costing 1.5 and
                                    // 2.25 with 10 and 5 records give a total cost of 3.75 and 15
                                    // records.
                                    v_batchCost += Double.Parse(dataGridViewMain[9, i].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    v_recordcount1 += int.Parse(dataGridViewMain[10, i].Value.ToString());
                                    v_SelectedCount++;
                                } else {
                                }
                            } else {
                            }
                        }
                    }

                    if (v_allNew && v_SelectedCount > 0) {
                        // The type passed in is the one stored by the last right-click, not
                        // necessarily a type of the checked rows.
                        Form f = new frmAgreement(v_batchCost.ToString(), v_recordcount1.ToString(), v_batchNumbers, this.xmlFileType);
                        f.ShowDialog();
                        // agreeTerms is read after the modal agreement dialog closes. When it is
                        // false, nothing is submitted.
                        if (GlobalVariables.agreeTerms) {
                            // In "ejournal" mode the certificate is taken as valid without a
                            // dialog. In any other mode the certificate dialog is shown. When
                            // sessionAutoSubmit is true, neither happens and validCertificate
                            // keeps its earlier value.
                            if (GlobalVariables.systemMode == "ejournal") {
                                if (!GlobalVariables.sessionAutoSubmit) {
                                    GlobalVariables.validCertificate = true;
                                } else {
                                }
                            } else {
                                if (!GlobalVariables.sessionAutoSubmit) {
                                    Form frmValidatePFX = new frmPFXValidate();
                                    frmValidatePFX.ShowDialog();
                                } else {
                                }
                            }

                            // Submission goes ahead only if validCertificate is now true.
                            if (GlobalVariables.validCertificate) {
                                for (int i = 0; i < dataGridViewMain.Rows.Count; i++) {
                                    Cursor.Current = Cursors.WaitCursor;
                                    // Rows are sent one at a time in grid order, and the mode
                                    // picks the submit routine. A record count that fails to parse
                                    // aborts the remaining rows, and the catch reports the error.
                                    if (Boolean.Parse(dataGridViewMain[5, i].Value.ToString()) && (dataGridViewMain[4, i].Value.ToString() == "Validated" || dataGridViewMain[4, i].Value.ToString() == "Submission Error")) {
                                        v_hasSelected = true;
                                        v_fileNo = dataGridViewMain[1, i].Value.ToString();
                                        v_xmlStatus = dataGridViewMain[4, i].Value.ToString();
                                        v_fileType = dataGridViewMain[3, i].Value.ToString();
                                        v_batchNo = dataGridViewMain[7, i].Value.ToString();
                                        v_recordCount = dataGridViewMain[10, i].Value.ToString();

                                        if (cm.CheckFileTypes(v_fileType)) {
                                            if (GlobalVariables.systemMode == "efiling") {
                                                // Mode "efiling" uses SubmitBulkFiles. Every other
                                                // mode uses SubmitBulkFilesEJO.
                                                SubmitBulkFiles(v_fileNo, v_xmlStatus, v_fileType, v_batchNo, int.Parse(v_recordCount));
                                            } else {
                                                SubmitBulkFilesEJO(v_fileNo, v_xmlStatus, v_fileType, v_batchNo, int.Parse(v_recordCount));
                                            }
                                        } else { }
                                    } else { }
                                }
                            } else {
                                MessageBox.Show("Invalid certificate.", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        } else { }

                        // Reloads without the filter text before the success message, then reloads
                        // again below with the filter so the label count matches the current view.
                        if (v_hasSelected) {
                            string[] v_inString2 = this.lblSelectStatus.Text.Split('(');
                            this.LoadMainGrid(v_inString2[0].Trim());
                            MessageBox.Show("XML file submission has been successfully completed.", "XML Submission Completed.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Cursor.Current = Cursors.Default;
                        }

                        string[] v_inString = this.lblSelectStatus.Text.Split('(');
                        int v_numRecords = 0;

                        if (this.toolStripComboFilter.Text != "") {
                            v_numRecords = this.LoadMainGrid(v_inString[0].Trim(), this.toolStripComboFilter.Text);
                        } else {
                            v_numRecords = this.LoadMainGrid(v_inString[0].Trim());
                        }

                        this.lblSelectStatus.Text = v_inString[0].Trim() + " (" + v_numRecords.ToString() + ")";
                        this.dataGridViewMain.ClearSelection();
                    } else {
                        // Shown when a checked row has another status or when no row is checked.
                        MessageBox.Show("Invalid selection. Only files with status Validated and Submisstion Error can be submitted.", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                } else {
                    MessageBox.Show("Your CUBA Desktop Client is currently on version " + xmlVersion + ". You need to update your version of CUBA Desktop Client to " + cubaVersionResponse.versionNumber + " in order to perform this operation.\n\r You can download CUBA Desktop Client from " + cubaVersionResponse.versionLink, "CUBA Version Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } catch (Exception ex) {
                // The wait cursor set inside the loop is restored here because an exception skips
                // the reset after the success message.
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Error submitting XML files. Remaining files were not submitted; check the file statuses. " + ex.Message, "Error Submitting XML files.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // Clears the agreement in every case, so each submit click has to be agreed to
                // again.
                GlobalVariables.agreeTerms = false;
            }
        }

        /// <summary>
        /// Opens the upload dialog, then lists the "Not Submitted" files, applying the filter combo
        /// text when it is set, and updates the label count. Unlike the other list buttons it does
        /// not clear the grid's selection.
        /// </summary>
        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            try {
                Form frmUploadXML = new frmUploadXML();
                frmUploadXML.ShowDialog();
                int v_numRecords = 0;

                if (this.toolStripComboFilter.Text != "") {
                    v_numRecords = this.LoadMainGrid("Not Submitted", this.toolStripComboFilter.Text);
                } else {
                    v_numRecords = this.LoadMainGrid("Not Submitted");
                }

                this.lblSelectStatus.Text = "Not Submitted (" + v_numRecords.ToString() + ")";
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Toggles every row's check box in column 5. m_CheckAll holds the state of the last
        /// toggle, not the state of the boxes, so after boxes are changed by hand the next click
        /// may set them rather than clear them.
        /// </summary>
        private void toolStripSelectAll_Click(object sender, EventArgs e)
        {
            try {
                if (m_CheckAll) {
                    for (int i = 0; i < dataGridViewMain.RowCount; i++) {
                        dataGridViewMain[5, i].Value = false;
                    }
                    m_CheckAll = false;
                } else {
                    for (int i = 0; i < dataGridViewMain.RowCount; i++) {
                        dataGridViewMain[5, i].Value = true;
                    }
                    m_CheckAll = true;
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Shows the about box modally. Errors are swallowed.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                Form frmAboutBox = new frmAboutBox();
                frmAboutBox.ShowDialog();
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Shows the lock dialog modally. The main form waits until it closes.
        /// </summary>
        private void toolStripButtonLock_Click(object sender, EventArgs e)
        {
            try {
                Form frmLock = new frmLock();
                frmLock.ShowDialog();
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Lists "Not Submitted" files, passing the filter combo text when it is set. The label
        /// shows the status and the returned row count, and the grid selection is cleared.
        /// </summary>
        private void toSubmitToolStripButton_Click(object sender, EventArgs e)
        {
            try {
                if (this.toolStripComboFilter.Text != "") {
                    int v_numRecords = 0;
                    v_numRecords = this.LoadMainGrid("Not Submitted", this.toolStripComboFilter.Text);
                    this.lblSelectStatus.Text = "Not Submitted (" + v_numRecords.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                } else {
                    int v_numRecords2 = 0;
                    v_numRecords2 = this.LoadMainGrid("Not Submitted");
                    this.lblSelectStatus.Text = "Not Submitted (" + v_numRecords2.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Same pattern as the other list handlers, for "Validated" files.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try {
                if (this.toolStripComboFilter.Text != "") {
                    int v_numRecords = 0;
                    v_numRecords = this.LoadMainGrid("Validated", this.toolStripComboFilter.Text);
                    this.lblSelectStatus.Text = "Validated (" + v_numRecords.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                } else {
                    int v_numRecords2 = 0;
                    v_numRecords2 = this.LoadMainGrid("Validated");
                    this.lblSelectStatus.Text = "Validated (" + v_numRecords2.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Same pattern as the other list handlers, for "Submitted" files.
        /// </summary>
        private void submittedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                if (this.toolStripComboFilter.Text != "") {
                    int v_numRecords = 0;
                    v_numRecords = this.LoadMainGrid("Submitted", this.toolStripComboFilter.Text);
                    this.lblSelectStatus.Text = "Submitted (" + v_numRecords.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                } else {
                    int v_numRecords2 = 0;
                    v_numRecords2 = this.LoadMainGrid("Submitted");
                    this.lblSelectStatus.Text = "Submitted (" + v_numRecords2.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Same pattern as the other list handlers, for "Not Submitted" files.
        /// </summary>
        private void awaitingSubmissionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                if (this.toolStripComboFilter.Text != "") {
                    int v_numRecords = 0;
                    v_numRecords = this.LoadMainGrid("Not Submitted", this.toolStripComboFilter.Text);
                    this.lblSelectStatus.Text = "Not Submitted (" + v_numRecords.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                } else {
                    int v_numRecords2 = 0;
                    v_numRecords2 = this.LoadMainGrid("Not Submitted");
                    this.lblSelectStatus.Text = "Not Submitted (" + v_numRecords2.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Same pattern as the other list handlers, for "Validated" files.
        /// </summary>
        private void validatedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                if (this.toolStripComboFilter.Text != "") {
                    int v_numRecords = 0;
                    v_numRecords = this.LoadMainGrid("Validated", this.toolStripComboFilter.Text);
                    this.lblSelectStatus.Text = "Validated (" + v_numRecords.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                } else {
                    int v_numRecords2 = 0;
                    v_numRecords2 = this.LoadMainGrid("Validated");
                    this.lblSelectStatus.Text = "Validated (" + v_numRecords2.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Lists "XML Error" files. The filter combo text is not passed here, so this list shows
        /// them all whatever the filter says.
        /// </summary>
        private void errorXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                int v_numRecords = 0;
                v_numRecords = this.LoadMainGrid("XML Error");
                this.lblSelectStatus.Text = "XML Error (" + v_numRecords.ToString() + ")";
                this.dataGridViewMain.ClearSelection();
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Same pattern as the other list handlers, for "Submitted" files.
        /// </summary>
        private void submittedToolStripButton_Click(object sender, EventArgs e)
        {
            try {
                if (this.toolStripComboFilter.Text != "") {
                    int v_numRecords = 0;
                    v_numRecords = this.LoadMainGrid("Submitted", this.toolStripComboFilter.Text);
                    this.lblSelectStatus.Text = "Submitted (" + v_numRecords.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                } else {
                    int v_numRecords2 = 0;
                    v_numRecords2 = this.LoadMainGrid("Submitted");
                    this.lblSelectStatus.Text = "Submitted (" + v_numRecords2.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Passes "All" as the status, with the filter combo text when it is set, and updates the
        /// label to "All (count)".
        /// </summary>
        private void showAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                if (this.toolStripComboFilter.Text != "") {
                    int v_numRecords = 0;
                    v_numRecords = this.LoadMainGrid("All", this.toolStripComboFilter.Text);
                    this.lblSelectStatus.Text = "All (" + v_numRecords.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                } else {
                    int v_numRecords2 = 0;
                    v_numRecords2 = this.LoadMainGrid("All");
                    this.lblSelectStatus.Text = "All (" + v_numRecords2.ToString() + ")";
                    this.dataGridViewMain.ClearSelection();
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Opens the default settings dialog modally. Errors are swallowed.
        /// </summary>
        private void defaultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                Form frmDefaultSettings = new frmDefaultSettings();
                frmDefaultSettings.ShowDialog();
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Opens the user settings dialog modally. Errors are swallowed.
        /// </summary>
        private void userSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                Form frmUserSettings = new frmUserSettings();
                frmUserSettings.ShowDialog();
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Opens the viewer for the row last right-clicked, using the stored xml* fields. If no row
        /// has been right-clicked, those fields keep whatever values they held before.
        /// </summary>
        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Form frmView = new frmViewXML(xmlFileName, xmlFileType, xmlFileStatus, xmlBatchNo);
                frmView.ShowDialog();
                // Restored only on the normal path. An exception skips this line and is swallowed.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Shows the properties of the row last right-clicked, passing the stored uploader, source
        /// path, cost and count along with name, type, status and batch number.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                Form frmView = new frmFileProperties(xmlFileName, xmlFileType, xmlFileStatus, xmlUploadedBy, xmlBatchNo, xmlSourcePath, xmlBatchCost, xmlBatchCount);
                frmView.ShowDialog();
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// After a confirmation whose default is No, marks the file last right-clicked as deleted,
        /// then reloads the current status list. The filter text is not passed, and the count in
        /// the label is left unchanged.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                if (MessageBox.Show("Are you sure you want to delete this file", "CUBA Client", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).ToString().ToUpper() == "YES") {
                    // The file is identified by the stored name and batch number together.
                    MarkXMLFileAsDel(xmlFileName, xmlBatchNo);
                    string[] v_inString = this.lblSelectStatus.Text.Split('(');
                    this.LoadMainGrid(v_inString[0].Trim());
                    this.dataGridViewMain.ClearSelection();
                } else { }
            } catch (Exception ex) {
            }
        }
    }
}

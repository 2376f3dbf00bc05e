/*
 * Menu and toolbar handlers of the main MDI window that take a selected XML batch through
 * validation, signing and submission, refresh batch statuses from the web service, and switch the
 * grid between status views. They share the form's selection fields (xmlFileName, xmlBatchNo,
 * xmlFileType, xmlFileStatus, xmlBatchCount) and GlobalVariables flags such as systemMode,
 * agreeTerms, validCertificate and sessionAutoSubmit, so a row must be selected before Validate or
 * Submit runs. Validation checks the schema, runs a detailed check, calls vXML.XMLSplitting and
 * marks the file Validated; submission uploads the batch, moves its folder into the submitted tree
 * and marks it Submitted. Views reload through LoadMainGrid, which gets the filter combo text only
 * when it is non-empty, and several handlers read the current view name back from lblSelectStatus.
 */
using TorteVik.Classes;
using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Forms
{
    public partial class MDIParentMain : Form
    {
        /// <summary>
        /// Signs and submits the selected batch. The steps run in a fixed order: version check,
        /// agreement dialog, certificate check, file type check, upload, then local folder moves
        /// and the status update. Each gate that fails ends with its own message box and skips
        /// every later step.
        /// </summary>
        private void signToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var applicationServicesSoapClient = new ApplicationServicesSoapClient();
            // SecurityProtocol is process-wide and applies to connections opened after it is set,
            // so it must be set before the first service call below.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            try
            {
                // verBool becomes true only when the service returns a version object whose
                // versionNumber equals the local version. A null reply or any difference blocks
                // the submission. For example, local "2.1" against service "2.2" shows the update
                // message instead.
                var verBool = false;
                var currCUBAVersion = cm.GetCurrentCUBAVersion();
                var cubaVersion = applicationServicesSoapClient.CheckCUBAUpdates(currCUBAVersion);
                if (cubaVersion != null)
                {
                    if (cubaVersion.versionNumber == currCUBAVersion)
                    {
                        verBool = true;
                    }
                }

                if (verBool == true)
                {
                    // The modal agreement form gets the batch cost, count, number and type. Its
                    // outcome is read afterwards from GlobalVariables.agreeTerms, which this
                    // handler resets to false on exit, so every submission needs a fresh
                    // agreement.
                    var getAuditor = new frmAgreement(xmlBatchCost, xmlBatchCount, xmlBatchNo, xmlFileType);
                    getAuditor.ShowDialog();

                    if (GlobalVariables.agreeTerms == true)
                    {
                        // In ejournal mode no certificate dialog is shown, and validCertificate is
                        // set to true unless the session auto-submits. In any other mode
                        // frmPFXValidate is shown unless the session auto-submits. With
                        // sessionAutoSubmit true, neither branch touches validCertificate, so the
                        // value already held in GlobalVariables decides the check below.
                        if (GlobalVariables.systemMode == "ejournal")
                        {
                            if (GlobalVariables.sessionAutoSubmit != true)
                            {
                                GlobalVariables.validCertificate = true;
                            }
                        }
                        else
                        {
                            if (GlobalVariables.sessionAutoSubmit != true)
                            {
                                var getCertificate = new frmPFXValidate();
                                getCertificate.ShowDialog();
                            }
                        }
                        // This handler never clears validCertificate, so its value stays in
                        // GlobalVariables across submissions.
                        if (GlobalVariables.validCertificate == true)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // When cm.CheckFileTypes rejects the type, the "unknown" message is
                            // shown, but the grid below still reloads the Submitted view.
                            if (cm.CheckFileTypes(xmlFileType))
                            {
                                if (GlobalVariables.systemMode == "efiling")
                                {
                                    statusLabelNetwork.Text = "File upload in progress...";
                                    // int.Parse throws FormatException on non-numeric count text.
                                    // That exception is not in the first catch filter, so the
                                    // final catch-all swallows it and the status label is reset to
                                    // Ready at the end.
                                    var uploadFile = UploadFile(xmlFileName, xmlBatchNo, xmlFileType, xmlBatchUploadDate, int.Parse(xmlBatchCount), xmlFileStatus);
                                    if (uploadFile.noError)
                                    {
                                        // Filing batches are kept in a folder named file type plus
                                        // batch number, e.g. type T and batch 42 give "...T42/".
                                        // The submitted folder is created first so the moves below
                                        // have a target.
                                        CreateNewBatchFolder(cm.GetConfig(LocalFolders.submittedDirectory.ToString()) + xmlFileType + xmlBatchNo + "/"); //create new batch folder

                                        // The batch folder path is the status folder plus file
                                        // type plus batch number. Only files matching the xmlFiles
                                        // pattern are moved, one by one, and the old folder is
                                        // removed only after the loop, so no file is deleted with
                                        // it. An IOException part-way through leaves the batch
                                        // split between the two folders and goes to the first
                                        // catch.
                                        var filesList = fs.GetFiles(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "/", cm.GetConfig(FileExtensions.xmlFiles.ToString()));
                                        foreach (FileObject files in filesList)
                                        {
                                            fs.MoveFile(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "/", files.FileName, cm.GetConfig(LocalFolders.submittedDirectory.ToString()) + xmlFileType + xmlBatchNo + "/");
                                        }

                                        fs.RemoveFolder(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + "/");

                                        // The record becomes Submitted only after the folder has
                                        // been relocated. A failure during the moves therefore
                                        // leaves the old status even though the upload itself
                                        // succeeded.
                                        UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Submitted");

                                        MessageBox.Show("XML File " + xmlFileName + " has been successfully submitted.", "Submission Completed Successfully.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        // On upload failure, the record is marked "Submission
                                        // Error" and a line is appended to the local error log
                                        // file. A remote log entry is then attempted, and its own
                                        // failure is suppressed so the user still sees the failure
                                        // message below.
                                        UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Submission Error");
                                        cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                                            xmlFileName, xmlFileType, "Error - Submitting file. " + uploadFile.errorMessage);
                                        try
                                        {
                                            // A fresh client is used for the remote log. The
                                            // protocol is set again before the call.
                                            var logError = new ApplicationServicesSoapClient();
                                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                            logError.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + uploadFile.errorMessage,
                                                "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(), GlobalVariables.servKey);
                                        }
                                        catch (Exception)
                                        {
                                            /*suppress Exception for audit log error catch */
                                        }
                                        MessageBox.Show("Error submitting XML File - " + xmlFileName + ". Please try again or contact the system administrator.", "Submission Failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                else //ejournal
                                {
                                    statusLabelNetwork.Text = "File upload in progress...";
                                    // This is the ejournal counterpart of the upload. It takes the
                                    // same arguments, and a non-numeric batch count throws here in
                                    // the same way.
                                    var uploadFile = UploadFileEJO(xmlFileName, xmlBatchNo, xmlFileType, xmlBatchUploadDate, int.Parse(xmlBatchCount), xmlFileStatus);
                                    if (uploadFile.noError)
                                    {
                                        // As for filing batches, the split files move from the
                                        // batch's folder (type plus batch number) into one of that
                                        // name in the submitted journal directory.
                                        CreateNewBatchFolder(cm.GetConfig(LocalFolders.submittedEJODirectory.ToString()) + xmlFileType + xmlBatchNo + "/"); //create new batch folder

                                        // Same move-then-remove sequence as the filing branch, but
                                        // paths come from GetFolderPathFromStatusEJO and the
                                        // target is submittedEJODirectory.
                                        foreach (FileObject files in fs.GetFiles(cm.GetFolderPathFromStatusEJO(xmlFileStatus) + xmlFileType + xmlBatchNo + "/", cm.GetConfig(FileExtensions.xmlFiles.ToString())))
                                        {
                                            fs.MoveFile(cm.GetFolderPathFromStatusEJO(xmlFileStatus) + xmlFileType + xmlBatchNo + "/", files.FileName, cm.GetConfig(LocalFolders.submittedEJODirectory.ToString()) + xmlFileType + xmlBatchNo + "/");
                                        }
                                        fs.RemoveFolder(cm.GetFolderPathFromStatusEJO(xmlFileStatus) + xmlFileType + xmlBatchNo + "/");

                                        UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Submitted");
                                        MessageBox.Show("XML File " + xmlFileName + " has been successfully submitted.", "Submission Completed Successfully.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Submission Error");
                                        cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                                            xmlFileName, xmlFileType, "Error - Submitting file. " + uploadFile.errorMessage);
                                        try
                                        {
                                            var logError = new ApplicationServicesSoapClient();
                                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                            logError.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + uploadFile.errorMessage,
                                                "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(), GlobalVariables.servKey);
                                        }
                                        catch (Exception)
                                        {
                                            /*suppress Exception for audit log error catch */
                                        }
                                        MessageBox.Show("Error submitting XML File - " + xmlFileName + ". Please try again or contact the system administrator.", "Submission Failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                }
                                // Runs after either upload branch. An unknown file type skips this
                                // line, but the label is still reset at the end of the handler.
                                statusLabelNetwork.Text = "Ready";
                            }
                            else
                            {
                                MessageBox.Show("XML File type is unknown.", "XML File Type Unknown.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            var tempstatus = lblSelectStatus.Text.Split('(');
                            // Whatever view was shown before, the grid now shows the Submitted
                            // view, narrowed by the filter text when one is set. Selection is
                            // cleared so no row stays highlighted after the reload.
                            if (toolStripComboFilter.Text != "")
                            {
                                LoadMainGrid("Submitted", toolStripComboFilter.Text);
                            }
                            else
                            {
                                LoadMainGrid("Submitted");
                            }
                            dataGridViewMain.ClearSelection();
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            // Reached when validCertificate is false after the agreement, for
                            // example when the certificate dialog did not set it.
                            MessageBox.Show("Invalid digital certificate.", "Certificate Error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Reached when the agreement form closes with agreeTerms still false.
                        MessageBox.Show("Submission has been cancelled by user.", "Submission Cancelled.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // The null-conditional access keeps this message from throwing when the
                    // service returned no version object. In that case the target version and
                    // download link are simply empty.
                    MessageBox.Show("Your CUBA Desktop Client is currently on version " + currCUBAVersion + ". You need to update your version of CUBA Desktop Client to " + cubaVersion?.versionNumber + " in order to perform this operation." +
                        "\n\r You can download CUBA Desktop Client from " + cubaVersion?.versionLink, "CUBA Version Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex) when (ex is System.ServiceModel.CommunicationException || ex is TimeoutException || ex is IOException || ex is UnauthorizedAccessException)
            {
                // These four exception kinds are shown with their text. The refresh advice matters
                // because an IOException or UnauthorizedAccessException during the folder moves
                // can happen after a successful upload but before the status update.
                MessageBox.Show("Error submitting XML File - " + xmlFileName + ". " + ex.Message + " Please refresh the list to check the file status, then try again or contact the system administrator.", "Submission Failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.InvalidOperationException)
            {
                /* Chamber without XML selected, submit button should be disabled if there is no Valid CUBA XML File Selected */

            }
            catch (Exception)
            {
                /* Supressing exception when user closes the agreement/PFX validation forms */
            }
            // The catches above end every error, so these two lines run after every outcome.
            // The status label and the terms flag never carry over to the next submission.
            statusLabelNetwork.Text = "Ready";
            GlobalVariables.agreeTerms = false;

        }

        /// <summary>
        /// Validates the selected XML file. The steps are: file existence, client version check,
        /// file type, schema validation, then a mode-specific detailed validation and
        /// vXML.XMLSplitting. The source file is moved to a backup folder and marked Validated only
        /// when every step passes.
        /// </summary>
        private void validateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var appServices = new CUBAApplicationWS.ApplicationServicesSoapClient();
            // The protocol is set before the version call inside the try block below.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            Cursor.Current = Cursors.WaitCursor;
            var valMessage = "";
            var valStatus = true;
            string xmlSource;
            // The source path depends on the mode. "ejournal" uses the EJO status folder, and any
            // other mode value falls to the filing folder.
            if (GlobalVariables.systemMode == "ejournal")
            {
                xmlSource = cm.GetFolderPathFromStatusEJO(xmlFileStatus) + xmlFileName;
            }
            else
            {
                xmlSource = cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileName;
            }
            //check if file exist, error message when refreshing a record that was manaully deleted or moved to a different folder
            if (System.IO.File.Exists(xmlSource) == false)
            {
                // Only the message is shown. No validation runs, and the wait cursor set above is
                // not reset on this branch.
                MessageBox.Show("The file you are refering to has been manually moved from its folder.", "XML File Missing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // This try has no catch. The finally block re-enables the buttons even when a step
                // throws, but the exception then leaves the handler.
                try
                {
                    // The same version gate as signing: a null reply or a different versionNumber
                    // stops validation before any file work.
                    var verBool = false;
                    var currCUBAVersion = cm.GetCurrentCUBAVersion();
                    var cubaVersion = appServices.CheckCUBAUpdates(currCUBAVersion);
                    if (cubaVersion != null)
                    {
                        if (cubaVersion.versionNumber == currCUBAVersion)
                        {
                            verBool = true;
                        }
                    }
                    if (verBool == true)
                    {
                        if (cm.CheckFileTypes(xmlFileType))
                        {
                            //call method to disable error buttons //disable buttons while validation running
                            EnableDisable(false);
                            // Both schema values are looked up per file type and passed to
                            // vXML.validateXml. Its errorMessage and valStatus drive the next
                            // branch, and errorMessage is shown only when valStatus is false.
                            string namespaceURI = cm.GetSchemaSpaceURI(xmlFileType, "namespace");
                            string URI = cm.GetSchemaSpaceURI(xmlFileType, "URI");
                            var xmlValError = vXML.validateXml(xmlSource, namespaceURI, URI);
                            valMessage = xmlValError.errorMessage;
                            valStatus = xmlValError.valStatus;
                            if (valStatus == true)
                            {
                                if (GlobalVariables.systemMode == "efiling")
                                {
                                    // The detailed filing check gets the user's PKID. An empty
                                    // errorMessage is a pass, errorType "A" is a warning the user
                                    // may override, and any other error ends validation with a
                                    // message.
                                    var XMLObject = vXML.DetailedValidationPost(xmlSource, xmlFileType, GlobalVariables.userPKID);
                                    if (XMLObject.errorMessage == "")
                                    {
                                        // XMLSplitting returns an empty string on success. Any
                                        // other text is treated as the error and appended to the
                                        // message, and in that case the file is neither moved nor
                                        // re-marked.
                                        var x = vXML.XMLSplitting(xmlSource, xmlFileType, xmlFileStatus);
                                        if (x == "")
                                        {
                                            // The source file is moved from its status folder to
                                            // verifiedBackUp before the status is set to
                                            // Validated. If the move throws, the status is left
                                            // unchanged.
                                            fs.MoveFile(cm.GetFolderPathFromStatus(xmlFileStatus), xmlFileName, cm.GetConfig(LocalFolders.verifiedBackUp.ToString()));
                                            UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Validated");
                                            MessageBox.Show("XML File " + xmlFileName + " has successfully been validated against the schema", "Validation Completed.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else
                                        {
                                            MessageBox.Show("Error - XML File " + xmlFileName + " has not been validated against the schema. " + x, "Validation not completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        // After a clean pass the grid switches to the Validated
                                        // view. This happens whether or not the split succeeded.
                                        var tempstatus = lblSelectStatus.Text.Split('(');
                                        if (toolStripComboFilter.Text != "")
                                        {
                                            LoadMainGrid("Validated", toolStripComboFilter.Text);
                                        }
                                        else
                                        {
                                            LoadMainGrid("Validated");
                                        }
                                    }
                                    else if (XMLObject.errorType == "A")
                                    {
                                        // MessageBoxDefaultButton.Button2 makes No the default, so
                                        // pressing Enter declines. DialogResult.Yes becomes "YES"
                                        // after ToString().ToUpper(). Declining does nothing more,
                                        // and the grid is not reloaded.
                                        if (MessageBox.Show("Warning - " + XMLObject.errorMessage + " Do you want to proceed with this validation?", "Validation Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).ToString().ToUpper() == "YES")
                                        {
                                            // Overriding the warning runs the same split, move and
                                            // status steps as a clean pass.
                                            var x = vXML.XMLSplitting(xmlSource, xmlFileType, xmlFileStatus);
                                            if (x == "")
                                            {
                                                fs.MoveFile(cm.GetFolderPathFromStatus(xmlFileStatus), xmlFileName, cm.GetConfig(LocalFolders.verifiedBackUp.ToString()));
                                                UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Validated");
                                                MessageBox.Show("XML File " + xmlFileName + " has successfully been validated against the schema", "Validation Completed.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                            else
                                            {
                                                MessageBox.Show("Error - XML File " + xmlFileName + " has not been validated against the schema", "Validation not completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            // The current view is recovered from the label text.
                                            // For example, "Pending (12)" split on '(' gives
                                            // "Pending ", which trims to "Pending".
                                            var tempstatus = lblSelectStatus.Text.Split('(');
                                            if (toolStripComboFilter.Text != "")
                                            {
                                                LoadMainGrid(tempstatus[0].Trim(), toolStripComboFilter.Text);
                                            }
                                            else
                                            {
                                                LoadMainGrid(tempstatus[0].Trim());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("XML Validation Error - " + XMLObject.errorMessage, "Error Validating XML File.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                else //eJournal
                                {
                                    // The ejournal detailed check has no warning override: any
                                    // non-empty errorMessage stops validation.
                                    var XMLObject = vXML.DetailedValidationEJO(xmlSource, xmlFileType, GlobalVariables.userPKID);
                                    if (XMLObject.errorMessage == "")
                                    {
                                        var x = vXML.XMLSplitting(xmlSource, xmlFileType, xmlFileStatus);
                                        if (x == "")
                                        {
                                            // In this branch the success message appears before
                                            // the file is moved to verifiedEJOBackUp and marked
                                            // Validated, so an exception from the move would come
                                            // after that message.
                                            MessageBox.Show("XML File " + xmlFileName + " has successfully been validated against the schema", "Validation Completed.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            fs.MoveFile(cm.GetFolderPathFromStatusEJO(xmlFileStatus), xmlFileName, cm.GetConfig(LocalFolders.verifiedEJOBackUp.ToString()));
                                            UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Validated");
                                        }
                                        else
                                        {
                                            MessageBox.Show("Error - XML File " + xmlFileName + " has not been validated against the schema", "Validation not completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        // The ejournal path reloads the current view, not the
                                        // Validated one.
                                        var tempstatus = lblSelectStatus.Text.Split('(');
                                        if (toolStripComboFilter.Text != "")
                                        {
                                            LoadMainGrid(tempstatus[0].Trim(), toolStripComboFilter.Text);
                                        }
                                        else
                                        {
                                            LoadMainGrid(tempstatus[0].Trim());
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("XML Validation Error - " + XMLObject.errorMessage, "Error Validating XML File.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            else
                            {
                                // Schema failure shows the text returned by vXML.validateXml.
                                MessageBox.Show("XML File failed validation against the schema. " + valMessage, "XML Validation Failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Reached when cm.CheckFileTypes rejects xmlFileType. Buttons were
                            // never disabled on this path, and the finally block still re-enables
                            // them.
                            MessageBox.Show("XML file type is not supported. ", "XML File Type Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Your CUBA Desktop Client is currently on version " + currCUBAVersion + ". You need to update your version of CUBA Desktop Client to " + cubaVersion?.versionNumber + " in order to perform this operation." +
                            "\n\r You can download CUBA Desktop Client from " + cubaVersion?.versionLink, "CUBA Version Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    // This runs on every path through the try, including the version mismatch and
                    // unsupported type paths, where the buttons were never disabled.
                    EnableDisable(true); //reenable buttons when finish validation
                }
                // The cursor is reset only when the try block finishes without throwing.
                Cursor.Current = Cursors.Default;

            }

        }

        /// <summary>
        /// Shows the "Submission Error" view. The label becomes the view name plus the row count
        /// LoadMainGrid returns, for example "Submission Error (3)". Other handlers split that
        /// label on '(' to recover the view name. Any exception is swallowed without a message.
        /// </summary>
        private void toolStripButtonSubmissionError_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripComboFilter.Text != "")
                {
                    var cnt = LoadMainGrid("Submission Error", toolStripComboFilter.Text);
                    lblSelectStatus.Text = "Submission Error" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
                else
                {
                    var cnt = LoadMainGrid("Submission Error");
                    lblSelectStatus.Text = "Submission Error" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks the service for the current status of the selected batch, but only when its local
        /// status is Submitted, In Progress or Work In Progress. Any other status just reloads the
        /// current view.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var result = "";
            try
            {
                if (xmlFileStatus == "Submitted" || xmlFileStatus == "In Progress" || xmlFileStatus == "Work In Progress")
                {
                    var appServices = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // userPKID is parsed to int for the call. Non-numeric text throws
                    // FormatException, which the catch below shows in a message box.
                    var updateStatus = appServices.GetBatchStatus(xmlBatchNo, int.Parse(GlobalVariables.userPKID), GlobalVariables.servKey);
                    if (updateStatus.noError == true)
                    {
                        result = updateStatus.stringValue;

                        var status = "";
                        // A batch count of 0 or less skips the status update, though the grid
                        // still reloads.
                        if (int.Parse(xmlBatchCount) > 0)
                        {
                            // Service codes "1" to "7" map to status names, for example "5" gives
                            // "Billed". Any other code leaves status as an empty string, and that
                            // empty string is still passed to UpdateXMLStatus.
                            switch (result)
                            {
                                case "1":
                                    status = "Pending";
                                    break;
                                case "2":
                                    status = "Submitted";
                                    break;
                                case "3":
                                    status = "In Progress";
                                    break;
                                case "4":
                                    status = "Work In Progress";
                                    break;
                                case "5":
                                    status = "Billed";
                                    break;
                                case "6":
                                    status = "Semi-Billed";
                                    break;
                                case "7":
                                    status = "Synchronized";
                                    break;

                            }
                            UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, status);
                        }

                    }
                }
                // The current view and the active filter are reloaded from the label text, so an
                // updated status shows at once or moves the row out of this view.
                var tempstatus = lblSelectStatus.Text.Split('(');
                if (toolStripComboFilter.Text != "")
                {
                    LoadMainGrid(tempstatus[0].Trim(), toolStripComboFilter.Text);
                }
                else
                {
                    LoadMainGrid(tempstatus[0].Trim());
                }
                dataGridViewMain.ClearSelection();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error - " + exc.Message, "Error Refresh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the error log viewer modally. Any exception is swallowed.
        /// </summary>
        private void errorLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gErrorLogs = new frmErrorLogs();
                gErrorLogs.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows every record, with the filter applied when set, and writes "All (n)" to the label
        /// for later handlers to parse.
        /// </summary>
        private void showAllXMLToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripComboFilter.Text != "")
                {
                    var cnt = LoadMainGrid("All", toolStripComboFilter.Text);
                    lblSelectStatus.Text = "All" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
                else
                {
                    var cnt = LoadMainGrid("All");
                    lblSelectStatus.Text = "All" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The toolbar button for the "In Progress" view. The label is set to match, so Refresh
        /// keeps reloading this view.
        /// </summary>
        private void toolStripButtonReceived_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripComboFilter.Text != "")
                {
                    var cnt = LoadMainGrid("In Progress", toolStripComboFilter.Text);
                    lblSelectStatus.Text = "In Progress" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
                else
                {
                    var cnt = LoadMainGrid("In Progress");
                    lblSelectStatus.Text = "In Progress" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The toolbar button for the "Processed" view. It has the same label and filter handling
        /// as the other view buttons.
        /// </summary>
        private void toolStripButtonProcessed_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripComboFilter.Text != "")
                {
                    var cnt = LoadMainGrid("Processed", toolStripComboFilter.Text);
                    lblSelectStatus.Text = "Processed" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
                else
                {
                    var cnt = LoadMainGrid("Processed");
                    lblSelectStatus.Text = "Processed" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the other dialog handlers here, failures to open this dialog are reported with
        /// the exception text instead of being swallowed.
        /// </summary>
        private void incomingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gIncomingMessages = new frmMessages();
                gIncomingMessages.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening incoming messages. " + ex.Message, "Error Opening Incoming Messages.", MessageBoxButtons.OK);

            }
        }

        /// <summary>
        /// Opens the security dialog modally. Any exception is swallowed.
        /// </summary>
        private void securityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gSecurity = new frmSecurity();
                gSecurity.ShowDialog();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Both app settings must equal "true", ignoring case. If either key is missing, ToLower
        /// throws on null and the empty catch swallows it, so nothing is shown.
        /// </summary>
        private void signingSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfigurationManager.AppSettings["allowAutoSubmit"].ToLower() == "true" && ConfigurationManager.AppSettings["autoWatch"].ToLower() == "true")
                {
                    var getAToSubmit = new frmAutoSubmit();
                    getAToSubmit.ShowDialog();
                }
                else
                {
                    MessageBox.Show("This option is accessible if the 'Auto submit XML files' and 'Auto watch folder for new XML files' settings are enabled. Click on Settings and select Defaults enable these settings.", "Auto Submit XML Settings.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the status code list modally. Any exception is swallowed.
        /// </summary>
        private void statusCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gStatusCodes = new frmStatusCodes();
                gStatusCodes.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the usage statistics dialog modally. Any exception is swallowed.
        /// </summary>
        private void usageStatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gUsageStats = new frmUsageStats();
                gUsageStats.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the outgoing message dialog modally. Any exception is swallowed.
        /// </summary>
        private void outgoingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gSendMessage = new frmSendMessage();
                gSendMessage.ShowDialog();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Opens the country code list modally. Any exception is swallowed.
        /// </summary>
        private void countryCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gCountryCodes = new frmCountryCodes();
                gCountryCodes.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens a fixed web address with the system's default handler. There is no try block, so a
        /// failure to start the process is not caught here.
        /// </summary>
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://efile.example/Downloads.aspx");
        }

        /// <summary>
        /// The menu twin of the toolbar "In Progress" button, with the same grid load and label
        /// text.
        /// </summary>
        private void receivedToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripComboFilter.Text != "")
                {
                    var cnt = LoadMainGrid("In Progress", toolStripComboFilter.Text);
                    lblSelectStatus.Text = "In Progress" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
                else
                {
                    var cnt = LoadMainGrid("In Progress");
                    lblSelectStatus.Text = "In Progress" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The menu twin of the toolbar "Processed" button.
        /// </summary>
        private void processedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripComboFilter.Text != "")
                {
                    var cnt = LoadMainGrid("Processed", toolStripComboFilter.Text);
                    lblSelectStatus.Text = "Processed" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
                else
                {
                    var cnt = LoadMainGrid("Processed");
                    lblSelectStatus.Text = "Processed" + " (" + cnt + ")";
                    dataGridViewMain.ClearSelection();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the IPC code list modally. Any exception is swallowed.
        /// </summary>
        private void iPCCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gIPCCodes = new frmIPCCodes();
                gIPCCodes.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the document type list modally. Any exception is swallowed.
        /// </summary>
        private void documentTypeCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gIPCCodes = new frmDocumentTypes();
                gIPCCodes.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the P4 transaction code list modally. Any exception is swallowed.
        /// </summary>
        private void p4TransactionCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var gIPCCodes = new frmP4TypeCodes();
                gIPCCodes.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the ejournal upload dialog modally. Any exception is swallowed.
        /// </summary>
        private void eJournalXMLMenu_Click(object sender, EventArgs e)
        {
            try
            {
                var gUploadEJO = new frmUploadEJOXML();
                gUploadEJO.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switches to ejournal mode. Because systemMode is read by the validate, sign and
        /// path-selection code, changing it here changes which folders and services those handlers
        /// use.
        /// </summary>
        private void eJournalModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eJournalModeToolStripMenuItem.Checked = true;
            eFilingModeToolStripMenuItem.Checked = false;
            GlobalVariables.systemMode = "ejournal";
            // Submit and Validate are disabled in this mode.
            btnSubmit.Enabled = false;
            btnValidate.Enabled = false;
            lblSystemMode.Text = "E-Journal Mode";

            // The grid resets to the All view without the filter text, even when the combo holds a
            // filter.
            var cnt = LoadMainGrid("All");
            lblSelectStatus.Text = "All" + " (" + cnt + ")";
            groupBoxBottom.BackColor = Color.OrangeRed;
        }

        /// <summary>
        /// Switches back to filing mode, re-enables Submit and Validate, and resets to the
        /// unfiltered All view with the teal panel colour.
        /// </summary>
        private void eFilingModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eFilingModeToolStripMenuItem.Checked = true;
            eJournalModeToolStripMenuItem.Checked = false;
            GlobalVariables.systemMode = "efiling";
            btnSubmit.Enabled = true;
            btnValidate.Enabled = true;
            lblSystemMode.Text = "E-Filing Mode";
            var cnt = LoadMainGrid("All");
            lblSelectStatus.Text = "All" + " (" + cnt + ")";
            groupBoxBottom.BackColor = Color.Teal;
        }

        /// <summary>
        /// Reapplies the filter to the current view and then refreshes the server status of every
        /// loaded row that is still Submitted, In Progress or Work In Progress. The Refresh button
        /// is disabled during this work and re-enabled in the finally block, so it cannot start a
        /// second refresh meanwhile.
        /// </summary>
        private void toolStripComboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
            var result = "";
            try
            {
                var temp = lblSelectStatus.Text.Split('(');
                var cnt = 0;
                if (toolStripComboFilter.Text != "")
                {
                    cnt = LoadMainGrid(temp[0].Trim(), toolStripComboFilter.Text);
                }
                else
                {
                    cnt = LoadMainGrid(temp[0].Trim());
                }

                // The label keeps the view name and takes the new filtered count, for example
                // "Validated (4)".
                lblSelectStatus.Text = temp[0].Trim() + " (" + cnt + ")";
                dataGridViewMain.ClearSelection();

                // The columns match the UpdateXMLStatus arguments used elsewhere: 1 is the file
                // name, 4 the status, 7 the batch number and 10 the batch count. A null cell Value
                // throws on ToString, which ends the loop with the error message, and rows already
                // handled stay updated.
                for (var i = 0; i < dataGridViewMain.Rows.Count; i++)
                {
                    if (dataGridViewMain[4, i].Value.ToString() == "Submitted" || dataGridViewMain[4, i].Value.ToString() == "In Progress" || dataGridViewMain[4, i].Value.ToString() == "Work In Progress")
                    {
                        // A new client is created for each qualifying row, so a grid with many
                        // open batches makes one service call per row.
                        var appServices = new CUBAApplicationWS.ApplicationServicesSoapClient();
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        var updateStatus = appServices.GetBatchStatus(dataGridViewMain[7, i].Value.ToString(), int.Parse(GlobalVariables.userPKID), GlobalVariables.servKey);
                        if (updateStatus.noError == true)
                        {
                            result = updateStatus.stringValue;

                            var status = "";
                            // Rows with a batch count of 0 or less are skipped. As in the refresh
                            // handler, an unknown code passes an empty status to UpdateXMLStatus.
                            if (int.Parse(dataGridViewMain[10, i].Value.ToString()) > 0)
                            {
                                switch (result)
                                {
                                    case "1":
                                        status = "Pending";
                                        break;
                                    case "2":
                                        status = "Submitted";
                                        break;
                                    case "3":
                                        status = "In Progress";
                                        break;
                                    case "4":
                                        status = "Work In Progress";
                                        break;
                                    case "5":
                                        status = "Billed";
                                        break;
                                    case "6":
                                        status = "Semi-Billed";
                                        break;
                                    case "7":
                                        status = "Synchronized";
                                        break;

                                }
                                // The grid is not reloaded after the loop, so updated statuses
                                // appear on the next load of the view.
                                UpdateXMLStatus(dataGridViewMain[1, i].Value.ToString(), dataGridViewMain[7, i].Value.ToString(), dataGridViewMain[4, i].Value.ToString(), status);
                            }

                        }

                    }

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error - " + exc.Message, "Error Refresh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnRefresh.Enabled = true;
            }
        }

        /// <summary>
        /// Frees the designer's components container only when called with disposing true. The base
        /// Form disposal then runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

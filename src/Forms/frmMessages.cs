/*
 * Lists the current user's messages from the application web service in a grid and lets the user
 * delete the selected ones. LoadMessages runs when the form loads and again after every delete
 * attempt. Both service calls pass GlobalVariables.servKey and userPKID and set TLS 1.2 before the
 * request. A service reply with noError false and a thrown exception both go through ShowError.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Forms
{
    public partial class frmMessages : Form
    {
        private CommonModules cm = new CommonModules();

        public frmMessages()
        {
            InitializeComponent();
        }

        private void frmMessages_Load(object sender, EventArgs e)
        {
            LoadMessages();
        }

        private void LoadMessages()
        {
            try
            {
                ApplicationServicesSoapClient webServiceAS = new ApplicationServicesSoapClient();
                // SecurityProtocol is a process-wide setting. It only has to be in place before
                // the first request, which here is GetUserMessagesList.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                UserMessagesResponse userMessages = webServiceAS.GetUserMessagesList(GlobalVariables.servKey, GlobalVariables.userPKID);
                if (userMessages.noError)
                {
                    // Because the returned array is bound directly, each row's DataBoundItem is a
                    // UserMessageObject, and btnDelete_Click depends on that.
                    dgvMessages.DataSource = userMessages.userMessageList;
                }
                else
                {
                    ShowError("Error loading the messages. " + userMessages.errorMessage, cm.GetCurrentMethod());
                }
            }
            catch (Exception ex)
            {
                ShowError("Error loading the messages. " + ex.Message, cm.GetCurrentMethod());
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<UserMessageObject> selectedMessages = new List<UserMessageObject>();
            // FullRowSelect makes SelectedRows hold every highlighted row. The cast below holds
            // only while the grid is bound as in LoadMessages.
            foreach (DataGridViewRow row in dgvMessages.SelectedRows)
            {
                selectedMessages.Add((UserMessageObject)row.DataBoundItem);
            }
            // With nothing selected, the user gets a hint and the service is never called.
            if (selectedMessages.Count == 0)
            {
                MessageBox.Show("Please select the messages to delete.", "No Message Selected.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The default is No (Button2), so pressing Enter declines. The result is compared by
            // its uppercased enum name.
            if (MessageBox.Show("Are you sure you want to delete the selected messages", "CUBA Client", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).ToString().ToUpper() == "YES")
            {
                try
                {
                    // The selection is sent wrapped in a response object, with the count as text;
                    // three rows give messageCount "3".
                    UserMessagesResponse deleteMessages = new UserMessagesResponse();
                    deleteMessages.userMessageList = selectedMessages.ToArray();
                    deleteMessages.messageCount = selectedMessages.Count.ToString();
                    deleteMessages.noError = true;
                    deleteMessages.errorMessage = "";
                    ApplicationServicesSoapClient webServiceAS = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    UserMessagesResponse deleted = webServiceAS.DeleteUserMessages(deleteMessages, GlobalVariables.servKey, GlobalVariables.userPKID);
                    if (!deleted.noError)
                    {
                        ShowError("Error deleting the messages. " + deleted.errorMessage, cm.GetCurrentMethod());
                    }
                }
                catch (Exception ex)
                {
                    ShowError("Error deleting the messages. " + ex.Message, cm.GetCurrentMethod());
                }
                // This reload runs after both success and failure, so the grid then shows what the
                // server still holds.
                LoadMessages();
            }
        }

        /// <summary>
        /// Shows the message in an error box and appends it, with the caller-supplied method name,
        /// to the log file named by two joined config values.
        /// </summary>
        private void ShowError(string errorMessage, string methodName)
        {
            MessageBox.Show(errorMessage, "Error Processing Messages.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), methodName, "Internal Error", "Error catched in the specific method." + errorMessage);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

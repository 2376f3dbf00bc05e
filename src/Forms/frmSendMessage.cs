/*
 * Lets the user send a message to the application web service, tagged with a domain, application
 * number and client reference, and lists the messages already sent. Both the list load and the
 * send create a new SOAP client, set TLS 1.2 and pass session credentials from GlobalVariables.
 * Failures go through ShowError, which displays and logs them, whether the service reports them
 * through noError or they are thrown.
 */
using System;
using System.Net;
using System.Windows.Forms;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Forms
{
    public partial class frmSendMessage : Form
    {
        private CommonModules cm = new CommonModules();

        public frmSendMessage()
        {
            InitializeComponent();
        }

        private void frmSendMessage_Load(object sender, EventArgs e)
        {
            // Selecting the first item means the drop-down list, which accepts no typed text,
            // always gives the send a non-empty domain.
            cboDomain.SelectedIndex = 0;
            LoadSentMessages();
        }

        private void LoadSentMessages()
        {
            try
            {
                ApplicationServicesSoapClient webServiceAS = new ApplicationServicesSoapClient();
                // This sets the protocol for the whole process, before the call opens a
                // connection.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                UserMessagesResponse sentMessages = webServiceAS.GetClientSentMessagesList(GlobalVariables.servKey, GlobalVariables.userPKID, GlobalVariables.userAccountPWD);
                // A service-side failure returns noError false with an errorMessage rather than
                // throwing, so it is checked here. On failure the grid keeps its previous
                // contents.
                if (sentMessages.noError)
                {
                    dgvSentMessages.DataSource = sentMessages.userMessageList;
                }
                else
                {
                    ShowError("Error loading the sent messages. " + sentMessages.errorMessage, cm.GetCurrentMethod());
                }
            }
            catch (Exception ex)
            {
                ShowError("Error loading the sent messages. " + ex.Message, cm.GetCurrentMethod());
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Whitespace-only text is rejected. The application number and client reference may be
            // left empty.
            if (txtMessage.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the message to send.", "Message Required.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                UserMessageObject newMessage = new UserMessageObject();
                newMessage.messageFrom = GlobalVariables.userAccount;
                newMessage.ipDomain = cboDomain.Text;
                newMessage.applicationNumber = txtApplicationNumber.Text.Trim();
                newMessage.clientReference = txtClientReference.Text.Trim();
                newMessage.messageDescription = txtMessage.Text.Trim();
                ApplicationServicesSoapClient webServiceAS = new ApplicationServicesSoapClient();
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                operationResponse sent = webServiceAS.SendUserMessage(newMessage, GlobalVariables.userPKID, "", "", GlobalVariables.servKey);
                // On success the text fields are cleared but the domain is kept. The list is then
                // reloaded so the new message appears.
                if (sent.noError)
                {
                    MessageBox.Show("Your message has been sent.", "Message Sent.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtApplicationNumber.Text = "";
                    txtClientReference.Text = "";
                    txtMessage.Text = "";
                    LoadSentMessages();
                }
                else
                {
                    ShowError("Error sending the message. " + sent.errorMessage, cm.GetCurrentMethod());
                }
            }
            catch (Exception ex)
            {
                ShowError("Error sending the message. " + ex.Message, cm.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Shows the message first, then appends it to the log file whose path is built from two
        /// config values. The caller passes its own method name for the entry.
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

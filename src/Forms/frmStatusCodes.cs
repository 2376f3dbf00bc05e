/*
 * Fetches the status code list from the application web service when the form loads and binds it
 * to the grid. If the response carries an error flag, or the call throws, the form shows a message
 * box and writes an entry to the local error log. The Close button only closes the form.
 */
using System;
using System.Net;
using System.Windows.Forms;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Forms
{
    public partial class frmStatusCodes : Form
    {
        private CommonModules cm = new CommonModules();

        public frmStatusCodes()
        {
            InitializeComponent();
        }

        private void frmStatusCodes_Load(object sender, EventArgs e)
        {
            string errorMessage;
            try
            {
                ApplicationServicesSoapClient webServiceAS = new ApplicationServicesSoapClient();
                // This sets the protocol for the whole process, not only for this client, and it
                // must be set before the request is sent.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                StatusCodesResponse statusCodes = webServiceAS.GetStatusCodes();
                if (statusCodes.noError)
                {
                    dgvStatusCodes.DataSource = statusCodes.statusCodeList;
                    // Returning here is the only way to skip the error handling below.
                    return;
                }
                errorMessage = statusCodes.errorMessage;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            // Reached either with the service's own error text or with the exception message.
            MessageBox.Show("Error loading the status codes. " + errorMessage, "Error Loading Status Codes.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The log file path is the configured folder joined directly to the configured file
            // name, so the folder value must end with a separator.
            cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + errorMessage);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

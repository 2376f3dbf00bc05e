/*
 * Asks the application web service for the logged-in user's usage statistics when the form loads
 * and binds the returned list to the read-only grid. If the response carries an error flag, or the
 * call throws, the form shows a message box and writes an entry to the local error log. In that
 * case the grid stays empty.
 */
using System;
using System.Net;
using System.Windows.Forms;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Forms
{
    public partial class frmUsageStats : Form
    {
        private CommonModules cm = new CommonModules();

        public frmUsageStats()
        {
            InitializeComponent();
        }

        private void frmUsageStats_Load(object sender, EventArgs e)
        {
            string errorMessage;
            try
            {
                ApplicationServicesSoapClient webServiceAS = new ApplicationServicesSoapClient();
                // This sets the protocol for the whole process, and it has to be in place before
                // the request below is sent.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The service key and user id are read from GlobalVariables at load time, so they
                // must already hold the logged-in user's values.
                UserStatsResponse usageStats = webServiceAS.GetUsageStas(GlobalVariables.servKey, GlobalVariables.userPKID);
                if (usageStats.noError)
                {
                    dgvUsageStats.DataSource = usageStats.userStatsList;
                    // Returning here skips the message box and the log entry.
                    return;
                }
                errorMessage = usageStats.errorMessage;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            MessageBox.Show("Error loading the usage statistics. " + errorMessage, "Error Loading Usage Statistics.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The path is the folder setting joined directly to the file name setting, with no
            // separator added.
            cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + errorMessage);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

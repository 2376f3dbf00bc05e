/*
 * Reads an XML file of IPC codes that sits next to the executable and shows its first table
 * read-only in a grid. Any failure is shown to the user and written to the error log.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    public partial class frmIPCCodes : Form
    {
        private CommonModules cm = new CommonModules();

        public frmIPCCodes()
        {
            InitializeComponent();
        }

        private void frmIPCCodes_Load(object sender, EventArgs e)
        {
            try
            {
                DataSet dsCodes = new DataSet();
                // The directory returned by GetDirectoryName has no trailing separator and is
                // joined by plain concatenation, so the configured file name must begin with a
                // separator for the path to resolve.
                dsCodes.ReadXml(Path.GetDirectoryName(Application.ExecutablePath) + cm.GetConfig(XMLFileNames.cubaIPC.ToString()));
                // An XML file that produces no tables leaves the grid empty and reports no error.
                if (dsCodes.Tables.Count > 0)
                {
                    dgvIPCCodes.DataSource = dsCodes.Tables[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading the IPC codes. " + ex.Message, "Error Loading IPC Codes.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The log file path is likewise two configured values joined directly.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

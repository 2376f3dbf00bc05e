/*
 * Lists the document type codes from an XML file beside the program in a read-only grid, which
 * closes with Close or Escape.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    public partial class frmDocumentTypes : Form
    {
        private CommonModules cm = new CommonModules();

        public frmDocumentTypes()
        {
            InitializeComponent();
        }

        private void frmDocumentTypes_Load(object sender, EventArgs e)
        {
            try
            {
                DataSet dsCodes = new DataSet();
                // The configured file name is appended directly to the program's folder, so it
                // must begin with a path separator.
                dsCodes.ReadXml(Path.GetDirectoryName(Application.ExecutablePath) + cm.GetConfig(XMLFileNames.cubaDocumentTypes.ToString()));
                // Only the first table is bound, and if the file yields none, the grid simply
                // stays empty.
                if (dsCodes.Tables.Count > 0)
                {
                    dgvDocumentTypes.DataSource = dsCodes.Tables[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading the document type codes. " + ex.Message, "Error Loading Document Type Codes.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After the message, the failure is appended to the error log at the configured
                // log folder plus file name.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

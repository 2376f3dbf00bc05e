/*
 * Shows the error log as a read-only grid, with one row per ErrorFile element under the
 * ErrorXMLFiles root and its five attributes filling the columns set up in the designer.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    public partial class frmErrorLogs : Form
    {
        private CommonModules cm = new CommonModules();

        public frmErrorLogs()
        {
            InitializeComponent();
        }

        private void frmErrorLogs_Load(object sender, EventArgs e)
        {
            string errorLogFile = cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString());
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // A missing log file leaves the grid empty with no message.
                if (File.Exists(errorLogFile))
                {
                    xmlDoc.Load(errorLogFile);
                    foreach (XmlNode errorNode in xmlDoc.SelectNodes("/ErrorXMLFiles/ErrorFile"))
                    {
                        ErrorLogObject errorLog = new ErrorLogObject();
                        // The null-conditional read gives null for an absent attribute, which
                        // shows as an empty cell instead of throwing.
                        errorLog.errorDate = errorNode.Attributes["ErrorDate"]?.InnerText;
                        errorLog.fileName = errorNode.Attributes["FileName"]?.InnerText;
                        errorLog.fileType = errorNode.Attributes["FileType"]?.InnerText;
                        errorLog.description = errorNode.Attributes["Description"]?.InnerText;
                        errorLog.userAccount = errorNode.Attributes["UserAccount"]?.InnerText;
                        // Values are passed in the designer's column order: date, file name, type,
                        // description, account.
                        dgvErrorLogs.Rows.Add(errorLog.errorDate, errorLog.fileName, errorLog.fileType, errorLog.description, errorLog.userAccount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the code viewers, a failure here is only shown and is not written to the
                // log being read.
                MessageBox.Show("Error reading the error log. " + ex.Message, "Error Reading Error Log.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

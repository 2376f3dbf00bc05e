/*
 * Builds the path of the local user log from two config values and reads every UserRecord element
 * into a table with fixed string columns. The form shows that table in the read-only grid. A
 * missing file gives a table with headers and no rows. A file that cannot be read or parsed makes
 * the load handler show the exception message and leaves the grid unbound.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// Lists the user records that frmLogin keeps in the local user log (UserSettings/UserRecord,
    /// written by CommonModules.AddNewUserLog). The password hashes are not shown.
    /// </summary>
    public partial class frmUserSettings : Form
    {
        private CommonModules cm = new CommonModules();

        public frmUserSettings()
        {
            InitializeComponent();
        }

        private void frmUserSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // The folder and file name settings are concatenated as they are, so the folder
                // value must end with a path separator.
                dataGridViewUsers.DataSource = LoadUserXMLData(cm.GetConfig(LocalFolders.userLogPath.ToString()) + cm.GetConfig(XMLFileNames.userLogFile.ToString()));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Loading User Settings.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private DataView LoadUserXMLData(string xmlFile)
        {
            // This array fixes both the column order and the position of each value in a row. Any
            // attribute that is not listed here never reaches the grid.
            string[] attributes = { "UserName", "LastLoginDate", "UID", "OGID", "Email", "Organisation", "Status", "Deleted" };
            // The columns are added without a type, so every cell holds a string.
            DataView dvEntityList = new DataView(new DataTable("XmlData"));
            foreach (string attribute in attributes)
            {
                dvEntityList.Table.Columns.Add(attribute);
            }
            // When the file does not exist, the method returns the empty table with its columns
            // rather than throwing.
            if (File.Exists(xmlFile))
            {
                XmlDocument objXMLDOMDataDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched during the load.
                objXMLDOMDataDoc.XmlResolver = null;
                objXMLDOMDataDoc.Load(xmlFile);
                // Only UserRecord children of a UserSettings root are read. A file with any other
                // root yields no rows.
                foreach (XmlNode node in objXMLDOMDataDoc.SelectNodes("/UserSettings/UserRecord"))
                {
                    // Records written before UID, OGID, Email and Organisation were added lack them.
                    object[] values = new object[attributes.Length];
                    for (int i = 0; i < attributes.Length; i++)
                    {
                        // An attribute that is missing becomes an empty string. For example, a
                        // record with only UserName and Status gives six empty cells out of eight.
                        values[i] = node.Attributes[attributes[i]] != null ? node.Attributes[attributes[i]].InnerText : "";
                    }
                    // The values are matched to the columns by position, in the order of the
                    // attributes array.
                    dvEntityList.Table.Rows.Add(values);
                }
            }
            return dvEntityList;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

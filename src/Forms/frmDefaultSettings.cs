/*
 * Edits are made on a copy. Load fills dtSettings from a configuration object opened once, and
 * Save writes the rows back into that same object and only then to disk.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// Shows the appSettings of the program's config file (folders, switches, modes) as key/value
    /// rows and saves the changed values back to it.
    /// </summary>
    public partial class frmDefaultSettings : Form
    {
        /// <summary>
        /// Opened in Load and reused in Save, so values are written to the same configuration that
        /// was shown.
        /// </summary>
        private Configuration config = null;
        private DataTable dtSettings = new DataTable("Settings");

        public frmDefaultSettings()
        {
            InitializeComponent();
        }

        private void frmDefaultSettings_Load(object sender, EventArgs e)
        {
            try
            {
                config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                dtSettings.Columns.Add("Setting");
                dtSettings.Columns.Add("Value");
                foreach (KeyValueConfigurationElement setting in config.AppSettings.Settings)
                {
                    dtSettings.Rows.Add(new object[] { setting.Key, setting.Value });
                }
                dataGridViewSettings.DataSource = dtSettings;
                // Keys stay read-only because Save uses each row's key to find its entry, and a
                // changed key would not be found.
                dataGridViewSettings.Columns["Setting"].ReadOnly = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Loading Settings.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a cell that is still being edited, so its text is in dtSettings before
                // the rows are read.
                dataGridViewSettings.EndEdit();
                foreach (DataRow row in dtSettings.Rows)
                {
                    string key = row["Setting"].ToString();
                    string value = row["Value"].ToString().Trim();
                    // The switches and numbers are parsed wherever they are read (bool.Parse,
                    // int.Parse), so a value that does not parse is not saved.
                    if ((Enum.IsDefined(typeof(Switches), key) && !bool.TryParse(value, out bool b)) || (Enum.IsDefined(typeof(NumericSettings), key) && !int.TryParse(value, out int n)))
                    {
                        MessageBox.Show("Error - " + key + " has an invalid value: " + value, "Error Saving Settings.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning here skips config.Save, so nothing reaches disk, although the
                        // rows before this one were already copied into config in memory. For
                        // example, yes fails bool.TryParse for a key in Switches, and 2.5 fails
                        // int.TryParse for a key in NumericSettings.
                        return;
                    }
                    config.AppSettings.Settings[key].Value = value;
                }
                // Modified writes only the entries whose values changed.
                config.Save(ConfigurationSaveMode.Modified);
                // Drops the cached section so that later ConfigurationManager.AppSettings reads
                // load the saved values instead of the ones cached earlier.
                ConfigurationManager.RefreshSection("appSettings");
                MessageBox.Show("Settings have been saved.", "Settings Saved.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Saving Settings.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

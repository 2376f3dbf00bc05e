using System;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// Imports e-filing batch XML: every XML file of the chosen folder, or the chosen files, is
    /// logged in the upload log and moved to the Not Submitted folder by CommonModules.GetFiles.
    /// </summary>
    public partial class frmUploadXML : Form
    {
        protected CommonModules cm = new CommonModules();
        private string[] selectedFiles = null;

        public frmUploadXML()
        {
            InitializeComponent();
        }

        private void frmUploadXML_Load(object sender, EventArgs e)
        {
            txtSource.Text = cm.GetConfig("defaultXMLSource");
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = Path.GetFullPath(cm.GetConfig("defaultXMLSource"));
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSource.Text = folderBrowserDialog1.SelectedPath;
                selectedFiles = null;
            }
        }

        private void btnFiles_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "XML Files (*.xml)|*.xml";
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK && openFileDialog1.FileNames.Length != 0)
            {
                selectedFiles = openFileDialog1.FileNames;
                txtSource.Text = String.Join("; ", selectedFiles);
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                string sourceFolder = txtSource.Text.Trim();
                if (selectedFiles != null)
                {
                    // The chosen files are copied to the default XML source folder and imported
                    // from there, since the import takes a whole folder.
                    sourceFolder = cm.GetConfig("defaultXMLSource");
                    Directory.CreateDirectory(sourceFolder);
                    foreach (string file in selectedFiles)
                    {
                        // The import's own test of the extension (FileObject, xmlFiles setting).
                        if (new FileObject(Path.GetDirectoryName(file), Path.GetFileName(file)).FileExtension != cm.GetConfig(FileExtensions.xmlFiles.ToString()))
                        {
                            MessageBox.Show("Error - " + Path.GetFileName(file) + " is not an XML file and has not been uploaded.", "Error Uploading XML Files.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        File.Copy(file, Path.Combine(sourceFolder, Path.GetFileName(file)), true);
                    }
                }
                else if (Directory.Exists(sourceFolder) == false)
                {
                    MessageBox.Show("Please select a folder or XML files to upload.", "Error Uploading XML Files.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The import cuts the folder from each file's full name, so the folder must end
                // in a separator, as the folders of the settings do.
                if (!sourceFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) && !sourceFolder.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    sourceFolder = sourceFolder + Path.DirectorySeparatorChar;
                }
                ImportFolder(sourceFolder);
                MessageBox.Show("XML file upload has been completed.", "XML Upload Completed.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Uploading XML Files.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Logs and moves the XML files of the folder (which ends in a separator).</summary>
        protected virtual void ImportFolder(string sourceFolder)
        {
            cm.GetFiles(sourceFolder, cm.GetConfig(LocalFolders.unsubmittedDirectory.ToString()));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

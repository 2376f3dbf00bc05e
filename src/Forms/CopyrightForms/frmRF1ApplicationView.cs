/*
 * Shows one RF1 application read-only. The constructor only stores the five identifiers. The Load
 * handler gets the folder from the file status, finds the matching XML file with
 * ApplicationViewFile.Find and parses it with cp.RF1ReadObject. It then fills the text boxes and
 * three list views. Any failure during loading is reported in a message box, and the form stays
 * open showing whatever was filled before the failure.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.CopyrightForms
{
    /// <summary>
    /// Shows one new copyright (film) application (RF1) of a batch, opened from frmViewXML.
    /// </summary>
    public partial class frmRF1ApplicationView : Form
    {
        private CommonModules cm = new CommonModules();
        private Copyright cp = new Copyright();

        private string xmlUniqueNo = string.Empty;
        private string xmlFileType = string.Empty;
        private string xmlFileStatus = string.Empty;
        private string xmlBatchNo = string.Empty;
        private string xmlOriginalFileName = string.Empty;

        /// <summary>
        /// No file is read here; the identifiers are kept in fields until the Load event uses them.
        /// </summary>
        public frmRF1ApplicationView(string p_uniqueNo, string p_xmlFileType, string p_xmlFileStatus, string p_xmlBatchNo, string p_xmlOriginalFileName)
        {
            InitializeComponent();
            xmlUniqueNo = p_uniqueNo;
            xmlFileType = p_xmlFileType;
            xmlFileStatus = p_xmlFileStatus;
            xmlBatchNo = p_xmlBatchNo;
            xmlOriginalFileName = p_xmlOriginalFileName;
        }

        private void frmRF1ApplicationView_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the first returned path is used. An empty result makes the index throw, and
                // the catch below reports it.
                string l_xmlFile = ApplicationViewFile.Find(cm.GetFolderPathFromStatus(xmlFileStatus), xmlFileType, xmlBatchNo, xmlOriginalFileName, xmlUniqueNo, cp.RF1Read)[0];
                RF1NewCopyrightObject l_app = cp.RF1ReadObject(l_xmlFile);

                txtUniqueReference.Text = l_app.uniqueReference;
                txtApplicationNo.Text = l_app.applicationNo;
                txtMainTitle.Text = l_app.mainTitle;
                txtCategory.Text = l_app.category;
                txtLanguage.Text = l_app.language;
                txtRunningTime.Text = l_app.totalRunningTime;
                // The boolean is shown as the text Yes or No.
                txtColour.Text = (l_app.isColour ? "Yes" : "No");
                // A missing address for service leaves the box empty; otherwise it shows "name,
                // address".
                txtAddressForService.Text = l_app.addressForService != null ? l_app.addressForService.name + ", " + l_app.addressForService.address : "";
                txtStatus.Text = l_app.recordStatus;

                // A null collection adds no rows. Each string array fills the row's columns from
                // left to right.
                if (l_app.applicant != null)
                {
                    foreach (ApplicantObject l_item in l_app.applicant)
                    {
                        lvApplicants.Items.Add(new ListViewItem(new string[] { l_item.name, l_item.address, l_item.countryCode, l_item.town, l_item.email }));
                    }
                }

                if (l_app.title != null)
                {
                    foreach (RFTitleObject l_item in l_app.title)
                    {
                        lvTitles.Items.Add(new ListViewItem(new string[] { l_item.titleName, l_item.runningTime }));
                    }
                }

                if (l_app.recAttachments != null)
                {
                    foreach (RecordAttachmentsObject l_item in l_app.recAttachments)
                    {
                        lvAttachments.Items.Add(new ListViewItem(new string[] { l_item.fileDescription, l_item.fileType, l_item.fileExtension }));
                    }
                }

                // The title is set only after every field has loaded, so after a failure it keeps
                // its design-time text.
                this.Text = "RF1: " + xmlUniqueNo + " [" + xmlBatchNo + "]";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Viewing RF1.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

/*
 * Read-only dialog that shows one P10 record. The constructor only stores five identifiers. Load
 * uses them to find the record's XML file: the folder comes from the status, and the match uses
 * type, batch, original file name, unique number and the pt.P10Read reader. Load then parses the
 * first match with pt.P10ReadObject and copies its fields into the text boxes and three list
 * views. Any exception during this is shown in one message box, and the form stays open with
 * whatever was filled before it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.PatentForms
{
    /// <summary>
    /// Shows one patent renewal or restoration (P10) of a batch, opened from frmViewXML.
    /// </summary>
    public partial class frmP10View : Form
    {
        /// <summary>
        /// cm is used only to map the status to a folder; pt supplies both the reader passed to
        /// Find and the parser.
        /// </summary>
        private CommonModules cm = new CommonModules();
        private Patents pt = new Patents();

        private string xmlUniqueNo = string.Empty;
        private string xmlFileType = string.Empty;
        private string xmlFileStatus = string.Empty;
        private string xmlBatchNo = string.Empty;
        private string xmlOriginalFileName = string.Empty;

        public frmP10View(string p_uniqueNo, string p_xmlFileType, string p_xmlFileStatus, string p_xmlBatchNo, string p_xmlOriginalFileName)
        {
            InitializeComponent();
            xmlUniqueNo = p_uniqueNo;
            xmlFileType = p_xmlFileType;
            xmlFileStatus = p_xmlFileStatus;
            xmlBatchNo = p_xmlBatchNo;
            xmlOriginalFileName = p_xmlOriginalFileName;
        }

        private void frmP10View_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the first match is used; the parser also gets the file name without its
                // extension.
                string l_xmlFile = ApplicationViewFile.Find(cm.GetFolderPathFromStatus(xmlFileStatus), xmlFileType, xmlBatchNo, xmlOriginalFileName, xmlUniqueNo, pt.P10Read)[0];
                P10RestoreRenewObject l_app = pt.P10ReadObject(l_xmlFile, Path.GetFileNameWithoutExtension(l_xmlFile));

                txtApplicationNo.Text = l_app.applicationNumber;
                txtUniqueReference.Text = l_app.uniqueReference;
                txtTitle.Text = l_app.title;
                txtComments.Text = l_app.comments;
                // Shown as "name, address", for example "A, B"; empty when no address for service
                // is present.
                txtAddressForService.Text = l_app.addressForService != null ? l_app.addressForService.name + ", " + l_app.addressForService.address : "";
                txtStatus.Text = l_app.recordStatus;

                // Each collection may be null and is then skipped; the string order of each row
                // must match the designer's column order.
                if (l_app.applicant != null)
                {
                    foreach (ApplicantObject l_item in l_app.applicant)
                    {
                        lvApplicants.Items.Add(new ListViewItem(new string[] { l_item.name, l_item.address, l_item.countryCode, l_item.town, l_item.email }));
                    }
                }

                if (l_app.feesPayable != null)
                {
                    foreach (P10FeesPayableObject l_item in l_app.feesPayable)
                    {
                        lvFees.Items.Add(new ListViewItem(new string[] { l_item.renewalYear, l_item.estimatedRenewalFees, l_item.estimatedExtentionFees, l_item.estimatedRestorationFees }));
                    }
                }

                if (l_app.recAttachments != null)
                {
                    foreach (RecordAttachmentsObject l_item in l_app.recAttachments)
                    {
                        lvAttachments.Items.Add(new ListViewItem(new string[] { l_item.fileDescription, l_item.fileType, l_item.fileExtension }));
                    }
                }

                // For unique number 123 and batch B7 this gives "P10: 123 [B7]". It runs only
                // after a successful load, so on error the title stays "View P10".
                this.Text = "P10: " + xmlUniqueNo + " [" + xmlBatchNo + "]";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Viewing P10.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Escape closes the form too, because the designer sets btnClose as CancelButton.
            Close();
        }
    }
}

/*
 * Displays one D10 record read-only. On Load it finds the record's XML file from the five strings
 * the constructor stored, reads it through Designs into a D10RestoreRenewObject, and copies its
 * fields into text boxes and three list views. The lookup and every copy run inside one try block,
 * so a failure stops the filling at that point and shows a message box instead of closing the
 * form.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.DesignForms
{
    /// <summary>
    /// Shows one design renewal or restoration (D10) of a batch, opened from frmViewXML.
    /// </summary>
    public partial class frmD10View : Form
    {
        private CommonModules cm = new CommonModules();
        /// <summary>
        /// ds supplies both the D10Read method passed to the file lookup and the D10ReadObject
        /// parser.
        /// </summary>
        private Designs ds = new Designs();

        /// <summary>
        /// Set once by the constructor and read only by the Load handler, which uses them to find
        /// the file and build the caption.
        /// </summary>
        private string xmlUniqueNo = string.Empty;
        private string xmlFileType = string.Empty;
        private string xmlFileStatus = string.Empty;
        private string xmlBatchNo = string.Empty;
        private string xmlOriginalFileName = string.Empty;

        public frmD10View(string p_uniqueNo, string p_xmlFileType, string p_xmlFileStatus, string p_xmlBatchNo, string p_xmlOriginalFileName)
        {
            InitializeComponent();
            xmlUniqueNo = p_uniqueNo;
            xmlFileType = p_xmlFileType;
            xmlFileStatus = p_xmlFileStatus;
            xmlBatchNo = p_xmlBatchNo;
            xmlOriginalFileName = p_xmlOriginalFileName;
        }

        private void frmD10View_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the first path from the lookup is read. If the lookup returns nothing,
                // indexing it throws and the catch below reports the error.
                string l_xmlFile = ApplicationViewFile.Find(cm.GetFolderPathFromStatus(xmlFileStatus), xmlFileType, xmlBatchNo, xmlOriginalFileName, xmlUniqueNo, ds.D10Read)[0];
                // The second argument is the file name without folder or extension, so R1.xml
                // gives R1.
                D10RestoreRenewObject l_app = ds.D10ReadObject(l_xmlFile, Path.GetFileNameWithoutExtension(l_xmlFile));

                txtApplicationNo.Text = l_app.applicationNumber;
                txtUniqueReference.Text = l_app.uniqueReference;
                txtArticles.Text = l_app.articles;
                txtClass.Text = l_app.locarnoClass;
                txtDesignType.Text = l_app.designType;
                // A null address for service leaves the box empty; otherwise name A and address B
                // show as "A, B".
                txtAddressForService.Text = l_app.addressForService != null ? l_app.addressForService.name + ", " + l_app.addressForService.address : "";
                txtStatus.Text = l_app.recordStatus;

                // Null lists are skipped, so a record with no applicants, fees or attachments
                // still loads. Each row's cells follow the column order of its list view.
                if (l_app.applicant != null)
                {
                    foreach (ApplicantObject l_item in l_app.applicant)
                    {
                        lvApplicants.Items.Add(new ListViewItem(new string[] { l_item.name, l_item.address, l_item.countryCode, l_item.town, l_item.email }));
                    }
                }

                if (l_app.feesPayable != null)
                {
                    foreach (D10FeesPayableObject l_item in l_app.feesPayable)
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

                // The caption is set last, so it changes only after every field has loaded. Unique
                // number U1 in batch 7 gives "D10: U1 [7]".
                this.Text = "D10: " + xmlUniqueNo + " [" + xmlBatchNo + "]";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Viewing D10.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

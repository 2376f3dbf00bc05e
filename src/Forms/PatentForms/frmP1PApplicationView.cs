/*
 * Loads one P1P record from its XML file when the form opens and shows it in text fields and three
 * lists. The constructor only stores five identifying values. The Load handler uses them to find
 * the file in the folder picked from the status, parses it through Patents, and fills the
 * controls. Any failure ends in an error box rather than an exception, leaving the form partly
 * filled.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.PatentForms
{
    /// <summary>
    /// Shows one provisional patent application (P1P) of a batch, opened from frmViewXML.
    /// </summary>
    public partial class frmP1PApplicationView : Form
    {
        private CommonModules cm = new CommonModules();
        private Patents pt = new Patents();

        /// <summary>
        /// These five values are set once by the constructor and read only by the Load handler to
        /// locate the file.
        /// </summary>
        private string xmlUniqueNo = string.Empty;
        private string xmlFileType = string.Empty;
        private string xmlFileStatus = string.Empty;
        private string xmlBatchNo = string.Empty;
        private string xmlOriginalFileName = string.Empty;

        public frmP1PApplicationView(string p_uniqueNo, string p_xmlFileType, string p_xmlFileStatus, string p_xmlBatchNo, string p_xmlOriginalFileName)
        {
            InitializeComponent();
            xmlUniqueNo = p_uniqueNo;
            xmlFileType = p_xmlFileType;
            xmlFileStatus = p_xmlFileStatus;
            xmlBatchNo = p_xmlBatchNo;
            xmlOriginalFileName = p_xmlOriginalFileName;
        }

        private void frmP1PApplicationView_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the first entry of the search result is used; an empty result throws on
                // indexing and lands in the catch below.
                string l_xmlFile = ApplicationViewFile.Find(cm.GetFolderPathFromStatus(xmlFileStatus), xmlFileType, xmlBatchNo, xmlOriginalFileName, xmlUniqueNo, pt.P1PRead)[0];
                // The file name without its extension is handed to the reader together with the
                // full path.
                P1ProvisionalObject l_app = pt.P1PReadObject(l_xmlFile, Path.GetFileNameWithoutExtension(l_xmlFile));

                txtUniqueReference.Text = l_app.uniqueReference;
                txtApplicationNo.Text = l_app.applicationNumber;
                txtTitle.Text = l_app.patentTitle;
                txtSpecificationPages.Text = l_app.specificationPages;
                txtDrawingPages.Text = l_app.drawingPages;
                // Shown as "name, address"; the box stays empty when the record has no address for
                // service.
                txtAddressForService.Text = l_app.addressForService != null ? l_app.addressForService.name + ", " + l_app.addressForService.address : "";
                txtStatus.Text = l_app.recordStatus;

                if (l_app.applicant != null)
                {
                    foreach (ApplicantObject l_item in l_app.applicant)
                    {
                        lvApplicants.Items.Add(new ListViewItem(new string[] { l_item.name, l_item.address, l_item.countryCode, l_item.town, l_item.email }));
                    }
                }

                // Both the register and its priority list may be absent, so both are checked
                // before looping.
                if (l_app.p2Register != null && l_app.p2Register.priority != null)
                {
                    foreach (PriorityObject l_item in l_app.p2Register.priority)
                    {
                        lvPriorities.Items.Add(new ListViewItem(new string[] { l_item.priorityNo, l_item.priorityCountry, l_item.priorityDate, l_item.priorityType }));
                    }
                }

                if (l_app.recAttachments != null)
                {
                    foreach (RecordAttachmentsObject l_item in l_app.recAttachments)
                    {
                        lvAttachments.Items.Add(new ListViewItem(new string[] { l_item.fileDescription, l_item.fileType, l_item.fileExtension }));
                    }
                }

                // The caption is set last, so it changes only when every earlier step succeeded.
                this.Text = "P1P: " + xmlUniqueNo + " [" + xmlBatchNo + "]";
            }
            catch (Exception ex)
            {
                // Controls filled before the failure keep their values, and the form stays open.
                MessageBox.Show("Error - " + ex.Message, "Error Viewing P1P.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

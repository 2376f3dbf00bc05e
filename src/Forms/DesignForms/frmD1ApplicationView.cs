/*
 * Displays one DS1 new design application read-only. On Load it finds the application's XML file
 * from the five strings the constructor stored, reads it through Designs into a D1NewDesignObject,
 * and copies its fields into text boxes, three list views and the drawing picture box. Everything
 * runs inside one try block. A failure therefore leaves the controls filled so far, keeps the
 * designer caption "View DS1", and shows the error in a message box.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.DesignForms
{
    /// <summary>
    /// Shows one new design application (DS1) of a batch, opened from frmViewXML.
    /// </summary>
    public partial class frmD1ApplicationView : Form
    {
        private CommonModules cm = new CommonModules();
        /// <summary>
        /// ds supplies both the D1Read method handed to the file lookup and the D1ReadObject
        /// parser.
        /// </summary>
        private Designs ds = new Designs();

        /// <summary>
        /// Set once by the constructor; the Load handler uses them to locate the file and to build
        /// the caption.
        /// </summary>
        private string xmlUniqueNo = string.Empty;
        private string xmlFileType = string.Empty;
        private string xmlFileStatus = string.Empty;
        private string xmlBatchNo = string.Empty;
        private string xmlOriginalFileName = string.Empty;

        public frmD1ApplicationView(string p_uniqueNo, string p_xmlFileType, string p_xmlFileStatus, string p_xmlBatchNo, string p_xmlOriginalFileName)
        {
            InitializeComponent();
            xmlUniqueNo = p_uniqueNo;
            xmlFileType = p_xmlFileType;
            xmlFileStatus = p_xmlFileStatus;
            xmlBatchNo = p_xmlBatchNo;
            xmlOriginalFileName = p_xmlOriginalFileName;
        }

        private void frmD1ApplicationView_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the first match is read. An empty result makes the index throw, which the
                // catch below reports.
                string l_xmlFile = ApplicationViewFile.Find(cm.GetFolderPathFromStatus(xmlFileStatus), xmlFileType, xmlBatchNo, xmlOriginalFileName, xmlUniqueNo, ds.D1Read)[0];
                // The reader also saves the drawing to the DSImages folder, named after the file.
                D1NewDesignObject l_app = ds.D1ReadObject(l_xmlFile, Path.GetFileNameWithoutExtension(l_xmlFile));

                txtUniqueReference.Text = l_app.uniqueReference;
                txtApplicationNo.Text = l_app.applicationNo;
                txtDesignType.Text = l_app.designType;
                txtArticles.Text = l_app.articles;
                txtClass.Text = l_app.internationalClassificationNumber;
                txtReleaseDate.Text = l_app.releaseDate;
                txtRepresentationPages.Text = l_app.representationPages;
                txtNumberOfSheets.Text = l_app.numberOfSheets;
                // A null address for service leaves the box empty; otherwise name A and address B
                // show as "A, B".
                txtAddressForService.Text = l_app.addressForService != null ? l_app.addressForService.name + ", " + l_app.addressForService.address : "";
                txtStatus.Text = l_app.recordStatus;

                // Each list is filled only when present, so null applicants, priorities or
                // attachments leave their list view empty instead of throwing.
                if (l_app.applicant != null)
                {
                    foreach (ApplicantObject l_item in l_app.applicant)
                    {
                        lvApplicants.Items.Add(new ListViewItem(new string[] { l_item.name, l_item.address, l_item.countryCode, l_item.town, l_item.email }));
                    }
                }

                if (l_app.priority != null)
                {
                    foreach (PriorityObject l_item in l_app.priority)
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

                // Both levels are checked because a record may lack the publication or its
                // drawing; the picture box then stays blank. When an image is set, the designer's
                // Zoom mode scales it to fit.
                if (l_app.d8Publication != null && l_app.d8Publication.drawing != null)
                {
                    picDrawing.Image = l_app.d8Publication.drawing.imageData;
                }

                // Set after all fields load. Unique number U1 in batch 7 gives the caption "DS1:
                // U1 [7]".
                this.Text = "DS1: " + xmlUniqueNo + " [" + xmlBatchNo + "]";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Viewing DS1.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The designer also makes this button the form's CancelButton, so pressing Escape closes
        /// the form the same way.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

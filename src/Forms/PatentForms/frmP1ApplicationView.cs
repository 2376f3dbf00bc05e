using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.PatentForms
{
    /// <summary>
    /// Shows one complete patent application (P1C) of a batch, opened from frmViewXML.
    /// </summary>
    public partial class frmP1ApplicationView : Form
    {
        private CommonModules cm = new CommonModules();
        private FileSystem fs = new FileSystem();
        private Patents pt = new Patents();

        private string xmlUniqueNo = string.Empty;
        private string xmlFileType = string.Empty;
        private string xmlFileStatus = string.Empty;
        private string xmlBatchNo = string.Empty;
        private string xmlOriginalFileName = string.Empty;

        public frmP1ApplicationView(string p_uniqueNo, string p_xmlFileType, string p_xmlFileStatus, string p_xmlBatchNo, string p_xmlOriginalFileName)
        {
            InitializeComponent();
            xmlUniqueNo = p_uniqueNo;
            xmlFileType = p_xmlFileType;
            xmlFileStatus = p_xmlFileStatus;
            xmlBatchNo = p_xmlBatchNo;
            xmlOriginalFileName = p_xmlOriginalFileName;
        }

        private void frmP1ApplicationView_Load(object sender, EventArgs e)
        {
            try
            {
                string l_xmlFile = GetApplicationFile();
                // The reader also saves the drawing to the PTImages folder, named after the file.
                P1CompleteObject l_app = pt.P1CReadObject(l_xmlFile, Path.GetFileNameWithoutExtension(l_xmlFile));

                txtUniqueReference.Text = l_app.uniqueReference;
                txtApplicationNo.Text = l_app.applicationNumber;
                txtTitle.Text = l_app.patentTitle;
                txtSpecificationPages.Text = l_app.specificationPages;
                txtDrawingPages.Text = l_app.drawingPages;
                txtAddressForService.Text = l_app.addressForService != null ? l_app.addressForService.name + ", " + l_app.addressForService.address : "";
                txtStatus.Text = l_app.recordStatus;

                if (l_app.applicant != null)
                {
                    foreach (ApplicantObject l_item in l_app.applicant)
                    {
                        lvApplicants.Items.Add(new ListViewItem(new string[] { l_item.name, l_item.address, l_item.countryCode, l_item.town, l_item.email }));
                    }
                }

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

                if (l_app.p8Publication != null && l_app.p8Publication.drawing != null)
                {
                    picDrawing.Image = l_app.p8Publication.drawing.imageData;
                }

                this.Text = "P1C: " + xmlUniqueNo + " [" + xmlBatchNo + "]";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Viewing P1C.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A batch not yet submitted is one file in its status folder. Once validated, each entry has its
        /// own file (batch number + "_" + index) in the status folder + type + batch number folder; the
        /// one whose first column, as frmViewXML's grid read it, is the unique number is the one shown.
        /// </summary>
        private string GetApplicationFile()
        {
            string l_folder = cm.GetFolderPathFromStatus(xmlFileStatus);

            if (xmlFileStatus == "Not Submitted")
            {
                return l_folder + xmlOriginalFileName;
            }

            l_folder = l_folder + xmlFileType + xmlBatchNo;

            foreach (FileObject l_file in fs.GetFiles(l_folder, cm.GetConfig(FileExtensions.xmlFiles.ToString())))
            {
                DataView l_dv = pt.P1CRead(l_folder + l_file.FileName);

                if (l_dv != null && l_dv.Count > 0 && l_dv.Table.Rows[0][0].ToString() == xmlUniqueNo)
                {
                    return l_folder + l_file.FileName;
                }
            }

            return string.Empty;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.PatentForms
{
    /// <summary>
    /// Shows one patent late lodgement (P05) of a batch, opened from frmViewXML.
    /// </summary>
    public partial class frmP5View : Form
    {
        private CommonModules cm = new CommonModules();
        private FileSystem fs = new FileSystem();
        private Patents pt = new Patents();

        private string xmlUniqueNo = string.Empty;
        private string xmlFileType = string.Empty;
        private string xmlFileStatus = string.Empty;
        private string xmlBatchNo = string.Empty;
        private string xmlOriginalFileName = string.Empty;

        public frmP5View(string p_uniqueNo, string p_xmlFileType, string p_xmlFileStatus, string p_xmlBatchNo, string p_xmlOriginalFileName)
        {
            InitializeComponent();
            xmlUniqueNo = p_uniqueNo;
            xmlFileType = p_xmlFileType;
            xmlFileStatus = p_xmlFileStatus;
            xmlBatchNo = p_xmlBatchNo;
            xmlOriginalFileName = p_xmlOriginalFileName;
        }

        private void frmP5View_Load(object sender, EventArgs e)
        {
            try
            {
                string l_xmlFile = GetApplicationFile();
                P5LateLodgementObject l_app = pt.P5ReadObject(l_xmlFile, Path.GetFileNameWithoutExtension(l_xmlFile));

                txtApplicationNo.Text = l_app.applicationNumber;
                txtApplicationDate.Text = l_app.applicationDate;
                txtUniqueReference.Text = l_app.uniqueReference;
                txtTitle.Text = l_app.title;
                txtAddressForService.Text = l_app.addressForService != null ? l_app.addressForService.name + ", " + l_app.addressForService.address : "";
                txtSignature.Text = l_app.class4Signature;
                txtStatus.Text = l_app.recordStatus;

                if (l_app.applicant != null)
                {
                    foreach (ApplicantObject l_item in l_app.applicant)
                    {
                        lvApplicants.Items.Add(new ListViewItem(new string[] { l_item.name, l_item.address, l_item.countryCode, l_item.town, l_item.email }));
                    }
                }

                if (l_app.recAttachments != null)
                {
                    foreach (RecordAttachmentsObject l_item in l_app.recAttachments)
                    {
                        lvAttachments.Items.Add(new ListViewItem(new string[] { l_item.fileDescription, l_item.fileType, l_item.fileExtension }));
                    }
                }

                this.Text = "P05: " + xmlUniqueNo + " [" + xmlBatchNo + "]";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error Viewing P05.", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
                DataView l_dv = pt.P5Read(l_folder + l_file.FileName);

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

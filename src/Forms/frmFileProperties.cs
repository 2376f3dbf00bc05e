/*
 * Shows eight caller-supplied strings, one in each value label beside its caption, in a fixed-size
 * dialog that closes when Close is pressed.
 */
using System;
using System.Windows.Forms;

namespace TorteVik.Forms
{
    /// <summary>Shows the properties of the batch selected in the main window's grid.</summary>
    public partial class frmFileProperties : Form
    {
        public frmFileProperties(string fileName, string fileType, string status, string uploadedBy, string batchNo, string sourcePath, string batchCost, string batchCount)
        {
            // This must run before the label assignments, because the value labels are created
            // inside InitializeComponent and are null until then.
            InitializeComponent();
            lblFileNameValue.Text = fileName;
            lblFileTypeValue.Text = fileType;
            lblStatusValue.Text = status;
            lblUploadedByValue.Text = uploadedBy;
            lblBatchNoValue.Text = batchNo;
            lblSourcePathValue.Text = sourcePath;
            lblBatchCostValue.Text = batchCost;
            lblBatchCountValue.Text = batchCount;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close is also the form's AcceptButton and CancelButton, so Enter and Escape reach
            // this handler too.
            this.Close();
        }
    }
}

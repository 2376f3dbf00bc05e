using System;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// Shows the summary of the batches about to be submitted and the terms of submission. Accept
    /// sets GlobalVariables.agreeTerms; any other way of closing leaves it false.
    /// </summary>
    public partial class frmAgreement : Form
    {
        public frmAgreement(string batchCost, string batchCount, string batchNumbers, string fileType)
        {
            InitializeComponent();
            GlobalVariables.agreeTerms = false;
            lblFileTypeValue.Text = fileType;
            lblBatchNumbersValue.Text = batchNumbers;
            lblBatchCountValue.Text = batchCount;
            lblBatchCostValue.Text = batchCost;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            GlobalVariables.agreeTerms = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnDecline_Click(object sender, EventArgs e)
        {
            GlobalVariables.agreeTerms = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

/*
 * Builds a read-only view of one TM5 record. The constructor finds the record's file from the
 * status, type, batch, original name and unique number. It reads that file into a
 * TM5RestoreRenewObject and copies its fields into the form's controls. ApplicationViewFile
 * renders the yes/no flags, applicants, attachments and drawing, while CommonModules turns the
 * address into text.
 */
using System;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.TrademarkForms
{
    /// <summary>
    /// Shows one TM5 renewal or restoration of a batch as TM5ReadObject reads it, drawing included.
    /// </summary>
    public partial class frmTM5View : Form
    {
        /// <summary>
        /// Used by the constructor both for the folder lookup and for formatting the address for
        /// service.
        /// </summary>
        CommonModules cm = new CommonModules();
        Trademarks tm = new Trademarks();

        public frmTM5View(string p_uniqueNo, string p_fileType, string p_fileStatus, string p_batchNo, string p_originalFileName)
        {
            InitializeComponent();

            // Only the first two entries of the returned array are used, as the two arguments to
            // TM5ReadObject.
            string[] file = ApplicationViewFile.Find(cm.GetFolderPathFromStatus(p_fileStatus), p_fileType, p_batchNo, p_originalFileName, p_uniqueNo, tm.TM5Read);
            TM5RestoreRenewObject tm5 = tm.TM5ReadObject(file[0], file[1]);

            txtApplicationNumber.Text = tm5.applicationNumber;
            txtUseOfficeData.Text = ApplicationViewFile.YesNo(tm5.useOfficeData);
            txtClass.Text = tm5.internationalClassificationNumber;
            txtDenomination.Text = tm5.denomination;
            txtDisplayDevice.Text = ApplicationViewFile.YesNo(tm5.displayDevice);
            txtGPANumber.Text = tm5.gpaNumber;
            txtExpiryDate.Text = tm5.expiryDate;
            // A fee shows its estimated amount when it is paid, and stays blank otherwise.
            if (tm5.feesPayable != null)
            {
                txtRenewalFee.Text = tm5.feesPayable.renewalFees ? tm5.feesPayable.estimatedRenewalFees : "";
                txtAdditionalFee.Text = tm5.feesPayable.additionalFees ? tm5.feesPayable.estimatedAdditionalFees : "";
                txtRestorationFee.Text = tm5.feesPayable.restorationFees ? tm5.feesPayable.estimatedRestorationFees : "";
            }
            // When feesPayable is null the three fee boxes are never assigned here.
            txtComments.Text = tm5.comments;
            txtAddressForService.Text = cm.AddressToString(tm5.addressForService);
            txtStatus.Text = tm5.recordStatus;
            ApplicationViewFile.ShowApplicants(lvwApplicants, tm5.applicant);
            ApplicationViewFile.ShowAttachments(lvwAttachments, tm5.recAttachments);
            ApplicationViewFile.ShowDrawing(picDrawing, tm5.drawing);

            // With p_uniqueNo "123" and p_batchNo "B7" the title reads "TM5 - 123 [B7]".
            this.Text = "TM5 - " + p_uniqueNo + " [" + p_batchNo + "]";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

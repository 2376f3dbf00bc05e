/*
 * Shows one TM1 record. The file status picks a folder, ApplicationViewFile.Find returns the
 * values that tm.TM1ReadObject turns into a TM1NewMarksObject, and the constructor then copies
 * each field into its control. Flags are shown as yes/no text, and applicants, priorities,
 * attachments and the drawing are handed to ApplicationViewFile helpers.
 */
using System;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.TrademarkForms
{
    /// <summary>
    /// Shows one TM1 application of a batch as TM1ReadObject reads it, drawing included.
    /// </summary>
    public partial class frmTM1View : Form
    {
        /// <summary>
        /// Both helpers are used only by the constructor below.
        /// </summary>
        CommonModules cm = new CommonModules();
        Trademarks tm = new Trademarks();

        public frmTM1View(string p_uniqueNo, string p_fileType, string p_fileStatus, string p_batchNo, string p_originalFileName)
        {
            // This must run first, since the controls filled below are created here.
            InitializeComponent();

            // The result must hold at least two entries, because file[0] and file[1] go straight
            // into TM1ReadObject.
            string[] file = ApplicationViewFile.Find(cm.GetFolderPathFromStatus(p_fileStatus), p_fileType, p_batchNo, p_originalFileName, p_uniqueNo, tm.TM1Read);
            TM1NewMarksObject tm1 = tm.TM1ReadObject(file[0], file[1]);

            txtUniqueReference.Text = tm1.uniqueReference;
            txtApplicationNumber.Text = tm1.applicationNumber;
            txtClass.Text = tm1.internationalClassificationNumber;
            txtDenomination.Text = tm1.denomination;
            txtGoodsAndServices.Text = tm1.goodsAndServices;
            txtDisplayDevice.Text = ApplicationViewFile.YesNo(tm1.displayDevice);
            txtNature.Text = tm1.nature;
            txtEndorsement.Text = tm1.endorsement;
            txtGPANumber.Text = tm1.gpaNumber;
            txtPreserveCase.Text = ApplicationViewFile.YesNo(tm1.preserveCase);
            txtRequestSeries.Text = ApplicationViewFile.YesNo(tm1.requestSeries);
            txtSeriesKey.Text = tm1.seriesKey;
            txtAssociations.Text = ApplicationViewFile.Associations(tm1.association);
            txtAddressForService.Text = cm.AddressToString(tm1.addressForService);
            txtStatus.Text = tm1.recordStatus;
            ApplicationViewFile.ShowApplicants(lvwApplicants, tm1.applicant);
            ApplicationViewFile.ShowPriorities(lvwPriorities, tm1.priority);
            ApplicationViewFile.ShowAttachments(lvwAttachments, tm1.recAttachments);
            ApplicationViewFile.ShowDrawing(picDrawing, tm1.drawing);

            // For example, unique number A12 in batch 7 gives the title "TM1 - A12 [7]".
            this.Text = "TM1 - " + p_uniqueNo + " [" + p_batchNo + "]";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

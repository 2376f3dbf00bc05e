/*
 * Opens one TMA record of a batch for reading: the constructor locates its file from the status,
 * type, batch, original file name and unique number, reads it through Trademarks into a TMAObject,
 * and copies each field into a control. Everything happens once, at construction; nothing is
 * written back.
 */
using System;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms.TrademarkForms
{
    /// <summary>
    /// Shows one TMA advertisement of a batch as TMAReadObject reads it, drawing included. TMA
    /// batches live in the e-journal folders, as the batch view's Print takes them.
    /// </summary>
    public partial class frmTMAView : Form
    {
        CommonModules cm = new CommonModules();
        Trademarks tm = new Trademarks();

        public frmTMAView(string p_uniqueNo, string p_fileType, string p_fileStatus, string p_batchNo, string p_originalFileName)
        {
            InitializeComponent();

            // The folder is chosen by the file status, so the same unique number under another
            // status is looked up in another folder; tm.TMARead is passed along to Find.
            string[] file = ApplicationViewFile.Find(cm.GetFolderPathFromStatusEJO(p_fileStatus), p_fileType, p_batchNo, p_originalFileName, p_uniqueNo, tm.TMARead);
            // Only the first two entries of Find's result are used; a shorter array throws here,
            // before any control is filled.
            TMAObject tma = tm.TMAReadObject(file[0], file[1]);

            // These assignments need InitializeComponent to have run first, because the controls
            // are created there.
            txtApplicationNumber.Text = tma.applicationNumber;
            txtUseOfficeData.Text = ApplicationViewFile.YesNo(tma.useOfficeData);
            txtClass.Text = tma.internationalClassificationNumber;
            txtDenomination.Text = tma.denomination;
            txtGoodsAndServices.Text = tma.goodsAndServices;
            txtDescription.Text = tma.description;
            txtDisplayDevice.Text = ApplicationViewFile.YesNo(tma.displayDevice);
            txtPreserveCase.Text = ApplicationViewFile.YesNo(tma.preserveCase);
            txtEndorsement.Text = tma.endorsement;
            txtFilingDate.Text = tma.filingDate;
            txtAssociations.Text = ApplicationViewFile.Associations(tma.association);
            txtAddressForService.Text = cm.AddressToString(tma.addressForService);
            txtStatus.Text = tma.recordStatus;
            ApplicationViewFile.ShowApplicants(lvwApplicants, tma.applicant);
            ApplicationViewFile.ShowPriorities(lvwPriorities, tma.priority);
            ApplicationViewFile.ShowDrawing(picDrawing, tma.drawing);

            // For unique number 123 in batch 7, the title reads "TMA - 123 [7]".
            this.Text = "TMA - " + p_uniqueNo + " [" + p_batchNo + "]";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

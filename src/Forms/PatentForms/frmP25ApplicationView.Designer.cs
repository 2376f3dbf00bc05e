namespace TorteVik.Forms.PatentForms
{
    partial class frmP25ApplicationView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblUniqueReference = new System.Windows.Forms.Label();
            this.txtUniqueReference = new System.Windows.Forms.TextBox();
            this.lblPCTNumber = new System.Windows.Forms.Label();
            this.txtPCTNumber = new System.Windows.Forms.TextBox();
            this.lblApplicationNo = new System.Windows.Forms.Label();
            this.txtApplicationNo = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblFilingDate = new System.Windows.Forms.Label();
            this.txtFilingDate = new System.Windows.Forms.TextBox();
            this.lblPriorityDate = new System.Windows.Forms.Label();
            this.txtPriorityDate = new System.Windows.Forms.TextBox();
            this.lblFiledInEnglish = new System.Windows.Forms.Label();
            this.txtFiledInEnglish = new System.Windows.Forms.TextBox();
            this.lblSpecificationPages = new System.Windows.Forms.Label();
            this.txtSpecificationPages = new System.Windows.Forms.TextBox();
            this.lblDrawingPages = new System.Windows.Forms.Label();
            this.txtDrawingPages = new System.Windows.Forms.TextBox();
            this.lblAddressForService = new System.Windows.Forms.Label();
            this.txtAddressForService = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.picDrawing = new System.Windows.Forms.PictureBox();
            this.lblApplicants = new System.Windows.Forms.Label();
            this.clmApplicantName = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantAddress = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantCountry = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantTown = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantEMail = new System.Windows.Forms.ColumnHeader();
            this.lvApplicants = new System.Windows.Forms.ListView();
            this.lblPriorities = new System.Windows.Forms.Label();
            this.clmPriorityNo = new System.Windows.Forms.ColumnHeader();
            this.clmPriorityCountry = new System.Windows.Forms.ColumnHeader();
            this.clmPriorityDate = new System.Windows.Forms.ColumnHeader();
            this.clmPriorityType = new System.Windows.Forms.ColumnHeader();
            this.lvPriorities = new System.Windows.Forms.ListView();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.clmAttachmentDescription = new System.Windows.Forms.ColumnHeader();
            this.clmAttachmentFileType = new System.Windows.Forms.ColumnHeader();
            this.clmAttachmentExtension = new System.Windows.Forms.ColumnHeader();
            this.lvAttachments = new System.Windows.Forms.ListView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picDrawing)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUniqueReference
            // 
            this.lblUniqueReference.AutoSize = true;
            this.lblUniqueReference.Location = new System.Drawing.Point(12, 15);
            this.lblUniqueReference.Name = "lblUniqueReference";
            this.lblUniqueReference.Size = new System.Drawing.Size(102, 13);
            this.lblUniqueReference.TabIndex = 0;
            this.lblUniqueReference.Text = "Unique Reference:";
            // 
            // txtUniqueReference
            // 
            this.txtUniqueReference.Location = new System.Drawing.Point(150, 12);
            this.txtUniqueReference.Name = "txtUniqueReference";
            this.txtUniqueReference.ReadOnly = true;
            this.txtUniqueReference.Size = new System.Drawing.Size(330, 20);
            this.txtUniqueReference.TabIndex = 1;
            // 
            // lblPCTNumber
            // 
            this.lblPCTNumber.AutoSize = true;
            this.lblPCTNumber.Location = new System.Drawing.Point(12, 41);
            this.lblPCTNumber.Name = "lblPCTNumber";
            this.lblPCTNumber.Size = new System.Drawing.Size(66, 13);
            this.lblPCTNumber.TabIndex = 2;
            this.lblPCTNumber.Text = "PCT Number:";
            // 
            // txtPCTNumber
            // 
            this.txtPCTNumber.Location = new System.Drawing.Point(150, 38);
            this.txtPCTNumber.Name = "txtPCTNumber";
            this.txtPCTNumber.ReadOnly = true;
            this.txtPCTNumber.Size = new System.Drawing.Size(330, 20);
            this.txtPCTNumber.TabIndex = 3;
            // 
            // lblApplicationNo
            // 
            this.lblApplicationNo.AutoSize = true;
            this.lblApplicationNo.Location = new System.Drawing.Point(12, 67);
            this.lblApplicationNo.Name = "lblApplicationNo";
            this.lblApplicationNo.Size = new System.Drawing.Size(90, 13);
            this.lblApplicationNo.TabIndex = 4;
            this.lblApplicationNo.Text = "Application No:";
            // 
            // txtApplicationNo
            // 
            this.txtApplicationNo.Location = new System.Drawing.Point(150, 64);
            this.txtApplicationNo.Name = "txtApplicationNo";
            this.txtApplicationNo.ReadOnly = true;
            this.txtApplicationNo.Size = new System.Drawing.Size(330, 20);
            this.txtApplicationNo.TabIndex = 5;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 93);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(36, 13);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Title:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(150, 90);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(330, 20);
            this.txtTitle.TabIndex = 7;
            // 
            // lblFilingDate
            // 
            this.lblFilingDate.AutoSize = true;
            this.lblFilingDate.Location = new System.Drawing.Point(12, 119);
            this.lblFilingDate.Name = "lblFilingDate";
            this.lblFilingDate.Size = new System.Drawing.Size(156, 13);
            this.lblFilingDate.TabIndex = 8;
            this.lblFilingDate.Text = "International Filing Date:";
            // 
            // txtFilingDate
            // 
            this.txtFilingDate.Location = new System.Drawing.Point(150, 116);
            this.txtFilingDate.Name = "txtFilingDate";
            this.txtFilingDate.ReadOnly = true;
            this.txtFilingDate.Size = new System.Drawing.Size(330, 20);
            this.txtFilingDate.TabIndex = 9;
            // 
            // lblPriorityDate
            // 
            this.lblPriorityDate.AutoSize = true;
            this.lblPriorityDate.Location = new System.Drawing.Point(12, 145);
            this.lblPriorityDate.Name = "lblPriorityDate";
            this.lblPriorityDate.Size = new System.Drawing.Size(84, 13);
            this.lblPriorityDate.TabIndex = 10;
            this.lblPriorityDate.Text = "Priority Date:";
            // 
            // txtPriorityDate
            // 
            this.txtPriorityDate.Location = new System.Drawing.Point(150, 142);
            this.txtPriorityDate.Name = "txtPriorityDate";
            this.txtPriorityDate.ReadOnly = true;
            this.txtPriorityDate.Size = new System.Drawing.Size(330, 20);
            this.txtPriorityDate.TabIndex = 11;
            // 
            // lblFiledInEnglish
            // 
            this.lblFiledInEnglish.AutoSize = true;
            this.lblFiledInEnglish.Location = new System.Drawing.Point(12, 171);
            this.lblFiledInEnglish.Name = "lblFiledInEnglish";
            this.lblFiledInEnglish.Size = new System.Drawing.Size(102, 13);
            this.lblFiledInEnglish.TabIndex = 12;
            this.lblFiledInEnglish.Text = "Filed in English:";
            // 
            // txtFiledInEnglish
            // 
            this.txtFiledInEnglish.Location = new System.Drawing.Point(150, 168);
            this.txtFiledInEnglish.Name = "txtFiledInEnglish";
            this.txtFiledInEnglish.ReadOnly = true;
            this.txtFiledInEnglish.Size = new System.Drawing.Size(330, 20);
            this.txtFiledInEnglish.TabIndex = 13;
            // 
            // lblSpecificationPages
            // 
            this.lblSpecificationPages.AutoSize = true;
            this.lblSpecificationPages.Location = new System.Drawing.Point(12, 197);
            this.lblSpecificationPages.Name = "lblSpecificationPages";
            this.lblSpecificationPages.Size = new System.Drawing.Size(120, 13);
            this.lblSpecificationPages.TabIndex = 14;
            this.lblSpecificationPages.Text = "Specification Pages:";
            // 
            // txtSpecificationPages
            // 
            this.txtSpecificationPages.Location = new System.Drawing.Point(150, 194);
            this.txtSpecificationPages.Name = "txtSpecificationPages";
            this.txtSpecificationPages.ReadOnly = true;
            this.txtSpecificationPages.Size = new System.Drawing.Size(330, 20);
            this.txtSpecificationPages.TabIndex = 15;
            // 
            // lblDrawingPages
            // 
            this.lblDrawingPages.AutoSize = true;
            this.lblDrawingPages.Location = new System.Drawing.Point(12, 223);
            this.lblDrawingPages.Name = "lblDrawingPages";
            this.lblDrawingPages.Size = new System.Drawing.Size(84, 13);
            this.lblDrawingPages.TabIndex = 16;
            this.lblDrawingPages.Text = "Drawing Pages:";
            // 
            // txtDrawingPages
            // 
            this.txtDrawingPages.Location = new System.Drawing.Point(150, 220);
            this.txtDrawingPages.Name = "txtDrawingPages";
            this.txtDrawingPages.ReadOnly = true;
            this.txtDrawingPages.Size = new System.Drawing.Size(330, 20);
            this.txtDrawingPages.TabIndex = 17;
            // 
            // lblAddressForService
            // 
            this.lblAddressForService.AutoSize = true;
            this.lblAddressForService.Location = new System.Drawing.Point(12, 249);
            this.lblAddressForService.Name = "lblAddressForService";
            this.lblAddressForService.Size = new System.Drawing.Size(120, 13);
            this.lblAddressForService.TabIndex = 18;
            this.lblAddressForService.Text = "Address for Service:";
            // 
            // txtAddressForService
            // 
            this.txtAddressForService.Location = new System.Drawing.Point(150, 246);
            this.txtAddressForService.Name = "txtAddressForService";
            this.txtAddressForService.ReadOnly = true;
            this.txtAddressForService.Size = new System.Drawing.Size(330, 20);
            this.txtAddressForService.TabIndex = 19;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 275);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(42, 13);
            this.lblStatus.TabIndex = 20;
            this.lblStatus.Text = "Status:";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(150, 272);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(330, 20);
            this.txtStatus.TabIndex = 21;
            // 
            // picDrawing
            // 
            this.picDrawing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDrawing.Location = new System.Drawing.Point(496, 12);
            this.picDrawing.Name = "picDrawing";
            this.picDrawing.Size = new System.Drawing.Size(252, 280);
            this.picDrawing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picDrawing.TabIndex = 22;
            this.picDrawing.TabStop = false;
            // 
            // lblApplicants
            // 
            this.lblApplicants.AutoSize = true;
            this.lblApplicants.Location = new System.Drawing.Point(12, 304);
            this.lblApplicants.Name = "lblApplicants";
            this.lblApplicants.Size = new System.Drawing.Size(66, 13);
            this.lblApplicants.TabIndex = 23;
            this.lblApplicants.Text = "Applicants:";
            // 
            // lvApplicants
            // 
            this.lvApplicants.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmApplicantName,
            this.clmApplicantAddress,
            this.clmApplicantCountry,
            this.clmApplicantTown,
            this.clmApplicantEMail});
            this.lvApplicants.FullRowSelect = true;
            this.lvApplicants.GridLines = true;
            this.lvApplicants.Location = new System.Drawing.Point(12, 322);
            this.lvApplicants.Name = "lvApplicants";
            this.lvApplicants.Size = new System.Drawing.Size(736, 90);
            this.lvApplicants.TabIndex = 24;
            this.lvApplicants.UseCompatibleStateImageBehavior = false;
            this.lvApplicants.View = System.Windows.Forms.View.Details;
            // 
            // clmApplicantName
            // 
            this.clmApplicantName.Text = "Name";
            this.clmApplicantName.Width = 180;
            // 
            // clmApplicantAddress
            // 
            this.clmApplicantAddress.Text = "Address";
            this.clmApplicantAddress.Width = 250;
            // 
            // clmApplicantCountry
            // 
            this.clmApplicantCountry.Text = "Country";
            this.clmApplicantCountry.Width = 70;
            // 
            // clmApplicantTown
            // 
            this.clmApplicantTown.Text = "Town";
            this.clmApplicantTown.Width = 110;
            // 
            // clmApplicantEMail
            // 
            this.clmApplicantEMail.Text = "E-mail";
            this.clmApplicantEMail.Width = 120;
            // 
            // lblPriorities
            // 
            this.lblPriorities.AutoSize = true;
            this.lblPriorities.Location = new System.Drawing.Point(12, 420);
            this.lblPriorities.Name = "lblPriorities";
            this.lblPriorities.Size = new System.Drawing.Size(66, 13);
            this.lblPriorities.TabIndex = 25;
            this.lblPriorities.Text = "Priorities:";
            // 
            // lvPriorities
            // 
            this.lvPriorities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmPriorityNo,
            this.clmPriorityCountry,
            this.clmPriorityDate,
            this.clmPriorityType});
            this.lvPriorities.FullRowSelect = true;
            this.lvPriorities.GridLines = true;
            this.lvPriorities.Location = new System.Drawing.Point(12, 438);
            this.lvPriorities.Name = "lvPriorities";
            this.lvPriorities.Size = new System.Drawing.Size(736, 90);
            this.lvPriorities.TabIndex = 26;
            this.lvPriorities.UseCompatibleStateImageBehavior = false;
            this.lvPriorities.View = System.Windows.Forms.View.Details;
            // 
            // clmPriorityNo
            // 
            this.clmPriorityNo.Text = "Priority No";
            this.clmPriorityNo.Width = 230;
            // 
            // clmPriorityCountry
            // 
            this.clmPriorityCountry.Text = "Country";
            this.clmPriorityCountry.Width = 150;
            // 
            // clmPriorityDate
            // 
            this.clmPriorityDate.Text = "Date";
            this.clmPriorityDate.Width = 150;
            // 
            // clmPriorityType
            // 
            this.clmPriorityType.Text = "Type";
            this.clmPriorityType.Width = 200;
            // 
            // lblAttachments
            // 
            this.lblAttachments.AutoSize = true;
            this.lblAttachments.Location = new System.Drawing.Point(12, 536);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(72, 13);
            this.lblAttachments.TabIndex = 27;
            this.lblAttachments.Text = "Attachments:";
            // 
            // lvAttachments
            // 
            this.lvAttachments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmAttachmentDescription,
            this.clmAttachmentFileType,
            this.clmAttachmentExtension});
            this.lvAttachments.FullRowSelect = true;
            this.lvAttachments.GridLines = true;
            this.lvAttachments.Location = new System.Drawing.Point(12, 554);
            this.lvAttachments.Name = "lvAttachments";
            this.lvAttachments.Size = new System.Drawing.Size(736, 90);
            this.lvAttachments.TabIndex = 28;
            this.lvAttachments.UseCompatibleStateImageBehavior = false;
            this.lvAttachments.View = System.Windows.Forms.View.Details;
            // 
            // clmAttachmentDescription
            // 
            this.clmAttachmentDescription.Text = "Description";
            this.clmAttachmentDescription.Width = 430;
            // 
            // clmAttachmentFileType
            // 
            this.clmAttachmentFileType.Text = "File Type";
            this.clmAttachmentFileType.Width = 200;
            // 
            // clmAttachmentExtension
            // 
            this.clmAttachmentExtension.Text = "Extension";
            this.clmAttachmentExtension.Width = 100;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(648, 652);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmP25ApplicationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(760, 694);
            this.Controls.Add(this.lblUniqueReference);
            this.Controls.Add(this.txtUniqueReference);
            this.Controls.Add(this.lblPCTNumber);
            this.Controls.Add(this.txtPCTNumber);
            this.Controls.Add(this.lblApplicationNo);
            this.Controls.Add(this.txtApplicationNo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblFilingDate);
            this.Controls.Add(this.txtFilingDate);
            this.Controls.Add(this.lblPriorityDate);
            this.Controls.Add(this.txtPriorityDate);
            this.Controls.Add(this.lblFiledInEnglish);
            this.Controls.Add(this.txtFiledInEnglish);
            this.Controls.Add(this.lblSpecificationPages);
            this.Controls.Add(this.txtSpecificationPages);
            this.Controls.Add(this.lblDrawingPages);
            this.Controls.Add(this.txtDrawingPages);
            this.Controls.Add(this.lblAddressForService);
            this.Controls.Add(this.txtAddressForService);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.picDrawing);
            this.Controls.Add(this.lblApplicants);
            this.Controls.Add(this.lvApplicants);
            this.Controls.Add(this.lblPriorities);
            this.Controls.Add(this.lvPriorities);
            this.Controls.Add(this.lblAttachments);
            this.Controls.Add(this.lvAttachments);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmP25ApplicationView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View PCT";
            this.Load += new System.EventHandler(this.frmP25ApplicationView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picDrawing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblUniqueReference;
        private System.Windows.Forms.TextBox txtUniqueReference;
        private System.Windows.Forms.Label lblPCTNumber;
        private System.Windows.Forms.TextBox txtPCTNumber;
        private System.Windows.Forms.Label lblApplicationNo;
        private System.Windows.Forms.TextBox txtApplicationNo;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblFilingDate;
        private System.Windows.Forms.TextBox txtFilingDate;
        private System.Windows.Forms.Label lblPriorityDate;
        private System.Windows.Forms.TextBox txtPriorityDate;
        private System.Windows.Forms.Label lblFiledInEnglish;
        private System.Windows.Forms.TextBox txtFiledInEnglish;
        private System.Windows.Forms.Label lblSpecificationPages;
        private System.Windows.Forms.TextBox txtSpecificationPages;
        private System.Windows.Forms.Label lblDrawingPages;
        private System.Windows.Forms.TextBox txtDrawingPages;
        private System.Windows.Forms.Label lblAddressForService;
        private System.Windows.Forms.TextBox txtAddressForService;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.PictureBox picDrawing;
        private System.Windows.Forms.Label lblApplicants;
        private System.Windows.Forms.ColumnHeader clmApplicantName;
        private System.Windows.Forms.ColumnHeader clmApplicantAddress;
        private System.Windows.Forms.ColumnHeader clmApplicantCountry;
        private System.Windows.Forms.ColumnHeader clmApplicantTown;
        private System.Windows.Forms.ColumnHeader clmApplicantEMail;
        private System.Windows.Forms.ListView lvApplicants;
        private System.Windows.Forms.Label lblPriorities;
        private System.Windows.Forms.ColumnHeader clmPriorityNo;
        private System.Windows.Forms.ColumnHeader clmPriorityCountry;
        private System.Windows.Forms.ColumnHeader clmPriorityDate;
        private System.Windows.Forms.ColumnHeader clmPriorityType;
        private System.Windows.Forms.ListView lvPriorities;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.ColumnHeader clmAttachmentDescription;
        private System.Windows.Forms.ColumnHeader clmAttachmentFileType;
        private System.Windows.Forms.ColumnHeader clmAttachmentExtension;
        private System.Windows.Forms.ListView lvAttachments;
        private System.Windows.Forms.Button btnClose;
    }
}

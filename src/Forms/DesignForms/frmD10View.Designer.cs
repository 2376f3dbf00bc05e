namespace TorteVik.Forms.DesignForms
{
    partial class frmD10View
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
            this.lblApplicationNo = new System.Windows.Forms.Label();
            this.txtApplicationNo = new System.Windows.Forms.TextBox();
            this.lblUniqueReference = new System.Windows.Forms.Label();
            this.txtUniqueReference = new System.Windows.Forms.TextBox();
            this.lblArticles = new System.Windows.Forms.Label();
            this.txtArticles = new System.Windows.Forms.TextBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.txtClass = new System.Windows.Forms.TextBox();
            this.lblDesignType = new System.Windows.Forms.Label();
            this.txtDesignType = new System.Windows.Forms.TextBox();
            this.lblAddressForService = new System.Windows.Forms.Label();
            this.txtAddressForService = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.lblApplicants = new System.Windows.Forms.Label();
            this.clmApplicantName = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantAddress = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantCountry = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantTown = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantEMail = new System.Windows.Forms.ColumnHeader();
            this.lvApplicants = new System.Windows.Forms.ListView();
            this.lblFees = new System.Windows.Forms.Label();
            this.clmFeeRenewalYear = new System.Windows.Forms.ColumnHeader();
            this.clmFeeRenewalFee = new System.Windows.Forms.ColumnHeader();
            this.clmFeeExtensionFee = new System.Windows.Forms.ColumnHeader();
            this.clmFeeRestorationFee = new System.Windows.Forms.ColumnHeader();
            this.lvFees = new System.Windows.Forms.ListView();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.clmAttachmentDescription = new System.Windows.Forms.ColumnHeader();
            this.clmAttachmentFileType = new System.Windows.Forms.ColumnHeader();
            this.clmAttachmentExtension = new System.Windows.Forms.ColumnHeader();
            this.lvAttachments = new System.Windows.Forms.ListView();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblApplicationNo
            // 
            this.lblApplicationNo.AutoSize = true;
            this.lblApplicationNo.Location = new System.Drawing.Point(12, 15);
            this.lblApplicationNo.Name = "lblApplicationNo";
            this.lblApplicationNo.Size = new System.Drawing.Size(90, 13);
            this.lblApplicationNo.TabIndex = 0;
            this.lblApplicationNo.Text = "Application No:";
            // 
            // txtApplicationNo
            // 
            this.txtApplicationNo.Location = new System.Drawing.Point(150, 12);
            this.txtApplicationNo.Name = "txtApplicationNo";
            this.txtApplicationNo.ReadOnly = true;
            this.txtApplicationNo.Size = new System.Drawing.Size(596, 20);
            this.txtApplicationNo.TabIndex = 1;
            // 
            // lblUniqueReference
            // 
            this.lblUniqueReference.AutoSize = true;
            this.lblUniqueReference.Location = new System.Drawing.Point(12, 41);
            this.lblUniqueReference.Name = "lblUniqueReference";
            this.lblUniqueReference.Size = new System.Drawing.Size(102, 13);
            this.lblUniqueReference.TabIndex = 2;
            this.lblUniqueReference.Text = "Unique Reference:";
            // 
            // txtUniqueReference
            // 
            this.txtUniqueReference.Location = new System.Drawing.Point(150, 38);
            this.txtUniqueReference.Name = "txtUniqueReference";
            this.txtUniqueReference.ReadOnly = true;
            this.txtUniqueReference.Size = new System.Drawing.Size(596, 20);
            this.txtUniqueReference.TabIndex = 3;
            // 
            // lblArticles
            // 
            this.lblArticles.AutoSize = true;
            this.lblArticles.Location = new System.Drawing.Point(12, 67);
            this.lblArticles.Name = "lblArticles";
            this.lblArticles.Size = new System.Drawing.Size(54, 13);
            this.lblArticles.TabIndex = 4;
            this.lblArticles.Text = "Articles:";
            // 
            // txtArticles
            // 
            this.txtArticles.Location = new System.Drawing.Point(150, 64);
            this.txtArticles.Name = "txtArticles";
            this.txtArticles.ReadOnly = true;
            this.txtArticles.Size = new System.Drawing.Size(596, 20);
            this.txtArticles.TabIndex = 5;
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Location = new System.Drawing.Point(12, 93);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(84, 13);
            this.lblClass.TabIndex = 6;
            this.lblClass.Text = "Locarno Class:";
            // 
            // txtClass
            // 
            this.txtClass.Location = new System.Drawing.Point(150, 90);
            this.txtClass.Name = "txtClass";
            this.txtClass.ReadOnly = true;
            this.txtClass.Size = new System.Drawing.Size(596, 20);
            this.txtClass.TabIndex = 7;
            // 
            // lblDesignType
            // 
            this.lblDesignType.AutoSize = true;
            this.lblDesignType.Location = new System.Drawing.Point(12, 119);
            this.lblDesignType.Name = "lblDesignType";
            this.lblDesignType.Size = new System.Drawing.Size(72, 13);
            this.lblDesignType.TabIndex = 8;
            this.lblDesignType.Text = "Design Type:";
            // 
            // txtDesignType
            // 
            this.txtDesignType.Location = new System.Drawing.Point(150, 116);
            this.txtDesignType.Name = "txtDesignType";
            this.txtDesignType.ReadOnly = true;
            this.txtDesignType.Size = new System.Drawing.Size(596, 20);
            this.txtDesignType.TabIndex = 9;
            // 
            // lblAddressForService
            // 
            this.lblAddressForService.AutoSize = true;
            this.lblAddressForService.Location = new System.Drawing.Point(12, 145);
            this.lblAddressForService.Name = "lblAddressForService";
            this.lblAddressForService.Size = new System.Drawing.Size(120, 13);
            this.lblAddressForService.TabIndex = 10;
            this.lblAddressForService.Text = "Address for Service:";
            // 
            // txtAddressForService
            // 
            this.txtAddressForService.Location = new System.Drawing.Point(150, 142);
            this.txtAddressForService.Name = "txtAddressForService";
            this.txtAddressForService.ReadOnly = true;
            this.txtAddressForService.Size = new System.Drawing.Size(596, 20);
            this.txtAddressForService.TabIndex = 11;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 171);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(42, 13);
            this.lblStatus.TabIndex = 12;
            this.lblStatus.Text = "Status:";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(150, 168);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(596, 20);
            this.txtStatus.TabIndex = 13;
            // 
            // lblApplicants
            // 
            this.lblApplicants.AutoSize = true;
            this.lblApplicants.Location = new System.Drawing.Point(12, 200);
            this.lblApplicants.Name = "lblApplicants";
            this.lblApplicants.Size = new System.Drawing.Size(66, 13);
            this.lblApplicants.TabIndex = 14;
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
            this.lvApplicants.Location = new System.Drawing.Point(12, 218);
            this.lvApplicants.Name = "lvApplicants";
            this.lvApplicants.Size = new System.Drawing.Size(736, 90);
            this.lvApplicants.TabIndex = 15;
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
            // lblFees
            // 
            this.lblFees.AutoSize = true;
            this.lblFees.Location = new System.Drawing.Point(12, 316);
            this.lblFees.Name = "lblFees";
            this.lblFees.Size = new System.Drawing.Size(78, 13);
            this.lblFees.TabIndex = 16;
            this.lblFees.Text = "Fees Payable:";
            // 
            // lvFees
            // 
            this.lvFees.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmFeeRenewalYear,
            this.clmFeeRenewalFee,
            this.clmFeeExtensionFee,
            this.clmFeeRestorationFee});
            this.lvFees.FullRowSelect = true;
            this.lvFees.GridLines = true;
            this.lvFees.Location = new System.Drawing.Point(12, 334);
            this.lvFees.Name = "lvFees";
            this.lvFees.Size = new System.Drawing.Size(736, 90);
            this.lvFees.TabIndex = 17;
            this.lvFees.UseCompatibleStateImageBehavior = false;
            this.lvFees.View = System.Windows.Forms.View.Details;
            // 
            // clmFeeRenewalYear
            // 
            this.clmFeeRenewalYear.Text = "Renewal Year";
            this.clmFeeRenewalYear.Width = 130;
            // 
            // clmFeeRenewalFee
            // 
            this.clmFeeRenewalFee.Text = "Renewal Fee";
            this.clmFeeRenewalFee.Width = 200;
            // 
            // clmFeeExtensionFee
            // 
            this.clmFeeExtensionFee.Text = "Extension Fee";
            this.clmFeeExtensionFee.Width = 200;
            // 
            // clmFeeRestorationFee
            // 
            this.clmFeeRestorationFee.Text = "Restoration Fee";
            this.clmFeeRestorationFee.Width = 200;
            // 
            // lblAttachments
            // 
            this.lblAttachments.AutoSize = true;
            this.lblAttachments.Location = new System.Drawing.Point(12, 432);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(72, 13);
            this.lblAttachments.TabIndex = 18;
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
            this.lvAttachments.Location = new System.Drawing.Point(12, 450);
            this.lvAttachments.Name = "lvAttachments";
            this.lvAttachments.Size = new System.Drawing.Size(736, 90);
            this.lvAttachments.TabIndex = 19;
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
            this.btnClose.Location = new System.Drawing.Point(648, 548);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmD10View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(760, 590);
            this.Controls.Add(this.lblApplicationNo);
            this.Controls.Add(this.txtApplicationNo);
            this.Controls.Add(this.lblUniqueReference);
            this.Controls.Add(this.txtUniqueReference);
            this.Controls.Add(this.lblArticles);
            this.Controls.Add(this.txtArticles);
            this.Controls.Add(this.lblClass);
            this.Controls.Add(this.txtClass);
            this.Controls.Add(this.lblDesignType);
            this.Controls.Add(this.txtDesignType);
            this.Controls.Add(this.lblAddressForService);
            this.Controls.Add(this.txtAddressForService);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblApplicants);
            this.Controls.Add(this.lvApplicants);
            this.Controls.Add(this.lblFees);
            this.Controls.Add(this.lvFees);
            this.Controls.Add(this.lblAttachments);
            this.Controls.Add(this.lvAttachments);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmD10View";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View D10";
            this.Load += new System.EventHandler(this.frmD10View_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblApplicationNo;
        private System.Windows.Forms.TextBox txtApplicationNo;
        private System.Windows.Forms.Label lblUniqueReference;
        private System.Windows.Forms.TextBox txtUniqueReference;
        private System.Windows.Forms.Label lblArticles;
        private System.Windows.Forms.TextBox txtArticles;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.TextBox txtClass;
        private System.Windows.Forms.Label lblDesignType;
        private System.Windows.Forms.TextBox txtDesignType;
        private System.Windows.Forms.Label lblAddressForService;
        private System.Windows.Forms.TextBox txtAddressForService;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label lblApplicants;
        private System.Windows.Forms.ColumnHeader clmApplicantName;
        private System.Windows.Forms.ColumnHeader clmApplicantAddress;
        private System.Windows.Forms.ColumnHeader clmApplicantCountry;
        private System.Windows.Forms.ColumnHeader clmApplicantTown;
        private System.Windows.Forms.ColumnHeader clmApplicantEMail;
        private System.Windows.Forms.ListView lvApplicants;
        private System.Windows.Forms.Label lblFees;
        private System.Windows.Forms.ColumnHeader clmFeeRenewalYear;
        private System.Windows.Forms.ColumnHeader clmFeeRenewalFee;
        private System.Windows.Forms.ColumnHeader clmFeeExtensionFee;
        private System.Windows.Forms.ColumnHeader clmFeeRestorationFee;
        private System.Windows.Forms.ListView lvFees;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.ColumnHeader clmAttachmentDescription;
        private System.Windows.Forms.ColumnHeader clmAttachmentFileType;
        private System.Windows.Forms.ColumnHeader clmAttachmentExtension;
        private System.Windows.Forms.ListView lvAttachments;
        private System.Windows.Forms.Button btnClose;
    }
}

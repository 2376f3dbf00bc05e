namespace TorteVik.Forms.DesignForms
{
    partial class frmD5View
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
            this.lblApplicationDate = new System.Windows.Forms.Label();
            this.txtApplicationDate = new System.Windows.Forms.TextBox();
            this.lblUniqueReference = new System.Windows.Forms.Label();
            this.txtUniqueReference = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblAddressForService = new System.Windows.Forms.Label();
            this.txtAddressForService = new System.Windows.Forms.TextBox();
            this.lblSignature = new System.Windows.Forms.Label();
            this.txtSignature = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.lblApplicants = new System.Windows.Forms.Label();
            this.clmApplicantName = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantAddress = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantCountry = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantTown = new System.Windows.Forms.ColumnHeader();
            this.clmApplicantEMail = new System.Windows.Forms.ColumnHeader();
            this.lvApplicants = new System.Windows.Forms.ListView();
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
            // lblApplicationDate
            // 
            this.lblApplicationDate.AutoSize = true;
            this.lblApplicationDate.Location = new System.Drawing.Point(12, 41);
            this.lblApplicationDate.Name = "lblApplicationDate";
            this.lblApplicationDate.Size = new System.Drawing.Size(102, 13);
            this.lblApplicationDate.TabIndex = 2;
            this.lblApplicationDate.Text = "Application Date:";
            // 
            // txtApplicationDate
            // 
            this.txtApplicationDate.Location = new System.Drawing.Point(150, 38);
            this.txtApplicationDate.Name = "txtApplicationDate";
            this.txtApplicationDate.ReadOnly = true;
            this.txtApplicationDate.Size = new System.Drawing.Size(596, 20);
            this.txtApplicationDate.TabIndex = 3;
            // 
            // lblUniqueReference
            // 
            this.lblUniqueReference.AutoSize = true;
            this.lblUniqueReference.Location = new System.Drawing.Point(12, 67);
            this.lblUniqueReference.Name = "lblUniqueReference";
            this.lblUniqueReference.Size = new System.Drawing.Size(102, 13);
            this.lblUniqueReference.TabIndex = 4;
            this.lblUniqueReference.Text = "Unique Reference:";
            // 
            // txtUniqueReference
            // 
            this.txtUniqueReference.Location = new System.Drawing.Point(150, 64);
            this.txtUniqueReference.Name = "txtUniqueReference";
            this.txtUniqueReference.ReadOnly = true;
            this.txtUniqueReference.Size = new System.Drawing.Size(596, 20);
            this.txtUniqueReference.TabIndex = 5;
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
            this.txtTitle.Size = new System.Drawing.Size(596, 20);
            this.txtTitle.TabIndex = 7;
            // 
            // lblAddressForService
            // 
            this.lblAddressForService.AutoSize = true;
            this.lblAddressForService.Location = new System.Drawing.Point(12, 119);
            this.lblAddressForService.Name = "lblAddressForService";
            this.lblAddressForService.Size = new System.Drawing.Size(120, 13);
            this.lblAddressForService.TabIndex = 8;
            this.lblAddressForService.Text = "Address for Service:";
            // 
            // txtAddressForService
            // 
            this.txtAddressForService.Location = new System.Drawing.Point(150, 116);
            this.txtAddressForService.Name = "txtAddressForService";
            this.txtAddressForService.ReadOnly = true;
            this.txtAddressForService.Size = new System.Drawing.Size(596, 20);
            this.txtAddressForService.TabIndex = 9;
            // 
            // lblSignature
            // 
            this.lblSignature.AutoSize = true;
            this.lblSignature.Location = new System.Drawing.Point(12, 145);
            this.lblSignature.Name = "lblSignature";
            this.lblSignature.Size = new System.Drawing.Size(60, 13);
            this.lblSignature.TabIndex = 10;
            this.lblSignature.Text = "Signature:";
            // 
            // txtSignature
            // 
            this.txtSignature.Location = new System.Drawing.Point(150, 142);
            this.txtSignature.Name = "txtSignature";
            this.txtSignature.ReadOnly = true;
            this.txtSignature.Size = new System.Drawing.Size(596, 20);
            this.txtSignature.TabIndex = 11;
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
            // lblAttachments
            // 
            this.lblAttachments.AutoSize = true;
            this.lblAttachments.Location = new System.Drawing.Point(12, 316);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(72, 13);
            this.lblAttachments.TabIndex = 16;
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
            this.lvAttachments.Location = new System.Drawing.Point(12, 334);
            this.lvAttachments.Name = "lvAttachments";
            this.lvAttachments.Size = new System.Drawing.Size(736, 90);
            this.lvAttachments.TabIndex = 17;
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
            this.btnClose.Location = new System.Drawing.Point(648, 432);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmD5View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(760, 474);
            this.Controls.Add(this.lblApplicationNo);
            this.Controls.Add(this.txtApplicationNo);
            this.Controls.Add(this.lblApplicationDate);
            this.Controls.Add(this.txtApplicationDate);
            this.Controls.Add(this.lblUniqueReference);
            this.Controls.Add(this.txtUniqueReference);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblAddressForService);
            this.Controls.Add(this.txtAddressForService);
            this.Controls.Add(this.lblSignature);
            this.Controls.Add(this.txtSignature);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblApplicants);
            this.Controls.Add(this.lvApplicants);
            this.Controls.Add(this.lblAttachments);
            this.Controls.Add(this.lvAttachments);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmD5View";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View D05";
            this.Load += new System.EventHandler(this.frmD5View_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblApplicationNo;
        private System.Windows.Forms.TextBox txtApplicationNo;
        private System.Windows.Forms.Label lblApplicationDate;
        private System.Windows.Forms.TextBox txtApplicationDate;
        private System.Windows.Forms.Label lblUniqueReference;
        private System.Windows.Forms.TextBox txtUniqueReference;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblAddressForService;
        private System.Windows.Forms.TextBox txtAddressForService;
        private System.Windows.Forms.Label lblSignature;
        private System.Windows.Forms.TextBox txtSignature;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label lblApplicants;
        private System.Windows.Forms.ColumnHeader clmApplicantName;
        private System.Windows.Forms.ColumnHeader clmApplicantAddress;
        private System.Windows.Forms.ColumnHeader clmApplicantCountry;
        private System.Windows.Forms.ColumnHeader clmApplicantTown;
        private System.Windows.Forms.ColumnHeader clmApplicantEMail;
        private System.Windows.Forms.ListView lvApplicants;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.ColumnHeader clmAttachmentDescription;
        private System.Windows.Forms.ColumnHeader clmAttachmentFileType;
        private System.Windows.Forms.ColumnHeader clmAttachmentExtension;
        private System.Windows.Forms.ListView lvAttachments;
        private System.Windows.Forms.Button btnClose;
    }
}

namespace TorteVik.Forms.CopyrightForms
{
    partial class frmRF1ApplicationView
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
            this.lblApplicationNo = new System.Windows.Forms.Label();
            this.txtApplicationNo = new System.Windows.Forms.TextBox();
            this.lblMainTitle = new System.Windows.Forms.Label();
            this.txtMainTitle = new System.Windows.Forms.TextBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.txtLanguage = new System.Windows.Forms.TextBox();
            this.lblRunningTime = new System.Windows.Forms.Label();
            this.txtRunningTime = new System.Windows.Forms.TextBox();
            this.lblColour = new System.Windows.Forms.Label();
            this.txtColour = new System.Windows.Forms.TextBox();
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
            this.lblTitles = new System.Windows.Forms.Label();
            this.clmTitle = new System.Windows.Forms.ColumnHeader();
            this.clmTitleRunningTime = new System.Windows.Forms.ColumnHeader();
            this.lvTitles = new System.Windows.Forms.ListView();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.clmAttachmentDescription = new System.Windows.Forms.ColumnHeader();
            this.clmAttachmentFileType = new System.Windows.Forms.ColumnHeader();
            this.clmAttachmentExtension = new System.Windows.Forms.ColumnHeader();
            this.lvAttachments = new System.Windows.Forms.ListView();
            this.btnClose = new System.Windows.Forms.Button();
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
            this.txtUniqueReference.Size = new System.Drawing.Size(596, 20);
            this.txtUniqueReference.TabIndex = 1;
            // 
            // lblApplicationNo
            // 
            this.lblApplicationNo.AutoSize = true;
            this.lblApplicationNo.Location = new System.Drawing.Point(12, 41);
            this.lblApplicationNo.Name = "lblApplicationNo";
            this.lblApplicationNo.Size = new System.Drawing.Size(90, 13);
            this.lblApplicationNo.TabIndex = 2;
            this.lblApplicationNo.Text = "Application No:";
            // 
            // txtApplicationNo
            // 
            this.txtApplicationNo.Location = new System.Drawing.Point(150, 38);
            this.txtApplicationNo.Name = "txtApplicationNo";
            this.txtApplicationNo.ReadOnly = true;
            this.txtApplicationNo.Size = new System.Drawing.Size(596, 20);
            this.txtApplicationNo.TabIndex = 3;
            // 
            // lblMainTitle
            // 
            this.lblMainTitle.AutoSize = true;
            this.lblMainTitle.Location = new System.Drawing.Point(12, 67);
            this.lblMainTitle.Name = "lblMainTitle";
            this.lblMainTitle.Size = new System.Drawing.Size(66, 13);
            this.lblMainTitle.TabIndex = 4;
            this.lblMainTitle.Text = "Main Title:";
            // 
            // txtMainTitle
            // 
            this.txtMainTitle.Location = new System.Drawing.Point(150, 64);
            this.txtMainTitle.Name = "txtMainTitle";
            this.txtMainTitle.ReadOnly = true;
            this.txtMainTitle.Size = new System.Drawing.Size(596, 20);
            this.txtMainTitle.TabIndex = 5;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(12, 93);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(54, 13);
            this.lblCategory.TabIndex = 6;
            this.lblCategory.Text = "Category:";
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(150, 90);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.ReadOnly = true;
            this.txtCategory.Size = new System.Drawing.Size(596, 20);
            this.txtCategory.TabIndex = 7;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(12, 119);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(54, 13);
            this.lblLanguage.TabIndex = 8;
            this.lblLanguage.Text = "Language:";
            // 
            // txtLanguage
            // 
            this.txtLanguage.Location = new System.Drawing.Point(150, 116);
            this.txtLanguage.Name = "txtLanguage";
            this.txtLanguage.ReadOnly = true;
            this.txtLanguage.Size = new System.Drawing.Size(596, 20);
            this.txtLanguage.TabIndex = 9;
            // 
            // lblRunningTime
            // 
            this.lblRunningTime.AutoSize = true;
            this.lblRunningTime.Location = new System.Drawing.Point(12, 145);
            this.lblRunningTime.Name = "lblRunningTime";
            this.lblRunningTime.Size = new System.Drawing.Size(114, 13);
            this.lblRunningTime.TabIndex = 10;
            this.lblRunningTime.Text = "Total Running Time:";
            // 
            // txtRunningTime
            // 
            this.txtRunningTime.Location = new System.Drawing.Point(150, 142);
            this.txtRunningTime.Name = "txtRunningTime";
            this.txtRunningTime.ReadOnly = true;
            this.txtRunningTime.Size = new System.Drawing.Size(596, 20);
            this.txtRunningTime.TabIndex = 11;
            // 
            // lblColour
            // 
            this.lblColour.AutoSize = true;
            this.lblColour.Location = new System.Drawing.Point(12, 171);
            this.lblColour.Name = "lblColour";
            this.lblColour.Size = new System.Drawing.Size(42, 13);
            this.lblColour.TabIndex = 12;
            this.lblColour.Text = "Colour:";
            // 
            // txtColour
            // 
            this.txtColour.Location = new System.Drawing.Point(150, 168);
            this.txtColour.Name = "txtColour";
            this.txtColour.ReadOnly = true;
            this.txtColour.Size = new System.Drawing.Size(596, 20);
            this.txtColour.TabIndex = 13;
            // 
            // lblAddressForService
            // 
            this.lblAddressForService.AutoSize = true;
            this.lblAddressForService.Location = new System.Drawing.Point(12, 197);
            this.lblAddressForService.Name = "lblAddressForService";
            this.lblAddressForService.Size = new System.Drawing.Size(120, 13);
            this.lblAddressForService.TabIndex = 14;
            this.lblAddressForService.Text = "Address for Service:";
            // 
            // txtAddressForService
            // 
            this.txtAddressForService.Location = new System.Drawing.Point(150, 194);
            this.txtAddressForService.Name = "txtAddressForService";
            this.txtAddressForService.ReadOnly = true;
            this.txtAddressForService.Size = new System.Drawing.Size(596, 20);
            this.txtAddressForService.TabIndex = 15;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 223);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(42, 13);
            this.lblStatus.TabIndex = 16;
            this.lblStatus.Text = "Status:";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(150, 220);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(596, 20);
            this.txtStatus.TabIndex = 17;
            // 
            // lblApplicants
            // 
            this.lblApplicants.AutoSize = true;
            this.lblApplicants.Location = new System.Drawing.Point(12, 252);
            this.lblApplicants.Name = "lblApplicants";
            this.lblApplicants.Size = new System.Drawing.Size(66, 13);
            this.lblApplicants.TabIndex = 18;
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
            this.lvApplicants.Location = new System.Drawing.Point(12, 270);
            this.lvApplicants.Name = "lvApplicants";
            this.lvApplicants.Size = new System.Drawing.Size(736, 90);
            this.lvApplicants.TabIndex = 19;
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
            // lblTitles
            // 
            this.lblTitles.AutoSize = true;
            this.lblTitles.Location = new System.Drawing.Point(12, 368);
            this.lblTitles.Name = "lblTitles";
            this.lblTitles.Size = new System.Drawing.Size(42, 13);
            this.lblTitles.TabIndex = 20;
            this.lblTitles.Text = "Titles:";
            // 
            // lvTitles
            // 
            this.lvTitles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmTitle,
            this.clmTitleRunningTime});
            this.lvTitles.FullRowSelect = true;
            this.lvTitles.GridLines = true;
            this.lvTitles.Location = new System.Drawing.Point(12, 386);
            this.lvTitles.Name = "lvTitles";
            this.lvTitles.Size = new System.Drawing.Size(736, 90);
            this.lvTitles.TabIndex = 21;
            this.lvTitles.UseCompatibleStateImageBehavior = false;
            this.lvTitles.View = System.Windows.Forms.View.Details;
            // 
            // clmTitle
            // 
            this.clmTitle.Text = "Title";
            this.clmTitle.Width = 530;
            // 
            // clmTitleRunningTime
            // 
            this.clmTitleRunningTime.Text = "Running Time";
            this.clmTitleRunningTime.Width = 200;
            // 
            // lblAttachments
            // 
            this.lblAttachments.AutoSize = true;
            this.lblAttachments.Location = new System.Drawing.Point(12, 484);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(72, 13);
            this.lblAttachments.TabIndex = 22;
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
            this.lvAttachments.Location = new System.Drawing.Point(12, 502);
            this.lvAttachments.Name = "lvAttachments";
            this.lvAttachments.Size = new System.Drawing.Size(736, 90);
            this.lvAttachments.TabIndex = 23;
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
            this.btnClose.Location = new System.Drawing.Point(648, 600);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 24;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmRF1ApplicationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(760, 642);
            this.Controls.Add(this.lblUniqueReference);
            this.Controls.Add(this.txtUniqueReference);
            this.Controls.Add(this.lblApplicationNo);
            this.Controls.Add(this.txtApplicationNo);
            this.Controls.Add(this.lblMainTitle);
            this.Controls.Add(this.txtMainTitle);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.txtLanguage);
            this.Controls.Add(this.lblRunningTime);
            this.Controls.Add(this.txtRunningTime);
            this.Controls.Add(this.lblColour);
            this.Controls.Add(this.txtColour);
            this.Controls.Add(this.lblAddressForService);
            this.Controls.Add(this.txtAddressForService);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblApplicants);
            this.Controls.Add(this.lvApplicants);
            this.Controls.Add(this.lblTitles);
            this.Controls.Add(this.lvTitles);
            this.Controls.Add(this.lblAttachments);
            this.Controls.Add(this.lvAttachments);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRF1ApplicationView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View RF1";
            this.Load += new System.EventHandler(this.frmRF1ApplicationView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblUniqueReference;
        private System.Windows.Forms.TextBox txtUniqueReference;
        private System.Windows.Forms.Label lblApplicationNo;
        private System.Windows.Forms.TextBox txtApplicationNo;
        private System.Windows.Forms.Label lblMainTitle;
        private System.Windows.Forms.TextBox txtMainTitle;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.TextBox txtLanguage;
        private System.Windows.Forms.Label lblRunningTime;
        private System.Windows.Forms.TextBox txtRunningTime;
        private System.Windows.Forms.Label lblColour;
        private System.Windows.Forms.TextBox txtColour;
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
        private System.Windows.Forms.Label lblTitles;
        private System.Windows.Forms.ColumnHeader clmTitle;
        private System.Windows.Forms.ColumnHeader clmTitleRunningTime;
        private System.Windows.Forms.ListView lvTitles;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.ColumnHeader clmAttachmentDescription;
        private System.Windows.Forms.ColumnHeader clmAttachmentFileType;
        private System.Windows.Forms.ColumnHeader clmAttachmentExtension;
        private System.Windows.Forms.ListView lvAttachments;
        private System.Windows.Forms.Button btnClose;
    }
}

namespace TorteVik.Forms.TrademarkForms
{
    partial class frmTM5View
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
            this.lblApplicationNumber = new System.Windows.Forms.Label();
            this.txtApplicationNumber = new System.Windows.Forms.TextBox();
            this.lblUseOfficeData = new System.Windows.Forms.Label();
            this.txtUseOfficeData = new System.Windows.Forms.TextBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.txtClass = new System.Windows.Forms.TextBox();
            this.lblDenomination = new System.Windows.Forms.Label();
            this.txtDenomination = new System.Windows.Forms.TextBox();
            this.lblDisplayDevice = new System.Windows.Forms.Label();
            this.txtDisplayDevice = new System.Windows.Forms.TextBox();
            this.lblGPANumber = new System.Windows.Forms.Label();
            this.txtGPANumber = new System.Windows.Forms.TextBox();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.txtExpiryDate = new System.Windows.Forms.TextBox();
            this.lblRenewalFee = new System.Windows.Forms.Label();
            this.txtRenewalFee = new System.Windows.Forms.TextBox();
            this.lblAdditionalFee = new System.Windows.Forms.Label();
            this.txtAdditionalFee = new System.Windows.Forms.TextBox();
            this.lblRestorationFee = new System.Windows.Forms.Label();
            this.txtRestorationFee = new System.Windows.Forms.TextBox();
            this.lblComments = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.lblAddressForService = new System.Windows.Forms.Label();
            this.txtAddressForService = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.lblDrawing = new System.Windows.Forms.Label();
            this.picDrawing = new System.Windows.Forms.PictureBox();
            this.lblApplicants = new System.Windows.Forms.Label();
            this.lvwApplicants = new System.Windows.Forms.ListView();
            this.colApplicantName = new System.Windows.Forms.ColumnHeader();
            this.colApplicantAddress = new System.Windows.Forms.ColumnHeader();
            this.colApplicantTown = new System.Windows.Forms.ColumnHeader();
            this.colApplicantCountry = new System.Windows.Forms.ColumnHeader();
            this.colApplicantEmail = new System.Windows.Forms.ColumnHeader();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.lvwAttachments = new System.Windows.Forms.ListView();
            this.colAttachmentDescription = new System.Windows.Forms.ColumnHeader();
            this.colAttachmentType = new System.Windows.Forms.ColumnHeader();
            this.colAttachmentExtension = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picDrawing)).BeginInit();
            this.SuspendLayout();
            // 
            // lblApplicationNumber
            // 
            this.lblApplicationNumber.Location = new System.Drawing.Point(12, 15);
            this.lblApplicationNumber.Name = "lblApplicationNumber";
            this.lblApplicationNumber.Size = new System.Drawing.Size(140, 17);
            this.lblApplicationNumber.TabIndex = 0;
            this.lblApplicationNumber.Text = "Application number:";
            // 
            // txtApplicationNumber
            // 
            this.txtApplicationNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtApplicationNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtApplicationNumber.Location = new System.Drawing.Point(160, 12);
            this.txtApplicationNumber.Name = "txtApplicationNumber";
            this.txtApplicationNumber.ReadOnly = true;
            this.txtApplicationNumber.Size = new System.Drawing.Size(360, 20);
            this.txtApplicationNumber.TabIndex = 1;
            // 
            // lblUseOfficeData
            // 
            this.lblUseOfficeData.Location = new System.Drawing.Point(12, 41);
            this.lblUseOfficeData.Name = "lblUseOfficeData";
            this.lblUseOfficeData.Size = new System.Drawing.Size(140, 17);
            this.lblUseOfficeData.TabIndex = 2;
            this.lblUseOfficeData.Text = "Use office data:";
            // 
            // txtUseOfficeData
            // 
            this.txtUseOfficeData.BackColor = System.Drawing.SystemColors.Window;
            this.txtUseOfficeData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUseOfficeData.Location = new System.Drawing.Point(160, 38);
            this.txtUseOfficeData.Name = "txtUseOfficeData";
            this.txtUseOfficeData.ReadOnly = true;
            this.txtUseOfficeData.Size = new System.Drawing.Size(360, 20);
            this.txtUseOfficeData.TabIndex = 3;
            // 
            // lblClass
            // 
            this.lblClass.Location = new System.Drawing.Point(12, 67);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(140, 17);
            this.lblClass.TabIndex = 4;
            this.lblClass.Text = "Class:";
            // 
            // txtClass
            // 
            this.txtClass.BackColor = System.Drawing.SystemColors.Window;
            this.txtClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtClass.Location = new System.Drawing.Point(160, 64);
            this.txtClass.Name = "txtClass";
            this.txtClass.ReadOnly = true;
            this.txtClass.Size = new System.Drawing.Size(360, 20);
            this.txtClass.TabIndex = 5;
            // 
            // lblDenomination
            // 
            this.lblDenomination.Location = new System.Drawing.Point(12, 93);
            this.lblDenomination.Name = "lblDenomination";
            this.lblDenomination.Size = new System.Drawing.Size(140, 17);
            this.lblDenomination.TabIndex = 6;
            this.lblDenomination.Text = "Denomination:";
            // 
            // txtDenomination
            // 
            this.txtDenomination.BackColor = System.Drawing.SystemColors.Window;
            this.txtDenomination.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDenomination.Location = new System.Drawing.Point(160, 90);
            this.txtDenomination.Name = "txtDenomination";
            this.txtDenomination.ReadOnly = true;
            this.txtDenomination.Size = new System.Drawing.Size(360, 20);
            this.txtDenomination.TabIndex = 7;
            // 
            // lblDisplayDevice
            // 
            this.lblDisplayDevice.Location = new System.Drawing.Point(12, 119);
            this.lblDisplayDevice.Name = "lblDisplayDevice";
            this.lblDisplayDevice.Size = new System.Drawing.Size(140, 17);
            this.lblDisplayDevice.TabIndex = 8;
            this.lblDisplayDevice.Text = "Display device:";
            // 
            // txtDisplayDevice
            // 
            this.txtDisplayDevice.BackColor = System.Drawing.SystemColors.Window;
            this.txtDisplayDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDisplayDevice.Location = new System.Drawing.Point(160, 116);
            this.txtDisplayDevice.Name = "txtDisplayDevice";
            this.txtDisplayDevice.ReadOnly = true;
            this.txtDisplayDevice.Size = new System.Drawing.Size(360, 20);
            this.txtDisplayDevice.TabIndex = 9;
            // 
            // lblGPANumber
            // 
            this.lblGPANumber.Location = new System.Drawing.Point(12, 145);
            this.lblGPANumber.Name = "lblGPANumber";
            this.lblGPANumber.Size = new System.Drawing.Size(140, 17);
            this.lblGPANumber.TabIndex = 10;
            this.lblGPANumber.Text = "GPA number:";
            // 
            // txtGPANumber
            // 
            this.txtGPANumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtGPANumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGPANumber.Location = new System.Drawing.Point(160, 142);
            this.txtGPANumber.Name = "txtGPANumber";
            this.txtGPANumber.ReadOnly = true;
            this.txtGPANumber.Size = new System.Drawing.Size(360, 20);
            this.txtGPANumber.TabIndex = 11;
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.Location = new System.Drawing.Point(12, 171);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(140, 17);
            this.lblExpiryDate.TabIndex = 12;
            this.lblExpiryDate.Text = "Expiry date:";
            // 
            // txtExpiryDate
            // 
            this.txtExpiryDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtExpiryDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExpiryDate.Location = new System.Drawing.Point(160, 168);
            this.txtExpiryDate.Name = "txtExpiryDate";
            this.txtExpiryDate.ReadOnly = true;
            this.txtExpiryDate.Size = new System.Drawing.Size(360, 20);
            this.txtExpiryDate.TabIndex = 13;
            // 
            // lblRenewalFee
            // 
            this.lblRenewalFee.Location = new System.Drawing.Point(12, 197);
            this.lblRenewalFee.Name = "lblRenewalFee";
            this.lblRenewalFee.Size = new System.Drawing.Size(140, 17);
            this.lblRenewalFee.TabIndex = 14;
            this.lblRenewalFee.Text = "Renewal fee:";
            // 
            // txtRenewalFee
            // 
            this.txtRenewalFee.BackColor = System.Drawing.SystemColors.Window;
            this.txtRenewalFee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRenewalFee.Location = new System.Drawing.Point(160, 194);
            this.txtRenewalFee.Name = "txtRenewalFee";
            this.txtRenewalFee.ReadOnly = true;
            this.txtRenewalFee.Size = new System.Drawing.Size(360, 20);
            this.txtRenewalFee.TabIndex = 15;
            // 
            // lblAdditionalFee
            // 
            this.lblAdditionalFee.Location = new System.Drawing.Point(12, 223);
            this.lblAdditionalFee.Name = "lblAdditionalFee";
            this.lblAdditionalFee.Size = new System.Drawing.Size(140, 17);
            this.lblAdditionalFee.TabIndex = 16;
            this.lblAdditionalFee.Text = "Additional fee:";
            // 
            // txtAdditionalFee
            // 
            this.txtAdditionalFee.BackColor = System.Drawing.SystemColors.Window;
            this.txtAdditionalFee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAdditionalFee.Location = new System.Drawing.Point(160, 220);
            this.txtAdditionalFee.Name = "txtAdditionalFee";
            this.txtAdditionalFee.ReadOnly = true;
            this.txtAdditionalFee.Size = new System.Drawing.Size(360, 20);
            this.txtAdditionalFee.TabIndex = 17;
            // 
            // lblRestorationFee
            // 
            this.lblRestorationFee.Location = new System.Drawing.Point(12, 249);
            this.lblRestorationFee.Name = "lblRestorationFee";
            this.lblRestorationFee.Size = new System.Drawing.Size(140, 17);
            this.lblRestorationFee.TabIndex = 18;
            this.lblRestorationFee.Text = "Restoration fee:";
            // 
            // txtRestorationFee
            // 
            this.txtRestorationFee.BackColor = System.Drawing.SystemColors.Window;
            this.txtRestorationFee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRestorationFee.Location = new System.Drawing.Point(160, 246);
            this.txtRestorationFee.Name = "txtRestorationFee";
            this.txtRestorationFee.ReadOnly = true;
            this.txtRestorationFee.Size = new System.Drawing.Size(360, 20);
            this.txtRestorationFee.TabIndex = 19;
            // 
            // lblComments
            // 
            this.lblComments.Location = new System.Drawing.Point(12, 275);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(140, 17);
            this.lblComments.TabIndex = 20;
            this.lblComments.Text = "Comments:";
            // 
            // txtComments
            // 
            this.txtComments.BackColor = System.Drawing.SystemColors.Window;
            this.txtComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtComments.Location = new System.Drawing.Point(160, 272);
            this.txtComments.Multiline = true;
            this.txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComments.Name = "txtComments";
            this.txtComments.ReadOnly = true;
            this.txtComments.Size = new System.Drawing.Size(360, 50);
            this.txtComments.TabIndex = 21;
            // 
            // lblAddressForService
            // 
            this.lblAddressForService.Location = new System.Drawing.Point(12, 331);
            this.lblAddressForService.Name = "lblAddressForService";
            this.lblAddressForService.Size = new System.Drawing.Size(140, 17);
            this.lblAddressForService.TabIndex = 22;
            this.lblAddressForService.Text = "Address for service:";
            // 
            // txtAddressForService
            // 
            this.txtAddressForService.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddressForService.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAddressForService.Location = new System.Drawing.Point(160, 328);
            this.txtAddressForService.Multiline = true;
            this.txtAddressForService.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAddressForService.Name = "txtAddressForService";
            this.txtAddressForService.ReadOnly = true;
            this.txtAddressForService.Size = new System.Drawing.Size(360, 50);
            this.txtAddressForService.TabIndex = 23;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 387);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(140, 17);
            this.lblStatus.TabIndex = 24;
            this.lblStatus.Text = "Status:";
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStatus.Location = new System.Drawing.Point(160, 384);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(360, 20);
            this.txtStatus.TabIndex = 25;
            // 
            // lblDrawing
            // 
            this.lblDrawing.Location = new System.Drawing.Point(540, 15);
            this.lblDrawing.Name = "lblDrawing";
            this.lblDrawing.Size = new System.Drawing.Size(140, 17);
            this.lblDrawing.TabIndex = 26;
            this.lblDrawing.Text = "Drawing:";
            // 
            // picDrawing
            // 
            this.picDrawing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDrawing.Location = new System.Drawing.Point(540, 35);
            this.picDrawing.Name = "picDrawing";
            this.picDrawing.Size = new System.Drawing.Size(240, 240);
            this.picDrawing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picDrawing.TabIndex = 27;
            this.picDrawing.TabStop = false;
            // 
            // lblApplicants
            // 
            this.lblApplicants.Location = new System.Drawing.Point(12, 414);
            this.lblApplicants.Name = "lblApplicants";
            this.lblApplicants.Size = new System.Drawing.Size(140, 17);
            this.lblApplicants.TabIndex = 28;
            this.lblApplicants.Text = "Applicants:";
            // 
            // lvwApplicants
            // 
            this.lvwApplicants.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colApplicantName,
            this.colApplicantAddress,
            this.colApplicantTown,
            this.colApplicantCountry,
            this.colApplicantEmail});
            this.lvwApplicants.FullRowSelect = true;
            this.lvwApplicants.GridLines = true;
            this.lvwApplicants.Location = new System.Drawing.Point(12, 434);
            this.lvwApplicants.Name = "lvwApplicants";
            this.lvwApplicants.Size = new System.Drawing.Size(768, 90);
            this.lvwApplicants.TabIndex = 29;
            this.lvwApplicants.UseCompatibleStateImageBehavior = false;
            this.lvwApplicants.View = System.Windows.Forms.View.Details;
            // 
            // colApplicantName
            // 
            this.colApplicantName.Text = "Name";
            this.colApplicantName.Width = 180;
            // 
            // colApplicantAddress
            // 
            this.colApplicantAddress.Text = "Address";
            this.colApplicantAddress.Width = 220;
            // 
            // colApplicantTown
            // 
            this.colApplicantTown.Text = "Town";
            this.colApplicantTown.Width = 120;
            // 
            // colApplicantCountry
            // 
            this.colApplicantCountry.Text = "Country";
            this.colApplicantCountry.Width = 70;
            // 
            // colApplicantEmail
            // 
            this.colApplicantEmail.Text = "Email";
            this.colApplicantEmail.Width = 160;
            // 
            // lblAttachments
            // 
            this.lblAttachments.Location = new System.Drawing.Point(12, 530);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(140, 17);
            this.lblAttachments.TabIndex = 30;
            this.lblAttachments.Text = "Attachments:";
            // 
            // lvwAttachments
            // 
            this.lvwAttachments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAttachmentDescription,
            this.colAttachmentType,
            this.colAttachmentExtension});
            this.lvwAttachments.FullRowSelect = true;
            this.lvwAttachments.GridLines = true;
            this.lvwAttachments.Location = new System.Drawing.Point(12, 550);
            this.lvwAttachments.Name = "lvwAttachments";
            this.lvwAttachments.Size = new System.Drawing.Size(768, 90);
            this.lvwAttachments.TabIndex = 31;
            this.lvwAttachments.UseCompatibleStateImageBehavior = false;
            this.lvwAttachments.View = System.Windows.Forms.View.Details;
            // 
            // colAttachmentDescription
            // 
            this.colAttachmentDescription.Text = "Description";
            this.colAttachmentDescription.Width = 350;
            // 
            // colAttachmentType
            // 
            this.colAttachmentType.Text = "Type";
            this.colAttachmentType.Width = 200;
            // 
            // colAttachmentExtension
            // 
            this.colAttachmentExtension.Text = "Extension";
            this.colAttachmentExtension.Width = 100;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(680, 650);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 32;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmTM5View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(792, 692);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lvwAttachments);
            this.Controls.Add(this.lblAttachments);
            this.Controls.Add(this.lvwApplicants);
            this.Controls.Add(this.lblApplicants);
            this.Controls.Add(this.picDrawing);
            this.Controls.Add(this.lblDrawing);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtAddressForService);
            this.Controls.Add(this.lblAddressForService);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.txtRestorationFee);
            this.Controls.Add(this.lblRestorationFee);
            this.Controls.Add(this.txtAdditionalFee);
            this.Controls.Add(this.lblAdditionalFee);
            this.Controls.Add(this.txtRenewalFee);
            this.Controls.Add(this.lblRenewalFee);
            this.Controls.Add(this.txtExpiryDate);
            this.Controls.Add(this.lblExpiryDate);
            this.Controls.Add(this.txtGPANumber);
            this.Controls.Add(this.lblGPANumber);
            this.Controls.Add(this.txtDisplayDevice);
            this.Controls.Add(this.lblDisplayDevice);
            this.Controls.Add(this.txtDenomination);
            this.Controls.Add(this.lblDenomination);
            this.Controls.Add(this.txtClass);
            this.Controls.Add(this.lblClass);
            this.Controls.Add(this.txtUseOfficeData);
            this.Controls.Add(this.lblUseOfficeData);
            this.Controls.Add(this.txtApplicationNumber);
            this.Controls.Add(this.lblApplicationNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTM5View";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TM5 - Renewal or restoration of a trade mark";
            ((System.ComponentModel.ISupportInitialize)(this.picDrawing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblApplicationNumber;
        private System.Windows.Forms.TextBox txtApplicationNumber;
        private System.Windows.Forms.Label lblUseOfficeData;
        private System.Windows.Forms.TextBox txtUseOfficeData;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.TextBox txtClass;
        private System.Windows.Forms.Label lblDenomination;
        private System.Windows.Forms.TextBox txtDenomination;
        private System.Windows.Forms.Label lblDisplayDevice;
        private System.Windows.Forms.TextBox txtDisplayDevice;
        private System.Windows.Forms.Label lblGPANumber;
        private System.Windows.Forms.TextBox txtGPANumber;
        private System.Windows.Forms.Label lblExpiryDate;
        private System.Windows.Forms.TextBox txtExpiryDate;
        private System.Windows.Forms.Label lblRenewalFee;
        private System.Windows.Forms.TextBox txtRenewalFee;
        private System.Windows.Forms.Label lblAdditionalFee;
        private System.Windows.Forms.TextBox txtAdditionalFee;
        private System.Windows.Forms.Label lblRestorationFee;
        private System.Windows.Forms.TextBox txtRestorationFee;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.Label lblAddressForService;
        private System.Windows.Forms.TextBox txtAddressForService;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label lblDrawing;
        private System.Windows.Forms.PictureBox picDrawing;
        private System.Windows.Forms.Label lblApplicants;
        private System.Windows.Forms.ListView lvwApplicants;
        private System.Windows.Forms.ColumnHeader colApplicantName;
        private System.Windows.Forms.ColumnHeader colApplicantAddress;
        private System.Windows.Forms.ColumnHeader colApplicantTown;
        private System.Windows.Forms.ColumnHeader colApplicantCountry;
        private System.Windows.Forms.ColumnHeader colApplicantEmail;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.ListView lvwAttachments;
        private System.Windows.Forms.ColumnHeader colAttachmentDescription;
        private System.Windows.Forms.ColumnHeader colAttachmentType;
        private System.Windows.Forms.ColumnHeader colAttachmentExtension;
        private System.Windows.Forms.Button btnClose;
    }
}

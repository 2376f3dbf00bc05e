namespace TorteVik.Forms.TrademarkForms
{
    partial class frmTM1View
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
            this.lblApplicationNumber = new System.Windows.Forms.Label();
            this.txtApplicationNumber = new System.Windows.Forms.TextBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.txtClass = new System.Windows.Forms.TextBox();
            this.lblDenomination = new System.Windows.Forms.Label();
            this.txtDenomination = new System.Windows.Forms.TextBox();
            this.lblGoodsAndServices = new System.Windows.Forms.Label();
            this.txtGoodsAndServices = new System.Windows.Forms.TextBox();
            this.lblDisplayDevice = new System.Windows.Forms.Label();
            this.txtDisplayDevice = new System.Windows.Forms.TextBox();
            this.lblNature = new System.Windows.Forms.Label();
            this.txtNature = new System.Windows.Forms.TextBox();
            this.lblEndorsement = new System.Windows.Forms.Label();
            this.txtEndorsement = new System.Windows.Forms.TextBox();
            this.lblGPANumber = new System.Windows.Forms.Label();
            this.txtGPANumber = new System.Windows.Forms.TextBox();
            this.lblPreserveCase = new System.Windows.Forms.Label();
            this.txtPreserveCase = new System.Windows.Forms.TextBox();
            this.lblRequestSeries = new System.Windows.Forms.Label();
            this.txtRequestSeries = new System.Windows.Forms.TextBox();
            this.lblSeriesKey = new System.Windows.Forms.Label();
            this.txtSeriesKey = new System.Windows.Forms.TextBox();
            this.lblAssociations = new System.Windows.Forms.Label();
            this.txtAssociations = new System.Windows.Forms.TextBox();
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
            this.lblPriorities = new System.Windows.Forms.Label();
            this.lvwPriorities = new System.Windows.Forms.ListView();
            this.colPriorityNumber = new System.Windows.Forms.ColumnHeader();
            this.colPriorityCountry = new System.Windows.Forms.ColumnHeader();
            this.colPriorityDate = new System.Windows.Forms.ColumnHeader();
            this.colPriorityType = new System.Windows.Forms.ColumnHeader();
            this.colPriorityRestrictions = new System.Windows.Forms.ColumnHeader();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.lvwAttachments = new System.Windows.Forms.ListView();
            this.colAttachmentDescription = new System.Windows.Forms.ColumnHeader();
            this.colAttachmentType = new System.Windows.Forms.ColumnHeader();
            this.colAttachmentExtension = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picDrawing)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUniqueReference
            // 
            this.lblUniqueReference.Location = new System.Drawing.Point(12, 15);
            this.lblUniqueReference.Name = "lblUniqueReference";
            this.lblUniqueReference.Size = new System.Drawing.Size(140, 17);
            this.lblUniqueReference.TabIndex = 0;
            this.lblUniqueReference.Text = "Unique reference:";
            // 
            // txtUniqueReference
            // 
            this.txtUniqueReference.BackColor = System.Drawing.SystemColors.Window;
            this.txtUniqueReference.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUniqueReference.Location = new System.Drawing.Point(160, 12);
            this.txtUniqueReference.Name = "txtUniqueReference";
            this.txtUniqueReference.ReadOnly = true;
            this.txtUniqueReference.Size = new System.Drawing.Size(360, 20);
            this.txtUniqueReference.TabIndex = 1;
            // 
            // lblApplicationNumber
            // 
            this.lblApplicationNumber.Location = new System.Drawing.Point(12, 41);
            this.lblApplicationNumber.Name = "lblApplicationNumber";
            this.lblApplicationNumber.Size = new System.Drawing.Size(140, 17);
            this.lblApplicationNumber.TabIndex = 2;
            this.lblApplicationNumber.Text = "Application number:";
            // 
            // txtApplicationNumber
            // 
            this.txtApplicationNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtApplicationNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtApplicationNumber.Location = new System.Drawing.Point(160, 38);
            this.txtApplicationNumber.Name = "txtApplicationNumber";
            this.txtApplicationNumber.ReadOnly = true;
            this.txtApplicationNumber.Size = new System.Drawing.Size(360, 20);
            this.txtApplicationNumber.TabIndex = 3;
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
            // lblGoodsAndServices
            // 
            this.lblGoodsAndServices.Location = new System.Drawing.Point(12, 119);
            this.lblGoodsAndServices.Name = "lblGoodsAndServices";
            this.lblGoodsAndServices.Size = new System.Drawing.Size(140, 17);
            this.lblGoodsAndServices.TabIndex = 8;
            this.lblGoodsAndServices.Text = "Goods and services:";
            // 
            // txtGoodsAndServices
            // 
            this.txtGoodsAndServices.BackColor = System.Drawing.SystemColors.Window;
            this.txtGoodsAndServices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGoodsAndServices.Location = new System.Drawing.Point(160, 116);
            this.txtGoodsAndServices.Multiline = true;
            this.txtGoodsAndServices.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGoodsAndServices.Name = "txtGoodsAndServices";
            this.txtGoodsAndServices.ReadOnly = true;
            this.txtGoodsAndServices.Size = new System.Drawing.Size(360, 50);
            this.txtGoodsAndServices.TabIndex = 9;
            // 
            // lblDisplayDevice
            // 
            this.lblDisplayDevice.Location = new System.Drawing.Point(12, 175);
            this.lblDisplayDevice.Name = "lblDisplayDevice";
            this.lblDisplayDevice.Size = new System.Drawing.Size(140, 17);
            this.lblDisplayDevice.TabIndex = 10;
            this.lblDisplayDevice.Text = "Display device:";
            // 
            // txtDisplayDevice
            // 
            this.txtDisplayDevice.BackColor = System.Drawing.SystemColors.Window;
            this.txtDisplayDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDisplayDevice.Location = new System.Drawing.Point(160, 172);
            this.txtDisplayDevice.Name = "txtDisplayDevice";
            this.txtDisplayDevice.ReadOnly = true;
            this.txtDisplayDevice.Size = new System.Drawing.Size(360, 20);
            this.txtDisplayDevice.TabIndex = 11;
            // 
            // lblNature
            // 
            this.lblNature.Location = new System.Drawing.Point(12, 201);
            this.lblNature.Name = "lblNature";
            this.lblNature.Size = new System.Drawing.Size(140, 17);
            this.lblNature.TabIndex = 12;
            this.lblNature.Text = "Nature:";
            // 
            // txtNature
            // 
            this.txtNature.BackColor = System.Drawing.SystemColors.Window;
            this.txtNature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNature.Location = new System.Drawing.Point(160, 198);
            this.txtNature.Name = "txtNature";
            this.txtNature.ReadOnly = true;
            this.txtNature.Size = new System.Drawing.Size(360, 20);
            this.txtNature.TabIndex = 13;
            // 
            // lblEndorsement
            // 
            this.lblEndorsement.Location = new System.Drawing.Point(12, 227);
            this.lblEndorsement.Name = "lblEndorsement";
            this.lblEndorsement.Size = new System.Drawing.Size(140, 17);
            this.lblEndorsement.TabIndex = 14;
            this.lblEndorsement.Text = "Endorsement:";
            // 
            // txtEndorsement
            // 
            this.txtEndorsement.BackColor = System.Drawing.SystemColors.Window;
            this.txtEndorsement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEndorsement.Location = new System.Drawing.Point(160, 224);
            this.txtEndorsement.Multiline = true;
            this.txtEndorsement.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEndorsement.Name = "txtEndorsement";
            this.txtEndorsement.ReadOnly = true;
            this.txtEndorsement.Size = new System.Drawing.Size(360, 50);
            this.txtEndorsement.TabIndex = 15;
            // 
            // lblGPANumber
            // 
            this.lblGPANumber.Location = new System.Drawing.Point(12, 283);
            this.lblGPANumber.Name = "lblGPANumber";
            this.lblGPANumber.Size = new System.Drawing.Size(140, 17);
            this.lblGPANumber.TabIndex = 16;
            this.lblGPANumber.Text = "GPA number:";
            // 
            // txtGPANumber
            // 
            this.txtGPANumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtGPANumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGPANumber.Location = new System.Drawing.Point(160, 280);
            this.txtGPANumber.Name = "txtGPANumber";
            this.txtGPANumber.ReadOnly = true;
            this.txtGPANumber.Size = new System.Drawing.Size(360, 20);
            this.txtGPANumber.TabIndex = 17;
            // 
            // lblPreserveCase
            // 
            this.lblPreserveCase.Location = new System.Drawing.Point(12, 309);
            this.lblPreserveCase.Name = "lblPreserveCase";
            this.lblPreserveCase.Size = new System.Drawing.Size(140, 17);
            this.lblPreserveCase.TabIndex = 18;
            this.lblPreserveCase.Text = "Preserve case:";
            // 
            // txtPreserveCase
            // 
            this.txtPreserveCase.BackColor = System.Drawing.SystemColors.Window;
            this.txtPreserveCase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPreserveCase.Location = new System.Drawing.Point(160, 306);
            this.txtPreserveCase.Name = "txtPreserveCase";
            this.txtPreserveCase.ReadOnly = true;
            this.txtPreserveCase.Size = new System.Drawing.Size(360, 20);
            this.txtPreserveCase.TabIndex = 19;
            // 
            // lblRequestSeries
            // 
            this.lblRequestSeries.Location = new System.Drawing.Point(12, 335);
            this.lblRequestSeries.Name = "lblRequestSeries";
            this.lblRequestSeries.Size = new System.Drawing.Size(140, 17);
            this.lblRequestSeries.TabIndex = 20;
            this.lblRequestSeries.Text = "Request series:";
            // 
            // txtRequestSeries
            // 
            this.txtRequestSeries.BackColor = System.Drawing.SystemColors.Window;
            this.txtRequestSeries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRequestSeries.Location = new System.Drawing.Point(160, 332);
            this.txtRequestSeries.Name = "txtRequestSeries";
            this.txtRequestSeries.ReadOnly = true;
            this.txtRequestSeries.Size = new System.Drawing.Size(360, 20);
            this.txtRequestSeries.TabIndex = 21;
            // 
            // lblSeriesKey
            // 
            this.lblSeriesKey.Location = new System.Drawing.Point(12, 361);
            this.lblSeriesKey.Name = "lblSeriesKey";
            this.lblSeriesKey.Size = new System.Drawing.Size(140, 17);
            this.lblSeriesKey.TabIndex = 22;
            this.lblSeriesKey.Text = "Series key:";
            // 
            // txtSeriesKey
            // 
            this.txtSeriesKey.BackColor = System.Drawing.SystemColors.Window;
            this.txtSeriesKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSeriesKey.Location = new System.Drawing.Point(160, 358);
            this.txtSeriesKey.Name = "txtSeriesKey";
            this.txtSeriesKey.ReadOnly = true;
            this.txtSeriesKey.Size = new System.Drawing.Size(360, 20);
            this.txtSeriesKey.TabIndex = 23;
            // 
            // lblAssociations
            // 
            this.lblAssociations.Location = new System.Drawing.Point(12, 387);
            this.lblAssociations.Name = "lblAssociations";
            this.lblAssociations.Size = new System.Drawing.Size(140, 17);
            this.lblAssociations.TabIndex = 24;
            this.lblAssociations.Text = "Associations:";
            // 
            // txtAssociations
            // 
            this.txtAssociations.BackColor = System.Drawing.SystemColors.Window;
            this.txtAssociations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAssociations.Location = new System.Drawing.Point(160, 384);
            this.txtAssociations.Name = "txtAssociations";
            this.txtAssociations.ReadOnly = true;
            this.txtAssociations.Size = new System.Drawing.Size(360, 20);
            this.txtAssociations.TabIndex = 25;
            // 
            // lblAddressForService
            // 
            this.lblAddressForService.Location = new System.Drawing.Point(12, 413);
            this.lblAddressForService.Name = "lblAddressForService";
            this.lblAddressForService.Size = new System.Drawing.Size(140, 17);
            this.lblAddressForService.TabIndex = 26;
            this.lblAddressForService.Text = "Address for service:";
            // 
            // txtAddressForService
            // 
            this.txtAddressForService.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddressForService.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAddressForService.Location = new System.Drawing.Point(160, 410);
            this.txtAddressForService.Multiline = true;
            this.txtAddressForService.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAddressForService.Name = "txtAddressForService";
            this.txtAddressForService.ReadOnly = true;
            this.txtAddressForService.Size = new System.Drawing.Size(360, 50);
            this.txtAddressForService.TabIndex = 27;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 469);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(140, 17);
            this.lblStatus.TabIndex = 28;
            this.lblStatus.Text = "Status:";
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStatus.Location = new System.Drawing.Point(160, 466);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(360, 20);
            this.txtStatus.TabIndex = 29;
            // 
            // lblDrawing
            // 
            this.lblDrawing.Location = new System.Drawing.Point(540, 15);
            this.lblDrawing.Name = "lblDrawing";
            this.lblDrawing.Size = new System.Drawing.Size(140, 17);
            this.lblDrawing.TabIndex = 30;
            this.lblDrawing.Text = "Drawing:";
            // 
            // picDrawing
            // 
            this.picDrawing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDrawing.Location = new System.Drawing.Point(540, 35);
            this.picDrawing.Name = "picDrawing";
            this.picDrawing.Size = new System.Drawing.Size(240, 240);
            this.picDrawing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picDrawing.TabIndex = 31;
            this.picDrawing.TabStop = false;
            // 
            // lblApplicants
            // 
            this.lblApplicants.Location = new System.Drawing.Point(12, 496);
            this.lblApplicants.Name = "lblApplicants";
            this.lblApplicants.Size = new System.Drawing.Size(140, 17);
            this.lblApplicants.TabIndex = 32;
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
            this.lvwApplicants.Location = new System.Drawing.Point(12, 516);
            this.lvwApplicants.Name = "lvwApplicants";
            this.lvwApplicants.Size = new System.Drawing.Size(768, 90);
            this.lvwApplicants.TabIndex = 33;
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
            // lblPriorities
            // 
            this.lblPriorities.Location = new System.Drawing.Point(12, 612);
            this.lblPriorities.Name = "lblPriorities";
            this.lblPriorities.Size = new System.Drawing.Size(140, 17);
            this.lblPriorities.TabIndex = 34;
            this.lblPriorities.Text = "Priorities:";
            // 
            // lvwPriorities
            // 
            this.lvwPriorities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPriorityNumber,
            this.colPriorityCountry,
            this.colPriorityDate,
            this.colPriorityType,
            this.colPriorityRestrictions});
            this.lvwPriorities.FullRowSelect = true;
            this.lvwPriorities.GridLines = true;
            this.lvwPriorities.Location = new System.Drawing.Point(12, 632);
            this.lvwPriorities.Name = "lvwPriorities";
            this.lvwPriorities.Size = new System.Drawing.Size(768, 90);
            this.lvwPriorities.TabIndex = 35;
            this.lvwPriorities.UseCompatibleStateImageBehavior = false;
            this.lvwPriorities.View = System.Windows.Forms.View.Details;
            // 
            // colPriorityNumber
            // 
            this.colPriorityNumber.Text = "Number";
            this.colPriorityNumber.Width = 150;
            // 
            // colPriorityCountry
            // 
            this.colPriorityCountry.Text = "Country";
            this.colPriorityCountry.Width = 80;
            // 
            // colPriorityDate
            // 
            this.colPriorityDate.Text = "Date";
            this.colPriorityDate.Width = 100;
            // 
            // colPriorityType
            // 
            this.colPriorityType.Text = "Type";
            this.colPriorityType.Width = 120;
            // 
            // colPriorityRestrictions
            // 
            this.colPriorityRestrictions.Text = "Restrictions";
            this.colPriorityRestrictions.Width = 300;
            // 
            // lblAttachments
            // 
            this.lblAttachments.Location = new System.Drawing.Point(12, 728);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(140, 17);
            this.lblAttachments.TabIndex = 36;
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
            this.lvwAttachments.Location = new System.Drawing.Point(12, 748);
            this.lvwAttachments.Name = "lvwAttachments";
            this.lvwAttachments.Size = new System.Drawing.Size(768, 90);
            this.lvwAttachments.TabIndex = 37;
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
            this.btnClose.Location = new System.Drawing.Point(680, 848);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 38;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmTM1View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(792, 890);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lvwAttachments);
            this.Controls.Add(this.lblAttachments);
            this.Controls.Add(this.lvwPriorities);
            this.Controls.Add(this.lblPriorities);
            this.Controls.Add(this.lvwApplicants);
            this.Controls.Add(this.lblApplicants);
            this.Controls.Add(this.picDrawing);
            this.Controls.Add(this.lblDrawing);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtAddressForService);
            this.Controls.Add(this.lblAddressForService);
            this.Controls.Add(this.txtAssociations);
            this.Controls.Add(this.lblAssociations);
            this.Controls.Add(this.txtSeriesKey);
            this.Controls.Add(this.lblSeriesKey);
            this.Controls.Add(this.txtRequestSeries);
            this.Controls.Add(this.lblRequestSeries);
            this.Controls.Add(this.txtPreserveCase);
            this.Controls.Add(this.lblPreserveCase);
            this.Controls.Add(this.txtGPANumber);
            this.Controls.Add(this.lblGPANumber);
            this.Controls.Add(this.txtEndorsement);
            this.Controls.Add(this.lblEndorsement);
            this.Controls.Add(this.txtNature);
            this.Controls.Add(this.lblNature);
            this.Controls.Add(this.txtDisplayDevice);
            this.Controls.Add(this.lblDisplayDevice);
            this.Controls.Add(this.txtGoodsAndServices);
            this.Controls.Add(this.lblGoodsAndServices);
            this.Controls.Add(this.txtDenomination);
            this.Controls.Add(this.lblDenomination);
            this.Controls.Add(this.txtClass);
            this.Controls.Add(this.lblClass);
            this.Controls.Add(this.txtApplicationNumber);
            this.Controls.Add(this.lblApplicationNumber);
            this.Controls.Add(this.txtUniqueReference);
            this.Controls.Add(this.lblUniqueReference);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTM1View";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TM1 - New trade mark application";
            ((System.ComponentModel.ISupportInitialize)(this.picDrawing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblUniqueReference;
        private System.Windows.Forms.TextBox txtUniqueReference;
        private System.Windows.Forms.Label lblApplicationNumber;
        private System.Windows.Forms.TextBox txtApplicationNumber;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.TextBox txtClass;
        private System.Windows.Forms.Label lblDenomination;
        private System.Windows.Forms.TextBox txtDenomination;
        private System.Windows.Forms.Label lblGoodsAndServices;
        private System.Windows.Forms.TextBox txtGoodsAndServices;
        private System.Windows.Forms.Label lblDisplayDevice;
        private System.Windows.Forms.TextBox txtDisplayDevice;
        private System.Windows.Forms.Label lblNature;
        private System.Windows.Forms.TextBox txtNature;
        private System.Windows.Forms.Label lblEndorsement;
        private System.Windows.Forms.TextBox txtEndorsement;
        private System.Windows.Forms.Label lblGPANumber;
        private System.Windows.Forms.TextBox txtGPANumber;
        private System.Windows.Forms.Label lblPreserveCase;
        private System.Windows.Forms.TextBox txtPreserveCase;
        private System.Windows.Forms.Label lblRequestSeries;
        private System.Windows.Forms.TextBox txtRequestSeries;
        private System.Windows.Forms.Label lblSeriesKey;
        private System.Windows.Forms.TextBox txtSeriesKey;
        private System.Windows.Forms.Label lblAssociations;
        private System.Windows.Forms.TextBox txtAssociations;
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
        private System.Windows.Forms.Label lblPriorities;
        private System.Windows.Forms.ListView lvwPriorities;
        private System.Windows.Forms.ColumnHeader colPriorityNumber;
        private System.Windows.Forms.ColumnHeader colPriorityCountry;
        private System.Windows.Forms.ColumnHeader colPriorityDate;
        private System.Windows.Forms.ColumnHeader colPriorityType;
        private System.Windows.Forms.ColumnHeader colPriorityRestrictions;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.ListView lvwAttachments;
        private System.Windows.Forms.ColumnHeader colAttachmentDescription;
        private System.Windows.Forms.ColumnHeader colAttachmentType;
        private System.Windows.Forms.ColumnHeader colAttachmentExtension;
        private System.Windows.Forms.Button btnClose;
    }
}

namespace TorteVik.Forms
{
    partial class frmSecurity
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
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblFriendly = new System.Windows.Forms.Label();
            this.txtFriendly = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblIssuer = new System.Windows.Forms.Label();
            this.txtIssuer = new System.Windows.Forms.TextBox();
            this.lblIssued = new System.Windows.Forms.Label();
            this.txtIssued = new System.Windows.Forms.TextBox();
            this.lblExpiry = new System.Windows.Forms.Label();
            this.txtExpiry = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblOrganisation = new System.Windows.Forms.Label();
            this.txtOrganisation = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 14);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(456, 20);
            this.lblStatus.TabIndex = 0;
            // 
            // lblFriendly
            // 
            this.lblFriendly.AutoSize = true;
            this.lblFriendly.Location = new System.Drawing.Point(12, 47);
            this.lblFriendly.Name = "lblFriendly";
            this.lblFriendly.Size = new System.Drawing.Size(90, 13);
            this.lblFriendly.TabIndex = 1;
            this.lblFriendly.Text = "Friendly Name:";
            // 
            // txtFriendly
            // 
            this.txtFriendly.Location = new System.Drawing.Point(120, 44);
            this.txtFriendly.Name = "txtFriendly";
            this.txtFriendly.ReadOnly = true;
            this.txtFriendly.Size = new System.Drawing.Size(348, 20);
            this.txtFriendly.TabIndex = 2;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(12, 75);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(90, 13);
            this.lblSerial.TabIndex = 3;
            this.lblSerial.Text = "Serial Number:";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(120, 72);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(348, 20);
            this.txtSerial.TabIndex = 4;
            // 
            // lblIssuer
            // 
            this.lblIssuer.AutoSize = true;
            this.lblIssuer.Location = new System.Drawing.Point(12, 103);
            this.lblIssuer.Name = "lblIssuer";
            this.lblIssuer.Size = new System.Drawing.Size(90, 13);
            this.lblIssuer.TabIndex = 5;
            this.lblIssuer.Text = "Issuer:";
            // 
            // txtIssuer
            // 
            this.txtIssuer.Location = new System.Drawing.Point(120, 100);
            this.txtIssuer.Name = "txtIssuer";
            this.txtIssuer.ReadOnly = true;
            this.txtIssuer.Size = new System.Drawing.Size(348, 20);
            this.txtIssuer.TabIndex = 6;
            // 
            // lblIssued
            // 
            this.lblIssued.AutoSize = true;
            this.lblIssued.Location = new System.Drawing.Point(12, 131);
            this.lblIssued.Name = "lblIssued";
            this.lblIssued.Size = new System.Drawing.Size(90, 13);
            this.lblIssued.TabIndex = 7;
            this.lblIssued.Text = "Issued:";
            // 
            // txtIssued
            // 
            this.txtIssued.Location = new System.Drawing.Point(120, 128);
            this.txtIssued.Name = "txtIssued";
            this.txtIssued.ReadOnly = true;
            this.txtIssued.Size = new System.Drawing.Size(348, 20);
            this.txtIssued.TabIndex = 8;
            // 
            // lblExpiry
            // 
            this.lblExpiry.AutoSize = true;
            this.lblExpiry.Location = new System.Drawing.Point(12, 159);
            this.lblExpiry.Name = "lblExpiry";
            this.lblExpiry.Size = new System.Drawing.Size(90, 13);
            this.lblExpiry.TabIndex = 9;
            this.lblExpiry.Text = "Expires:";
            // 
            // txtExpiry
            // 
            this.txtExpiry.Location = new System.Drawing.Point(120, 156);
            this.txtExpiry.Name = "txtExpiry";
            this.txtExpiry.ReadOnly = true;
            this.txtExpiry.Size = new System.Drawing.Size(348, 20);
            this.txtExpiry.TabIndex = 10;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(12, 187);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(90, 13);
            this.lblEmail.TabIndex = 11;
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(120, 184);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            this.txtEmail.Size = new System.Drawing.Size(348, 20);
            this.txtEmail.TabIndex = 12;
            // 
            // lblOrganisation
            // 
            this.lblOrganisation.AutoSize = true;
            this.lblOrganisation.Location = new System.Drawing.Point(12, 215);
            this.lblOrganisation.Name = "lblOrganisation";
            this.lblOrganisation.Size = new System.Drawing.Size(90, 13);
            this.lblOrganisation.TabIndex = 13;
            this.lblOrganisation.Text = "Organisation:";
            // 
            // txtOrganisation
            // 
            this.txtOrganisation.Location = new System.Drawing.Point(120, 212);
            this.txtOrganisation.Name = "txtOrganisation";
            this.txtOrganisation.ReadOnly = true;
            this.txtOrganisation.Size = new System.Drawing.Size(348, 20);
            this.txtOrganisation.TabIndex = 14;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(12, 243);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(90, 13);
            this.lblPath.TabIndex = 15;
            this.lblPath.Text = "Certificate File:";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(120, 240);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(348, 20);
            this.txtPath.TabIndex = 16;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(368, 274);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmSecurity
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(480, 314);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblFriendly);
            this.Controls.Add(this.txtFriendly);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.lblIssuer);
            this.Controls.Add(this.txtIssuer);
            this.Controls.Add(this.lblIssued);
            this.Controls.Add(this.txtIssued);
            this.Controls.Add(this.lblExpiry);
            this.Controls.Add(this.txtExpiry);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblOrganisation);
            this.Controls.Add(this.txtOrganisation);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSecurity";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Security";
            this.Load += new System.EventHandler(this.frmSecurity_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblFriendly;
        private System.Windows.Forms.TextBox txtFriendly;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblIssuer;
        private System.Windows.Forms.TextBox txtIssuer;
        private System.Windows.Forms.Label lblIssued;
        private System.Windows.Forms.TextBox txtIssued;
        private System.Windows.Forms.Label lblExpiry;
        private System.Windows.Forms.TextBox txtExpiry;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblOrganisation;
        private System.Windows.Forms.TextBox txtOrganisation;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnClose;
    }
}

namespace TorteVik.Forms
{
    partial class frmPFXValidate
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPFXValidate));
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtOrganisation = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtIssuer = new System.Windows.Forms.TextBox();
            this.lblFriendly = new System.Windows.Forms.Label();
            this.txtFriendly = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.txtExpiry = new System.Windows.Forms.TextBox();
            this.btnVerify = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkAutoSubmit = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtExpiresIn = new System.Windows.Forms.TextBox();
            this.lblExpiresIn = new System.Windows.Forms.Label();
            this.btnBrowseStore = new System.Windows.Forms.Button();
            this.txtStorePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            this.btnContinue.Enabled = false;
            this.btnContinue.Location = new System.Drawing.Point(391, 23);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(4);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(100, 28);
            this.btnContinue.TabIndex = 9;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(499, 23);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.BackColor = System.Drawing.Color.LightGray;
            this.lblPath.Location = new System.Drawing.Point(-3, 9);
            this.lblPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(156, 17);
            this.lblPath.TabIndex = 2;
            this.lblPath.Text = "Certificate Path (SAPO)";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(2, 80);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(136, 17);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Certificate Password";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(191, 11);
            this.txtPath.Margin = new System.Windows.Forms.Padding(4);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(401, 22);
            this.txtPath.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(191, 80);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(4);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(401, 22);
            this.txtPassword.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 198);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Certificate Email";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(188, 194);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(4);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            this.txtEmail.Size = new System.Drawing.Size(401, 22);
            this.txtEmail.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 237);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "Organisation";
            // 
            // txtOrganisation
            // 
            this.txtOrganisation.Location = new System.Drawing.Point(191, 234);
            this.txtOrganisation.Margin = new System.Windows.Forms.Padding(4);
            this.txtOrganisation.Name = "txtOrganisation";
            this.txtOrganisation.ReadOnly = true;
            this.txtOrganisation.Size = new System.Drawing.Size(401, 22);
            this.txtOrganisation.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 273);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "Issuer";
            // 
            // txtIssuer
            // 
            this.txtIssuer.Location = new System.Drawing.Point(191, 273);
            this.txtIssuer.Margin = new System.Windows.Forms.Padding(4);
            this.txtIssuer.Name = "txtIssuer";
            this.txtIssuer.ReadOnly = true;
            this.txtIssuer.Size = new System.Drawing.Size(401, 22);
            this.txtIssuer.TabIndex = 6;
            // 
            // lblFriendly
            // 
            this.lblFriendly.AutoSize = true;
            this.lblFriendly.Location = new System.Drawing.Point(7, 315);
            this.lblFriendly.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFriendly.Name = "lblFriendly";
            this.lblFriendly.Size = new System.Drawing.Size(99, 17);
            this.lblFriendly.TabIndex = 2;
            this.lblFriendly.Text = "Friendly Name";
            // 
            // txtFriendly
            // 
            this.txtFriendly.Location = new System.Drawing.Point(191, 311);
            this.txtFriendly.Margin = new System.Windows.Forms.Padding(4);
            this.txtFriendly.Name = "txtFriendly";
            this.txtFriendly.ReadOnly = true;
            this.txtFriendly.Size = new System.Drawing.Size(401, 22);
            this.txtFriendly.TabIndex = 7;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(5, 120);
            this.lblSerial.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(98, 17);
            this.lblSerial.TabIndex = 2;
            this.lblSerial.Text = "Serial Number";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(190, 117);
            this.txtSerial.Margin = new System.Windows.Forms.Padding(4);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(401, 22);
            this.txtSerial.TabIndex = 2;
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.AutoSize = true;
            this.lblExpiryDate.Location = new System.Drawing.Point(4, 160);
            this.lblExpiryDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(80, 17);
            this.lblExpiryDate.TabIndex = 2;
            this.lblExpiryDate.Text = "Expiry Date";
            // 
            // txtExpiry
            // 
            this.txtExpiry.Location = new System.Drawing.Point(190, 156);
            this.txtExpiry.Margin = new System.Windows.Forms.Padding(4);
            this.txtExpiry.Name = "txtExpiry";
            this.txtExpiry.ReadOnly = true;
            this.txtExpiry.Size = new System.Drawing.Size(401, 22);
            this.txtExpiry.TabIndex = 3;
            // 
            // btnVerify
            // 
            this.btnVerify.Location = new System.Drawing.Point(283, 23);
            this.btnVerify.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new System.Drawing.Size(100, 28);
            this.btnVerify.TabIndex = 8;
            this.btnVerify.Text = "Verify";
            this.btnVerify.UseVisualStyleBackColor = true;
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.Location = new System.Drawing.Point(596, 10);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(32, 28);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Teal;
            this.groupBox1.Controls.Add(this.btnVerify);
            this.groupBox1.Controls.Add(this.btnContinue);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 430);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(633, 63);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // chkAutoSubmit
            // 
            this.chkAutoSubmit.AutoSize = true;
            this.chkAutoSubmit.Enabled = false;
            this.chkAutoSubmit.Location = new System.Drawing.Point(10, 396);
            this.chkAutoSubmit.Margin = new System.Windows.Forms.Padding(4);
            this.chkAutoSubmit.Name = "chkAutoSubmit";
            this.chkAutoSubmit.Size = new System.Drawing.Size(500, 21);
            this.chkAutoSubmit.TabIndex = 13;
            this.chkAutoSubmit.Text = "Allow CUBA to automatically sign and submit XML files using this signature.";
            this.chkAutoSubmit.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // txtExpiresIn
            // 
            this.txtExpiresIn.Location = new System.Drawing.Point(191, 353);
            this.txtExpiresIn.Margin = new System.Windows.Forms.Padding(4);
            this.txtExpiresIn.Name = "txtExpiresIn";
            this.txtExpiresIn.ReadOnly = true;
            this.txtExpiresIn.Size = new System.Drawing.Size(401, 22);
            this.txtExpiresIn.TabIndex = 15;
            this.txtExpiresIn.Visible = false;
            // 
            // lblExpiresIn
            // 
            this.lblExpiresIn.AutoSize = true;
            this.lblExpiresIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblExpiresIn.Location = new System.Drawing.Point(7, 357);
            this.lblExpiresIn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblExpiresIn.Name = "lblExpiresIn";
            this.lblExpiresIn.Size = new System.Drawing.Size(69, 17);
            this.lblExpiresIn.TabIndex = 14;
            this.lblExpiresIn.Text = "Expires In";
            this.lblExpiresIn.Visible = false;
            // 
            // btnBrowseStore
            // 
            this.btnBrowseStore.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseStore.Image")));
            this.btnBrowseStore.Location = new System.Drawing.Point(595, 44);
            this.btnBrowseStore.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowseStore.Name = "btnBrowseStore";
            this.btnBrowseStore.Size = new System.Drawing.Size(32, 28);
            this.btnBrowseStore.TabIndex = 17;
            this.btnBrowseStore.UseVisualStyleBackColor = true;
            this.btnBrowseStore.Click += new System.EventHandler(this.btnBrowseStore_Click);
            // 
            // txtStorePath
            // 
            this.txtStorePath.Location = new System.Drawing.Point(190, 45);
            this.txtStorePath.Margin = new System.Windows.Forms.Padding(4);
            this.txtStorePath.Name = "txtStorePath";
            this.txtStorePath.ReadOnly = true;
            this.txtStorePath.Size = new System.Drawing.Size(401, 22);
            this.txtStorePath.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.Location = new System.Drawing.Point(-3, 44);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 17);
            this.label1.TabIndex = 18;
            this.label1.Text = "Certificate Name (LawTrust)";
            // 
            // frmPFXValidate
            // 
            this.AcceptButton = this.btnVerify;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(633, 493);
            this.Controls.Add(this.btnBrowseStore);
            this.Controls.Add(this.txtStorePath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtExpiresIn);
            this.Controls.Add(this.lblExpiresIn);
            this.Controls.Add(this.chkAutoSubmit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFriendly);
            this.Controls.Add(this.txtIssuer);
            this.Controls.Add(this.lblFriendly);
            this.Controls.Add(this.txtOrganisation);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtExpiry);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblExpiryDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmPFXValidate";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Digital Signing";
            this.Load += new System.EventHandler(this.frmPFXValidate_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtOrganisation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtIssuer;
        private System.Windows.Forms.Label lblFriendly;
        private System.Windows.Forms.TextBox txtFriendly;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblExpiryDate;
        private System.Windows.Forms.TextBox txtExpiry;
        private System.Windows.Forms.Button btnVerify;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkAutoSubmit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtExpiresIn;
        private System.Windows.Forms.Label lblExpiresIn;
        private System.Windows.Forms.Button btnBrowseStore;
        private System.Windows.Forms.TextBox txtStorePath;
        private System.Windows.Forms.Label label1;
    }
}

namespace TorteVik.Forms
{
    partial class frmSendMessage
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
            this.lblDomain = new System.Windows.Forms.Label();
            this.cboDomain = new System.Windows.Forms.ComboBox();
            this.lblApplicationNumber = new System.Windows.Forms.Label();
            this.txtApplicationNumber = new System.Windows.Forms.TextBox();
            this.lblClientReference = new System.Windows.Forms.Label();
            this.txtClientReference = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lblSentMessages = new System.Windows.Forms.Label();
            this.dgvSentMessages = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSentMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDomain.Location = new System.Drawing.Point(12, 15);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.TabIndex = 0;
            this.lblDomain.Text = "Domain:";
            // 
            // cboDomain
            // 
            this.cboDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDomain.Items.AddRange(new object[] {
            "PT",
            "TM",
            "DS",
            "CP"});
            this.cboDomain.Location = new System.Drawing.Point(170, 12);
            this.cboDomain.Name = "cboDomain";
            this.cboDomain.Size = new System.Drawing.Size(120, 24);
            this.cboDomain.TabIndex = 1;
            // 
            // lblApplicationNumber
            // 
            this.lblApplicationNumber.AutoSize = true;
            this.lblApplicationNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplicationNumber.Location = new System.Drawing.Point(12, 47);
            this.lblApplicationNumber.Name = "lblApplicationNumber";
            this.lblApplicationNumber.TabIndex = 0;
            this.lblApplicationNumber.Text = "Application Number:";
            // 
            // txtApplicationNumber
            // 
            this.txtApplicationNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtApplicationNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtApplicationNumber.Location = new System.Drawing.Point(170, 44);
            this.txtApplicationNumber.Name = "txtApplicationNumber";
            this.txtApplicationNumber.Size = new System.Drawing.Size(300, 24);
            this.txtApplicationNumber.TabIndex = 2;
            // 
            // lblClientReference
            // 
            this.lblClientReference.AutoSize = true;
            this.lblClientReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientReference.Location = new System.Drawing.Point(12, 79);
            this.lblClientReference.Name = "lblClientReference";
            this.lblClientReference.TabIndex = 0;
            this.lblClientReference.Text = "Client Reference:";
            // 
            // txtClientReference
            // 
            this.txtClientReference.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtClientReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClientReference.Location = new System.Drawing.Point(170, 76);
            this.txtClientReference.Name = "txtClientReference";
            this.txtClientReference.Size = new System.Drawing.Size(300, 24);
            this.txtClientReference.TabIndex = 3;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(12, 111);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Message:";
            // 
            // txtMessage
            // 
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMessage.Location = new System.Drawing.Point(170, 108);
            this.txtMessage.Multiline = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(702, 80);
            this.txtMessage.TabIndex = 4;
            // 
            // btnSend
            // 
            this.btnSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSend.Location = new System.Drawing.Point(761, 194);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(111, 37);
            this.btnSend.TabIndex = 5;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lblSentMessages
            // 
            this.lblSentMessages.AutoSize = true;
            this.lblSentMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSentMessages.Location = new System.Drawing.Point(12, 232);
            this.lblSentMessages.Name = "lblSentMessages";
            this.lblSentMessages.TabIndex = 0;
            this.lblSentMessages.Text = "Sent Messages:";
            // 
            // dgvSentMessages
            // 
            this.dgvSentMessages.AllowUserToAddRows = false;
            this.dgvSentMessages.AllowUserToDeleteRows = false;
            this.dgvSentMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSentMessages.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSentMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSentMessages.Location = new System.Drawing.Point(12, 255);
            this.dgvSentMessages.Name = "dgvSentMessages";
            this.dgvSentMessages.ReadOnly = true;
            this.dgvSentMessages.RowHeadersVisible = false;
            this.dgvSentMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSentMessages.Size = new System.Drawing.Size(860, 247);
            this.dgvSentMessages.TabIndex = 6;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(761, 512);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(111, 37);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmSendMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvSentMessages);
            this.Controls.Add(this.lblSentMessages);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtClientReference);
            this.Controls.Add(this.lblClientReference);
            this.Controls.Add(this.txtApplicationNumber);
            this.Controls.Add(this.lblApplicationNumber);
            this.Controls.Add(this.cboDomain);
            this.Controls.Add(this.lblDomain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSendMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Message";
            this.Load += new System.EventHandler(this.frmSendMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSentMessages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.ComboBox cboDomain;
        private System.Windows.Forms.Label lblApplicationNumber;
        private System.Windows.Forms.TextBox txtApplicationNumber;
        private System.Windows.Forms.Label lblClientReference;
        private System.Windows.Forms.TextBox txtClientReference;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblSentMessages;
        private System.Windows.Forms.DataGridView dgvSentMessages;
        private System.Windows.Forms.Button btnClose;
    }
}

namespace TorteVik.Forms
{
    partial class frmErrorLogs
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
            this.dgvErrorLogs = new System.Windows.Forms.DataGridView();
            this.colErrorDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrorLogs)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvErrorLogs
            // 
            this.dgvErrorLogs.AllowUserToAddRows = false;
            this.dgvErrorLogs.AllowUserToDeleteRows = false;
            this.dgvErrorLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvErrorLogs.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvErrorLogs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErrorLogs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colErrorDate,
            this.colFileName,
            this.colFileType,
            this.colDescription,
            this.colUserAccount});
            this.dgvErrorLogs.Location = new System.Drawing.Point(12, 12);
            this.dgvErrorLogs.Name = "dgvErrorLogs";
            this.dgvErrorLogs.ReadOnly = true;
            this.dgvErrorLogs.RowHeadersVisible = false;
            this.dgvErrorLogs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvErrorLogs.Size = new System.Drawing.Size(860, 390);
            this.dgvErrorLogs.TabIndex = 0;
            // 
            // colErrorDate
            // 
            this.colErrorDate.HeaderText = "Error Date";
            this.colErrorDate.Name = "colErrorDate";
            this.colErrorDate.ReadOnly = true;
            this.colErrorDate.Width = 140;
            // 
            // colFileName
            // 
            this.colFileName.HeaderText = "File Name";
            this.colFileName.Name = "colFileName";
            this.colFileName.ReadOnly = true;
            this.colFileName.Width = 180;
            // 
            // colFileType
            // 
            this.colFileType.HeaderText = "File Type";
            this.colFileType.Name = "colFileType";
            this.colFileType.ReadOnly = true;
            this.colFileType.Width = 90;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colUserAccount
            // 
            this.colUserAccount.HeaderText = "User Account";
            this.colUserAccount.Name = "colUserAccount";
            this.colUserAccount.ReadOnly = true;
            this.colUserAccount.Width = 110;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(761, 412);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(111, 37);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmErrorLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(884, 461);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvErrorLogs);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmErrorLogs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error Logs";
            this.Load += new System.EventHandler(this.frmErrorLogs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrorLogs)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvErrorLogs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colErrorDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserAccount;
        private System.Windows.Forms.Button btnClose;
    }
}

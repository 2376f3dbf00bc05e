namespace TorteVik.Forms
{
    partial class frmIPCCodes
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
            this.dgvIPCCodes = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPCCodes)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvIPCCodes
            // 
            this.dgvIPCCodes.AllowUserToAddRows = false;
            this.dgvIPCCodes.AllowUserToDeleteRows = false;
            this.dgvIPCCodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvIPCCodes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvIPCCodes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvIPCCodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIPCCodes.Location = new System.Drawing.Point(12, 12);
            this.dgvIPCCodes.Name = "dgvIPCCodes";
            this.dgvIPCCodes.ReadOnly = true;
            this.dgvIPCCodes.RowHeadersVisible = false;
            this.dgvIPCCodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIPCCodes.Size = new System.Drawing.Size(660, 390);
            this.dgvIPCCodes.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(561, 412);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(111, 37);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmIPCCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvIPCCodes);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIPCCodes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IPC Codes";
            this.Load += new System.EventHandler(this.frmIPCCodes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPCCodes)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvIPCCodes;
        private System.Windows.Forms.Button btnClose;
    }
}

namespace TorteVik.Forms
{
    partial class frmP4TypeCodes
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
            this.dgvP4TypeCodes = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvP4TypeCodes)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvP4TypeCodes
            // 
            this.dgvP4TypeCodes.AllowUserToAddRows = false;
            this.dgvP4TypeCodes.AllowUserToDeleteRows = false;
            this.dgvP4TypeCodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvP4TypeCodes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvP4TypeCodes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvP4TypeCodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvP4TypeCodes.Location = new System.Drawing.Point(12, 12);
            this.dgvP4TypeCodes.Name = "dgvP4TypeCodes";
            this.dgvP4TypeCodes.ReadOnly = true;
            this.dgvP4TypeCodes.RowHeadersVisible = false;
            this.dgvP4TypeCodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvP4TypeCodes.Size = new System.Drawing.Size(660, 390);
            this.dgvP4TypeCodes.TabIndex = 0;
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
            // frmP4TypeCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvP4TypeCodes);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmP4TypeCodes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "P4 Transaction Codes";
            this.Load += new System.EventHandler(this.frmP4TypeCodes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvP4TypeCodes)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvP4TypeCodes;
        private System.Windows.Forms.Button btnClose;
    }
}

namespace TorteVik.Forms
{
    partial class frmCountryCodes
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
            this.dgvCountryCodes = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCountryCodes)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCountryCodes
            // 
            this.dgvCountryCodes.AllowUserToAddRows = false;
            this.dgvCountryCodes.AllowUserToDeleteRows = false;
            this.dgvCountryCodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCountryCodes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCountryCodes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCountryCodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCountryCodes.Location = new System.Drawing.Point(12, 12);
            this.dgvCountryCodes.Name = "dgvCountryCodes";
            this.dgvCountryCodes.ReadOnly = true;
            this.dgvCountryCodes.RowHeadersVisible = false;
            this.dgvCountryCodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCountryCodes.Size = new System.Drawing.Size(660, 390);
            this.dgvCountryCodes.TabIndex = 0;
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
            // frmCountryCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvCountryCodes);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCountryCodes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Country Codes";
            this.Load += new System.EventHandler(this.frmCountryCodes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCountryCodes)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvCountryCodes;
        private System.Windows.Forms.Button btnClose;
    }
}

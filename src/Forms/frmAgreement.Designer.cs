namespace TorteVik.Forms
{
    partial class frmAgreement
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.lblFileTypeValue = new System.Windows.Forms.Label();
            this.lblBatchNumbers = new System.Windows.Forms.Label();
            this.lblBatchNumbersValue = new System.Windows.Forms.Label();
            this.lblBatchCount = new System.Windows.Forms.Label();
            this.lblBatchCountValue = new System.Windows.Forms.Label();
            this.lblBatchCost = new System.Windows.Forms.Label();
            this.lblBatchCostValue = new System.Windows.Forms.Label();
            this.txtTerms = new System.Windows.Forms.TextBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnDecline = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblFileType);
            this.groupBox1.Controls.Add(this.lblFileTypeValue);
            this.groupBox1.Controls.Add(this.lblBatchNumbers);
            this.groupBox1.Controls.Add(this.lblBatchNumbersValue);
            this.groupBox1.Controls.Add(this.lblBatchCount);
            this.groupBox1.Controls.Add(this.lblBatchCountValue);
            this.groupBox1.Controls.Add(this.lblBatchCost);
            this.groupBox1.Controls.Add(this.lblBatchCostValue);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(456, 130);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Batch Summary";
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.Location = new System.Drawing.Point(12, 24);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(56, 13);
            this.lblFileType.TabIndex = 0;
            this.lblFileType.Text = "File Type:";
            // 
            // lblFileTypeValue
            // 
            this.lblFileTypeValue.Location = new System.Drawing.Point(140, 24);
            this.lblFileTypeValue.Name = "lblFileTypeValue";
            this.lblFileTypeValue.Size = new System.Drawing.Size(300, 13);
            this.lblFileTypeValue.TabIndex = 1;
            // 
            // lblBatchNumbers
            // 
            this.lblBatchNumbers.AutoSize = true;
            this.lblBatchNumbers.Location = new System.Drawing.Point(12, 48);
            this.lblBatchNumbers.Name = "lblBatchNumbers";
            this.lblBatchNumbers.Size = new System.Drawing.Size(85, 13);
            this.lblBatchNumbers.TabIndex = 2;
            this.lblBatchNumbers.Text = "Batch Number(s):";
            // 
            // lblBatchNumbersValue
            // 
            this.lblBatchNumbersValue.Location = new System.Drawing.Point(140, 48);
            this.lblBatchNumbersValue.Name = "lblBatchNumbersValue";
            this.lblBatchNumbersValue.Size = new System.Drawing.Size(300, 26);
            this.lblBatchNumbersValue.TabIndex = 3;
            // 
            // lblBatchCount
            // 
            this.lblBatchCount.AutoSize = true;
            this.lblBatchCount.Location = new System.Drawing.Point(12, 78);
            this.lblBatchCount.Name = "lblBatchCount";
            this.lblBatchCount.Size = new System.Drawing.Size(98, 13);
            this.lblBatchCount.TabIndex = 4;
            this.lblBatchCount.Text = "Number of Records:";
            // 
            // lblBatchCountValue
            // 
            this.lblBatchCountValue.Location = new System.Drawing.Point(140, 78);
            this.lblBatchCountValue.Name = "lblBatchCountValue";
            this.lblBatchCountValue.Size = new System.Drawing.Size(300, 13);
            this.lblBatchCountValue.TabIndex = 5;
            // 
            // lblBatchCost
            // 
            this.lblBatchCost.AutoSize = true;
            this.lblBatchCost.Location = new System.Drawing.Point(12, 102);
            this.lblBatchCost.Name = "lblBatchCost";
            this.lblBatchCost.Size = new System.Drawing.Size(61, 13);
            this.lblBatchCost.TabIndex = 6;
            this.lblBatchCost.Text = "Batch Cost:";
            // 
            // lblBatchCostValue
            // 
            this.lblBatchCostValue.Location = new System.Drawing.Point(140, 102);
            this.lblBatchCostValue.Name = "lblBatchCostValue";
            this.lblBatchCostValue.Size = new System.Drawing.Size(300, 13);
            this.lblBatchCostValue.TabIndex = 7;
            // 
            // txtTerms
            // 
            this.txtTerms.Location = new System.Drawing.Point(12, 152);
            this.txtTerms.Multiline = true;
            this.txtTerms.Name = "txtTerms";
            this.txtTerms.ReadOnly = true;
            this.txtTerms.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTerms.Size = new System.Drawing.Size(456, 110);
            this.txtTerms.TabIndex = 1;
            this.txtTerms.TabStop = false;
            this.txtTerms.Text = "Terms of submission\r\n\r\nBy accepting, you confirm that you are authorised to file the batches listed above, that the information in them is true and correct, and that the batch cost shown is payable for their submission.";
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(262, 274);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(100, 28);
            this.btnAccept.TabIndex = 2;
            this.btnAccept.Text = "I Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnDecline
            // 
            this.btnDecline.Location = new System.Drawing.Point(368, 274);
            this.btnDecline.Name = "btnDecline";
            this.btnDecline.Size = new System.Drawing.Size(100, 28);
            this.btnDecline.TabIndex = 3;
            this.btnDecline.Text = "Decline";
            this.btnDecline.UseVisualStyleBackColor = true;
            this.btnDecline.Click += new System.EventHandler(this.btnDecline_Click);
            // 
            // frmAgreement
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnDecline;
            this.ClientSize = new System.Drawing.Size(480, 314);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtTerms);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnDecline);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAgreement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Submission Agreement";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.Label lblFileTypeValue;
        private System.Windows.Forms.Label lblBatchNumbers;
        private System.Windows.Forms.Label lblBatchNumbersValue;
        private System.Windows.Forms.Label lblBatchCount;
        private System.Windows.Forms.Label lblBatchCountValue;
        private System.Windows.Forms.Label lblBatchCost;
        private System.Windows.Forms.Label lblBatchCostValue;
        private System.Windows.Forms.TextBox txtTerms;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnDecline;
    }
}

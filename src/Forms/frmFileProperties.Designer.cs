namespace TorteVik.Forms
{
    partial class frmFileProperties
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
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblFileNameValue = new System.Windows.Forms.Label();
            this.lblFileType = new System.Windows.Forms.Label();
            this.lblFileTypeValue = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusValue = new System.Windows.Forms.Label();
            this.lblUploadedBy = new System.Windows.Forms.Label();
            this.lblUploadedByValue = new System.Windows.Forms.Label();
            this.lblBatchNo = new System.Windows.Forms.Label();
            this.lblBatchNoValue = new System.Windows.Forms.Label();
            this.lblSourcePath = new System.Windows.Forms.Label();
            this.lblSourcePathValue = new System.Windows.Forms.Label();
            this.lblBatchCost = new System.Windows.Forms.Label();
            this.lblBatchCostValue = new System.Windows.Forms.Label();
            this.lblBatchCount = new System.Windows.Forms.Label();
            this.lblBatchCountValue = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(12, 14);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(100, 13);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "File Name:";
            // 
            // lblFileNameValue
            // 
            this.lblFileNameValue.Location = new System.Drawing.Point(120, 14);
            this.lblFileNameValue.Name = "lblFileNameValue";
            this.lblFileNameValue.Size = new System.Drawing.Size(348, 20);
            this.lblFileNameValue.TabIndex = 1;
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.Location = new System.Drawing.Point(12, 38);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(100, 13);
            this.lblFileType.TabIndex = 2;
            this.lblFileType.Text = "File Type:";
            // 
            // lblFileTypeValue
            // 
            this.lblFileTypeValue.Location = new System.Drawing.Point(120, 38);
            this.lblFileTypeValue.Name = "lblFileTypeValue";
            this.lblFileTypeValue.Size = new System.Drawing.Size(348, 20);
            this.lblFileTypeValue.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 62);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(100, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status:";
            // 
            // lblStatusValue
            // 
            this.lblStatusValue.Location = new System.Drawing.Point(120, 62);
            this.lblStatusValue.Name = "lblStatusValue";
            this.lblStatusValue.Size = new System.Drawing.Size(348, 20);
            this.lblStatusValue.TabIndex = 5;
            // 
            // lblUploadedBy
            // 
            this.lblUploadedBy.AutoSize = true;
            this.lblUploadedBy.Location = new System.Drawing.Point(12, 86);
            this.lblUploadedBy.Name = "lblUploadedBy";
            this.lblUploadedBy.Size = new System.Drawing.Size(100, 13);
            this.lblUploadedBy.TabIndex = 6;
            this.lblUploadedBy.Text = "Uploaded By:";
            // 
            // lblUploadedByValue
            // 
            this.lblUploadedByValue.Location = new System.Drawing.Point(120, 86);
            this.lblUploadedByValue.Name = "lblUploadedByValue";
            this.lblUploadedByValue.Size = new System.Drawing.Size(348, 20);
            this.lblUploadedByValue.TabIndex = 7;
            // 
            // lblBatchNo
            // 
            this.lblBatchNo.AutoSize = true;
            this.lblBatchNo.Location = new System.Drawing.Point(12, 110);
            this.lblBatchNo.Name = "lblBatchNo";
            this.lblBatchNo.Size = new System.Drawing.Size(100, 13);
            this.lblBatchNo.TabIndex = 8;
            this.lblBatchNo.Text = "Batch Number:";
            // 
            // lblBatchNoValue
            // 
            this.lblBatchNoValue.Location = new System.Drawing.Point(120, 110);
            this.lblBatchNoValue.Name = "lblBatchNoValue";
            this.lblBatchNoValue.Size = new System.Drawing.Size(348, 20);
            this.lblBatchNoValue.TabIndex = 9;
            // 
            // lblSourcePath
            // 
            this.lblSourcePath.AutoSize = true;
            this.lblSourcePath.Location = new System.Drawing.Point(12, 134);
            this.lblSourcePath.Name = "lblSourcePath";
            this.lblSourcePath.Size = new System.Drawing.Size(100, 13);
            this.lblSourcePath.TabIndex = 10;
            this.lblSourcePath.Text = "Source Path:";
            // 
            // lblSourcePathValue
            // 
            this.lblSourcePathValue.Location = new System.Drawing.Point(120, 134);
            this.lblSourcePathValue.Name = "lblSourcePathValue";
            this.lblSourcePathValue.Size = new System.Drawing.Size(348, 20);
            this.lblSourcePathValue.TabIndex = 11;
            // 
            // lblBatchCost
            // 
            this.lblBatchCost.AutoSize = true;
            this.lblBatchCost.Location = new System.Drawing.Point(12, 158);
            this.lblBatchCost.Name = "lblBatchCost";
            this.lblBatchCost.Size = new System.Drawing.Size(100, 13);
            this.lblBatchCost.TabIndex = 12;
            this.lblBatchCost.Text = "Batch Cost:";
            // 
            // lblBatchCostValue
            // 
            this.lblBatchCostValue.Location = new System.Drawing.Point(120, 158);
            this.lblBatchCostValue.Name = "lblBatchCostValue";
            this.lblBatchCostValue.Size = new System.Drawing.Size(348, 20);
            this.lblBatchCostValue.TabIndex = 13;
            // 
            // lblBatchCount
            // 
            this.lblBatchCount.AutoSize = true;
            this.lblBatchCount.Location = new System.Drawing.Point(12, 182);
            this.lblBatchCount.Name = "lblBatchCount";
            this.lblBatchCount.Size = new System.Drawing.Size(100, 13);
            this.lblBatchCount.TabIndex = 14;
            this.lblBatchCount.Text = "Number of Records:";
            // 
            // lblBatchCountValue
            // 
            this.lblBatchCountValue.Location = new System.Drawing.Point(120, 182);
            this.lblBatchCountValue.Name = "lblBatchCountValue";
            this.lblBatchCountValue.Size = new System.Drawing.Size(348, 20);
            this.lblBatchCountValue.TabIndex = 15;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(368, 212);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmFileProperties
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(480, 252);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblFileNameValue);
            this.Controls.Add(this.lblFileType);
            this.Controls.Add(this.lblFileTypeValue);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblStatusValue);
            this.Controls.Add(this.lblUploadedBy);
            this.Controls.Add(this.lblUploadedByValue);
            this.Controls.Add(this.lblBatchNo);
            this.Controls.Add(this.lblBatchNoValue);
            this.Controls.Add(this.lblSourcePath);
            this.Controls.Add(this.lblSourcePathValue);
            this.Controls.Add(this.lblBatchCost);
            this.Controls.Add(this.lblBatchCostValue);
            this.Controls.Add(this.lblBatchCount);
            this.Controls.Add(this.lblBatchCountValue);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFileProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Properties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblFileNameValue;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.Label lblFileTypeValue;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatusValue;
        private System.Windows.Forms.Label lblUploadedBy;
        private System.Windows.Forms.Label lblUploadedByValue;
        private System.Windows.Forms.Label lblBatchNo;
        private System.Windows.Forms.Label lblBatchNoValue;
        private System.Windows.Forms.Label lblSourcePath;
        private System.Windows.Forms.Label lblSourcePathValue;
        private System.Windows.Forms.Label lblBatchCost;
        private System.Windows.Forms.Label lblBatchCostValue;
        private System.Windows.Forms.Label lblBatchCount;
        private System.Windows.Forms.Label lblBatchCountValue;
        private System.Windows.Forms.Button btnClose;
    }
}

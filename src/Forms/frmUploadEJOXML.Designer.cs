namespace TorteVik.Forms
{
    partial class frmUploadEJOXML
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
            this.SuspendLayout();
            // 
            // frmUploadEJOXML
            // 
            this.Name = "frmUploadEJOXML";
            this.Text = "Upload E-Journal XML Files";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Fills the about dialog at construction with the assembly's product name and the version that
 * CommonModules reports.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>Shows the product name and version of the client.</summary>
    public partial class frmAboutBox : Form
    {
        private CommonModules cm = new CommonModules();

        public frmAboutBox()
        {
            InitializeComponent();
            // This assumes the assembly carries an AssemblyProductAttribute; without one, the
            // lookup returns null and reading Product throws.
            lblProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(frmAboutBox).Assembly, typeof(AssemblyProductAttribute))).Product;
            lblVersion.Text = String.Format("Version {0}", cm.AssemblyVersion);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

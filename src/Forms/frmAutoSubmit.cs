/*
 * Lets the user switch background submission on or off. Load copies the current flag into the
 * checkbox. OK either clears the flag at once, or opens the certificate dialog modally and then
 * reads the shared flags that dialog leaves behind. Cancel closes without touching either flag.
 * The form closes only after a successful change, so a refused certificate or an error leaves it
 * open for another try.
 */
using System;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// Turns background submission on or off. GlobalVariables.backgroundSubmit, which the main
    /// window's auto-submit timer needs together with GlobalVariables.validCertificate, is set here
    /// only: on only after frmPFXValidate has reported a valid signing certificate.
    /// </summary>
    public partial class frmAutoSubmit : Form
    {
        public frmAutoSubmit()
        {
            InitializeComponent();
        }

        private void frmAutoSubmit_Load(object sender, EventArgs e)
        {
            // Because the box starts checked when submission is already on, pressing OK unchanged
            // asks for the certificate again.
            chkBackgroundSubmit.Checked = GlobalVariables.backgroundSubmit;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkBackgroundSubmit.Checked)
                {
                    // Only the certificate chosen now counts: frmPFXValidate sets validCertificate
                    // when it accepts one.
                    GlobalVariables.backgroundSubmit = false;
                    GlobalVariables.validCertificate = false;
                    Form frmValidatePFX = new frmPFXValidate();
                    // ShowDialog blocks until that dialog closes, so the check below sees whatever
                    // validCertificate value it left.
                    frmValidatePFX.ShowDialog();
                    if (GlobalVariables.validCertificate)
                    {
                        GlobalVariables.backgroundSubmit = true;
                        MessageBox.Show("Background submission is on.", "Auto Submit XML Settings.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                    else
                    {
                        // Unchecking the box leaves the form open, and backgroundSubmit was
                        // already cleared above, so a second OK just confirms that it is off.
                        chkBackgroundSubmit.Checked = false;
                        MessageBox.Show("Background submission needs a valid signing certificate. It remains off.", "Auto Submit XML Settings.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    GlobalVariables.backgroundSubmit = false;
                    MessageBox.Show("Background submission is off.", "Auto Submit XML Settings.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown while the certificate dialog is open, leaves
                // submission off and the form open.
                GlobalVariables.backgroundSubmit = false;
                MessageBox.Show("Error - " + ex.Message, "Auto Submit XML Settings.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

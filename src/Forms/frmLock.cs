using System;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// Locks the client: the window stays open, and so keeps the main window out of reach, until
    /// the password of the signed-in user is entered again (its hash is compared with
    /// GlobalVariables.userAccountPWD, as frmLogin stores it).
    /// </summary>
    public partial class frmLock : Form
    {
        private CommonModules cm = new CommonModules();
        private bool unlocked = false;

        public frmLock()
        {
            InitializeComponent();
        }

        private void frmLock_Load(object sender, EventArgs e)
        {
            lblUser.Text = "Locked by " + GlobalVariables.userAccount + ". Enter your password to unlock.";
            txtPassword.Focus();
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            if (GlobalVariables.userAccountPWD != null && cm.GetMD5Hash(txtPassword.Text) == GlobalVariables.userAccountPWD)
            {
                unlocked = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                lblErrorMessage.Text = "Incorrect password.";
                txtPassword.Text = "";
                txtPassword.Focus();
            }
        }

        private void frmLock_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the password, or the application itself ending, closes the lock.
            if (!unlocked && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
            }
        }
    }
}

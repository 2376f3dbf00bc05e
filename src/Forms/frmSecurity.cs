/*
 * On load, copies the session certificate's fields into read-only text boxes. Without a usable
 * certificate it only sets the status line and leaves the boxes blank.
 */
using System;
using System.Windows.Forms;
using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// Shows, read-only, the signing certificate of the session (GlobalVariables.globalCertObject,
    /// filled by frmPFXValidate when a certificate is accepted).
    /// </summary>
    public partial class frmSecurity : Form
    {
        public frmSecurity()
        {
            InitializeComponent();
        }

        private void frmSecurity_Load(object sender, EventArgs e)
        {
            CertificateObject co = GlobalVariables.globalCertObject;
            // The null check on co must come before serialNumber is read. A cleared flag, a
            // missing object or an empty serial each count as no certificate.
            if (GlobalVariables.validCertificate == false || co == null || co.serialNumber == "")
            {
                lblStatus.Text = "No signing certificate has been selected in this session.";
                return;
            }
            lblStatus.Text = "Signing certificate of this session.";
            // Every value, including the two dates, is shown exactly as stored, with no
            // reformatting.
            txtFriendly.Text = co.friendlyName;
            txtSerial.Text = co.serialNumber;
            txtIssuer.Text = co.issuerName;
            txtIssued.Text = co.issuedDate;
            txtExpiry.Text = co.expiryDate;
            txtEmail.Text = co.ownerEmail;
            txtOrganisation.Text = co.ownerOrganisation;
            txtPath.Text = co.certPath;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

/*
 * Lets the user pick a signing certificate, either from a password-protected PFX file or from the
 * current user's certificate store, then checks it and passes it to the rest of the program
 * through GlobalVariables. Verify, or the store browse button, fills the shared CertificateObject
 * co and signingCert, shows the details and enables Continue. Continue then checks the validity
 * window against the server's clock and the service's revocation answer, copies co into
 * GlobalVariables.globalCertObject and closes. Verify reads from the PFX file while txtStorePath
 * is blank; only the store browse handler fills that box. Failures in the store helpers are sent
 * to the service's error log, and any failure of the logging itself is ignored.
 */
using System;
using System.Configuration;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using TorteVik.Classes;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace TorteVik.Forms
{
    public partial class frmPFXValidate : Form
    {
        #region Members
        /// <summary>
        /// Stays null until a Verify or a store browse accepts a certificate; Verify's PFX branch
        /// tests it for null to tell whether any certificate in the file matched.
        /// </summary>
        X509Certificate2 signingCert = null;
        /// <summary>
        /// Shared by every handler on this form: Verify and the store browse write into it,
        /// LoadTextBoxes displays it, and Continue validates it and copies it out. It is created
        /// once per form, so values from an earlier attempt remain until they are overwritten.
        /// </summary>
        CertificateObject co = new CertificateObject();
        #endregion
        #region Constructor
        public frmPFXValidate()
        {
            InitializeComponent();
        }
        #endregion
        #region Events
        private void frmPFXValidate_Load(object sender, EventArgs e)
        {
            // This tooltip is a new instance with its own timings (in milliseconds), separate from
            // the designer's toolTip1, and it covers only the browse button.
            ToolTip ToolTipObject = new System.Windows.Forms.ToolTip();
            ToolTipObject.AutoPopDelay = 5000;
            ToolTipObject.InitialDelay = 1000;
            ToolTipObject.ReshowDelay = 500;
            ToolTipObject.ShowAlways = true;
            ToolTipObject.SetToolTip(btnBrowse, "Browse for a certificate file (.pfx).");
            // Prefills the PFX path from the certificatePath app setting. A missing key gives
            // null, which the TextBox shows as an empty string, so btnBrowse then leaves the
            // dialog's initial directory unset.
            txtPath.Text = ConfigurationManager.AppSettings["certificatePath"];
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears the flag first, so code that reads it after the form closes sees a cancelled
            // choice rather than an earlier success.
            GlobalVariables.validCertificate = false;
            this.Close();
        }
        private void btnContinue_Click(object sender, EventArgs e)
        {
            CUBAApplicationWS.operationResponse verifyResponse = new CUBAApplicationWS.operationResponse();
            CUBAApplicationWS.ApplicationServicesSoapClient CubaWebservice = new CUBAApplicationWS.ApplicationServicesSoapClient();
            // Forces TLS 1.2 for the service calls in this handler; every service call in this
            // file sets it the same way just before it runs.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            System.Globalization.CultureInfo cinfo = System.Globalization.CultureInfo.CurrentCulture;
            // The server's timestamp is used as "now" rather than the local clock. The culture
            // name is sent, and the reply is read with DateTime.Parse, which uses the same current
            // culture.
            string SAPOTime = CubaWebservice.GetServerTimeStampCulture(cinfo.Name);
            // Both service calls run before the try, so an exception from either one is not caught
            // by the handler below.
            verifyResponse = CubaWebservice.VerifyCertificate(co.serialNumber, GlobalVariables.servKey);
            try
            {
                // certPassword is set only by the two Verify branches; a TextBox never returns
                // null, so after either of them it is non-null even when empty. The store browse
                // handler never assigns it, so a selection made only through that path keeps
                // whatever value the field had before.
                if (co.certPassword != null)
                {
                    // The dates were saved in co as strings by DateTime.ToString() in the current
                    // culture and are parsed back here with the same culture.
                    DateTime expireDate = DateTime.Parse(co.expiryDate).ToUniversalTime();
                    DateTime NOW = DateTime.Parse(SAPOTime).ToUniversalTime();
                    DateTime issuedDate = DateTime.Parse(co.issuedDate).ToUniversalTime();
                    double daysLeft = (expireDate - NOW).TotalDays;
                    double daysLeft2 = (issuedDate - NOW).TotalDays;
                    // Valid means the expiry is not before now and the issue date is not after
                    // now. For example, expiry 10 days ahead and issue 300 days back gives
                    // daysLeft 10 and daysLeft2 -300, which passes; daysLeft2 of +1 fails and
                    // shows the expired message.
                    if (daysLeft >= 0 && daysLeft2 <= 0)
                    {
                        //certificate is valid.
                        if (verifyResponse.noError)
                        {
                            // Copies co field by field into the global object; ownerName and
                            // daysToExpire are not copied.
                            GlobalVariables.globalCertObject.serialNumber = co.serialNumber;
                            GlobalVariables.globalCertObject.issuerName = co.issuerName;
                            GlobalVariables.globalCertObject.friendlyName = co.friendlyName;
                            GlobalVariables.globalCertObject.expiryDate = co.expiryDate;
                            GlobalVariables.globalCertObject.issuedDate = co.issuedDate;
                            GlobalVariables.globalCertObject.ownerEmail = co.ownerEmail;
                            GlobalVariables.globalCertObject.ownerOrganisation = co.ownerOrganisation;
                            GlobalVariables.globalCertObject.ownerCity = co.ownerCity;
                            GlobalVariables.globalCertObject.ownerCountry = co.ownerCountry;
                            GlobalVariables.globalCertObject.certPath = co.certPath;
                            GlobalVariables.globalCertObject.certPassword = co.certPassword;
                            GlobalVariables.globalCertObject.certVersion = co.certVersion;
                            GlobalVariables.globalCertObject.certRawData = co.certRawData;
                            GlobalVariables.validCertificate = true;
                            // The auto-submit choice holds for this session only, and the checkbox
                            // can be ticked only after Verify has enabled it.
                            if (chkAutoSubmit.Checked)
                                GlobalVariables.sessionAutoSubmit = true;
                            else
                                GlobalVariables.sessionAutoSubmit = false;
                            this.Close();
                        }
                        else
                        {
                            // noError false is shown as a revocation, using the service's
                            // stringValue as the revocation date together with its error message.
                            MessageBox.Show("Error - Certificate has been revoked on " + verifyResponse.stringValue + ". " + verifyResponse.errorMessage, "Certificate Revoked.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error - Invalid certificate. This certificate has expired.", "Certificate Expired.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }//INVALID CERT
                else
                {
                    MessageBox.Show("Error - Invalid certificate.", "Accredited Signing Certificate Not Found.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Certificate Error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The PFX file's own friendlyName attribute of this certificate, which Windows reads into
        /// X509Certificate2.FriendlyName and Mono leaves empty; "" when the file gives it none.
        /// </summary>
        private static string PfxFriendlyName(string certPath, string certPassword, X509Certificate2 c)
        {
            // Reads the PKCS#12 file a second time with the library's own parser, since it exposes
            // the friendlyName bag attribute of each entry. A wrong password or an unreadable file
            // throws from Load back to the caller.
            var store = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();
            using (var stream = System.IO.File.OpenRead(certPath))
                store.Load(stream, certPassword.ToCharArray());
            foreach (string alias in store.Aliases)
            {
                var entry = store.GetCertificate(alias);
                // The ?. lets an alias without a certificate entry be skipped rather than throw.
                var name = entry?[Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers.Pkcs9AtFriendlyName];
                // X509Certificate2.SerialNumber is a hex string, so it is parsed in base 16 before
                // comparison; for example "0A1B" becomes 2587. Only the entry whose serial matches
                // c supplies the name.
                if (name != null && entry.Certificate.SerialNumber.Equals(new Org.BouncyCastle.Math.BigInteger(c.SerialNumber, 16)))
                    return name.ToString();
            }
            return "";
        }
        private void LoadTextBoxes(CertificateObject _co)
        {
            // Shows only six of co's fields; expiry is shown in the string form saved in co, which
            // is already converted to UTC.
            txtSerial.Text = _co.serialNumber;
            txtExpiry.Text = _co.expiryDate;
            txtEmail.Text = _co.ownerEmail;
            txtOrganisation.Text = _co.ownerOrganisation;
            txtIssuer.Text = _co.issuerName;
            txtFriendly.Text = _co.friendlyName;
        }
        private void btnVerify_Click(object sender, EventArgs e)
        {
            try
            {
                string certPath = txtPath.Text;
                string certPassword = txtPassword.Text;
                // A blank store name selects the PFX file branch; otherwise the certificate is
                // taken from the current user's store.
                if (txtStorePath.Text.Trim() == "")
                {
                    X509Certificate2Collection coll = new X509Certificate2Collection();
                    // Importing with a wrong password throws CryptographicException, which lands
                    // in the handler at the end that clears the password box. PersistKeySet keeps
                    // the imported private keys after the collection is released.
                    coll.Import(certPath, certPassword, X509KeyStorageFlags.PersistKeySet);
                    string[] s = null;
                    // There is no break, so when several certificates in the file qualify, the
                    // last one wins, and each qualifying certificate triggers its own server time
                    // request.
                    foreach (X509Certificate2 c in coll)
                    {
                        // Falls back to reading the friendly name straight from the file when the
                        // platform leaves FriendlyName empty; a certificate with no friendly name
                        // either way is never accepted.
                        string friendlyName = c.FriendlyName != "" ? c.FriendlyName : PfxFriendlyName(certPath, certPassword, c);
                        // Only certificates whose Issuer exactly equals one of these two fixed
                        // strings are accepted, so any change in spelling or component order
                        // rejects them.
                        if (friendlyName != "" &&
                            (c.Issuer == "E=c4@trustcentre.co.za, CN=SAPO CA Class 4, C=ZA, S=Western Cape, L=Somerset West, OU=SAPO Trust Centre, O=South African Post Office Limited" ||
                             c.Issuer == "E=c4ca@trustcentre.co.za, CN=SAPO Class 4 CA, C=ZA, S=Western Cape, L=Somerset West, OU=SAPO Trust Centre, O=South African Post Office Limited"))
                        {
                            signingCert = c;
                            co.certPassword = certPassword;
                            co.certPath = certPath;
                            co.certVersion = c.Version;
                            // Dates are stored as UTC strings in the current culture; Continue
                            // parses them back with the same culture.
                            co.expiryDate = c.NotAfter.ToUniversalTime().ToString();
                            co.friendlyName = friendlyName;
                            co.issuedDate = c.NotBefore.ToUniversalTime().ToString();
                            co.serialNumber = c.SerialNumber;
                            // Parsing relies on a fixed order of the subject components. Splitting
                            // on commas leaves a leading space on each later part, but since the
                            // text is taken after the first '=', the space falls away: " O=Org"
                            // gives "Org". Fewer than seven parts throws IndexOutOfRangeException,
                            // which the general catch shows as a message.
                            s = c.Subject.Split(',');
                            co.ownerEmail = s[0].Substring(s[0].IndexOf('=') + 1);
                            co.ownerName = s[1].Substring(s[1].IndexOf('=') + 1);
                            co.ownerOrganisation = s[3].Substring(s[3].IndexOf('=') + 1);
                            co.ownerCity = s[4].Substring(s[4].IndexOf('=') + 1);
                            co.ownerCountry = s[6].Substring(s[6].IndexOf('=') + 1);
                            co.certRawData = null;
                            s = c.Issuer.Split(',');
                            // With either accepted issuer string, index 6 is the O= component, so
                            // issuerName becomes the issuing organisation's name.
                            co.issuerName = s[6].Substring(s[6].IndexOf('=') + 1);
                            lblExpiresIn.Visible = true;
                            txtExpiresIn.Visible = true;
                            CUBAApplicationWS.ApplicationServicesSoapClient CubaWebservice = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            System.Globalization.CultureInfo cinfo = System.Globalization.CultureInfo.CurrentCulture;
                            string SAPOTime = CubaWebservice.GetServerTimeStampCulture(cinfo.Name);
                            DateTime expireDate = DateTime.Parse(co.expiryDate).ToUniversalTime();
                            DateTime NOW = DateTime.Parse(SAPOTime).ToUniversalTime();
                            DateTime issuedDate = DateTime.Parse(co.issuedDate).ToUniversalTime();
                            double daysLeft = (expireDate - NOW).TotalDays;
                            double daysLeft2 = (issuedDate - NOW).TotalDays;
                            // Convert.ToInt32 rounds to the nearest whole number, so 12.6 days
                            // shows as "13 days". The exact-zero branch is taken only when the
                            // difference is exactly zero.
                            if (daysLeft > 0)
                            {
                                lblExpiresIn.Text = "Certficate Expires In";
                                txtExpiresIn.Text = Convert.ToInt32(daysLeft).ToString() + " days";
                                co.daysToExpire = Convert.ToInt32(daysLeft).ToString();
                            }
                            else if (daysLeft == 0)
                            {
                                lblExpiresIn.Text = "Certficate Expires";
                                txtExpiresIn.Text = "Today";
                                co.daysToExpire = Convert.ToInt32(daysLeft).ToString();
                            }
                            else
                            {
                                lblExpiresIn.Text = "Certficate Expired";
                                // A negative daysLeft is negated for display: -3.4 shows as "3
                                // days ago", while daysToExpire keeps the signed value -3.
                                txtExpiresIn.Text = Convert.ToInt32(daysLeft * (-1)).ToString() + " days ago";
                                co.daysToExpire = Convert.ToInt32(daysLeft).ToString();
                            }
                            // Once a certificate is accepted, Verify is disabled and Continue and
                            // auto-submit are enabled, so the next step is Continue or Cancel.
                            btnContinue.Enabled = true;
                            chkAutoSubmit.Enabled = true;
                            btnVerify.Enabled = false;
                        }
                    }//foreach (X509Certificate2 c in coll)
                    if (signingCert == null)
                    {
                        GlobalVariables.validCertificate = false;
                        MessageBox.Show("Error - Certificate not found.", "Accredited Signing Certificate Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // This runs after the loop and before the text boxes are filled; an empty
                        // serial, friendly name or expiry blocks display. Continue stays enabled
                        // from the loop either way.
                        if (co.serialNumber != "" && co.friendlyName != "" && co.expiryDate != "")
                        {
                            LoadTextBoxes(co);
                        }
                        else
                        {
                            GlobalVariables.validCertificate = false;
                            MessageBox.Show("Error - Certificate does not meet system requirements.", "Digital Certificate Valid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // The store path re-reads the whole user store rather than using the
                    // certificate that the store browse found.
                    List<X509Certificate2> x509 = GetCurrentUserCertificates();

                    String errorMessage = "";
                    for (int i = 0; i < x509.Count; i++)
                    {                        
                        // "" means the certificate either has no private key or has one on a
                        // hardware device; the issuer test below is the only further filter.
                        errorMessage = IsFromSmartCard(x509[i]);
                        if (errorMessage == "")
                        {
                            // The first certificate that passes both tests is taken, and the loop
                            // breaks. This branch keeps the whole Subject as the friendly name and
                            // the raw certificate bytes, which the PFX branch sets to null.
                            if (x509[i].Issuer.Contains("LAWtrust AeSign Certification Authority"))
                            {
                                certPassword = txtPassword.Text;
                                string[] s = null;
                                signingCert = x509[i];
                                co.certPassword = certPassword;
                                co.certPath = certPath;
                                co.certVersion = x509[i].Version;
                                co.expiryDate = x509[i].NotAfter.ToUniversalTime().ToString();
                                co.friendlyName = x509[i].Subject;
                                co.issuedDate = x509[i].NotBefore.ToUniversalTime().ToString();
                                co.serialNumber = x509[i].SerialNumber;
                                co.certRawData = x509[i].RawData;
                                s = x509[i].Subject.Split(',');
                                co.ownerEmail = s[0].Substring(s[0].IndexOf('=') + 1);
                                co.ownerName = s[1].Substring(s[1].IndexOf('=') + 1);
                                co.ownerOrganisation = s[3].Substring(s[3].IndexOf('=') + 1);
                                s = x509[i].Issuer.Split(',');
                                // Unlike the PFX branch, the issuer name is taken from index 2 of
                                // the comma-split Issuer.
                                co.issuerName = s[2].Substring(s[2].IndexOf('=') + 1);
                                btnContinue.Enabled = true;
                                chkAutoSubmit.Enabled = true;
                                btnVerify.Enabled = false;
                                errorMessage = "";
                                break;
                            }
                        }                        
                    }
                    // After the loop this holds the last certificate's IsFromSmartCard message. It
                    // is empty after a successful break, when the store holds no certificates, or
                    // when the last certificate checked had a hardware key but the wrong issuer;
                    // in those cases no message is shown.
                    if (errorMessage != "")
                    {
                        MessageBox.Show(errorMessage + "Please contact the certificate issuing authority.", "XML Submission Not Completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (CryptographicException)
            {
                // A failed PFX import lands here. The password box is cleared and focused so the
                // user can retry, and Verify is still enabled because the success path never ran.
                GlobalVariables.validCertificate = false;
                MessageBox.Show("Error - Certificate password is incorrect. Please contact the certificate issuing authority.", "XML Submission Not Completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPassword.Text = "";
                txtPassword.Focus();
                return;              
            }            
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "XML Submission Completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The current path is used as the dialog's starting directory.
            if (txtPath.Text != "")
            {
                openFileDialog1.InitialDirectory = txtPath.Text;
            }
            openFileDialog1.Filter = "Personal Information Exchange (*.pfx)|*.pfx";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // With OK and single selection there is exactly one name; this guard keeps an
                // empty selection from overwriting the path.
                if (openFileDialog1.FileNames.Length != 0)
                {
                    txtPath.Text = openFileDialog1.FileName;
                    // Moves focus to the password box, since Verify, the form's AcceptButton,
                    // needs the password next.
                    txtPassword.Focus();
                }
            }
        }
        private void btnBrowseStore_Click(object sender, EventArgs e)
        {
            CommonModules comModules = new CommonModules();
            try
            {
                List<X509Certificate2> x509 = GetCurrentUserCertificates();

                // This default is kept only when the store returns no certificates; otherwise
                // every iteration replaces it with that certificate's IsFromSmartCard result.
                String errorMessage = "Dongle is not present. ";
                for (int i = 0; i < x509.Count; i++)
                {
                    errorMessage = IsFromSmartCard(x509[i]);                    
                    if (errorMessage == "")
                    {
                        if (x509[i].Issuer.Contains("LAWtrust AeSign Certification Authority"))
                        {
                            string[] s = null;
                            // Splitting on '+' handles a multi-valued first component, such as
                            // "CN=n + E=m, ..." where the name and email share one component; s[0]
                            // is then "CN=n ", which becomes "n" and fills the store name box, and
                            // a non-blank store name switches Verify to the store branch.
                            s = x509[i].Subject.Split('+');
                            txtStorePath.Text = s[0].Replace("CN=", "").Trim();
                            txtFriendly.Text = s[0].Replace("CN=", "").Trim();

                            CUBAApplicationWS.ApplicationServicesSoapClient CubaWebservice = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            System.Globalization.CultureInfo cinfo = System.Globalization.CultureInfo.CurrentCulture;
                            string SAPOTime = CubaWebservice.GetServerTimeStampCulture(cinfo.Name);
                            // NotAfter and NotBefore are used as returned here, while only the
                            // server time is converted to UTC.
                            DateTime expireDate = x509[i].NotAfter;
                            DateTime NOW = DateTime.Parse(SAPOTime).ToUniversalTime();
                            DateTime issuedDate = x509[i].NotBefore;
                            double daysLeft = (expireDate - NOW).TotalDays;
                            double daysLeft2 = (issuedDate - NOW).TotalDays;

                            txtExpiry.Text = expireDate.ToString();
                            txtSerial.Text = x509[i].SerialNumber;

                            s = null;
                            string[] s2 = null;
                            s = x509[i].Subject.Split(',');

                            co.ownerEmail = s[0].Substring(s[0].IndexOf('=') + 1);
                            co.ownerName = s[1].Substring(s[1].IndexOf('=') + 1);
                            co.ownerOrganisation = s[3].Substring(s[3].IndexOf('=') + 1);

                            s2 = x509[i].Issuer.Split(',');

                            co.issuerName = s2[2].Substring(s2[2].IndexOf('=') + 1);
                            txtIssuer.Text = s2[2].Substring(s2[2].IndexOf('=') + 1);

                            s2 = null;
                            // For the same example, the text after the first '=' is "n + E=m, ..."
                            // up to the first comma; splitting it on '+' gives " E=m" as the
                            // second part, which becomes "m". A first component without '+' throws
                            // IndexOutOfRangeException and ends in the general catch.
                            s2 = s[0].Substring(s[0].IndexOf('=') + 1).Split('+');
                            txtEmail.Text = s2[1].Replace("E=", "").Trim();

                            if (daysLeft > 0)
                            {
                                lblExpiresIn.Text = "Certficate Expires In";
                                txtExpiresIn.Text = Convert.ToInt32(daysLeft).ToString() + " days";
                            }
                            else if (daysLeft == 0)
                            {
                                lblExpiresIn.Text = "Certficate Expires";
                                txtExpiresIn.Text = "Today";
                            }
                            else
                            {
                                lblExpiresIn.Text = "Certficate Expired";
                                txtExpiresIn.Text = Convert.ToInt32(daysLeft * (-1)).ToString() + " days ago";
                            }


                            // The password box is disabled because this path never reads a
                            // password; co.certPath and co.certPassword are left unchanged.
                            txtPassword.Enabled = false;
                            signingCert = x509[i];
                            // The co fields set above from the split subject and issuer are
                            // assigned again here with the same values, together with the
                            // remaining certificate fields.
                            co.certVersion = x509[i].Version;
                            co.expiryDate = x509[i].NotAfter.ToUniversalTime().ToString();
                            co.friendlyName = x509[i].Subject;
                            co.issuedDate = x509[i].NotBefore.ToUniversalTime().ToString();
                            co.serialNumber = x509[i].SerialNumber;
                            co.certRawData = x509[i].RawData;
                            s = x509[i].Subject.Split(',');
                            co.ownerEmail = s[0].Substring(s[0].IndexOf('=') + 1);
                            co.ownerName = s[1].Substring(s[1].IndexOf('=') + 1);
                            co.ownerOrganisation = s[3].Substring(s[3].IndexOf('=') + 1);
                            s = x509[i].Issuer.Split(',');
                            co.issuerName = s[2].Substring(s[2].IndexOf('=') + 1);
                            btnContinue.Enabled = true;
                            // Auto-submit is kept off for store certificates, unlike both Verify
                            // branches, which enable it.
                            chkAutoSubmit.Enabled = false;
                            btnVerify.Enabled = false;
                            errorMessage = "";
                            break;
                        }
                    }
                }
                // An empty message means a certificate was accepted, or that the last certificate
                // checked had a hardware key; in that second case nothing is shown and Continue
                // stays disabled.
                if (errorMessage != "")
                {
                    MessageBox.Show(errorMessage + "Please contact the certificate issuing authority. ", "XML Submission Not Completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (CryptographicException ex)
            {
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient AccountBase = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The error is reported to the service log first; the surrounding empty catch
                    // stops a logging failure from hiding the original error, which is then shown
                    // to the user.
                    AccountBase.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", comModules.AssemblyVersion), "btnBrowseStore_Click()", GlobalVariables.servKey);
                }
                catch (Exception) { }
                MessageBox.Show(ex.Message + ". Please contact the certificate issuing authority.", "XML Submission Not Completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient AccountBase = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    AccountBase.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", comModules.AssemblyVersion), "btnBrowseStore_Click()", GlobalVariables.servKey);
                }
                catch (Exception) { }
                MessageBox.Show(ex.Message + ". Please contact the certificate issuing authority.", "XML Submission Not Completed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }    
        #endregion
        #region X509 Store Methods
        /// <summary>
        /// Returns a list that is never null: it is empty when the store cannot be opened or holds
        /// nothing, and in both cases the failure is only logged.
        /// </summary>
        public static List<X509Certificate2> GetCurrentUserCertificates()
        {
            CommonModules comModules = new CommonModules();
            List<X509Certificate2> certArr = new List<X509Certificate2>();

            try
            {
                X509Store storeOne = new X509Store(StoreName.My, StoreLocation.CurrentUser);

                // OpenExistingOnly does not create the store, so a missing store throws and ends
                // in the outer catch.
                storeOne.Open(OpenFlags.OpenExistingOnly);

                foreach (X509Certificate2 x509 in storeOne.Certificates)
                {
                    try
                    {
                        // Each certificate is caught and logged separately, so a failure on one
                        // entry does not stop the rest from being collected.
                        certArr.Add(x509);
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            CUBAApplicationWS.ApplicationServicesSoapClient AccountBase = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            AccountBase.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", comModules.AssemblyVersion), "GetCurrentUserCertificates()", GlobalVariables.servKey);
                        }
                        catch (Exception) { }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient AccountBase = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    AccountBase.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", comModules.AssemblyVersion), "GetCurrentUserCertificates()", GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            return certArr;
        }
        /// <summary>
        /// Returns "" to mean accepted and a non-empty message to reject. A certificate without a
        /// private key returns "", as does one whose key is a hardware-backed RSA CSP key.
        /// </summary>
        public static String IsFromSmartCard(X509Certificate2 certificate)
        {
            CommonModules comModules = new CommonModules();
            String errorMessage = "";

            try
            {                
                bool hasPrivateKey = certificate.HasPrivateKey;
                if (hasPrivateKey)
                {
                    // This direct cast runs outside the inner try, so a key of another type throws
                    // here; the outer catch logs it and returns "".
                    System.Security.Cryptography.RSACryptoServiceProvider rsa2 = (System.Security.Cryptography.RSACryptoServiceProvider)(certificate.PrivateKey);
                    try
                    {
                        var rsa = certificate.PrivateKey as RSACryptoServiceProvider;
                        // HardwareDevice is true when the CSP key container lives on a hardware
                        // device; a software-stored key gives the rejection text below.
                        if (rsa != null && rsa.CspKeyContainerInfo.HardwareDevice)
                        {
                            errorMessage = "";
                        }
                        else
                        {
                            errorMessage = "No token has been found.";
                        }
                    }
                    catch (CryptographicException) { }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        try
                        {
                            CUBAApplicationWS.ApplicationServicesSoapClient AccountBase = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            AccountBase.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", comModules.AssemblyVersion), "IsFromSmartCard", GlobalVariables.servKey);
                        }
                        catch (Exception) { }
                    }
                }                
            }
            catch (Exception ex)
            {
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient AccountBase = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    AccountBase.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", comModules.AssemblyVersion), "IsFromSmartCard", GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            // Callers show this text with their own suffix appended, so it ends with a full stop
            // and a space.
            return errorMessage;
        }        
        #endregion
    }
}

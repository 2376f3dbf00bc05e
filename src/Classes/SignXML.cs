/*
 * Signs an XML file in place with an enveloped XML digital signature, using the certificate
 * described by GlobalVariables.globalCertObject. SignWithPfxPrivateKey loads that certificate from
 * raw bytes when they are set, possibly swapping it for a matching entry from the current user's
 * personal store for which IsFromSmartCard returns an empty string, or else loads it from the
 * certificate file path. It loads the XML, lets SignXml append the signature to the root element,
 * and saves the file only when SignXml returns an empty string. Errors are turned into result
 * values and logged, with failures of remote logging ignored.
 */
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Collections.Generic;
using System.ServiceModel;

namespace TorteVik.Classes
{
    public class SignXML
    {
        #region "Global Variables"
        /// <summary>
        /// Helper used for configuration lookups and the local error log in SignWithPfxPrivateKey
        /// and SignXml; the static methods create their own.
        /// </summary>
        CommonModules cm = new CommonModules();
        #endregion "Global Variables"

        #region "Signing Method using .pfx Certificate file"
        // Gets the method name of the currently-executing method.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            // Frame 0 is this method and frame 1 its caller; NoInlining stops this method from
            // being merged into the caller, which would shift the frames. The text returned is the
            // caller's signature as MethodBase prints it, with return type, name and parameter
            // types.
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);
            return sf.GetMethod().ToString();
        }
        /// <summary>
        /// Sign XML file using a pfx-Certificate.
        /// </summary>
        /// <param name="xmlFullName">XMLToSign</param>
        /// <returns>SigningResponseObject</returns>
        public SigningResponseObject SignWithPfxPrivateKey(String xmlFullName)
        {
            String[] sSubject = null;
            // Signs the file in place and reports the outcome in the returned object instead of
            // throwing: noError true with the certificate's serial number and names on success,
            // false with a message otherwise.
            SigningResponseObject responseObject = new SigningResponseObject();
            try
            {
                //Setup certificate from the global certificate object
                String passwordHash = GlobalVariables.globalCertObject.certPassword;
                String certPath = GlobalVariables.globalCertObject.certPath;
                X509Certificate2 x509CertObject2 = null;


                // Raw certificate bytes take precedence; certPath is used only when certRawData is
                // null.
                if (GlobalVariables.globalCertObject.certRawData != null)
                {
                    // Loads the certificate with its key from the stored bytes and password; a
                    // wrong password throws and ends in the catch below.
                    x509CertObject2 = new X509Certificate2(GlobalVariables.globalCertObject.certRawData, passwordHash);
                    // The store scan below may replace the certificate just loaded with a matching
                    // entry from the current user's personal store.
                    List<X509Certificate2> certList = GetCurrentUserCertificates();

                    String sTokenSerialNo = "";
                    for (int i = 0; i < certList.Count; i++)
                    {
                        ///Check if certificate is from token
                        sTokenSerialNo = IsFromSmartCard(certList[i]);
                        // IsFromSmartCard gives an empty string for a key on a hardware device,
                        // but also for a certificate without a private key or one whose key cannot
                        // be read, so such entries are candidates too.
                        if (sTokenSerialNo == "")
                        {
                            // A store entry is used only if its serial number string equals the
                            // configured one exactly and its issuer contains the fixed CN text;
                            // the first such entry wins and the loop stops. Without a match, the
                            // certificate from the raw bytes stays.
                            if(GlobalVariables.globalCertObject.serialNumber == certList[i].SerialNumber)
                            {
                                if (certList[i].Issuer.Contains("CN=LAWtrust"))
                                {
                                    x509CertObject2 = certList[i];
                                    break;
                                }
                   
                            }
                        }
                    }
                    
                }
                else
                {
                    // Used only without raw data; a missing file or wrong password throws into the
                    // catch.
                    x509CertObject2 = new X509Certificate2(certPath, passwordHash);
                }
                // The cast requires an RSACryptoServiceProvider key; any other key type throws
                // InvalidCastException into the catch, and a certificate without a private key
                // gives null, which SignXml rejects with the message "Key".
                RSACryptoServiceProvider privateKey = (RSACryptoServiceProvider)x509CertObject2.PrivateKey;
                XmlDocument xmlDoc1 = new XmlDocument();
                // Whitespace is kept on load and save so the saved text is the text that was
                // digested; reformatting the file after signing would break verification.
                xmlDoc1.PreserveWhitespace = true;
                // No resolver, so loading fetches no external DTDs or entities.
                xmlDoc1.XmlResolver = null;
                xmlDoc1.Load(xmlFullName);
                
               string sReturnValue =  SignXml(xmlDoc1, privateKey, x509CertObject2);
                // An empty string means success; the file is overwritten only in that case, so a
                // failed signing leaves it untouched.
                if (sReturnValue == "")
                {
                    xmlDoc1.Save(xmlFullName);
                    responseObject.noError = true;
                    responseObject.errorMessage = "";
                    responseObject.serialNumber = x509CertObject2.SerialNumber;
                    responseObject.certificateMail = x509CertObject2.FriendlyName;
                    responseObject.friendlyName = x509CertObject2.FriendlyName;
                    // certificateMail ends up as the value of the first comma-separated Subject
                    // component, replacing the friendly name set above: Subject "CN=Example
                    // Signer, O=Org" gives "Example Signer".
                    sSubject = x509CertObject2.Subject.Split(',');
                    responseObject.certificateMail = sSubject[0].Substring(sSubject[0].IndexOf('=') + 1);
                }
                else
                {
                    // SignXml has already logged the failure; here only the response is filled.
                    responseObject.noError = false;
                    responseObject.errorMessage = sReturnValue;
                    responseObject.serialNumber = "";
                    responseObject.certificateMail = "";
                    responseObject.friendlyName = "";
                    responseObject.certificateMail = "";
                }
            }
            catch (System.Exception ex1)
            {
                // Any exception, such as a bad password, a failed cast or an unreadable file,
                // gives noError false with its message, and the file is not saved.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex1.Message);
                responseObject.noError = false;
                responseObject.errorMessage = ex1.Message;
                responseObject.serialNumber = "";
                responseObject.certificateMail = "";
                responseObject.friendlyName = "";
                responseObject.certificateMail = "";
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex1.GetType().ToString() + " - " + ex1.Message + " - " + ex1.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception ex2)
                {
                    //Do nothing
                }
            }

            return responseObject;
        }
        /// <summary>
        /// Sign an XmlDocument with an RSA private key.
        /// </summary>
        /// <param name="Doc">XmlDocument</param>
        /// <param name="Key">RSA Key</param>
        /// <param name="cert">X509Certificate2</param>
        /// <returns>Empty string on success, otherwise the error message</returns>
        public String SignXml(XmlDocument Doc, RSA Key, X509Certificate2 cert)
        {
            // Builds an enveloped signature over the whole document and appends it as the last
            // child of the root element, changing Doc in place; saving is the caller's job.
            // Returns an empty string on success or the exception message. The argument checks
            // throw into the local catch, so a null Doc returns "Doc" and a null Key returns
            // "Key".
            String sReturnValue = "";
            try
            {
                // Check arguments.
                if (Doc == null)
                    throw new ArgumentException("Doc");
                if (Key == null)
                    throw new ArgumentException("Key");

                SignedXml xmlSignedCert = new SignedXml(Doc);
                // Set the key used for signing the SignedXml object.
                xmlSignedCert.SigningKey = Key;
                // An empty Uri refers to the whole document that will contain the signature.
                Reference xmlRef = new Reference();

                // Set Reference for the whole XML doc
                xmlRef.Uri = "";
                // The enveloped transform removes the Signature element itself from the digested
                // content, so appending it after signing does not invalidate the digest.
                XmlDsigEnvelopedSignatureTransform signedTransforms = new XmlDsigEnvelopedSignatureTransform();
                xmlRef.AddTransform(signedTransforms);
                xmlSignedCert.AddReference(xmlRef);

                xmlSignedCert.KeyInfo = new KeyInfo();
                // Only the signer's own certificate goes into KeyInfo, not the issuing chain.
                xmlSignedCert.KeyInfo.AddClause(new KeyInfoX509Data(cert, X509IncludeOption.EndCertOnly));

                // Generate the signature.
                xmlSignedCert.ComputeSignature();

                // Get the XML representation of the signature.
                XmlElement xmlDigitalSignature = xmlSignedCert.GetXml();

                // Append the element to the XML document.
                Doc.DocumentElement.AppendChild(Doc.ImportNode(xmlDigitalSignature, true));
            }
            catch (System.Exception ex1)
            {
                // The error is logged locally and its message returned, so the caller sees it in
                // the response.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex1.Message);
                sReturnValue = ex1.Message;
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex1.GetType().ToString() + " - " + ex1.Message + " - " + ex1.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (System.Exception ex2)
                {
                    //Do nothing
                }
            }

            return sReturnValue;
        }

        /// <summary>
        /// Tests is the certificate comes from a smart card.
        /// </summary>
        /// <param name="certificate">X509Certificate2</param>
        /// <returns>Empty string if the key is on a hardware device, otherwise a message</returns>
        public static String IsFromSmartCard(X509Certificate2 certificate)
        {
            // Returns an empty string when the key's CSP reports a hardware device, when the
            // certificate has no private key, or when reading the key throws
            // CryptographicException. It also returns an empty string when any exception reaches
            // the outer handler, such as a key that is not an RSACryptoServiceProvider failing the
            // first cast. A software CSP key gives "No token has been found.".
            CommonModules cm = new CommonModules();
            string sReturnValue = "";

            try
            {
                bool hasPrivateKey = certificate.HasPrivateKey;

                if (hasPrivateKey == true)
                {
                    RSACryptoServiceProvider oPrivateKey0 = (RSACryptoServiceProvider)certificate.PrivateKey;

                    try
                    {
                        var rsa = certificate.PrivateKey as RSACryptoServiceProvider;
                        // HardwareDevice comes from the key container information of the CSP that
                        // holds the key; a software CSP gives false and the no-token message.
                        if (rsa != null && rsa.CspKeyContainerInfo.HardwareDevice)
                        {
                            sReturnValue = "";
                        }
                        else
                        {
                            sReturnValue = "No token has been found.";
                        }
                    }
                    catch (CryptographicException)
                    {
                        //If the key is really STORED on a SmartCard, this exception will occure.  In that
                        //case keep the empty result, because we do have a private key, this needs to stay here!
                    }
                    catch (System.Exception ex)
                    {
                        // Any other exception returns its message, which a caller comparing with
                        // the empty string treats as not on a token.
                        sReturnValue = ex.Message;
                        try
                        {
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                            CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), "IsFromSmartCard", GlobalVariables.servKey);
                        }
                        catch (System.Exception ex1)
                        {
                            //Do nothing
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                // This handler leaves the result empty, so a caller comparing with the empty
                // string treats such a certificate the same as one on a hardware device.
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), "IsFromSmartCard", GlobalVariables.servKey);
                }
                catch (System.Exception ex1)
                {
                    //Do nothing
                }
            }
            return sReturnValue;
        }

        /// <summary>
        /// Gets a list of all installed certificates for the current user
        /// </summary>
        public static List<X509Certificate2> GetCurrentUserCertificates()
        {
            //Setup variables
            CommonModules cm = new CommonModules();
            // Returns every certificate in the current user's personal store in enumeration order;
            // the list is never null and is empty when the store cannot be opened.
            List<X509Certificate2> certList = new List<X509Certificate2>();

            try
            {
                // Get all certificates from the current user
                X509Store storeUser = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                // OpenExistingOnly, with no write flag, opens read-only and does not create the
                // store; if the store is missing, Open throws and the empty list is returned.
                storeUser.Open(OpenFlags.OpenExistingOnly);

                X509Certificate2Enumerator enumUser = storeUser.Certificates.GetEnumerator();
                while (enumUser.MoveNext())
                {
                    X509Certificate2 CertItem = enumUser.Current;

                    try
                    {
                        certList.Add(CertItem);
                    }
                    catch (System.Exception ex)
                    {
                        try
                        {
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                            CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                            ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), "GetCurrentUserCertificates()", GlobalVariables.servKey);
                        }
                        catch (System.Exception ex1)
                        {
                            //Do nothing
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    CUBAApplicationWS.ApplicationServicesSoapClient ws2 = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    ws2.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), "GetCurrentUserCertificates()", GlobalVariables.servKey);
                }
                catch (System.Exception ex1)
                {
                    //Do nothing
                }
            }
            //Return the certificate list
            return certList;
        }

        #endregion "Signing Method using .pfx Certificate file"

    }
}

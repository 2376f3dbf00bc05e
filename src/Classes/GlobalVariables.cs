/*
 * Process-wide static fields with no locking or setup logic: user account, password and
 * identifiers, session flags, a shared CertificateObject, and servKey, which ValidateXML passes as
 * the last argument of each web-service call.
 */
namespace TorteVik.Classes
{
    class GlobalVariables
    {
        public static string userAccountPWD;
        public static bool loggedIN;
        public static string userAccount;
        public static string userPKID;
        public static string userOrgPKID;
        public static bool agreeTerms;
        public static bool sessionAutoSubmit;
        public static CertificateObject globalCertObject = new CertificateObject();
        public static string servKey = "YOUR_SERVICE_KEY";
        public static bool validCertificate;
        public static bool backgroundSubmit;
        public static string validationError;
        public static string systemMode;
    }
}

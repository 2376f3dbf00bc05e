/*
 * Carries the outcome of a signing step: a certificate serial number, friendly name and mail, plus
 * an error flag and message. Each property only reads or writes its private field, with no checks.
 */
namespace TorteVik.Classes
{
    public class SigningResponseObject
    {
        private string _serialNumber;
        private string _friendlyName;
        private string _certificateMail;
        /// <summary>
        /// noError starts false and the strings start null, unlike the model classes, which start
        /// strings at string.Empty.
        /// </summary>
        private bool _noError;
        private string _errorMessage;

        public string serialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }

        public string friendlyName
        {
            get
            {
                return _friendlyName;
            }
            set
            {
                _friendlyName = value;
            }
        }

        public string certificateMail
        {
            get
            {
                return _certificateMail;
            }
            set
            {
                _certificateMail = value;
            }
        }

        public bool noError
        {
            get
            {
                return _noError;
            }
            set
            {
                _noError = value;
            }
        }

        public string errorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }
    }
}

/*
 * Plain data holders for certificates, batches, attachments, drawings, applicants, priorities,
 * classifications, transactions and error logs, whose public fields start as empty strings or null
 * so callers fill in only what they need. FileObject keeps a directory and a file name apart,
 * works out the extension from the name on request, and joins the two with a backslash.
 * DateTimeObject turns a stored DateTime into one of two fixed text layouts, chosen by an exact
 * format key. The enums name switches, folders, XML files and service addresses, and the two
 * response classes carry a result together with error and retry flags.
 */
using System;
using System.Web.Configuration;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace TorteVik.Classes
{
  #region CustomObjects
  /// <summary>
  /// Every value, including the dates and the days left before expiry, is stored as text, so
  /// callers must format and parse them themselves.
  /// </summary>
  public class CertificateObject
  {
    public int certVersion;
    public string serialNumber = string.Empty;
    public string issuerName = string.Empty;
    public string ownerName = string.Empty;
    public string friendlyName = string.Empty;   
    public string expiryDate = string.Empty;
    public string issuedDate = string.Empty;
    public string ownerEmail = string.Empty;
    public string ownerOrganisation = string.Empty;
    public string ownerCity = string.Empty;
    public string ownerCountry = string.Empty;
    public string certPath = string.Empty;
    /// <summary>
    /// Stays null until a caller assigns the certificate bytes, so readers must check for null
    /// before using it.
    /// </summary>
    public byte[] certRawData = null;
    public string certPassword = string.Empty;
    public string daysToExpire = string.Empty;
  }

  /// <summary>
  /// The count, the estimated cost and the creation date are strings, so no numeric or date check
  /// happens here.
  /// </summary>
  public class BatchObject
  {
    public string batchNumber = string.Empty;
    public string uniqueCode = string.Empty;
    public string userAccount = string.Empty;
    public string recordCount = string.Empty;
    public string estimatedBatchCost = string.Empty;
    public string paymentMethod = string.Empty;
    public string creationDate = string.Empty;
}

  /// <summary>
  /// Holds the attachment as an Image, where RecordAttachmentsObject holds its fileField as a
  /// string.
  /// </summary>
  public class BatchAttachmentsObject
  {
    public string fileDescription = string.Empty;
    public string fileExtension = string.Empty;
    public string fileType = string.Empty;
    public Image fileField = null;
  }
  
  /// <summary>
  /// Keeps the image both as an Image and as a byte array, and the two are not kept in step by this
  /// class.
  /// </summary>
  public class DrawingObject
  {
    public string extenstion = string.Empty;
    public Image imageData = null;
    public byte[] imageDataArray = null;
    public string imageURL = string.Empty;
    public int imageWidth = 0;
    public int imageHeight = 0;
    public string drawingViewDescription = string.Empty;
  }

  public class AssociationsObject
  {
    public string association = string.Empty;
  }
  
  /// <summary>
  /// displayOwnCountry starts false, and every other field starts as an empty string.
  /// </summary>
  public class ApplicantObject
  {
    public string name = string.Empty;
    public string address = string.Empty;
    public string countryCode = string.Empty;
    public string zipCode = string.Empty;
    public string town = string.Empty;
    public string phone = string.Empty;
    public string fax = string.Empty;
    public string email = string.Empty;
    public string dateRegistered = string.Empty;
    public string docEx = string.Empty;
    public bool displayOwnCountry = false;
  }
  
  public class PriorityObject
  {
    public string priorityNo = string.Empty;
    public string priorityCountry = string.Empty;
    public string priorityDate = string.Empty;
    public string priorityType = string.Empty;
    public string restrictions = string.Empty;
  }
  
  public class IPCNumberObject
  {
    public string section = string.Empty;
    public string ipcClass = string.Empty;
    public string subClass = string.Empty;
  }

  public class IPClassObject
  {
    public string ipcClass = string.Empty;
  }

  /// <summary>
  /// useOwnDescription and descriptionForDisplay sit beside transDescription, and this class does
  /// not choose between them.
  /// </summary>
  public class TransactionDetailsObject
  {
    public string section = string.Empty;
    public string regulation = string.Empty;
    public string transactionCode = string.Empty;
    public string transDescription = string.Empty;
    public bool useOwnDescription = false;
    public string descriptionForDisplay = string.Empty;
    public string effectiveDate = string.Empty;
    public string estimatedFee = string.Empty;
    /// <summary>
    /// Stays null, not an empty array, until attachments are assigned.
    /// </summary>
    public RecordAttachmentsObject[] recAttachments = null;
  }

  /// <summary>
  /// Holds two applicant lists, the current and the proposed, and both stay null until assigned.
  /// </summary>
  public class RightsTransactionDetailsObject
  {
    public string transactionCode = string.Empty;
    public string transDescription = string.Empty;
    public string section = string.Empty;
    public string regulation = string.Empty;
    public string effectiveDate = string.Empty;
    public string estimatedFee = string.Empty;
    public string reasonForApplication = string.Empty;
    public ApplicantObject[] currentApplicants = null;
    public ApplicantObject[] proposedApplicants = null;
    public RecordAttachmentsObject[] recAttachments = null;
  }

  public class RecordAttachmentsObject
  {
    public string fileDescription = string.Empty;
    public string fileExtension = string.Empty;
    public string fileType = string.Empty;
    /// <summary>
    /// Unlike the other string fields, this one starts as null rather than as an empty string.
    /// </summary>
    public string fileField = null;
  }

  public class FileObject
  {
    private string fileName = string.Empty;
    private string directoryPath = string.Empty;
    private string fileNameExtension = string.Empty;
    
    /// <summary>
    /// The extension is not set here; it starts empty and is worked out from fileName when first
    /// read.
    /// </summary>
    public FileObject(string directoryPath, string fileName)
    {
      this.directoryPath = directoryPath;
      this.fileName      = fileName;
    }

    public string FileName{get{ return fileName;} set { fileName = value;}}
    public string DirectoryPath  { get { return directoryPath; } set { directoryPath = value; } }
    /// <summary>
    /// While no extension has been set, each read works it out again from the current fileName and
    /// does not store it, so renaming the file changes the result; once set, the stored value is
    /// returned as is.
    /// </summary>
    public string FileExtension {get {if (fileNameExtension == string.Empty) return FileNameExtension();else return fileNameExtension;} set {fileNameExtension =value;} }
    /// <summary>
    /// Takes the text after the last dot, prefixed with a dot, so "scan.pdf" gives
    /// ".pdf". A name with no dot makes split[1] throw, and the empty catch turns that into "".
    /// </summary>
    public string FileNameExtension()
    {
      string extension = "";
      try
      {
        if (fileName == string.Empty) return string.Empty;
        string[] split = fileName.Split(new Char[] { '.' });
        // With several dots, only the last part is used, so "a.b.pdf" splits into three parts and
        // index 2 gives ".pdf"; a trailing dot, as in "scan.", leaves an empty last part and gives
        // ".".
        extension = "." + split[Math.Max(1, split.Length - 1)].ToString();
      }
      catch (Exception) { }
      return extension;
    }
    
    public override string ToString()
    {
      // The two parts are always joined with a single backslash, whatever either part already ends
      // or starts with.
      return this.directoryPath + "\\" + this.fileName;
    }
  }

  public class XMLValidationErrorObject
  {
    public bool valStatus = true;
    public string errorMessage = string.Empty;
  }

  /// <summary>
  /// Formats one stored DateTime according to the format key given in the constructor.
  /// </summary>
  public class DateTimeObject
  {
    /// <summary>
    /// The constructor always overwrites this starting value, since it is the only constructor.
    /// </summary>
    private DateTime dT = DateTime.Now;
    private string format = string.Empty;

    public DateTimeObject(DateTime dateTime, string format)
    {
      this.dT = dateTime;
      this.format = format;
    }

    public DateTime DT {get { return dT; } set { dT = value; }}
    public string Format { get { return format; } set { format = value; } }


    /// <summary>
    /// Builds twelve digits, two each for year, month, day, hour, minute and second, padding single
    /// digits with a leading zero, so month 3 becomes "03".
    /// </summary>
    private string DateTimeToyymmddhms(DateTime dT)
    {
      string tA = string.Empty;
      // Takes the third and fourth characters of the year text, which are its last two digits for
      // four-digit years.
      tA += dT.Year.ToString().Substring(2, 2);
      tA += dT.Month.ToString().Length == 1 ? "0" + dT.Month.ToString() : dT.Month.ToString();
      tA += dT.Day.ToString().Length == 1 ? "0" + dT.Day.ToString() : dT.Day.ToString();
      tA += dT.Hour.ToString().Length == 1 ? "0" + dT.Hour.ToString() : dT.Hour.ToString();
      tA += dT.Minute.ToString().Length == 1 ? "0" + dT.Minute.ToString() : dT.Minute.ToString();
      tA += dT.Second.ToString().Length == 1 ? "0" + dT.Second.ToString() : dT.Second.ToString();
      return tA;
    }
    
    /// <summary>
    /// Parts are not zero padded, so the length varies: month 3 and day 7 give "-3-7_" in the
    /// middle, and milliseconds come last without padding.
    /// </summary>
    private string DateTimeToyyyymmddhhmmssmmmFormat(DateTime dT)
    {
      string tA = string.Empty;
      tA += dT.Year.ToString() + "-";
      tA += dT.Month.ToString() + "-";
      tA += dT.Day.ToString() + "_";
      tA += dT.Hour.ToString() + "-";
      tA += dT.Minute.ToString() + "-";
      tA += dT.Second.ToString() + "-";
      tA += dT.Millisecond.ToString();
      return tA;
    }

    public override string ToString()
    {
      // The keys must match exactly, letter case included; any other key, the empty default among
      // them, gives an empty string and not an exception.
      if (format == "yymmddhms")
      {
        return DateTimeToyymmddhms(dT);
      }
      else  if (Format == "yyyymmddhhmmssmmm")
      {
        return DateTimeToyyyymmddhhmmssmmmFormat(dT);
      }
      else return string.Empty;
    }
  }

  public class DataDridApplicationObject
  {
    public string uniqueNo = string.Empty;
    public string appTitle = string.Empty;
    public string appClass = string.Empty;
    public string appStatus = string.Empty;
  }
  
  /// <summary>
  /// Values are numbered from 0 in the order declared, so inserting or reordering members changes
  /// the number behind every later name.
  /// </summary>
  public enum Descriptions
  {
    TM1Desc,
    TM2Desc,
    TMADesc,
    D1Desc,
    P1CDesc,
    RF1Desc,
    PCTDesc,
    P1PDesc,
    P8Desc,
    D8Desc,
    RF3Desc,
    TM5Desc,
    D10Desc,
    P10Desc,
    P5Desc,
    D5Desc
  }
  #endregion CustomObjects



  public class ErrorLogObject
  {
    public string fileName = string.Empty;
    public string errorDate = string.Empty;
    public string description = string.Empty;
    public string fileType = string.Empty;
    public string deleted = string.Empty;
    public string userAccount = string.Empty;
  }
}
namespace TorteVik.Classes
{
  /// <summary>
  /// These names are keys for on/off settings; like the enums below, they carry no values of their
  /// own.
  /// </summary>
  public enum Switches
  {
    overwriteNewXML,
    autoWatch,
    watchSubFolders,
    allowOfflineUser,
    allowAutoSubmit,
    clearTempFiles
  }

  public enum NumericSettings
  {
    userHistoryLife
  }
  public enum FileExtensions
  {
    xmlFiles,
    pdfFiles,
    jpgFiles,
    pngFiles,
    bmpFiles,
    jpegFiles
  }

  /// <summary>
  /// EJO entries come after the general folders, which keeps the earlier members at their existing
  /// numeric values.
  /// </summary>
  public enum LocalFolders
  {
    unsubmittedDirectory, 
    uploadLogFolder, 
    sourceDirectory, 
    submittedDirectory,
    errorDirectory,
    deletedDirectory,
    verifiedXMLPath,
    verifiedBackUp,
    userLogPath,
    errorLogPath,
    xmlUpdateLogFolder ,
    unsubmittedEJODirectory,
    submittedEJODirectory,
    verifiedEJOXMLPath,
    errorEJODirectory,
    verifiedEJOBackUp
  }

  public enum XMLFileNames
  {
    newXMLLogFile,
    userLogFile,
    cubaFees,
    errorLogFile,
    xmlUpdateLogFile,
    messagesXMLFile ,
    cubaCountries,
    cubaIPC,
    cubaDocumentTypes,
    cubaRequestCodes,
    newEJOXMLLogFile
  }

  public enum wsURLs
  {
    webServiceURL
  }
}

namespace TorteVik.Classes
{
  /// <summary>
  /// All fields start at their defaults, null strings and false flags, until the caller sets them.
  /// </summary>
  public class BatchTransactionResponse
  {
    private string _xmlFileName;        
    private string _xmlFileType;        
    private string _xmlFileStatus;      
    private string _xmlUploadedBy;      
    private string _xmlBatchNo;         
    private string _xmlSourcePath;      
    private string _xmlBatchCost;       
    private string _xmlBatchCount;
    private string _errorMessage;
    /// <summary>
    /// Starts false, so a response that nobody has filled in reads as an error.
    /// </summary>
    private bool _noError;              
    private bool _retryFile;
    
    public string xmlFileName       { get { return _xmlFileName; }      set { _xmlFileName = value; } }
    public string xmlFileType       { get { return _xmlFileType; }      set { _xmlFileType = value; } }
    public string xmlFileStatus     { get { return _xmlFileStatus; }    set { _xmlFileStatus = value; } }
    public string xmlUploadedBy     { get { return _xmlUploadedBy; }    set { _xmlUploadedBy = value; } }
    public string xmlBatchNo        { get { return _xmlBatchNo; }       set { _xmlBatchNo = value; } }
    public string xmlSourcePath     { get { return _xmlSourcePath; }    set { _xmlSourcePath = value; } }
    public string xmlBatchCost      { get { return _xmlBatchCost; }     set { _xmlBatchCost = value; } }
    public string xmlBatchCount     { get { return _xmlBatchCount; }    set { _xmlBatchCount = value; } }
    public string errorMessage      { get { return _errorMessage; }     set { _errorMessage = value; } }
    public bool noError             { get { return _noError; }          set { _noError = value; } }
    public bool retryFile           { get { return _retryFile; }        set { _retryFile = value; } }
  }

  /// <summary>
  /// Same result pattern as BatchTransactionResponse, but it carries a single string value.
  /// </summary>
  public class StringTransactionResponse
  {
    private string _stringValue;
    private string _errorMessage;
    private bool _noError;
    private bool _retryFile;

    public string stringValue { get { return _stringValue; } set { _stringValue = value; } }
    public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } }
    public bool noError { get { return _noError; } set { _noError = value; } }
    public bool retryFile { get { return _retryFile; } set { _retryFile = value; } }
  }
}
namespace TorteVik.Classes
{
  /// <summary>
  /// Both the sort order and the description are strings, so any sorting on listSortOrder compares
  /// text, not numbers.
  /// </summary>
  public class AccompaningDocListObject
  {
    public string listSortOrder = string.Empty;
    public string listDescription = string.Empty;    
  }
}

/*
 * Plain data classes for batches of RF, D, P, TM and TMA records, plus static session state shared
 * by the whole process. Each record class keeps its values in public fields that start as
 * string.Empty, false or null, so a new instance has no arrays or nested objects until a reader
 * fills them. Each *Array class pairs one BatchObject header with an array of records;
 * GetRF3ObjectArray, for example, builds a D8PObjectArray this way from an XML batch. Dates, fees
 * and page counts are kept as unparsed strings, and in this file only the *TypeObject classes hold
 * an int count.
 */
using System.Drawing;

namespace TorteVik.Classes
{
    /// <summary>
    /// Static fields exist once per process, so every form and validator reads and writes the same
    /// values, with no locking. ValidateXML reads userAccount, userAccountPWD and servKey directly
    /// when it calls the web services, so changing them changes what every later call sends.
    /// </summary>
    internal class GlobalVariables
    {
        public static string userAccountPWD;
        public static bool loggedIN;
        public static string userAccount;
        public static string userPKID;
        public static string userOrgPKID;
        public static bool agreeTerms;
        public static bool sessionAutoSubmit;
        public static bool validCertificate;
        public static bool backgroundSubmit;
        public static string validationError;
        public static string systemMode;
        /// <summary>
        /// Created once, when the class is first used; assigning a new object replaces it for every
        /// reader at once.
        /// </summary>
        public static CertificateObject globalCertObject = new CertificateObject();
        /// <summary>
        /// ValidateXML passes this as the last argument of CheckBatchExistence and AddErrorLog.
        /// </summary>
        public static string servKey = "YOUR_SERVICE_KEY";
    }

    #region RF1New

    /// <summary>
    /// One record in an RF1 batch. Each *Lodged flag is a separate field from the matching
    /// rf2Register, rf3Publication or rf4RequestToRegistrar object, so setting a flag does not
    /// create that object; readers must null-check the object itself.
    /// </summary>
    public class RF1NewCopyrightObject
    {
        public string uniqueReference = string.Empty;
        public string mainTitle = string.Empty;
        public bool isColour = false;
        public string category = string.Empty;
        public string language = string.Empty;
        /// <summary>
        /// Kept as text; this class enforces no unit or format.
        /// </summary>
        public string totalRunningTime = string.Empty;
        /// <summary>
        /// Null until a reader fills it; a record can carry several titles, each with its own
        /// running time and people.
        /// </summary>
        public RFTitleObject[] title = null;
        public bool rf2RegisterLodged = false;
        public bool rf3PublicationLodged = false;
        public bool rf4RequestToRegistrarLodged = false;
        /// <summary>
        /// rf9DeclarationLodged has no matching object field, so this flag is the only thing that
        /// records it.
        /// </summary>
        public bool rf9DeclarationLodged = false;
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public RF2RegisterObject rf2Register = null;
        public RF3PublicationObject rf3Publication = null;
        public RF4RequestToRegistrarObject rf4RequestToRegistrar = null;
        public RecordAttachmentsObject[] recAttachments = null;
        public string recordStatus = string.Empty;
        public string applicationNo = string.Empty;
    }

    /// <summary>
    /// Its arrays stay null until filled, so readers must handle both a null array and an empty
    /// one.
    /// </summary>
    public class RF2RegisterObject
    {
        public ApplicantObject[] applicantSubstituted = null;
        public NameChangeObject[] namesChanged = null;
        public ApplicantObject[] assignees = null;
        public string remarks = string.Empty;
    }

    public class RFTitleObject
    {
        public string titleName = string.Empty;
        public string runningTime = string.Empty;
        public ApplicantObject[] author = null;
        public PersonPlayerObject[] producer = null;
        public PersonPlayerObject[] director = null;
        public PersonPlayerObject[] player = null;
        public FirstPublicationObject firstPublication = null;
        public MakingObject making = null;
        public string dateLawfullyPublic = string.Empty;
        public string storyLine = string.Empty;
    }

    public class RF3PublicationObject
    {
        public string filmAbstract = string.Empty;
        public string viewPlacesConditions = string.Empty;
        public bool specimenLodged = false;
        public bool previewRequested = false;
    }

    public class RF4RequestToRegistrarObject
    {
        public TransactionDetailsObject[] transactionDetails = null;
    }

    /// <summary>
    /// A whole batch: the BatchObject header plus one entry per record, the same pairing
    /// GetRF3ObjectArray builds for D8PObjectArray.
    /// </summary>
    public class RF1NewCopyrightObjectArray
    {
        public BatchObject batchObj = null;
        public RF1NewCopyrightObject[] rf1ArrayObj = null;
    }

    public class NameChangeObject
    {

        public string name = string.Empty;
        /// <summary>
        /// Stored as text, with no date parsing.
        /// </summary>
        public string dateRegistered = string.Empty;
    }

    public class FirstPublicationObject
    {
        public string firstPublicationDate = string.Empty;
        public string firstPublicationPlace = string.Empty;
    }

    public class MakingObject
    {
        public string makingStartDate = string.Empty;
        public string makingEndDate = string.Empty;
        public string makingPlace = string.Empty;
    }

    public class PersonPlayerObject
    {
        public string name = string.Empty;
    }

    /// <summary>
    /// Same two-field shape as DSCostRefObject, PTCostRefObject and TMCostRefObject; fileCost is
    /// text, so any total has to be parsed by the caller.
    /// </summary>
    public class RFCostRefObject
    {
        public string uniqueReference = string.Empty;
        public string fileCost = string.Empty;
    }

    #endregion

    #region RF01

    /// <summary>
    /// Pairs a type name with an int count, unlike BatchObject, whose recordCount is compared as
    /// text in ValidateXML.
    /// </summary>
    public class RF1TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }

    #endregion

    #region DSCost

    public class DSCostRefObject
    {
        public string uniqueReference = string.Empty;
        public string fileCost = string.Empty;
    }

    #endregion

    #region D1New

    /// <summary>
    /// One design record. Its five *Lodged flags and its d2, d4, d6 and d8 objects are separate
    /// fields, so a flag can be true while the matching object is still null.
    /// </summary>
    public class D1NewDesignObject
    {
        public string uniqueReference = string.Empty;
        public string applicationNo = string.Empty;
        public ApplicantObject[] applicant = null;
        public string designType = string.Empty;
        public string articles = string.Empty;
        public string internationalClassificationNumber = string.Empty;
        public string releaseDate = string.Empty;
        public PriorityObject[] priority = null;
        public ApplicantObject addressForService = null;
        public bool d2RegisterLodged = false;
        public bool d3DeclarationLodged = false;
        public bool d4RequestToRegistrarLodged = false;
        public bool d6DefinitiveLodged = false;
        public bool d8PublicationLodged = false;
        public D2RegisterObject d2Register = null;
        public D4RequestToRegistrarObject d4RequestToRegistrar = null;
        public D6StatementObject d6DefinitiveStatement = null;
        public D8PublicationObject d8Publication = null;

        public RecordAttachmentsObject[] recAttachments = null;
        public string recordStatus = string.Empty;

        /// <summary>
        /// Page and sheet counts are strings, so both "" and "0" can occur and need checking.
        /// </summary>
        public string representationPages = string.Empty;
        public string numberOfSheets = string.Empty;

    }

    public class D2RegisterObject
    {
        public ApplicantObject[] applicantSubstituted = null;
        public ApplicantObject[] assignees = null;
    }

    public class D4RequestToRegistrarObject
    {
        public TransactionDetailsObject[] transactionDetails = null;
    }

    /// <summary>
    /// Has its own recAttachments, separate from the parent D1NewDesignObject's list.
    /// </summary>
    public class D6StatementObject
    {
        public string definitiveStatement = string.Empty;
        public string explanatoryStatement = string.Empty;
        public DrawingObject[] drawings = null;
        public RecordAttachmentsObject[] recAttachments = null;        
 
    }

    public class D8PublicationObject
    {
        public string designAbstract = string.Empty;
        /// <summary>
        /// The display flags and the two DrawingObject fields are independent, so a flag can be
        /// true while its drawing is null.
        /// </summary>
        public bool displayDevice = false;
        public DrawingObject drawing = null;
        public bool displayAbstractDevice = false;
        public DrawingObject abstractDrawing = null;
        public RecordAttachmentsObject[] recAttachments = null;
    }

    public class D1NewDesignObjectArray
    {
        public BatchObject batchObj = null;
        public D1NewDesignObject[] ds1ArrayObj = null;
    }

    #endregion

    #region D5, D10, D27

    /// <summary>
    /// GetRF3ObjectArray fills one of these from each patapplication element. Unlike the
    /// DrawingObject-based classes, it holds System.Drawing.Image values with their file-type text,
    /// and keeps the classification codes as one string.
    /// </summary>
    public class D8PObject
    {
        public string applicationNumber = string.Empty;
        public string filingDate = string.Empty;
        public string acceptanceDate = string.Empty;
        /// <summary>
        /// In records read by GetRF3ObjectArray, this holds each class text prefixed with ";" and
        /// joined, after a pass through cm.CleanUpValues.
        /// </summary>
        public string internationalClassificationNumber = string.Empty;
        public string patentTitle = string.Empty;
        public string patentAbstract = string.Empty;
        /// <summary>
        /// GetRF3ObjectArray sets this true only when the element text is exactly "true" or "1".
        /// </summary>
        public bool displayAbstractImage = false;
        public string abstractImageFileType = string.Empty;
        /// <summary>
        /// Image implements IDisposable, so the code that discards a record owns releasing it.
        /// </summary>
        public Image abstractImage = null;
        public bool displayDevice = false;
        public string deviceFileType = string.Empty;
        public Image device = null;
        public string deviceViewDescription = string.Empty;
        /// <summary>
        /// Applicants and inventors read by GetRF3ObjectArray carry only a name.
        /// </summary>
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public ApplicantObject[] inventors = null;
        public PriorityObject[] priority = null;
        public string recordStatus = string.Empty;
    }

    /// <summary>
    /// batchObj stays null when the source file has no batchdetails element.
    /// </summary>
    public class D8PObjectArray
    {
        public BatchObject batchObj = null;
        public D8PObject[] d8ArrayObj = null;
    }

    #endregion

    #region D10

    /// <summary>
    /// One renewal or restoration record; useOfficeData starts false here, as it does in D5, P5,
    /// P10 and TM5.
    /// </summary>
    public class D10RestoreRenewObject
    {
        public bool useOfficeData = false;
        public string applicationNumber = string.Empty;
        public string uniqueReference = string.Empty;
        public string articles = string.Empty;
        public string locarnoClass = string.Empty;
        public string designType = string.Empty;

        /// <summary>
        /// An array, so one record can carry fees for several renewal years.
        /// </summary>
        public D10FeesPayableObject[] feesPayable = null;

        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public RecordAttachmentsObject[] recAttachments = null;
        public string recordStatus = string.Empty;
    }

    public class D10RestoreRenewObjectArray
    {
        public BatchObject batchObj = null;
        public D10RestoreRenewObject[] d10ArrayObj = null;
    }

    public class D10TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }

    /// <summary>
    /// Each bool is followed by its estimated amount as text; the two fields are independent, so an
    /// amount can be present while its bool is false.
    /// </summary>
    public class D10FeesPayableObject
    {
        public string renewalYear = string.Empty;
        public bool renewalFees = false;
        public string estimatedRenewalFees = string.Empty;
        public bool extentionFees = false;
        public string estimatedExtentionFees = string.Empty;
        public bool restorationFees = false;
        public string estimatedRestorationFees = string.Empty;

    }
    #endregion

    #region D5

    /// <summary>
    /// Same fields as P5LateLodgementObject, with class4Signature kept as text.
    /// </summary>
    public class D5LateLodgementObject
    {
        public string applicationNumber = string.Empty;
        public string applicationDate = string.Empty;
        public bool useOfficeData = false;
        public string uniqueReference = string.Empty;
        public string title = string.Empty;
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public RecordAttachmentsObject[] recAttachments = null;
        public string recordStatus = string.Empty;
        public string class4Signature = string.Empty;
    }

    public class D5LateLodgementObjectArray
    {
        public BatchObject batchObj = null;
        public D5LateLodgementObject[] d5ArrayObj = null;
    }

    public class D5TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion

    #region P2-7, 25-26

    /// <summary>
    /// Holds classification numbers as an IPCNumberObject array, while D8PObject and the design and
    /// mark classes use a single string.
    /// </summary>
    public class P2RegisterObject
    {      
        public string provApplicationNumber = string.Empty;
        public string provisionalLodgingDate = string.Empty;
        public IPCNumberObject[] internationalClassificationNumber = null;
        public ApplicantObject[] applicantSubstituted = null;
        public ApplicantObject[] assignees = null;
        public ApplicantObject[] inventors = null;
        public PriorityObject[] priority = null;
        public string additionToPatentNo = string.Empty;
        public string freshApplicationBasedOn = string.Empty;
        public string dateOfAnyChange = string.Empty;
        
    }
    
    public class P4RequestToRegistrarObject
    {
        public TransactionDetailsObject[] transactionDetails = null;
    }

    public class P8PublicationObject
    {
        public string patentAbstract = string.Empty;
        public bool displayDevice = false;
        public DrawingObject drawing = null;
        public bool displayAbstractDevice = false;
        public DrawingObject abstractDrawing = null;
        public RecordAttachmentsObject[] recAttachments = null;           
    }

    /// <summary>
    /// Like P1ProvisionalObject, but with p7SpecificationLodged and a P8PublicationObject where the
    /// provisional form has p6SpecificationLodged and no publication object.
    /// </summary>
    public class P1CompleteObject
    {
        public string uniqueReference = string.Empty;
        public string applicationNumber = string.Empty;
        public string patentTitle = string.Empty;
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public bool p2RegisterLodged = false;
        public bool p3DeclarationLodged = false;
        public bool p4RequestToRegistrarLodged = false;
        public bool p7SpecificationLodged = false;
        public bool p8PublicationLodged = false;
        public bool p26StatementLodged = false;
        public RecordAttachmentsObject[] recAttachments = null;
        public P2RegisterObject p2Register = null;
        public P4RequestToRegistrarObject p4RequestToRegistrar = null;
        public P8PublicationObject p8Publication = null;
        public string recordStatus = string.Empty;
        public string specificationPages = string.Empty;
        public string drawingPages = string.Empty;
    }

    public class PTCostRefObject
    {
        public string uniqueReference = string.Empty;
        public string fileCost = string.Empty;
    }

    /// <summary>
    /// P1CompleteObjectArray, P25PCTObjectArray and P1ProvisionalObjectArray all name their record
    /// array pt1ArrayObj.
    /// </summary>
    public class P1CompleteObjectArray
    {
        public BatchObject batchObj = null;
        public P1CompleteObject[] pt1ArrayObj = null;
    }

    /// <summary>
    /// Mirrors P1CompleteObject and adds the PCT number, international filing date, priority date
    /// and a filedInEnglish flag.
    /// </summary>
    public class P25PCTObject
    {
        public string uniqueReference = string.Empty;
        public string pctNumber = string.Empty;
        public string applicationNumber = string.Empty;
        public string patentTitle = string.Empty;
        public string internationalFilingDate = string.Empty;
        public string priorityDate = string.Empty;
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public bool filedInEnglish = false;
        public bool p2RegisterLodged = false;
        public bool p3DeclarationLodged = false;
        public bool p4RequestToRegistrarLodged = false;
        public bool p7SpecificationLodged = false;
        public bool p8PublicationLodged = false;
        public bool p26StatementLodged = false;
        public RecordAttachmentsObject[] recAttachments = null;
        public P2RegisterObject p2Register = null;
        public P4RequestToRegistrarObject p4RequestToRegistrar = null;
        public P8PublicationObject p8Publication = null;
        public string recordStatus = string.Empty;

        public string specificationPages = string.Empty;
        public string drawingPages = string.Empty;
    }

    public class P25PCTObjectArray
    {
        public BatchObject batchObj = null;
        public P25PCTObject[] pt1ArrayObj = null;
    }

    public class P1ProvisionalObject
    {
        public string uniqueReference = string.Empty;
        public string applicationNumber = string.Empty;
        public string patentTitle = string.Empty;
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public bool p2RegisterLodged = false;
        public bool p3DeclarationLodged = false;
        public bool p4RequestToRegistrarLodged = false;
        public bool p6SpecificationLodged = false;
        public bool p26StatementLodged = false;
        public RecordAttachmentsObject[] recAttachments = null;
        public P2RegisterObject p2Register = null;
        public P4RequestToRegistrarObject p4RequestToRegistrar = null;
        public string recordStatus = string.Empty;
        public string specificationPages = string.Empty;
        public string drawingPages = string.Empty;
    }

    public class P1ProvisionalObjectArray
    {
        public BatchObject batchObj = null;
        public P1ProvisionalObject[] pt1ArrayObj = null;
    }

    #endregion

    #region P8, P10

    /// <summary>
    /// Holds its classification numbers as an IPCNumberObject array and its images as DrawingObject
    /// values, while D8PObject uses a string and Image fields.
    /// </summary>
    public class P8PObject
    {
        public string applicationNumber = string.Empty;

        public string patentTitle = string.Empty;

        public ApplicantObject[] applicant = null;

        public ApplicantObject addressForService = null;

        public IPCNumberObject[] internationalClassificationNumber = null;

        public ApplicantObject[] inventors = null;

        public PriorityObject[] priority = null;
        public string patentAbstract = string.Empty;
        public bool displayDevice = false;
        public DrawingObject drawing = null;
        public bool displayAbstractDevice = false;
        public DrawingObject abstractDrawing = null;

        public string recordStatus = string.Empty;
        public string filingDate = string.Empty;
        public string acceptanceDate = string.Empty;


    }

    public class P8PObjectArray
    {
        public BatchObject batchObj = null;
        public P8PObject[] p8ArrayObj = null;
    }

    /// <summary>
    /// feesPayable is an array here, as in D10, so several renewal years can be listed per record.
    /// </summary>
    public class P10RestoreRenewObject
    {
        public string applicationNumber = string.Empty;
        public bool useOfficeData = false;
        public string uniqueReference = string.Empty;
        public string comments = string.Empty;
        public string title = string.Empty;
        public P10FeesPayableObject[] feesPayable = null;

        public ApplicantObject[] applicant = null;

        public ApplicantObject addressForService = null;
        public RecordAttachmentsObject[] recAttachments = null;
        public string recordStatus = string.Empty;

    }

    public class P10RestoreRenewObjectArray
    {
        public BatchObject batchObj = null;
        public P10RestoreRenewObject[] p10ArrayObj = null;
    }

    public class P10TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }

    /// <summary>
    /// Same shape as D10FeesPayableObject: each bool is followed by its estimated amount as text.
    /// </summary>
    public class P10FeesPayableObject
    {
        public string renewalYear = string.Empty;
        public bool renewalFees = false;
        public string estimatedRenewalFees = string.Empty;
        public bool extentionFees = false;
        public string estimatedExtentionFees = string.Empty;
        public bool restorationFees = false;
        public string estimatedRestorationFees = string.Empty;

    }

    #endregion

    #region P5, P27

    /// <summary>
    /// Same fields as D5LateLodgementObject.
    /// </summary>
    public class P5LateLodgementObject
    {
        public string applicationNumber = string.Empty;
        public string applicationDate = string.Empty;
        public bool useOfficeData = false;
        public string uniqueReference = string.Empty;
        public string title = string.Empty;
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public RecordAttachmentsObject[] recAttachments = null;
        public string recordStatus = string.Empty;
        public string class4Signature = string.Empty;
        
    }

    public class P5LateLodgementObjectArray
    {
        public BatchObject batchObj = null;
        public P5LateLodgementObject[] p5ArrayObj = null;
    }

    public class P5TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }

    #endregion

    #region TM1,TM1a

    /// <summary>
    /// One mark record; requestSeries and seriesKey are separate fields, so a key can be set while
    /// the flag is false.
    /// </summary>
    public class TM1NewMarksObject
    {
        public string uniqueReference = string.Empty;
        public string internationalClassificationNumber = string.Empty;
        public string goodsAndServices = string.Empty;
        public string denomination = string.Empty;
        public bool displayDevice = false;
        public DrawingObject drawing = null;
        public string nature = string.Empty;
        public string endorsement = string.Empty;
        public string gpaNumber = string.Empty;
        public AssociationsObject[] association = null;

        public ApplicantObject[] applicant = null;

        public ApplicantObject addressForService = null;

        public PriorityObject[] priority = null;

        public RecordAttachmentsObject[] recAttachments = null;
        public string recordStatus = string.Empty;
        public string applicationNumber = string.Empty;
        /// <summary>
        /// Starts false, as it does in TMAObject.
        /// </summary>
        public bool preserveCase = false;
        public bool requestSeries = false;
        public string seriesKey = string.Empty;
    }

    public class TM1NewMarksObjectArray
    {
        public BatchObject batchObj = null;
        public TM1NewMarksObject[] tm1ArrayObj = null;
    }

    public class TMCostRefObject
    {
        public string uniqueReference = string.Empty;
        public string fileCost = string.Empty;
    }

    #endregion

    #region TM01

    public class TM1TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion

    #region TM5

    /// <summary>
    /// One renewal or restoration record for a mark; tm2RequestToRegistrar and tm6RightsTransaction
    /// stay null unless a reader fills them.
    /// </summary>
    public class TM5RestoreRenewObject
    {
        public string applicationNumber = string.Empty;
        public bool useOfficeData = false;
        public string internationalClassificationNumber = string.Empty;
        public string denomination = string.Empty;
        public bool displayDevice = false;
        public DrawingObject drawing = null;
        public string gpaNumber = string.Empty;
        public string expiryDate = string.Empty;
        
        /// <summary>
        /// A single object rather than an array as in D10 and P10, so each record holds one set of
        /// fees.
        /// </summary>
        public TM5FeesPayableObject feesPayable = null;

        public ApplicantObject[] applicant = null;

        public ApplicantObject addressForService = null;

        public RecordAttachmentsObject[] recAttachments = null;
        
        public string recordStatus = string.Empty;

        public string comments = string.Empty;
        public TM2RequestToRegistrarObject tm2RequestToRegistrar = null;
        public TM6RightsTransactionObject tm6RightsTransaction = null;

    }

    public class TM2RequestToRegistrarObject
    {
        public TransactionDetailsObject[] transactionDetails = null;
    }

    public class TM6RightsTransactionObject
    {
        public RightsTransactionDetailsObject[] rightsTransactionDetails = null;
    }

    public class TM5RestoreRenewObjectArray
    {
        public BatchObject batchObj = null;
        public TM5RestoreRenewObject[] tm5ArrayObj = null;
    }
    #endregion

    #region TM5Type

    public class TM5TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }

    /// <summary>
    /// Has additionalFees in place of the extension fields and no renewalYear, unlike the D10 and
    /// P10 fee classes.
    /// </summary>
    public class TM5FeesPayableObject
    {
        public bool renewalFees = false;
        public string estimatedRenewalFees = string.Empty;
        public bool additionalFees = false;
        public string estimatedAdditionalFees = string.Empty;
        public bool restorationFees = false;
        public string estimatedRestorationFees = string.Empty;

    }
    #endregion

    /// <summary>
    /// DetailedRF3Validation returns one of these and appends each problem to errorMessage, ending
    /// each with "\n\r"; noError starts false and errorType starts empty.
    /// </summary>
    public class xmlValidationObject
    {
        public string errorType = string.Empty;
        public bool noError = false;
        public string errorMessage = string.Empty;
    }

    #region TMA

    public class TMAObject
    {
        public string internationalClassificationNumber = string.Empty;
        public string goodsAndServices = string.Empty;
        public string applicationNumber = string.Empty;
        /// <summary>
        /// Starts true, unlike every other useOfficeData field in this file, which starts false.
        /// </summary>
        public bool useOfficeData = true;
        public string description = string.Empty;
        public AssociationsObject[] association = null;
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        public bool displayDevice = false;
        public bool preserveCase = false;
        public DrawingObject drawing = null;
        public string denomination = string.Empty;
        public PriorityObject[] priority = null;
        public string endorsement = string.Empty;
        public string filingDate = string.Empty;
        public string recordStatus = string.Empty;
        
    }

    /// <summary>
    /// Pairs a BatchObject with the TMA records, in the same pattern as the other *Array classes.
    /// </summary>
    public class TMAObjectArray
    {
        public BatchObject batchObj = null;
        public TMAObject[] tmaArrayObj = null;
    }
#endregion
}

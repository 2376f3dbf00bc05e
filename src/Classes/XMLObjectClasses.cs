/*
 * Plain data classes that carry one batch of records in memory: each *Array class pairs a
 * BatchObject header with an array of per-record objects, and the record objects nest applicant,
 * priority, drawing, attachment, transaction and fee objects. None of the classes has methods or
 * constructors beyond field initialisers, so every string field starts as string.Empty, every int
 * as 0, every boolean as false (except TMAObject.useOfficeData, which starts true) and every array
 * or object reference as null. In the shown parser, GetRF3ObjectArray fills D8PObject and
 * D8PObjectArray, and DetailedRF3Validation returns its findings in an xmlValidationObject.
 */
namespace TorteVik.Classes
{
    #region Rf1
    #region rf1
    /// <summary>
    /// One RF1 record. Each *Lodged flag sits beside the object holding that form's data
    /// (rf2RegisterLodged with rf2Register, rf3PublicationLodged with rf3Publication,
    /// rf4RequestToRegistrarLodged with rf4RequestToRegistrar), but nothing here keeps flag and
    /// object in step, and rf9DeclarationLodged has no companion object.
    /// </summary>
    public class RF1NewCopyrightObject
    {
        public string uniqueReference = string.Empty;
        public string mainTitle = string.Empty;
        public bool isColour = false;
        public string category = string.Empty;
        public string language = string.Empty;
        public string totalRunningTime = string.Empty;
        /// <summary>
        /// Holds one RFTitleObject per title; it is null, not an empty array, until something
        /// assigns it.
        /// </summary>
        public RFTitleObject[] title = null;
        public bool rf2RegisterLodged = false;
        public bool rf3PublicationLodged = false;
        public bool rf4RequestToRegistrarLodged = false;
        public bool rf9DeclarationLodged = false;
        public ApplicantObject[] applicant = null;
        /// <summary>
        /// A single ApplicantObject, unlike the applicant array above, so a record carries at most
        /// one address for service.
        /// </summary>
        public ApplicantObject addressForService = null;
        public RF2RegisterObject rf2Register = null;
        public RF3PublicationObject rf3Publication = null;
        public RF4RequestToRegistrarObject rf4RequestToRegistrar = null;
        public RecordAttachmentsObject[] recAttachments = null;
        /// <summary>
        /// Text fields such as recordStatus and applicationNo start as string.Empty, so reading
        /// them before assignment gives "" rather than null.
        /// </summary>
        public string recordStatus = string.Empty;
        public string applicationNo = string.Empty;

    }
    #endregion rf1
    #region rf2

    /// <summary>
    /// Register changes for an RF1 record: substituted applicants, name changes and assignees, each
    /// an array that stays null until assigned, plus free-text remarks.
    /// </summary>
    public class RF2RegisterObject
    {
        public ApplicantObject[] applicantSubstituted = null;
        public NameChangeObject[] namesChanged = null;
        public ApplicantObject[] assignees = null;
        public string remarks = string.Empty;
    }
    
    
#endregion rf2
    #region rf3
    /// <summary>
    /// specimenLodged and previewRequested start false; filmAbstract and viewPlacesConditions are
    /// plain text with no length or format rule here.
    /// </summary>
    public class RF3PublicationObject
    {
        public string filmAbstract = string.Empty;
        public string viewPlacesConditions = string.Empty;
        public bool specimenLodged = false;
        public bool previewRequested = false;
    }
    #endregion rf3
    #region rf4
    /// <summary>
    /// Wraps a single TransactionDetailsObject array; D4RequestToRegistrarObject,
    /// P4RequestToRegistrarObject and TM2RequestToRegistrarObject have the same one-field shape.
    /// </summary>
    public class RF4RequestToRegistrarObject
    {
        public TransactionDetailsObject[] transactionDetails = null;
    }
    #endregion rf4
    #region rf1
    /// <summary>
    /// Batch container: one BatchObject header plus the records of that batch. The header keeps its
    /// own recordCount, and nothing here checks that count against the array length.
    /// </summary>
    public class RF1NewCopyrightObjectArray
    {
        public BatchObject batchObj = null;
        public RF1NewCopyrightObject[] rf1ArrayObj = null;
    }
    #endregion rf1
    #region rf2
    /// <summary>
    /// dateRegistered is kept as text, so no date format is enforced when it is set.
    /// </summary>
    public class NameChangeObject
    {
        public string name = string.Empty;
        public string dateRegistered = string.Empty;
    }

    /// <summary>
    /// Date and place of first publication, both as text.
    /// </summary>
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
    /// <summary>
    /// Holds only a name; RFTitleObject uses it for producers, directors and players, while authors
    /// use the fuller ApplicantObject.
    /// </summary>
    public class PersonPlayerObject
    {
        public string name = string.Empty;
    }
    /// <summary>
    /// runningTime here belongs to one title and is separate from totalRunningTime on
    /// RF1NewCopyrightObject; nothing sums the titles into the total.
    /// </summary>
    public class RFTitleObject
    {
        public string titleName = string.Empty;
        public string runningTime = string.Empty;
        public ApplicantObject[] author = null;
        public PersonPlayerObject[] producer = null;
        public PersonPlayerObject[] director = null;
        public PersonPlayerObject[] player = null;
        /// <summary>
        /// firstPublication and making are single nested objects, null until assigned.
        /// </summary>
        public FirstPublicationObject firstPublication = null;
        public MakingObject making = null;
        public string dateLawfullyPublic = string.Empty;
        public string storyLine = string.Empty;

    }

    /// <summary>
    /// Pairs a record's uniqueReference with its cost as text; DSCostRefObject, PTCostRefObject and
    /// TMCostRefObject have exactly the same two fields.
    /// </summary>
    public class RFCostRefObject
    {
        public string uniqueReference = string.Empty;
        public string fileCost = string.Empty;
    }
    #endregion rf2
    #region rf1
    /// <summary>
    /// A type name with an integer recordCount starting at 0. D10TypeObject, D5TypeObject,
    /// P10TypeObject, P5TypeObject, P4TypeObject, TM1TypeObject and TM5TypeObject share this shape,
    /// whereas BatchObject's recordCount is compared as a string in DetailedRF3Validation.
    /// </summary>
    public class RF1TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion rf1
    #endregion RF1

    #region DS1
    #region d1
    public class DSCostRefObject
    {
        public string uniqueReference = string.Empty;
        public string fileCost = string.Empty;
    }

    /// <summary>
    /// One design record. d2RegisterLodged, d4RequestToRegistrarLodged, d6DefinitiveLodged and
    /// d8PublicationLodged each have a matching nested object that stays null until assigned;
    /// d3DeclarationLodged has none.
    /// </summary>
    public class D1NewDesignObject
    {
        public string uniqueReference = string.Empty;
        public string applicationNo = string.Empty;
        public ApplicantObject[] applicant = null;
        public string designType = string.Empty;
        public string articles = string.Empty;
        /// <summary>
        /// Articles and classification are single strings here, not arrays.
        /// </summary>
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
        /// Page and sheet counts are held as text, so both "" and non-numeric values can be stored.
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
    /// Statement texts plus drawings and a separate attachments array, kept apart from the
    /// record-level recAttachments of D1NewDesignObject.
    /// </summary>
    public class D6StatementObject
    {
        public string definitiveStatement = string.Empty;

        public string explanatoryStatement = string.Empty;
        public DrawingObject[] drawings = null;
        public RecordAttachmentsObject[] recAttachments = null;

    }
    /// <summary>
    /// displayDevice with drawing, and displayAbstractDevice with abstractDrawing, are separate
    /// fields; nothing here requires a drawing to exist when its flag is true.
    /// </summary>
    public class D8PublicationObject
    {
        public string designAbstract = string.Empty;
        public bool displayDevice = false;
        public DrawingObject drawing = null;
        public bool displayAbstractDevice = false;
        public DrawingObject abstractDrawing = null;
        public RecordAttachmentsObject[] recAttachments = null;
    }

    #endregion d1
    #region ds10
    public class D1NewDesignObjectArray
    {
        public BatchObject batchObj = null;
        public D1NewDesignObject[] ds1ArrayObj = null;
    }
    #endregion ds10

    #region D8P
    #region D8
    /// <summary>
    /// One patApplication element as read by GetRF3ObjectArray. There, applicationNo and
    /// applicationNumber both land in applicationNumber, the class elements are joined with
    /// semicolons and passed through CleanUpValues into internationalClassificationNumber, and the
    /// two images are decoded from base64. addressForService and recordStatus are not assigned by
    /// that parser, so they stay null and "".
    /// </summary>
    public class D8PObject
    {
        public string applicationNumber = string.Empty;
        public string filingDate = string.Empty;
        public string acceptanceDate = string.Empty;
        public string internationalClassificationNumber = string.Empty;
        public string patentTitle = string.Empty;
        public string patentAbstract = string.Empty;
        /// <summary>
        /// The parser sets this true only for the text "true" or "1"; any other text, including
        /// "True", leaves it false.
        /// </summary>
        public bool displayAbstractImage = false;
        public string abstractImageFileType = string.Empty;
        /// <summary>
        /// A decoded image, not the base64 text; the file type is stored separately in
        /// abstractImageFileType, and the image stays null when the element is absent.
        /// </summary>
        public System.Drawing.Image abstractImage = null;
        public bool displayDevice = false;
        public string deviceFileType = string.Empty;
        public System.Drawing.Image device = null;
        public string deviceViewDescription = string.Empty;
        /// <summary>
        /// Filled from the applicants element with one entry per child node; stays null when the
        /// record has no applicants element.
        /// </summary>
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;
        /// <summary>
        /// Inventors use ApplicantObject too, but the parser fills only their name.
        /// </summary>
        public ApplicantObject[] inventors = null;
        public PriorityObject[] priority = null;
        public string recordStatus = string.Empty;
    }
    /// <summary>
    /// Result of GetRF3ObjectArray: batchObj stays null when the file has no batchDetails element,
    /// and d8ArrayObj is an empty array, not null, when pat_applications has no patApplication
    /// children.
    /// </summary>
    public class D8PObjectArray
    {
        public BatchObject batchObj = null;
        public D8PObject[] d8ArrayObj = null;
    }
    #endregion d8
    #endregion d8
    #region D10
    /// <summary>
    /// Restore or renew record for a design. feesPayable is an array of D10FeesPayableObject, each
    /// with its own renewalYear, unlike TM5RestoreRenewObject, which holds a single fee object.
    /// </summary>
    public class D10RestoreRenewObject
    {
        public bool useOfficeData = false;
        public string applicationNumber = string.Empty;
        public string uniqueReference = string.Empty;
        public string articles = string.Empty;
        public string locarnoClass = string.Empty;
        public string designType = string.Empty;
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
    #endregion
    #region d10tm1
    public class D10TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion d10tm1
    #region d10
    /// <summary>
    /// Each boolean marks a fee as selected and sits beside its estimate held as text; nothing here
    /// ties a true flag to a non-empty estimate. P10FeesPayableObject has the same fields.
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


    #endregion d10

    #region DS5
    /// <summary>
    /// Late-lodgement record for a design; P5LateLodgementObject has identical fields.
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
    #endregion ds5
    #region ds5tm1
    public class D5TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion ds5tm1
    #endregion DS1

    #region P1

    #region Register
    #region p2
    /// <summary>
    /// Here internationalClassificationNumber is an array of IPCNumberObject, whereas D8PObject and
    /// TM1NewMarksObject keep classification as one string. The dates are plain text.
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
    #endregion p2
    #endregion Register

    #region Request to Registrar
    #region p4
    public class P4RequestToRegistrarObject
    {


        public TransactionDetailsObject[] transactionDetails = null;
    }
    #endregion p4
    #endregion Request to Registrar

    #region Publication
    #region p8
    /// <summary>
    /// Same fields as D8PublicationObject, except that the abstract is named patentAbstract instead
    /// of designAbstract.
    /// </summary>
    public class P8PublicationObject
    {


        public string patentAbstract = string.Empty;
        public bool displayDevice = false;
        public DrawingObject drawing = null;
        public bool displayAbstractDevice = false;
        public DrawingObject abstractDrawing = null;
        public RecordAttachmentsObject[] recAttachments = null;
    }
    #endregion P8
    #endregion Publication
    #region pt1
    /// <summary>
    /// One complete patent record. p2RegisterLodged, p4RequestToRegistrarLodged and
    /// p8PublicationLodged pair with p2Register, p4RequestToRegistrar and p8Publication;
    /// p3DeclarationLodged, p7SpecificationLodged and p26StatementLodged have no nested object.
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
        /// <summary>
        /// Page counts are text, as in the design record.
        /// </summary>
        public string specificationPages = string.Empty;
        public string drawingPages = string.Empty;


    }


    public class PTCostRefObject
    {
        public string uniqueReference = string.Empty;
        public string fileCost = string.Empty;
    }

    #endregion pt1
    #region p1
    public class P1CompleteObjectArray
    {
        public BatchObject batchObj = null;
        public P1CompleteObject[] pt1ArrayObj = null;
    }
    #endregion p1

    #region pt25
    
    /// <summary>
    /// PCT record with the same lodgement flags and nested objects as P1CompleteObject, plus
    /// pctNumber, internationalFilingDate, priorityDate and filedInEnglish, which starts false.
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
    /// <summary>
    /// The record array is named pt1ArrayObj, like those of P1CompleteObjectArray and
    /// P1ProvisionalObjectArray, but its elements are P25PCTObject.
    /// </summary>
    public class P25PCTObjectArray
    {
        public BatchObject batchObj = null;
        public P25PCTObject[] pt1ArrayObj = null;
    }
    #endregion pt25

    #region pt6
    /// <summary>
    /// Provisional patent record: it has p6SpecificationLodged in place of the p7 and p8 flags and
    /// no p8Publication object.
    /// </summary>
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
    #endregion pt6

    #region P8
    /// <summary>
    /// Patent publication record. Compared with D8PObject, classification is an IPCNumberObject
    /// array, the images are DrawingObject values rather than decoded System.Drawing.Image, and the
    /// flags are displayDevice and displayAbstractDevice.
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
    /// <summary>
    /// DetailedRF3Validation reads batchObj.batchNumber and batchObj.recordCount from this
    /// container; if batchObj is null, those reads throw and that method returns the exception
    /// message as its only error.
    /// </summary>
    public class P8PObjectArray
    {
        public BatchObject batchObj = null;
        public P8PObject[] p8ArrayObj = null;
    }

    #endregion p8

    #region pt10
    /// <summary>
    /// Patent restore or renew record; comments and title are free text, and feesPayable is an
    /// array, as in the design version.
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
    #endregion pt10
    #region p10tm1
    public class P10TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion p10tm1
    #region p10
    /// <summary>
    /// Same fields as D10FeesPayableObject: renewalYear as text and three flag and estimate pairs.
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


    #endregion p10

    #region p5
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
    #endregion p5
    #region p5tm1
    public class P5TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion p5tm1

    #region pt4
    /// <summary>
    /// Patent request record that holds its own transactionDetails array, plus patentStatus,
    /// patentType, tyAppli and idProc, all text that starts empty.
    /// </summary>
    public class P4RequestObject
    {
        public string applicationNumber = string.Empty;
        public string applicationDate = string.Empty;
        public string acceptanceDate = string.Empty;
        public bool useOfficeData = false;
        public string uniqueReference = string.Empty;
        public string title = string.Empty;
        public TransactionDetailsObject[] transactionDetails = null;
        public ApplicantObject[] applicant = null;
        public ApplicantObject addressForService = null;

        public string recordStatus = string.Empty;
        public string patentStatus = string.Empty;
        public string class4Signature = string.Empty;
        public string tyAppli = string.Empty;
        public string patentType = string.Empty;
        public string idProc = string.Empty;
    }
    public class P4RequestObjectArray
    {
        public BatchObject batchObj = null;
        public P4RequestObject[] p4ArrayObj = null;
    }
    #endregion pt4
    #region pt4
    public class P4TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion pt4
    #endregion P1

    #region TM1
    #region tm1
    /// <summary>
    /// New trade mark record. drawing sits beside displayDevice and seriesKey beside requestSeries,
    /// and preserveCase starts false; association and priority are arrays that stay null until
    /// assigned.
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
        public bool preserveCase = false;
        public bool requestSeries = false;
        public string seriesKey = string.Empty;
    }
    #endregion tm1
    #region tm1
    public class TM1NewMarksObjectArray
    {
        public BatchObject batchObj = null;
        public TM1NewMarksObject[] tm1ArrayObj = null;
    }
    #endregion tm1
    #region tm1
    public class TMCostRefObject
    {
        public string uniqueReference = string.Empty;
        public string fileCost = string.Empty;
    }
    #endregion tm1
    #region tm1
    public class TM1TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion tm1
    #endregion TM1

    #region TM5
    #region tm5

    /// <summary>
    /// Trade mark restore or renew record. Unlike the design and patent versions, feesPayable is a
    /// single TM5FeesPayableObject, and two more nested objects, tm2RequestToRegistrar and
    /// tm6RightsTransaction, start null.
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
        /// <summary>
        /// expiryDate is text; nothing here parses it.
        /// </summary>
        public string expiryDate = string.Empty;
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
    /// <summary>
    /// Uses RightsTransactionDetailsObject, a type separate from the TransactionDetailsObject used
    /// by the request-to-registrar wrappers.
    /// </summary>
    public class TM6RightsTransactionObject
    {
        public RightsTransactionDetailsObject[] rightsTransactionDetails = null;
    }

    public class TM5RestoreRenewObjectArray
    {
        public BatchObject batchObj = null;
        public TM5RestoreRenewObject[] tm5ArrayObj = null;
    }
    #endregion tm5

    #region tm5
    public class TM5TypeObject
    {
        public string typeName = string.Empty;
        public int recordCount = 0;
    }
    #endregion tm5

    #region tm5
    /// <summary>
    /// Has additionalFees where the design and patent fee objects have extension fees, and carries
    /// no renewalYear.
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
    #endregion Tm5

    #region Validation
    #region ResultOrDuplicateMatch
    /// <summary>
    /// Result of DetailedRF3Validation: errorMessage collects one line per problem, each ending in
    /// \n\r, or holds only an exception message after a failure. That method never sets noError or
    /// errorType, so they keep false and "" even when no problem was found.
    /// </summary>
    public class xmlValidationObject
    {
        public string errorType = string.Empty;
        public bool noError = false;
        public string errorMessage = string.Empty;
    }

    #endregion ResultOrDuplicateMatch
    #endregion Validation


    /// <summary>
    /// Trade mark record whose useOfficeData starts true, the only record class here where that
    /// flag defaults to true.
    /// </summary>
    public class TMAObject
    {
        public string internationalClassificationNumber = string.Empty;
        public string goodsAndServices = string.Empty;
        public string applicationNumber = string.Empty;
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
        /// <summary>
        /// filingDate is held as text, like the other dates in these classes.
        /// </summary>
        public string filingDate = string.Empty;
        public string recordStatus = string.Empty;
    }
    public class TMAObjectArray
    {
        public BatchObject batchObj = null;
        /// <summary>
        /// Same header-plus-records shape as the other *Array classes; tmaArrayObj stays null until
        /// assigned.
        /// </summary>
        public TMAObject[] tmaArrayObj = null;
    }
}

/*
 * Carries a bulk XML batch from validation through upload to the remote application services,
 * keeping the status grid and the local folders in step. ValidateBulkXMLAuto checks a bulk file in
 * three stages: schema, detailed rules, then splitting. It moves the original to a backup or error
 * folder and records the outcome. UploadFile and UploadFileEJO each open a batch on their own
 * service and send every XML file in a type-plus-batch subfolder of the status folder; UploadFile
 * also prices and signs each file first. Each closes the batch only when no file failed.
 * SubmitBulkFiles, SubmitBulkFilesAuto and SubmitBulkFilesEJO call these upload methods and then
 * set the file's status, move files or write logs according to the result. AddNewXMLLog appends an
 * entry for a new file to an XML log document, creating the document when absent.
 */
#region

using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;
using TorteVik.EJournalApplicationWS;

#endregion

namespace TorteVik.Forms
{
    /// <summary>
    ///     Mother Window
    /// </summary>
    public partial class MDIParentMain : Form
    {
        /// <summary>
        ///     Validate a multiple XML function
        /// </summary>
        /// <param name="p_xmlFileName">file name to validate</param>
        /// <param name="p_fileStatus">file status</param>
        /// <param name="p_fileType">file type</param>
        /// <param name="p_batchNo">batch no.</param>
        /// <returns>error message</returns>
        private string ValidateBulkXMLAuto(string p_xmlFileName, string p_fileStatus, string p_fileType,
            string p_batchNo)
        {
            // errorMessage is overwritten by each stage that runs, so the text returned comes from
            // the last stage reached.
            var errorMessage = "";
            var valStatus = true;
            var cXMLObj = new xmlValidationObject();

            // The file name is appended to the status folder path with no separator inserted, so
            // the folder path is used as a prefix exactly as GetFolderPathFromStatus returns it.
            var sourceFile = cm.GetFolderPathFromStatus(p_fileStatus) + p_xmlFileName;

            // This check sits before the try block. When the file is absent the method returns at
            // once, without calling EnableDisable, writing any log or changing the file's status.
            if (!File.Exists(sourceFile))
            {
                return "The file you are refering to has been manually moved from its folder.";
            }
            try
            {
                // EnableDisable(false) here pairs with EnableDisable(true) in the finally block,
                // which runs even when a stage throws. There is no catch here, so such an
                // exception still reaches the caller.
                EnableDisable(false);
                // The namespace and the schema location are both looked up by file type, so every
                // file of one type is checked against the same schema pair.
                var p_namespace = cm.GetSchemaSpaceURI(p_fileType, "namespace");
                var p_schemaURL = cm.GetSchemaSpaceURI(p_fileType, "URI");

                // Stage one is schema validation. Its status chooses between the nested success
                // path and the last else branch, and its message is kept in case that else branch
                // runs.
                var valResult = vXML.validateXml(sourceFile, p_namespace, p_schemaURL);
                errorMessage = valResult.errorMessage;
                valStatus = valResult.valStatus;

                if (valStatus)
                {
                    // Stage two runs only after the schema check passed. An empty errorMessage on
                    // its result is the only success test used, and its message replaces the
                    // schema stage's message even when empty.
                    cXMLObj = vXML.DetailedValidationPost(sourceFile, p_fileType, GlobalVariables.userPKID);
                    errorMessage = cXMLObj.errorMessage;
                    if (cXMLObj.errorMessage == "")
                    {
                        //Split bulk xml file
                        var splitReturn = vXML.XMLSplitting(sourceFile, p_fileType, p_fileStatus);

                        // Stage three: an empty string from XMLSplitting means the split
                        // succeeded. Any other text is treated as the error and becomes the
                        // returned message.
                        if (splitReturn == "")
                        {
                            // On full success the original bulk file leaves the status folder for
                            // the verified backup folder, and only after that move is its status
                            // set to Validated.
                            fs.MoveFile(cm.GetFolderPathFromStatus(p_fileStatus), p_xmlFileName,
                                cm.GetConfig(LocalFolders.verifiedBackUp.ToString()));
                            UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Validated");
                        }
                        else
                        {
                            // All three failure branches follow the same order. They append to the
                            // local error log, mark the file XML Error, move it into the error
                            // directory, and finally report to the remote log service.
                            cm.AddErrorLog(
                                cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                                cm.GetConfig(XMLFileNames.errorLogFile.ToString()), p_xmlFileName, p_fileType,
                                "Error validation XML file : " + p_xmlFileName + ".  " + splitReturn);
                            // The split message replaces the empty message left by stage two, so a
                            // non-empty string reaches the caller.
                            errorMessage = splitReturn;
                            UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "XML Error");
                            fs.MoveFile(cm.GetFolderPathFromStatus(p_fileStatus), p_xmlFileName,
                                cm.GetConfig(LocalFolders.errorDirectory.ToString()));
                            // Failures of the remote log call are swallowed. A service outage
                            // therefore changes neither the returned message nor the local log,
                            // status and move already done.
                            try
                            {
                                var AddUpdateLogService = new ApplicationServicesSoapClient();
                                // SecurityProtocol is a process-wide ServicePointManager setting.
                                // It is assigned here, before the AddErrorLog request, so that
                                // request is made over TLS 1.2.
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                AddUpdateLogService.AddErrorLog(GlobalVariables.userAccount,
                                    GlobalVariables.userAccountPWD, "",
                                    "Error catched in the specific method." + p_xmlFileName + " - " + splitReturn,
                                    "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(),
                                    GlobalVariables.servKey);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        // Stage two failure: errorMessage already holds cXMLObj.errorMessage from
                        // the assignment above, so that same text is logged, reported and
                        // returned.
                        cm.AddErrorLog(
                            cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                            cm.GetConfig(XMLFileNames.errorLogFile.ToString()), p_xmlFileName, p_fileType,
                            "Error validation XML file : " + p_xmlFileName + ".  " + cXMLObj.errorMessage);
                        UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "XML Error");
                        fs.MoveFile(cm.GetFolderPathFromStatus(p_fileStatus), p_xmlFileName,
                            cm.GetConfig(LocalFolders.errorDirectory.ToString()));
                        try
                        {
                            var AddUpdateLogService = new ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            AddUpdateLogService.AddErrorLog(GlobalVariables.userAccount,
                                GlobalVariables.userAccountPWD, "",
                                "Error catched in the specific method." + p_xmlFileName + ".  " + cXMLObj.errorMessage,
                                "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(),
                                GlobalVariables.servKey);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    // Schema failure: the message from validateXml is logged locally, reported
                    // remotely and returned unchanged, and the file goes to the error directory.
                    cm.AddErrorLog(
                        cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                        cm.GetConfig(XMLFileNames.errorLogFile.ToString()), p_xmlFileName, p_fileType,
                        "Error validation XML file : " + p_xmlFileName + ".  " + errorMessage);
                    UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "XML Error");
                    fs.MoveFile(cm.GetFolderPathFromStatus(p_fileStatus), p_xmlFileName,
                        cm.GetConfig(LocalFolders.errorDirectory.ToString()));
                    try
                    {
                        var AddUpdateLogService = new ApplicationServicesSoapClient();
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        AddUpdateLogService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                            "Error catched in the specific method." + p_xmlFileName + ".  " + errorMessage,
                            "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(),
                            GlobalVariables.servKey);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                EnableDisable(true);
            }

            // The value returned is the message of the step that failed, and is empty only when
            // every step succeeded.
            return errorMessage;
        }

        /// <summary>
        ///     Submit files function
        /// </summary>
        /// <param name="p_xmlFileName">file name to submit</param>
        /// <param name="p_xmlBatchNo">batch no.</param>
        /// <param name="p_xmlFileType">file type</param>
        /// <param name="createDate">created date</param>
        /// <param name="recCount">record count</param>
        /// <param name="p_xmlFileStatus">file status</param>
        /// <returns>status of submission</returns>
        private StringTransactionResponse UploadFile(string p_xmlFileName, string p_xmlBatchNo, string p_xmlFileType,
            string createDate, int recCount, string p_xmlFileStatus)
        {
            // response is the only result. Every failure path below sets noError false and an
            // errorMessage, but only the start and finish failures and the catch set retryFile.
            var response = new StringTransactionResponse();
            var uploadResult = new operationResponse();
            // fileCost and p_uniqueReference are declared outside the file loop. For a file type
            // with no case in the switch, both stay empty strings for every file in the batch.
            var fileCost = "";
            var p_uniqueReference = "";

            try
            {
                // The transaction code is derived from the file type and is passed only to
                // StartBatchUpload.
                var transCode = cm.GetTransCode(p_xmlFileType);
                // File type and batch number are appended directly to the status folder path. For
                // example, status folder F, type TM1 and batch 42 give F + "TM142", with no
                // trailing separator. physicalFilePath below joins this straight to each file
                // name.
                var folderPath = cm.GetFolderPathFromStatus(p_xmlFileStatus) + p_xmlFileType + p_xmlBatchNo;
                var applicationWS = new ApplicationServicesSoapClient();
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var startUploadData = new StartUploadIO();

                // StartBatchUpload opens a server-side batch for the bulk file's name. It sends
                // the executing assembly version, batch number, type, creation date, upload time
                // and record count. Its BatchPKID ties each later UploadFile call and the final
                // FinishBatchUpload to this batch.
                startUploadData = applicationWS.StartBatchUpload(Path.GetFileName(p_xmlFileName),
                    GlobalVariables.userPKID,
                    GlobalVariables.userAccountPWD, transCode,
                    Assembly.GetExecutingAssembly().GetName().Version.ToString(), p_xmlBatchNo, p_xmlFileType,
                    createDate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), recCount, "CD", 1,
                    GlobalVariables.servKey);

                // If the batch cannot be opened, no file is read. The service's retryFile flag is
                // passed back, and the submit methods use it to choose between Validated and
                // Submission Error.
                if (startUploadData.noError)
                {
                    // Only files matching the configured XML extension in the batch subfolder are
                    // priced and uploaded.
                    var arrFiles = fs.GetFiles(folderPath, cm.GetConfig(FileExtensions.xmlFiles.ToString()));

                    // Every XML file in the batch folder is priced, signed and uploaded against
                    // the same BatchPKID. Once any file fails, response stays failed for the
                    // rest of the batch.
                    var fileFailed = false;
                    foreach (FileObject xmlFile in arrFiles)
                    {
                        var physicalFilePath = folderPath + xmlFile.FileName;

                        //For specific file types, fileCost should be determined.
                        switch (p_xmlFileType)
                        {
                            // Each case reads the cost and unique reference from the file itself
                            // through a type-specific reader. A cost that trims to empty or to "0"
                            // is replaced by a fixed default for that type; for example, a TM1
                            // file whose cost reads " 0 " is sent with cost "590".
                            case "TM1":
                                var tmCostRef = trm.GetTM1CostReference(physicalFilePath);
                                fileCost = tmCostRef.fileCost;
                                // If a reader returns a null cost, Trim throws. The outer catch
                                // then ends the whole batch with retryFile false, and the batch
                                // opened on the server is not finished.
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "590";
                                }

                                p_uniqueReference = tmCostRef.uniqueReference;
                                break;
                            case "TM5":
                                var tm5CostRef = trm.GetTM5CostReference(physicalFilePath);
                                fileCost = tm5CostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "260";
                                }

                                p_uniqueReference = tm5CostRef.uniqueReference;
                                break;
                            case "DS1":
                                var dsCostRef = dsn.GetDS1CostReference(physicalFilePath);
                                fileCost = dsCostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "240";
                                }

                                p_uniqueReference = dsCostRef.uniqueReference;
                                break;
                            case "P1C":
                                var p1cCostRef = ptn.GetP1CCostReference(physicalFilePath);
                                fileCost = p1cCostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "590";
                                }

                                p_uniqueReference = p1cCostRef.uniqueReference;
                                break;
                            case "PCT":
                                var pctCostRef = ptn.GetPCTCostReference(physicalFilePath);
                                fileCost = pctCostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "590";
                                }

                                p_uniqueReference = pctCostRef.uniqueReference;
                                break;
                            case "P1P":
                                var p1pCostRef = ptn.GetP1PCostReference(physicalFilePath);
                                fileCost = p1pCostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "60";
                                }

                                p_uniqueReference = p1pCostRef.uniqueReference;
                                break;
                            // The P05 and D05 cases share the default "50". TM1, P1C and PCT share
                            // "590"; the other types each have their own default.
                            case "P05":
                                var p05CostRef = ptn.GetP5CostReference(physicalFilePath);
                                fileCost = p05CostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "50";
                                }

                                p_uniqueReference = p05CostRef.uniqueReference;
                                break;
                            case "P10":
                                var p10CostRef = ptn.GetP10CostReference(physicalFilePath);
                                fileCost = p10CostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "410";
                                }

                                p_uniqueReference = p10CostRef.uniqueReference;
                                break;
                            case "D10":
                                var d10CostRef = dsn.GetD10CostReference(physicalFilePath);
                                fileCost = d10CostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "300";
                                }

                                p_uniqueReference = d10CostRef.uniqueReference;
                                break;
                            case "D05":
                                var d05CostRef = dsn.GetD5CostReference(physicalFilePath);
                                fileCost = d05CostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "50";
                                }

                                p_uniqueReference = d05CostRef.uniqueReference;
                                break;
                            // RF1 is read through cpn, while the other types use trm, dsn or ptn.
                            // Each reader result supplies fileCost and uniqueReference in the same
                            // way.
                            case "RF1":
                                var rfCostRef = cpn.GetRF1CostReference(physicalFilePath);
                                fileCost = rfCostRef.fileCost;
                                if (fileCost.Trim() == null || fileCost.Trim() == "" || fileCost.Trim() == "0")
                                {
                                    fileCost = "510";
                                }

                                p_uniqueReference = rfCostRef.uniqueReference;
                                break;
                        }

                        // A fresh signer and result are created for each file. Signing is done on
                        // the file at physicalFilePath before it is measured and read.
                        var signResult = new SigningResponseObject();
                        var sxml = new SignXML();

                        //Signing of XML files
                        signResult = sxml.SignWithPfxPrivateKey(physicalFilePath);


                        // When signing fails the file is skipped without being uploaded and
                        // counts as a failure.
                        if (signResult.noError)
                        {
                            // A new client is created for each file. The batch is identified by
                            // startUploadData.BatchPKID, not by the client that opened it.
                            var sendFileWS = new ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            var fileInfo = new FileInfo(physicalFilePath);
                            var fileLength = fileInfo.Length;

                            //From cast to convert into megabytes
                            var fileSize = Convert.ToDouble(fileInfo.Length / 1000000);
                            // fileSize comes from long division before conversion, so it counts
                            // whole millions of bytes rounded down. For example, 500,999,999 bytes
                            // gives 500 and is sent, while 501,000,000 gives 501 and is refused.
                            // Below this cap fileLength also fits the int that ReadBytes takes.
                            if (fileSize <= 500)
                            {
                                // The whole file is read into memory and sent as one byte array in
                                // a single UploadFile call.
                                var fileStream = new FileStream(physicalFilePath, FileMode.Open, FileAccess.Read);
                                var binReader = new BinaryReader(fileStream);
                                var binFile = binReader.ReadBytes((int) fileLength);
                                binReader.Close();

                                // Each file is sent with the batch key, its own cost and
                                // reference, the upload time, the batch number and type, and the
                                // signing certificate's serial number, friendly name and mail
                                // address.
                                uploadResult = sendFileWS.UploadFile(binFile, startUploadData.BatchPKID,
                                    Path.GetFileName(physicalFilePath), fileCost, p_uniqueReference,
                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1", p_xmlBatchNo, p_xmlFileType,
                                    signResult.serialNumber, signResult.friendlyName,
                                    signResult.certificateMail, GlobalVariables.servKey);

                                fileStream.Close();
                                fileStream.Dispose();

                                // A success never clears an earlier failure, because noError
                                // becomes !fileFailed. For example, files A accepted, B rejected,
                                // C accepted give true, false, false. errorMessage keeps B's text
                                // because later successes do not overwrite it.
                                if (uploadResult.noError)
                                {
                                    response.noError = !fileFailed;
                                }
                                else
                                {
                                    fileFailed = true;
                                    response.noError = false;
                                    response.errorMessage = uploadResult.errorMessage;
                                }
                            }
                            else
                            {
                                // An oversized file is not sent, but the loop still goes on to
                                // upload the remaining files of the batch.
                                fileFailed = true;
                                response.noError = false;
                                response.errorMessage = "The file selected exceeds the size limit for uploads.";
                            }
                        }
                        else
                        {
                            fileFailed = true;
                            response.noError = false;
                            response.errorMessage = "The file could not be signed.";
                        }
                    }

                    // The batch is closed on the server only when every upload succeeded.
                    // Otherwise the batch stays open and the caller sees noError false.
                    if (response.noError)
                    {
                        // BatchPKID arrives as a string and must parse as an int here; a
                        // FormatException falls to the outer catch. With no XML files in the
                        // folder the loop never sets noError, so finishing then depends on the
                        // value a new StringTransactionResponse starts with.
                        var stopUploadResult =
                            applicationWS.FinishBatchUpload(int.Parse(startUploadData.BatchPKID), GlobalVariables.servKey);
                        if (!stopUploadResult.noError)
                        {
                            // A failed finish is returned as not retryable, even though every file
                            // of the batch was already accepted.
                            response.retryFile = false;
                            response.noError = false;
                            response.errorMessage = stopUploadResult.errorMessage;
                        }
                    }
                }
                else
                {
                    response.retryFile = startUploadData.retryFile;
                    response.noError = false;
                    response.errorMessage = startUploadData.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the attempt with retryFile false and only its message
                // returned. Sources include the services, the cost readers, file reads and
                // BatchPKID parsing. A batch already opened on the server is left as it is.
                response.retryFile = false;
                response.noError = false;
                response.errorMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Follows UploadFile's flow against the e-journal service, but without signing or pricing.
        /// Each file is sent with empty cost and reference, together with the user, account and
        /// organisation keys instead of certificate details. The result has the same shape, so the
        /// submit method reads it the same way.
        /// </summary>
        private StringTransactionResponse UploadFileEJO(string p_xmlFileName, string p_xmlBatchNo,
            string p_xmlFileType, string createDate, int recCount, string p_xmlFileStatus)
        {
            var response = new StringTransactionResponse();
            var uploadResult = new operationResponseEJO();
            var fileCost = "";
            var p_uniqueReference = "";

            try
            {
                // The EJO transaction code lookup and folder lookup are used here in place of the
                // ones UploadFile calls.
                var transCode = cm.GetTransCodeEJO(p_xmlFileType);
                // The validation split the batch into its subfolder (type plus batch number) of the
                // status folder, as UploadFile reads it.
                var folderPath = cm.GetFolderPathFromStatusEJO(p_xmlFileStatus) + p_xmlFileType + p_xmlBatchNo;
                // This client opens and finishes the batch, while a separate client is created for
                // each file's upload inside the loop.
                var applicationWS = new ApplicationServicesEJOSoapClient();
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var startUploadData = new StartUploadIOEJO();

                startUploadData = applicationWS.StartBatchUpload(Path.GetFileName(p_xmlFileName),
                    GlobalVariables.userPKID,
                    GlobalVariables.userAccountPWD, transCode,
                    Assembly.GetExecutingAssembly().GetName().Version.ToString(), p_xmlBatchNo, p_xmlFileType,
                    createDate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), recCount, "CD", 1,
                    GlobalVariables.servKey);

                if (startUploadData.noError)
                {
                    var arrFiles = fs.GetFiles(folderPath, cm.GetConfig(FileExtensions.xmlFiles.ToString()));

                    // fileFailed works as in UploadFile: once one file fails, response stays
                    // failed for the rest of the batch, even when later files are accepted.
                    var fileFailed = false;
                    foreach (FileObject xmlFile in arrFiles)
                    {
                        var physicalFilePath = folderPath + xmlFile.FileName;

                        //For specific file types, fileCost should be determined.
                        switch (p_xmlFileType)
                        {
                            case "PTA":
                                break;
                        }

                        var applicationEJOWS = new ApplicationServicesEJOSoapClient();
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        var fileInfo = new FileInfo(physicalFilePath);
                        var fileLength = fileInfo.Length;

                        //From cast to convert into megabytes
                        var fileSize = Convert.ToDouble(fileInfo.Length / 1000000);
                        // The size check here is stricter and exclusive. With the same
                        // whole-million long division, 99,999,999 bytes gives 99 and is sent,
                        // while 100,000,000 gives 100 and is refused.
                        if (fileSize < 100)
                        {
                            var fileStream = new FileStream(physicalFilePath, FileMode.Open, FileAccess.Read);
                            var binReader = new BinaryReader(fileStream);
                            var binFile = binReader.ReadBytes((int) fileLength);
                            binReader.Close();

                            // Only the first file's upload time differs from the others; each call
                            // carries the current time, the batch key from StartBatchUpload, and
                            // the empty cost and reference.
                            uploadResult = applicationEJOWS.UploadFile(binFile, startUploadData.BatchPKID,
                                Path.GetFileName(physicalFilePath), fileCost, p_uniqueReference,
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1", p_xmlBatchNo, p_xmlFileType,
                                GlobalVariables.userPKID, GlobalVariables.userAccount, GlobalVariables.userOrgPKID,
                                GlobalVariables.servKey);

                            fileStream.Close();
                            fileStream.Dispose();

                            // The result is accumulated as in UploadFile, so the errorMessage kept
                            // is the one from the last failed file.
                            if (uploadResult.noError)
                            {
                                response.noError = !fileFailed;
                            }
                            else
                            {
                                fileFailed = true;
                                response.noError = false;
                                response.errorMessage = uploadResult.errorMessage;
                            }
                        }
                        else
                        {
                            fileFailed = true;
                            response.noError = false;
                            response.errorMessage = "The file selected exceeds the size limit for uploads.";
                        }
                    }

                    // As in UploadFile, FinishBatchUpload runs only when response.noError is still
                    // true after the loop. It uses the same int parsing of BatchPKID.
                    if (response.noError)
                    {
                        var stopUploadResult = applicationWS.FinishBatchUpload(int.Parse(startUploadData.BatchPKID),
                            GlobalVariables.servKey);
                        if (!stopUploadResult.noError)
                        {
                            response.retryFile = false;
                            response.noError = false;
                            response.errorMessage = stopUploadResult.errorMessage;
                        }
                    }
                }
                else
                {
                    response.retryFile = startUploadData.retryFile;
                    response.noError = false;
                    response.errorMessage = startUploadData.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                response.retryFile = false;
                response.noError = false;
                response.errorMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        ///     Enable or disable buttons and menus.
        /// </summary>
        /// <param name="SetEnabled"></param>
        private void EnableDisable(bool SetEnabled)
        {
            if (SetEnabled)
            {
            }
            else
            {
            }
        }




        /// <summary>
        ///     Create New Folder Function.
        /// </summary>
        /// <param name="destPath">path of the folder to create</param>
        private void CreateNewBatchFolder(string destPath)
        {
            // The folder is created only when absent, so calling this again for an existing batch
            // folder leaves any files in it in place.
            if (!Directory.Exists(destPath))
            {
                Directory.CreateDirectory(destPath);
            }
        }

        /// <summary>
        ///     Submit Multiple XML files.
        /// </summary>
        /// <param name="p_xmlFileName">filename to submit</param>
        /// <param name="p_fileStatus">file status</param>
        /// <param name="p_fileType">file type</param>
        /// <param name="p_batchNo">batchno.</param>
        /// <param name="p_recCount">record count</param>
        private void SubmitBulkFilesEJO(string p_xmlFileName, string p_fileStatus, string p_fileType, string p_batchNo,
            int p_recCount)
        {
            try
            {
                // The label is set before the upload. It is reset to Ready only when no exception
                // escapes; otherwise the catch leaves the in-progress text showing.
                statusLabelNetwork.Text = "File upload in progress...";

                // An empty createDate is passed on to StartBatchUpload unchanged, and the record
                // count comes from the caller.
                var UploadResult = UploadFileEJO(p_xmlFileName, p_batchNo, p_fileType, "", p_recCount, p_fileStatus);


                // On success the status becomes Submitted before any file is moved, so a failed
                // move leaves a Submitted status with files still in place.
                if (UploadResult.noError)
                {
                    //Update the file status grid after successfully uploading a file.
                    UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Submitted");

                    //Upon successful submission of XM, the physical XML file will be moved into its corresponding folder in the XML Submitted folder
                    var arrFiles = new ArrayList();
                    // Files are collected from the EJO status folder itself with a backslash
                    // appended and moved into the submitted EJO folder. No batch folder is created
                    // or removed here.
                    arrFiles = fs.GetFiles(cm.GetFolderPathFromStatusEJO(p_fileStatus) + "\\",
                        cm.GetConfig(FileExtensions.xmlFiles.ToString()));
                    foreach (FileObject xmlFile in arrFiles)
                    {
                        fs.MoveFile(cm.GetFolderPathFromStatusEJO(p_fileStatus) + "\\", xmlFile.FileName,
                            cm.GetConfig(LocalFolders.submittedEJODirectory.ToString()) + "\\");
                    }
                }
                else
                {
                    // A retryable failure puts the file back to Validated so it can be submitted
                    // again. Any other failure marks it Submission Error.
                    if (UploadResult.retryFile)
                    {
                        UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Validated");
                    }
                    else
                    {
                        //Update the file status grid after an error occurs when uploading a file.
                        UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Submission Error");
                    }


                    //Error in submission will be logged in the file error log.
                    cm.AddErrorLog(
                        cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                        cm.GetConfig(XMLFileNames.errorLogFile.ToString()), p_xmlFileName, p_fileType,
                        "Error submitting multiple EJournal XML files. " + UploadResult);
                    // The local log entry above and this remote report are written for retryable
                    // failures too. The response object is concatenated into the text, so what is
                    // logged is whatever its ToString returns. Remote log failures are swallowed.
                    try
                    {
                        var updateLogWS = new ApplicationServicesSoapClient();
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        updateLogWS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                            "Error catched in the specific method." + UploadResult,
                            "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(),
                            GlobalVariables.servKey);
                    }
                    catch (Exception)
                    {
                    }
                }

                statusLabelNetwork.Text = "Ready";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     Submit Multiple XML files.
        /// </summary>
        /// <param name="p_xmlFileName">file name to submit</param>
        /// <param name="p_fileStatus">file status</param>
        /// <param name="p_fileType">file type</param>
        /// <param name="p_batchNo">batch no.</param>
        /// <param name="p_recCount">record count</param>
        private void SubmitBulkFiles(string p_xmlFileName, string p_fileStatus, string p_fileType, string p_batchNo,
            int p_recCount)
        {
            try
            {
                // Label handling matches SubmitBulkFilesEJO: Ready is shown only when no exception
                // reaches the catch below.
                statusLabelNetwork.Text = "File upload in progress...";

                StringTransactionResponse UploadResult;
                UploadResult = UploadFile(p_xmlFileName, p_batchNo, p_fileType, "", p_recCount, p_fileStatus);

                // The success path runs in a fixed order. It sets status Submitted, creates the
                // submitted type-plus-batch folder, moves each XML file across, then removes the
                // status subfolder.
                if (UploadResult.noError)
                {
                    //Update the file status grid after successfully uploading a file.
                    UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Submitted");

                    //Create a new Folder in the XML Submitted directory
                    CreateNewBatchFolder(cm.GetConfig(LocalFolders.submittedDirectory.ToString()) + p_fileType + p_batchNo +
                                         "/");

                    //Upon successful submission of XM, the physical XML file will be moved into its corresponding folder in the XML Submitted folder
                    var arrFiles = fs.GetFiles(
                        cm.GetFolderPathFromStatus(p_fileStatus) + p_fileType + p_batchNo + "/",
                        cm.GetConfig(FileExtensions.xmlFiles.ToString()));
                    // Source and target use the same type-plus-batch naming as UploadFile's
                    // folderPath, here with a trailing slash added, so the files moved are the
                    // ones that were uploaded.
                    foreach (FileObject xmlFile in arrFiles)
                    {
                        fs.MoveFile(
                            cm.GetFolderPathFromStatus(p_fileStatus) + p_fileType + p_batchNo + "/",
                            xmlFile.FileName,
                            cm.GetConfig(LocalFolders.submittedDirectory.ToString()) + p_fileType + p_batchNo + "/");
                    }

                    // The subfolder is removed only after the move loop finishes. An exception
                    // from any move skips the removal and goes to the catch, leaving the remaining
                    // files behind.
                    fs.RemoveFolder(cm.GetFolderPathFromStatus(p_fileStatus) + p_fileType + p_batchNo + "/");
                }
                else
                {
                    // A retryable failure only resets the status to Validated, with nothing
                    // logged. Any other failure is marked Submission Error and logged both locally
                    // and to the remote service.
                    if (UploadResult.retryFile)
                    {
                        UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Validated");
                    }
                    else
                    {
                        //Update the file status grid after an error occurs when uploading a file.
                        UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Submission Error");

                        //Error in submission will be logged in the file error log.
                        cm.AddErrorLog(
                            cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                            cm.GetConfig(XMLFileNames.errorLogFile.ToString()), p_xmlFileName, p_fileType,
                            "Error submitting multiple XML file. " + UploadResult);
                        // As elsewhere, a failure of the remote log call is swallowed and does not
                        // affect the status already set.
                        try
                        {
                            var updateLogWS = new ApplicationServicesSoapClient();
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            updateLogWS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                                "Error catched in the specific method." + UploadResult,
                                "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(),
                                GlobalVariables.servKey);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                statusLabelNetwork.Text = "Ready";
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are logged locally with the message only, and remotely
                // with type, message and stack trace. The file's status is not changed in this
                // path.
                cm.AddErrorLog(
                    cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                    cm.GetConfig(XMLFileNames.errorLogFile.ToString()), p_xmlFileName, p_fileType,
                    "Error submitting multiple XML file. " + ex.Message);
                try
                {
                    var AddUpdateLogService = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    AddUpdateLogService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                        "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " +
                        ex.StackTrace, "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(),
                        GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        ///     Auto Submit multiple XML files
        /// </summary>
        /// <param name="p_xmlFileName">file name to upload</param>
        /// <param name="p_fileStatus">file status</param>
        /// <param name="p_fileType">file type</param>
        /// <param name="p_batchNo">batchnumber</param>
        /// <param name="p_recCount">record count</param>
        private void SubmitBulkFilesAuto(string p_xmlFileName, string p_fileStatus, string p_fileType, string p_batchNo,
            int p_recCount)
        {
            // Uploads and moves files exactly as SubmitBulkFiles does, but never touches the
            // status label. Any exception, including one from a status update or file move, is
            // swallowed by the outer catch with nothing logged.
            try
            {
                var UploadResult = UploadFile(p_xmlFileName, p_batchNo, p_fileType, "", p_recCount, p_fileStatus);

                // Success handling matches SubmitBulkFiles step for step: Submitted status, a new
                // submitted folder, the moves, then removal of the status subfolder.
                if (UploadResult.noError)
                {
                    //Update the file status grid after successfully uploading a file.
                    UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Submitted");

                    //Create a new Folder in the XML Submitted directory
                    CreateNewBatchFolder(cm.GetConfig(LocalFolders.submittedDirectory.ToString()) + p_fileType + p_batchNo +
                                         "/");

                    //Upon successful submission of XM, the physical XML file will be moved into its corresponding folder in the XML Submitted folder
                    var arrFiles = fs.GetFiles(
                        cm.GetFolderPathFromStatus(p_fileStatus) + p_fileType + p_batchNo + "/",
                        cm.GetConfig(FileExtensions.xmlFiles.ToString()));
                    foreach (FileObject xmlFile in arrFiles)
                    {
                        fs.MoveFile(
                            cm.GetFolderPathFromStatus(p_fileStatus) + p_fileType + p_batchNo + "/",
                            xmlFile.FileName,
                            cm.GetConfig(LocalFolders.submittedDirectory.ToString()) + p_fileType + p_batchNo + "/");
                    }

                    fs.RemoveFolder(cm.GetFolderPathFromStatus(p_fileStatus) + p_fileType + p_batchNo + "/");
                }
                else
                {
                    //Update the file status grid after an error occurs when uploading a file.
                    UpdateXMLStatus(p_xmlFileName, p_batchNo, p_fileStatus, "Submission Error");

                    //Error in submission will be logged in the file error log.
                    cm.AddErrorLog(
                        cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                        cm.GetConfig(XMLFileNames.errorLogFile.ToString()), p_xmlFileName, p_fileType,
                        "Error in auto submitting multiple XML file : " + p_xmlFileName + ".  " + UploadResult);
                    // retryFile is not consulted in this method. Every failed upload, retryable or
                    // not, has already been marked Submission Error and logged locally; this
                    // remote report follows, and its failure is ignored.
                    try
                    {
                        var AddUpdateLogService = new ApplicationServicesSoapClient();
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        AddUpdateLogService.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                            "Error catched in the specific method." + p_xmlFileName + ".  " + UploadResult,
                            "CUBA Desktop Client - " + $"Version {cm.AssemblyVersion}", GetCurrentMethod(),
                            GlobalVariables.servKey);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     Add new XML record log
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileNameValue"></param>
        private void AddNewXMLLog(string fileName, string fileNameValue)
        {
            // fileName is the path of the log document, and fileNameValue is the path recorded in
            // the new entry.
            var XMLDoc = new XmlDocument();
            // With XmlResolver null, Load does not fetch external resources such as DTDs
            // referenced by the log document.
            XMLDoc.XmlResolver = null;

            XmlNode TransNode = null;
            XmlElement NewTransactionElement = null;

            try
            {
                // An absent log is first saved as a declaration plus an empty NewXMLFiles root, so
                // the Load below always reads a document with that root.
                if (!File.Exists(fileName))
                {
                    //Create log file if not yet exists
                    var xmldecl = XMLDoc.CreateXmlDeclaration("1.0", null, null);
                    XMLDoc.AppendChild(xmldecl);

                    var root = XMLDoc.CreateElement("NewXMLFiles");
                    XMLDoc.AppendChild(root);

                    XMLDoc.Save(fileName);
                }

                XMLDoc.Load(fileName);

                // If the loaded document has no NewXMLFiles root, nothing is appended and the file
                // is not saved again.
                TransNode = XMLDoc.SelectSingleNode("/NewXMLFiles");

                //Append new transaction node element
                if (TransNode != null)
                {
                    // Each entry records the full path, the bare file name, the time added, and
                    // the fixed initial values Not Submitted and Deleted false. For example,
                    // fileNameValue C:\in\a.xml gives CleanFileName a.xml.
                    NewTransactionElement = XMLDoc.CreateElement("XMLFile");
                    NewTransactionElement.SetAttribute("FileName", fileNameValue);
                    NewTransactionElement.SetAttribute("CleanFileName", Path.GetFileName(fileNameValue));
                    NewTransactionElement.SetAttribute("DateUploaded", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    NewTransactionElement.SetAttribute("Status", "Not Submitted");
                    NewTransactionElement.SetAttribute("Deleted", "false");

                    TransNode.AppendChild(NewTransactionElement);

                    TransNode.AppendChild(NewTransactionElement);
                    // The whole document is loaded and rewritten on each call, so the cost grows
                    // with the number of entries already logged.
                    XMLDoc.Save(fileName);
                }
            }
            catch (XmlException xml_ex)
            {
                throw xml_ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (XMLDoc != null) XMLDoc = null;
            }
        }
    }
}

/*
 * Reads patent and advertisement batch XML files, checks a batch against the EJO web service, and
 * splits a batch into one XML file per record. DetailedD8PValidation gathers readable error
 * messages for a batch into an xmlValidationObject. GetDSAObjectArray turns a pat_applications
 * document into a D8PObjectArray. SplitD8PBatch walks a TMADVERTISEMENT_BATCH document, confirms
 * each record's application number with the service and writes the accepted records out one by
 * one. CreateD8PXMLFile writes one record and its batch details as a standalone
 * TMADVERTISEMENT_BATCH file whose RecordCount is fixed at 1. Every parser matches element names
 * case-insensitively by lowercasing them, and every failure goes to the local error log and, when
 * reachable, to the remote error log.
 */
using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Schema;
using TorteVik.Classes;



namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Collects validation errors for a batch file. Each failed check appends its message
        /// followed by "\n\r", so several failures produce several lines in one errorMessage
        /// string. userPKID is used only as an argument to the batch-existence service call.
        /// </summary>
        private xmlValidationObject DetailedD8PValidation(string infile, string userPKID)
        {
            // This object is returned on every path, including the exception path, which only
            // overwrites its errorMessage.
            xmlValidationObject _xvo = new xmlValidationObject();
            try
            {
                // A new SOAP client is made on each call. The TLS 1.2 setting on the next line is
                // process-wide in ServicePointManager and governs connections opened after it,
                // including this client's call below.
                TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoapClient ws = new TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoapClient();
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                // The batch details checked below come from GetP8PObjectArray. If that call
                // throws, or yields no batchObj so the next line throws, the catch reports only
                // that exception's message and none of the checks.
                P8PObjectArray p8po = GetP8PObjectArray(infile);

                // An empty batch number is reported but does not stop the method, so the existence
                // check below still runs with the empty value.
                if (p8po.batchObj.batchNumber == "")
                {
                    _xvo.errorMessage = _xvo.errorMessage + "Batch number cannot empty.\n\r";
                }

                // Asks the service about this batch number, together with the bare file name, the
                // user and the service key; "1" is passed as given.
                TorteVik.EJournalApplicationWS.operationResponseEJO or = ws.CheckBatchExistence(p8po.batchObj.batchNumber, System.IO.Path.GetFileName(infile), userPKID, "1", GlobalVariables.servKey);

                // When the service reports an error (noError false), no message is added, so a
                // failed lookup does not block the batch at this step.
                if (or.noError == true)
                {
                    // Only a stringValue of exactly "0" counts as not yet submitted; any other
                    // value, such as "1" or "", adds the already-submitted message.
                    if (or.stringValue != "0")
                    {
                        _xvo.errorMessage = _xvo.errorMessage + "Batch number already submitted.\n\r";
                    }
                }

                // The string == operator accepts null without throwing, so the first two
                // comparisons are safe on a missing count, and the (object) cast turns the last
                // test into a plain reference check. Only the exact strings "" and "0" are
                // rejected; a value such as "00" or " 0" passes.
                if (p8po.batchObj.recordCount == "" || p8po.batchObj.recordCount == "0" || (object)p8po.batchObj.recordCount == null)
                {
                    _xvo.errorMessage = _xvo.errorMessage + "Record count in the batch cannot be zero.\n\r";
                }
            }
            catch (Exception _er)
            {
                // This replaces rather than appends to any messages gathered before the exception,
                // so the caller sees only the exception text.
                _xvo.errorMessage = _er.Message;
            }

            return _xvo;
        }
        /// <summary>
        /// Parses a pat_applications document into a D8PObjectArray. BatchDetails fills batchObj,
        /// and each PatApplication becomes one D8PObject in d8ArrayObj, in document order. Returns
        /// null when the root element has another name or when loading or parsing throws.
        /// </summary>
        private D8PObjectArray GetDSAObjectArray(string infile)
        {
            // Stays null unless a pat_applications root is matched, which lets a caller tell a
            // document of another type from a batch that has no records.
            D8PObjectArray result = null;
            D8PObjectArray _d8Array = new D8PObjectArray();
            D8PObject _do;
            DrawingObject _d = new DrawingObject();
            ApplicantObject _a = new ApplicantObject();
            ApplicantObject _ol = new ApplicantObject();
            PriorityObject _p = new PriorityObject();
            IPClassObject _ip = new IPClassObject();

            string batchFolder = Path.GetFileNameWithoutExtension(infile);
            BatchObject _bo = new BatchObject();
            D8PObject[] _doa;
            ApplicantObject[] _oa;
            PriorityObject[] _pa;
            // _doArray collects one D8PObject per PatApplication. _aArray is shared by the
            // applicants and inventors branches and is cleared after each use, so the two lists
            // never mix.
            ArrayList _doArray = new ArrayList();
            ArrayList _cArray = new ArrayList();
            ArrayList _aArray = new ArrayList();
            ArrayList _oArray = new ArrayList();
            ArrayList _pArray = new ArrayList();
            ArrayList _dlArray = new ArrayList();
            ArrayList _annexArray = new ArrayList();
            ArrayList _mainAttachment = new ArrayList();


            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader xmlReader = null;

            try
            {
                // WhitespaceHandling.None drops whitespace-only nodes, so the child loops below do
                // not meet formatting text between elements.
                xmlReader = new XmlTextReader(infile);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, DTDs and external entities named in the file are not fetched
                // while the document loads.
                xmlReader.XmlResolver = null;
                xmlDoc.Load(xmlReader);

                // batchObj on the result is assigned only when a BatchDetails element is met;
                // without one it keeps whatever a new D8PObjectArray starts with.
                _bo = new BatchObject();

                // The document's direct children include the XML declaration and any top-level
                // comments; the name test below skips them.
                XmlNodeList xNodeListNode1 = xmlDoc.ChildNodes;
                foreach (XmlNode xNode1 in xNodeListNode1)
                {
                    // ToLower makes the match case-insensitive, so PAT_APPLICATIONS and
                    // Pat_Applications both match; every switch below follows the same rule.
                    if (xNode1.Name.ToLower() == "pat_applications")
                    {
                        XmlNodeList xNodeListNode2 = xNode1.ChildNodes;
                        foreach (XmlNode xNode2 in xNodeListNode2)
                        {
                            if (xNode2.Name.ToLower() == "batchdetails")
                            {
                                // Child names the switch does not list are ignored, and a name
                                // that appears twice overwrites the earlier value.
                                foreach (XmlNode xNode3 in xNode2)
                                {
                                    switch (xNode3.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            _bo.batchNumber = xNode3.InnerText;
                                            break;
                                        case "uniquecode":
                                            _bo.uniqueCode = xNode3.InnerText;
                                            break;
                                        case "useraccount":
                                            _bo.userAccount = xNode3.InnerText;
                                            break;
                                        case "recordcount":
                                            _bo.recordCount = xNode3.InnerText;
                                            break;
                                        // The cost text in the file is discarded:
                                        // estimatedBatchCost becomes "0" whenever the element is
                                        // present and is left unset when it is absent.
                                        case "estimatedbatchcost":
                                            _bo.estimatedBatchCost = "0";
                                            break;
                                        case "paymentmethod":
                                            _bo.paymentMethod = xNode3.InnerText;
                                            break;
                                        case "creationdate":
                                            _bo.creationDate = xNode3.InnerText;
                                            break;
                                    }
                                }
                                // A second BatchDetails element would refill the same _bo,
                                // overwriting only the fields it names.
                                _d8Array.batchObj = _bo;


                            }
                            else if (xNode2.Name.ToLower() == "patapplication")
                            {

                                // A fresh object for each PatApplication keeps values from leaking
                                // from one record into the next.
                                _do = new D8PObject();

                                foreach (XmlNode xNode3 in xNode2)
                                {
                                    switch (xNode3.Name.ToLower())
                                    {
                                        // ApplicationNo and ApplicationNumber both fill
                                        // applicationNumber; when a record has both, the later one
                                        // in document order wins.
                                        case "applicationno":
                                            _do.applicationNumber = xNode3.InnerText;
                                            break;
                                        case "applicationnumber":
                                            _do.applicationNumber = xNode3.InnerText;
                                            break;
                                        case "filingdate":
                                            _do.filingDate = xNode3.InnerText;
                                            break;
                                        case "acceptancedate":
                                            _do.acceptanceDate = xNode3.InnerText;
                                            break;
                                        case "title":
                                            _do.patentTitle = xNode3.InnerText;
                                            break;
                                        case "abstract":
                                            _do.patentAbstract = xNode3.InnerText;
                                            break;
                                        case "displayabstractimage":
                                            // Only the exact strings "true" and "1" count as true
                                            // here, so "True" gives false. SplitD8PBatch
                                            // lowercases its displaydevice text first, so the two
                                            // parsers read "TRUE" differently.
                                            if (xNode3.InnerText == "true" || xNode3.InnerText == "1")
                                            {
                                                _do.displayAbstractImage = true;
                                            }
                                            else { _do.displayAbstractImage = false; }
                                            break;
                                        case "abstractimagefiletype":
                                            _do.abstractImageFileType = xNode3.InnerText;
                                            break;
                                        case "abstractimage":
                                            // The element text is handed to cm.Base64ToImage
                                            // unchanged, even when it is empty.
                                            _do.abstractImage = cm.Base64ToImage(xNode3.InnerText);
                                            break;
                                        case "displaydevice":
                                            if (xNode3.InnerText == "true" || xNode3.InnerText == "1")
                                            {
                                                _do.displayDevice = true;
                                            }
                                            else
                                            {
                                                _do.displayDevice = false;
                                            }
                                            break;
                                        case "devicefiletype":
                                            _do.deviceFileType = xNode3.InnerText;
                                            break;
                                        case "device":
                                            _do.device = cm.Base64ToImage(xNode3.InnerText);
                                            break;
                                        case "deviceviewdescription":
                                            _do.deviceViewDescription = xNode3.InnerText;
                                            break;
                                        // Class codes are flattened into one string instead of an
                                        // array.
                                        case "classes":
                                            string _classes = "";
                                            _ip = new IPClassObject();
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "class":
                                                        // Each class child adds ";" plus its text, so
                                                        // classes A and B give ";A;B" before
                                                        // cm.CleanUpValues runs on the result.
                                                        _classes = _classes + ";" + xNode4.InnerText;
                                                        break;
                                                }
                                            }
                                            _classes = cm.CleanUpValues(_classes);
                                            _do.internationalClassificationNumber = _classes;
                                            break;
                                        // _ol is reset for each Applicants element, and again
                                        // after each child below.
                                        case "applicants":
                                            _ol = new ApplicantObject();
                                            // Every child node of Applicants adds one entry,
                                            // whatever its name. An applicant child contributes
                                            // its Name; any other child, such as a comment, adds
                                            // an ApplicantObject with no name set.
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        // Only Name is read from an applicant; address and
                                                        // the other contact fields keep their defaults in
                                                        // this parser.
                                                        foreach (XmlNode xNode5 in xNode4.ChildNodes)
                                                        {
                                                            switch (xNode5.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    _ol.name = xNode5.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                _aArray.Add(_ol);
                                                _ol = new ApplicantObject();
                                            }
                                            // The list is copied into a typed array and then
                                            // cleared, so the inventors branch can reuse _aArray.
                                            // A second Applicants element in the same record
                                            // replaces the earlier array rather than extending it.
                                            _oa = new ApplicantObject[_aArray.Count];
                                            _aArray.CopyTo(_oa);
                                            _aArray.Clear();
                                            _do.applicant = _oa;
                                            break;
                                        // Inventors reuse ApplicantObject and the same shared
                                        // list. As with applicants, only Name is read and every
                                        // child node adds an entry.
                                        case "inventors":
                                            _ol = new ApplicantObject();
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "inventor":
                                                        foreach (XmlNode xNode5 in xNode4.ChildNodes)
                                                        {
                                                            switch (xNode5.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    _ol.name = xNode5.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                _aArray.Add(_ol);
                                                _ol = new ApplicantObject();
                                            }
                                            _oa = new ApplicantObject[_aArray.Count];
                                            _aArray.CopyTo(_oa);
                                            _aArray.Clear();
                                            _do.inventors = _oa;
                                            break;
                                        // Only the priority number, country and date are read
                                        // here; priority type and restrictions are left unset,
                                        // unlike in SplitD8PBatch.
                                        case "priorities":
                                            _p = new PriorityObject();
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode xNode5 in xNode4.ChildNodes)
                                                        {
                                                            switch (xNode5.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    _p.priorityNo = xNode5.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    _p.priorityCountry = xNode5.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    _p.priorityDate = xNode5.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, every child of Priorities
                                                // yields one PriorityObject, which stays blank when
                                                // the child is not a priority element.
                                                _pArray.Add(_p);
                                                _p = new PriorityObject();
                                            }
                                            _pa = new PriorityObject[_pArray.Count];
                                            _pArray.CopyTo(_pa);
                                            _pArray.Clear();
                                            _do.priority = _pa;
                                            break;
                                    }
                                }

                                // Records are added in document order even when no fields were
                                // found, so an empty PatApplication still becomes an entry.
                                _doArray.Add(_do);
                                _do = new D8PObject();
                            }
                        }
                        // Built after all children of the root have been seen. With no
                        // PatApplication elements, d8ArrayObj becomes an empty array, not null.
                        _doa = new D8PObject[_doArray.Count];
                        _doArray.CopyTo(_doa);
                        _doArray.Clear();
                        _d8Array.d8ArrayObj = _doa;
                        // Setting result only inside the root match is what makes any other
                        // document type return null.
                        result = _d8Array;
                    }
                }
            }

            catch (Exception er)
            {
                // The two config values are concatenated with nothing between them to form the log
                // file path. Only the exception message goes to the local log.
                AddErrorLog(
                    GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()),
                     GetCurrentMethod(),
                    "Internal Error",
                    "Error catched in the specific method." + er.Message);
                // null tells the caller that parsing failed; the exception is not rethrown.
                result = null;

                // The remote log receives the exception type, message and stack trace, along with
                // the user account, client version and calling method name. Any failure while
                // reporting is swallowed so the method still returns.
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient wscs = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    wscs.AddErrorLog(
                    GlobalVariables.userAccount,
                    GlobalVariables.userAccountPWD,
                    "",
                    "Error catched in the specific method." + er.GetType().ToString() + " - " + er.Message + " - " + er.StackTrace,
                    "WELLATOR Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                    GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception er1) { }
            }
            finally
            {
                // Runs on success and on failure, so the file handle is released before the method
                // returns.
                xmlReader.Close();
            }

            return result;
        }
        /// <summary>
        /// Writes one record, together with the batch it belongs to, as a standalone
        /// TMADVERTISEMENT_BATCH file named from the batch number and p_listIndex. p_batchNumber
        /// only shapes the file name; the BatchNumber element inside the file comes from p_bo.
        /// EstimatedBatchCost is never written.
        /// </summary>
        private void CreateD8PXMLFile(string p_batchFolderName, string p_batchNumber, P8PObject p_to, BatchObject p_bo, int p_listIndex)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                // Because the declaration names UTF-8, XmlDocument.Save to a file path writes the
                // file in that encoding.
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(docNode);

                XmlNode tmAdvertisementBatchNode = xmlDoc.CreateElement("TMADVERTISEMENT_BATCH");
                xmlDoc.AppendChild(tmAdvertisementBatchNode);

                XmlNode batchDetailsNode = xmlDoc.CreateElement("BatchDetails");
                tmAdvertisementBatchNode.AppendChild(batchDetailsNode);

                // Each optional batch field is written only when its string is non-null. The
                // (object) cast makes this a reference test, so an empty string still produces an
                // empty element.
                if ((object)p_bo.batchNumber != null)
                {
                    XmlNode batchNumberNode = xmlDoc.CreateElement("BatchNumber");
                    batchNumberNode.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    batchDetailsNode.AppendChild(batchNumberNode);
                }

                if ((object)p_bo.uniqueCode != null)
                {
                    XmlNode uniqueCodeNode = xmlDoc.CreateElement("UniqueCode");
                    uniqueCodeNode.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    batchDetailsNode.AppendChild(uniqueCodeNode);
                }

                if ((object)p_bo.userAccount != null)
                {
                    XmlNode userAccountNode = xmlDoc.CreateElement("UserAccount");
                    userAccountNode.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    batchDetailsNode.AppendChild(userAccountNode);
                }

                // RecordCount is always "1" because the file holds exactly one TMAdvertisement.
                XmlNode recordCountNode = xmlDoc.CreateElement("RecordCount");
                recordCountNode.AppendChild(xmlDoc.CreateTextNode("1"));
                batchDetailsNode.AppendChild(recordCountNode);

                if ((object)p_bo.paymentMethod != null)
                {
                    XmlNode paymentMethodNode = xmlDoc.CreateElement("PaymentMethod");
                    paymentMethodNode.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    batchDetailsNode.AppendChild(paymentMethodNode);
                }

                if ((object)p_bo.creationDate != null)
                {
                    XmlNode creationDateNode = xmlDoc.CreateElement("CreationDate");
                    creationDateNode.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    batchDetailsNode.AppendChild(creationDateNode);
                }

                XmlNode tmAdvertisementNode = xmlDoc.CreateElement("TMAdvertisement");
                tmAdvertisementBatchNode.AppendChild(tmAdvertisementNode);

                if ((object)p_to.applicationNumber != null)
                {
                    XmlNode applicationNumberNode = xmlDoc.CreateElement("ApplicationNumber");
                    applicationNumberNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicationNumber));
                    tmAdvertisementNode.AppendChild(applicationNumberNode);
                }

                // DisplayDevice is always written, as "1" or "0", so a reader of this file never
                // finds it missing.
                if (p_to.displayDevice)
                {
                    XmlNode displayDeviceNode = xmlDoc.CreateElement("DisplayDevice");
                    displayDeviceNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    tmAdvertisementNode.AppendChild(displayDeviceNode);
                }
                else
                {
                    XmlNode displayDeviceNode = xmlDoc.CreateElement("DisplayDevice");
                    displayDeviceNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    tmAdvertisementNode.AppendChild(displayDeviceNode);
                }

                // The drawing is written only when the device is to be displayed; a drawing
                // attached to a record with display off is dropped.
                if (p_to.displayDevice && p_to.drawing != null)
                {
                    XmlNode drawingNode = xmlDoc.CreateElement("DRAWING");
                    tmAdvertisementNode.AppendChild(drawingNode);

                    XmlNode drawingFileExtensionNode = xmlDoc.CreateElement("DrawingFileExtension");
                    drawingFileExtensionNode.AppendChild(xmlDoc.CreateTextNode(p_to.drawing.extenstion));
                    drawingNode.AppendChild(drawingFileExtensionNode);

                    // DrawingFileExtension has already been written at this point, so a null
                    // imageData leaves a DRAWING element with an extension and no DrawingField.
                    if (p_to.drawing.imageData != null)
                    {
                        XmlNode drawingFielddNode = xmlDoc.CreateElement("DrawingField");
                        // The string that imageToByteArray returns becomes the element text as is.
                        drawingFielddNode.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.drawing.imageData)));
                        drawingNode.AppendChild(drawingFielddNode);
                    }
                }

                // Applicants are written in array order. A non-null empty array still yields an
                // empty APPLICANTS element, while a null array yields none.
                if (p_to.applicant != null)
                {
                    XmlNode applicantsNode = xmlDoc.CreateElement("APPLICANTS");
                    tmAdvertisementNode.AppendChild(applicantsNode);

                    // Each applicant gets all eight contact fields plus DisplayOwnCountry as "1"
                    // or "0". A null entry in the array throws at the field reads and ends in the
                    // catch, which rethrows.
                    for (int j = 0; j < p_to.applicant.Length; j++)
                    {
                        XmlNode applicantNode = xmlDoc.CreateElement("APPLICANT");
                        applicantsNode.AppendChild(applicantNode);

                        XmlNode nameNode = xmlDoc.CreateElement("Name");
                        nameNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[j].name));
                        applicantNode.AppendChild(nameNode);

                        XmlNode addressNode = xmlDoc.CreateElement("Address");
                        addressNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[j].address));
                        applicantNode.AppendChild(addressNode);

                        XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                        countryCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[j].countryCode));
                        applicantNode.AppendChild(countryCodeNode);

                        XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                        zipCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[j].zipCode));
                        applicantNode.AppendChild(zipCodeNode);

                        XmlNode townNode = xmlDoc.CreateElement("Town");
                        townNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[j].town));
                        applicantNode.AppendChild(townNode);

                        XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                        phoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[j].phone));
                        applicantNode.AppendChild(phoneNode);

                        XmlNode faxNode = xmlDoc.CreateElement("Fax");
                        faxNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[j].fax));
                        applicantNode.AppendChild(faxNode);

                        XmlNode emailNode = xmlDoc.CreateElement("Email");
                        emailNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[j].email));
                        applicantNode.AppendChild(emailNode);

                        if (p_to.applicant[j].displayOwnCountry)
                        {
                            XmlNode displayOwnCountryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            displayOwnCountryNode.AppendChild(xmlDoc.CreateTextNode("1"));
                            applicantNode.AppendChild(displayOwnCountryNode);
                        }
                        else
                        {
                            XmlNode displayOwnCountryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            displayOwnCountryNode.AppendChild(xmlDoc.CreateTextNode("0"));
                            applicantNode.AppendChild(displayOwnCountryNode);
                        }
                    }
                }

                // The address for service is a single block with the same contact fields as an
                // applicant but no DisplayOwnCountry.
                if (p_to.addressForService != null)
                {
                    XmlNode addressForServiceNode = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    tmAdvertisementNode.AppendChild(addressForServiceNode);

                    XmlNode nameNode = xmlDoc.CreateElement("Name");
                    nameNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                    addressForServiceNode.AppendChild(nameNode);

                    XmlNode addressNode = xmlDoc.CreateElement("Address");
                    addressNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                    addressForServiceNode.AppendChild(addressNode);

                    XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                    countryCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                    addressForServiceNode.AppendChild(countryCodeNode);

                    XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                    zipCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                    addressForServiceNode.AppendChild(zipCodeNode);

                    XmlNode townNode = xmlDoc.CreateElement("Town");
                    townNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                    addressForServiceNode.AppendChild(townNode);

                    XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                    phoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                    addressForServiceNode.AppendChild(phoneNode);

                    XmlNode faxNode = xmlDoc.CreateElement("Fax");
                    faxNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                    addressForServiceNode.AppendChild(faxNode);

                    XmlNode emailNode = xmlDoc.CreateElement("Email");
                    emailNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                    addressForServiceNode.AppendChild(emailNode);
                }

                // Each priority carries all five fields, including type and restrictions.
                if (p_to.priority != null)
                {
                    XmlNode prioritiesNode = xmlDoc.CreateElement("PRIORITIES");
                    tmAdvertisementNode.AppendChild(prioritiesNode);

                    for (int j = 0; j < p_to.priority.Length; j++)
                    {
                        XmlNode priorityNode = xmlDoc.CreateElement("PRIORITY");
                        prioritiesNode.AppendChild(priorityNode);

                        XmlNode priorityNumberNode = xmlDoc.CreateElement("PriorityNo");
                        priorityNumberNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].priorityNo));
                        priorityNode.AppendChild(priorityNumberNode);

                        XmlNode priorityCountryNode = xmlDoc.CreateElement("PriorityCountry");
                        priorityCountryNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].priorityCountry));
                        priorityNode.AppendChild(priorityCountryNode);

                        XmlNode priorityDateNode = xmlDoc.CreateElement("PriorityDate");
                        priorityDateNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].priorityDate));
                        priorityNode.AppendChild(priorityDateNode);

                        XmlNode priorityTypeNode = xmlDoc.CreateElement("PriorityType");
                        priorityTypeNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].priorityType));
                        priorityNode.AppendChild(priorityTypeNode);

                        XmlNode restrictionsNode = xmlDoc.CreateElement("Restrictions");
                        restrictionsNode.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].restrictions));
                        priorityNode.AppendChild(restrictionsNode);
                    }
                }

                // The folder name is concatenated directly, so it must already end with a
                // separator. For example, folder "out/", batch "B7" and index 2 give
                // "out/B7_2.xml". Saving to an existing name overwrites that file.
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception er)
            {
                // Logged locally and remotely the same way as in the parsers, but then rethrown so
                // the caller knows this record's file was not written.
                AddErrorLog(
                    GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()),
                    GetCurrentMethod(),
                    "Internal Error",
                    "Error catched in the specific method." + er.Message);
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient wscs = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    wscs.AddErrorLog(
                    GlobalVariables.userAccount,
                    GlobalVariables.userAccountPWD,
                    "",
                    "Error catched in the specific method." + er.GetType().ToString() + " - " + er.Message + " - " + er.StackTrace,
                    "WELLATOR Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                    GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception er1) { }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
        /// <summary>
        /// Splits a TMADVERTISEMENT_BATCH file. BatchDetails creates the output folder; then each
        /// TMAdvertisement is parsed, looked up with the EJO service by application number, and, if
        /// accepted, written through CreateP8PXMLFile with a running index. Finally the batch
        /// totals are sent with UpdateXMLBatchCostCountEJO. Returns "" when nothing went wrong,
        /// otherwise a service error or exception message.
        /// </summary>
        private string SplitD8PBatch(string infile)
        {
            // "" means success. Each rejected record overwrites this value, so only the last
            // rejection's message survives, and a later accepted record does not reset it.
            string result = "";
            // Set only when BatchDetails is parsed, so any record that comes before BatchDetails
            // in the file is written while this is still empty.
            string _newFolder = "";
            P8PObject _po = null;
            DrawingObject _pp;
            AssociationsObject _ao = new AssociationsObject();
            ApplicantObject _ol = new ApplicantObject();
            ApplicantObject _oll = new ApplicantObject();
            PriorityObject _p = new PriorityObject();
            RecordAttachmentsObject _ra = new RecordAttachmentsObject();

            string batchFolder = Path.GetFileNameWithoutExtension(infile);
            BatchObject _batchObject = null;
            AssociationsObject[] _aoa;
            ApplicantObject[] _oa;
            PriorityObject[] _pa;
            RecordAttachmentsObject[] _ria;
            ArrayList _aArray = new ArrayList();
            ArrayList _oArray = new ArrayList();
            ArrayList _pArray = new ArrayList();
            ArrayList _mainAttachment = new ArrayList();


            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader xmlReader = null;

            try
            {
                xmlReader = new XmlTextReader(infile);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                xmlReader.XmlResolver = null;
                xmlDoc.Load(xmlReader);
                // Created before parsing so the null checks near the end pass even for a file
                // without BatchDetails; records in such a file are written with an empty batch
                // object.
                _batchObject = new BatchObject();
                // Counts only accepted records, starting at 0, and supplies the index that makes
                // each output file name distinct.
                int _count = 0;
                // The sum of per-record costs. Each record's _cost starts at 0 and nothing in the
                // loop changes it, so the total sent at the end is 0.
                double _totalCost = 0;
                XmlNodeList xNodeListNode1 = xmlDoc.ChildNodes;
                foreach (XmlNode xNode1 in xNodeListNode1)
                {
                    if (xNode1.Name.ToLower() == "tmadvertisement_batch")
                    {
                        XmlNodeList xNodeListNode2 = xNode1.ChildNodes;
                        foreach (XmlNode xNode2 in xNodeListNode2)
                        {
                            if (xNode2.Name.ToLower() == "batchdetails")
                            {
                                // A new object for each BatchDetails element, so a second one
                                // starts from blank fields and gets a folder of its own.
                                _batchObject = new BatchObject();
                                foreach (XmlNode xNode3 in xNode2)
                                {
                                    switch (xNode3.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            _batchObject.batchNumber = xNode3.InnerText;
                                            break;
                                        case "uniquecode":
                                            _batchObject.uniqueCode = xNode3.InnerText;
                                            break;
                                        case "useraccount":
                                            _batchObject.userAccount = xNode3.InnerText;
                                            break;
                                        case "recordcount":
                                            _batchObject.recordCount = xNode3.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            _batchObject.estimatedBatchCost = xNode3.InnerText;
                                            // An empty cost becomes "0" so later numeric use sees
                                            // a number; a missing element leaves the field unset.
                                            if (xNode3.InnerText == "") { _batchObject.estimatedBatchCost = "0"; }
                                            break;
                                        case "paymentmethod":
                                            _batchObject.paymentMethod = xNode3.InnerText;
                                            break;
                                        case "creationdate":
                                            _batchObject.creationDate = xNode3.InnerText;
                                            break;
                                    }
                                }
                                // The folder is requested as "P8P" plus the batch number, so batch
                                // "B7" asks for "P8PB7". The value returned is where every record
                                // file of this batch is written.
                                _newFolder = CreateNewValidationFolderEJO("P8P" + _batchObject.batchNumber);
                            }
                            else if (xNode2.Name.ToLower() == "tmadvertisement")
                            {
                                // Reassigned for each record. After the loop it still refers to
                                // the last record, which the final null check uses to tell whether
                                // any record was seen.
                                _po = new P8PObject();
                                double _cost = 0;
                                foreach (XmlNode xNode3 in xNode2)
                                {
                                    switch (xNode3.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            _po.applicationNumber = xNode3.InnerText;
                                            break;
                                        case "displaydevice":
                                            // Lowercasing accepts "TRUE" and "True"; anything
                                            // other than true or 1 means false.
                                            if (xNode3.InnerText.ToLower() == "true" || xNode3.InnerText == "1")
                                            { _po.displayDevice = true; }
                                            else { _po.displayDevice = false; }
                                            break;
                                        case "drawing":
                                            _pp = new DrawingObject();
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        _pp.extenstion = xNode4.InnerText;
                                                        // All dots are stripped and then a single leading
                                                        // dot is added, so "png", ".png" and "p.ng" all
                                                        // become ".png".
                                                        _pp.extenstion = "." + _pp.extenstion.Replace(".", "");
                                                        break;
                                                    case "drawingfield":
                                                        // Blank or whitespace-only text leaves no image,
                                                        // which keeps the drawing off the record below.
                                                        if (xNode4.InnerText.Trim() != "")
                                                        {
                                                            _pp.imageData = Base64ToImage(xNode4.InnerText);
                                                        }
                                                        else { _pp.imageData = null; }
                                                        break;
                                                }
                                            }
                                            // The drawing is attached only when both an extension
                                            // and an image are present; otherwise this element
                                            // does not set the record's drawing.
                                            if (_pp.extenstion != "" && _pp.imageData != null)
                                            {
                                                _po.drawing = _pp;
                                            }

                                            break;
                                        case "associations":
                                            // Each Associations element yields one
                                            // AssociationsObject that holds the last
                                            // AssociationNumber found inside it.
                                            _ao = new AssociationsObject();
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "associationnumber":
                                                        _ao.association = xNode4.InnerText;
                                                        break;
                                                }
                                            }
                                            _aArray.Add(_ao);
                                            _ao = new AssociationsObject();

                                            _aoa = new AssociationsObject[_aArray.Count];
                                            _aArray.CopyTo(_aoa);
                                            _aArray.Clear();
                                            break;
                                        case "applicants":
                                            // Applicants here read all contact fields and
                                            // DisplayOwnCountry. As in GetDSAObjectArray, every
                                            // child node adds one entry, which stays blank when
                                            // the child is not an applicant element.
                                            _oll = new ApplicantObject();
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode xNode5 in xNode4.ChildNodes)
                                                        {
                                                            switch (xNode5.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    _oll.name = xNode5.InnerText;
                                                                    break;
                                                                case "address":
                                                                    _oll.address = xNode5.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    _oll.countryCode = xNode5.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    _oll.zipCode = xNode5.InnerText;
                                                                    break;
                                                                case "town":
                                                                    _oll.town = xNode5.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    _oll.phone = xNode5.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    _oll.fax = xNode5.InnerText;
                                                                    break;
                                                                case "email":
                                                                    _oll.email = xNode5.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact strings "true" and "1" count here,
                                                                    // so "True" gives false, unlike the lowercased
                                                                    // DisplayDevice test above.
                                                                    if (xNode5.InnerText == "true" || xNode5.InnerText == "1")
                                                                    { _oll.displayOwnCountry = true; }
                                                                    else { _oll.displayOwnCountry = false; }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                _oArray.Add(_oll);
                                                _oll = new ApplicantObject();
                                            }
                                            _oa = new ApplicantObject[_oArray.Count];
                                            _oArray.CopyTo(_oa);
                                            _oArray.Clear();
                                            _po.applicant = _oa;
                                            break;
                                        case "addressforservice":
                                            // The address-for-service fields are direct children
                                            // of the element, with no wrapper as applicants have.
                                            // A second such element replaces the first.
                                            _ol = new ApplicantObject();
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "name":
                                                        _ol.name = xNode4.InnerText;
                                                        break;
                                                    case "address":
                                                        _ol.address = xNode4.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        _ol.countryCode = xNode4.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        _ol.zipCode = xNode4.InnerText;
                                                        break;
                                                    case "town":
                                                        _ol.town = xNode4.InnerText;
                                                        break;
                                                    case "phone":
                                                        _ol.phone = xNode4.InnerText;
                                                        break;
                                                    case "fax":
                                                        _ol.fax = xNode4.InnerText;
                                                        break;
                                                    case "email":
                                                        _ol.email = xNode4.InnerText;
                                                        break;
                                                }
                                            }
                                            _po.addressForService = _ol;
                                            break;
                                        case "priorities":
                                            // Priorities read all five fields that a record file
                                            // carries, including type and restrictions.
                                            _p = new PriorityObject();
                                            foreach (XmlNode xNode4 in xNode3.ChildNodes)
                                            {
                                                switch (xNode4.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode xNode5 in xNode4.ChildNodes)
                                                        {
                                                            switch (xNode5.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    _p.priorityNo = xNode5.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    _p.priorityCountry = xNode5.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    _p.priorityDate = xNode5.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    _p.priorityType = xNode5.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    _p.restrictions = xNode5.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                _pArray.Add(_p);
                                                _p = new PriorityObject();
                                            }
                                            _pa = new PriorityObject[_pArray.Count];
                                            _pArray.CopyTo(_pa);
                                            _pArray.Clear();
                                            _po.priority = _pa;
                                            break;
                                    }
                                }

                                // A new client is made for each record. The TLS setting is
                                // process-wide and applies to the lookup that follows.
                                TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoapClient wsEJO = new TorteVik.EJournalApplicationWS.ApplicationServicesEJOSoapClient();
                                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                                // The application number is checked with the current user's
                                // credentials. Only records that the service returns without error
                                // are written out.
                                TorteVik.EJournalApplicationWS.PublicTradeMarkObject _pto = wsEJO.GetJournalTrademarkObject(_po.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "SERVICE_KEY_PLACEHOLDER");
                                if (_pto.noError == true)
                                {
                                    // Both references are always non-null here, since _po was
                                    // created for this record and _batchObject at the start or in
                                    // BatchDetails, so this test never skips a record.
                                    if (_batchObject != null && _po != null)
                                    {
                                        // Passing the running index gives each file of one batch a
                                        // distinct name, numbered 0, 1, 2 and so on for accepted
                                        // records only.
                                        CreateP8PXMLFile(_newFolder, _batchObject.batchNumber, _po, _batchObject, _count);
                                        _count = _count + 1;
                                        _totalCost = _totalCost + _cost;
                                    }
                                }
                                else
                                {
                                    // The record is skipped and its error kept, and processing
                                    // continues with the next TMAdvertisement.
                                    result = _pto.errorMessage;
                                }
                            }
                        }
                    }
                }
                // Runs once after all records, provided at least one TMAdvertisement was seen. The
                // count sent is the RecordCount read from the file, not _count, so it includes
                // rejected records.
                if (_batchObject != null && _po != null)
                {
                    // Invariant culture keeps "." as the decimal separator whatever the machine's
                    // regional settings, so a total of 12.5 is sent as "12.5".
                    UpdateXMLBatchCostCountEJO(Path.GetFileName(infile), _batchObject.batchNumber, _totalCost.ToString(System.Globalization.CultureInfo.InvariantCulture), _batchObject.recordCount);
                }
            }
            catch (Exception er)
            {
                // Any exception stops the split. Files already written stay on disk, and the batch
                // totals are not sent.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()),GetCurrentMethod(),"Internal Error",
                "Error catched in the specific method." + er.Message);
                result = er.Message;

                // Reporting to the remote log is best effort; a failure there is swallowed so the
                // exception message still reaches the caller.
                try
                {
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient wscs = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    wscs.AddErrorLog(
                    GlobalVariables.userAccount,
                    GlobalVariables.userAccountPWD,
                    "",
                    "Error catched in the specific method." + er.GetType().ToString() + " - " + er.Message + " - " + er.StackTrace,
                    "WELLATOR Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                    GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception er1) { }
            }
            finally
            {
                // Closes the reader on every path, so the source file is not left open after the
                // split.
                xmlReader.Close();
            }
            // Either "", the last service rejection message, or the message of the exception that
            // stopped processing.
            return result;
        }

    }
}

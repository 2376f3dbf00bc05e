/*
 * Splits a late lodgement patent batch XML file into one XML file per record, and separately
 * checks a batch's details and records. SplitP5Batch parses the batch details and each
 * P5LateLodgement record into objects. When UseOfficeData is set it replaces the record's title,
 * applicants and address with data from the application web service. It hands each record to
 * CreateP5XMLFile to be written into the batch's validation folder, then reports the summed record
 * costs and the declared record count. DetailedP5Validation reads the batch through
 * GetP5ObjectArray and runs batch, duplicate and per-record checks, some through web service
 * calls, gathering every message into one string. Exceptions are logged to a local file and then
 * to the service, and a failure of the remote logging is ignored.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Web;
using System.Net.Mail; 
using System.Net;
using System.ServiceModel;
using System.IO;


namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region Validate IRN Patent

        /// <summary>
        /// Writes a single-record batch file for one late lodgement record. Batch and record fields
        /// that are null are left out. UseOfficeData and DisplayOwnCountry are always written, as 1
        /// or 0. Any exception is logged locally and to the service and is then rethrown, so the
        /// caller can tell that the file was not written.
        /// </summary>
        private void CreateP5XMLFile(string p_batchFolderName, string p_batchNumber, P5LateLodgementObject p_to, BatchObject p_bo, Int32 p_listIndex)
        {
         
            // The whole build-and-save runs inside one try, so any failure goes through the
            // logging below and is then rethrown. That covers a null applicant element whose
            // member access throws as well as a disk error on save.
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // The declaration is appended first so it precedes the root element. An
                // XmlDocument accepts only one root element, so everything else hangs under
                // P5LATELODGEMENT_BATCH.
                System.Xml.XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(docNode);
                System.Xml.XmlNode p5LateLodgementBatchNode = xmlDoc.CreateElement("P5LATELODGEMENT_BATCH");
                xmlDoc.AppendChild(p5LateLodgementBatchNode);

                //BATCH DETAILS
                System.Xml.XmlNode batchDetailsNode = xmlDoc.CreateElement("BatchDetails");
                // BatchDetails is appended before P5LateLodgement, so the written file has the
                // section order that SplitP5Batch relies on: details first, then records.
                p5LateLodgementBatchNode.AppendChild(batchDetailsNode);

                // Each batch field is written only when non-null. An empty string still produces
                // an empty element, so only a field that was never set from the source file is
                // dropped.
                if (p_bo.batchNumber != null)
                {
                    System.Xml.XmlNode BatchNumberNode = xmlDoc.CreateElement("BatchNumber");
                    BatchNumberNode.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    batchDetailsNode.AppendChild(BatchNumberNode);
                }
                if (p_bo.uniqueCode != null)
                {
                    System.Xml.XmlNode UniqueCodeNode = xmlDoc.CreateElement("UniqueCode");
                    UniqueCodeNode.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    batchDetailsNode.AppendChild(UniqueCodeNode);
                }
                if (p_bo.userAccount != null)
                {
                    System.Xml.XmlNode UserAccountNode = xmlDoc.CreateElement("UserAccount");
                    UserAccountNode.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    batchDetailsNode.AppendChild(UserAccountNode);
                }

                // RecordCount is always "1" because each written file holds exactly one
                // P5LateLodgement record, whatever the source batch declared. No
                // EstimatedBatchCost element is written.
                System.Xml.XmlNode RecordCountNode = xmlDoc.CreateElement("RecordCount");
                RecordCountNode.AppendChild(xmlDoc.CreateTextNode("1"));
                batchDetailsNode.AppendChild(RecordCountNode);

                if (p_bo.paymentMethod != null)
                {
                    System.Xml.XmlNode PaymentMethodNode = xmlDoc.CreateElement("PaymentMethod");
                    PaymentMethodNode.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    batchDetailsNode.AppendChild(PaymentMethodNode);
                }
                if (p_bo.creationDate != null)
                {
                    System.Xml.XmlNode CreationDateNode = xmlDoc.CreateElement("CreationDate");
                    CreationDateNode.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    batchDetailsNode.AppendChild(CreationDateNode);
                }
             
                //LATE PATENT LODGEMENT DETAILS
                System.Xml.XmlNode p5LateLodgementNode = xmlDoc.CreateElement("P5LateLodgement");
                p5LateLodgementBatchNode.AppendChild(p5LateLodgementNode);
                // ApplicationNumber stays optional here, although both the cost lookup and the
                // office-data lookup in SplitP5Batch key on it.
                if (p_to.applicationNumber != null)
                {
                    System.Xml.XmlNode p5ApplicationNode = xmlDoc.CreateElement("ApplicationNumber");
                    p5ApplicationNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicationNumber));
                    p5LateLodgementNode.AppendChild(p5ApplicationNode);
                }
                // Unlike the optional fields, UseOfficeData is written in both cases, so a reader
                // of the split file always finds it. SplitP5Batch reads "1", or "true" in any
                // letter case, back as true.
                if (p_to.useOfficeData)
                    {
                        System.Xml.XmlNode UseOfficeDataNode = xmlDoc.CreateElement("UseOfficeData");
                        UseOfficeDataNode.AppendChild(xmlDoc.CreateTextNode("1"));
                        p5LateLodgementNode.AppendChild(UseOfficeDataNode);
                    }
                else
                    {
                        System.Xml.XmlNode UseOfficeDataNode = xmlDoc.CreateElement("UseOfficeData");
                        UseOfficeDataNode.AppendChild(xmlDoc.CreateTextNode("0"));
                        p5LateLodgementNode.AppendChild(UseOfficeDataNode);
                    }
                // When office data was used, the title, applicants and address for service written
                // from here on come from the service response that SplitP5Batch copied into the
                // object, not from the source file.
                if (p_to.title != null)
                {
                    System.Xml.XmlNode p5TitleNode = xmlDoc.CreateElement("Title");
                    p5TitleNode.AppendChild(xmlDoc.CreateTextNode(p_to.title));
                    p5LateLodgementNode.AppendChild(p5TitleNode);
                }
                if (p_to.uniqueReference != null)
                {
                    System.Xml.XmlNode p5UniqueReferenceNode = xmlDoc.CreateElement("UniqueReference");
                    p5UniqueReferenceNode.AppendChild(xmlDoc.CreateTextNode(p_to.uniqueReference));
                    p5LateLodgementNode.AppendChild(p5UniqueReferenceNode);
                }
                // APPLICANTS is written only when the array is non-null, and an empty array yields
                // an empty APPLICANTS element. Each applicant's text fields are written
                // unconditionally, so a null element throws and the file is not written.
                if (p_to.applicant != null){ // Applicants
                    System.Xml.XmlNode p5ApplicantsNode = xmlDoc.CreateElement("APPLICANTS");
                    p5LateLodgementNode.AppendChild(p5ApplicantsNode);
                    // Applicants are written in array order: either the source order kept by
                    // SplitP5Batch or the order returned by the service.
                    for (int i = 0; i < p_to.applicant.Length; i++)
                    {
                        System.Xml.XmlNode p5ApplicantNode = xmlDoc.CreateElement("APPLICANT");
                        p5ApplicantsNode.AppendChild(p5ApplicantNode);
                        System.Xml.XmlNode applicantNameNode = xmlDoc.CreateElement("Name");
                        applicantNameNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].name));
                        p5ApplicantNode.AppendChild(applicantNameNode);
                        System.Xml.XmlNode applicantAddressNode = xmlDoc.CreateElement("Address");
                        applicantAddressNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].address));
                        p5ApplicantNode.AppendChild(applicantAddressNode);
                        System.Xml.XmlNode applicantCountryCodeNode = xmlDoc.CreateElement("CountryCode");
                        applicantCountryCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].countryCode));
                        p5ApplicantNode.AppendChild(applicantCountryCodeNode);
                        System.Xml.XmlNode applicantZipCodeNode = xmlDoc.CreateElement("ZIPCode");
                        applicantZipCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].zipCode));
                        p5ApplicantNode.AppendChild(applicantZipCodeNode);
                        System.Xml.XmlNode applicantTownNode = xmlDoc.CreateElement("Town");
                        applicantTownNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].town));
                        p5ApplicantNode.AppendChild(applicantTownNode);
                        System.Xml.XmlNode applicantPhoneNode = xmlDoc.CreateElement("Phone");
                        applicantPhoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].phone));
                        p5ApplicantNode.AppendChild(applicantPhoneNode);
                        System.Xml.XmlNode applicantFaxNode = xmlDoc.CreateElement("Fax");
                        applicantFaxNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].fax));
                        p5ApplicantNode.AppendChild(applicantFaxNode);
                        System.Xml.XmlNode applicantEmailNode = xmlDoc.CreateElement("Email");
                        applicantEmailNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].email));
                        p5ApplicantNode.AppendChild(applicantEmailNode);
                        // DisplayOwnCountry is written as "1" or "0" for each applicant. The split
                        // reader accepts "1" or the exact lowercase "true" for this field.
                        if (p_to.applicant[i].displayOwnCountry)
                        {
                            System.Xml.XmlNode applicantDisplayOwnCountryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            applicantDisplayOwnCountryNode.AppendChild(xmlDoc.CreateTextNode("1"));
                            p5ApplicantNode.AppendChild(applicantDisplayOwnCountryNode);
                        }
                        else
                        {
                            System.Xml.XmlNode applicantDisplayOwnCountryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            applicantDisplayOwnCountryNode.AppendChild(xmlDoc.CreateTextNode("0"));
                            p5ApplicantNode.AppendChild(applicantDisplayOwnCountryNode);
                        }
                    }
                }
                // The address for service reuses the applicant element names but has no
                // DisplayOwnCountry child, matching the fields the reader parses for it.
                if (p_to.addressForService != null){ // Address for Service
                    System.Xml.XmlNode p5AddressNode = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    p5LateLodgementNode.AppendChild(p5AddressNode);
                    System.Xml.XmlNode addressForServiceNameNode = xmlDoc.CreateElement("Name");
                    addressForServiceNameNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                    p5AddressNode.AppendChild(addressForServiceNameNode);
                    System.Xml.XmlNode addressForServiceAddressNode = xmlDoc.CreateElement("Address");
                    addressForServiceAddressNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                    p5AddressNode.AppendChild(addressForServiceAddressNode);
                    System.Xml.XmlNode addressForServiceCountryCodeNode = xmlDoc.CreateElement("CountryCode");
                    addressForServiceCountryCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                    p5AddressNode.AppendChild(addressForServiceCountryCodeNode);
                    System.Xml.XmlNode addressForServiceZipCodeNode = xmlDoc.CreateElement("ZIPCode");
                    addressForServiceZipCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                    p5AddressNode.AppendChild(addressForServiceZipCodeNode);
                    System.Xml.XmlNode addressForServiceTownNode = xmlDoc.CreateElement("Town");
                    addressForServiceTownNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                    p5AddressNode.AppendChild(addressForServiceTownNode);
                    System.Xml.XmlNode addressForServicePhoneNode = xmlDoc.CreateElement("Phone");
                    addressForServicePhoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                    p5AddressNode.AppendChild(addressForServicePhoneNode);
                    System.Xml.XmlNode addressForServiceFaxNode = xmlDoc.CreateElement("Fax");
                    addressForServiceFaxNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                    p5AddressNode.AppendChild(addressForServiceFaxNode);
                    System.Xml.XmlNode addressForServiceEmailNode = xmlDoc.CreateElement("Email");
                    addressForServiceEmailNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                    p5AddressNode.AppendChild(addressForServiceEmailNode);
                }

                // RECORDATTACHEMENTS and RECORDATTACHMENT must stay spelled as the reader matches
                // them ("recordattachements" after lowercasing), or attachments are lost when a
                // split file is read back.
                if (p_to.recAttachments != null){ // Record ATTACHMENTS
                    System.Xml.XmlNode p5AttachmentsNode = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                    p5LateLodgementNode.AppendChild(p5AttachmentsNode);
                    // One RECORDATTACHMENT is written per array element, in order, with all four
                    // fields written every time.
                    for (int i = 0; i < p_to.recAttachments.Length; i++)
                    {
                        System.Xml.XmlNode p5AttachmentNode = xmlDoc.CreateElement("RECORDATTACHMENT");
                        p5AttachmentsNode.AppendChild(p5AttachmentNode);
                        System.Xml.XmlNode fileDescrNode = xmlDoc.CreateElement("FileDescription");
                        fileDescrNode.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileDescription));
                        p5AttachmentNode.AppendChild(fileDescrNode);
                        System.Xml.XmlNode fileExtNode = xmlDoc.CreateElement("FileExtension");
                        // The extension is written as SplitP5Batch normalised it, with a single
                        // leading dot.
                        fileExtNode.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileExtension));
                        p5AttachmentNode.AppendChild(fileExtNode);
                        System.Xml.XmlNode fileTypeNode = xmlDoc.CreateElement("FileType");
                        fileTypeNode.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileType));
                        p5AttachmentNode.AppendChild(fileTypeNode);
                        System.Xml.XmlNode fileFieldNode = xmlDoc.CreateElement("FileField");
                        fileFieldNode.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileField));
                        p5AttachmentNode.AppendChild(fileFieldNode);
                    }
                }
                
                // The path is a plain concatenation, so the folder string must already end with a
                // separator. For folder "D:\val\", batch "B7" and index 2, the file is
                // "D:\val\B7_2.xml". Saving to an existing name overwrites that file.
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
                
            }
            catch (Exception ex)
            {
                // The error goes to the local log first, so it is kept even if the service call
                // below cannot be made.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    // The remote log call has its own try with an empty catch, so failing to reach
                    // the service cannot replace the original exception.
                    CUBAApplicationWS.ApplicationServicesSoapClient ws = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // ServicePointManager.SecurityProtocol is process-wide, so this also applies
                    // TLS 1.2 to later connections in the process. It is set before the call,
                    // which is when the connection is opened.
                    System.Net.ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12);
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
                // The bare throw keeps the original stack trace. In SplitP5Batch the exception
                // lands in its own catch, so a failed write is logged a second time there. It also
                // ends the split, leaving the files already written for earlier records in place.
                throw;
            }
        }
        /// <summary>
        /// Parses the batch into per-record objects, writes each record as its own file into a
        /// validation folder, then records the total cost and declared count. The return is empty
        /// on success, or an error message otherwise.
        /// </summary>
        private string SplitP5Batch(String infile) // Splits the batch file into one file per record
        {
            // ret stays empty on success. An office-data error message or an exception message is
            // stored here, and a later message overwrites an earlier one.
            string ret = "";
            string validationFolderName = "";
            P5LateLodgementObject TransObj = null;
            // appObjTmp, appObj and reqObject are reused across cases. Each is replaced with a
            // fresh instance before it is filled, so objects already stored in a record are not
            // changed later.
            ApplicantObject appObjTmp = new ApplicantObject();
            ApplicantObject appObj = new ApplicantObject();
            RecordAttachmentsObject reqObject = new RecordAttachmentsObject();
            string fileName = Path.GetFileNameWithoutExtension(infile);
            BatchObject batchObj = null;
            P10FeesPayableObject[] feesArray;
            ApplicantObject[] appObjArray;
            RecordAttachmentsObject[] reqObjArry;
            // lstApplicants is shared by the XML applicant parsing and the office-data fill. Each
            // use copies it into an array and clears it, so entries never carry over into the next
            // record.
            System.Collections.ArrayList lstTransactions = new System.Collections.ArrayList();
            System.Collections.ArrayList lstApplicants = new System.Collections.ArrayList();
            System.Collections.ArrayList lstGoodAttachments = new System.Collections.ArrayList();
            //********************************************************//
            // Creation of XMLDocument objects and XMLTextReader // 
            //********************************************************//
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // reader is declared outside the try so the finally block can close it on both success
            // and failure.
            System.Xml.XmlTextReader reader = null;
            try
            {
                reader = new System.Xml.XmlTextReader(infile);

                // Dropping whitespace nodes matters because the applicant and attachment loops
                // below add one entry per child node. With indentation kept, each whitespace run
                // between elements would add an empty applicant or attachment.
                reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                doc.Load(reader);
                // batchObj is set before any record is read. A record that precedes BatchDetails
                // is therefore still written, but with an unset batch number and an empty folder
                // name.
                batchObj = new BatchObject(); // batch object
                int transactionCount = 0;
                // batchCost sums the recordCost of each record actually written; for two records
                // priced 12.5 and 30 it ends as 42.5.
                double batchCost = 0;
                // The document's child nodes include the XML declaration. Only the element whose
                // lowercased name is p5latelodgement_batch is processed, so any other root name
                // yields no records and an empty return.
                System.Xml.XmlNodeList rootList = doc.ChildNodes;

                foreach (System.Xml.XmlNode parentNode in rootList)
                {
                    // Element names are compared lowercased throughout, so tag case in the source
                    // does not matter. Unknown tags fall through the switches and are ignored.
                    if (parentNode.Name.ToLower() == "p5latelodgement_batch")
                    {
                        System.Xml.XmlNodeList docNodeList = parentNode.ChildNodes;
                        foreach (System.Xml.XmlNode node in docNodeList)
                        {
                            ///************** Batch Details ********************//
                            ///
                            if (node.Name.ToLower() == "batchdetails")
                            {                                
                                batchObj = new BatchObject();
                                foreach (System.Xml.XmlNode innernode in node)
                                {
                                    switch (innernode.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            batchObj.batchNumber = innernode.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = innernode.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = innernode.InnerText;
                                            break;
                                        case "recordcount":
                                            batchObj.recordCount = innernode.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The EstimatedBatchCost text in the file is not read.
                                            // Its presence triggers a cost lookup with an empty
                                            // application number and a count of 1, and that result
                                            // is stored instead.
                                            batchObj.estimatedBatchCost = cm.GetBatchCostNodeValue("P05", "", 1).ToString();
                                            break;
                                        case "paymentmethod":
                                            batchObj.paymentMethod = innernode.InnerText;
                                            break;
                                        case "creationdate":
                                            batchObj.creationDate = innernode.InnerText;
                                            break;
                                    }
                                }
                                // The folder is requested when BatchDetails is read, under "P05"
                                // plus the batch number (e.g. "P05B7"). BatchDetails must
                                // therefore come before the records for their files to land in it.
                                validationFolderName = CreateNewValidationFolder("P05" + batchObj.batchNumber); // creates necessary folders
                            }
                            // Transactions
                            else if (node.Name.ToLower() == "p5latelodgement")
                            {
                                // Each record starts with a fresh object and recordCost reset to
                                // 0, so a record without ApplicationNumber adds nothing to
                                // batchCost.
                                TransObj = new P5LateLodgementObject();
                                double recordCost = 0;
                                foreach (System.Xml.XmlNode innernode in node)
                                {
                                    switch (innernode.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            TransObj.applicationNumber = innernode.InnerText;
                                            // The cost string is parsed with the invariant
                                            // culture, so it must use a dot as decimal separator.
                                            // A value the parse rejects throws and ends the whole
                                            // split through the catch below.
                                            recordCost = Double.Parse(cm.GetBatchCostNodeValue("P05", innernode.InnerText, 1).ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                            break;
                                        case "useofficedata":
                                            // UseOfficeData is true for "1" or "true" in any
                                            // letter case. Every other value, including an empty
                                            // element, gives false.
                                            if (innernode.InnerText.ToLower() == "true" || innernode.InnerText == "1")
                                            {
                                                TransObj.useOfficeData = true;
                                            }
                                            else
                                            {
                                                TransObj.useOfficeData = false;
                                            }
                                            break;
                                        case "title":
                                            TransObj.title = innernode.InnerText;
                                            break;
                                        case "uniquereference":
                                            TransObj.uniqueReference = innernode.InnerText;
                                            break;
                                        case "applicants":
                                            // A fresh applicant starts the group. The loop adds
                                            // one entry for each child of APPLICANTS, so a child
                                            // not named APPLICANT adds an empty applicant.
                                            appObjTmp = new ApplicantObject();
                                            foreach (System.Xml.XmlNode kid in innernode.ChildNodes)
                                            {
                                                switch (kid.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (System.Xml.XmlNode gkid in kid.ChildNodes)
                                                        {
                                                            switch (gkid.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    appObjTmp.name = gkid.InnerText;
                                                                    break;
                                                                case "address":
                                                                    appObjTmp.address = gkid.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    appObjTmp.countryCode = gkid.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    appObjTmp.zipCode = gkid.InnerText;
                                                                    break;
                                                                case "town":
                                                                    appObjTmp.town = gkid.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    appObjTmp.phone = gkid.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    appObjTmp.fax = gkid.InnerText;
                                                                    break;
                                                                case "email":
                                                                    appObjTmp.email = gkid.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // This comparison is case-sensitive, unlike
                                                                    // UseOfficeData, so "True" reads as false here.
                                                                    if (gkid.InnerText == "true" || gkid.InnerText == "1")
                                                                    {
                                                                        appObjTmp.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        appObjTmp.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // After each child, the filled applicant is stored
                                                // and a new one started, so two APPLICANT elements
                                                // give two separate entries in source order.
                                                lstApplicants.Add(appObjTmp);
                                                appObjTmp = new ApplicantObject();
                                            }
                                            // The list is copied into a typed array and cleared,
                                            // so the next record's applicants start from an empty
                                            // list.
                                            appObjArray = new ApplicantObject[lstApplicants.Count];
                                            lstApplicants.CopyTo(appObjArray);
                                            lstApplicants.Clear();
                                            TransObj.applicant = appObjArray;
                                            break;
                                        // Only the recognised children of ADDRESSFORSERVICE are
                                        // copied, and a repeated tag keeps its last value.
                                        case "addressforservice":
                                            appObj = new ApplicantObject();
                                            foreach (System.Xml.XmlNode kid in innernode.ChildNodes)
                                            {
                                                switch (kid.Name.ToLower())
                                                {
                                                    case "name":
                                                        appObj.name = kid.InnerText;
                                                        break;
                                                    case "address":
                                                        appObj.address = kid.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        appObj.countryCode = kid.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        appObj.zipCode = kid.InnerText;
                                                        break;
                                                    case "town":
                                                        appObj.town = kid.InnerText;
                                                        break;
                                                    case "phone":
                                                        appObj.phone = kid.InnerText;
                                                        break;
                                                    case "fax":
                                                        appObj.fax = kid.InnerText;
                                                        break;
                                                    case "email":
                                                        appObj.email = kid.InnerText;
                                                        break;
                                                }
                                            }
                                            // An ADDRESSFORSERVICE element with no recognised
                                            // children still sets a non-null address object, so
                                            // CreateP5XMLFile writes the element.
                                            TransObj.addressForService = appObj;
                                            break;
                                        //********************************************************//
                                        // Case for record attachments // 
                                        //********************************************************//

                                        case "recordattachements":
                                            reqObject = new RecordAttachmentsObject();
                                            foreach (System.Xml.XmlNode kid in innernode.ChildNodes) // attachments level
                                            {
                                                switch (kid.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (System.Xml.XmlNode gkid in kid.ChildNodes) // single attachment level
                                                        {
                                                            switch (gkid.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    reqObject.fileDescription = gkid.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    reqObject.fileExtension = gkid.InnerText;
                                                                    // The extension is normalised to one leading dot
                                                                    // with all other dots removed. "pdf" and ".pdf"
                                                                    // become ".pdf", "tar.gz" becomes ".targz", and an
                                                                    // empty value becomes ".".
                                                                    reqObject.fileExtension = "." + reqObject.fileExtension.Replace(".","");
                                                                    break;
                                                                case "filetype":
                                                                    reqObject.fileType = gkid.InnerText;                                                                    
                                                                    break;
                                                                case "filefield":
                                                                    reqObject.fileField = gkid.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // As with applicants, there is one entry per child
                                                // of RECORDATTACHEMENTS, in order, then the list is
                                                // copied into an array and cleared.
                                                lstGoodAttachments.Add(reqObject);
                                                reqObject = new RecordAttachmentsObject();
                                            }
                                            reqObjArry = new RecordAttachmentsObject[lstGoodAttachments.Count];
                                            lstGoodAttachments.CopyTo(reqObjArry);
                                            lstGoodAttachments.Clear();
                                            TransObj.recAttachments = reqObjArry;
                                            break;
                                    }
                                }

                                // With UseOfficeData set, the record is refilled from the service
                                // by application number after all XML fields are read. Service
                                // values therefore replace what the file supplied.
                                if (TransObj.useOfficeData)
                                {
                                    CUBAApplicationWS.ApplicationServicesSoapClient ws = new CUBAApplicationWS.ApplicationServicesSoapClient();
                                    System.Net.ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12);
                                    CUBAApplicationWS.PublicPatentObject po = new CUBAApplicationWS.PublicPatentObject();
                                    // This call has no try of its own, so a connection failure
                                    // here ends the whole split through the catch below instead of
                                    // skipping only this record.
                                    po = ws.GetRenewalPatentObject(TransObj.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "YOUR_SERVICE_KEY");
                                    // If the service reports an error, the record keeps its file
                                    // values and is still written. Only ret records the service
                                    // message.
                                    if (po.noError)
                                    {
                                        // On success the title is always replaced, even when the
                                        // service returns an empty value.
                                        TransObj.title = po.patentTitle;                                        
                                        // Applicants and address are replaced only when the
                                        // response has them, so a null list leaves the file's
                                        // applicants in place. displayOwnCountry is not copied
                                        // from the response.
                                        if (po.applicants != null)
                                        {
                                            appObj = new ApplicantObject();
                                            for (int j = 0; j < po.applicants.Length; j++)
                                            {
                                                appObj.name = po.applicants[j].name;
                                                appObj.address = po.applicants[j].address;
                                                appObj.countryCode = po.applicants[j].countryCode;
                                                appObj.zipCode = po.applicants[j].zipCode;
                                                appObj.town = po.applicants[j].town;
                                                appObj.phone = po.applicants[j].phone;
                                                appObj.fax = po.applicants[j].fax;
                                                appObj.email = po.applicants[j].email;
                                                lstApplicants.Add(appObj);
                                                appObj = new ApplicantObject();
                                            }
                                            appObjArray = new ApplicantObject[lstApplicants.Count];
                                            lstApplicants.CopyTo(appObjArray);
                                            lstApplicants.Clear();
                                            TransObj.applicant = appObjArray;
                                        }
                                        if (po.addressForService != null)
                                        {
                                            appObj = new ApplicantObject();
                                            appObj.name = po.addressForService.name;
                                            appObj.address = po.addressForService.address;
                                            appObj.countryCode = po.addressForService.countryCode;
                                            appObj.zipCode = po.addressForService.zipCode;
                                            appObj.town = po.addressForService.town;
                                            appObj.phone = po.addressForService.phone;
                                            appObj.fax = po.addressForService.fax;
                                            appObj.email = po.addressForService.email;
                                            TransObj.addressForService = appObj;
                                        }
                                        // recordStatus is set from the response, but
                                        // CreateP5XMLFile does not write it to the split file.
                                        TransObj.recordStatus = po.legalStatus;
                                    }
                                    else { ret = po.errorMessage; }
                                }
                                
                                // The record file is written with its zero-based position among
                                // written records, then its cost is added. If the write throws,
                                // neither counter advances and the split stops.
                                if (batchObj != null && TransObj != null)
                                {
                                    CreateP5XMLFile(validationFolderName, batchObj.batchNumber, TransObj, batchObj, transactionCount);
                                    transactionCount++;
                                    batchCost = batchCost + recordCost;
                                }                                
                            }
                        }
                    }
                }


                // A non-null TransObj means at least one record was read; with none, the batch
                // cost and count are not updated. The count passed is the declared RecordCount
                // text from the file, not transactionCount.
                if (batchObj != null && TransObj != null)
                {
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), batchObj.batchNumber, batchCost.ToString(System.Globalization.CultureInfo.InvariantCulture), batchObj.recordCount);
                }
              
            }
            catch (System.Exception ex)
            {
                // Any failure, including a malformed file in doc.Load or a rethrown write error,
                // is logged locally, returned as the message, and then sent to the service if it
                // can be reached.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                ret = ex.Message;
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient ws = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12);
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Closing in finally releases the input file whether parsing succeeded or threw.
                reader.Close();
            }
            // A non-empty return means an office-data lookup or the split failed. Files written
            // before that remain in the validation folder.
            return ret;
        }
        /// <summary>
        /// Checks a batch file and returns an object whose errorMessage collects the problems
        /// found; an empty message means no check failed. Batch checks run first, the duplicate
        /// check only if they add nothing, and per-record checks only if no duplicates were found.
        /// </summary>
        private xmlValidationObject DetailedP5Validation(String infile, string userPKID)
        {
            xmlValidationObject ret = new xmlValidationObject();
            try
            {
                // One client serves every check below, and TLS 1.2 is set before its first call.
                CUBAApplicationWS.ApplicationServicesSoapClient ws = new CUBAApplicationWS.ApplicationServicesSoapClient();
                System.Net.ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12);
                DateTime currentTime;
                // If the server time cannot be read or parsed, the local time is used instead.
                try { currentTime = DateTime.Parse(ws.GetServerTimeStamp()); }
                catch (System.Exception) { currentTime = DateTime.Now; }
                P5LateLodgementObjectArray p5Obj = new P5LateLodgementObjectArray();
                p5Obj = GetP5ObjectArray(infile);
                // A null result from GetP5ObjectArray skips all checks and gives the generic
                // message in the else branch.
                if (p5Obj != null)
                {
                    //********************************************************//
                    // Batch Details// 
                    //********************************************************//
                    if (p5Obj.batchObj.batchNumber == "")
                    {
                        ret.errorMessage = ret.errorMessage + "Batch number cannot empty.\n\r";
                    }
                    
                    // Any stringValue other than "0" is reported as already submitted. If the call
                    // itself reports an error, this check adds no message.
                    CUBAApplicationWS.operationResponse opRet = ws.CheckBatchExistence(p5Obj.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "34", GlobalVariables.servKey);
                    if (opRet.noError)
                    {
                        if (opRet.stringValue != "0")
                        {
                            ret.errorMessage = ret.errorMessage + "Batch number already submitted.\n\r";
                        }
                    }

                    // RecordCount is compared as text, so "00" or " 0" pass; only an empty string,
                    // "0" or null fail.
                    if (p5Obj.batchObj.recordCount == "" || p5Obj.batchObj.recordCount == "0" || p5Obj.batchObj.recordCount == null)
                    {
                        ret.errorMessage = ret.errorMessage + "Record count in the batch cannot be zero.\n\r";
                    }

                    if (p5Obj.batchObj.paymentMethod == "" || p5Obj.batchObj.paymentMethod == null)
                    {
                        ret.errorMessage = ret.errorMessage + "Paymet method cannot null.\n\r";
                    }

                    // A null or empty payment method also differs from "AA", so it gets both
                    // payment messages.
                    if (p5Obj.batchObj.paymentMethod != "AA")
                    {
                        ret.errorMessage = ret.errorMessage + "Paymet method can only be AA.\n\r";
                    }

                    //********************************************************//
                    // Validation Duplicates// 
                    //********************************************************//
                    if (ret.errorMessage == "")
                    {
                        // Collects the application numbers in record order for the duplicate
                        // check.
                        string[] transArray = new string[p5Obj.p5ArrayObj.Length];
                        for (int i = 0; i < p5Obj.p5ArrayObj.Length; i++)
                        {
                            transArray[i] = p5Obj.p5ArrayObj[i].applicationNumber;
                        }                        
                        string retVal = CheckRepeatingItems(transArray);
                        if (retVal != "")
                        {
                            ret.errorMessage = ret.errorMessage + retVal + ".\n\r";
                        }
                    }

                    // Every record-level failure below breaks out of the record loop, so checking
                    // stops at the first failing record; applicant names are the exception noted
                    // further down.
                    if (ret.errorMessage == "")
                    {
                        for (int i = 0; i < p5Obj.p5ArrayObj.Length; i++)
                        {
                            int positionCount = i + 1;
                            // A record with no application number at all makes Trim throw. The
                            // outer catch then returns the exception message instead of a
                            // per-record one.
                            if (p5Obj.p5ArrayObj[i].applicationNumber.Trim() == "")
                            {
                                ret.errorMessage = ret.errorMessage + "Application number cannot be empty on record at position " + positionCount.ToString() + ".\n\r";
                                break;
                            }
                            if (p5Obj.p5ArrayObj[i].applicationNumber.Trim() != "")
                            {
                                // The 50-character limit counts the untrimmed value, so
                                // surrounding spaces count toward it.
                                if (p5Obj.p5ArrayObj[i].applicationNumber.Length > 50)
                                {
                                    ret.errorMessage = ret.errorMessage + "Application number is more than 50 characters long on record at position " + positionCount.ToString() + ".\n\r";
                                    break;
                                }
                            }
                            CUBAApplicationWS.TransactionValidationResponse valResp = new CUBAApplicationWS.TransactionValidationResponse();
                            try
                            {
                                // The status call runs for every record, but its result is
                                // examined only when UseOfficeData is off. A record using office
                                // data skips all checks below.
                                valResp = ws.TransactionValidateApplication(userPKID, "", "P05", p5Obj.p5ArrayObj[i].applicationNumber, "2", GlobalVariables.servKey);
                            }
                            catch (Exception)
                            {
                                // A failed status call stops the record checks with a connection
                                // message naming the position.
                                ret.errorMessage = ret.errorMessage + "Status validation not completed on record at position " + positionCount.ToString() + " due to connection error.\n\r";
                                break;
                            }

                            if (!p5Obj.p5ArrayObj[i].useOfficeData)
                            {
                                if (valResp.noError)
                                {
                                    // A successful call with an empty applicationPKID is reported
                                    // with the service's own message, without a position number.
                                    if (valResp.applicationPKID == "")
                                    {
                                        ret.errorMessage = ret.errorMessage + " " + valResp.errorMessage;
                                        break;
                                    }
                                }
                                else
                                {
                                    ret.errorMessage = ret.errorMessage + "Status validation not completed on record at position " + positionCount.ToString() + ".\n\r";
                                    break;
                                }

                                // The null check comes first, so the field checks below run only
                                // on an address that is present.
                                if (p5Obj.p5ArrayObj[i].addressForService == null)
                                {
                                    ret.errorMessage = ret.errorMessage + "Address for service cannot be empty on record at position " + positionCount.ToString() + ".\n\r";
                                    break;
                                }

                                if (p5Obj.p5ArrayObj[i].addressForService != null)
                                { 
                                    // These are empty-string comparisons only, so a null name or
                                    // address is not caught here.
                                    if (p5Obj.p5ArrayObj[i].addressForService.name == "")
                                    {
                                        ret.errorMessage = ret.errorMessage + "Address for service name cannot be empty on record at position " + positionCount.ToString() + ".\n\r";
                                        break;
                                    }
                                    if (p5Obj.p5ArrayObj[i].addressForService.address == "")
                                    {
                                        ret.errorMessage = ret.errorMessage + "Address for service's address cannot be empty on record at position " + positionCount.ToString() + ".\n\r";
                                        break;
                                    }
                                    // The country code must equal "ZA" exactly, letter case
                                    // included.
                                    if (p5Obj.p5ArrayObj[i].addressForService.countryCode != "ZA")
                                    {
                                        ret.errorMessage = ret.errorMessage + "Address for service's country code is invalid on record at position " + positionCount.ToString() + ".\n\r";
                                        break;
                                    }
                                    // A blank email gets only the blank message, because the next
                                    // block repeats the non-empty test before calling
                                    // IsValidEmail.
                                    if (p5Obj.p5ArrayObj[i].addressForService.email == "")
                                    {
                                        ret.errorMessage = ret.errorMessage + "Address for service's email address cannot be blank at position " + positionCount.ToString() + ".\n\r";
                                        break;
                                    }
                                    if (p5Obj.p5ArrayObj[i].addressForService.email != "")
                                    {
                                        if (!IsValidEmail(p5Obj.p5ArrayObj[i].addressForService.email))
                                        {
                                            ret.errorMessage = ret.errorMessage + "Address for service's email is not valid at position " + positionCount.ToString() + ".\n\r";
                                            break;
                                        }
                                    }
                                }

                                if (p5Obj.p5ArrayObj[i].applicant == null)
                                {
                                    ret.errorMessage = ret.errorMessage + "Applicant details cannot be empty on record at position " + positionCount.ToString() + ".\n\r";
                                    break;
                                }

                                if (p5Obj.p5ArrayObj[i].applicant != null)
                                {

                                    // The break inside this loop leaves only the applicant loop.
                                    // An empty applicant name adds one message, then checking
                                    // continues with the attachments and later records, which can
                                    // add further messages.
                                    for (int j = 0; j < p5Obj.p5ArrayObj[i].applicant.Length; j++)
                                    {
                                        
                                        if (p5Obj.p5ArrayObj[i].applicant[j].name == "")
                                        {
                                            ret.errorMessage = ret.errorMessage + "Applicant name cannot be empty on record at position " + positionCount.ToString() + ".\n\r";
                                            break;
                                        }
                                    }
                                }

                                // The three attachment checks run in order: extension, description
                                // length, then type code against "PT". Per their messages, only
                                // pdf files and descriptions up to 255 characters pass.
                                if (!ValidRecordExtension(p5Obj.p5ArrayObj[i].recAttachments))
                                {
                                    ret.errorMessage = ret.errorMessage + "Invalid document extension on record at position " + positionCount.ToString() + ". Only pdf files can be attached. \n\r";
                                    break;
                                }
                                if (!ValidRecordDescription(p5Obj.p5ArrayObj[i].recAttachments))
                                {
                                    ret.errorMessage = ret.errorMessage + "Invalid document description length on record at position " + positionCount.ToString() + ". Maximum description length is 255. \n\r";
                                    break;
                                }
                                if (!ValidRecordType(p5Obj.p5ArrayObj[i].recAttachments, "PT"))
                                {
                                    ret.errorMessage = ret.errorMessage + "Invalid document type code on record at position " + positionCount.ToString() + ". Please check system help for allowed document type codes. \n\r";
                                    break;
                                }
                            }
                        }       
                    }
                }
                else
                {
                    // Only reached when GetP5ObjectArray returns null.
                    ret.errorMessage = "Error Validating Patent P5 Late Lodgement File.";
                }
            }
            catch (System.Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // An exception replaces any messages gathered so far with the exception message,
                // which is then sent to the service if it can be reached.
                ret.errorMessage = ex.Message;
                try
                {
                    CUBAApplicationWS.ApplicationServicesSoapClient ws = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12);
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            // The caller reads errorMessage; an empty value means no check failed.
            return ret;
        }

        #endregion

    }

}

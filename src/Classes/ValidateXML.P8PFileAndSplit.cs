/*
 * Splits a trademark advertisement batch XML file into one XML file per advertisement record,
 * checking each record against the journal web service before it is written. SplitP8PBatch loads
 * the whole input and reads the BatchDetails block into a BatchObject, which also creates the
 * batch's validation folder. It then parses each TMAdvertisement into a P8PObject carrying its
 * drawing, applicants, address for service and priorities. Records the service accepts are passed
 * to CreateP8PXMLFile, which rebuilds a single-record batch document and saves it under the batch
 * number plus a running index. After the walk, the batch count and cost are reported through
 * UpdateXMLBatchCostCountEJO, and both methods log failures locally and to the remote error
 * service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Schema;
using System.Drawing.Imaging;
using System.IO;
using TorteVik.CUBAApplicationWS;
using TorteVik.EJournalApplicationWS;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Builds a document holding p_bo's batch header and the single record p_to, then saves it
        /// as folder + batch number + "_" + index + ".xml". BatchDetails elements whose source
        /// string is null are left out, while the DisplayDevice and DisplayOwnCountry flags are
        /// always written as 0 or 1. Any exception is logged locally and remotely, then rethrown,
        /// so the calling split sees it too. p_listIndex only shapes the file name: for batch "B17"
        /// and index 2 the saved name ends in "B17_2.xml".
        /// </summary>
        private void CreateP8PXMLFile(string p_batchFolderName, string p_batchNumber, P8PObject p_to, BatchObject p_bo, int p_listIndex)
        {
            try
            {
                // Create XML document
                XmlDocument doc = new XmlDocument();
                // The declaration node is appended before the root element so it heads the output;
                // XmlDocument allows only one document element, so the batch root added next is
                // the sole top-level element.
                XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(node);

                // Add Batch root element
                XmlNode BatchDetailsRoot = doc.CreateElement("TMADVERTISEMENT_BATCH");
                doc.AppendChild(BatchDetailsRoot);

                // Add BatchDetails
                XmlNode thisNode = doc.CreateElement("BatchDetails");
                BatchDetailsRoot.AppendChild(thisNode);

                // Header fields are optional: each element is created only when its BatchObject
                // string is non-null, so a missing value drops the element rather than writing an
                // empty one. The order of these appends fixes the order of the elements in the
                // saved file.
                if (p_bo.batchNumber != null)
                {
                    XmlNode BatchNumberParentNode = doc.CreateElement("BatchNumber");
                    BatchNumberParentNode.AppendChild(doc.CreateTextNode(p_bo.batchNumber));
                    thisNode.AppendChild(BatchNumberParentNode);
                }
                if (p_bo.uniqueCode != null)
                {
                    XmlNode UniqueCodeParentNode = doc.CreateElement("UniqueCode");
                    UniqueCodeParentNode.AppendChild(doc.CreateTextNode(p_bo.uniqueCode));
                    thisNode.AppendChild(UniqueCodeParentNode);
                }
                if (p_bo.userAccount != null)
                {
                    XmlNode UserAccountParentNode = doc.CreateElement("UserAccount");
                    UserAccountParentNode.AppendChild(doc.CreateTextNode(p_bo.userAccount));
                    thisNode.AppendChild(UserAccountParentNode);
                }
                //Automatic value
                XmlNode RecordCountParentNode = doc.CreateElement("RecordCount");
                // RecordCount is always "1", whatever count the input batch declared, because each
                // saved file carries exactly one TMAdvertisement element.
                RecordCountParentNode.AppendChild(doc.CreateTextNode("1"));
                thisNode.AppendChild(RecordCountParentNode);
                if (p_bo.paymentMethod != null)
                {
                    XmlNode PaymentMethodParentNode = doc.CreateElement("PaymentMethod");
                    PaymentMethodParentNode.AppendChild(doc.CreateTextNode(p_bo.paymentMethod));
                    thisNode.AppendChild(PaymentMethodParentNode);
                }
                if (p_bo.creationDate != null)
                {
                    XmlNode CreationDateParentNode = doc.CreateElement("CreationDate");
                    CreationDateParentNode.AppendChild(doc.CreateTextNode(p_bo.creationDate));
                    thisNode.AppendChild(CreationDateParentNode);
                }
                // Add PublicTradeMark root element
                XmlNode PublicTradeMarkRoot = doc.CreateElement("TMAdvertisement");
                // TMAdvertisement is added as a sibling of BatchDetails under the same root, after
                // it, so readers that walk the root's children meet the header first.
                BatchDetailsRoot.AppendChild(PublicTradeMarkRoot);

                if (p_to.applicationNumber != null)
                {
                    XmlNode ApplicationNumberParentNode = doc.CreateElement("ApplicationNumber");
                    ApplicationNumberParentNode.AppendChild(doc.CreateTextNode(p_to.applicationNumber));
                    PublicTradeMarkRoot.AppendChild(ApplicationNumberParentNode);
                }
                // DisplayDevice is always written, as "1" for true and "0" for false. The split
                // step accepts "1" or "true" for this flag, so a file written here reads back with
                // the same value.
                if (p_to.displayDevice)
                {
                    XmlNode displayDeviceParentNode = doc.CreateElement("DisplayDevice");
                    displayDeviceParentNode.AppendChild(doc.CreateTextNode("1"));
                    PublicTradeMarkRoot.AppendChild(displayDeviceParentNode);
                }
                else
                {
                    XmlNode displayDeviceParentNode = doc.CreateElement("DisplayDevice");
                    displayDeviceParentNode.AppendChild(doc.CreateTextNode("0"));
                    PublicTradeMarkRoot.AppendChild(displayDeviceParentNode);
                }
                // The drawing block needs both the flag and a drawing object; with displayDevice
                // false any drawing is dropped. The extension is written as stored, which the
                // split step has already normalised to a single leading dot. DrawingField is added
                // only when image data exists, and the result of imageToByteArray becomes that
                // element's text.
                if (p_to.displayDevice && p_to.drawing != null)
                {
                    XmlNode drawingParentNode = doc.CreateElement("DRAWING");
                    PublicTradeMarkRoot.AppendChild(drawingParentNode);

                    XmlNode drawingFileExtension = doc.CreateElement("DrawingFileExtension");
                    drawingFileExtension.AppendChild(doc.CreateTextNode(p_to.drawing.extenstion));
                    drawingParentNode.AppendChild(drawingFileExtension);

                    if (p_to.drawing.imageData != null)
                    {
                        XmlNode drawingField = doc.CreateElement("DrawingField");
                        drawingField.AppendChild(doc.CreateTextNode(imageToByteArray(p_to.drawing.imageData)));
                        drawingParentNode.AppendChild(drawingField);
                    }
                }
                //Optional
                if (p_to.applicant != null)
                {
                    // APPLICANTS is written whenever the array exists, so an empty array still
                    // yields an empty APPLICANTS element. Each entry's eight contact elements are
                    // written without the null checks used for the header fields, then
                    // DisplayOwnCountry as 1 or 0.
                    XmlNode applicantsParentNode = doc.CreateElement("APPLICANTS");
                    PublicTradeMarkRoot.AppendChild(applicantsParentNode);

                    for (int i2 = 0; i2 < p_to.applicant.Length; i2++)
                    {
                        XmlNode applicantParentNode = doc.CreateElement("APPLICANT");
                        applicantsParentNode.AppendChild(applicantParentNode);

                        XmlNode nameParentNode = doc.CreateElement("Name");
                        nameParentNode.AppendChild(doc.CreateTextNode(p_to.applicant[i2].name));
                        applicantParentNode.AppendChild(nameParentNode);

                        XmlNode addressParentNode = doc.CreateElement("Address");
                        addressParentNode.AppendChild(doc.CreateTextNode(p_to.applicant[i2].address));
                        applicantParentNode.AppendChild(addressParentNode);

                        XmlNode countryCodeParentNode = doc.CreateElement("CountryCode");
                        countryCodeParentNode.AppendChild(doc.CreateTextNode(p_to.applicant[i2].countryCode));
                        applicantParentNode.AppendChild(countryCodeParentNode);

                        XmlNode zipCodeParentNode = doc.CreateElement("ZIPCode");
                        zipCodeParentNode.AppendChild(doc.CreateTextNode(p_to.applicant[i2].zipCode));
                        applicantParentNode.AppendChild(zipCodeParentNode);

                        XmlNode townParentNode = doc.CreateElement("Town");
                        townParentNode.AppendChild(doc.CreateTextNode(p_to.applicant[i2].town));
                        applicantParentNode.AppendChild(townParentNode);

                        XmlNode phoneParentNode = doc.CreateElement("Phone");
                        phoneParentNode.AppendChild(doc.CreateTextNode(p_to.applicant[i2].phone));
                        applicantParentNode.AppendChild(phoneParentNode);

                        XmlNode faxParentNode = doc.CreateElement("Fax");
                        faxParentNode.AppendChild(doc.CreateTextNode(p_to.applicant[i2].fax));
                        applicantParentNode.AppendChild(faxParentNode);

                        XmlNode emailParentNode = doc.CreateElement("Email");
                        emailParentNode.AppendChild(doc.CreateTextNode(p_to.applicant[i2].email));
                        applicantParentNode.AppendChild(emailParentNode);

                        if (p_to.applicant[i2].displayOwnCountry)
                        {
                            XmlNode displayOwnCountry = doc.CreateElement("DisplayOwnCountry");
                            displayOwnCountry.AppendChild(doc.CreateTextNode("1"));
                            applicantParentNode.AppendChild(displayOwnCountry);
                        }
                        else
                        {
                            XmlNode displayOwnCountry = doc.CreateElement("DisplayOwnCountry");
                            displayOwnCountry.AppendChild(doc.CreateTextNode("0"));
                            applicantParentNode.AppendChild(displayOwnCountry);
                        }
                    }
                }
                //Optional
                if (p_to.addressForService != null)
                {
                    // The address for service is one block with the same eight contact elements as
                    // an applicant but no DisplayOwnCountry flag; it is written only when the
                    // object is non-null.
                    XmlNode addressForServiceParentNode = doc.CreateElement("ADDRESSFORSERVICE");
                    PublicTradeMarkRoot.AppendChild(addressForServiceParentNode);

                    XmlNode nameParentNode = doc.CreateElement("Name");
                    nameParentNode.AppendChild(doc.CreateTextNode(p_to.addressForService.name));
                    addressForServiceParentNode.AppendChild(nameParentNode);

                    XmlNode addressParentNode = doc.CreateElement("Address");
                    addressParentNode.AppendChild(doc.CreateTextNode(p_to.addressForService.address));
                    addressForServiceParentNode.AppendChild(addressParentNode);

                    XmlNode countryCodeParentNode = doc.CreateElement("CountryCode");
                    countryCodeParentNode.AppendChild(doc.CreateTextNode(p_to.addressForService.countryCode));
                    addressForServiceParentNode.AppendChild(countryCodeParentNode);

                    XmlNode zipCodeParentNode = doc.CreateElement("ZIPCode");
                    zipCodeParentNode.AppendChild(doc.CreateTextNode(p_to.addressForService.zipCode));
                    addressForServiceParentNode.AppendChild(zipCodeParentNode);

                    XmlNode townParentNode = doc.CreateElement("Town");
                    townParentNode.AppendChild(doc.CreateTextNode(p_to.addressForService.town));
                    addressForServiceParentNode.AppendChild(townParentNode);

                    XmlNode phoneParentNode = doc.CreateElement("Phone");
                    phoneParentNode.AppendChild(doc.CreateTextNode(p_to.addressForService.phone));
                    addressForServiceParentNode.AppendChild(phoneParentNode);

                    XmlNode faxParentNode = doc.CreateElement("Fax");
                    faxParentNode.AppendChild(doc.CreateTextNode(p_to.addressForService.fax));
                    addressForServiceParentNode.AppendChild(faxParentNode);

                    XmlNode emailParentNode = doc.CreateElement("Email");
                    emailParentNode.AppendChild(doc.CreateTextNode(p_to.addressForService.email));
                    addressForServiceParentNode.AppendChild(emailParentNode);
                }
                //Optional
                if (p_to.priority != null)
                {
                    // PRIORITIES follows the same pattern as APPLICANTS: one PRIORITY child per
                    // array entry, each with five elements in fixed order, and an empty element
                    // when the array has no entries.
                    XmlNode prioritiesParentNode = doc.CreateElement("PRIORITIES");
                    PublicTradeMarkRoot.AppendChild(prioritiesParentNode);

                    for (int i1 = 0; i1 < p_to.priority.Length; i1++)
                    {
                        XmlNode priorityParentNode = doc.CreateElement("PRIORITY");
                        prioritiesParentNode.AppendChild(priorityParentNode);

                        XmlNode priorityNoParentNode = doc.CreateElement("PriorityNo");
                        priorityNoParentNode.AppendChild(doc.CreateTextNode(p_to.priority[i1].priorityNo));
                        priorityParentNode.AppendChild(priorityNoParentNode);

                        XmlNode priorityCountryParentNode = doc.CreateElement("PriorityCountry");
                        priorityCountryParentNode.AppendChild(doc.CreateTextNode(p_to.priority[i1].priorityCountry));
                        priorityParentNode.AppendChild(priorityCountryParentNode);

                        XmlNode priorityDateParentNode = doc.CreateElement("PriorityDate");
                        priorityDateParentNode.AppendChild(doc.CreateTextNode(p_to.priority[i1].priorityDate));
                        priorityParentNode.AppendChild(priorityDateParentNode);

                        XmlNode priorityTypeParentNode = doc.CreateElement("PriorityType");
                        priorityTypeParentNode.AppendChild(doc.CreateTextNode(p_to.priority[i1].priorityType));
                        priorityParentNode.AppendChild(priorityTypeParentNode);

                        XmlNode restrictionsParentNode = doc.CreateElement("Restrictions");
                        restrictionsParentNode.AppendChild(doc.CreateTextNode(p_to.priority[i1].restrictions));
                        priorityParentNode.AppendChild(restrictionsParentNode);
                    }
                }
                // Save the document to a file and auto-indent the output.
                if (p_batchNumber != null && p_batchNumber.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    // A batch number holding any character that is invalid in a file name, such as
                    // a directory separator, is rejected before it becomes part of the saved path;
                    // the split step applies the same check when it reads BatchDetails. A null
                    // batch number passes, and string concatenation turns it into nothing, giving
                    // a name like "_0.xml".
                    throw new InvalidDataException("Invalid batch number: " + p_batchNumber);
                }
                // The folder string is joined to the name with no separator added, so it must
                // already end in one for the file to be saved inside the folder. Saving to an
                // existing name replaces that file.
                doc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception ex)
            {
                // The local log is written first, so the failure is recorded even when the network
                // report below cannot be sent.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                try
                {
                    // The remote report has its own try with an empty catch, so failing to reach
                    // the error service never replaces the original exception. The TLS 1.2 setting
                    // on ServicePointManager is process-wide and is set before the call opens its
                    // connection.
                    ApplicationServicesSoapClient cubaApplicationWSclient = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cubaApplicationWSclient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
                // A bare throw rethrows the original exception with its stack trace, so
                // SplitP8PBatch's handler logs the same failure again and returns its message.
                throw;
            }
        }
        /// <summary>
        /// Returns an empty string when every step succeeds; otherwise the message of the last
        /// journal rejection or of the exception that stopped the split. An exception ends
        /// processing at that point, but files already saved for earlier records stay on disk.
        /// infile is the path of the batch XML to read.
        /// </summary>
        private string SplitP8PBatch(string infile)
        {
            // The working objects are declared before the try so the catch and finally blocks can
            // reach them; the reader in particular must be visible to finally so it can be closed.
            string l_errmsg = "";
            string batchFolder = "";
            P8PObject mto = null;
            DrawingObject mdo = new DrawingObject();
            AssociationsObject amo = new AssociationsObject();
            ApplicantObject ao = new ApplicantObject();
            ApplicantObject so = new ApplicantObject();
            PriorityObject po = new PriorityObject();
            // These ArrayLists are shared by every record in the file and are emptied after each
            // copy into a typed array, which keeps one record's applicants or priorities from
            // leaking into the next record.
            ArrayList AOs = new ArrayList();
            ArrayList AOsS = new ArrayList();
            ArrayList AOsP = new ArrayList();
            BatchObject mbo = null;
            XmlDocument xmlDoc = new XmlDocument();
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(infile);
                // Whitespace-only text is skipped, so the child enumerations below meet elements
                // rather than indentation nodes. Load reads the whole file into memory before any
                // parsing starts.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                xmlDoc.Load(reader);
                // mbo is non-null from here on. BatchDetails must come before the TMAdvertisement
                // elements: a record met earlier is processed with this empty BatchObject and an
                // empty batchFolder.
                mbo = new BatchObject();
                //Counters
                int intLoadedAppNums = 0;
                // intLoadedAppNums counts saved records and gives each file its index, so the
                // first accepted record is saved with 0 and the second with 1; actualBatchCost is
                // the running sum passed on at the end.
                double actualBatchCost = 0;
                XmlNodeList xmlNodeList = xmlDoc.ChildNodes;
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    // Element names are matched case-insensitively by lowering them, here and at
                    // every level below. Top-level nodes such as the XML declaration fail this
                    // test and are skipped.
                    if (xmlNode.Name.ToLower() == "tmadvertisement_batch")
                    {
                        XmlNodeList xmlNodeList0 = xmlNode.ChildNodes;
                        foreach (XmlNode xmlNode0 in xmlNodeList0)
                        {
                            if (xmlNode0.Name.ToLower() == "batchdetails")
                            {
                                // Each BatchDetails element replaces mbo and then the folder, so
                                // if a file had more than one block, later records would use the
                                // latest header and folder.
                                mbo = new BatchObject();
                                // Child names not listed in the switch are ignored, and a repeated
                                // name keeps the last value read.
                                foreach (XmlNode xmlNode1 in xmlNode0)
                                {
                                    switch (xmlNode1.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            mbo.batchNumber = xmlNode1.InnerText;
                                            break;
                                        case "uniquecode":
                                            mbo.uniqueCode = xmlNode1.InnerText;
                                            break;
                                        case "useraccount":
                                            mbo.userAccount = xmlNode1.InnerText;
                                            break;
                                        case "recordcount":
                                            mbo.recordCount = xmlNode1.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            mbo.estimatedBatchCost = xmlNode1.InnerText;
                                            break;
                                        case "paymentmethod":
                                            mbo.paymentMethod = xmlNode1.InnerText;
                                            break;
                                        case "creationdate":
                                            mbo.creationDate = xmlNode1.InnerText;
                                            break;
                                    }
                                }
                                if (mbo.batchNumber != null && mbo.batchNumber.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                                {
                                    // The same file-name check as in CreateP8PXMLFile, applied
                                    // here before the folder is created so that a bad number never
                                    // reaches the folder path either.
                                    throw new InvalidDataException("Invalid batch number: " + mbo.batchNumber);
                                }
                                // The folder is named from the batch number prefixed with "P8P";
                                // the returned string is the directory every record of this batch
                                // is saved into, and CreateP8PXMLFile appends the file name to it
                                // directly.
                                batchFolder = CreateNewValidationFolderEJO("P8P" + mbo.batchNumber);
                            }
                            else if (xmlNode0.Name.ToLower() == "tmadvertisement")
                            {
                                // A fresh P8PObject is made for each TMAdvertisement. Fields whose
                                // element is absent keep their defaults, and a repeated child
                                // element overwrites the earlier value.
                                mto = new P8PObject();
                                //Used to calculate the actual batch cost
                                double actualCaseCost = 0;
                                foreach (XmlNode xmlNode1 in xmlNode0)
                                {
                                    switch (xmlNode1.Name.ToLower())
                                    {
                                        case "applicationnumber":
                                            mto.applicationNumber = xmlNode1.InnerText;
                                            break;
                                        case "displaydevice":
                                            // Accepts "true" in any letter case or "1"; anything
                                            // else, including an empty element, means false.
                                            // DisplayOwnCountry below is compared case-sensitively
                                            // instead.
                                            if (xmlNode1.InnerText.ToLower() == "true" || xmlNode1.InnerText == "1")
                                            {
                                                mto.displayDevice = true;
                                            }
                                            else
                                            {
                                                mto.displayDevice = false;
                                            }
                                            break;
                                        case "drawing":
                                            // A new DrawingObject per DRAWING element, so a
                                            // drawing from an earlier record can't carry into this
                                            // one.
                                            mdo = new DrawingObject();
                                            foreach (XmlNode xmlNode1D in xmlNode1.ChildNodes)
                                            {
                                                switch (xmlNode1D.Name.ToLower())
                                                {
                                                    case "drawingfileextension":
                                                        mdo.extenstion = xmlNode1D.InnerText;
                                                        // Every dot is stripped and one is prefixed, so
                                                        // "png" and ".png" both become ".png", while "a.b"
                                                        // becomes ".ab".
                                                        mdo.extenstion = "." + mdo.extenstion.Replace(".", "");
                                                        break;
                                                    case "drawingfield":
                                                        // A blank or whitespace-only DrawingField leaves
                                                        // imageData null instead of being passed to
                                                        // Base64ToImage.
                                                        if (xmlNode1D.InnerText.Trim() != "")
                                                        {
                                                            mdo.imageData = Base64ToImage(xmlNode1D.InnerText);
                                                        }
                                                        else
                                                        {
                                                            mdo.imageData = null;
                                                        }

                                                        break;
                                                }
                                            }
                                            // The drawing is attached only with a non-empty
                                            // extension and decoded image data; a DRAWING element
                                            // lacking either leaves mto.drawing unset, and
                                            // CreateP8PXMLFile then writes no DRAWING block.
                                            if (mdo.extenstion != "" && mdo.imageData != null)
                                            {
                                                mto.drawing = mdo;
                                            }
                                            break;
                                        case "associations":
                                            amo = new AssociationsObject();
                                            foreach (XmlNode xmlNode1A in xmlNode1.ChildNodes)
                                            {
                                                switch (xmlNode1A.Name.ToLower())
                                                {
                                                    case "associationnumber":
                                                        amo.association = xmlNode1A.InnerText;
                                                        break;
                                                }
                                            }
                                            AOs.Add(amo);
                                            amo = new AssociationsObject();
                                            AssociationsObject[] amos = new AssociationsObject[AOs.Count];
                                            AOs.CopyTo(amos);
                                            AOs.Clear();

                                            break;

                                        case "applicants":
                                            // One ApplicantObject is appended to the list per
                                            // child node of APPLICANTS; its fields are filled only
                                            // when that child is named APPLICANT, from the child's
                                            // own elements.
                                            so = new ApplicantObject();
                                            foreach (XmlNode xmlNode1A in xmlNode1.ChildNodes)
                                            {
                                                switch (xmlNode1A.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode xmlNode1AX in xmlNode1A.ChildNodes)
                                                        {
                                                            switch (xmlNode1AX.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    so.name = xmlNode1AX.InnerText;
                                                                    break;
                                                                case "address":
                                                                    so.address = xmlNode1AX.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    so.countryCode = xmlNode1AX.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    so.zipCode = xmlNode1AX.InnerText;
                                                                    break;
                                                                case "town":
                                                                    so.town = xmlNode1AX.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    so.phone = xmlNode1AX.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    so.fax = xmlNode1AX.InnerText;
                                                                    break;
                                                                case "email":
                                                                    so.email = xmlNode1AX.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Only the exact strings "true" or "1" set the flag,
                                                                    // so "True" reads as false here.
                                                                    if (xmlNode1AX.InnerText == "true" || xmlNode1AX.InnerText == "1")
                                                                    {
                                                                        so.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        so.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }

                                                        break;
                                                }
                                                AOsS.Add(so);
                                                so = new ApplicantObject();
                                            }
                                            // The list is copied into a typed array and then
                                            // cleared; AOsS is shared across all records, so
                                            // without the clear the next record's applicants would
                                            // include this one's.
                                            ApplicantObject[] sos = new ApplicantObject[AOsS.Count];
                                            AOsS.CopyTo(sos);
                                            AOsS.Clear();
                                            mto.applicant = sos;
                                            break;
                                        case "addressforservice":
                                            // The address for service is a single block read from
                                            // its direct children; a second ADDRESSFORSERVICE
                                            // element in the same record replaces the first.
                                            ao = new ApplicantObject();
                                            foreach (XmlNode xmlNode1A in xmlNode1.ChildNodes)
                                            {
                                                switch (xmlNode1A.Name.ToLower())
                                                {
                                                    case "name":
                                                        ao.name = xmlNode1A.InnerText;
                                                        break;
                                                    case "address":
                                                        ao.address = xmlNode1A.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        ao.countryCode = xmlNode1A.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        ao.zipCode = xmlNode1A.InnerText;
                                                        break;
                                                    case "town":
                                                        ao.town = xmlNode1A.InnerText;
                                                        break;
                                                    case "phone":
                                                        ao.phone = xmlNode1A.InnerText;
                                                        break;
                                                    case "fax":
                                                        ao.fax = xmlNode1A.InnerText;
                                                        break;
                                                    case "email":
                                                        ao.email = xmlNode1A.InnerText;
                                                        break;
                                                }
                                            }
                                            mto.addressForService = ao;
                                            break;
                                        case "priorities":
                                            po = new PriorityObject();
                                            // Priorities follow the applicant pattern: one
                                            // PriorityObject per child of PRIORITIES, filled from
                                            // a child named PRIORITY, appended to the shared AOsP
                                            // list and replaced by a fresh object.
                                            foreach (XmlNode xmlNode1P in xmlNode1.ChildNodes)
                                            {
                                                switch (xmlNode1P.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode xmlNode1PX in xmlNode1P.ChildNodes)
                                                        {
                                                            switch (xmlNode1PX.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    po.priorityNo = xmlNode1PX.InnerText;
                                                                    break;
                                                                case "prioritycountry":
                                                                    po.priorityCountry = xmlNode1PX.InnerText;
                                                                    break;
                                                                case "prioritydate":
                                                                    po.priorityDate = xmlNode1PX.InnerText;
                                                                    break;
                                                                case "prioritytype":
                                                                    po.priorityType = xmlNode1PX.InnerText;
                                                                    break;
                                                                case "restrictions":
                                                                    po.restrictions = xmlNode1PX.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                AOsP.Add(po);
                                                po = new PriorityObject();
                                            }
                                            // Copying to a typed array and then clearing the
                                            // shared list gives each record only its own
                                            // priorities, as with applicants above.
                                            PriorityObject[] pos = new PriorityObject[AOsP.Count];
                                            AOsP.CopyTo(pos);
                                            AOsP.Clear();
                                            mto.priority = pos;
                                            break;
                                    }
                                }
                                //Get trademark from the journal service
                                EJournalApplicationWS.ApplicationServicesEJOSoapClient ejoCheck = new EJournalApplicationWS.ApplicationServicesEJOSoapClient();
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                EJournalApplicationWS.PublicTradeMarkObject ptmObject = ejoCheck.GetJournalTrademarkObject(mto.applicationNumber, GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "YOUR_SERVICE_KEY");
                                // Only records the service returns without error are saved. A
                                // rejection just keeps errorMessage and moves on to the next
                                // record, so a later rejection or exception overwrites an earlier
                                // message and only the last one is returned.
                                if (ptmObject.noError)
                                {
                                    if (mbo != null && mto != null)
                                    {
                                        // intLoadedAppNums is passed before it is incremented, so
                                        // file indexes run 0, 1, 2 with no gaps even when rejected
                                        // records lie between accepted ones: records A accepted, B
                                        // rejected and C accepted give files ending "_0" and "_1".
                                        CreateP8PXMLFile(batchFolder, mbo.batchNumber, mto, mbo, intLoadedAppNums);
                                       
                                        //Counters
                                       
                                        intLoadedAppNums++;
                                        actualBatchCost = actualBatchCost + actualCaseCost;
                                    }
                                }
                                else
                                {
                                    l_errmsg = ptmObject.errorMessage;
                                }
                            }
                        }
                    }
                }
                //Write the final batch metrix here; outside the loops

                if (mbo != null && mto != null)
                {
                    // Runs once after the walk, and only if at least one TMAdvertisement was
                    // parsed, even if none was saved. The cost is formatted with the invariant
                    // culture so its decimal separator is always a dot, and recordCount is the
                    // count declared in the input, not the number of files saved.
                    UpdateXMLBatchCostCountEJO(Path.GetFileName(infile), mbo.batchNumber, actualBatchCost.ToString(System.Globalization.CultureInfo.InvariantCulture), mbo.recordCount);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing, the services or CreateP8PXMLFile end the whole split
                // here; the message becomes the return value instead of propagating to the caller.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                l_errmsg = ex.Message;
                try
                {
                    ApplicationServicesSoapClient cubaApplicationWSclient = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    cubaApplicationWSclient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // The reader is closed whether loading succeeded or not; it stays null only when
                // its constructor threw.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // An empty string means every record was read and every service check passed; the
            // caller tells success from failure only by this value.
            return l_errmsg;
        }

    }
}

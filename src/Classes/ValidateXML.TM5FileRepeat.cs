/*
 * Builds one XML file for a single TM5 renew or restore record and saves it to disk.
 * CreateTM5XMLFile assembles the whole document in memory: a root TM5RENEW_RESTORE_BATCH element
 * holding a BatchDetails section filled from the batch object and a TM5RenewRestore section filled
 * from the record object. Only after that does it save the document under a name built from the
 * folder, the batch number and the list index. Any failure is logged to a local error file and to
 * the CUBAApplicationWS service, then rethrown. The image text comes from the class helpers
 * byteArrayToBase64 and imageToByteArray.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using iTextSharp.text.pdf;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region CREATING XML FILES
        #region TM5 RENEW
        /// <summary>
        /// Writes the XML for one record; p_listIndex is used only in the file name, so several
        /// records of one batch get separate files. p_batchNumber goes only into the file name,
        /// while the BatchNumber element takes p_bo.batchNumber, so the two can differ.
        /// p_batchFolderName is joined to the name without a separator, so it must already end with
        /// one.
        /// </summary>
        private void CreateTM5XMLFile(string p_batchFolderName, string p_batchNumber, TM5RestoreRenewObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Everything up to and including Save is inside this try, so any failure while
            // building the tree or writing the file goes through the logging in the catch below.
            try
            {
                // The tree is built in memory and nothing touches the disk until Save at the end,
                // so an exception before that point leaves no file from this call.
                XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // The declaration must be the first child so that it is written before the root
                // element.
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(docNode);

                XmlNode TM5RENEW_RESTORE_BATCH = xmlDoc.CreateElement("TM5RENEW_RESTORE_BATCH");
                xmlDoc.AppendChild(TM5RENEW_RESTORE_BATCH);

                // Batch fields below are skipped only when null; an empty string still produces an
                // empty element, unlike the record fields further down, which also skip "".
                XmlNode nBD = xmlDoc.CreateElement("BatchDetails");
                TM5RENEW_RESTORE_BATCH.AppendChild(nBD);
                if (p_bo.batchNumber != null)
                {
                    XmlNode nBN = xmlDoc.CreateElement("BatchNumber");
                    nBN.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    nBD.AppendChild(nBN);
                }
                if (p_bo.uniqueCode != null)
                {
                    XmlNode nUC = xmlDoc.CreateElement("UniqueCode");
                    nUC.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    nBD.AppendChild(nUC);
                }
                if (p_bo.userAccount != null)
                {
                    XmlNode nUA = xmlDoc.CreateElement("UserAccount");
                    nUA.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    nBD.AppendChild(nUA);
                }
                // RecordCount is the constant "1" because each file carries exactly one
                // TM5RenewRestore element.
                XmlNode nRC = xmlDoc.CreateElement("RecordCount");
                nRC.AppendChild(xmlDoc.CreateTextNode("1"));
                nBD.AppendChild(nRC);

                // EstimatedBatchCost has no null check, unlike its neighbours, so this element is
                // written on every call.
                XmlNode nEBC = xmlDoc.CreateElement("EstimatedBatchCost");
                nEBC.AppendChild(xmlDoc.CreateTextNode(p_bo.estimatedBatchCost));
                nBD.AppendChild(nEBC);

                if (p_bo.paymentMethod != null)
                {
                    XmlNode nPM = xmlDoc.CreateElement("PaymentMethod");
                    nPM.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    nBD.AppendChild(nPM);
                }
                if (p_bo.creationDate != null)
                {
                    XmlNode nCD = xmlDoc.CreateElement("CreationDate");
                    nCD.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    nBD.AppendChild(nCD);
                }
                // Child order in the output is the order of the AppendChild calls, so moving a
                // block changes the element order in the file.
                XmlNode nTMR = xmlDoc.CreateElement("TM5RenewRestore");
                TM5RENEW_RESTORE_BATCH.AppendChild(nTMR);
                if (p_to.applicationNumber != null && p_to.applicationNumber != "")
                {
                    XmlNode nAN = xmlDoc.CreateElement("ApplicationNumber");
                    nAN.AppendChild(xmlDoc.CreateTextNode(p_to.applicationNumber));
                    nTMR.AppendChild(nAN);
                }
                // Boolean fields are written as "1" or "0" and are never omitted; the same pattern
                // is used for DisplayDevice, the three fee flags and DisplayOwnCountry.
                if (p_to.useOfficeData)
                {
                    XmlNode nUOD = xmlDoc.CreateElement("UseOfficeData");
                    nUOD.AppendChild(xmlDoc.CreateTextNode("1"));
                    nTMR.AppendChild(nUOD);
                }
                else
                {
                    XmlNode nUOD = xmlDoc.CreateElement("UseOfficeData");
                    nUOD.AppendChild(xmlDoc.CreateTextNode("0"));
                    nTMR.AppendChild(nUOD);
                }
                if (p_to.internationalClassificationNumber != null && p_to.internationalClassificationNumber != "")
                {
                    XmlNode nICN = xmlDoc.CreateElement("InternationalClassificationNumber");
                    nICN.AppendChild(xmlDoc.CreateTextNode(p_to.internationalClassificationNumber));
                    nTMR.AppendChild(nICN);
                }
                if (p_to.denomination != null && p_to.denomination != "")
                {
                    XmlNode nDEN = xmlDoc.CreateElement("Denomination");
                    nDEN.AppendChild(xmlDoc.CreateTextNode(p_to.denomination));
                    nTMR.AppendChild(nDEN);
                }
                if (p_to.displayDevice)
                {
                    XmlNode nDD = xmlDoc.CreateElement("DisplayDevice");
                    nDD.AppendChild(xmlDoc.CreateTextNode("1"));
                    nTMR.AppendChild(nDD);
                }
                else
                {
                    XmlNode nDD = xmlDoc.CreateElement("DisplayDevice");
                    nDD.AppendChild(xmlDoc.CreateTextNode("0"));
                    nTMR.AppendChild(nDD);
                }
                // DRAWING is emitted only when displayDevice is true and a drawing object exists,
                // so DisplayDevice can read "1" with no DRAWING element when drawing is null.
                // Example: displayDevice true and drawing null gives only
                // <DisplayDevice>1</DisplayDevice>.
                if (p_to.displayDevice && p_to.drawing != null)
                {
                    XmlNode nDWG = xmlDoc.CreateElement("DRAWING");
                    nTMR.AppendChild(nDWG);
                    XmlNode nDWGFE = xmlDoc.CreateElement("DrawingFileExtension");
                    // The extension is written as given, with no null check; extenstion is the
                    // property name as declared.
                    nDWGFE.AppendChild(xmlDoc.CreateTextNode(p_to.drawing.extenstion));
                    nDWG.AppendChild(nDWGFE);
                    XmlNode nDWGF = xmlDoc.CreateElement("DrawingField");
                    // The image text comes from a different source depending on useOfficeData: the
                    // byte array goes through byteArrayToBase64, otherwise the imageData object
                    // goes through imageToByteArray. The chosen member must be filled for the
                    // branch taken.
                    if (p_to.useOfficeData)
                    {
                        nDWGF.AppendChild(xmlDoc.CreateTextNode(byteArrayToBase64(p_to.drawing.imageDataArray)));
                    }
                    else
                    {
                        nDWGF.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.drawing.imageData)));
                    }
                    nDWG.AppendChild(nDWGF);
                }
                // GPANumber, ExpiryDate and Comments follow the drawing and are each omitted when
                // null or empty.
                if (p_to.gpaNumber != null && p_to.gpaNumber != "")
                {
                    XmlNode nGPAN = xmlDoc.CreateElement("GPANumber");
                    nGPAN.AppendChild(xmlDoc.CreateTextNode(p_to.gpaNumber));
                    nTMR.AppendChild(nGPAN);
                }
                if (p_to.expiryDate != null && p_to.expiryDate != "")
                {
                    XmlNode nED = xmlDoc.CreateElement("ExpiryDate");
                    nED.AppendChild(xmlDoc.CreateTextNode(p_to.expiryDate));
                    nTMR.AppendChild(nED);
                }
                if (p_to.comments != null && p_to.comments != "")
                {
                    XmlNode nCMT = xmlDoc.CreateElement("Comments");
                    nCMT.AppendChild(xmlDoc.CreateTextNode(p_to.comments));
                    nTMR.AppendChild(nCMT);
                }
                // FEES_PAYABLE appears only if the fees object exists. Inside it, each flag is
                // always written and the matching estimate is written only when non-empty.
                // Example: renewalFees true with estimatedRenewalFees "" gives
                // <RenewalFees>1</RenewalFees> and no EstimatedRenewalFees element.
                if (p_to.feesPayable != null)
                {
                    XmlNode nFP = xmlDoc.CreateElement("FEES_PAYABLE");
                    nTMR.AppendChild(nFP);
                    if (p_to.feesPayable.renewalFees)
                    {
                        XmlNode nRF = xmlDoc.CreateElement("RenewalFees");
                        nRF.AppendChild(xmlDoc.CreateTextNode("1"));
                        nFP.AppendChild(nRF);
                    }
                    else
                    {
                        XmlNode nRF = xmlDoc.CreateElement("RenewalFees");
                        nRF.AppendChild(xmlDoc.CreateTextNode("0"));
                        nFP.AppendChild(nRF);
                    }

                    // The estimate is placed right after its own flag, so flags and estimates
                    // alternate in the output.
                    if (p_to.feesPayable.estimatedRenewalFees != null && p_to.feesPayable.estimatedRenewalFees != "")
                    {
                        XmlNode nERF = xmlDoc.CreateElement("EstimatedRenewalFees");
                        nERF.AppendChild(xmlDoc.CreateTextNode(p_to.feesPayable.estimatedRenewalFees));
                        nFP.AppendChild(nERF);
                    }

                    if (p_to.feesPayable.additionalFees)
                    {
                        XmlNode nAF = xmlDoc.CreateElement("AdditionalFees");
                        nAF.AppendChild(xmlDoc.CreateTextNode("1"));
                        nFP.AppendChild(nAF);
                    }
                    else
                    {
                        XmlNode nAF = xmlDoc.CreateElement("AdditionalFees");
                        nAF.AppendChild(xmlDoc.CreateTextNode("0"));
                        nFP.AppendChild(nAF);
                    }

                    if (p_to.feesPayable.estimatedAdditionalFees != null && p_to.feesPayable.estimatedAdditionalFees != "")
                    {
                        XmlNode nEAF = xmlDoc.CreateElement("EstimatedAdditionalFees");
                        nEAF.AppendChild(xmlDoc.CreateTextNode(p_to.feesPayable.estimatedAdditionalFees));
                        nFP.AppendChild(nEAF);
                    }

                    // RestorationFees and its estimate are last inside FEES_PAYABLE.
                    if (p_to.feesPayable.restorationFees)
                    {
                        XmlNode nRESF = xmlDoc.CreateElement("RestorationFees");
                        nRESF.AppendChild(xmlDoc.CreateTextNode("1"));
                        nFP.AppendChild(nRESF);
                    }
                    else
                    {
                        XmlNode nRESF = xmlDoc.CreateElement("RestorationFees");
                        nRESF.AppendChild(xmlDoc.CreateTextNode("0"));
                        nFP.AppendChild(nRESF);
                    }

                    if (p_to.feesPayable.estimatedRestorationFees != null && p_to.feesPayable.estimatedRestorationFees != "")
                    {
                        XmlNode nERESTF = xmlDoc.CreateElement("EstimatedRestorationFees");
                        nERESTF.AppendChild(xmlDoc.CreateTextNode(p_to.feesPayable.estimatedRestorationFees));
                        nFP.AppendChild(nERESTF);
                    }
                }
                // One APPLICANT element is added per array entry, in array order. An empty array
                // still yields an empty APPLICANTS element, and a null entry throws a
                // NullReferenceException at the first field read, which ends in the catch with no
                // file written.
                if (p_to.applicant != null)
                {
                    XmlNode nAPLCANTS = xmlDoc.CreateElement("APPLICANTS");
                    nTMR.AppendChild(nAPLCANTS);
                    for (int s = 0; s < p_to.applicant.Length; s++)
                    {
                        XmlNode nAPLCANT = xmlDoc.CreateElement("APPLICANT");
                        nAPLCANTS.AppendChild(nAPLCANT);
                        // Each text field of an applicant is omitted when null or empty, so an
                        // applicant with only a name produces
                        // <APPLICANT><Name>…</Name><DisplayOwnCountry>0</DisplayOwnCountry></APPLICANT>.
                        if (p_to.applicant[s].name != null && p_to.applicant[s].name != "")
                        {
                            XmlNode nNAME = xmlDoc.CreateElement("Name");
                            nNAME.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[s].name));
                            nAPLCANT.AppendChild(nNAME);
                        }
                        if (p_to.applicant[s].address != null && p_to.applicant[s].address != "")
                        {
                            XmlNode nADDR = xmlDoc.CreateElement("Address");
                            nADDR.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[s].address));
                            nAPLCANT.AppendChild(nADDR);
                        }
                        if (p_to.applicant[s].countryCode != null && p_to.applicant[s].countryCode != "")
                        {
                            XmlNode nCCODE = xmlDoc.CreateElement("CountryCode");
                            nCCODE.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[s].countryCode));
                            nAPLCANT.AppendChild(nCCODE);
                        }
                        if (p_to.applicant[s].zipCode != null && p_to.applicant[s].zipCode != "")
                        {
                            XmlNode nZIP = xmlDoc.CreateElement("ZIPCode");
                            nZIP.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[s].zipCode));
                            nAPLCANT.AppendChild(nZIP);
                        }
                        if (p_to.applicant[s].town != null && p_to.applicant[s].town != "")
                        {
                            XmlNode nTOWN = xmlDoc.CreateElement("Town");
                            nTOWN.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[s].town));
                            nAPLCANT.AppendChild(nTOWN);
                        }
                        if (p_to.applicant[s].phone != null && p_to.applicant[s].phone != "")
                        {
                            XmlNode nPHONE = xmlDoc.CreateElement("Phone");
                            nPHONE.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[s].phone));
                            nAPLCANT.AppendChild(nPHONE);
                        }
                        if (p_to.applicant[s].fax != null && p_to.applicant[s].fax != "")
                        {
                            XmlNode nFAX = xmlDoc.CreateElement("Fax");
                            nFAX.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[s].fax));
                            nAPLCANT.AppendChild(nFAX);
                        }
                        if (p_to.applicant[s].email != null && p_to.applicant[s].email != "")
                        {
                            XmlNode nEMAIL = xmlDoc.CreateElement("Email");
                            nEMAIL.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[s].email));
                            nAPLCANT.AppendChild(nEMAIL);
                        }

                        // DisplayOwnCountry is always the last child of every APPLICANT and is
                        // present even when all text fields were skipped.
                        if (p_to.applicant[s].displayOwnCountry)
                        {
                            XmlNode nDOC = xmlDoc.CreateElement("DisplayOwnCountry");
                            nDOC.AppendChild(xmlDoc.CreateTextNode("1"));
                            nAPLCANT.AppendChild(nDOC);
                        }
                        else
                        {
                            XmlNode nDOC = xmlDoc.CreateElement("DisplayOwnCountry");
                            nDOC.AppendChild(xmlDoc.CreateTextNode("0"));
                            nAPLCANT.AppendChild(nDOC);
                        }

                    }
                }
                // The address for service uses the same text fields and element names as an
                // applicant, but with no DisplayOwnCountry flag, and it is a single element rather
                // than a list.
                if (p_to.addressForService != null)
                {
                    XmlNode nADRFSTS = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    nTMR.AppendChild(nADRFSTS);
                    if (p_to.addressForService.name != null && p_to.addressForService.name != "")
                    {
                        XmlNode nNAME = xmlDoc.CreateElement("Name");
                        nNAME.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                        nADRFSTS.AppendChild(nNAME);
                    }
                    if (p_to.addressForService.address != null && p_to.addressForService.address != "")
                    {
                        XmlNode nADDR = xmlDoc.CreateElement("Address");
                        nADDR.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                        nADRFSTS.AppendChild(nADDR);
                    }
                    if (p_to.addressForService.countryCode != null && p_to.addressForService.countryCode != "")
                    {
                        XmlNode nCCODE = xmlDoc.CreateElement("CountryCode");
                        nCCODE.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                        nADRFSTS.AppendChild(nCCODE);
                    }
                    if (p_to.addressForService.zipCode != null && p_to.addressForService.zipCode != "")
                    {
                        XmlNode nZIP = xmlDoc.CreateElement("ZIPCode");
                        nZIP.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                        nADRFSTS.AppendChild(nZIP);
                    }
                    if (p_to.addressForService.town != null && p_to.addressForService.town != "")
                    {
                        XmlNode nTOWN = xmlDoc.CreateElement("Town");
                        nTOWN.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                        nADRFSTS.AppendChild(nTOWN);
                    }
                    if (p_to.addressForService.phone != null && p_to.addressForService.phone != "")
                    {
                        XmlNode nPHONE = xmlDoc.CreateElement("Phone");
                        nPHONE.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                        nADRFSTS.AppendChild(nPHONE);
                    }
                    if (p_to.addressForService.fax != null && p_to.addressForService.fax != "")
                    {
                        XmlNode nFAX = xmlDoc.CreateElement("Fax");
                        nFAX.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                        nADRFSTS.AppendChild(nFAX);
                    }
                    if (p_to.addressForService.email != null && p_to.addressForService.email != "")
                    {
                        XmlNode nEMAIL = xmlDoc.CreateElement("Email");
                        nEMAIL.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                        nADRFSTS.AppendChild(nEMAIL);
                    }
                }
                // RECORDATTACHEMENTS is the element name as written here. Unlike the other
                // sections, the four attachment fields have no null or empty checks, so each
                // RECORDATTACHMENT always has all four children, even when they are empty.
                if (p_to.recAttachments != null)
                {
                    XmlNode nRECATTS = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                    nTMR.AppendChild(nRECATTS);
                    for (int s = 0; s < p_to.recAttachments.Length; s++)
                    {
                        XmlNode nRECATT = xmlDoc.CreateElement("RECORDATTACHMENT");
                        nRECATTS.AppendChild(nRECATT);

                        XmlNode nFD = xmlDoc.CreateElement("FileDescription");
                        nFD.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[s].fileDescription));
                        nRECATT.AppendChild(nFD);

                        XmlNode nFE = xmlDoc.CreateElement("FileExtension");
                        nFE.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[s].fileExtension));
                        nRECATT.AppendChild(nFE);

                        XmlNode nFT = xmlDoc.CreateElement("FileType");
                        nFT.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[s].fileType));
                        nRECATT.AppendChild(nFT);

                        XmlNode nFF = xmlDoc.CreateElement("FileField");
                        // fileField is inserted as text exactly as stored, so it must already be
                        // in text form when it reaches this method.
                        nFF.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[s].fileField));
                        nRECATT.AppendChild(nFF);
                    }
                }
                // The file name is folder + batch number + "_" + index + ".xml"; for example
                // folder "batches/", number "123" and index 2 give "batches/123_2.xml". An
                // existing file with that name is replaced.
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex + ".xml");
            }
            catch (Exception ex)
            {
                // Any exception thrown while building or saving ends here and is rethrown after it
                // is logged, so the caller knows that the file was not written. The local log gets
                // only the message; the web service report below also gets the exception type and
                // stack trace.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()),
                    GetCurrentMethod(), "Internal Error", "Error catched in the specific method. - " + ex.Message);
                // Reporting to the web service is best effort. Its own failures are swallowed so
                // that they cannot replace the original exception.
                try
                {
                    // The client is created inside the inner try, so a failure to construct it is
                    // swallowed just like a failure of the call itself.
                    CUBAApplicationWS.ApplicationServicesSoapClient appSrvClient = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This sets the protocol for the whole process through ServicePointManager. It
                    // comes before the service call, where the connection is made, and stays in
                    // effect for later connections.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The report sends the user account and password from GlobalVariables, the
                    // version text built from cm.AssemblyVersion, the method name from
                    // GetCurrentMethod and GlobalVariables.servKey.
                    appSrvClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                        "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace,
                        "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion),
                        GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
                // A bare throw rethrows the original exception with its stack trace intact, after
                // both logging attempts have run.
                throw;
            }
        }
        #endregion
        #endregion
    }
}

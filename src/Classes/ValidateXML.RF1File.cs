using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Net;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// This method is the creation and storing of the RF1 XML file in the batch folder.
        /// </summary>
        /// <param name="p_batchFolderName">batch folder to store the XML file</param>
        /// <param name="p_batchNumber">batch number of the xml file</param>
        /// <param name="p_to">the RF1NewCopyright data object</param>
        /// <param name="p_bo">the BatchObject data object</param>
        /// <param name="p_listIndex">index of the xml file in relation to batch number</param>
        private void CreateRF1XMLFile(string p_batchFolderName, string p_batchNumber, RF1NewCopyrightObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Builds the whole document in memory and saves it only at the end. Any exception
            // while building, such as a null entry inside one of the arrays, jumps to the catch,
            // so no file is written for that record. The method never rethrows, so the caller gets
            // no sign that the file is missing.
            try
            {
                #region RF1 XML File Creation

                // Elements appear in the file in the order they are appended. Moving an
                // AppendChild call changes the element order in the output.
                XmlDocument objective = new XmlDocument();
                // An empty standalone argument leaves the standalone attribute out of the
                // declaration. Only version and encoding are written.
                XmlNode xDeclaration = objective.CreateXmlDeclaration("1.0", "UTF-8", "");
                // Save takes the file's encoding from the declaration added here, so the output is
                // written as UTF-8. Without a declaration node the file would start directly with
                // the root element.
                objective.AppendChild(xDeclaration);

                #region Appending Nodes and Data
                // The declaration is appended before the root element so that it comes first in
                // the saved file. The document has only this one root.
                XmlNode nBatchRootNode = objective.CreateElement("RF1APPLICATIONS_BATCH");
                // Everything else in this method is attached below this root. Its only children
                // are BatchDetails and then RF1NewCopyright, in that order, because that is the
                // order of their AppendChild calls.
                objective.AppendChild(nBatchRootNode);

                // BatchDetails is created whatever p_bo holds. If every optional batch value is
                // null, it still appears and holds only RecordCount and EstimatedBatchCost.
                XmlNode nBatchDetailsData = objective.CreateElement("BatchDetails");
                // The wrapper is attached to the root before its children are built. Nothing is
                // written until Save, so filling a node after attaching it gives the same output
                // as filling it first.
                nBatchRootNode.AppendChild(nBatchDetailsData);

                // Optional batch values are written only when not null, so a missing value drops
                // the whole element rather than leaving it empty.
                if (p_bo.batchNumber != null)
                {
                    // The element takes p_bo.batchNumber, while the file name uses the separate
                    // p_batchNumber argument, and nothing here checks that they agree. With every
                    // value set, BatchDetails holds BatchNumber, UniqueCode, UserAccount,
                    // RecordCount, EstimatedBatchCost, PaymentMethod and CreationDate in that
                    // order.
                    XmlNode nBatchNumber = objective.CreateElement("BatchNumber");
                    // CreateTextNode stores the string as literal text, and Save escapes
                    // characters such as < and & in it. A value containing markup therefore stays
                    // character data and never becomes child elements.
                    nBatchNumber.AppendChild(objective.CreateTextNode(p_bo.batchNumber));
                    nBatchDetailsData.AppendChild(nBatchNumber);
                }
                if (p_bo.uniqueCode != null)
                {
                    // A null uniqueCode drops only this element. The remaining BatchDetails
                    // children keep their relative order and simply close up around the gap.
                    XmlNode nUniqueCode = objective.CreateElement("UniqueCode");
                    nUniqueCode.AppendChild(objective.CreateTextNode(p_bo.uniqueCode));
                    nBatchDetailsData.AppendChild(nUniqueCode);
                }
                if (p_bo.userAccount != null)
                {
                    XmlNode nUserAccount = objective.CreateElement("UserAccount");
                    // The account written here comes from p_bo, not from
                    // GlobalVariables.userAccount. The file records the batch's own account even
                    // though the remote error log below uses the global one.
                    nUserAccount.AppendChild(objective.CreateTextNode(p_bo.userAccount));
                    nBatchDetailsData.AppendChild(nUserAccount);
                }
                // RecordCount and EstimatedBatchCost are written even when the batch details above
                // them are null, so BatchDetails always has these two children.
                XmlNode nRecordCount = objective.CreateElement("RecordCount");
                // Always "1" because this file holds exactly one RF1NewCopyright element.
                // p_listIndex separates several records of the same batch into different files
                // instead.
                nRecordCount.AppendChild(objective.CreateTextNode("1"));
                // RecordCount is placed after UserAccount and before EstimatedBatchCost. Its text
                // is the literal "1" and is never counted from the data.
                nBatchDetailsData.AppendChild(nRecordCount);
                XmlNode nEstimatedBatchCost = objective.CreateElement("EstimatedBatchCost");
                // estimatedBatchCost is copied as stored in p_bo, with no number parsing or
                // formatting. Whatever text the caller put there appears in the file unchanged.
                nEstimatedBatchCost.AppendChild(objective.CreateTextNode(p_bo.estimatedBatchCost));
                nBatchDetailsData.AppendChild(nEstimatedBatchCost);
                if (p_bo.paymentMethod != null)
                {
                    XmlNode nPaymentMethod = objective.CreateElement("PaymentMethod");
                    nPaymentMethod.AppendChild(objective.CreateTextNode(p_bo.paymentMethod));
                    nBatchDetailsData.AppendChild(nPaymentMethod);
                }
                if (p_bo.creationDate != null)
                {
                    XmlNode nCreationDate = objective.CreateElement("CreationDate");
                    // creationDate is a string on the batch object and is written verbatim. Its
                    // format is whatever the caller produced, because nothing here parses or
                    // normalises it.
                    nCreationDate.AppendChild(objective.CreateTextNode(p_bo.creationDate));
                    nBatchDetailsData.AppendChild(nCreationDate);
                }

                XmlNode nRF1NewCopyright = objective.CreateElement("RF1NewCopyright");
                // RF1NewCopyright is attached to the root right after BatchDetails and before any
                // of its own children, which makes it the second and last child of
                // RF1APPLICATIONS_BATCH.
                nBatchRootNode.AppendChild(nRF1NewCopyright);
                // When every part is present, RF1NewCopyright's children come out as
                // UniqueReference, MainTitleName, IsColour, Category, Language, TotalRunningTime,
                // TITLES, APPLICANTS, ADDRESSFORSERVICE, the four lodged flags, RF2Register,
                // RF4RequestToRegistrar, RF3Publication and RECORDATTACHEMENTS.
                if (p_to.uniqueReference != null)
                {
                    XmlNode nUniqueReference = objective.CreateElement("UniqueReference");
                    nUniqueReference.AppendChild(objective.CreateTextNode(p_to.uniqueReference));
                    nRF1NewCopyright.AppendChild(nUniqueReference);
                }
                if (p_to.mainTitle != null)
                {
                    XmlNode nMainTitleName = objective.CreateElement("MainTitleName");
                    nMainTitleName.AppendChild(objective.CreateTextNode(p_to.mainTitle));
                    nRF1NewCopyright.AppendChild(nMainTitleName);
                }
                // Boolean fields are always written, as "1" or "0", so IsColour is present even
                // when false. The same rule holds for DisplayOwnCountry, the RFx lodged flags,
                // UseOwnDescription, SpecimenLodged and PreviewRequested.
                if (p_to.isColour)
                {
                    // Both branches create an element with the same name in the same position and
                    // differ only in its text. A true value becomes "1" and a false one becomes
                    // "0", never "true" or "false".
                    XmlNode nIsColour = objective.CreateElement("IsColour");
                    nIsColour.AppendChild(objective.CreateTextNode("1"));
                    nRF1NewCopyright.AppendChild(nIsColour);
                }
                else
                {
                    XmlNode nIsColour = objective.CreateElement("IsColour");
                    nIsColour.AppendChild(objective.CreateTextNode("0"));
                    nRF1NewCopyright.AppendChild(nIsColour);
                }
                if (p_to.category != null)
                {
                    // Category and Language are copied as given. They are not checked against any
                    // list of allowed values here.
                    XmlNode nCategory = objective.CreateElement("Category");
                    nCategory.AppendChild(objective.CreateTextNode(p_to.category));
                    nRF1NewCopyright.AppendChild(nCategory);
                }
                if (p_to.language != null)
                {
                    XmlNode nLanguage = objective.CreateElement("Language");
                    nLanguage.AppendChild(objective.CreateTextNode(p_to.language));
                    nRF1NewCopyright.AppendChild(nLanguage);
                }
                if (p_to.totalRunningTime != null)
                {
                    // TotalRunningTime is the record-level value. Each title also carries its own
                    // RunningTime below, and nothing here adds the per-title values up or compares
                    // them with this one.
                    XmlNode nTotalRunningTime = objective.CreateElement("TotalRunningTime");
                    nTotalRunningTime.AppendChild(objective.CreateTextNode(p_to.totalRunningTime));
                    nRF1NewCopyright.AppendChild(nTotalRunningTime);                    
                }
                // A null title array leaves out TITLES entirely. An empty array still writes an
                // empty TITLES element. The same holds for every repeated group below.
                if (p_to.title != null)
                {
                    // TITLES is attached before its TITLE children are created. An empty title
                    // array still yields the wrapper with nothing inside it.
                    XmlNode nTITLES = objective.CreateElement("TITLES");
                    nRF1NewCopyright.AppendChild(nTITLES);
                    // Titles are written in array order, one TITLE per entry. For a record with
                    // two titles, TITLES gets two TITLE children, and the first is built from
                    // title[0].
                    for (int t = 0; t < p_to.title.Length; t++)
                    {
                        XmlNode nTITLE = objective.CreateElement("TITLE");
                        nTITLES.AppendChild(nTITLE);
                        // Inside a title, TitleName, RunningTime, DateLawfullyPublic and StoryLine
                        // are always written. Author, producer, director, player, publication and
                        // making groups depend on their own null checks.
                        XmlNode nTitleName = objective.CreateElement("TitleName");
                        // TitleName and RunningTime have no null test of their own. Reading a
                        // member of a null title entry throws, which ends the build in the catch
                        // block before anything is saved.
                        nTitleName.AppendChild(objective.CreateTextNode(p_to.title[t].titleName));
                        nTITLE.AppendChild(nTitleName);
                        XmlNode nRunningTime = objective.CreateElement("RunningTime");
                        nRunningTime.AppendChild(objective.CreateTextNode(p_to.title[t].runningTime));
                        nTITLE.AppendChild(nRunningTime);
                        // Each author writes all eight contact elements in a fixed order, whatever
                        // their values.
                        if (p_to.title[t].author != null)
                        {
                            // Within a TITLE, the child order is TitleName, RunningTime,
                            // AUTHORNAMES, PRODUCERNAMES, DIRECTORNAMES, PLAYERNAMES,
                            // FIRSTPUBLICATION, MAKING, DateLawfullyPublic and StoryLine. Any
                            // missing optional group is skipped without changing the order of the
                            // rest.
                            XmlNode nAUTHORNAMES = objective.CreateElement("AUTHORNAMES");
                            nTITLE.AppendChild(nAUTHORNAMES);
                            // Authors keep their array order. For example, a title with two
                            // authors yields AUTHORNAMES with two AUTHORNAME children of eight
                            // elements each, which makes sixteen leaf elements in all.
                            for (int a = 0; a < p_to.title[t].author.Length; a++)
                            {
                                XmlNode nAUTHORNAME = objective.CreateElement("AUTHORNAME");
                                nAUTHORNAMES.AppendChild(nAUTHORNAME);
                                XmlNode nAuthorName = objective.CreateElement("Name");
                                // The child tag is Name even though the wrapper is AUTHORNAME.
                                // Applicants, the address for service and assignees use the same
                                // Name tag, so only the parent element tells them apart in the
                                // output.
                                nAuthorName.AppendChild(objective.CreateTextNode(p_to.title[t].author[a].name));
                                nAUTHORNAME.AppendChild(nAuthorName);
                                XmlNode nAddressAuthor = objective.CreateElement("Address");
                                nAddressAuthor.AppendChild(objective.CreateTextNode(p_to.title[t].author[a].address));
                                nAUTHORNAME.AppendChild(nAddressAuthor);
                                XmlNode nCountryCodeAuthor = objective.CreateElement("CountryCode");
                                nCountryCodeAuthor.AppendChild(objective.CreateTextNode(p_to.title[t].author[a].countryCode));
                                nAUTHORNAME.AppendChild(nCountryCodeAuthor);
                                XmlNode nZIPCodeAuthor = objective.CreateElement("ZIPCode");
                                nZIPCodeAuthor.AppendChild(objective.CreateTextNode(p_to.title[t].author[a].zipCode));
                                nAUTHORNAME.AppendChild(nZIPCodeAuthor);
                                XmlNode nTownAuthor = objective.CreateElement("Town");
                                nTownAuthor.AppendChild(objective.CreateTextNode(p_to.title[t].author[a].town));
                                nAUTHORNAME.AppendChild(nTownAuthor);
                                XmlNode nPhoneAuthor = objective.CreateElement("Phone");
                                nPhoneAuthor.AppendChild(objective.CreateTextNode(p_to.title[t].author[a].phone));
                                nAUTHORNAME.AppendChild(nPhoneAuthor);
                                XmlNode nFaxAuthor = objective.CreateElement("Fax");
                                nFaxAuthor.AppendChild(objective.CreateTextNode(p_to.title[t].author[a].fax));
                                nAUTHORNAME.AppendChild(nFaxAuthor);
                                XmlNode nEmailAuthor = objective.CreateElement("Email");
                                nEmailAuthor.AppendChild(objective.CreateTextNode(p_to.title[t].author[a].email));
                                nAUTHORNAME.AppendChild(nEmailAuthor);
                            }
                        }
                        if (p_to.title[t].producer != null)
                        {
                            // PRODUCERNAMES comes straight after AUTHORNAMES when both exist. If
                            // authors are null, it follows RunningTime directly.
                            XmlNode nPRODUCERNAMES = objective.CreateElement("PRODUCERNAMES");
                            nTITLE.AppendChild(nPRODUCERNAMES);
                            // Producers, directors and players only carry a name, each written as
                            // a flat child of its wrapper with no per-person element.
                            for (int p = 0; p < p_to.title[t].producer.Length; p++)
                            {
                               // Only the name of each producer entry is read. Three producers
                               // give three sibling ProducerName elements in array order.
                               XmlNode nProducerName = objective.CreateElement("ProducerName");
                                nProducerName.AppendChild(objective.CreateTextNode(p_to.title[t].producer[p].name));
                                nPRODUCERNAMES.AppendChild(nProducerName);
                            }
                        }
                        if (p_to.title[t].director != null)
                        {
                            // DIRECTORNAMES follows PRODUCERNAMES inside TITLE. When producer is
                            // null and director is not, it comes straight after AUTHORNAMES or
                            // RunningTime.
                            XmlNode nDIRECTORNAMES = objective.CreateElement("DIRECTORNAMES");
                            nTITLE.AppendChild(nDIRECTORNAMES);

                            for (int d = 0; d < p_to.title[t].director.Length; d++)
                            {
                                XmlNode nDirectorName = objective.CreateElement("DirectorName");
                                nDirectorName.AppendChild(objective.CreateTextNode(p_to.title[t].director[d].name));
                                nDIRECTORNAMES.AppendChild(nDirectorName); 
                            }
                        }
                        if (p_to.title[t].player != null)
                        {
                            XmlNode nPLAYERNAMES = objective.CreateElement("PLAYERNAMES");
                            nTITLE.AppendChild(nPLAYERNAMES);
                            // PLAYERNAMES is the last repeated group of a title. Only the
                            // single-object groups and the two fixed fields follow it.
                            for (int pl = 0; pl < p_to.title[t].player.Length; pl++)
                            {
                                XmlNode nPlayerName = objective.CreateElement("PlayerName");
                                nPlayerName.AppendChild(objective.CreateTextNode(p_to.title[t].player[pl].name));
                                nPLAYERNAMES.AppendChild(nPlayerName);   
                            }
                        }
                        // FIRSTPUBLICATION and MAKING are single objects, not arrays. Each writes
                        // all of its fields once whenever the object is present.
                        if (p_to.title[t].firstPublication != null)
                        {
                            // Only the firstPublication object is tested, not its members. Both of
                            // its fields are therefore written whenever the object exists, even if
                            // one of them is null.
                            XmlNode nFIRSTPUBLICATION = objective.CreateElement("FIRSTPUBLICATION");
                            nTITLE.AppendChild(nFIRSTPUBLICATION);
                            XmlNode nFirstPublicationDate = objective.CreateElement("FirstPublicationDate");
                            nFirstPublicationDate.AppendChild(objective.CreateTextNode(p_to.title[t].firstPublication.firstPublicationDate));
                            nFIRSTPUBLICATION.AppendChild(nFirstPublicationDate);
                            XmlNode nFirstPublicationPlace = objective.CreateElement("FirstPublicationPlace");
                            nFirstPublicationPlace.AppendChild(objective.CreateTextNode(p_to.title[t].firstPublication.firstPublicationPlace));
                            nFIRSTPUBLICATION.AppendChild(nFirstPublicationPlace);
                        }
                        if (p_to.title[t].making != null)
                        {
                            // MAKING always holds MakingStartDate, MakingEndDate and MakingPlace
                            // in that order. The dates are strings, and nothing here checks that
                            // the end follows the start.
                            XmlNode nMAKING = objective.CreateElement("MAKING");
                            nTITLE.AppendChild(nMAKING);
                            XmlNode nMakingStartDate = objective.CreateElement("MakingStartDate");
                            nMakingStartDate.AppendChild(objective.CreateTextNode(p_to.title[t].making.makingStartDate));
                            nMAKING.AppendChild(nMakingStartDate);
                            XmlNode nMakingEndDate = objective.CreateElement("MakingEndDate");
                            nMakingEndDate.AppendChild(objective.CreateTextNode(p_to.title[t].making.makingEndDate));
                            nMAKING.AppendChild(nMakingEndDate);
                            XmlNode nMakingPlace = objective.CreateElement("MakingPlace");
                            nMakingPlace.AppendChild(objective.CreateTextNode(p_to.title[t].making.makingPlace));
                            nMAKING.AppendChild(nMakingPlace);
                        }
                        // DateLawfullyPublic and StoryLine are appended after all optional groups,
                        // so they are the last two children of every TITLE, whatever else is
                        // present.
                        XmlNode nDateLawfullyPublic = objective.CreateElement("DateLawfullyPublic");
                        nDateLawfullyPublic.AppendChild(objective.CreateTextNode(p_to.title[t].dateLawfullyPublic));
                        nTITLE.AppendChild(nDateLawfullyPublic);
                        XmlNode nStoryLine = objective.CreateElement("StoryLine");
                        nStoryLine.AppendChild(objective.CreateTextNode(p_to.title[t].storyLine));
                        nTITLE.AppendChild(nStoryLine);
                    }
                }
                // Applicants use the same contact layout as authors, followed by
                // DisplayOwnCountry.
                if (p_to.applicant != null)
                {
                    // APPLICANTS comes after TITLES and before ADDRESSFORSERVICE. If title is
                    // null, it follows TotalRunningTime, Language or whichever earlier element was
                    // written last.
                    XmlNode nAPPLICANTS = objective.CreateElement("APPLICANTS");
                    nRF1NewCopyright.AppendChild(nAPPLICANTS);
                    // Applicants keep their array order. For example, two applicants, only the
                    // first with displayOwnCountry true, give two APPLICANT elements of nine
                    // children each, ending in DisplayOwnCountry "1" and "0" respectively.
                    for (int ap = 0; ap < p_to.applicant.Length; ap++)
                    {
                        XmlNode nAPPLICANT = objective.CreateElement("APPLICANT");
                        nAPPLICANTS.AppendChild(nAPPLICANT);
                        XmlNode nApplicantName = objective.CreateElement("Name");
                        // A null applicant entry throws at this member access, which sends control
                        // to the catch block so that the file is not saved.
                        nApplicantName.AppendChild(objective.CreateTextNode(p_to.applicant[ap].name));
                        nAPPLICANT.AppendChild(nApplicantName);
                        XmlNode nApplicantAddress = objective.CreateElement("Address");
                        nApplicantAddress.AppendChild(objective.CreateTextNode(p_to.applicant[ap].address));
                        nAPPLICANT.AppendChild(nApplicantAddress);
                        XmlNode nApplicantCountryCode = objective.CreateElement("CountryCode");
                        nApplicantCountryCode.AppendChild(objective.CreateTextNode(p_to.applicant[ap].countryCode));
                        nAPPLICANT.AppendChild(nApplicantCountryCode);
                        XmlNode nApplicantZIPCode = objective.CreateElement("ZIPCode");
                        nApplicantZIPCode.AppendChild(objective.CreateTextNode(p_to.applicant[ap].zipCode));
                        nAPPLICANT.AppendChild(nApplicantZIPCode);
                        XmlNode nApplicantTown = objective.CreateElement("Town");
                        nApplicantTown.AppendChild(objective.CreateTextNode(p_to.applicant[ap].town));
                        nAPPLICANT.AppendChild(nApplicantTown);
                        XmlNode nApplicantPhone = objective.CreateElement("Phone");
                        nApplicantPhone.AppendChild(objective.CreateTextNode(p_to.applicant[ap].phone));
                        nAPPLICANT.AppendChild(nApplicantPhone);
                        XmlNode nApplicantFax = objective.CreateElement("Fax");
                        nApplicantFax.AppendChild(objective.CreateTextNode(p_to.applicant[ap].fax));
                        nAPPLICANT.AppendChild(nApplicantFax);
                        XmlNode nApplicantEmail = objective.CreateElement("Email");
                        nApplicantEmail.AppendChild(objective.CreateTextNode(p_to.applicant[ap].email));
                        nAPPLICANT.AppendChild(nApplicantEmail);
                        // DisplayOwnCountry is the ninth and last child of each APPLICANT, placed
                        // after Email.
                        if (p_to.applicant[ap].displayOwnCountry)
                        {
                            XmlNode nDisplayOwnCountry = objective.CreateElement("DisplayOwnCountry");
                            nDisplayOwnCountry.AppendChild(objective.CreateTextNode("1"));
                            nAPPLICANT.AppendChild(nDisplayOwnCountry);
                        }
                        else
                        {
                            XmlNode nDisplayOwnCountry = objective.CreateElement("DisplayOwnCountry");
                            nDisplayOwnCountry.AppendChild(objective.CreateTextNode("0"));
                            nAPPLICANT.AppendChild(nDisplayOwnCountry);   
                        }
                    }
                    
                }
                // The address for service is a single block with the same eight contact fields as
                // an applicant, but without DisplayOwnCountry.
                if (p_to.addressForService != null)
                {
                    XmlNode nADDRESSFORSERVICE = objective.CreateElement("ADDRESSFORSERVICE");
                    nRF1NewCopyright.AppendChild(nADDRESSFORSERVICE);
                    // addressForService is one object, not an array, so there is no per-item
                    // wrapper. Its eight fields are direct children of ADDRESSFORSERVICE, in the
                    // same order as for an applicant.
                    XmlNode nNameAddress = objective.CreateElement("Name");
                    nNameAddress.AppendChild(objective.CreateTextNode(p_to.addressForService.name));
                    nADDRESSFORSERVICE.AppendChild(nNameAddress);
                    XmlNode nAddressAddress = objective.CreateElement("Address");
                    nAddressAddress.AppendChild(objective.CreateTextNode(p_to.addressForService.address));
                    nADDRESSFORSERVICE.AppendChild(nAddressAddress);
                    XmlNode nCountryCodeAddress = objective.CreateElement("CountryCode");
                    nCountryCodeAddress.AppendChild(objective.CreateTextNode(p_to.addressForService.countryCode));
                    nADDRESSFORSERVICE.AppendChild(nCountryCodeAddress);
                    XmlNode nZIPCodeAddress = objective.CreateElement("ZIPCode");
                    nZIPCodeAddress.AppendChild(objective.CreateTextNode(p_to.addressForService.zipCode));
                    nADDRESSFORSERVICE.AppendChild(nZIPCodeAddress);
                    XmlNode nTownAddress = objective.CreateElement("Town");
                    nTownAddress.AppendChild(objective.CreateTextNode(p_to.addressForService.town));
                    nADDRESSFORSERVICE.AppendChild(nTownAddress);
                    XmlNode nPhoneAddress = objective.CreateElement("Phone");
                    nPhoneAddress.AppendChild(objective.CreateTextNode(p_to.addressForService.phone));
                    nADDRESSFORSERVICE.AppendChild(nPhoneAddress);
                    XmlNode nFaxAddress = objective.CreateElement("Fax");
                    nFaxAddress.AppendChild(objective.CreateTextNode(p_to.addressForService.fax));
                    nADDRESSFORSERVICE.AppendChild(nFaxAddress);
                    XmlNode nEmailAddress = objective.CreateElement("Email");
                    nEmailAddress.AppendChild(objective.CreateTextNode(p_to.addressForService.email));
                    nADDRESSFORSERVICE.AppendChild(nEmailAddress);
                }
                // The four lodged flags are written unconditionally, independent of whether the
                // matching RF2, RF3 or RF4 data objects below are null. A flag of "1" with a
                // missing section, or the reverse, is passed through as given.
                if (p_to.rf2RegisterLodged)
                {
                    // The four flags are appended in the fixed order RF2, RF3, RF4, RF9, each read
                    // only from its own boolean on p_to.
                    XmlNode nRF2RegisterLodged = objective.CreateElement("RF2RegisterLodged");
                    nRF2RegisterLodged.AppendChild(objective.CreateTextNode("1"));
                    nRF1NewCopyright.AppendChild(nRF2RegisterLodged);
                }
                else
                {
                    XmlNode nRF2RegisterLodged = objective.CreateElement("RF2RegisterLodged");
                    nRF2RegisterLodged.AppendChild(objective.CreateTextNode("0"));
                    nRF1NewCopyright.AppendChild(nRF2RegisterLodged); 
                }

                if (p_to.rf3PublicationLodged)
                {
                    XmlNode nRF3PublicationLodged = objective.CreateElement("RF3PublicationLodged");
                    nRF3PublicationLodged.AppendChild(objective.CreateTextNode("1"));
                    nRF1NewCopyright.AppendChild(nRF3PublicationLodged);
                }
                else
                {
                    XmlNode nRF3PublicationLodged = objective.CreateElement("RF3PublicationLodged");
                    nRF3PublicationLodged.AppendChild(objective.CreateTextNode("0"));
                    nRF1NewCopyright.AppendChild(nRF3PublicationLodged); 
                }

                if (p_to.rf4RequestToRegistrarLodged)
                {
                    XmlNode nRF4RequestToRegistrarLodged = objective.CreateElement("RF4RequestToRegistrarLodged");
                    nRF4RequestToRegistrarLodged.AppendChild(objective.CreateTextNode("1"));
                    nRF1NewCopyright.AppendChild(nRF4RequestToRegistrarLodged);
                }
                else
                {
                    XmlNode nRF4RequestToRegistrarLodged = objective.CreateElement("RF4RequestToRegistrarLodged");
                    nRF4RequestToRegistrarLodged.AppendChild(objective.CreateTextNode("0"));
                    nRF1NewCopyright.AppendChild(nRF4RequestToRegistrarLodged);
                }

                // No RF9 section is built in this method. RF9DeclarationLodged is the only RF9
                // element the file ever gets.
                if (p_to.rf9DeclarationLodged)
                {
                    XmlNode nRF9DeclarationLodged = objective.CreateElement("RF9DeclarationLodged");
                    nRF9DeclarationLodged.AppendChild(objective.CreateTextNode("1"));
                    nRF1NewCopyright.AppendChild(nRF9DeclarationLodged);
                }
                else
                {
                    XmlNode nRF9DeclarationLodged = objective.CreateElement("RF9DeclarationLodged");
                    nRF9DeclarationLodged.AppendChild(objective.CreateTextNode("0"));
                    nRF1NewCopyright.AppendChild(nRF9DeclarationLodged);
                }

                // The RF2 section is written after the lodged flags and before RF4 and RF3. That
                // order follows the append sequence here, not the form numbering.
                if (p_to.rf2Register != null)
                {
                    // RF2Register is attached before its optional parts. With all of them present,
                    // its children run APPLICANTSSUBSTITUTED, CHANGEDNAMES, ASSIGNEES and Remarks.
                    XmlNode nRF2Register = objective.CreateElement("RF2Register");
                    nRF1NewCopyright.AppendChild(nRF2Register);
                    // Substituted applicants reuse the APPLICANT element name and the contact
                    // layout of the main applicants, minus DisplayOwnCountry.
                    if (p_to.rf2Register.applicantSubstituted != null)
                    {
                        XmlNode nAPPLICANTSSUBSTITUTED = objective.CreateElement("APPLICANTSSUBSTITUTED");
                        nRF2Register.AppendChild(nAPPLICANTSSUBSTITUTED);
                        for (int asub = 0; asub < p_to.rf2Register.applicantSubstituted.Length; asub++)
                        {
                            // The tag APPLICANT also appears under APPLICANTS, so in the output
                            // only the parent element separates a substituted applicant from a
                            // main one.
                            XmlNode nAPPLICANT = objective.CreateElement("APPLICANT");
                            nAPPLICANTSSUBSTITUTED.AppendChild(nAPPLICANT);
                            XmlNode nApplicantName = objective.CreateElement("Name");
                            nApplicantName.AppendChild(objective.CreateTextNode(p_to.rf2Register.applicantSubstituted[asub].name));
                            nAPPLICANT.AppendChild(nApplicantName);
                            XmlNode nApplicantAddress = objective.CreateElement("Address");
                            nApplicantAddress.AppendChild(objective.CreateTextNode(p_to.rf2Register.applicantSubstituted[asub].address));
                            nAPPLICANT.AppendChild(nApplicantAddress);
                            XmlNode nApplicantCountryCode = objective.CreateElement("CountryCode");
                            nApplicantCountryCode.AppendChild(objective.CreateTextNode(p_to.rf2Register.applicantSubstituted[asub].countryCode));
                            nAPPLICANT.AppendChild(nApplicantCountryCode);
                            XmlNode nApplicantZIPCode = objective.CreateElement("ZIPCode");
                            nApplicantZIPCode.AppendChild(objective.CreateTextNode(p_to.rf2Register.applicantSubstituted[asub].zipCode));
                            nAPPLICANT.AppendChild(nApplicantZIPCode);
                            XmlNode nApplicantTown = objective.CreateElement("Town");
                            nApplicantTown.AppendChild(objective.CreateTextNode(p_to.rf2Register.applicantSubstituted[asub].town));
                            nAPPLICANT.AppendChild(nApplicantTown);
                            XmlNode nApplicantPhone = objective.CreateElement("Phone");
                            nApplicantPhone.AppendChild(objective.CreateTextNode(p_to.rf2Register.applicantSubstituted[asub].phone));
                            nAPPLICANT.AppendChild(nApplicantPhone);
                            XmlNode nApplicantFax = objective.CreateElement("Fax");
                            nApplicantFax.AppendChild(objective.CreateTextNode(p_to.rf2Register.applicantSubstituted[asub].fax));
                            nAPPLICANT.AppendChild(nApplicantFax);
                            XmlNode nApplicantEmail = objective.CreateElement("Email");
                            nApplicantEmail.AppendChild(objective.CreateTextNode(p_to.rf2Register.applicantSubstituted[asub].email));
                            nAPPLICANT.AppendChild(nApplicantEmail);                            
                        }
                    }
                    // Each changed name pairs a Name with the DateRegistered text exactly as
                    // supplied. No date formatting is done here.
                    if (p_to.rf2Register.namesChanged != null)
                    {
                        XmlNode nCHANGEDNAMES = objective.CreateElement("CHANGEDNAMES");
                        nRF2Register.AppendChild(nCHANGEDNAMES);
                        // Changed names keep their array order. For example, two entries give
                        // CHANGEDNAMES with two CHANGEDNAME elements, each holding exactly one
                        // Name and one DateRegistered.
                        for (int nch = 0; nch < p_to.rf2Register.namesChanged.Length; nch++)
                        {
                            XmlNode nCHANGEDNAME = objective.CreateElement("CHANGEDNAME");
                            nCHANGEDNAMES.AppendChild(nCHANGEDNAME);
                            XmlNode nName = objective.CreateElement("Name");
                            nName.AppendChild(objective.CreateTextNode(p_to.rf2Register.namesChanged[nch].name));
                            nCHANGEDNAME.AppendChild(nName);
                            XmlNode nDateRegistered = objective.CreateElement("DateRegistered");
                            nDateRegistered.AppendChild(objective.CreateTextNode(p_to.rf2Register.namesChanged[nch].dateRegistered));
                            nCHANGEDNAME.AppendChild(nDateRegistered);   
                        }
                    }
                    if (p_to.rf2Register.assignees != null)
                    {
                        XmlNode nASSIGNEES = objective.CreateElement("ASSIGNEES");
                        nRF2Register.AppendChild(nASSIGNEES);
                        // Assignees use the eight-field contact layout under the ASSIGNEE tag and
                        // carry no DisplayOwnCountry flag.
                        for (int asg = 0; asg < p_to.rf2Register.assignees.Length; asg++)
                        {
                             XmlNode nASSIGNEE = objective.CreateElement("ASSIGNEE");
                            nASSIGNEES.AppendChild(nASSIGNEE);
                            XmlNode nAssigneeName = objective.CreateElement("Name");
                            nAssigneeName.AppendChild(objective.CreateTextNode(p_to.rf2Register.assignees[asg].name));
                            nASSIGNEE.AppendChild(nAssigneeName);
                            XmlNode nAssigneeAddress = objective.CreateElement("Address");
                            nAssigneeAddress.AppendChild(objective.CreateTextNode(p_to.rf2Register.assignees[asg].address));
                            nASSIGNEE.AppendChild(nAssigneeAddress);
                            XmlNode nAssigneeCountryCode = objective.CreateElement("CountryCode");
                            nAssigneeCountryCode.AppendChild(objective.CreateTextNode(p_to.rf2Register.assignees[asg].countryCode));
                            nASSIGNEE.AppendChild(nAssigneeCountryCode);
                            XmlNode nAssigneeZIPCode = objective.CreateElement("ZIPCode");
                            nAssigneeZIPCode.AppendChild(objective.CreateTextNode(p_to.rf2Register.assignees[asg].zipCode));
                            nASSIGNEE.AppendChild(nAssigneeZIPCode);
                            XmlNode nAssigneeTown = objective.CreateElement("Town");
                            nAssigneeTown.AppendChild(objective.CreateTextNode(p_to.rf2Register.assignees[asg].town));
                            nASSIGNEE.AppendChild(nAssigneeTown);
                            XmlNode nAssigneePhone = objective.CreateElement("Phone");
                            nAssigneePhone.AppendChild(objective.CreateTextNode(p_to.rf2Register.assignees[asg].phone));
                            nASSIGNEE.AppendChild(nAssigneePhone);
                            XmlNode nAssigneeFax = objective.CreateElement("Fax");
                            nAssigneeFax.AppendChild(objective.CreateTextNode(p_to.rf2Register.assignees[asg].fax));
                            nASSIGNEE.AppendChild(nAssigneeFax);
                            XmlNode nAssigneeEmail = objective.CreateElement("Email");
                            nAssigneeEmail.AppendChild(objective.CreateTextNode(p_to.rf2Register.assignees[asg].email));
                            nASSIGNEE.AppendChild(nAssigneeEmail);    
                        }
                    }
                    // Remarks are written only when present, after the three repeated groups.
                    if (p_to.rf2Register.remarks != null)
                    {
                        XmlNode nRemarks = objective.CreateElement("Remarks");
                        // Remarks is the only plain text field at RF2 level, and a null value
                        // leaves the element out entirely.
                        nRemarks.AppendChild(objective.CreateTextNode(p_to.rf2Register.remarks));
                        nRF2Register.AppendChild(nRemarks);
                    }
                    
                    
                }
                
                // REQUESTS is always created once RF4 data exists. When transactionDetails is null
                // the loop condition stops at once and leaves REQUESTS empty.
                if (p_to.rf4RequestToRegistrar != null)
                {
                    // RF4RequestToRegistrar is appended after RF2Register and before
                    // RF3Publication, whatever the lodged flags say.
                    XmlNode nRF4RequestToRegistrar = objective.CreateElement("RF4RequestToRegistrar");
                    nRF1NewCopyright.AppendChild(nRF4RequestToRegistrar);
                    XmlNode nREQUESTS = objective.CreateElement("REQUESTS");
                    nRF4RequestToRegistrar.AppendChild(nREQUESTS);
                    // The null test sits in the loop condition, so it is checked before Length is
                    // read on every pass.
                    for (int dot = 0; p_to.rf4RequestToRegistrar.transactionDetails != null && dot < p_to.rf4RequestToRegistrar.transactionDetails.Length; dot++)
                    {
                        if (p_to.rf4RequestToRegistrar.transactionDetails != null)
                        {
                            // Each transaction becomes one DETAILS_OF_TRANSACTION in array order.
                            // For example, three entries where only the second has recAttachments
                            // give three DETAILS_OF_TRANSACTION elements, and only the second ends
                            // in a RECORDATTACHEMENTS block.
                            XmlNode nDETAILS = objective.CreateElement("DETAILS_OF_TRANSACTION");
                            nREQUESTS.AppendChild(nDETAILS);
                            // Each transaction writes Section, Regulation, TransactionCode and
                            // Description, then UseOwnDescription, then DescriptionForDisplay,
                            // EffectiveDate and EstimatedFee. All are text copied as given,
                            // including the fee.
                            XmlNode nSection = objective.CreateElement("Section");
                            // A null entry in transactionDetails throws when section is read,
                            // which ends the build in the catch block.
                            nSection.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].section));
                            nDETAILS.AppendChild(nSection);
                            XmlNode nRegulation = objective.CreateElement("Regulation");
                            nRegulation.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].regulation));
                            nDETAILS.AppendChild(nRegulation);
                            XmlNode nCode = objective.CreateElement("TransactionCode");
                            nCode.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].transactionCode));
                            nDETAILS.AppendChild(nCode);
                            XmlNode nDescription = objective.CreateElement("Description");
                            nDescription.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].transDescription));
                            nDETAILS.AppendChild(nDescription);

                            // Description and DescriptionForDisplay are both written whichever
                            // value this flag has. The flag records a choice but does not decide
                            // which description appears in the file.
                            if (p_to.rf4RequestToRegistrar.transactionDetails[dot].useOwnDescription)
                            {
                                XmlNode nUseOwnDescription = objective.CreateElement("UseOwnDescription");
                                nUseOwnDescription.AppendChild(objective.CreateTextNode("1"));
                                nDETAILS.AppendChild(nUseOwnDescription);
                            }
                            else
                            {
                                XmlNode nUseOwnDescription = objective.CreateElement("UseOwnDescription");
                                nUseOwnDescription.AppendChild(objective.CreateTextNode("0"));
                                nDETAILS.AppendChild(nUseOwnDescription); 
                            }

                            XmlNode nDescriptionForDisplay = objective.CreateElement("DescriptionForDisplay");
                            nDescriptionForDisplay.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].descriptionForDisplay));
                            nDETAILS.AppendChild(nDescriptionForDisplay);
                            XmlNode nEffectiveDate = objective.CreateElement("EffectiveDate");
                            nEffectiveDate.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].effectiveDate));
                            nDETAILS.AppendChild(nEffectiveDate);
                            XmlNode nFee = objective.CreateElement("EstimatedFee");
                            // Nothing here sums the transaction fees or ties them to
                            // EstimatedBatchCost in BatchDetails.
                            nFee.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].estimatedFee));
                            nDETAILS.AppendChild(nFee);
                            // Attachments can belong to a single transaction here, or to the whole
                            // record further down. Both use the same four-field layout.
                            if (p_to.rf4RequestToRegistrar.transactionDetails[dot].recAttachments != null)
                            {
                                // The wrapper tag is spelled RECORDATTACHEMENTS while each child
                                // is RECORDATTACHMENT. XML names match exactly, so changing either
                                // spelling changes the file format.
                                XmlNode nRECORDATTACHEMENTS = objective.CreateElement("RECORDATTACHEMENTS");
                                // The transaction-level RECORDATTACHEMENTS is the last child of
                                // its DETAILS_OF_TRANSACTION. It is kept apart from the
                                // record-level list at the end, and neither list is copied into
                                // the other.
                                nDETAILS.AppendChild(nRECORDATTACHEMENTS);
                                for (int ta = 0; ta < p_to.rf4RequestToRegistrar.transactionDetails[dot].recAttachments.Length; ta++)
                                {
                                    XmlNode nRECORDATTACHMENT = objective.CreateElement("RECORDATTACHMENT");
                                    nRECORDATTACHEMENTS.AppendChild(nRECORDATTACHMENT);
                                    XmlNode nFileDescription = objective.CreateElement("FileDescription");
                                    nFileDescription.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].recAttachments[ta].fileDescription));
                                    nRECORDATTACHMENT.AppendChild(nFileDescription);
                                    XmlNode nFileExtension = objective.CreateElement("FileExtension");
                                    nFileExtension.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].recAttachments[ta].fileExtension));
                                    nRECORDATTACHMENT.AppendChild(nFileExtension);
                                    XmlNode nFileType = objective.CreateElement("FileType");
                                    nFileType.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].recAttachments[ta].fileType));
                                    nRECORDATTACHMENT.AppendChild(nFileType);
                                    XmlNode nFileField = objective.CreateElement("FileField");
                                    nFileField.AppendChild(objective.CreateTextNode(p_to.rf4RequestToRegistrar.transactionDetails[dot].recAttachments[ta].fileField));
                                    nRECORDATTACHMENT.AppendChild(nFileField);
                                }
                            }  
                        }
                    }
                    

                }
                // The RF3 section writes Abstract and ViewPlacesConditions only when present,
                // while SpecimenLodged and PreviewRequested are always written.
                if (p_to.rf3Publication != null)
                {
                    XmlNode nRF3Publication = objective.CreateElement("RF3Publication");
                    nRF1NewCopyright.AppendChild(nRF3Publication);
                    // RF3Publication follows RF4RequestToRegistrar. Its children run Abstract,
                    // ViewPlacesConditions, SpecimenLodged and PreviewRequested.
                    if (p_to.rf3Publication.filmAbstract != null)
                    {
                        XmlNode nAbstract = objective.CreateElement("Abstract");
                        // The object field filmAbstract is written under the tag Abstract.
                        // Renaming the field does not change the tag, and renaming the tag does
                        // not change the field.
                        nAbstract.AppendChild(objective.CreateTextNode(p_to.rf3Publication.filmAbstract));
                        nRF3Publication.AppendChild(nAbstract);
                    }

                    if (p_to.rf3Publication.viewPlacesConditions != null)
                    {
                        XmlNode nViewPlacesConditions = objective.CreateElement("ViewPlacesConditions");
                        nViewPlacesConditions.AppendChild(objective.CreateTextNode(p_to.rf3Publication.viewPlacesConditions));
                        nRF3Publication.AppendChild(nViewPlacesConditions);
                    }

                    if (p_to.rf3Publication.specimenLodged)
                    {
                        XmlNode nSpecimenLodged = objective.CreateElement("SpecimenLodged");
                        nSpecimenLodged.AppendChild(objective.CreateTextNode("1"));
                        nRF3Publication.AppendChild(nSpecimenLodged);
                    }
                    else
                    {
                        XmlNode nSpecimenLodged = objective.CreateElement("SpecimenLodged");
                        nSpecimenLodged.AppendChild(objective.CreateTextNode("0"));
                        nRF3Publication.AppendChild(nSpecimenLodged);
                    }

                    // SpecimenLodged and PreviewRequested are written even when both text fields
                    // are missing, so an RF3Publication element always has at least these two
                    // children.
                    if (p_to.rf3Publication.previewRequested)
                    {
                        XmlNode nPreviewRequested = objective.CreateElement("PreviewRequested");
                        nPreviewRequested.AppendChild(objective.CreateTextNode("1"));
                        nRF3Publication.AppendChild(nPreviewRequested);
                    }
                    else
                    {
                        XmlNode nPreviewRequested = objective.CreateElement("PreviewRequested");
                        nPreviewRequested.AppendChild(objective.CreateTextNode("0"));
                        nRF3Publication.AppendChild(nPreviewRequested);
                    }

                }
                // Record-level attachments are appended last, as a direct child of
                // RF1NewCopyright.
                if (p_to.recAttachments != null)
                {
                    XmlNode nRECORDATTACHEMENTS = objective.CreateElement("RECORDATTACHEMENTS");
                    nRF1NewCopyright.AppendChild(nRECORDATTACHEMENTS);
                    // Record-level attachments keep their array order. A null entry throws on
                    // fileDescription, and then the file is not saved.
                    for (int a = 0; a < p_to.recAttachments.Length; a++)
                    {
                        XmlNode nRECORDATTACHMENT = objective.CreateElement("RECORDATTACHMENT");
                        nRECORDATTACHEMENTS.AppendChild(nRECORDATTACHMENT);
                        XmlNode nFileDescription = objective.CreateElement("FileDescription");
                        nFileDescription.AppendChild(objective.CreateTextNode(p_to.recAttachments[a].fileDescription));
                        nRECORDATTACHMENT.AppendChild(nFileDescription);
                        XmlNode nFileExtension = objective.CreateElement("FileExtension");
                        nFileExtension.AppendChild(objective.CreateTextNode(p_to.recAttachments[a].fileExtension));
                        nRECORDATTACHMENT.AppendChild(nFileExtension);
                        XmlNode nFileType = objective.CreateElement("FileType");
                        nFileType.AppendChild(objective.CreateTextNode(p_to.recAttachments[a].fileType));
                        nRECORDATTACHMENT.AppendChild(nFileType);
                        XmlNode nFileField = objective.CreateElement("FileField");
                        // FileField is the fourth and last child. The order FileDescription,
                        // FileExtension, FileType, FileField matches the per-transaction
                        // attachments, so one reader layout fits both.
                        nFileField.AppendChild(objective.CreateTextNode(p_to.recAttachments[a].fileField));
                        nRECORDATTACHMENT.AppendChild(nFileField);
                    }
                }
                #endregion

                #region Saving file structure
                // The path is joined by plain concatenation, so p_batchFolderName must already end
                // with a path separator. For example, "C:\Batches\" with batch number "1001" and
                // index 2 gives "C:\Batches\1001_2.xml". A file already at that path is replaced.
                objective.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");

                #endregion
                #endregion
            }
            catch (Exception ex)
            {
              
                // The failure is first logged to the local error file, whose path is built from
                // two configuration values. This happens before any network call, so it is kept
                // even when the service cannot be reached.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                // The remote logging is wrapped separately and any failure there is ignored. This
                // keeps the catch block from throwing a second exception out of this method.
                try
                {
                    // If the local AddErrorLog call above throws, control never reaches this
                    // point, and that new exception leaves the method in place of the original
                    // one. A new client is created on each failure and used for this single call.
                    CUBAApplicationWS.ApplicationServicesSoapClient serviceClient = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // This setting is process-wide and applies to every later connection made by
                    // the application, not only to this client. It is set before the call so the
                    // service request uses TLS 1.2.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote entry carries the exception type, message and stack trace,
                    // whereas the local entry above only has the message. An empty string is
                    // passed as the third argument.
                    serviceClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {

                }
                // throw rethrows the original exception with its stack trace, so the caller does
                // learn of the failure once the local and remote logs have been attempted. Any
                // error from the remote logging has already been discarded and cannot replace it.
                throw;
            }
        }
    }
}

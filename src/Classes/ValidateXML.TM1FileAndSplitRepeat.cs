/*
 * Splits a trademark batch XML file into one XML file per application. SplitTM1Batch loads the
 * input file and walks the TM1NEWMARKS_BATCH root. It reads BatchDetails into a BatchObject and
 * creates a validation folder for that batch. It then parses each TM1Application into a
 * TM1NewMarksObject and passes it to CreateTM1XMLFile, which rebuilds a single-application batch
 * document and saves it into that folder under a running index. The split carries shared state
 * from one child to the next: the batch object, the folder path, the file index, the running cost
 * total and four scratch lists. Once the walk ends, it reports the summed cost through
 * UpdateXMLBatchCostCount. Both methods log failures locally and to the online service;
 * CreateTM1XMLFile rethrows, and SplitTM1Batch returns the message as its result.
 */
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using System;
using System.Xml.Xsl;
using TorteVik.EmailWebService;
using System.Net.Mail;
using System.Net;
using TorteVik.CUBAApplicationWS;
using TorteVik.Properties;
using System.Collections.Generic;
using System.Diagnostics;

namespace TorteVik.Classes
{
    //--------------------------------CREATES XML FILES-------------------------------------------
    public partial class ValidateXML
    {
        //---------------------------CREATE THE NEW TM1 XML FILES-------------------------------------
        private void CreateTM1XMLFile(string p_batchFolderName, string p_batchNumber, TM1NewMarksObject p_to,
           BatchObject p_bo, int p_listIndex)
        {
            // All building and saving sits inside one try, so a failed cost lookup, image
            // conversion or save ends in the catch below, which logs and rethrows. The output path
            // joins p_batchFolderName, p_batchNumber, "_" and p_listIndex with no separator added.
            // For example, a folder "X\", batch "B7" and index 2 give "X\B7_2.xml", so the folder
            // string must already end with a path separator.
            try
            {

                // Create an XmlDocument object.
                XmlDocument xmlDoc = new XmlDocument();

                //Create an XML declaration. 
                XmlNode xmldecl;
                // Save(string) takes the output encoding from this declaration, so the file is
                // written as UTF-8. The declaration has to be the document's first child, which is
                // why it is appended before the root.
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

                //Add the new node to the document.
                xmlDoc.AppendChild(xmldecl);

                //Create the root element.
                XmlNode newRootElement = xmlDoc.CreateElement("TM1NEWMARKS_BATCH");
                // Only the root element is attached to the document itself. BatchDetails and
                // TM1Application both hang under it, in that order, matching the two child names
                // SplitTM1Batch looks for when it reads a batch file.
                xmlDoc.AppendChild(newRootElement);

                //Create Batch Details xml element
                XmlNode xbatchDetails = xmlDoc.CreateElement("BatchDetails");
                // BatchDetails is appended to the root before its children are built. Later
                // AppendChild calls on xbatchDetails still show up in the saved output because the
                // node is already part of the tree.
                newRootElement.AppendChild(xbatchDetails);

                // Each batch field is written only when non-null. When a BatchObject is filled by
                // SplitTM1Batch from InnerText, a field is either left unset or holds a string,
                // possibly empty. So an empty element in the input is written back as an empty
                // element, while an absent one stays absent.
                if (p_bo.batchNumber != null)
                {
                    XmlNode xbatchNumber = xmlDoc.CreateElement("BatchNumber");
                    xbatchNumber.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    xbatchDetails.AppendChild(xbatchNumber);
                }

                // Same null guard as BatchNumber: a null uniqueCode leaves UniqueCode out of the
                // file rather than writing an empty element.
                if (p_bo.uniqueCode != null)
                {
                    XmlNode xuniqueCode = xmlDoc.CreateElement("UniqueCode");
                    xuniqueCode.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    xbatchDetails.AppendChild(xuniqueCode);
                }

                // UserAccount follows the same rule and is copied unchanged from the batch object.
                if (p_bo.userAccount != null)
                {
                    XmlNode xuserAccount = xmlDoc.CreateElement("UserAccount");
                    xuserAccount.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    xbatchDetails.AppendChild(xuserAccount);
                }

                // RecordCount is fixed at "1" because each file written here holds exactly one
                // TM1Application. The recordCount read from the input batch is not copied into
                // these files.
                XmlNode xrecordCount = xmlDoc.CreateElement("RecordCount");
                xrecordCount.AppendChild(xmlDoc.CreateTextNode("1"));
                xbatchDetails.AppendChild(xrecordCount);

                // The cost element depends on nature because the value is looked up from it:
                // GetBatchCostNodeValue("TM1", nature, 1) is asked for one record of that nature.
                // SplitTM1Batch parses the result of the same call into its per-line cost, so each
                // file's EstimatedBatchCost matches what that application adds to the batch total.
                // The input's own estimatedBatchCost is not used here.
                if (p_to.nature != null)
                {
                    XmlNode xestimatedBatchCost = xmlDoc.CreateElement("EstimatedBatchCost");
                    // The value returned by the lookup is used directly as element text, so
                    // whatever number format it produces is what appears in the file.
                    xestimatedBatchCost.AppendChild(xmlDoc.CreateTextNode(cm.GetBatchCostNodeValue("TM1", p_to.nature, 1)));
                    xbatchDetails.AppendChild(xestimatedBatchCost);
                }


                // PaymentMethod is copied only when set, like the other optional batch fields.
                if (p_bo.paymentMethod != null)
                {
                    XmlNode xpaymentMethod = xmlDoc.CreateElement("PaymentMethod");
                    xpaymentMethod.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    xbatchDetails.AppendChild(xpaymentMethod);
                }

                // CreationDate is copied as text, exactly as read from the input; no date parsing
                // or reformatting happens here.
                if (p_bo.creationDate != null)
                {
                    XmlNode xcreationDate = xmlDoc.CreateElement("CreationDate");
                    xcreationDate.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    xbatchDetails.AppendChild(xcreationDate);
                }

                //Create TM1 Application xml element
                XmlNode xTM1Application = xmlDoc.CreateElement("TM1Application");
                // From here on every element belongs to the single application. Their order
                // follows the sequence of statements below, not the order in the input file.
                newRootElement.AppendChild(xTM1Application);

                // The next four application fields are optional: each is written only when
                // non-null, so an element missing from the input stays missing in the output.
                if (p_to.uniqueReference != null)
                {
                    XmlNode xuniqueReference = xmlDoc.CreateElement("UniqueReference");
                    xuniqueReference.AppendChild(xmlDoc.CreateTextNode(p_to.uniqueReference));
                    xTM1Application.AppendChild(xuniqueReference);
                }

                // The classification number is kept as a string, so any leading zeros or spacing
                // from the input pass through unchanged.
                if (p_to.internationalClassificationNumber != null)
                {
                    XmlNode xinternationalClassificationNumber = xmlDoc.CreateElement("InternationalClassificationNumber");
                    xinternationalClassificationNumber.AppendChild(xmlDoc.CreateTextNode(p_to.internationalClassificationNumber));
                    xTM1Application.AppendChild(xinternationalClassificationNumber);
                }

                // Goods and services text is written verbatim. CreateTextNode escapes markup
                // characters when the document is saved.
                if (p_to.goodsAndServices != null)
                {
                    XmlNode xgoodsAndServices = xmlDoc.CreateElement("GoodsAndServices");
                    xgoodsAndServices.AppendChild(xmlDoc.CreateTextNode(p_to.goodsAndServices));
                    xTM1Application.AppendChild(xgoodsAndServices);
                }

                // Denomination follows the same null-guarded rule as the fields above it.
                if (p_to.denomination != null)
                {
                    XmlNode xdenomination = xmlDoc.CreateElement("Denomination");
                    xdenomination.AppendChild(xmlDoc.CreateTextNode(p_to.denomination));
                    xTM1Application.AppendChild(xdenomination);

                }

                // DisplayDevice is always written, as "1" for true and "0" otherwise. On reading,
                // SplitTM1Batch treats "true" in any case or "1" as true, so these values survive
                // another pass through the split.
                if (p_to.displayDevice == true)
                {
                    XmlNode xdisplayDevice = xmlDoc.CreateElement("DisplayDevice");
                    xdisplayDevice.AppendChild(xmlDoc.CreateTextNode("1"));
                    xTM1Application.AppendChild(xdisplayDevice);
                }
                else
                {
                    XmlNode xdisplayDevice = xmlDoc.CreateElement("DisplayDevice");
                    xdisplayDevice.AppendChild(xmlDoc.CreateTextNode("0"));
                    xTM1Application.AppendChild(xdisplayDevice);
                }


                // The drawing block needs both a true displayDevice and a drawing object. A
                // drawing attached to an application whose DisplayDevice is false is left out of
                // the output file.
                if ((p_to.displayDevice == true) && (p_to.drawing != null))
                {
                    //create drawing main tag
                    XmlNode xdrawing = xmlDoc.CreateElement("DRAWING");
                    xTM1Application.AppendChild(xdrawing);

                    //write the extension
                    XmlNode xdrawingFileExtension = xmlDoc.CreateElement("DrawingFileExtension");
                    // The extension is written as stored. When the drawing came from
                    // SplitTM1Batch, the extension has already been normalised to one leading dot,
                    // e.g. ".png".
                    xdrawingFileExtension.AppendChild(xmlDoc.CreateTextNode(p_to.drawing.extenstion));
                    xdrawing.AppendChild(xdrawingFileExtension);

                    //write the drawing field
                    XmlNode xdrawingField = xmlDoc.CreateElement("DrawingField");
                    // The string returned by imageToByteArray becomes the DrawingField text.
                    // SplitTM1Batch reads DrawingField back through Base64ToImage, so the two
                    // conversions must stay paired.
                    xdrawingField.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.drawing.imageData)));
                    xdrawing.AppendChild(xdrawingField);

                }


                // Nature, Endorsement and GPANumber are appended without a null check, unlike the
                // guarded fields above. These elements are therefore present in every output file.
                XmlNode xnature = xmlDoc.CreateElement("Nature");
                xnature.AppendChild(xmlDoc.CreateTextNode(p_to.nature));
                xTM1Application.AppendChild(xnature);

                // Endorsement is copied as text, like Nature, with no transformation.
                XmlNode xendorsement = xmlDoc.CreateElement("Endorsement");
                xendorsement.AppendChild(xmlDoc.CreateTextNode(p_to.endorsement));
                xTM1Application.AppendChild(xendorsement);

                // GPANumber is also written unconditionally, in the fixed position after
                // Endorsement.
                XmlNode xgpanumber = xmlDoc.CreateElement("GPANumber");
                xgpanumber.AppendChild(xmlDoc.CreateTextNode(p_to.gpaNumber));
                xTM1Application.AppendChild(xgpanumber);

                // PreserveCase uses the same "1"/"0" encoding as DisplayDevice and is likewise
                // always present.
                if (p_to.preserveCase == true)
                {
                    XmlNode xpreserveCase = xmlDoc.CreateElement("PreserveCase");
                    xpreserveCase.AppendChild(xmlDoc.CreateTextNode("1"));
                    xTM1Application.AppendChild(xpreserveCase);
                }
                else
                {
                    XmlNode xpreserveCase = xmlDoc.CreateElement("PreserveCase");
                    xpreserveCase.AppendChild(xmlDoc.CreateTextNode("0"));
                    xTM1Application.AppendChild(xpreserveCase);
                }

                // RequestSeries follows the same boolean-to-"1"/"0" rule and is always written.
                if (p_to.requestSeries == true)
                {
                    XmlNode xrequestSeries = xmlDoc.CreateElement("RequestSeries");
                    xrequestSeries.AppendChild(xmlDoc.CreateTextNode("1"));
                    xTM1Application.AppendChild(xrequestSeries);
                }
                else
                {
                    XmlNode xrequestSeries = xmlDoc.CreateElement("RequestSeries");
                    xrequestSeries.AppendChild(xmlDoc.CreateTextNode("0"));
                    xTM1Application.AppendChild(xrequestSeries);
                }

                // SeriesKey is written unconditionally, whatever the value of RequestSeries.
                XmlNode xseriesKey = xmlDoc.CreateElement("SeriesKey");
                xseriesKey.AppendChild(xmlDoc.CreateTextNode(p_to.seriesKey));
                xTM1Application.AppendChild(xseriesKey);


                // Only a null array omits ASSOCIATIONS. SplitTM1Batch assigns an array whenever
                // the input has an ASSOCIATIONS element, so an empty one in the input yields a
                // zero-length array here and an empty ASSOCIATIONS element in the output.
                if (p_to.association != null)
                {
                    //associations main tag
                    XmlNode xassociations = xmlDoc.CreateElement("ASSOCIATIONS");
                    xTM1Application.AppendChild(xassociations);

                    // One AssociationNumber child is written per array entry, in array order,
                    // which is the order the split read them.
                    for (int m = 0; m < p_to.association.Length; m++)
                    {
                        XmlNode xassociationNumber = xmlDoc.CreateElement("AssociationNumber");
                        xassociationNumber.AppendChild(xmlDoc.CreateTextNode(p_to.association[m].association));
                        xassociations.AppendChild(xassociationNumber);
                    }
                }


                // Each applicant entry becomes one APPLICANT element. All eight text fields are
                // written for it, whether or not they were present in the input.
                if (p_to.applicant != null)
                {
                    //applicants main tag
                    XmlNode xapplicants = xmlDoc.CreateElement("APPLICANTS");
                    xTM1Application.AppendChild(xapplicants);

                    // The loop runs over the whole array, including entries that the split built
                    // from non-APPLICANT children of APPLICANTS, if any.
                    for (int h = 0; h < p_to.applicant.Length; h++)
                    {
                        XmlNode xapplicantItem = xmlDoc.CreateElement("APPLICANT");
                        xapplicants.AppendChild(xapplicantItem);

                        XmlNode xname = xmlDoc.CreateElement("Name");
                        xname.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[h].name));
                        xapplicantItem.AppendChild(xname);

                        XmlNode xaddress = xmlDoc.CreateElement("Address");
                        xaddress.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[h].address));
                        xapplicantItem.AppendChild(xaddress);

                        XmlNode xcountryCode = xmlDoc.CreateElement("CountryCode");
                        xcountryCode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[h].countryCode));
                        xapplicantItem.AppendChild(xcountryCode);

                        XmlNode xzipCode = xmlDoc.CreateElement("ZIPCode");
                        xzipCode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[h].zipCode));
                        xapplicantItem.AppendChild(xzipCode);

                        XmlNode xtown = xmlDoc.CreateElement("Town");
                        xtown.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[h].town));
                        xapplicantItem.AppendChild(xtown);

                        XmlNode xphone = xmlDoc.CreateElement("Phone");
                        xphone.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[h].phone));
                        xapplicantItem.AppendChild(xphone);

                        XmlNode xfax = xmlDoc.CreateElement("Fax");
                        xfax.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[h].fax));
                        xapplicantItem.AppendChild(xfax);

                        XmlNode xemail = xmlDoc.CreateElement("Email");
                        xemail.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[h].email));
                        xapplicantItem.AppendChild(xemail);

                        // DisplayOwnCountry is written as "1" or "0" for every applicant. A false
                        // or unset flag gives "0".
                        if (p_to.applicant[h].displayOwnCountry == true)
                        {
                            XmlNode xdisplayOwnCountry = xmlDoc.CreateElement("DisplayOwnCountry");
                            xdisplayOwnCountry.AppendChild(xmlDoc.CreateTextNode("1"));
                            xapplicantItem.AppendChild(xdisplayOwnCountry);
                        }
                        else
                        {
                            XmlNode xdisplayOwnCountry = xmlDoc.CreateElement("DisplayOwnCountry");
                            xdisplayOwnCountry.AppendChild(xmlDoc.CreateTextNode("0"));
                            xapplicantItem.AppendChild(xdisplayOwnCountry);
                        }

                    }
                }


                // Address for service is a single object, not a list. It writes the same contact
                // fields as an applicant but has no DisplayOwnCountry flag.
                if (p_to.addressForService != null)
                {
                    //addressForService main tag
                    XmlNode xaddressForService = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    xTM1Application.AppendChild(xaddressForService);

                    XmlNode xname = xmlDoc.CreateElement("Name");
                    // Name through Email are copied without null checks, so every field of the
                    // address block appears in the output.
                    xname.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                    xaddressForService.AppendChild(xname);

                    XmlNode xaddress = xmlDoc.CreateElement("Address");
                    xaddress.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                    xaddressForService.AppendChild(xaddress);

                    XmlNode xcountryCode = xmlDoc.CreateElement("CountryCode");
                    xcountryCode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                    xaddressForService.AppendChild(xcountryCode);

                    XmlNode xzipCode = xmlDoc.CreateElement("ZIPCode");
                    xzipCode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                    xaddressForService.AppendChild(xzipCode);

                    XmlNode xtown = xmlDoc.CreateElement("Town");
                    xtown.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                    xaddressForService.AppendChild(xtown);

                    XmlNode xphone = xmlDoc.CreateElement("Phone");
                    xphone.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                    xaddressForService.AppendChild(xphone);

                    XmlNode xfax = xmlDoc.CreateElement("Fax");
                    xfax.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                    xaddressForService.AppendChild(xfax);

                    XmlNode xemail = xmlDoc.CreateElement("Email");
                    xemail.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                    xaddressForService.AppendChild(xemail);
                }


                // Each PriorityObject becomes one PRIORITY element with five text children,
                // written in the order they appear in the array.
                if (p_to.priority != null)
                {
                    //priorities main tag
                    XmlNode xpriorities = xmlDoc.CreateElement("PRIORITIES");
                    xTM1Application.AppendChild(xpriorities);

                    for (int j = 0; j < p_to.priority.Length; j++)
                    {
                        XmlNode xpriorityItem = xmlDoc.CreateElement("PRIORITY");
                        xpriorities.AppendChild(xpriorityItem);

                        XmlNode xpriorityNo = xmlDoc.CreateElement("PriorityNo");
                        // Priority number, country, date, type and restrictions are copied as
                        // plain strings. The date is not validated or reformatted here.
                        xpriorityNo.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].priorityNo));
                        xpriorityItem.AppendChild(xpriorityNo);

                        XmlNode xpriorityCountry = xmlDoc.CreateElement("PriorityCountry");
                        xpriorityCountry.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].priorityCountry));
                        xpriorityItem.AppendChild(xpriorityCountry);

                        XmlNode xpriorityDate = xmlDoc.CreateElement("PriorityDate");
                        xpriorityDate.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].priorityDate));
                        xpriorityItem.AppendChild(xpriorityDate);

                        XmlNode xpriorityType = xmlDoc.CreateElement("PriorityType");
                        xpriorityType.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].priorityType));
                        xpriorityItem.AppendChild(xpriorityType);

                        XmlNode xrestrictions = xmlDoc.CreateElement("Restrictions");
                        xrestrictions.AppendChild(xmlDoc.CreateTextNode(p_to.priority[j].restrictions));
                        xpriorityItem.AppendChild(xrestrictions);

                    }
                }

                // The container element is spelled RECORDATTACHEMENTS and each item
                // RECORDATTACHMENT. SplitTM1Batch matches these exact spellings in lower case, so
                // renaming either tag on one side only would lose attachments in the next split.
                if (p_to.recAttachments != null)
                {
                    //recAttachments main tag
                    XmlNode xrecAttachments = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                    xTM1Application.AppendChild(xrecAttachments);

                    for (int r = 0; r < p_to.recAttachments.Length; r++)
                    {
                        XmlNode xrecAttachmentItem = xmlDoc.CreateElement("RECORDATTACHMENT");
                        xrecAttachments.AppendChild(xrecAttachmentItem);

                        XmlNode xfileDescription = xmlDoc.CreateElement("FileDescription");
                        // Each attachment writes description, extension, type and content in that
                        // fixed order.
                        xfileDescription.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[r].fileDescription));
                        xrecAttachmentItem.AppendChild(xfileDescription);

                        XmlNode xfileExtension = xmlDoc.CreateElement("FileExtension");
                        // When the attachment came from the split, its extension has already been
                        // normalised to a single leading dot.
                        xfileExtension.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[r].fileExtension));
                        xrecAttachmentItem.AppendChild(xfileExtension);

                        XmlNode xfileType = xmlDoc.CreateElement("FileType");
                        xfileType.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[r].fileType));
                        xrecAttachmentItem.AppendChild(xfileType);

                        XmlNode xfile = xmlDoc.CreateElement("FileField");
                        // FileField is copied as the raw text read from the input. No image or
                        // base64 conversion happens here, unlike the drawing field.
                        xfile.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[r].fileField));
                        xrecAttachmentItem.AppendChild(xfile);

                    }
                }


                //Save the document to a file and auto-indent the output.
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");

            }
            catch (Exception er)
            {
                //set application log
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + er.Message);

                //set online application log
                try
                {
                    // Online logging has its own try so that a failure to reach the service cannot
                    // replace the original exception; that failure is swallowed.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient applicationWSClient = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Setting ServicePointManager.SecurityProtocol changes the setting for the
                    // whole process, not just this client, before the call. The message sent joins
                    // the exception type, message and stack trace; the version text comes from
                    // cm.AssemblyVersion.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12; applicationWSClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + er.GetType()?.ToString() + " - " + er.Message + " - " + er.StackTrace, "CUBA Desktop Client - " + string.Format($@"Version {cm.AssemblyVersion}"), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception exm)
                {
                    //do nothing - this exception should only happen when this application's internet connection is down
                }
                // The bare throw rethrows the same exception with its stack trace intact.
                // SplitTM1Batch's catch then logs it a second time and returns its message, and
                // listIndex is not advanced.
                throw;
            }

        }

        /// <summary>
        /// Returns an empty string when the whole input was processed, otherwise the message of the
        /// first exception. Output files already saved before a failure are left on disk.
        /// </summary>
        private string SplitTM1Batch(string infile)
        {
            // The empty string is the success value and is replaced only in the catch block.
            string returnError = "";
            // validationBatchPath stays empty until a BatchDetails element is read. Any
            // application processed before that would be saved using only batch number and index
            // as the path.
            string validationBatchPath = "";
            // to stays null until the first TM1Application is parsed. The check before
            // UpdateXMLBatchCostCount relies on this to skip reporting when the file held no
            // application.
            TM1NewMarksObject to = null;
            // These scratch objects are replaced with new instances each time their element is
            // met, so the instances created here are only starting values.
            DrawingObject drawing = new DrawingObject();
            AssociationsObject association = new AssociationsObject();
            ApplicantObject applicant = new ApplicantObject();
            ApplicantObject addressForService = new ApplicantObject();
            PriorityObject priority = new PriorityObject();
            RecordAttachmentsObject recAttachments = new RecordAttachmentsObject();
            string inputFileName = Path.GetFileNameWithoutExtension(infile);
            BatchObject bo = null;
            AssociationsObject[] tempAssociations;
            ApplicantObject[] applicantList;
            PriorityObject[] priorityList;
            RecordAttachmentsObject[] recAttachmentsLists;
            // Each ArrayList collects the children of one list element. It is copied into a typed
            // array and cleared right away, so entries never carry over into the next application.
            ArrayList tmpAssociation = new ArrayList();
            ArrayList tmpApplicant = new ArrayList();
            ArrayList tmpPriority = new ArrayList();
            ArrayList tmpRecAttachment = new ArrayList();
            XmlDocument xmlDoc = new XmlDocument();
            // The reader is declared outside the try so that the finally block can close it.
            XmlTextReader xmltr = null;

            try
            {
                xmltr = new XmlTextReader(infile);
                // WhitespaceHandling.None drops whitespace-only text between elements. Without it,
                // the ChildNodes loops below would also visit indentation nodes, and the
                // applicant, priority and attachment loops would add an extra empty entry for
                // each.
                xmltr.WhitespaceHandling = WhitespaceHandling.None;
                // A null XmlResolver stops the load from fetching external resources such as an
                // external DTD or external entities referenced by the input.
                xmltr.XmlResolver = null;
                xmlDoc.Load(xmltr);

                // bo is created before any BatchDetails is read, so it is never null afterwards.
                // An application that comes before BatchDetails would be saved with this object's
                // unset batch number.
                bo = new BatchObject();
                // listIndex counts files for the whole input and is not reset when another
                // BatchDetails appears. Three applications give suffixes _0, _1 and _2.
                int listIndex = 0;
                // batchTotalCost sums the per-application costs, which are parsed with the
                // invariant culture. For example, costs of 50 and 25 give 75.
                double batchTotalCost = 0;

                // xmlDoc.ChildNodes can include the XML declaration and comments as well as the
                // root element. Only the node named tm1newmarks_batch is walked.
                if (xmlDoc.ChildNodes != null)
                {
                    XmlNodeList xnRootChildList = xmlDoc.ChildNodes;
                    foreach (XmlNode node1 in xnRootChildList)
                    {
                        // Every name comparison in this method lower-cases the node name first, so
                        // element names match regardless of letter case.
                        if (node1.Name.ToLower() == "tm1newmarks_batch")
                        {
                            //now get tm1newmarks_batch child nodes
                            XmlNodeList xnBatchRootChildList = node1.ChildNodes;
                            foreach (XmlNode node2 in xnBatchRootChildList)
                            {
                                // BatchDetails sets the batch context used for all the
                                // applications that follow it, so it must come before them in the
                                // input.
                                if (node2.Name.ToLower() == "batchdetails")
                                {
                                    // A fresh BatchObject is created for each BatchDetails, so
                                    // values from an earlier BatchDetails do not leak into a later
                                    // one.
                                    bo = new BatchObject();
                                    foreach (XmlNode childnode2 in node2)
                                    {
                                        //check for each batch detail node name
                                        switch (childnode2.Name.ToLower())
                                        {
                                            case "batchnumber":
                                                bo.batchNumber = childnode2.InnerText;
                                                break;
                                            case "uniquecode":
                                                bo.uniqueCode = childnode2.InnerText;
                                                break;
                                            case "useraccount":
                                                bo.userAccount = childnode2.InnerText;
                                                break;
                                            case "recordcount":
                                                bo.recordCount = childnode2.InnerText;
                                                break;
                                            case "estimatedbatchcost":
                                                bo.estimatedBatchCost = childnode2.InnerText;
                                                break;
                                            case "paymentmethod":
                                                bo.paymentMethod = childnode2.InnerText;
                                                break;
                                            case "creationdate":
                                                bo.creationDate = childnode2.InnerText;
                                                break;
                                        }
                                    }

                                    // The folder is created only after all batch fields are read,
                                    // so the batch number is known. A batch number "B7" gives a
                                    // folder name starting with "TM1B7".
                                    validationBatchPath = CreateNewValidationFolder("TM1" + bo.batchNumber);
                                }
                                else if (node2.Name.ToLower() == "tm1application")
                                {
                                    // A new object per TM1Application keeps fields from one
                                    // application out of the next. Only the fields whose elements
                                    // are present get set.
                                    to = new TM1NewMarksObject();

                                    // lineTotalCost is reset for each application and stays 0 if
                                    // the application has no Nature element.
                                    double lineTotalCost = 0;

                                    foreach (XmlNode tm1applicationchildnode in node2)
                                    {
                                        switch (tm1applicationchildnode.Name.ToLower())
                                        {
                                            case "uniquereference":
                                                {
                                                    to.uniqueReference = tm1applicationchildnode.InnerText;
                                                    break;
                                                }
                                            case "internationalclassificationnumber":
                                                {
                                                    to.internationalClassificationNumber = tm1applicationchildnode.InnerText;
                                                    break;
                                                }
                                            case "goodsandservices":
                                                {
                                                    to.goodsAndServices = tm1applicationchildnode.InnerText;
                                                    break;
                                                }
                                            case "denomination":
                                                {
                                                    to.denomination = tm1applicationchildnode.InnerText;
                                                    break;
                                                }
                                            case "displaydevice":
                                                {
                                                    // "true" in any letter case, or "1", sets the flag;
                                                    // any other text, including an empty string, clears
                                                    // it.
                                                    if ((tm1applicationchildnode.InnerText.ToLower() == "true") || (tm1applicationchildnode.InnerText == "1"))
                                                    {
                                                        to.displayDevice = true;
                                                    }
                                                    else
                                                    {
                                                        to.displayDevice = false;
                                                    }
                                                    break;
                                                }
                                            case "drawing":
                                                {
                                                    // A new DrawingObject is created per DRAWING element
                                                    // so a previous application's image is not reused.
                                                    drawing = new DrawingObject();

                                                    foreach (XmlNode draw in tm1applicationchildnode.ChildNodes)
                                                    {
                                                        switch (draw.Name.ToLower())
                                                        {
                                                            case "drawingfileextension":
                                                                {
                                                                    drawing.extenstion = draw.InnerText;
                                                                    // All dots are removed, then one is prefixed: "png",
                                                                    // ".png" and "..png" all become ".png", while an
                                                                    // empty string becomes ".".
                                                                    drawing.extenstion = "." + drawing.extenstion.Replace(".", "");
                                                                    break;
                                                                }
                                                            case "drawingfield":
                                                                {
                                                                    // Text that is empty or only whitespace gives null
                                                                    // image data rather than being passed to
                                                                    // Base64ToImage.
                                                                    if (draw.InnerText.Trim() != "")
                                                                    {
                                                                        drawing.imageData = Base64ToImage(draw.InnerText);
                                                                    }
                                                                    else
                                                                    {
                                                                        drawing.imageData = null;
                                                                    }

                                                                    break;
                                                                }
                                                        }
                                                    }

                                                    // Once a DrawingFileExtension child has been read,
                                                    // extenstion is at least ".", so the test then
                                                    // depends on imageData. If the test fails,
                                                    // to.drawing keeps its previous value.
                                                    if ((drawing.extenstion != "") && (drawing.imageData != null))
                                                    {
                                                        to.drawing = drawing;
                                                    }

                                                    break;
                                                }
                                            case "nature":
                                                {
                                                    // If Nature appears more than once in one
                                                    // application, the last occurrence sets both the
                                                    // nature and the line cost.
                                                    to.nature = tm1applicationchildnode.InnerText;

                                                    // The lookup result is parsed with the invariant
                                                    // culture, so "12.5" reads as 12.5 whatever the
                                                    // machine's locale. Non-numeric text throws a
                                                    // FormatException, which ends the split in the catch
                                                    // below.
                                                    lineTotalCost = double.Parse(cm.GetBatchCostNodeValue("TM1", tm1applicationchildnode.InnerText, 1).ToString(), System.Globalization.CultureInfo.InvariantCulture);

                                                    break;
                                                }
                                            case "endorsement":
                                                {
                                                    to.endorsement = tm1applicationchildnode.InnerText;
                                                    break;
                                                }
                                            case "gpanumber":
                                                {
                                                    to.gpaNumber = tm1applicationchildnode.InnerText;
                                                    break;
                                                }
                                            case "preservecase":
                                                {
                                                    if ((tm1applicationchildnode.InnerText.ToLower() == "true") || (tm1applicationchildnode.InnerText == "1"))
                                                    {
                                                        to.preserveCase = true;
                                                    }
                                                    else
                                                    {
                                                        to.preserveCase = false;
                                                    }
                                                    break;
                                                }
                                            case "requestseries":
                                                {
                                                    // RequestSeries uses the same case-insensitive
                                                    // "true" or "1" test as DisplayDevice and
                                                    // PreserveCase.
                                                    if ((tm1applicationchildnode.InnerText.ToLower() == "true") || (tm1applicationchildnode.InnerText == "1"))
                                                    {
                                                        to.requestSeries = true;
                                                    }
                                                    else
                                                    {
                                                        to.requestSeries = false;
                                                    }
                                                    break;
                                                }

                                            case "serieskey":
                                                {
                                                    to.seriesKey = tm1applicationchildnode.InnerText;
                                                    break;
                                                }

                                            case "associations":
                                                {
                                                    // Each AssociationNumber child adds one object to
                                                    // tmpAssociation. A new object is created after
                                                    // every add so that list entries stay distinct.
                                                    association = new AssociationsObject();
                                                    foreach (XmlNode as0 in tm1applicationchildnode.ChildNodes)
                                                    {
                                                        switch (as0.Name.ToLower())
                                                        {
                                                            case "associationnumber":
                                                                {
                                                                    association.association = as0.InnerText;
                                                                    tmpAssociation.Add(association);
                                                                    association = new AssociationsObject();
                                                                    break;
                                                                }
                                                        }
                                                    }

                                                    association = new AssociationsObject();

                                                    // The collected entries are copied into a typed
                                                    // array sized to the current count. A list with no
                                                    // AssociationNumber children therefore yields a
                                                    // zero-length array rather than null.
                                                    tempAssociations = new AssociationsObject[tmpAssociation.Count];
                                                    tmpAssociation.CopyTo(tempAssociations);
                                                    tmpAssociation.Clear();

                                                    to.association = tempAssociations;

                                                    break;
                                                }
                                            case "applicants":
                                                {
                                                    applicant = new ApplicantObject();

                                                    // Every child of APPLICANTS adds one entry to
                                                    // tmpApplicant once its fields are read. A child not
                                                    // named applicant adds an object with no fields set.
                                                    foreach (XmlNode ap in tm1applicationchildnode.ChildNodes)
                                                    {
                                                        switch (ap.Name.ToLower())
                                                        {
                                                            case "applicant":
                                                                {
                                                                    foreach (XmlNode lapplicant in ap.ChildNodes)
                                                                    {
                                                                        switch (lapplicant.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                {
                                                                                    applicant.name = lapplicant.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "address":
                                                                                {
                                                                                    applicant.address = lapplicant.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "countrycode":
                                                                                {
                                                                                    applicant.countryCode = lapplicant.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "zipcode":
                                                                                {
                                                                                    applicant.zipCode = lapplicant.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "town":
                                                                                {
                                                                                    applicant.town = lapplicant.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "phone":
                                                                                {
                                                                                    applicant.phone = lapplicant.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "fax":
                                                                                {
                                                                                    applicant.fax = lapplicant.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "email":
                                                                                {
                                                                                    applicant.email = lapplicant.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "displayowncountry":
                                                                                {
                                                                                    // Unlike the other flags, this text is compared
                                                                                    // without lower-casing, so only "true" or "1" set
                                                                                    // the flag and "True" leaves it false.
                                                                                    if ((lapplicant.InnerText == "true") || (lapplicant.InnerText == "1"))
                                                                                    {
                                                                                        applicant.displayOwnCountry = true;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        applicant.displayOwnCountry = false;
                                                                                    }
                                                                                    break;
                                                                                }
                                                                        }
                                                                    }

                                                                    break;
                                                                }
                                                        }

                                                        // The filled applicant is added and then replaced
                                                        // with a new instance, so each array slot refers to
                                                        // a different object.
                                                        tmpApplicant.Add(applicant);

                                                        applicant = new ApplicantObject();
                                                    }

                                                    // The applicants are copied into a typed array and
                                                    // the scratch list is cleared for the next
                                                    // application.
                                                    applicantList = new ApplicantObject[tmpApplicant.Count];
                                                    tmpApplicant.CopyTo(applicantList);
                                                    tmpApplicant.Clear();

                                                    to.applicant = applicantList;

                                                    break;
                                                }
                                            case "addressforservice":
                                                {
                                                    // Address for service is one object, not a list. If
                                                    // the element appears twice, the second one replaces
                                                    // the first.
                                                    addressForService = new ApplicantObject();
                                                    foreach (XmlNode ad in tm1applicationchildnode.ChildNodes)
                                                    {
                                                        switch (ad.Name.ToLower())
                                                        {
                                                            case "name":
                                                                {
                                                                    addressForService.name = ad.InnerText;
                                                                    break;
                                                                }
                                                            case "address":
                                                                {
                                                                    addressForService.address = ad.InnerText;
                                                                    break;
                                                                }
                                                            case "countrycode":
                                                                {
                                                                    addressForService.countryCode = ad.InnerText;
                                                                    break;
                                                                }
                                                            case "zipcode":
                                                                {
                                                                    addressForService.zipCode = ad.InnerText;
                                                                    break;
                                                                }
                                                            case "town":
                                                                {
                                                                    addressForService.town = ad.InnerText;
                                                                    break;
                                                                }
                                                            case "phone":
                                                                {
                                                                    addressForService.phone = ad.InnerText;
                                                                    break;
                                                                }
                                                            case "fax":
                                                                {
                                                                    addressForService.fax = ad.InnerText;
                                                                    break;
                                                                }
                                                            case "email":
                                                                {
                                                                    addressForService.email = ad.InnerText;
                                                                    break;
                                                                }
                                                        }
                                                    }

                                                    to.addressForService = addressForService;

                                                    break;
                                                }
                                            case "priorities":
                                                {
                                                    priority = new PriorityObject();

                                                    // Every child of PRIORITIES adds one PriorityObject,
                                                    // following the same add-then-replace pattern as the
                                                    // applicants.
                                                    foreach (XmlNode priorit in tm1applicationchildnode.ChildNodes)
                                                    {
                                                        switch (priorit.Name.ToLower())
                                                        {
                                                            case "priority":
                                                                {

                                                                    foreach (XmlNode lprior in priorit.ChildNodes)
                                                                    {
                                                                        switch (lprior.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                {
                                                                                    priority.priorityNo = lprior.InnerText;
                                                                                    break;
                                                                                }
                                                                            case "prioritycountry":
                                                                                {
                                                                                    priority.priorityCountry = lprior.InnerText;
                                                                                    break;

                                                                                }
                                                                            case "prioritydate":
                                                                                {
                                                                                    priority.priorityDate = lprior.InnerText;
                                                                                    break;

                                                                                }
                                                                            case "prioritytype":
                                                                                {
                                                                                    priority.priorityType = lprior.InnerText;
                                                                                    break;

                                                                                }
                                                                            case "restrictions":
                                                                                {
                                                                                    priority.restrictions = lprior.InnerText;
                                                                                    break;

                                                                                }
                                                                        }
                                                                    }

                                                                    break;

                                                                }
                                                        }

                                                        tmpPriority.Add(priority);

                                                        priority = new PriorityObject();
                                                    }

                                                    // The priority entries are copied into a typed array
                                                    // and the list is cleared, as with the other lists.
                                                    priorityList = new PriorityObject[tmpPriority.Count];
                                                    tmpPriority.CopyTo(priorityList);
                                                    tmpPriority.Clear();

                                                    to.priority = priorityList;

                                                    break;
                                                }

                                            case "recordattachements":
                                                {
                                                    recAttachments = new RecordAttachmentsObject();

                                                    // Each child of RECORDATTACHEMENTS produces one
                                                    // RecordAttachmentsObject. The container name must
                                                    // keep this exact spelling to be recognised.
                                                    foreach (XmlNode rat in tm1applicationchildnode.ChildNodes)
                                                    {
                                                        switch (rat.Name.ToLower())
                                                        {
                                                            case "recordattachment":
                                                                {

                                                                    foreach (XmlNode lrat in rat.ChildNodes)
                                                                    {
                                                                        switch (lrat.Name.ToLower())
                                                                        {
                                                                            case "filedescription":
                                                                                {
                                                                                    recAttachments.fileDescription = lrat.InnerText;

                                                                                    break;
                                                                                }
                                                                            case "fileextension":
                                                                                {
                                                                                    recAttachments.fileExtension = lrat.InnerText;
                                                                                    // Same dot normalisation as the drawing extension:
                                                                                    // "pdf" and ".pdf" both become ".pdf".
                                                                                    recAttachments.fileExtension = "." + recAttachments.fileExtension.Replace(".", "");

                                                                                    break;

                                                                                }
                                                                            case "filetype":
                                                                                {
                                                                                    recAttachments.fileType = lrat.InnerText;

                                                                                    break;

                                                                                }
                                                                            case "filefield":
                                                                                {
                                                                                    // The attachment content is stored as the raw
                                                                                    // element text and is not decoded.
                                                                                    recAttachments.fileField = lrat.InnerText;

                                                                                    break;

                                                                                }
                                                                        }
                                                                    }

                                                                    break;

                                                                }
                                                        }

                                                        tmpRecAttachment.Add(recAttachments);

                                                        recAttachments = new RecordAttachmentsObject();
                                                    }

                                                    // The attachments are copied into a typed array and
                                                    // the scratch list is cleared before the next
                                                    // application.
                                                    recAttachmentsLists = new RecordAttachmentsObject[tmpRecAttachment.Count];
                                                    tmpRecAttachment.CopyTo(recAttachmentsLists);
                                                    tmpRecAttachment.Clear();

                                                    to.recAttachments = recAttachmentsLists;

                                                    break;

                                                }

                                        }
                                    }

                                    // A file is written only after the whole TM1Application
                                    // element has been read, so the output reflects every child of
                                    // that element.
                                    if ((bo != null) && (to != null))
                                    {
                                        //**** generate the trademark xml file
                                        CreateTM1XMLFile(validationBatchPath, bo.batchNumber, to, bo, listIndex);
                                        // A failed CreateTM1XMLFile rethrows, so the split stops
                                        // in its catch before the index and the total advance.
                                        listIndex++;
                                        // The cost is added only after the file is saved, so the
                                        // total counts only applications that were actually
                                        // written.
                                        batchTotalCost += lineTotalCost;
                                    }

                                }
                            }
                        }
                    }


                    // to is non-null only if at least one TM1Application was read, so a batch with
                    // no applications is never reported.
                    if ((bo != null) && (to != null))
                    {
                        // The report uses the input file name without its directory, the batch
                        // number, the total as an invariant string such as "75" or "12.5", and the
                        // recordCount as read from the input, not the number of files written.
                        UpdateXMLBatchCostCount(Path.GetFileName(infile), bo.batchNumber, batchTotalCost.ToString(System.Globalization.CultureInfo.InvariantCulture), bo.recordCount);
                    }

                }
            }
            catch (Exception er)
            {
                //set application log
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + er.Message);
                // The first exception's message becomes the return value. Files written before it
                // are not deleted.
                returnError = er.Message;

                //set online application log
                try
                {
                    // This uses the same online logging as CreateTM1XMLFile, so an error raised
                    // there reaches the service twice: once from that method and once from here.
                    TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient applicationWSClient = new TorteVik.CUBAApplicationWS.ApplicationServicesSoapClient();
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12; applicationWSClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + er.GetType()?.ToString() + " - " + er.Message + " - " + er.StackTrace, "CUBA Desktop Client - " + string.Format($@"Version {cm.AssemblyVersion}"), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception exm)
                {
                    //do nothing - this exception should only happen when this application's internet connection is down
                }
            }
            finally
            {
                // The finally block closes the reader, and with it the input file handle, whether
                // the split succeeded or failed.
                xmltr.Close();
            }

            // The caller gets "" when every application was split and reported, or the failure
            // message otherwise.
            return returnError;
        }
    }

}

/*
 * Turns one complete-application record and its batch header into an XML file on disk, as part of
 * the partial ValidateXML class. CreateP1CXMLFile builds the whole tree in memory with one
 * XmlDocument. The tree is a P1COMPLETE_BATCH root holding a BatchDetails header filled from the
 * BatchObject, then one P1NewComplete item filled from the P1CompleteObject. The item has nested
 * lists for applicants, attachments, register data, registrar requests and publication images.
 * Optional scalars are left out when null, flags become "1" or "0", and list entries always carry
 * their full set of child elements. The tree is saved only after every part is built; any failure
 * is logged locally, reported to the web service and rethrown.
 */
using System;
using System.IO;
using System.Xml;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Writes one complete-application record as a batch XML file. The file holds a
        /// BatchDetails header and exactly one P1NewComplete item. The file name is
        /// p_batchFolderName + p_batchNumber + "_" + p_listIndex + ".xml", so the folder name must
        /// already end in a path separator. For example, batch "B17" at index 2 gives
        /// "...\B17_2.xml". A file of the same name is overwritten. Any exception is rethrown
        /// after logging, so the caller knows that the file was not written.
        /// </summary>
        private void CreateP1CXMLFile(string p_batchFolderName, string p_batchNumber, P1CompleteObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Everything from the first node to the Save call sits inside this try, and Save is
            // the last step. Any exception while building the tree jumps to the catch before a
            // file is opened, such as a null entry inside the applicant array. In that case no new
            // file is written and an older file of the same name keeps its content. When Save
            // runs, a null p_batchFolderName or p_batchNumber concatenates as an empty string. For
            // example, a null folder with batch "B17" and index 0 saves "B17_0.xml" relative to
            // the current directory.
            try
            {
                // One XmlDocument owns every node built below. Nodes come from its Create methods,
                // and XmlDocument refuses to append a node made by another document, so any code
                // that adds nodes to this tree must create them through this same xmlDoc.
                XmlDocument xmlDoc = new XmlDocument();

                //Create the XML declaration
                XmlNode rootNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The declaration must be appended before the root element. XmlDocument rejects a
                // declaration that is not the first node.
                xmlDoc.AppendChild(rootNode);

                // The root element exists in the document once created, but it only joins the tree
                // at the AppendChild that follows. All later elements are reached through
                // productsNode or its descendants, never by appending to xmlDoc again.
                XmlNode productsNode = xmlDoc.CreateElement("P1COMPLETE_BATCH");
                // Only one root element is allowed. Both BatchDetails and P1NewComplete are added
                // as its children, never to the document itself.
                xmlDoc.AppendChild(productsNode);

                // BatchDetails is appended to the root before P1NewComplete is, so in the saved
                // file the header always comes first and the single item second.
                XmlNode productNode = xmlDoc.CreateElement("BatchDetails");
                productsNode.AppendChild(productNode);

                //Batch Number
                if (p_bo.batchNumber != null)
                {
                    // Optional header fields all follow one pattern: test for null, create the
                    // element, give it one text node, append it to BatchDetails. An empty string
                    // is not null, so it still writes the element, only with empty text; only null
                    // leaves the element out.
                    XmlNode batchNumberNode = xmlDoc.CreateElement("BatchNumber");
                    batchNumberNode.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    productNode.AppendChild(batchNumberNode);
                }

                //UniqueCode
                if (p_bo.uniqueCode != null)
                {
                    // The gaps left by null fields simply close up. With uniqueCode null and every
                    // other field set, BatchDetails holds BatchNumber, UserAccount, RecordCount,
                    // EstimatedBatchCost, PaymentMethod and CreationDate, in that order.
                    XmlNode uniqueCodeNode = xmlDoc.CreateElement("UniqueCode");
                    uniqueCodeNode.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    productNode.AppendChild(uniqueCodeNode);
                }

                //UserAccount
                if (p_bo.userAccount != null)
                {
                    // UserAccount here comes from the BatchObject passed in, not from
                    // GlobalVariables.userAccount; the latter is read only by the remote error
                    // report in the catch below.
                    XmlNode userAccountNode = xmlDoc.CreateElement("UserAccount");
                    userAccountNode.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    productNode.AppendChild(userAccountNode);
                }

                //RecordCount
                XmlNode totalRecordNode = xmlDoc.CreateElement("RecordCount");
                // RecordCount is always "1", because this method writes a single P1NewComplete
                // item per file.
                totalRecordNode.AppendChild(xmlDoc.CreateTextNode("1"));
                // RecordCount has no condition, so it always sits after whichever of BatchNumber,
                // UniqueCode and UserAccount are present and before EstimatedBatchCost.
                productNode.AppendChild(totalRecordNode);

                //EstimatedBatchCost
                XmlNode estimatedBatchCostNode = xmlDoc.CreateElement("EstimatedBatchCost");
                // Unlike its neighbours, EstimatedBatchCost has no null test, so the element is
                // always written. When the cost is null it comes out with no text.
                estimatedBatchCostNode.AppendChild(xmlDoc.CreateTextNode(p_bo.estimatedBatchCost));
                // The cost is passed through as the text it already holds; no number formatting,
                // currency symbol or rounding is applied in this method.
                productNode.AppendChild(estimatedBatchCostNode);

                //PaymentMethod
                if (p_bo.paymentMethod != null)
                {
                    // PaymentMethod and CreationDate close the header, after the always-present
                    // RecordCount and EstimatedBatchCost.
                    XmlNode paymentModeNode = xmlDoc.CreateElement("PaymentMethod");
                    paymentModeNode.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    productNode.AppendChild(paymentModeNode);
                }

                //CreationDate
                if (p_bo.creationDate != null)
                {
                    // The creation date is written as the string held in creationDate, with no
                    // parsing or date formatting here, so its format is whatever the BatchObject
                    // carries.
                    XmlNode creationDateNode = xmlDoc.CreateElement("CreationDate");
                    creationDateNode.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    productNode.AppendChild(creationDateNode);
                }

                

                //P1NewComplete
                XmlNode item = xmlDoc.CreateElement("P1NewComplete");
                // Child order under P1NewComplete follows the order of the blocks below. Moving a
                // block changes where its element appears in the file, and anything that reads the
                // file by position depends on that order.
                productsNode.AppendChild(item);

                //UniqueReference
                if (p_to.uniqueReference != null)
                {
                    // UniqueReference is the first child of P1NewComplete when present. A null
                    // reference drops it, and Title or the next present element becomes the first
                    // child instead.
                    XmlNode uniqueRefNode = xmlDoc.CreateElement("UniqueReference");
                    uniqueRefNode.AppendChild(xmlDoc.CreateTextNode(p_to.uniqueReference));
                    item.AppendChild(uniqueRefNode);
                }

                //Title
                if (p_to.patentTitle != null)
                {
                    // Title is filled from patentTitle under the same null rule as the header
                    // fields: null drops the element, an empty string keeps it with no text.
                    XmlNode titleNode = xmlDoc.CreateElement("Title");
                    titleNode.AppendChild(xmlDoc.CreateTextNode(p_to.patentTitle));
                    item.AppendChild(titleNode);
                }

                //Applicants
                if (p_to.applicant != null)
                {
                    // A null applicant array leaves out the whole APPLICANTS element. An empty
                    // array writes the element with no children.
                    XmlNode applicantsNode = xmlDoc.CreateElement("APPLICANTS");
                    // The wrapper is attached to P1NewComplete before any APPLICANT is built.
                    // Elements appended to applicantsNode later still land inside it, because each
                    // loop pass appends to this same node object.
                    item.AppendChild(applicantsNode);

                    // Applicants are written in array order, index 0 first, so an array of three
                    // gives three APPLICANT elements. A null entry in the array throws when its
                    // name is read. That sends control to the catch, so no file is saved for this
                    // record.
                    for (int i = 0; i < (p_to.applicant).Length; i++)
                    {
                        // Each pass creates fresh nodes under the same variable names. Every pass
                        // appends new elements, so earlier applicants stay in the tree untouched.
                        XmlNode applicantNode = xmlDoc.CreateElement("APPLICANT");
                        applicantsNode.AppendChild(applicantNode);

                        // Name is the first of eight contact fields in fixed order: Name, Address,
                        // CountryCode, ZIPCode, Town, Phone, Fax, Email. The same order is used
                        // for the address for service, substituted applicants, assignees and
                        // inventors.
                        XmlNode nameNode = xmlDoc.CreateElement("Name");
                        // Every applicant field is written without a null test. A null field
                        // produces an empty element rather than leaving the element out, so each
                        // APPLICANT always has the same set of children.
                        nameNode.AppendChild(xmlDoc.CreateTextNode((p_to.applicant[i]).name));
                        applicantNode.AppendChild(nameNode);

                        XmlNode addressNode = xmlDoc.CreateElement("Address");
                        // CreateTextNode text is escaped when the document is saved. An address
                        // such as "A & B" is written as "A &amp; B" and comes back as "A & B" from
                        // any XML parser.
                        addressNode.AppendChild(xmlDoc.CreateTextNode((p_to.applicant[i]).address));
                        applicantNode.AppendChild(addressNode);

                        // CountryCode is copied exactly as given; no check against a list of valid
                        // codes happens in this method.
                        XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                        countryCodeNode.AppendChild(xmlDoc.CreateTextNode((p_to.applicant[i]).countryCode));
                        applicantNode.AppendChild(countryCodeNode);

                        XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                        // XML element names are case-sensitive, so a reader must match ZIPCode
                        // with this exact capitalisation.
                        zipCodeNode.AppendChild(xmlDoc.CreateTextNode((p_to.applicant[i]).zipCode));
                        applicantNode.AppendChild(zipCodeNode);

                        XmlNode townNode = xmlDoc.CreateElement("Town");
                        townNode.AppendChild(xmlDoc.CreateTextNode((p_to.applicant[i]).town));
                        applicantNode.AppendChild(townNode);

                        XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                        phoneNode.AppendChild(xmlDoc.CreateTextNode((p_to.applicant[i]).phone));
                        applicantNode.AppendChild(phoneNode);

                        XmlNode faxNode = xmlDoc.CreateElement("Fax");
                        faxNode.AppendChild(xmlDoc.CreateTextNode((p_to.applicant[i]).fax));
                        applicantNode.AppendChild(faxNode);

                        XmlNode emailNode = xmlDoc.CreateElement("Email");
                        emailNode.AppendChild(xmlDoc.CreateTextNode((p_to.applicant[i]).email));
                        applicantNode.AppendChild(emailNode);

                        //displayOwnCountry
                        if ((p_to.applicant[i]).displayOwnCountry == true)
                        {
                            // DisplayOwnCountry is the only applicant field derived rather than
                            // copied: true writes "1", anything else writes "0". Both branches
                            // write the element, so it is always the ninth and last child of
                            // APPLICANT.
                            XmlNode displayCountryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            displayCountryNode.AppendChild(xmlDoc.CreateTextNode("1"));
                            // Every boolean in this file is written as the string "1" or "0",
                            // never as "true" or "false".
                            applicantNode.AppendChild(displayCountryNode);
                        }
                        else
                        {
                            XmlNode displayCountryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            displayCountryNode.AppendChild(xmlDoc.CreateTextNode("0"));
                            applicantNode.AppendChild(displayCountryNode);
                        }
                    }
                }

                //AddressForService
                if (p_to.addressForService != null)
                {
                    // Each child of ADDRESSFORSERVICE is written even when its value is null. The
                    // element is left out only when the whole address object is null.
                    XmlNode pAddForServ_Node = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    // ADDRESSFORSERVICE follows APPLICANTS in P1NewComplete. It is a single entry,
                    // not a list, so its eight fields hang directly under it with no inner
                    // wrapper.
                    item.AppendChild(pAddForServ_Node);

                    XmlNode nameNode = xmlDoc.CreateElement("Name");
                    nameNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                    // These Name, Address and later children belong to ADDRESSFORSERVICE. They
                    // share names with the APPLICANT children, so a reader must use the parent
                    // element to tell them apart. Unlike an APPLICANT, there is no
                    // DisplayOwnCountry here.
                    pAddForServ_Node.AppendChild(nameNode);

                    XmlNode addressNode = xmlDoc.CreateElement("Address");
                    addressNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                    pAddForServ_Node.AppendChild(addressNode);

                    XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                    countryCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                    pAddForServ_Node.AppendChild(countryCodeNode);

                    XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                    zipCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                    pAddForServ_Node.AppendChild(zipCodeNode);

                    XmlNode townNode = xmlDoc.CreateElement("Town");
                    townNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                    pAddForServ_Node.AppendChild(townNode);

                    XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                    phoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                    pAddForServ_Node.AppendChild(phoneNode);

                    XmlNode faxNode = xmlDoc.CreateElement("Fax");
                    faxNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                    pAddForServ_Node.AppendChild(faxNode);

                    XmlNode emailNode = xmlDoc.CreateElement("Email");
                    emailNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                    pAddForServ_Node.AppendChild(emailNode);
                }

                //p2RegisterLodged
                if (p_to.p2RegisterLodged == true)
                {
                    // Six lodged flags follow in a fixed order: P2RegisterLodged,
                    // P3DeclarationLodged, P4RequestToRegistrarLodged, P7SpecificationLodged,
                    // P8PublicationLodged, P26StatementLodged. Each is always written, "1" for
                    // true and "0" otherwise. A record with no flags set still carries six
                    // elements holding "0".
                    XmlNode p2LodgedNode = xmlDoc.CreateElement("P2RegisterLodged");
                    p2LodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    item.AppendChild(p2LodgedNode);
                }
                else
                {
                    XmlNode p2LodgedNode = xmlDoc.CreateElement("P2RegisterLodged");
                    p2LodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    item.AppendChild(p2LodgedNode);
                }

                //p3DeclarationLodged
                if (p_to.p3DeclarationLodged == true)
                {
                    XmlNode p3LodgedNode = xmlDoc.CreateElement("P3DeclarationLodged");
                    p3LodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    item.AppendChild(p3LodgedNode);
                }
                else
                {
                    XmlNode p3LodgedNode = xmlDoc.CreateElement("P3DeclarationLodged");
                    p3LodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    item.AppendChild(p3LodgedNode);
                }

                //p4RequestToRegistrarLodged
                if (p_to.p4RequestToRegistrarLodged == true)
                {
                    // This flag is not tied to the P4RequestToRegistrar block below. A false flag
                    // with a non-null p4RequestToRegistrar writes "0" here and still writes the
                    // full request block later, and the reverse also holds. The same independence
                    // applies between P2RegisterLodged and P2Register, and between
                    // P8PublicationLodged and P8Publication.
                    XmlNode p4LodgedNode = xmlDoc.CreateElement("P4RequestToRegistrarLodged");
                    p4LodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    item.AppendChild(p4LodgedNode);
                }
                else
                {
                    XmlNode p4LodgedNode = xmlDoc.CreateElement("P4RequestToRegistrarLodged");
                    p4LodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    item.AppendChild(p4LodgedNode);
                }

                //p7SpecificationLodged
                if (p_to.p7SpecificationLodged == true)
                {
                    XmlNode p7LodgedNode = xmlDoc.CreateElement("P7SpecificationLodged");
                    p7LodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    item.AppendChild(p7LodgedNode);
                }
                else
                {
                    XmlNode p7LodgedNode = xmlDoc.CreateElement("P7SpecificationLodged");
                    p7LodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    item.AppendChild(p7LodgedNode);
                }

                //p8PublicationLodged
                if (p_to.p8PublicationLodged == true)
                {
                    XmlNode p8LodgedNode = xmlDoc.CreateElement("P8PublicationLodged");
                    p8LodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    item.AppendChild(p8LodgedNode);
                }
                else
                {
                    XmlNode p8LodgedNode = xmlDoc.CreateElement("P8PublicationLodged");
                    p8LodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    item.AppendChild(p8LodgedNode);
                }

                //p26StatementLodged
                if (p_to.p26StatementLodged == true)
                {
                    // P26StatementLodged is the last flag. SpecificationPages follows it when
                    // present, otherwise the next present element.
                    XmlNode p26LodgedNode = xmlDoc.CreateElement("P26StatementLodged");
                    p26LodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    item.AppendChild(p26LodgedNode);
                }
                else
                {
                    XmlNode p26LodgedNode = xmlDoc.CreateElement("P26StatementLodged");
                    p26LodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    item.AppendChild(p26LodgedNode);
                }

                //specificationPages
                if (p_to.specificationPages != null)
                {
                    // Page counts are passed on as strings exactly as given, with no numeric
                    // check. A null count leaves the element out.
                    XmlNode specPagesNode = xmlDoc.CreateElement("SpecificationPages");
                    specPagesNode.AppendChild(xmlDoc.CreateTextNode(p_to.specificationPages));
                    item.AppendChild(specPagesNode);
                }

                //drawingPages
                if (p_to.drawingPages != null)
                {
                    // DrawingPages follows SpecificationPages under the same rule. The two counts
                    // are tested separately, so either may appear without the other.
                    XmlNode drawPagesNode = xmlDoc.CreateElement("DrawingPages");
                    drawPagesNode.AppendChild(xmlDoc.CreateTextNode(p_to.drawingPages));
                    item.AppendChild(drawPagesNode);
                }

                //RecordAttachment
                if (p_to.recAttachments != null)
                {
                    // The element name RECORDATTACHEMENTS is spelled as it is here, and the same
                    // spelling is used in the two other attachment lists. Anything that reads the
                    // file matches on this exact name.
                    XmlNode recAttachmentsNode = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                    // The record-level attachment list sits after the page counts and before
                    // P2Register. A null list drops the wrapper; an empty array writes the wrapper
                    // with no RECORDATTACHMENT children.
                    item.AppendChild(recAttachmentsNode);
                    // Attachments keep array order. A null attachment entry throws when its
                    // description is read, which ends the method through the catch with no file
                    // saved.
                    for (int i = 0; i < (p_to.recAttachments).Length; i++)
                    {
                        XmlNode recAttachmentNode = xmlDoc.CreateElement("RECORDATTACHMENT");
                        recAttachmentsNode.AppendChild(recAttachmentNode);

                        // Each RECORDATTACHMENT always has four children in this order:
                        // FileDescription, FileExtension, FileType, FileField. None of them is
                        // tested for null.
                        XmlNode fileDesc = xmlDoc.CreateElement("FileDescription");
                        fileDesc.AppendChild(xmlDoc.CreateTextNode((p_to.recAttachments[i]).fileDescription));
                        recAttachmentNode.AppendChild(fileDesc);

                        XmlNode fileExt = xmlDoc.CreateElement("FileExtension");
                        fileExt.AppendChild(xmlDoc.CreateTextNode((p_to.recAttachments[i]).fileExtension));
                        recAttachmentNode.AppendChild(fileExt);

                        XmlNode fileType = xmlDoc.CreateElement("FileType");
                        fileType.AppendChild(xmlDoc.CreateTextNode((p_to.recAttachments[i]).fileType));
                        recAttachmentNode.AppendChild(fileType);

                        XmlNode fileField = xmlDoc.CreateElement("FileField");
                        // FileField is written exactly as held in the attachment object, with no
                        // encoding step here.
                        fileField.AppendChild(xmlDoc.CreateTextNode((p_to.recAttachments[i]).fileField));
                        recAttachmentNode.AppendChild(fileField);
                    }
                }

                //p2Register
                if (p_to.p2Register != null)
                {
                    // The P2Register children are each written only when their own value is
                    // non-null. A register with every field null still produces an empty
                    // P2Register element.
                    XmlNode p2RegisterNode = xmlDoc.CreateElement("P2Register");
                    // When present, the children of P2Register appear in this order:
                    // ProvisionalApplicationNumber, ProvisionalLodgingDate, IPC,
                    // APPLICANTSSUBSTITUTED, ASSIGNEES, INVENTORS, PRIORITIES, AdditionToPatentNo,
                    // FreshApplicationBasedOn, DateOfAnyChange.
                    item.AppendChild(p2RegisterNode);

                    //ProvisionalApplicationNumber
                    if (p_to.p2Register.provApplicationNumber != null)
                    {
                        XmlNode applicationIdNode = xmlDoc.CreateElement("ProvisionalApplicationNumber");
                        applicationIdNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.provApplicationNumber));
                        p2RegisterNode.AppendChild(applicationIdNode);
                    }

                    //ProvisionalLodgingDate
                    if (p_to.p2Register.provisionalLodgingDate != null)
                    {
                        // The lodging date is written as the string held in the register, so its
                        // format is set by whatever filled the object, not by this method.
                        XmlNode qpLodgingDateNode = xmlDoc.CreateElement("ProvisionalLodgingDate");
                        qpLodgingDateNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.provisionalLodgingDate));
                        p2RegisterNode.AppendChild(qpLodgingDateNode);
                    }

                    //InternationalClassificationNumber (IPC)
                    if ((p_to.p2Register.internationalClassificationNumber) != null)
                    {
                        // The IPC wrapper is appended before the loop, so an empty classification
                        // array still writes an empty IPC element; only a null array leaves it
                        // out.
                        XmlNode classificationsNode = xmlDoc.CreateElement("IPC");
                        p2RegisterNode.AppendChild(classificationsNode);
                        // Each classification produces an InternationalClassificationNumber
                        // element holding Section, Class and SubClass, all inside a single IPC
                        // wrapper.
                        for (int i = 0; i < (p_to.p2Register.internationalClassificationNumber).Length; i++)
                        {
                            XmlNode classificationNode = xmlDoc.CreateElement("InternationalClassificationNumber");
                            // classificationNode is attached to IPC before its children are built.
                            // Each InternationalClassificationNumber ends up with Section, Class
                            // and SubClass in that order, the Class text coming from ipcClass.
                            classificationsNode.AppendChild(classificationNode);

                            XmlNode sectionNode = xmlDoc.CreateElement("Section");
                            // None of the three classification parts is tested for null. A
                            // classification with only its section set still writes all three
                            // elements, two of them with no text.
                            sectionNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.internationalClassificationNumber[i]).section));
                            classificationNode.AppendChild(sectionNode);

                            XmlNode classNode = xmlDoc.CreateElement("Class");
                            classNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.internationalClassificationNumber[i]).ipcClass));
                            classificationNode.AppendChild(classNode);

                            XmlNode subClassNode = xmlDoc.CreateElement("SubClass");
                            subClassNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.internationalClassificationNumber[i]).subClass));
                            classificationNode.AppendChild(subClassNode);
                        }
                    }

                    //Applicantssubstituted
                    if (p_to.p2Register.applicantSubstituted != null)
                    {
                        // This wrapper holds APPLICANT elements, as the main APPLICANTS list does.
                        // A reader that searches for APPLICANT anywhere in the item must check the
                        // parent to tell the two lists apart.
                        XmlNode applicantssSubstitutedNode = xmlDoc.CreateElement("APPLICANTSSUBSTITUTED");
                        p2RegisterNode.AppendChild(applicantssSubstitutedNode);

                        // Substituted applicants keep array order. An empty array writes the
                        // wrapper with no APPLICANT children, and a null entry throws and ends the
                        // method through the catch.
                        for (int i = 0; i < (p_to.p2Register.applicantSubstituted).Length; i++)
                        {
                            // Substituted applicants reuse the APPLICANT element name, but they
                            // sit under APPLICANTSSUBSTITUTED. Unlike the main applicant list,
                            // they carry no DisplayOwnCountry element.
                            XmlNode applicantNode = xmlDoc.CreateElement("APPLICANT");
                            applicantssSubstitutedNode.AppendChild(applicantNode);

                            XmlNode nameNode = xmlDoc.CreateElement("Name");
                            nameNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.applicantSubstituted[i]).name));
                            applicantNode.AppendChild(nameNode);

                            XmlNode addressNode = xmlDoc.CreateElement("Address");
                            addressNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.applicantSubstituted[i]).address));
                            applicantNode.AppendChild(addressNode);

                            XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                            countryCodeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.applicantSubstituted[i]).countryCode));
                            applicantNode.AppendChild(countryCodeNode);

                            XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                            zipCodeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.applicantSubstituted[i]).zipCode));
                            applicantNode.AppendChild(zipCodeNode);

                            XmlNode townNode = xmlDoc.CreateElement("Town");
                            townNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.applicantSubstituted[i]).town));
                            applicantNode.AppendChild(townNode);

                            XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                            phoneNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.applicantSubstituted[i]).phone));
                            applicantNode.AppendChild(phoneNode);

                            XmlNode faxNode = xmlDoc.CreateElement("Fax");
                            faxNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.applicantSubstituted[i]).fax));
                            applicantNode.AppendChild(faxNode);

                            XmlNode emailNode = xmlDoc.CreateElement("Email");
                            emailNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.applicantSubstituted[i]).email));
                            applicantNode.AppendChild(emailNode);
                        }
                    }

                    //Assignee
                    if (p_to.p2Register.assignees != null)
                    {
                        // Assignees use the ASSIGNEES and ASSIGNEE names but carry the same eight
                        // contact fields, in the same order, as an applicant, with no
                        // DisplayOwnCountry.
                        XmlNode assigneesNode = xmlDoc.CreateElement("ASSIGNEES");
                        p2RegisterNode.AppendChild(assigneesNode);

                        // Array order is kept. With two assignees, the first ASSIGNEE holds index
                        // 0 and the second index 1.
                        for (int i = 0; i < (p_to.p2Register.assignees).Length; i++)
                        {
                            XmlNode assigneeNode = xmlDoc.CreateElement("ASSIGNEE");
                            assigneesNode.AppendChild(assigneeNode);

                            XmlNode nameNode = xmlDoc.CreateElement("Name");
                            nameNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.assignees[i]).name));
                            assigneeNode.AppendChild(nameNode);

                            XmlNode addressNode = xmlDoc.CreateElement("Address");
                            addressNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.assignees[i]).address));
                            assigneeNode.AppendChild(addressNode);

                            XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                            countryCodeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.assignees[i]).countryCode));
                            assigneeNode.AppendChild(countryCodeNode);

                            XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                            zipCodeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.assignees[i]).zipCode));
                            assigneeNode.AppendChild(zipCodeNode);

                            XmlNode townNode = xmlDoc.CreateElement("Town");
                            townNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.assignees[i]).town));
                            assigneeNode.AppendChild(townNode);

                            XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                            phoneNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.assignees[i]).phone));
                            assigneeNode.AppendChild(phoneNode);

                            XmlNode faxNode = xmlDoc.CreateElement("Fax");
                            faxNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.assignees[i]).fax));
                            assigneeNode.AppendChild(faxNode);

                            XmlNode emailNode = xmlDoc.CreateElement("Email");
                            emailNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.assignees[i]).email));
                            assigneeNode.AppendChild(emailNode);
                        }
                    }

                    //Inventor
                    if (p_to.p2Register.inventors != null)
                    {
                        // Inventors follow assignees and use the same eight-field layout under
                        // INVENTORS and INVENTOR.
                        XmlNode inventorsNode = xmlDoc.CreateElement("INVENTORS");
                        p2RegisterNode.AppendChild(inventorsNode);

                        // A null inventor entry throws when its name is read, so the method ends
                        // through the catch and no file is saved.
                        for (int i = 0; i < (p_to.p2Register.inventors).Length; i++)
                        {
                            XmlNode inventorNode = xmlDoc.CreateElement("INVENTOR");
                            inventorsNode.AppendChild(inventorNode);

                            XmlNode nameNode = xmlDoc.CreateElement("Name");
                            nameNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.inventors[i]).name));
                            inventorNode.AppendChild(nameNode);

                            XmlNode addressNode = xmlDoc.CreateElement("Address");
                            addressNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.inventors[i]).address));
                            inventorNode.AppendChild(addressNode);

                            XmlNode countryCodeNode = xmlDoc.CreateElement("CountryCode");
                            countryCodeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.inventors[i]).countryCode));
                            inventorNode.AppendChild(countryCodeNode);

                            XmlNode zipCodeNode = xmlDoc.CreateElement("ZIPCode");
                            zipCodeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.inventors[i]).zipCode));
                            inventorNode.AppendChild(zipCodeNode);

                            XmlNode townNode = xmlDoc.CreateElement("Town");
                            townNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.inventors[i]).town));
                            inventorNode.AppendChild(townNode);

                            XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                            phoneNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.inventors[i]).phone));
                            inventorNode.AppendChild(phoneNode);

                            XmlNode faxNode = xmlDoc.CreateElement("Fax");
                            faxNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.inventors[i]).fax));
                            inventorNode.AppendChild(faxNode);

                            XmlNode emailNode = xmlDoc.CreateElement("Email");
                            emailNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.inventors[i]).email));
                            inventorNode.AppendChild(emailNode);
                        }
                    }

                    //Priority
                    if (p_to.p2Register.priority != null)
                    {
                        // PRIORITIES follows INVENTORS. A null priority array drops the wrapper;
                        // an empty one writes it with no PRIORITY children.
                        XmlNode prioritiesNode = xmlDoc.CreateElement("PRIORITIES");
                        p2RegisterNode.AppendChild(prioritiesNode);

                        // One PRIORITY element is written per entry, in array order. All five
                        // fields are always present, even when a value is null.
                        for (int i = 0; i < (p_to.p2Register.priority).Length; i++)
                        {
                            // With two entries, the first PRIORITY holds index 0 and the second
                            // index 1.
                            XmlNode priorityNode = xmlDoc.CreateElement("PRIORITY");
                            prioritiesNode.AppendChild(priorityNode);

                            XmlNode priorityNoNode = xmlDoc.CreateElement("PriorityNo");
                            // The five priority values are copied as strings. The priority date in
                            // particular is neither parsed nor reformatted here.
                            priorityNoNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.priority[i]).priorityNo));
                            priorityNode.AppendChild(priorityNoNode);

                            XmlNode priorityCtryNode = xmlDoc.CreateElement("PriorityCountry");
                            priorityCtryNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.priority[i]).priorityCountry));
                            priorityNode.AppendChild(priorityCtryNode);

                            XmlNode priorityDateNode = xmlDoc.CreateElement("PriorityDate");
                            priorityDateNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.priority[i]).priorityDate));
                            priorityNode.AppendChild(priorityDateNode);

                            XmlNode priorityTypeNode = xmlDoc.CreateElement("PriorityType");
                            priorityTypeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.priority[i]).priorityType));
                            priorityNode.AppendChild(priorityTypeNode);

                            XmlNode restrictNode = xmlDoc.CreateElement("Restrictions");
                            restrictNode.AppendChild(xmlDoc.CreateTextNode((p_to.p2Register.priority[i]).restrictions));
                            priorityNode.AppendChild(restrictNode);
                        }
                    }

                    //AdditionToPatentNo
                    if (p_to.p2Register.additionToPatentNo != null)
                    {
                        // The last three register fields are optional scalars, each left out when
                        // null, and they always come after PRIORITIES in this order.
                        XmlNode additionToPatentNoNode = xmlDoc.CreateElement("AdditionToPatentNo");
                        additionToPatentNoNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.additionToPatentNo));
                        p2RegisterNode.AppendChild(additionToPatentNoNode);
                    }

                    //FreshApplicationBasedOn
                    if (p_to.p2Register.freshApplicationBasedOn != null)
                    {
                        XmlNode freshApplicationNode = xmlDoc.CreateElement("FreshApplicationBasedOn");
                        freshApplicationNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.freshApplicationBasedOn));
                        p2RegisterNode.AppendChild(freshApplicationNode);
                    }

                    //DateOfAnyChange
                    if (p_to.p2Register.dateOfAnyChange != null)
                    {
                        // DateOfAnyChange is the last child P2Register can have.
                        XmlNode dateChangeNode = xmlDoc.CreateElement("DateOfAnyChange");
                        dateChangeNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.dateOfAnyChange));
                        p2RegisterNode.AppendChild(dateChangeNode);
                    }
                }

                //p4RequestToRegistrar
                if (p_to.p4RequestToRegistrar != null)
                {
                    // P4RequestToRegistrar follows P2Register in P1NewComplete. Once the object is
                    // non-null, both this element and its REQUESTS child are written, even if the
                    // request holds nothing.
                    XmlNode p4RequestToRegistrarNode = xmlDoc.CreateElement("P4RequestToRegistrar");
                    item.AppendChild(p4RequestToRegistrarNode);

                    //Details Of Transaction
                    XmlNode requestsNode = xmlDoc.CreateElement("REQUESTS");
                    p4RequestToRegistrarNode.AppendChild(requestsNode);
                    // The null test is part of the loop condition. An empty REQUESTS element is
                    // therefore still written when the transaction list is null. The null test
                    // inside the loop can never be false.
                    for (int i = 0; p_to.p4RequestToRegistrar.transactionDetails != null && i < (p_to.p4RequestToRegistrar.transactionDetails).Length; i++)
                    {
                        if (p_to.p4RequestToRegistrar.transactionDetails != null)
                        {
                            // Each transaction gets one DETAILS_OF_TRANSACTION element under
                            // REQUESTS, in array order. A null transaction entry throws when its
                            // section is read, and the method ends through the catch.
                            XmlNode transDetOfTransactionNode = xmlDoc.CreateElement("DETAILS_OF_TRANSACTION");
                            requestsNode.AppendChild(transDetOfTransactionNode);

                            //Section
                            XmlNode sectionNode = xmlDoc.CreateElement("Section");
                            // This Section element is a child of DETAILS_OF_TRANSACTION. It shares
                            // its name with the Section under IPC, so readers must use the parent
                            // to tell them apart.
                            sectionNode.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).section));
                            transDetOfTransactionNode.AppendChild(sectionNode);

                            //Regulation
                            XmlNode regulationNode = xmlDoc.CreateElement("Regulation");
                            regulationNode.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).regulation));
                            transDetOfTransactionNode.AppendChild(regulationNode);

                            //TransactionCode
                            XmlNode tranTypeNode = xmlDoc.CreateElement("TransactionCode");
                            // TransactionCode and the following Description take their text from
                            // transactionCode and transDescription, each copied without a null
                            // test.
                            tranTypeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).transactionCode));
                            transDetOfTransactionNode.AppendChild(tranTypeNode);

                            //Description
                            XmlNode descriptionNode = xmlDoc.CreateElement("Description");
                            descriptionNode.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).transDescription));
                            transDetOfTransactionNode.AppendChild(descriptionNode);

                            //UseOwnDescription
                            if ((p_to.p4RequestToRegistrar.transactionDetails[i]).useOwnDescription == true)
                            {
                                // UseOwnDescription is written in both branches, "1" when the flag
                                // is true and "0" otherwise. Every transaction therefore has it
                                // between Description and DescriptionForDisplay.
                                XmlNode useOwnDescriptionNode = xmlDoc.CreateElement("UseOwnDescription");
                                useOwnDescriptionNode.AppendChild(xmlDoc.CreateTextNode("1"));
                                transDetOfTransactionNode.AppendChild(useOwnDescriptionNode);
                            }
                            else
                            {
                                XmlNode useOwnDescriptionNode = xmlDoc.CreateElement("UseOwnDescription");
                                useOwnDescriptionNode.AppendChild(xmlDoc.CreateTextNode("0"));
                                transDetOfTransactionNode.AppendChild(useOwnDescriptionNode);
                            }

                            //DescriptionForDisplay
                            XmlNode descriptionDisplayNode = xmlDoc.CreateElement("DescriptionForDisplay");
                            // DescriptionForDisplay is written whatever UseOwnDescription holds;
                            // this method passes both descriptions on and does not pick one.
                            descriptionDisplayNode.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).descriptionForDisplay));
                            transDetOfTransactionNode.AppendChild(descriptionDisplayNode);

                            //EffectiveDate
                            XmlNode effectiveDateNode = xmlDoc.CreateElement("EffectiveDate");
                            // EffectiveDate and EstimatedFee are copied as strings, with no date
                            // parsing or fee arithmetic here.
                            effectiveDateNode.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).effectiveDate));
                            transDetOfTransactionNode.AppendChild(effectiveDateNode);

                            //EstimatedFee
                            XmlNode estimatedFeeNode = xmlDoc.CreateElement("EstimatedFee");
                            estimatedFeeNode.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).estimatedFee));
                            transDetOfTransactionNode.AppendChild(estimatedFeeNode);

                            //RecordAttachment
                            if ((p_to.p4RequestToRegistrar.transactionDetails[i]).recAttachments != null)
                            {
                                // A transaction's attachment list is optional. When present it is
                                // the last child of DETAILS_OF_TRANSACTION; a null list drops it,
                                // and an empty one writes an empty wrapper.
                                XmlNode recAttachmentsNode = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                                transDetOfTransactionNode.AppendChild(recAttachmentsNode);
                                // Each transaction has its own attachment list, which uses the
                                // same element names as the record-level list.
                                for (int j = 0; j < ((p_to.p4RequestToRegistrar.transactionDetails[i]).recAttachments).Length; j++)
                                {
                                    // The inner loop uses j so that i still indexes the current
                                    // transaction. Every attachment read goes through
                                    // transactionDetails[i].recAttachments[j].
                                    XmlNode recAttachmentNode = xmlDoc.CreateElement("RECORDATTACHMENT");
                                    recAttachmentsNode.AppendChild(recAttachmentNode);

                                    XmlNode fileDesc = xmlDoc.CreateElement("FileDescription");
                                    fileDesc.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).recAttachments[j].fileDescription));
                                    recAttachmentNode.AppendChild(fileDesc);

                                    XmlNode fileExt = xmlDoc.CreateElement("FileExtension");
                                    fileExt.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).recAttachments[j].fileExtension));
                                    recAttachmentNode.AppendChild(fileExt);

                                    XmlNode fileType = xmlDoc.CreateElement("FileType");
                                    fileType.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).recAttachments[j].fileType));
                                    recAttachmentNode.AppendChild(fileType);

                                    XmlNode fileField = xmlDoc.CreateElement("FileField");
                                    fileField.AppendChild(xmlDoc.CreateTextNode((p_to.p4RequestToRegistrar.transactionDetails[i]).recAttachments[j].fileField));
                                    recAttachmentNode.AppendChild(fileField);
                                }
                            }
                        }
                    }
                }

                //p8Publication
                if (p_to.p8Publication != null)
                {
                    // P8Publication is the last child of P1NewComplete. Its children appear in
                    // this order: Abstract when present, DisplayDrawing, DRAWING when allowed,
                    // DisplayAbstractImage, ABSTRACTIMAGE when allowed, then RECORDATTACHEMENTS
                    // when present.
                    XmlNode p8PublicationNode = xmlDoc.CreateElement("P8Publication");
                    item.AppendChild(p8PublicationNode);

                    //Abstract
                    if (p_to.p8Publication.patentAbstract != null)
                    {
                        // A null abstract drops only the Abstract element; the display flags below
                        // are still written.
                        XmlNode abstractNode = xmlDoc.CreateElement("Abstract");
                        abstractNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.patentAbstract));
                        p8PublicationNode.AppendChild(abstractNode);
                    }

                    //DisplayDevice
                    if (p_to.p8Publication.displayDevice == true)
                    {
                        // The displayDevice flag is written as the DisplayDrawing element, "1"
                        // when true and "0" otherwise. It is always present, whether or not a
                        // drawing object exists.
                        XmlNode displayDeviceNode = xmlDoc.CreateElement("DisplayDrawing");
                        displayDeviceNode.AppendChild(xmlDoc.CreateTextNode("1"));
                        p8PublicationNode.AppendChild(displayDeviceNode);
                    }
                    else
                    {
                        XmlNode displayDeviceNode = xmlDoc.CreateElement("DisplayDrawing");
                        displayDeviceNode.AppendChild(xmlDoc.CreateTextNode("0"));
                        p8PublicationNode.AppendChild(displayDeviceNode);
                    }

                    //DISPLAY Drawing
                    if (p_to.p8Publication.displayDevice == true && p_to.p8Publication.drawing != null)
                    {
                        // DRAWING needs both the flag and a drawing. With the flag true and
                        // drawing null, the file shows DisplayDrawing "1" and no DRAWING. With the
                        // flag false, any drawing object is left out entirely.
                        XmlNode drawingNode = xmlDoc.CreateElement("DRAWING");
                        p8PublicationNode.AppendChild(drawingNode);

                        XmlNode drawingExtNode = xmlDoc.CreateElement("DrawingFileExtension");
                        // The property is read as extenstion, spelled as the object declares it.
                        drawingExtNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.drawing.extenstion));
                        // DrawingFileExtension always comes before DrawingField inside DRAWING.
                        drawingNode.AppendChild(drawingExtNode);

                        XmlNode drawingfieldNode = xmlDoc.CreateElement("DrawingField");
                        // The image goes through imageToByteArray. Its result becomes the text of
                        // DrawingField.
                        drawingfieldNode.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.p8Publication.drawing.imageData)));
                        drawingNode.AppendChild(drawingfieldNode);
                    }


                    //displayAbstractDevice
                    if (p_to.p8Publication.displayAbstractDevice == true)
                    {
                        // DisplayAbstractImage follows the same rule as DisplayDrawing, driven by
                        // displayAbstractDevice, and is always written.
                        XmlNode displayAbstractDevNode = xmlDoc.CreateElement("DisplayAbstractImage");
                        displayAbstractDevNode.AppendChild(xmlDoc.CreateTextNode("1"));
                        p8PublicationNode.AppendChild(displayAbstractDevNode);
                    }
                    else
                    {
                        XmlNode displayAbstractDevNode = xmlDoc.CreateElement("DisplayAbstractImage");
                        displayAbstractDevNode.AppendChild(xmlDoc.CreateTextNode("0"));
                        p8PublicationNode.AppendChild(displayAbstractDevNode);
                    }

                    //DisplayAbstract Drawing
                    if (p_to.p8Publication.displayAbstractDevice == true && p_to.p8Publication.abstractDrawing != null)
                    {
                        // ABSTRACTIMAGE is written only when displayAbstractDevice is true and
                        // abstractDrawing is non-null. This test is independent of the DRAWING
                        // test above, so either image can appear without the other.
                        XmlNode absImgNode = xmlDoc.CreateElement("ABSTRACTIMAGE");
                        p8PublicationNode.AppendChild(absImgNode);

                        // AbstractFileExtension reads the same extenstion property name as the
                        // drawing does, and it comes before AbstractField.
                        XmlNode absExtNode = xmlDoc.CreateElement("AbstractFileExtension");
                        absExtNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.abstractDrawing.extenstion));
                        absImgNode.AppendChild(absExtNode);

                        XmlNode absFileNode = xmlDoc.CreateElement("AbstractField");
                        absFileNode.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.p8Publication.abstractDrawing.imageData)));
                        absImgNode.AppendChild(absFileNode);
                    }


                    //RecordAttachment
                    if (p_to.p8Publication.recAttachments != null)
                    {
                        // Publication attachments are kept under P8Publication, separate from the
                        // record-level attachment list above.
                        XmlNode recAttachmentsNode = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                        // The publication attachment list is the last child of P8Publication. A
                        // null list drops it; an empty array writes an empty wrapper.
                        p8PublicationNode.AppendChild(recAttachmentsNode);
                        // Each entry gives one RECORDATTACHMENT with the same four fields, in the
                        // same order, as the record-level list.
                        for (int i = 0; i < (p_to.p8Publication.recAttachments).Length; i++)
                        {
                            XmlNode recAttachmentNode = xmlDoc.CreateElement("RECORDATTACHMENT");
                            recAttachmentsNode.AppendChild(recAttachmentNode);

                            XmlNode fileDesc = xmlDoc.CreateElement("FileDescription");
                            fileDesc.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.recAttachments[i].fileDescription));
                            recAttachmentNode.AppendChild(fileDesc);

                            XmlNode fileExt = xmlDoc.CreateElement("FileExtension");
                            fileExt.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.recAttachments[i].fileExtension));
                            recAttachmentNode.AppendChild(fileExt);

                            XmlNode fileType = xmlDoc.CreateElement("FileType");
                            fileType.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.recAttachments[i].fileType));
                            recAttachmentNode.AppendChild(fileType);

                            XmlNode fileField = xmlDoc.CreateElement("FileField");
                            fileField.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.recAttachments[i].fileField));
                            recAttachmentNode.AppendChild(fileField);
                        }
                    }
                }


                //Save Xml File
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception ex)
            {
                // Logs to the local error file first, so the failure is kept even when the web
                // service cannot be reached. A failure inside the method that computes the log
                // paths would escape this handler, because nothing here catches it.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                // The local log call runs before this block, so a reporting failure cannot undo
                // it. The web service client is also built inside this try, so errors while
                // constructing it are swallowed as well. The remote message joins the fixed
                // prefix, the exception type, the message and the stack trace with " - " between
                // the last three. For a NullReferenceException, the type part reads
                // "System.NullReferenceException".
                try
                {
                    // The remote report sits in its own try with an empty catch. A network or
                    // service error while reporting therefore never escapes this handler; the
                    // original exception is rethrown after it.
                    CUBAApplicationWS.ApplicationServicesSoapClient clientWebServ = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // Sets the process-wide protocol to TLS 1.2 before the first call on the
                    // client. The setting applies to every later ServicePointManager connection in
                    // the process, not only to this one.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The remote report carries the exception type and stack trace, which the
                    // local log entry does not. It also includes the client assembly version, so
                    // the report can be matched to a build.
                    clientWebServ.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) {}
                // A throw with no operand rethrows the same exception object and keeps its
                // original stack trace. The caller sees, for example, the NullReferenceException
                // raised by a null applicant entry rather than a new exception from this handler.
                // When the failure came before Save, no file was written for this record.
                throw;
            }
        }
    }
}

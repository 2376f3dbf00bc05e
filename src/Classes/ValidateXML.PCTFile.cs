/*
 * Builds one XML document from a batch object and one application object and saves it as a file.
 * The whole tree is assembled in memory with XmlDocument and saved once at the end. The root holds
 * a BatchDetails header and then a P25NewPCT body, and the order of the body's children follows
 * the order of the code. Optional strings and sub-objects are left out when null, boolean flags
 * are always written as "1" or "0", and arrays become a wrapper element with one child per entry.
 * Any exception is logged locally and to the web service and then rethrown to the caller.
 */
using TorteVik.CUBAApplicationWS;
using System;
using System.Net;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Writes one national-phase application (p_to) inside batch p_bo as a single XML file in
        /// p_batchFolderName. The file is named "&lt;p_batchNumber&gt;_&lt;p_listIndex&gt;.xml", so
        /// p_listIndex keeps several applications of one batch from overwriting each other. For
        /// example, batch "B100" with index 2 gives "B100_2.xml". Nothing is returned and no
        /// exception escapes: any failure is logged and the file is then not written.
        /// </summary>
        private void CreatePCTXMLFile(string p_batchFolderName, string p_batchNumber, P25PCTObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Everything from building the tree to saving the file runs inside this try, so an
            // exception from any step lands in the catch below. The save path at the end is plain
            // concatenation with no separator added, so p_batchFolderName must already end in a
            // path separator. For folder "out\", batch "B100" and index 2, the path is
            // "out\B100_2.xml", and an existing file at that path is replaced.
            try
            {

                // The tree is held only in memory until the final save, so a failure part-way
                // through building leaves nothing on disk from this call.
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

                // The UTF-8 declaration must be the first node in the document. The root element
                // is appended after it.
                System.Xml.XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // Passing null as the standalone argument leaves the standalone attribute out of
                // the declaration.
                xmlDoc.AppendChild(docNode);

                // P25PCT_BATCH is the single root. BatchDetails and P25NewPCT are appended to it
                // in that order, and any reader expecting this layout depends on that order.
                System.Xml.XmlNode batchNode = xmlDoc.CreateElement("P25PCT_BATCH");
                xmlDoc.AppendChild(batchNode);

                //Batch Details
                System.Xml.XmlNode batchDetailsNode = xmlDoc.CreateElement("BatchDetails");
                // BatchDetails is attached to the root while still empty and filled afterwards.
                // This works because the appended node is the same object that then receives the
                // children. Its children come out in the order they are appended: BatchNumber,
                // UniqueCode, UserAccount, RecordCount, EstimatedBatchCost, PaymentMethod,
                // CreationDate.
                batchNode.AppendChild(batchDetailsNode);

                //Batch number
                if (p_bo.batchNumber != null)
                {
                    // A null batchNumber omits the element entirely rather than writing it empty,
                    // so a reader must treat BatchNumber as optional. The value here comes from
                    // p_bo.batchNumber, while the file name uses the separate p_batchNumber
                    // argument, and nothing in this method makes the two agree.
                    System.Xml.XmlNode batchNumberNode = xmlDoc.CreateElement("BatchNumber");
                    batchNumberNode.AppendChild(xmlDoc.CreateTextNode(p_bo.batchNumber));
                    batchDetailsNode.AppendChild(batchNumberNode);
                }

                //Unique Code
                if (p_bo.uniqueCode != null)
                {
                    // This follows the same rule as BatchNumber: the element is written only when
                    // uniqueCode is not null, and the text is copied as given, with no trimming or
                    // format check.
                    System.Xml.XmlNode uCodeNode = xmlDoc.CreateElement("UniqueCode");
                    uCodeNode.AppendChild(xmlDoc.CreateTextNode(p_bo.uniqueCode));
                    batchDetailsNode.AppendChild(uCodeNode);
                }

                //User Account
                if (p_bo.userAccount != null)
                {
                    // UserAccount follows the same null-means-absent rule, and when present it
                    // sits between UniqueCode and RecordCount.
                    System.Xml.XmlNode uAccountNode = xmlDoc.CreateElement("UserAccount");
                    uAccountNode.AppendChild(xmlDoc.CreateTextNode(p_bo.userAccount));
                    batchDetailsNode.AppendChild(uAccountNode);
                }

                //Record Count
                System.Xml.XmlNode rCountNode = xmlDoc.CreateElement("RecordCount");
                // RecordCount is always "1", because each file written by this method holds
                // exactly one P25NewPCT element.
                rCountNode.AppendChild(xmlDoc.CreateTextNode("1"));
                // Because the count is fixed, a batch of three applications yields three files,
                // each reporting RecordCount 1, rather than one file reporting 3.
                batchDetailsNode.AppendChild(rCountNode);

                //Estimated Batch Cost
                System.Xml.XmlNode eBCostNode = xmlDoc.CreateElement("EstimatedBatchCost");
                // Unlike the other batch fields, EstimatedBatchCost is written without a null
                // check, so the element is always present.
                eBCostNode.AppendChild(xmlDoc.CreateTextNode(p_bo.estimatedBatchCost));
                // The cost is a string on p_bo and is written exactly as held, with no number
                // formatting or rounding here.
                batchDetailsNode.AppendChild(eBCostNode);

                //Payment Method
                if (p_bo.paymentMethod != null)
                {
                    System.Xml.XmlNode paymtMrthodNode = xmlDoc.CreateElement("PaymentMethod");
                    paymtMrthodNode.AppendChild(xmlDoc.CreateTextNode(p_bo.paymentMethod));
                    // PaymentMethod, like the other optional header fields, keeps its place after
                    // EstimatedBatchCost whenever it is present.
                    batchDetailsNode.AppendChild(paymtMrthodNode);
                }

                //Creation Date
                if (p_bo.creationDate != null)
                {
                    // CreationDate is a string on p_bo and is written without any date parsing or
                    // formatting, so its format is whatever the caller stored.
                    System.Xml.XmlNode crDateNode = xmlDoc.CreateElement("CreationDate");
                    crDateNode.AppendChild(xmlDoc.CreateTextNode(p_bo.creationDate));
                    batchDetailsNode.AppendChild(crDateNode);
                }

                //P25New PCT
                System.Xml.XmlNode patenPCTNode = xmlDoc.CreateElement("P25NewPCT");
                // P25NewPCT is appended to the root after BatchDetails, which gives the root
                // exactly two children. Its own children appear in the order the blocks below run,
                // from UniqueReference through P8Publication, so moving a block changes the
                // element order in the file.
                batchNode.AppendChild(patenPCTNode);

                //Unique Reference
                if (p_to.uniqueReference != null)
                {
                    System.Xml.XmlNode uRefNode = xmlDoc.CreateElement("UniqueReference");
                    uRefNode.AppendChild(xmlDoc.CreateTextNode(p_to.uniqueReference));
                    // The application-level strings below use the same rule as the header: a null
                    // value omits its element rather than writing an empty one.
                    patenPCTNode.AppendChild(uRefNode);
                }

                //PCT Application No
                if (p_to.pctNumber != null)
                {
                    System.Xml.XmlNode pctNoNode = xmlDoc.CreateElement("PCTNumber");
                    pctNoNode.AppendChild(xmlDoc.CreateTextNode(p_to.pctNumber));
                    // PCTNumber is copied as given, and no check of its format happens in this
                    // method.
                    patenPCTNode.AppendChild(pctNoNode);
                }

                //Title
                if (p_to.patentTitle != null)
                {
                    System.Xml.XmlNode titleNode = xmlDoc.CreateElement("Title");
                    titleNode.AppendChild(xmlDoc.CreateTextNode(p_to.patentTitle));
                    // Characters such as & and < in the title are escaped by the XML writer when
                    // the document is saved, so free text can be passed without escaping it first.
                    patenPCTNode.AppendChild(titleNode);
                }

                //International Filing Date
                if (p_to.internationalFilingDate != null)
                {
                    System.Xml.XmlNode inIFDNode = xmlDoc.CreateElement("InternationalFilingDate");
                    inIFDNode.AppendChild(xmlDoc.CreateTextNode(p_to.internationalFilingDate));
                    // InternationalFilingDate, like CreationDate, is a string written verbatim
                    // with no date handling.
                    patenPCTNode.AppendChild(inIFDNode);
                }

                //Applicants
                if (p_to.applicant != null)
                {
                    System.Xml.XmlNode applcantsNode = xmlDoc.CreateElement("APPLICANTS");
                    // The wrapper is written whenever the array exists, so an empty array gives an
                    // empty APPLICANTS element, while a null array gives no element at all.
                    patenPCTNode.AppendChild(applcantsNode);

                    // Each array element must be non-null, because its fields are read with no
                    // check.
                    for (int i = 0; i < p_to.applicant.Length; i++)
                    {
                        System.Xml.XmlNode applicantNode = xmlDoc.CreateElement("APPLICANT");
                        // One APPLICANT is added per array entry and array order is kept, so
                        // readers see applicants in the order the caller stored them.
                        applcantsNode.AppendChild(applicantNode);

                        // Per-applicant fields are written without null checks, so every APPLICANT
                        // always has all eight child elements in this fixed order.
                        System.Xml.XmlNode applicantNameNode = xmlDoc.CreateElement("Name");
                        applicantNameNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].name));
                        applicantNode.AppendChild(applicantNameNode);

                        System.Xml.XmlNode applicantAdrNode = xmlDoc.CreateElement("Address");
                        applicantAdrNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].address));
                        applicantNode.AppendChild(applicantAdrNode);

                        System.Xml.XmlNode applicantCCNode = xmlDoc.CreateElement("CountryCode");
                        applicantCCNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].countryCode));
                        applicantNode.AppendChild(applicantCCNode);

                        System.Xml.XmlNode zipNode = xmlDoc.CreateElement("ZIPCode");
                        zipNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].zipCode));
                        applicantNode.AppendChild(zipNode);

                        System.Xml.XmlNode townNode = xmlDoc.CreateElement("Town");
                        townNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].town));
                        applicantNode.AppendChild(townNode);

                        System.Xml.XmlNode phoneNode = xmlDoc.CreateElement("Phone");
                        phoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].phone));
                        applicantNode.AppendChild(phoneNode);

                        System.Xml.XmlNode faxNode = xmlDoc.CreateElement("Fax");
                        faxNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].fax));
                        applicantNode.AppendChild(faxNode);

                        System.Xml.XmlNode emailNode = xmlDoc.CreateElement("Email");
                        emailNode.AppendChild(xmlDoc.CreateTextNode(p_to.applicant[i].email));
                        applicantNode.AppendChild(emailNode);

                        // Boolean flags are always written, as "1" for true and "0" otherwise.
                        // This keeps the element present even when the value is false. The same
                        // encoding is used for every flag in this method.
                        if (p_to.applicant[i].displayOwnCountry == true)
                        {
                            System.Xml.XmlNode ownCntryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            ownCntryNode.AppendChild(xmlDoc.CreateTextNode("1"));
                            applicantNode.AppendChild(ownCntryNode);
                        }
                        else
                        {
                            System.Xml.XmlNode ownCntryNode = xmlDoc.CreateElement("DisplayOwnCountry");
                            ownCntryNode.AppendChild(xmlDoc.CreateTextNode("0"));
                            // Both branches build an identically named element and differ only in
                            // its text, so the flag element is always the last child of every
                            // APPLICANT.
                            applicantNode.AppendChild(ownCntryNode);
                        }


                    }
                }

                //Address For Service
                if (p_to.addressForService != null)
                {
                    System.Xml.XmlNode adrForSerNode = xmlDoc.CreateElement("ADDRESSFORSERVICE");
                    // ADDRESSFORSERVICE is a single object, not an array, so there is no per-entry
                    // wrapper, and it is written only when the object is present. Its seven fields
                    // are read without null checks and appear in the same order as an applicant's
                    // fields, without DisplayOwnCountry.
                    patenPCTNode.AppendChild(adrForSerNode);

                    System.Xml.XmlNode adrForSerNameNode = xmlDoc.CreateElement("Name");
                    adrForSerNameNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.name));
                    adrForSerNode.AppendChild(adrForSerNameNode);

                    System.Xml.XmlNode adrForSerAdrNode = xmlDoc.CreateElement("Address");
                    adrForSerAdrNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.address));
                    adrForSerNode.AppendChild(adrForSerAdrNode);

                    System.Xml.XmlNode adrForSerCCNode = xmlDoc.CreateElement("CountryCode");
                    adrForSerCCNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.countryCode));
                    adrForSerNode.AppendChild(adrForSerCCNode);

                    System.Xml.XmlNode adrForSerZipNode = xmlDoc.CreateElement("ZIPCode");
                    adrForSerZipNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.zipCode));
                    adrForSerNode.AppendChild(adrForSerZipNode);

                    System.Xml.XmlNode adrForSerTownNode = xmlDoc.CreateElement("Town");
                    adrForSerTownNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.town));
                    adrForSerNode.AppendChild(adrForSerTownNode);

                    System.Xml.XmlNode adrForSerPhoneNode = xmlDoc.CreateElement("Phone");
                    adrForSerPhoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.phone));
                    adrForSerNode.AppendChild(adrForSerPhoneNode);

                    System.Xml.XmlNode adrForSerFaxNode = xmlDoc.CreateElement("Fax");
                    adrForSerFaxNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.fax));
                    adrForSerNode.AppendChild(adrForSerFaxNode);

                    System.Xml.XmlNode adrForSerEmailNode = xmlDoc.CreateElement("Email");
                    adrForSerEmailNode.AppendChild(xmlDoc.CreateTextNode(p_to.addressForService.email));
                    adrForSerNode.AppendChild(adrForSerEmailNode);
                }

                //Filed In English
                if (p_to.filedInEnglish == true)
                {
                    System.Xml.XmlNode filedInEnNode = xmlDoc.CreateElement("FiledInEnglish");
                    filedInEnNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    // FiledInEnglish opens a run of seven flag elements that are always present,
                    // in this order: FiledInEnglish, P2RegisterLodged, P3DeclarationLodged,
                    // P4RequestToRegistrarLodged, P7SpecificationLodged, P8PublicationLodged,
                    // P26StatementLodged.
                    patenPCTNode.AppendChild(filedInEnNode);
                }
                else
                {
                    System.Xml.XmlNode filedInEnNode = xmlDoc.CreateElement("FiledInEnglish");
                    filedInEnNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    // A false flag still produces the element, with "0" as its text. Only the text
                    // differs between the two branches.
                    patenPCTNode.AppendChild(filedInEnNode);
                }

                //P2Register Lodged
                if (p_to.p2RegisterLodged == true)
                {
                    System.Xml.XmlNode p2RegisterLodgNode = xmlDoc.CreateElement("P2RegisterLodged");
                    p2RegisterLodgNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    // P2RegisterLodged depends only on its own flag and is not tied to whether
                    // p_to.p2Register is present. A "1" here can therefore appear with no
                    // P2Register element below.
                    patenPCTNode.AppendChild(p2RegisterLodgNode);
                }
                else
                {
                    System.Xml.XmlNode p2RegisterLodgNode = xmlDoc.CreateElement("P2RegisterLodged");
                    p2RegisterLodgNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    patenPCTNode.AppendChild(p2RegisterLodgNode);
                }

                //P3Declaration Lodged
                if (p_to.p3DeclarationLodged == true)
                {
                    System.Xml.XmlNode p3DeclarationLodgNode = xmlDoc.CreateElement("P3DeclarationLodged");
                    p3DeclarationLodgNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    // P3DeclarationLodged has no matching section anywhere in this method, so only
                    // the flag is written.
                    patenPCTNode.AppendChild(p3DeclarationLodgNode);
                }
                else
                {
                    System.Xml.XmlNode p3DeclarationLodgNode = xmlDoc.CreateElement("P3DeclarationLodged");
                    p3DeclarationLodgNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    patenPCTNode.AppendChild(p3DeclarationLodgNode);
                }

                //P4Request To Registrar Lodged
                if (p_to.p4RequestToRegistrarLodged == true)
                {
                    System.Xml.XmlNode p4RrqstToRegLodgedNode = xmlDoc.CreateElement("P4RequestToRegistrarLodged");
                    p4RrqstToRegLodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    // As with P2, the P4 flag and the P4RequestToRegistrar section below are set
                    // independently, and the code never checks one against the other.
                    patenPCTNode.AppendChild(p4RrqstToRegLodgedNode);
                }
                else
                {
                    System.Xml.XmlNode p4RrqstToRegLodgedNode = xmlDoc.CreateElement("P4RequestToRegistrarLodged");
                    p4RrqstToRegLodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    patenPCTNode.AppendChild(p4RrqstToRegLodgedNode);
                }

                //P7Specification Lodged
                if (p_to.p7SpecificationLodged == true)
                {
                    System.Xml.XmlNode p7SpecLodgedNode = xmlDoc.CreateElement("P7SpecificationLodged");
                    p7SpecLodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    // P7SpecificationLodged, like P3, has only this flag and no matching section
                    // in the output.
                    patenPCTNode.AppendChild(p7SpecLodgedNode);
                }
                else
                {
                    System.Xml.XmlNode p7SpecLodgedNode = xmlDoc.CreateElement("P7SpecificationLodged");
                    p7SpecLodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    patenPCTNode.AppendChild(p7SpecLodgedNode);
                }

                //P8Publication Lodged
                if (p_to.p8PublicationLodged == true)
                {
                    System.Xml.XmlNode p8PubLodgedNode = xmlDoc.CreateElement("P8PublicationLodged");
                    p8PubLodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    // The P8 flag does not depend on whether the P8Publication section below is
                    // written.
                    patenPCTNode.AppendChild(p8PubLodgedNode);
                }
                else
                {
                    System.Xml.XmlNode p8PubLodgedNode = xmlDoc.CreateElement("P8PublicationLodged");
                    p8PubLodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    patenPCTNode.AppendChild(p8PubLodgedNode);
                }

                //P26Statement Lodged
                if (p_to.p26StatementLodged == true)
                {
                    System.Xml.XmlNode p26StmttLodgedNode = xmlDoc.CreateElement("P26StatementLodged");
                    p26StmttLodgedNode.AppendChild(xmlDoc.CreateTextNode("1"));
                    // P26StatementLodged is the last flag. The page counts and attachments come
                    // after it.
                    patenPCTNode.AppendChild(p26StmttLodgedNode);
                }
                else
                {
                    System.Xml.XmlNode p26StmttLodgedNode = xmlDoc.CreateElement("P26StatementLodged");
                    p26StmttLodgedNode.AppendChild(xmlDoc.CreateTextNode("0"));
                    patenPCTNode.AppendChild(p26StmttLodgedNode);
                }

                //Specification Pages
                if (p_to.specificationPages != null)
                {
                    System.Xml.XmlNode specPageNode = xmlDoc.CreateElement("SpecificationPages");
                    specPageNode.AppendChild(xmlDoc.CreateTextNode(p_to.specificationPages));
                    // Page counts are strings, written verbatim with no numeric check, and left
                    // out when null.
                    patenPCTNode.AppendChild(specPageNode);
                }

                //Drawing Pages
                if (p_to.drawingPages != null)
                {
                    System.Xml.XmlNode drwngPageNode = xmlDoc.CreateElement("DrawingPages");
                    drwngPageNode.AppendChild(xmlDoc.CreateTextNode(p_to.drawingPages));
                    // DrawingPages follows SpecificationPages when both are present.
                    patenPCTNode.AppendChild(drwngPageNode);
                }

                //Record Attachments
                if (p_to.recAttachments != null)
                {
                    System.Xml.XmlNode recordAttachmentsNode = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                    // Attachments at this level belong to the application itself. The P4
                    // transactions and the P8 publication each write their own RECORDATTACHEMENTS
                    // further down, under their own parent element.
                    patenPCTNode.AppendChild(recordAttachmentsNode);

                    for (int i = 0; i < p_to.recAttachments.Length; i++)
                    {
                        System.Xml.XmlNode recordAttachmentNode = xmlDoc.CreateElement("RECORDATTACHMENT");
                        // Each entry gets FileDescription, FileExtension, FileType and FileField,
                        // and all four are read without null checks, so every entry must be
                        // non-null.
                        recordAttachmentsNode.AppendChild(recordAttachmentNode);

                        System.Xml.XmlNode fileDescNode = xmlDoc.CreateElement("FileDescription");
                        fileDescNode.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileDescription));
                        recordAttachmentNode.AppendChild(fileDescNode);

                        System.Xml.XmlNode fileExtNode = xmlDoc.CreateElement("FileExtension");
                        fileExtNode.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileExtension));
                        recordAttachmentNode.AppendChild(fileExtNode);

                        System.Xml.XmlNode fileTypeNode = xmlDoc.CreateElement("FileType");
                        fileTypeNode.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileType));
                        recordAttachmentNode.AppendChild(fileTypeNode);

                        System.Xml.XmlNode fileFieldNode = xmlDoc.CreateElement("FileField");
                        fileFieldNode.AppendChild(xmlDoc.CreateTextNode(p_to.recAttachments[i].fileField));
                        // fileField is placed as element text exactly as held, and no encoding is
                        // applied to it here.
                        recordAttachmentNode.AppendChild(fileFieldNode);
                    }
                }
                //============ PCT FORM 2 ==========

                if (p_to.p2Register != null)
                {
                    System.Xml.XmlNode pct2registerNode = xmlDoc.CreateElement("P2Register");
                    // P2Register is written only when p2Register is present, and each part inside
                    // it is optional on its own. The parts appear in this order:
                    // ProvisionalApplicationNumber, ProvisionalLodgingDate, IPC,
                    // APPLICANTSSUBSTITUTED, ASSIGNEES, INVENTORS, PRIORITIES, AdditionToPatentNo,
                    // FreshApplicationBasedOn, DateOfAnyChange.
                    patenPCTNode.AppendChild(pct2registerNode);

                    if (p_to.p2Register.provApplicationNumber != null)
                    {
                        System.Xml.XmlNode p2AppNoNode = xmlDoc.CreateElement("ProvisionalApplicationNumber");
                        p2AppNoNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.provApplicationNumber));
                        pct2registerNode.AppendChild(p2AppNoNode);
                    }

                    if (p_to.p2Register.provisionalLodgingDate != null)
                    {
                        System.Xml.XmlNode p2LogDateNode = xmlDoc.CreateElement("ProvisionalLodgingDate");
                        p2LogDateNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.provisionalLodgingDate));
                        // ProvisionalLodgingDate is a string written verbatim, like the other
                        // dates in this method.
                        pct2registerNode.AppendChild(p2LogDateNode);
                    }

                    // IPC is the wrapper element. Each classification entry writes Section, Class
                    // and SubClass in that order.
                    if (p_to.p2Register.internationalClassificationNumber != null)
                    {
                        System.Xml.XmlNode p2ipcNode = xmlDoc.CreateElement("IPC");
                        // An empty classification array still writes an empty IPC wrapper, while a
                        // null array writes nothing.
                        pct2registerNode.AppendChild(p2ipcNode);

                        for (int i = 0; i < p_to.p2Register.internationalClassificationNumber.Length; i++)
                        {
                            System.Xml.XmlNode p2ClassNoNode = xmlDoc.CreateElement("InternationalClassificationNumber");
                            p2ipcNode.AppendChild(p2ClassNoNode);

                            System.Xml.XmlNode p2secNode = xmlDoc.CreateElement("Section");
                            // For an entry with section "A", ipcClass "01" and subClass "B", the
                            // output is one InternationalClassificationNumber holding Section A,
                            // Class 01 and SubClass B. Each part is written as its own element and
                            // never joined into one string.
                            p2secNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.internationalClassificationNumber[i].section));
                            p2ClassNoNode.AppendChild(p2secNode);

                            System.Xml.XmlNode p2IpcClsNode = xmlDoc.CreateElement("Class");
                            p2IpcClsNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.internationalClassificationNumber[i].ipcClass));
                            p2ClassNoNode.AppendChild(p2IpcClsNode);

                            System.Xml.XmlNode p2SubClsNode = xmlDoc.CreateElement("SubClass");
                            p2SubClsNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.internationalClassificationNumber[i].subClass));
                            p2ClassNoNode.AppendChild(p2SubClsNode);
                        }
                    }

                    // Substituted applicants reuse the APPLICANT element name under a different
                    // wrapper. They have no DisplayOwnCountry element.
                    if (p_to.p2Register.applicantSubstituted != null)
                    {
                        System.Xml.XmlNode p2AppSubsNode = xmlDoc.CreateElement("APPLICANTSSUBSTITUTED");
                        pct2registerNode.AppendChild(p2AppSubsNode);

                        for (int i = 0; i < p_to.p2Register.applicantSubstituted.Length; i++)
                        {
                            System.Xml.XmlNode p2AppNode = xmlDoc.CreateElement("APPLICANT");
                            // Readers must tell these apart from the top-level applicants by their
                            // parent element, since both use the APPLICANT name.
                            p2AppSubsNode.AppendChild(p2AppNode);

                            System.Xml.XmlNode p2NameNode = xmlDoc.CreateElement("Name");
                            p2NameNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.applicantSubstituted[i].name));
                            // The seven fields are read without null checks, so each substituted
                            // applicant entry must be non-null.
                            p2AppNode.AppendChild(p2NameNode);

                            System.Xml.XmlNode p2AdrNode = xmlDoc.CreateElement("Address");
                            p2AdrNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.applicantSubstituted[i].address));
                            p2AppNode.AppendChild(p2AdrNode);

                            System.Xml.XmlNode p2CountryNode = xmlDoc.CreateElement("CountryCode");
                            p2CountryNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.applicantSubstituted[i].countryCode));
                            p2AppNode.AppendChild(p2CountryNode);

                            System.Xml.XmlNode p2ZipNode = xmlDoc.CreateElement("ZIPCode");
                            p2ZipNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.applicantSubstituted[i].zipCode));
                            p2AppNode.AppendChild(p2ZipNode);

                            System.Xml.XmlNode p2TownNode = xmlDoc.CreateElement("Town");
                            p2TownNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.applicantSubstituted[i].town));
                            p2AppNode.AppendChild(p2TownNode);

                            System.Xml.XmlNode p2PhoneNode = xmlDoc.CreateElement("Phone");
                            p2PhoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.applicantSubstituted[i].phone));
                            p2AppNode.AppendChild(p2PhoneNode);

                            System.Xml.XmlNode p2FaxNode = xmlDoc.CreateElement("Fax");
                            p2FaxNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.applicantSubstituted[i].fax));
                            p2AppNode.AppendChild(p2FaxNode);

                            System.Xml.XmlNode p2EmailNode = xmlDoc.CreateElement("Email");
                            p2EmailNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.applicantSubstituted[i].email));
                            p2AppNode.AppendChild(p2EmailNode);
                        }
                    }

                    if (p_to.p2Register.assignees != null)
                    {
                        System.Xml.XmlNode p2assignNode = xmlDoc.CreateElement("ASSIGNEES");
                        // ASSIGNEES follows the same wrapper rule: it is present, even if empty,
                        // whenever the array is not null.
                        pct2registerNode.AppendChild(p2assignNode);

                        for (int i = 0; i < p_to.p2Register.assignees.Length; i++)
                        {
                            System.Xml.XmlNode p2AssignNode = xmlDoc.CreateElement("ASSIGNEE");
                            // Each ASSIGNEE carries the same seven fields as a substituted
                            // applicant, in the same order, with no flag element.
                            p2assignNode.AppendChild(p2AssignNode);

                            System.Xml.XmlNode p2NameNode = xmlDoc.CreateElement("Name");
                            p2NameNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.assignees[i].name));
                            p2AssignNode.AppendChild(p2NameNode);

                            System.Xml.XmlNode p2AdrNode = xmlDoc.CreateElement("Address");
                            p2AdrNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.assignees[i].address));
                            p2AssignNode.AppendChild(p2AdrNode);

                            System.Xml.XmlNode p2CountryNode = xmlDoc.CreateElement("CountryCode");
                            p2CountryNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.assignees[i].countryCode));
                            p2AssignNode.AppendChild(p2CountryNode);

                            System.Xml.XmlNode p2ZipNode = xmlDoc.CreateElement("ZIPCode");
                            p2ZipNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.assignees[i].zipCode));
                            p2AssignNode.AppendChild(p2ZipNode);

                            System.Xml.XmlNode p2TownNode = xmlDoc.CreateElement("Town");
                            p2TownNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.assignees[i].town));
                            p2AssignNode.AppendChild(p2TownNode);

                            System.Xml.XmlNode p2PhoneNode = xmlDoc.CreateElement("Phone");
                            p2PhoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.assignees[i].phone));
                            p2AssignNode.AppendChild(p2PhoneNode);

                            System.Xml.XmlNode p2FaxNode = xmlDoc.CreateElement("Fax");
                            p2FaxNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.assignees[i].fax));
                            p2AssignNode.AppendChild(p2FaxNode);

                            System.Xml.XmlNode p2EmailNode = xmlDoc.CreateElement("Email");
                            p2EmailNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.assignees[i].email));
                            p2AssignNode.AppendChild(p2EmailNode);
                        }
                    }

                    if (p_to.p2Register.inventors != null)
                    {
                        System.Xml.XmlNode p2InventorsNode = xmlDoc.CreateElement("INVENTORS");
                        // INVENTORS follows the same wrapper rule and the same per-entry field
                        // layout as ASSIGNEES.
                        pct2registerNode.AppendChild(p2InventorsNode);

                        for (int i = 0; i < p_to.p2Register.inventors.Length; i++)
                        {
                            System.Xml.XmlNode p2InventorNode = xmlDoc.CreateElement("INVENTOR");
                            p2InventorsNode.AppendChild(p2InventorNode);

                            System.Xml.XmlNode p2NameNode = xmlDoc.CreateElement("Name");
                            p2NameNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.inventors[i].name));
                            p2InventorNode.AppendChild(p2NameNode);

                            System.Xml.XmlNode p2AdrNode = xmlDoc.CreateElement("Address");
                            p2AdrNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.inventors[i].address));
                            p2InventorNode.AppendChild(p2AdrNode);

                            System.Xml.XmlNode p2CountryNode = xmlDoc.CreateElement("CountryCode");
                            p2CountryNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.inventors[i].countryCode));
                            p2InventorNode.AppendChild(p2CountryNode);

                            System.Xml.XmlNode p2ZipNode = xmlDoc.CreateElement("ZIPCode");
                            p2ZipNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.inventors[i].zipCode));
                            p2InventorNode.AppendChild(p2ZipNode);

                            System.Xml.XmlNode p2TownNode = xmlDoc.CreateElement("Town");
                            p2TownNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.inventors[i].town));
                            p2InventorNode.AppendChild(p2TownNode);

                            System.Xml.XmlNode p2PhoneNode = xmlDoc.CreateElement("Phone");
                            p2PhoneNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.inventors[i].phone));
                            p2InventorNode.AppendChild(p2PhoneNode);

                            System.Xml.XmlNode p2FaxNode = xmlDoc.CreateElement("Fax");
                            p2FaxNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.inventors[i].fax));
                            p2InventorNode.AppendChild(p2FaxNode);

                            System.Xml.XmlNode p2EmailNode = xmlDoc.CreateElement("Email");
                            p2EmailNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.inventors[i].email));
                            p2InventorNode.AppendChild(p2EmailNode);
                        }
                    }

                    // Each PRIORITY always writes all five child elements, including Restrictions.
                    if (p_to.p2Register.priority != null)
                    {
                        System.Xml.XmlNode p2PriorityNode = xmlDoc.CreateElement("PRIORITIES");
                        // An empty priority array gives an empty PRIORITIES element.
                        pct2registerNode.AppendChild(p2PriorityNode);

                        for (int i = 0; i < p_to.p2Register.priority.Length; i++)
                        {
                            System.Xml.XmlNode p2Priority1Node = xmlDoc.CreateElement("PRIORITY");
                            p2PriorityNode.AppendChild(p2Priority1Node);

                            System.Xml.XmlNode p2PyNumNode = xmlDoc.CreateElement("PriorityNo");
                            p2PyNumNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.priority[i].priorityNo));
                            // PriorityNo, PriorityCountry, PriorityDate, PriorityType and
                            // Restrictions are strings copied verbatim, with no date or country
                            // validation in this method.
                            p2Priority1Node.AppendChild(p2PyNumNode);

                            System.Xml.XmlNode p2PyCountryNode = xmlDoc.CreateElement("PriorityCountry");
                            p2PyCountryNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.priority[i].priorityCountry));
                            p2Priority1Node.AppendChild(p2PyCountryNode);

                            System.Xml.XmlNode p2PyDateNode = xmlDoc.CreateElement("PriorityDate");
                            p2PyDateNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.priority[i].priorityDate));
                            p2Priority1Node.AppendChild(p2PyDateNode);

                            System.Xml.XmlNode p2PyTypeNode = xmlDoc.CreateElement("PriorityType");
                            p2PyTypeNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.priority[i].priorityType));
                            p2Priority1Node.AppendChild(p2PyTypeNode);

                            System.Xml.XmlNode p2PyRestrNode = xmlDoc.CreateElement("Restrictions");
                            p2PyRestrNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.priority[i].restrictions));
                            p2Priority1Node.AppendChild(p2PyRestrNode);
                        }
                    }

                    if (p_to.p2Register.additionToPatentNo != null)
                    {
                        System.Xml.XmlNode p2AddToPatNoNode = xmlDoc.CreateElement("AdditionToPatentNo");
                        p2AddToPatNoNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.additionToPatentNo));
                        // The three single-value fields come after all the arrays, so in the file
                        // they follow PRIORITIES when both are present.
                        pct2registerNode.AppendChild(p2AddToPatNoNode);
                    }

                    if (p_to.p2Register.freshApplicationBasedOn != null)
                    {
                        System.Xml.XmlNode p2FreshAppNode = xmlDoc.CreateElement("FreshApplicationBasedOn");
                        p2FreshAppNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.freshApplicationBasedOn));
                        // FreshApplicationBasedOn is left out when null, and its text is copied as
                        // given.
                        pct2registerNode.AppendChild(p2FreshAppNode);
                    }

                    if (p_to.p2Register.dateOfAnyChange != null)
                    {
                        System.Xml.XmlNode p2DateOfAnyChangeNode = xmlDoc.CreateElement("DateOfAnyChange");
                        p2DateOfAnyChangeNode.AppendChild(xmlDoc.CreateTextNode(p_to.p2Register.dateOfAnyChange));
                        // DateOfAnyChange is the last possible child of P2Register.
                        pct2registerNode.AppendChild(p2DateOfAnyChangeNode);
                    }

                }

                //PCT FORM 4 
                if (p_to.p4RequestToRegistrar != null)
                {
                    System.Xml.XmlNode pct4rqstToRegsNode = xmlDoc.CreateElement("P4RequestToRegistrar");
                    // P4RequestToRegistrar is written only when the request object exists, and it
                    // always contains a REQUESTS element.
                    patenPCTNode.AppendChild(pct4rqstToRegsNode);

                    System.Xml.XmlNode pct4DetNode = xmlDoc.CreateElement("REQUESTS");
                    pct4rqstToRegsNode.AppendChild(pct4DetNode);

                    // The null check sits in the loop condition, so a P4 request with no
                    // transaction details still writes an empty REQUESTS element. Because of that
                    // loop check, the inner null test never changes the outcome.
                    for (int i = 0; p_to.p4RequestToRegistrar.transactionDetails != null && i < p_to.p4RequestToRegistrar.transactionDetails.Length; i++)
                    {
                        if (p_to.p4RequestToRegistrar.transactionDetails != null)
                        {
                            System.Xml.XmlNode transDetNode = xmlDoc.CreateElement("DETAILS_OF_TRANSACTION");
                            // One DETAILS_OF_TRANSACTION is added per entry, in array order. Its
                            // fields are read without null checks, so each entry must be non-null.
                            pct4DetNode.AppendChild(transDetNode);

                            System.Xml.XmlNode secNode = xmlDoc.CreateElement("Section");
                            secNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].section));
                            transDetNode.AppendChild(secNode);

                            System.Xml.XmlNode regNode = xmlDoc.CreateElement("Regulation");
                            regNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].regulation));
                            transDetNode.AppendChild(regNode);

                            System.Xml.XmlNode transCodeNode = xmlDoc.CreateElement("TransactionCode");
                            transCodeNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].transactionCode));
                            transDetNode.AppendChild(transCodeNode);

                            System.Xml.XmlNode transDesNode = xmlDoc.CreateElement("Description");
                            transDesNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].transDescription));
                            // The Description element takes its text from transDescription.
                            transDetNode.AppendChild(transDesNode);

                            // UseOwnDescription follows the same "1"/"0" flag rule and is written
                            // before DescriptionForDisplay.
                            if (p_to.p4RequestToRegistrar.transactionDetails[i].useOwnDescription == true)
                            {
                                System.Xml.XmlNode usePtNode = xmlDoc.CreateElement("UseOwnDescription");
                                usePtNode.AppendChild(xmlDoc.CreateTextNode("1"));
                                transDetNode.AppendChild(usePtNode);
                            }
                            else
                            {
                                System.Xml.XmlNode usePtNode = xmlDoc.CreateElement("UseOwnDescription");
                                usePtNode.AppendChild(xmlDoc.CreateTextNode("0"));
                                transDetNode.AppendChild(usePtNode);
                            }

                            System.Xml.XmlNode desForDispNode = xmlDoc.CreateElement("DescriptionForDisplay");
                            desForDispNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].descriptionForDisplay));
                            // DescriptionForDisplay is always written, whatever UseOwnDescription
                            // says, so the flag does not choose between the two descriptions here.
                            transDetNode.AppendChild(desForDispNode);

                            System.Xml.XmlNode effDateNode = xmlDoc.CreateElement("EffectiveDate");
                            effDateNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].effectiveDate));
                            transDetNode.AppendChild(effDateNode);

                            System.Xml.XmlNode estdFeeNode = xmlDoc.CreateElement("EstimatedFee");
                            estdFeeNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].estimatedFee));
                            // EstimatedFee belongs to each transaction and is a string written
                            // verbatim. Nothing here adds it into the batch's EstimatedBatchCost.
                            transDetNode.AppendChild(estdFeeNode);

                            // Each transaction can carry its own attachments, nested under that
                            // transaction's DETAILS_OF_TRANSACTION element.
                            if (p_to.p4RequestToRegistrar.transactionDetails[i].recAttachments != null)
                            {
                                System.Xml.XmlNode recordAttachmentsNode = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                                // The nested loop uses j, so i still indexes the current
                                // transaction while that transaction's attachments are written.
                                transDetNode.AppendChild(recordAttachmentsNode);

                                for (int j = 0; j < p_to.p4RequestToRegistrar.transactionDetails[i].recAttachments.Length; j++)
                                {
                                    System.Xml.XmlNode recordAttachmentNode = xmlDoc.CreateElement("RECORDATTACHMENT");
                                    recordAttachmentsNode.AppendChild(recordAttachmentNode);

                                    System.Xml.XmlNode fileDescNode = xmlDoc.CreateElement("FileDescription");
                                    fileDescNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].recAttachments[j].fileDescription));
                                    recordAttachmentNode.AppendChild(fileDescNode);

                                    System.Xml.XmlNode fileExtNode = xmlDoc.CreateElement("FileExtension");
                                    fileExtNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].recAttachments[j].fileExtension));
                                    recordAttachmentNode.AppendChild(fileExtNode);

                                    System.Xml.XmlNode fileTypeNode = xmlDoc.CreateElement("FileType");
                                    fileTypeNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].recAttachments[j].fileType));
                                    recordAttachmentNode.AppendChild(fileTypeNode);

                                    System.Xml.XmlNode fileFieldNode = xmlDoc.CreateElement("FileField");
                                    fileFieldNode.AppendChild(xmlDoc.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[i].recAttachments[j].fileField));
                                    recordAttachmentNode.AppendChild(fileFieldNode);
                                }
                            }
                        }
                    }
                }

                //PCT FORM 8
                if (p_to.p8Publication != null)
                {
                    System.Xml.XmlNode p8publiNode = xmlDoc.CreateElement("P8Publication");
                    // The P8Publication section is written only when p8Publication is present. Its
                    // children appear as Abstract, DisplayDrawing, DRAWING, DisplayAbstractImage,
                    // ABSTRACTIMAGE and RECORDATTACHEMENTS, with the optional ones skipped.
                    patenPCTNode.AppendChild(p8publiNode);

                    if (p_to.p8Publication.patentAbstract != null)
                    {
                        System.Xml.XmlNode p8AbstrNode = xmlDoc.CreateElement("Abstract");
                        p8AbstrNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.patentAbstract));
                        // A null abstract omits the Abstract element, but the display flags below
                        // are still written.
                        p8publiNode.AppendChild(p8AbstrNode);
                    }

                    if (p_to.p8Publication.displayDevice == true)
                    {
                        System.Xml.XmlNode p8DispDevNode = xmlDoc.CreateElement("DisplayDrawing");
                        p8DispDevNode.AppendChild(xmlDoc.CreateTextNode("1"));
                        // The DisplayDrawing element is driven by the displayDevice field.
                        p8publiNode.AppendChild(p8DispDevNode);
                    }
                    else
                    {
                        System.Xml.XmlNode p8DispDevNode = xmlDoc.CreateElement("DisplayDrawing");
                        p8DispDevNode.AppendChild(xmlDoc.CreateTextNode("0"));
                        p8publiNode.AppendChild(p8DispDevNode);
                    }

                    // The DRAWING element is written only when DisplayDrawing is "1" and a drawing
                    // exists. When the flag is set but the drawing is null, the file has
                    // DisplayDrawing=1 and no DRAWING element.
                    if (p_to.p8Publication.displayDevice == true && p_to.p8Publication.drawing != null)
                    {
                        System.Xml.XmlNode p8drawingNode = xmlDoc.CreateElement("DRAWING");
                        p8publiNode.AppendChild(p8drawingNode);

                        System.Xml.XmlNode p8DrExtensnNode = xmlDoc.CreateElement("DrawingFileExtension");
                        // The extension is read from the field named extenstion and written as
                        // given.
                        p8DrExtensnNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.drawing.extenstion));
                        p8drawingNode.AppendChild(p8DrExtensnNode);

                        System.Xml.XmlNode p8DrFieldNode = xmlDoc.CreateElement("DrawingField");
                        // The image is turned into text by imageToByteArray, and the result is
                        // placed in the element as its text content.
                        p8DrFieldNode.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.p8Publication.drawing.imageData)));
                        p8drawingNode.AppendChild(p8DrFieldNode);
                    }

                    if (p_to.p8Publication.displayAbstractDevice == true)
                    {
                        System.Xml.XmlNode p8DispAbsNode = xmlDoc.CreateElement("DisplayAbstractImage");
                        p8DispAbsNode.AppendChild(xmlDoc.CreateTextNode("1"));
                        // DisplayAbstractImage is driven by displayAbstractDevice and is written
                        // in both cases.
                        p8publiNode.AppendChild(p8DispAbsNode);
                    }
                    else
                    {
                        System.Xml.XmlNode p8DispAbsNode = xmlDoc.CreateElement("DisplayAbstractImage");
                        p8DispAbsNode.AppendChild(xmlDoc.CreateTextNode("0"));
                        p8publiNode.AppendChild(p8DispAbsNode);
                    }

                    // This follows the same rule as DRAWING. ABSTRACTIMAGE needs both the display
                    // flag and a non-null abstractDrawing, so the flag alone can be "1" with no
                    // image present.
                    if (p_to.p8Publication.displayAbstractDevice == true && p_to.p8Publication.abstractDrawing != null)
                    {
                        System.Xml.XmlNode p8AbstractImageNode = xmlDoc.CreateElement("ABSTRACTIMAGE");
                        p8publiNode.AppendChild(p8AbstractImageNode);

                        System.Xml.XmlNode p8AbstrFlExtNode = xmlDoc.CreateElement("AbstractFileExtension");
                        p8AbstrFlExtNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.abstractDrawing.extenstion));
                        // This follows the same pattern as DrawingFileExtension: the extension
                        // text comes from the extenstion field of abstractDrawing.
                        p8AbstractImageNode.AppendChild(p8AbstrFlExtNode);

                        System.Xml.XmlNode p8AbstrFieldNode = xmlDoc.CreateElement("AbstractField");
                        // The abstract image is converted to text through the same
                        // imageToByteArray call that is used for the drawing.
                        p8AbstrFieldNode.AppendChild(xmlDoc.CreateTextNode(imageToByteArray(p_to.p8Publication.abstractDrawing.imageData)));
                        p8AbstractImageNode.AppendChild(p8AbstrFieldNode);
                    }

                    // Publication attachments go inside P8Publication, separate from the
                    // application-level RECORDATTACHEMENTS element.
                    if (p_to.p8Publication.recAttachments != null)
                    {
                        System.Xml.XmlNode recordAttachmentsNode = xmlDoc.CreateElement("RECORDATTACHEMENTS");
                        // An empty publication attachment array writes an empty wrapper, as at the
                        // other attachment levels.
                        p8publiNode.AppendChild(recordAttachmentsNode);

                        for (int i = 0; i < p_to.p8Publication.recAttachments.Length; i++)
                        {
                            System.Xml.XmlNode recordAttachmentNode = xmlDoc.CreateElement("RECORDATTACHMENT");
                            recordAttachmentsNode.AppendChild(recordAttachmentNode);

                            System.Xml.XmlNode fileDescNode = xmlDoc.CreateElement("FileDescription");
                            fileDescNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.recAttachments[i].fileDescription));
                            recordAttachmentNode.AppendChild(fileDescNode);

                            System.Xml.XmlNode fileExtNode = xmlDoc.CreateElement("FileExtension");
                            fileExtNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.recAttachments[i].fileExtension));
                            recordAttachmentNode.AppendChild(fileExtNode);

                            System.Xml.XmlNode fileTypeNode = xmlDoc.CreateElement("FileType");
                            fileTypeNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.recAttachments[i].fileType));
                            recordAttachmentNode.AppendChild(fileTypeNode);

                            System.Xml.XmlNode fileFieldNode = xmlDoc.CreateElement("FileField");
                            fileFieldNode.AppendChild(xmlDoc.CreateTextNode(p_to.p8Publication.recAttachments[i].fileField));
                            recordAttachmentNode.AppendChild(fileFieldNode);
                        }
                    }
                }

                //Save xml file
                xmlDoc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");
            }
            catch (Exception e)
            {
                // The error is logged locally first, so a record exists even when the web service
                // cannot be reached.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + e.Message);
                // Reporting to the web service sits in its own try block with an empty catch. A
                // failure while reporting an error is dropped here and never reaches the caller.
                try
                {
                    // A new client is created for each reported error. Because it is built inside
                    // the inner try, a failure while constructing it is swallowed along with any
                    // failure of the call itself.
                    ApplicationServicesSoapClient soapClient = new ApplicationServicesSoapClient();
                    // TLS 1.2 is set on the process-wide ServicePointManager before the call is
                    // made. This is needed because the setting only applies to connections opened
                    // after it. The change also remains in force for every later web request in
                    // the process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote log carries the exception type and stack trace as well as the
                    // message, while the local log above gets only the message. The first empty
                    // string is passed as is.
                    soapClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + e.GetType().ToString() + " - " + e.Message + " - " + e.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
                // throw; rethrows the caught exception with its original stack trace, so the
                // caller still sees the failure after both logging attempts. The inner empty catch
                // covers only the reporting step.
                throw;
            }

        }
    }
}

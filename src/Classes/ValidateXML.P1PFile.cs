/*
 * Turns one P1ProvisionalObject and its BatchObject into a standalone XML file. The root holds a
 * BatchDetails block followed by a single P1NewProvisional record. The method walks the object
 * graph from the top down and appends every element to one in-memory XmlDocument. It writes to
 * disk only at the very end, so a partly built tree is never saved. Optional text fields and
 * sub-objects are skipped when null, while boolean flags and the fields of list entries are always
 * written. Any exception is logged locally and to the remote service, then rethrown, so a caller
 * learns of a failure only by catching it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net;
using System.Xml;
using System.Xml.Schema;
using System.Web;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region Create XML Detail files
        //CreateP1PXMLFile: Create the P1 provisional XML Files
        //Input Parameters : P1PROVISIONALObject, BatchObject
        //Output Parameters: The function executed without errors, the one who calls it must determine Error means the Exception has occured
        private void CreateP1PXMLFile(string p_batchFolderName, string p_batchNumber, P1ProvisionalObject p_to, BatchObject p_bo, int p_listIndex)
        {

            // Everything from building to saving runs in this one try, so any exception, such as a
            // null entry inside one of the arrays below, stops the build, is logged and is
            // rethrown to the caller. No file is written when it fails before Save.
            try
            {
                // A fresh document is built on every call, so nothing carries over between calls
                // and no file ever holds elements from another object. Every node below is created
                // through docXF, because a node made by one XmlDocument cannot be appended to a
                // different document without first importing it.
                XmlDocument docXF = new XmlDocument();
                // The declaration is appended before the root element so it comes first in the
                // saved file. Save writes it with the declared UTF-8 encoding.
                XmlNode declaration = docXF.CreateXmlDeclaration("1.0", "UTF-8", null);
                // Passing null as the standalone argument leaves that attribute out. The first
                // line of the saved file therefore reads <?xml version="1.0" encoding="UTF-8"?>
                // and nothing more.
                docXF.AppendChild(declaration);

                // An XmlDocument takes only one root element. Every other element must hang below
                // this node, because appending a second element to docXF throws.
                XmlNode docXFNode = docXF.CreateElement("P1PROVISIONAL_BATCH");
                // P1PROVISIONAL_BATCH is the document element. BatchDetails and P1NewProvisional
                // are appended to it below as its only two children, in that order, and all
                // remaining nodes sit somewhere beneath one of those two.
                docXF.AppendChild(docXFNode);

                //Batch details
                XmlNode rootDocBatchDetails = docXF.CreateElement("BatchDetails");
                // Elements are written in the order they are appended, so the order of the blocks
                // below fixes the element order in the saved file.
                docXFNode.AppendChild(rootDocBatchDetails);

                // Optional batch fields are left out entirely when null, so a reader must treat a
                // missing element as "no value" rather than expect an empty one.
                if (p_bo.batchNumber != null)
                {
                    // Each field follows the same three steps: create the element, give it a text
                    // child, and attach it to its parent. Because the value goes in as a text
                    // node, characters such as & and < are escaped on save. For example, a batch
                    // number of A&B is stored as A&amp;B, and the caller does not need to escape
                    // anything beforehand.
                    XmlNode rootDocBatchNode = docXF.CreateElement("BatchNumber");
                    rootDocBatchNode.AppendChild(docXF.CreateTextNode(p_bo.batchNumber));
                    rootDocBatchDetails.AppendChild(rootDocBatchNode);
                }
                // When batchNumber is null, UniqueCode becomes the first child of BatchDetails. A
                // reader should therefore find batch fields by element name and not by position.
                if (p_bo.uniqueCode != null)
                {
                    XmlNode rootDocBatchNode = docXF.CreateElement("UniqueCode");
                    rootDocBatchNode.AppendChild(docXF.CreateTextNode(p_bo.uniqueCode));
                    rootDocBatchDetails.AppendChild(rootDocBatchNode);
                }
                // UserAccount is read from the batch object passed in, not from the global account
                // used for error reporting further down. The two values can differ if the caller
                // sets them differently.
                if (p_bo.userAccount != null)
                {
                    XmlNode rootDocBatchNode = docXF.CreateElement("UserAccount");
                    rootDocBatchNode.AppendChild(docXF.CreateTextNode(p_bo.userAccount));
                    rootDocBatchDetails.AppendChild(rootDocBatchNode);
                }
                // RecordCount is always "1" because each file holds exactly one P1NewProvisional
                // record.
                XmlNode xmlNodeRecCount = docXF.CreateElement("RecordCount");
                // The count is a fixed text value and is not computed from p_to. In the output it
                // always sits after any UserAccount element and before EstimatedBatchCost.
                xmlNodeRecCount.AppendChild(docXF.CreateTextNode("1"));
                rootDocBatchDetails.AppendChild(xmlNodeRecCount);

                // EstimatedBatchCost has no null check, so the element is written even when the
                // other batch fields are left out.
                XmlNode xmlNodeEstBatch = docXF.CreateElement("EstimatedBatchCost");
                // The cost goes into CreateTextNode exactly as it is held on p_bo. Any number
                // formatting, such as decimal places or separators, therefore comes from whoever
                // set the value and not from this method.
                xmlNodeEstBatch.AppendChild(docXF.CreateTextNode(p_bo.estimatedBatchCost));
                rootDocBatchDetails.AppendChild(xmlNodeEstBatch);

                // EstimatedBatchCost is never skipped, so a PaymentMethod element, when present,
                // always has that element as a preceding sibling inside BatchDetails.
                if (p_bo.paymentMethod != null)
                {
                    XmlNode rootDocBatchNode = docXF.CreateElement("PaymentMethod");
                    rootDocBatchNode.AppendChild(docXF.CreateTextNode(p_bo.paymentMethod));
                    rootDocBatchDetails.AppendChild(rootDocBatchNode);
                }

                // The creation date is copied as text. No date parsing or culture conversion
                // happens here, so the file carries exactly the string that was set on p_bo, in
                // whatever format it has.
                if (p_bo.creationDate != null)
                {
                    XmlNode rootDocBatchNode = docXF.CreateElement("CreationDate");
                    rootDocBatchNode.AppendChild(docXF.CreateTextNode(p_bo.creationDate));
                    rootDocBatchDetails.AppendChild(rootDocBatchNode);
                }

                //P1Provisional Details
                XmlNode rootDocLetterNode = docXF.CreateElement("P1NewProvisional");
                // Everything specific to the application hangs below this node. BatchDetails above
                // is its sibling, not its parent.
                docXFNode.AppendChild(rootDocLetterNode);

                //If any of these tags are null, then don't create the element
                if (p_to.uniqueReference != null)
                {
                    // When present, UniqueReference is the first child of P1NewProvisional. The
                    // local name rootDocApplicationUniqueReference is reused for unrelated
                    // elements throughout the method, each declared fresh inside its own block, so
                    // it tells nothing about which element is being built.
                    XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("UniqueReference");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.uniqueReference));
                    rootDocLetterNode.AppendChild(rootDocApplicationUniqueReference);
                }

                // The patentTitle property is written under the element name Title. Element names
                // are literal strings that a reader of the file matches exactly, so renaming a
                // property leaves the output unchanged, but editing a literal changes the file
                // format.
                if (p_to.patentTitle != null)
                {
                    XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("Title");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.patentTitle));
                    rootDocLetterNode.AppendChild(rootDocApplicationUniqueReference);
                }

                // A null applicant array leaves out the APPLICANTS wrapper. An empty array writes
                // an empty wrapper. A null entry inside the array throws and lands in the catch.
                if (p_to.applicant != null)
                {
                    // The APPLICANTS wrapper is attached before its children exist. Because
                    // XmlNode references stay live, APPLICANT elements added later in the loop
                    // still appear inside it when the document is saved.
                    XmlNode docNodeTransactionDetails = docXF.CreateElement("APPLICANTS");
                    rootDocLetterNode.AppendChild(docNodeTransactionDetails);

                    // Applicants are visited by index. For a three-entry array, intCtr takes the
                    // values 0, 1 and 2, which produces three APPLICANT elements in that same
                    // order under APPLICANTS.
                    for (int intCtr = 0; intCtr < p_to.applicant.Length; intCtr++)
                    {
                        // Applicants are written in array order, one APPLICANT element each.
                        XmlNode docNodeTransactionDetailsList = docXF.CreateElement("APPLICANT");
                        // The APPLICANT element is attached before its fields are filled. Only
                        // sibling order affects the saved output, not whether a parent is attached
                        // before or after its children are added.
                        docNodeTransactionDetails.AppendChild(docNodeTransactionDetailsList);

                        // Contact fields are written without null checks, so each APPLICANT always
                        // has all eight elements plus DisplayOwnCountry.
                        XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("Name");
                        // This is the first dereference of the entry. A null applicant therefore
                        // fails here, before any of its fields are written, and the whole
                        // in-memory document is discarded when the exception reaches the catch
                        // block.
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.applicant[intCtr].name));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        rootDocApplicationUniqueReference = docXF.CreateElement("Address");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.applicant[intCtr].address));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        // The country code is copied as given and is not checked against any list
                        // of codes in this method.
                        rootDocApplicationUniqueReference = docXF.CreateElement("CountryCode");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.applicant[intCtr].countryCode));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        // The ZIP code is passed as text, so leading zeros and letters survive
                        // unchanged. For example, 01234 is saved as 01234, not as 1234.
                        rootDocApplicationUniqueReference = docXF.CreateElement("ZIPCode");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.applicant[intCtr].zipCode));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        rootDocApplicationUniqueReference = docXF.CreateElement("Town");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.applicant[intCtr].town));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        // Phone and Fax are free text. Spaces, plus signs and separators are
                        // written exactly as held on the applicant entry.
                        rootDocApplicationUniqueReference = docXF.CreateElement("Phone");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.applicant[intCtr].phone));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        rootDocApplicationUniqueReference = docXF.CreateElement("Fax");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.applicant[intCtr].fax));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        // Email is the last of the eight contact fields and always comes just
                        // before DisplayOwnCountry within each APPLICANT.
                        rootDocApplicationUniqueReference = docXF.CreateElement("Email");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.applicant[intCtr].email));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        // The flag is always written, as "1" for true or "0" for false, never left
                        // out.
                        if (p_to.applicant[intCtr].displayOwnCountry)
                        {
                            // True maps to the text "1". Both branches use the same element name,
                            // so only the text differs between them.
                            XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("DisplayOwnCountry");
                            rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("1"));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUseDisplayDescription);
                        }
                        else
                        {
                            // False maps to "0". There is no third state, because
                            // displayOwnCountry is used directly as the if condition and so is a
                            // plain true or false value.
                            XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("DisplayOwnCountry");
                            rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("0"));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUseDisplayDescription);
                        }
                    }
                }

                // Address for service is a single block, not a list. When it is null the whole
                // ADDRESSFORSERVICE element is left out.
                if (p_to.addressForService != null)
                {
                    // ADDRESSFORSERVICE is appended after APPLICANTS when that list exists, or
                    // otherwise after Title or UniqueReference. This keeps a fixed relative order
                    // among whichever elements are present.
                    XmlNode docNodeTransactionDetails = docXF.CreateElement("ADDRESSFORSERVICE");
                    rootDocLetterNode.AppendChild(docNodeTransactionDetails);

                    // The eight fields inside this block have no null checks of their own. Once
                    // addressForService is non-null, the block always contains all eight elements,
                    // in the same order used for applicants.
                    XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("Name");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.addressForService.name));
                    docNodeTransactionDetails.AppendChild(rootDocApplicationUniqueReference);

                    // Address is written as one text value. Any line breaks inside the string are
                    // kept in the text node rather than being split into separate elements.
                    rootDocApplicationUniqueReference = docXF.CreateElement("Address");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.addressForService.address));
                    docNodeTransactionDetails.AppendChild(rootDocApplicationUniqueReference);

                    rootDocApplicationUniqueReference = docXF.CreateElement("CountryCode");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.addressForService.countryCode));
                    docNodeTransactionDetails.AppendChild(rootDocApplicationUniqueReference);

                    rootDocApplicationUniqueReference = docXF.CreateElement("ZIPCode");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.addressForService.zipCode));
                    docNodeTransactionDetails.AppendChild(rootDocApplicationUniqueReference);

                    rootDocApplicationUniqueReference = docXF.CreateElement("Town");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.addressForService.town));
                    docNodeTransactionDetails.AppendChild(rootDocApplicationUniqueReference);

                    rootDocApplicationUniqueReference = docXF.CreateElement("Phone");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.addressForService.phone));
                    docNodeTransactionDetails.AppendChild(rootDocApplicationUniqueReference);

                    rootDocApplicationUniqueReference = docXF.CreateElement("Fax");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.addressForService.fax));
                    docNodeTransactionDetails.AppendChild(rootDocApplicationUniqueReference);

                    rootDocApplicationUniqueReference = docXF.CreateElement("Email");
                    rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.addressForService.email));
                    docNodeTransactionDetails.AppendChild(rootDocApplicationUniqueReference);
                }

                // Each lodged-form flag below is always written as "1" or "0". This way, unlike
                // the optional text fields, a reader can rely on all five being present.
                if (p_to.p2RegisterLodged)
                {
                    // P2RegisterLodged is only a flag. The P2Register details further down are
                    // written based on whether p_to.p2Register is null, not on this flag, so the
                    // flag and the detail block can disagree.
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P2RegisterLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("1"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }
                else
                {
                    // The false branch builds the same element with "0". A false p2RegisterLodged
                    // value is therefore saved as <P2RegisterLodged>0</P2RegisterLodged>.
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P2RegisterLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("0"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }

                if (p_to.p3DeclarationLodged)
                {
                    // P3DeclarationLodged follows P2RegisterLodged. This method writes only the
                    // flag for P3 and has no separate P3 detail block.
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P3DeclarationLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("1"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }
                else
                {
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P3DeclarationLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("0"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }

                if (p_to.p4RequestToRegistrarLodged)
                {
                    // As with P2, this flag is independent of the P4RequestToRegistrar block
                    // written near the end. That block depends only on p4RequestToRegistrar being
                    // non-null.
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P4RequestToRegistrarLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("1"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }
                else
                {
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P4RequestToRegistrarLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("0"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }

                if (p_to.p6SpecificationLodged)
                {
                    // P6SpecificationLodged stands alone. SpecificationPages and DrawingPages
                    // below are written or skipped based on their own null checks, whatever this
                    // flag holds.
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P6SpecificationLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("1"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }
                else
                {
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P6SpecificationLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("0"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }

                if (p_to.p26StatementLodged)
                {
                    // P26StatementLodged is the last of the five flags. The optional page counts
                    // come directly after it whenever they are present.
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P26StatementLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("1"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }
                else
                {
                    XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("P26StatementLodged");
                    rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("0"));
                    rootDocLetterNode.AppendChild(rootDocApplicationUseDisplayDescription);
                }

                // Page counts are passed through as text exactly as held on the object. They are
                // not checked or converted to numbers here.
                if (p_to.specificationPages != null)
                {
                    // Because specificationPages is a string, "12" is saved as 12 and any other
                    // text is saved unchanged. A reader that expects a number must do its own
                    // check.
                    XmlNode rootDocBatchNode = docXF.CreateElement("SpecificationPages");
                    rootDocBatchNode.AppendChild(docXF.CreateTextNode(p_to.specificationPages));
                    rootDocLetterNode.AppendChild(rootDocBatchNode);
                }

                if (p_to.drawingPages != null)
                {
                    // DrawingPages is independent of SpecificationPages, so either one can appear
                    // without the other.
                    XmlNode rootDocBatchNode = docXF.CreateElement("DrawingPages");
                    rootDocBatchNode.AppendChild(docXF.CreateTextNode(p_to.drawingPages));
                    rootDocLetterNode.AppendChild(rootDocBatchNode);
                }

                // These attachments belong to the application itself. Attachments for a single P4
                // request are written separately, inside that request.
                if (p_to.recAttachments != null)
                {
                    // The wrapper and item tag literals used here are repeated verbatim for the
                    // attachments inside each P4 request. A change to either literal must be made
                    // in both places to keep the two attachment lists matching.
                    XmlNode docNodeTransactionDetails = docXF.CreateElement("RECORDATTACHEMENTS");
                    rootDocLetterNode.AppendChild(docNodeTransactionDetails);

                    // Each attachment writes all four fields with no null check on the entry.
                    for (int intCtr = 0; intCtr < p_to.recAttachments.Length; intCtr++)
                    {
                        // One RECORDATTACHMENT is written per array entry, in array order. A null
                        // entry throws on its first field access below.
                        XmlNode docNodeTransactionDetailsList = docXF.CreateElement("RECORDATTACHMENT");
                        docNodeTransactionDetails.AppendChild(docNodeTransactionDetailsList);

                        XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("FileDescription");
                        // Attachment fields are copied as text. Any encoding of file content must
                        // already be present in the string, because text-node escaping only deals
                        // with XML special characters.
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.recAttachments[intCtr].fileDescription));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        rootDocApplicationUniqueReference = docXF.CreateElement("FileExtension");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.recAttachments[intCtr].fileExtension));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        rootDocApplicationUniqueReference = docXF.CreateElement("FileType");
                        // FileType and FileExtension are stored as separate elements. No check is
                        // made that they agree with each other.
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.recAttachments[intCtr].fileType));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                        rootDocApplicationUniqueReference = docXF.CreateElement("FileField");
                        // FileField comes last in each RECORDATTACHMENT. Large values are held
                        // whole in memory until Save writes them out.
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.recAttachments[intCtr].fileField));
                        docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);
                    }
                }

                //P2 Register
                if (p_to.p2Register != null)
                {
                    // P2Register is written only when the register object exists. Each of its own
                    // fields and lists is then optional on its own.
                    XmlNode docxfP2Register = docXF.CreateElement("P2Register");
                    // P2Register is placed after the attachments. In the saved order it therefore
                    // follows RECORDATTACHEMENTS when present, or the page counts and flags
                    // otherwise.
                    rootDocLetterNode.AppendChild(docxfP2Register);

                    if (p_to.p2Register.provApplicationNumber != null)
                    {
                        // The provApplicationNumber property is written under the longer element
                        // name ProvisionalApplicationNumber.
                        XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("ProvisionalApplicationNumber");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p2Register.provApplicationNumber));
                        docxfP2Register.AppendChild(rootDocApplicationUniqueReference);
                    }

                    if (p_to.p2Register.provisionalLodgingDate != null)
                    {
                        // The lodging date is copied as text, with no parsing or reformatting.
                        XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("ProvisionalLodgingDate");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p2Register.provisionalLodgingDate));
                        docxfP2Register.AppendChild(rootDocApplicationUniqueReference);
                    }

                    // Each classification entry is split into Section, Class and SubClass. The
                    // text is taken as given, without any format check.
                    if (p_to.p2Register.internationalClassificationNumber != null)
                    {
                        // The IPC wrapper holds one InternationalClassificationNumber element per
                        // entry. An empty array still writes an empty IPC element, while a null
                        // array leaves the wrapper out.
                        XmlNode docNodeInternationalClassificationNumber = docXF.CreateElement("IPC");
                        docxfP2Register.AppendChild(docNodeInternationalClassificationNumber);

                        for (int intCtr = 0; intCtr < p_to.p2Register.internationalClassificationNumber.Length; intCtr++)
                        {
                            XmlNode docNodeInternationalClassificationNumberList = docXF.CreateElement("InternationalClassificationNumber");
                            docNodeInternationalClassificationNumber.AppendChild(docNodeInternationalClassificationNumberList);

                            XmlNode rootDocForeignDocumentAssigned = docXF.CreateElement("Section");
                            // The three parts go into separate elements. For an entry with section
                            // A, ipcClass 01 and subClass B, the output is
                            // <Section>A</Section><Class>01</Class><SubClass>B</SubClass>.
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.internationalClassificationNumber[intCtr].section));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Class");
                            // The ipcClass property is saved under the element name Class.
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.internationalClassificationNumber[intCtr].ipcClass));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("SubClass");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.internationalClassificationNumber[intCtr].subClass));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);
                        }
                    }

                    // Substituted applicants use the same eight contact fields as APPLICANT above,
                    // but without DisplayOwnCountry.
                    if (p_to.p2Register.applicantSubstituted != null)
                    {
                        // APPLICANTSSUBSTITUTED reuses the item name APPLICANT, the same name used
                        // in the top-level APPLICANTS list. The two lists are told apart only by
                        // their parent element.
                        XmlNode docNodeForeignDocumentAssigned = docXF.CreateElement("APPLICANTSSUBSTITUTED");
                        docxfP2Register.AppendChild(docNodeForeignDocumentAssigned);

                        for (int intCtr = 0; intCtr < p_to.p2Register.applicantSubstituted.Length; intCtr++)
                        {
                            XmlNode docNodeForeignDocumentAssignedList = docXF.CreateElement("APPLICANT");
                            docNodeForeignDocumentAssigned.AppendChild(docNodeForeignDocumentAssignedList);

                            XmlNode rootDocForeignDocumentAssigned = docXF.CreateElement("Name");
                            // A null entry in applicantSubstituted throws on this first field
                            // access and ends the whole build, exactly as it does for top-level
                            // applicants.
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.applicantSubstituted[intCtr].name));
                            docNodeForeignDocumentAssignedList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Address");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.applicantSubstituted[intCtr].address));
                            docNodeForeignDocumentAssignedList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("CountryCode");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.applicantSubstituted[intCtr].countryCode));
                            docNodeForeignDocumentAssignedList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("ZIPCode");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.applicantSubstituted[intCtr].zipCode));
                            docNodeForeignDocumentAssignedList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Town");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.applicantSubstituted[intCtr].town));
                            docNodeForeignDocumentAssignedList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Phone");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.applicantSubstituted[intCtr].phone));
                            docNodeForeignDocumentAssignedList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Fax");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.applicantSubstituted[intCtr].fax));
                            docNodeForeignDocumentAssignedList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Email");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.applicantSubstituted[intCtr].email));
                            docNodeForeignDocumentAssignedList.AppendChild(rootDocForeignDocumentAssigned);
                        }
                    }

                    // Assignees and inventors below repeat the same eight-field contact layout,
                    // each under its own wrapper and item names.
                    if (p_to.p2Register.assignees != null)
                    {
                        // Although the variable names mention classification numbers, this block
                        // writes the ASSIGNEES list, with one ASSIGNEE element per entry in array
                        // order.
                        XmlNode docNodeInternationalClassificationNumber = docXF.CreateElement("ASSIGNEES");
                        docxfP2Register.AppendChild(docNodeInternationalClassificationNumber);

                        for (int intCtr = 0; intCtr < p_to.p2Register.assignees.Length; intCtr++)
                        {
                            // ASSIGNEE elements hold the same eight contact fields in the same
                            // order as APPLICANT, with no DisplayOwnCountry.
                            XmlNode docNodeInternationalClassificationNumberList = docXF.CreateElement("ASSIGNEE");
                            docNodeInternationalClassificationNumber.AppendChild(docNodeInternationalClassificationNumberList);

                            XmlNode rootDocForeignDocumentAssigned = docXF.CreateElement("Name");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.assignees[intCtr].name));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Address");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.assignees[intCtr].address));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("CountryCode");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.assignees[intCtr].countryCode));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("ZIPCode");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.assignees[intCtr].zipCode));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Town");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.assignees[intCtr].town));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Phone");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.assignees[intCtr].phone));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Fax");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.assignees[intCtr].fax));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Email");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.assignees[intCtr].email));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);
                        }
                    }

                    if (p_to.p2Register.inventors != null)
                    {
                        // INVENTORS follows ASSIGNEES inside P2Register. Each INVENTOR element
                        // carries the same eight contact fields, with no null checks.
                        XmlNode docNodeInternationalClassificationNumber = docXF.CreateElement("INVENTORS");
                        docxfP2Register.AppendChild(docNodeInternationalClassificationNumber);

                        for (int intCtr = 0; intCtr < p_to.p2Register.inventors.Length; intCtr++)
                        {
                            XmlNode docNodeInternationalClassificationNumberList = docXF.CreateElement("INVENTOR");
                            docNodeInternationalClassificationNumber.AppendChild(docNodeInternationalClassificationNumberList);

                            XmlNode rootDocForeignDocumentAssigned = docXF.CreateElement("Name");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.inventors[intCtr].name));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Address");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.inventors[intCtr].address));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("CountryCode");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.inventors[intCtr].countryCode));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("ZIPCode");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.inventors[intCtr].zipCode));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Town");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.inventors[intCtr].town));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Phone");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.inventors[intCtr].phone));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Fax");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.inventors[intCtr].fax));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Email");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.inventors[intCtr].email));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);
                        }
                    }

                    // Each priority entry always writes all five child elements, in the order
                    // shown.
                    if (p_to.p2Register.priority != null)
                    {
                        // PRIORITIES comes after the three contact lists. It is left out when the
                        // priority array is null and written empty when the array has no entries.
                        XmlNode docNodeInternationalClassificationNumber = docXF.CreateElement("PRIORITIES");
                        docxfP2Register.AppendChild(docNodeInternationalClassificationNumber);

                        for (int intCtr = 0; intCtr < p_to.p2Register.priority.Length; intCtr++)
                        {
                            XmlNode docNodeInternationalClassificationNumberList = docXF.CreateElement("PRIORITY");
                            docNodeInternationalClassificationNumber.AppendChild(docNodeInternationalClassificationNumberList);

                            XmlNode rootDocForeignDocumentAssigned = docXF.CreateElement("PriorityNo");
                            // PriorityNo, PriorityCountry and PriorityDate are copied as text
                            // without parsing, so a date keeps whatever format the object holds.
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.priority[intCtr].priorityNo));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("PriorityCountry");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.priority[intCtr].priorityCountry));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("PriorityDate");
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.priority[intCtr].priorityDate));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("PriorityType");
                            // PriorityType is copied as given. No set of allowed values is
                            // enforced in this method.
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.priority[intCtr].priorityType));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);

                            rootDocForeignDocumentAssigned = docXF.CreateElement("Restrictions");
                            // Restrictions is the last child of each PRIORITY element. There is no
                            // null check on individual fields here.
                            rootDocForeignDocumentAssigned.AppendChild(docXF.CreateTextNode(p_to.p2Register.priority[intCtr].restrictions));
                            docNodeInternationalClassificationNumberList.AppendChild(rootDocForeignDocumentAssigned);
                        }
                    }

                    // These three single values are optional on their own and come after the lists
                    // inside P2Register.
                    if (p_to.p2Register.additionToPatentNo != null)
                    {
                        // AdditionToPatentNo, FreshApplicationBasedOn and DateOfAnyChange keep
                        // this order when present, and they always follow whichever list inside
                        // P2Register was written last.
                        XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("AdditionToPatentNo");
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p2Register.additionToPatentNo));
                        docxfP2Register.AppendChild(rootDocApplicationUniqueReference);
                    }

                    if (p_to.p2Register.freshApplicationBasedOn != null)
                    {
                        XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("FreshApplicationBasedOn");
                        // FreshApplicationBasedOn is optional and independent of
                        // AdditionToPatentNo, so either one can appear without the other.
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p2Register.freshApplicationBasedOn));
                        docxfP2Register.AppendChild(rootDocApplicationUniqueReference);
                    }

                    if (p_to.p2Register.dateOfAnyChange != null)
                    {
                        XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("DateOfAnyChange");
                        // DateOfAnyChange is copied as text and closes the P2Register element
                        // whenever it is present.
                        rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p2Register.dateOfAnyChange));
                        docxfP2Register.AppendChild(rootDocApplicationUniqueReference);
                    }
                }

                //P4 Request to Register
                if (p_to.p4RequestToRegistrar != null)
                {
                    // When the P4 object exists, the REQUESTS wrapper is always written. It is
                    // empty when transactionDetails is null or has no entries.
                    XmlNode docxfP4Register = docXF.CreateElement("P4RequestToRegistrar");
                    // P4RequestToRegistrar is the last child of P1NewProvisional. It comes after
                    // P2Register when both exist.
                    rootDocLetterNode.AppendChild(docxfP4Register);
                    XmlNode docNodeTransactionDetails = docXF.CreateElement("REQUESTS");
                    // REQUESTS is attached before the loop runs, which is why the wrapper exists
                    // even when there are no transactions to write.
                    docxfP4Register.AppendChild(docNodeTransactionDetails);

                    // The null test sits in the loop condition so a null transactionDetails array
                    // ends the loop before Length is read.
                    for (int intCtr = 0; p_to.p4RequestToRegistrar.transactionDetails != null && intCtr < p_to.p4RequestToRegistrar.transactionDetails.Length; intCtr++)
                    {
                        if (p_to.p4RequestToRegistrar.transactionDetails != null)
                        {
                            // One DETAILS_OF_TRANSACTION element is written per entry in
                            // transactionDetails, in array order. A null entry throws on the first
                            // field access below.
                            XmlNode docNodeTransactionDetailsList = docXF.CreateElement("DETAILS_OF_TRANSACTION");
                            docNodeTransactionDetails.AppendChild(docNodeTransactionDetailsList);

                            XmlNode rootDocApplicationUniqueReference = docXF.CreateElement("Section");
                            // These Section elements are separate from the Section elements under
                            // IPC. Each is scoped by its own parent, so a reader must find them by
                            // path and not by name alone.
                            rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].section));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                            rootDocApplicationUniqueReference = docXF.CreateElement("Regulation");
                            rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].regulation));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                            rootDocApplicationUniqueReference = docXF.CreateElement("TransactionCode");
                            // TransactionCode is written as given. This method does not check or
                            // look up the code.
                            rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].transactionCode));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                            rootDocApplicationUniqueReference = docXF.CreateElement("Description");
                            // The transDescription property is saved under the element name
                            // Description.
                            rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].transDescription));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                            // UseOwnDescription is always written as "1" or "0".
                            // DescriptionForDisplay is written next whatever this flag holds.
                            if (p_to.p4RequestToRegistrar.transactionDetails[intCtr].useOwnDescription)
                            {
                                // The flag is written before DescriptionForDisplay, so within each
                                // request UseOwnDescription always comes before that text element.
                                XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("UseOwnDescription");
                                rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("1"));
                                docNodeTransactionDetailsList.AppendChild(rootDocApplicationUseDisplayDescription);
                            }
                            else
                            {
                                // A false useOwnDescription value produces
                                // <UseOwnDescription>0</UseOwnDescription> in the request.
                                XmlNode rootDocApplicationUseDisplayDescription = docXF.CreateElement("UseOwnDescription");
                                rootDocApplicationUseDisplayDescription.AppendChild(docXF.CreateTextNode("0"));
                                docNodeTransactionDetailsList.AppendChild(rootDocApplicationUseDisplayDescription);
                            }

                            rootDocApplicationUniqueReference = docXF.CreateElement("DescriptionForDisplay");
                            // descriptionForDisplay is written whatever UseOwnDescription holds.
                            // The method never chooses between Description and
                            // DescriptionForDisplay; both are always present.
                            rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].descriptionForDisplay));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                            rootDocApplicationUniqueReference = docXF.CreateElement("EffectiveDate");
                            // EffectiveDate is passed through as text with no date parsing.
                            rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].effectiveDate));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                            rootDocApplicationUniqueReference = docXF.CreateElement("EstimatedFee");
                            // EstimatedFee goes in exactly as held, the same way
                            // EstimatedBatchCost does at batch level.
                            rootDocApplicationUniqueReference.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].estimatedFee));
                            docNodeTransactionDetailsList.AppendChild(rootDocApplicationUniqueReference);

                            // Each request can carry its own attachments. They are nested inside
                            // that DETAILS_OF_TRANSACTION element, not under the application-level
                            // attachments.
                            if (p_to.p4RequestToRegistrar.transactionDetails[intCtr].recAttachments != null)
                            {
                                // A null recAttachments on a request leaves out that request's
                                // RECORDATTACHEMENTS element. An empty array writes an empty one.
                                XmlNode docNodeTransactionDetailsRecord = docXF.CreateElement("RECORDATTACHEMENTS");
                                docNodeTransactionDetailsList.AppendChild(docNodeTransactionDetailsRecord);

                                // intCtrSub indexes the attachments of request intCtr. The outer
                                // counter must not be reused here.
                                for (int intCtrSub = 0; intCtrSub < p_to.p4RequestToRegistrar.transactionDetails[intCtr].recAttachments.Length; intCtrSub++)
                                {
                                    // For a request at index 1 with two attachments, intCtrSub
                                    // runs through 0 and 1, and both RECORDATTACHMENT elements go
                                    // under the wrapper of request 1 only.
                                    XmlNode docNodeTransactionDetailsRecordList = docXF.CreateElement("RECORDATTACHMENT");
                                    docNodeTransactionDetailsRecord.AppendChild(docNodeTransactionDetailsRecordList);

                                    XmlNode rootDocApplicationUniqueReferenceSub = docXF.CreateElement("FileDescription");
                                    // The four attachment fields follow the same order as the
                                    // application-level attachments: FileDescription,
                                    // FileExtension, FileType and FileField.
                                    rootDocApplicationUniqueReferenceSub.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].recAttachments[intCtrSub].fileDescription));
                                    docNodeTransactionDetailsRecordList.AppendChild(rootDocApplicationUniqueReferenceSub);

                                    rootDocApplicationUniqueReferenceSub = docXF.CreateElement("FileExtension");
                                    rootDocApplicationUniqueReferenceSub.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].recAttachments[intCtrSub].fileExtension));
                                    docNodeTransactionDetailsRecordList.AppendChild(rootDocApplicationUniqueReferenceSub);

                                    rootDocApplicationUniqueReferenceSub = docXF.CreateElement("FileType");
                                    rootDocApplicationUniqueReferenceSub.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].recAttachments[intCtrSub].fileType));
                                    docNodeTransactionDetailsRecordList.AppendChild(rootDocApplicationUniqueReferenceSub);

                                    rootDocApplicationUniqueReferenceSub = docXF.CreateElement("FileField");
                                    rootDocApplicationUniqueReferenceSub.AppendChild(docXF.CreateTextNode(p_to.p4RequestToRegistrar.transactionDetails[intCtr].recAttachments[intCtrSub].fileField));
                                    docNodeTransactionDetailsRecordList.AppendChild(rootDocApplicationUniqueReferenceSub);
                                }
                            }
                        }
                    }
                }
                
                // The path is plain concatenation, so p_batchFolderName must already end with a
                // directory separator. For example, "C:\Batch\" + "1001" + "_" + 2 gives
                // "C:\Batch\1001_2.xml". The p_listIndex suffix keeps files from several objects
                // in one batch apart; reusing an index replaces the earlier file.
                docXF.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex + ".xml");
            }
            catch (Exception ex)
            {
                // The local log is written first so the failure is recorded even when the web
                // service below cannot be reached.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The service report sits in its own try. A failure there, such as a network
                // error, is swallowed and cannot replace the original exception that is rethrown
                // below.
                try
                {
                    // A new client is created for each failure. Its connection settings come from
                    // the way the client type is set up, not from anything in this method.
                    ApplicationServicesSoapClient appClient = new ApplicationServicesSoapClient();
                    // This sets TLS 1.2 for the whole process, not just this client. It takes
                    // effect here because the connection only opens on the call below.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The service message adds the exception type and stack trace, which the local
                    // log above leaves out. The third argument is passed as an empty string.
                    appClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                { }
                // A bare throw rethrows the original exception with its stack trace intact. The
                // caller therefore sees the failure from building or saving the file, not from the
                // logging code.
                throw;
            }
        }
        #endregion
    }
}

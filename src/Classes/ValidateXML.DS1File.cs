/*
 * Turns one new-design filing and its batch header into an XML document and saves it as a file of
 * its own. CreateDS1XMLFile builds the whole tree in memory with XmlDocument. Elements go to their
 * parents in a fixed order: first a BatchDetails block read from the BatchObject, then a
 * D1NewDesign block read from the D1NewDesignObject. D1NewDesign holds the applicants, priorities,
 * address for service, five lodged flags, the D2, D4, D6 and D8 sections and the filing-level
 * attachments. Optional values and whole sections are skipped when null, booleans become "1" or
 * "0", and drawing images pass through imageToByteArray before they become text. On any exception
 * the method writes the local error log, tries to report the error to a web service and then
 * rethrows.
 */
using System;
using System.Xml;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        /// <summary>
        /// Builds one XML file for a single new design filing and saves it in the batch folder. The
        /// file name is plain concatenation, so p_batchFolderName must already end with a path
        /// separator. For example, folder "C:\Batches\", batch "B100" and index 2 give
        /// "C:\Batches\B100_2.xml". Any exception is logged and reported, then rethrown to the
        /// caller. On failure no file is written, because Save is the last
        /// step.
        /// </summary>
        private void CreateDS1XMLFile(string p_batchFolderName, string p_batchNumber, D1NewDesignObject p_to, BatchObject p_bo, int p_listIndex)
        {
            // Building the tree and saving it share one try block. An exception from any element,
            // from imageToByteArray or from Save therefore reaches the single catch below. A null
            // p_bo or p_to throws on its first member access and is handled there like any other
            // failure.
            try
            {
                #region Create XML and populate it with data
                // Child elements appear in the file in the order they are appended. Reordering the
                // blocks below changes the element order in the output.
                XmlDocument doc = new XmlDocument();

                //Create a node
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The declaration must be appended before the root element, because an XML
                // declaration is only valid as the first node of the document.
                doc.AppendChild(docNode);

                //Create a node
                XmlNode root = doc.CreateElement("D1NEWDESIGN_BATCH");
                // A document may have only one root element. Every other node must hang under
                // D1NEWDESIGN_BATCH.
                doc.AppendChild(root);

                    //Create a node
                    XmlNode batchDetails = doc.CreateElement("BatchDetails");
                    // BatchDetails is attached to root before it has any children. AppendChild
                    // links nodes by reference, so children added to batchDetails later still
                    // appear under root in the saved file.
                    root.AppendChild(batchDetails);

                        //Create a node
                        if (p_bo.batchNumber != null)
                        {
                            // Optional batch fields are written only when not null. An empty
                            // string still produces an empty element.
                            XmlNode batchNumber = doc.CreateElement("BatchNumber");
                            // CreateTextNode keeps the raw string. The writer escapes characters
                            // such as & and < when Save runs, so batch values need no escaping
                            // before they are passed in.
                            batchNumber.AppendChild(doc.CreateTextNode(p_bo.batchNumber));
                            // Every node here is created by doc and attached to a parent in the
                            // same document. A node created by a different XmlDocument would be
                            // rejected by AppendChild.
                            batchDetails.AppendChild(batchNumber);
                        }

                        //Create a node
                        if (p_bo.uniqueCode != null)
                        {
                            // UniqueCode follows BatchNumber whether or not BatchNumber was
                            // written. The position of a child inside BatchDetails therefore
                            // shifts with the optional fields, and only its tag name identifies
                            // it.
                            XmlNode uniqueCode = doc.CreateElement("UniqueCode");
                            uniqueCode.AppendChild(doc.CreateTextNode(p_bo.uniqueCode));
                            batchDetails.AppendChild(uniqueCode);
                        }

                        //Create a node
                        if (p_bo.userAccount != null)
                        {
                            // In this method UserAccount is copied from the batch object.
                            // GlobalVariables.userAccount is read only for the remote error report
                            // in the catch.
                            XmlNode userAccount = doc.CreateElement("UserAccount");
                            userAccount.AppendChild(doc.CreateTextNode(p_bo.userAccount));
                            batchDetails.AppendChild(userAccount);
                        }


                        //Create a node
                        XmlNode recordCount = doc.CreateElement("RecordCount");
                        // Each file holds exactly one D1NewDesign, so the count is fixed at "1"
                        // and not taken from the batch object.
                        recordCount.AppendChild(doc.CreateTextNode("1"));
                        // RecordCount sits between the optional fields and is the first child of
                        // BatchDetails that is always present.
                        batchDetails.AppendChild(recordCount);

                        //Create a node
                        XmlNode estimatedBatchCost = doc.CreateElement("EstimatedBatchCost");
                        // Unlike its neighbours, EstimatedBatchCost has no null check, so the
                        // element is always emitted.
                        estimatedBatchCost.AppendChild(doc.CreateTextNode(p_bo.estimatedBatchCost));
                        // EstimatedBatchCost goes straight to CreateTextNode, so it reaches this
                        // method as text. Any number formatting is done by whoever fills the batch
                        // object.
                        batchDetails.AppendChild(estimatedBatchCost);

                        //Create a node
                        if (p_bo.paymentMethod != null)
                        {
                            // The full BatchDetails order is BatchNumber, UniqueCode, UserAccount,
                            // RecordCount, EstimatedBatchCost, PaymentMethod, CreationDate, and
                            // any optional one that is null is missing. For example, a batch with
                            // only paymentMethod set gives RecordCount, EstimatedBatchCost,
                            // PaymentMethod.
                            XmlNode paymentMethod = doc.CreateElement("PaymentMethod");
                            paymentMethod.AppendChild(doc.CreateTextNode(p_bo.paymentMethod));
                            batchDetails.AppendChild(paymentMethod);
                        }

                        //Create a node
                        if (p_bo.creationDate != null)
                        {
                            // CreationDate is copied without parsing or reformatting, so the date
                            // format in the file is whatever string the caller stored.
                            XmlNode creationDate = doc.CreateElement("CreationDate");
                            creationDate.AppendChild(doc.CreateTextNode(p_bo.creationDate));
                            batchDetails.AppendChild(creationDate);
                        }

                    //Create a node
                    XmlNode d1NewDesign = doc.CreateElement("D1NewDesign");
                    // D1NewDesign is the second child of root and is always written. Even when
                    // every reference field of p_to is null, it still holds the five lodged flags,
                    // each set from its boolean.
                    root.AppendChild(d1NewDesign);

                        //Create a node
                        if (p_to.uniqueReference != null)
                        {
                            // UniqueReference, when present, is the first child of D1NewDesign.
                            // The file name uses only the batch number and the list index, so
                            // inside the file the filing is identified only by this element.
                            XmlNode uniqueReference = doc.CreateElement("UniqueReference");
                            uniqueReference.AppendChild(doc.CreateTextNode(p_to.uniqueReference));
                            d1NewDesign.AppendChild(uniqueReference);
                        }

                        //Create a node
                        if (p_to.applicant != null)
                        {
                            // A null applicant array leaves out APPLICANTS entirely. An empty
                            // array still writes an empty APPLICANTS element.
                            XmlNode applicants = doc.CreateElement("APPLICANTS");
                            // Applicants are written in array order, so the position of each
                            // APPLICANT inside APPLICANTS matches its index in p_to.applicant.
                            d1NewDesign.AppendChild(applicants);

                            // A null entry in the array throws NullReferenceException on member
                            // access. That exception is caught below, and no file is saved.
                            for (int i = 0; i < p_to.applicant.Length; i++)
                            {
                                // A new APPLICANT node is created on each pass. AppendChild on a
                                // node that is already in the tree moves it from its old place, so
                                // reusing one node would leave a single applicant instead of
                                // adding one per entry.
                                XmlNode applicant = doc.CreateElement("APPLICANT");
                                applicants.AppendChild(applicant);

                                // Applicant fields are written without null checks, so every
                                // APPLICANT always has all eight child elements in this fixed
                                // order.
                                XmlNode applicantName = doc.CreateElement("Name");
                                // Name, Address, CountryCode, ZIPCode, Town, Phone, Fax and Email
                                // appear again with the same tags and in the same order under
                                // ADDRESSFORSERVICE, APPLICANTSSUBSTITUTED and ASSIGNEES.
                                applicantName.AppendChild(doc.CreateTextNode(p_to.applicant[i].name));
                                applicant.AppendChild(applicantName);

                                XmlNode applicantAddress = doc.CreateElement("Address");
                                applicantAddress.AppendChild(doc.CreateTextNode(p_to.applicant[i].address));
                                applicant.AppendChild(applicantAddress);

                                XmlNode applicantCountryCode = doc.CreateElement("CountryCode");
                                // CountryCode is copied as text. This method does no lookup or
                                // validation against any list of codes.
                                applicantCountryCode.AppendChild(doc.CreateTextNode(p_to.applicant[i].countryCode));
                                applicant.AppendChild(applicantCountryCode);

                                XmlNode applicantZIPCode = doc.CreateElement("ZIPCode");
                                // ZIPCode keeps the caller's string, so a value like 01234 keeps
                                // its leading zero. No numeric conversion takes place.
                                applicantZIPCode.AppendChild(doc.CreateTextNode(p_to.applicant[i].zipCode));
                                applicant.AppendChild(applicantZIPCode);

                                XmlNode applicantTown = doc.CreateElement("Town");
                                applicantTown.AppendChild(doc.CreateTextNode(p_to.applicant[i].town));
                                applicant.AppendChild(applicantTown);

                                XmlNode applicantPhone = doc.CreateElement("Phone");
                                // Phone, Fax and Email are written for every applicant. The
                                // content of each element depends only on the string that the
                                // applicant object holds.
                                applicantPhone.AppendChild(doc.CreateTextNode(p_to.applicant[i].phone));
                                applicant.AppendChild(applicantPhone);

                                XmlNode applicantFax = doc.CreateElement("Fax");
                                applicantFax.AppendChild(doc.CreateTextNode(p_to.applicant[i].fax));
                                applicant.AppendChild(applicantFax);

                                XmlNode applicantEmail = doc.CreateElement("Email");
                                applicantEmail.AppendChild(doc.CreateTextNode(p_to.applicant[i].email));
                                applicant.AppendChild(applicantEmail);

                                // The boolean is serialised as "1" or "0" rather than true/false.
                                // The element is present in both cases.
                                if (p_to.applicant[i].displayOwnCountry)
                                {
                                    // Both branches build an element with the same name and differ
                                    // only in its text. DisplayOwnCountry is therefore always the
                                    // ninth and last child of APPLICANT.
                                    XmlNode displayOwnCountry = doc.CreateElement("DisplayOwnCountry");
                                    displayOwnCountry.AppendChild(doc.CreateTextNode("1"));
                                    applicant.AppendChild(displayOwnCountry);
                                }
                                else
                                {
                                    XmlNode displayOwnCountry = doc.CreateElement("DisplayOwnCountry");
                                    displayOwnCountry.AppendChild(doc.CreateTextNode("0"));
                                    applicant.AppendChild(displayOwnCountry);
                                }
                            }
                        }

                        //Create a node
                        if (p_to.designType != null)
                        {
                            // DesignType, InternationalClassificationNumber, Articles and
                            // ReleaseDate follow APPLICANTS in that order. Each is skipped on null
                            // without affecting the others.
                            XmlNode designType = doc.CreateElement("DesignType");
                            designType.AppendChild(doc.CreateTextNode(p_to.designType));
                            d1NewDesign.AppendChild(designType);
                        }

                        //Create a node
                        if (p_to.internationalClassificationNumber != null)
                        {
                            // The classification number is a string, so a value such as 02.01
                            // keeps its dot and leading zero exactly as stored.
                            XmlNode internationalClassificationNumber = doc.CreateElement("InternationalClassificationNumber");
                            internationalClassificationNumber.AppendChild(doc.CreateTextNode(p_to.internationalClassificationNumber));
                            d1NewDesign.AppendChild(internationalClassificationNumber);
                        }

                        //Create a node
                        if (p_to.articles != null)
                        {
                            // Articles is written as one text value. Any list inside the string is
                            // not split into separate elements.
                            XmlNode articles = doc.CreateElement("Articles");
                            articles.AppendChild(doc.CreateTextNode(p_to.articles));
                            d1NewDesign.AppendChild(articles);
                        }

                        //Create a node
                        if (p_to.releaseDate != null)
                        {
                            // ReleaseDate, like CreationDate, passes through as a string with no
                            // date parsing.
                            XmlNode releaseDate = doc.CreateElement("ReleaseDate");
                            releaseDate.AppendChild(doc.CreateTextNode(p_to.releaseDate));
                            d1NewDesign.AppendChild(releaseDate);
                        }

                        //Create a node
                        if (p_to.priority != null)
                        {
                            // PRIORITIES follows the same rule as APPLICANTS. It is left out when
                            // the array is null and written empty when the array is empty.
                            XmlNode priorities = doc.CreateElement("PRIORITIES");
                            // Each PRIORITY gets five children in a fixed order: PriorityNo,
                            // PriorityCountry, PriorityDate, PriorityType, Restrictions. None of
                            // them is checked for null.
                            d1NewDesign.AppendChild(priorities);

                            // A null entry in p_to.priority throws on the first member access
                            // below. That ends the whole build through the catch, and no file is
                            // saved.
                            for (int i = 0; i < p_to.priority.Length; i++)
                            {
                                // Priorities keep array order, so index 0 becomes the first
                                // PRIORITY inside PRIORITIES.
                                XmlNode priority = doc.CreateElement("PRIORITY");
                                priorities.AppendChild(priority);

                                XmlNode priorityNo = doc.CreateElement("PriorityNo");
                                priorityNo.AppendChild(doc.CreateTextNode(p_to.priority[i].priorityNo));
                                priority.AppendChild(priorityNo);

                                XmlNode priorityCountry = doc.CreateElement("PriorityCountry");
                                priorityCountry.AppendChild(doc.CreateTextNode(p_to.priority[i].priorityCountry));
                                priority.AppendChild(priorityCountry);

                                XmlNode priorityDate = doc.CreateElement("PriorityDate");
                                // PriorityDate is written exactly as stored on the priority entry,
                                // with no date conversion.
                                priorityDate.AppendChild(doc.CreateTextNode(p_to.priority[i].priorityDate));
                                priority.AppendChild(priorityDate);

                                XmlNode priorityType = doc.CreateElement("PriorityType");
                                priorityType.AppendChild(doc.CreateTextNode(p_to.priority[i].priorityType));
                                priority.AppendChild(priorityType);

                                XmlNode restrictions = doc.CreateElement("Restrictions");
                                // Restrictions is always the last child of PRIORITY and is written
                                // for every entry.
                                restrictions.AppendChild(doc.CreateTextNode(p_to.priority[i].restrictions));
                                priority.AppendChild(restrictions);
                            }
                        }

                        //Create a node
                        if (p_to.addressForService != null)
                        {
                            // The address for service is a single object, not an array. When
                            // present it always gets all eight child elements.
                            XmlNode addressForService = doc.CreateElement("ADDRESSFORSERVICE");
                            // ADDRESSFORSERVICE follows PRIORITIES and comes before the lodged
                            // flags inside D1NewDesign.
                            d1NewDesign.AppendChild(addressForService);

                            XmlNode serviceName = doc.CreateElement("Name");
                            // addressForService supplies the same eight fields as an applicant,
                            // but there is no DisplayOwnCountry element here.
                            serviceName.AppendChild(doc.CreateTextNode(p_to.addressForService.name));
                            addressForService.AppendChild(serviceName);

                            XmlNode serviceAddress = doc.CreateElement("Address");
                            serviceAddress.AppendChild(doc.CreateTextNode(p_to.addressForService.address));
                            addressForService.AppendChild(serviceAddress);

                            XmlNode serviceCountryCode = doc.CreateElement("CountryCode");
                            serviceCountryCode.AppendChild(doc.CreateTextNode(p_to.addressForService.countryCode));
                            addressForService.AppendChild(serviceCountryCode);

                            XmlNode serviceZIPCode = doc.CreateElement("ZIPCode");
                            serviceZIPCode.AppendChild(doc.CreateTextNode(p_to.addressForService.zipCode));
                            addressForService.AppendChild(serviceZIPCode);

                            XmlNode serviceTown = doc.CreateElement("Town");
                            serviceTown.AppendChild(doc.CreateTextNode(p_to.addressForService.town));
                            addressForService.AppendChild(serviceTown);

                            XmlNode servicePhone = doc.CreateElement("Phone");
                            servicePhone.AppendChild(doc.CreateTextNode(p_to.addressForService.phone));
                            addressForService.AppendChild(servicePhone);

                            XmlNode serviceFax = doc.CreateElement("Fax");
                            serviceFax.AppendChild(doc.CreateTextNode(p_to.addressForService.fax));
                            addressForService.AppendChild(serviceFax);

                            XmlNode serviceEmail = doc.CreateElement("Email");
                            serviceEmail.AppendChild(doc.CreateTextNode(p_to.addressForService.email));
                            addressForService.AppendChild(serviceEmail);
                        }

                        //Create a node
                        if (p_to.d2RegisterLodged)
                        {
                            // The D2, D3, D4, D6 and D8 lodged flags are always written as "1" or
                            // "0". They are written even when the matching section object below is
                            // null, so a flag and its section can disagree.
                            XmlNode d2RegisterLodged = doc.CreateElement("D2RegisterLodged");
                            // The flags are emitted in a fixed order: D2, D3, D4, D6, D8.
                            // D3DeclarationLodged is the only flag with no matching section
                            // element anywhere in this method.
                            d2RegisterLodged.AppendChild(doc.CreateTextNode("1"));
                            d1NewDesign.AppendChild(d2RegisterLodged);
                        }
                        else
                        {
                            XmlNode d2RegisterLodged = doc.CreateElement("D2RegisterLodged");
                            d2RegisterLodged.AppendChild(doc.CreateTextNode("0"));
                            d1NewDesign.AppendChild(d2RegisterLodged);
                        }

                        // Example: a filing where only d3DeclarationLodged and d6DefinitiveLodged
                        // are true gives the five flags 0, 1, 0, 1, 0 in output order.
                        if (p_to.d3DeclarationLodged)
                        {
                            XmlNode d3DeclarationLodged = doc.CreateElement("D3DeclarationLodged");
                            d3DeclarationLodged.AppendChild(doc.CreateTextNode("1"));
                            d1NewDesign.AppendChild(d3DeclarationLodged);
                        }
                        else
                        {
                            XmlNode d3DeclarationLodged = doc.CreateElement("D3DeclarationLodged");
                            d3DeclarationLodged.AppendChild(doc.CreateTextNode("0"));
                            d1NewDesign.AppendChild(d3DeclarationLodged);
                        }

                        // Each flag is a plain bool read once from p_to. It has no third value,
                        // and the element is never left out.
                        if (p_to.d4RequestToRegistrarLodged)
                        {
                            XmlNode d4RequestToRegistrarLodged = doc.CreateElement("D4RequestToRegistrarLodged");
                            d4RequestToRegistrarLodged.AppendChild(doc.CreateTextNode("1"));
                            d1NewDesign.AppendChild(d4RequestToRegistrarLodged);
                        }
                        else
                        {
                            XmlNode d4RequestToRegistrarLodged = doc.CreateElement("D4RequestToRegistrarLodged");
                            d4RequestToRegistrarLodged.AppendChild(doc.CreateTextNode("0"));
                            d1NewDesign.AppendChild(d4RequestToRegistrarLodged);
                        }

                        // D6DefinitiveLodged comes before RepresentationPages and NumberOfSheets.
                        // The D6DefinitiveStatement section itself appears much later, after
                        // D4RequestToRegistrar.
                        if (p_to.d6DefinitiveLodged)
                        {
                            XmlNode d6DefinitiveLodged = doc.CreateElement("D6DefinitiveLodged");
                            d6DefinitiveLodged.AppendChild(doc.CreateTextNode("1"));
                            d1NewDesign.AppendChild(d6DefinitiveLodged);
                        }
                        else
                        {
                            XmlNode d6DefinitiveLodged = doc.CreateElement("D6DefinitiveLodged");
                            d6DefinitiveLodged.AppendChild(doc.CreateTextNode("0"));
                            d1NewDesign.AppendChild(d6DefinitiveLodged);
                        }

                        // D8PublicationLodged is the last flag. After it come the page and sheet
                        // counts, and then the section elements.
                        if (p_to.d8PublicationLodged)
                        {
                            XmlNode d8PublicationLodged = doc.CreateElement("D8PublicationLodged");
                            d8PublicationLodged.AppendChild(doc.CreateTextNode("1"));
                            d1NewDesign.AppendChild(d8PublicationLodged);
                        }
                        else
                        {
                            XmlNode d8PublicationLodged = doc.CreateElement("D8PublicationLodged");
                            d8PublicationLodged.AppendChild(doc.CreateTextNode("0"));
                            d1NewDesign.AppendChild(d8PublicationLodged);
                        }

                        //Create a node
                        if (p_to.representationPages != null)
                        {
                            // RepresentationPages and NumberOfSheets are strings and are copied as
                            // text without parsing.
                            XmlNode representationPages = doc.CreateElement("RepresentationPages");
                            // RepresentationPages and NumberOfSheets are each tested for null on
                            // their own, so either can appear without the other.
                            representationPages.AppendChild(doc.CreateTextNode(p_to.representationPages));
                            d1NewDesign.AppendChild(representationPages);
                        }

                        //Create a node
                        if (p_to.numberOfSheets != null)
                        {
                            // NumberOfSheets is the last simple child before the section elements
                            // begin with D2Register.
                            XmlNode numberOfSheets = doc.CreateElement("NumberOfSheets");
                            numberOfSheets.AppendChild(doc.CreateTextNode(p_to.numberOfSheets));
                            d1NewDesign.AppendChild(numberOfSheets);
                        }

                        //Create a node
                        if (p_to.d2Register != null)
                        {
                            // D2Register is written when the object exists. Its two child lists
                            // are each optional and independently left out when null.
                            XmlNode d2Register = doc.CreateElement("D2Register");
                            // A d2Register whose two lists are both null still produces a
                            // D2Register element with no children.
                            d1NewDesign.AppendChild(d2Register);

                            //Create a node
                            if (p_to.d2Register.applicantSubstituted != null)
                            {
                                // Substituted applicants use the same child layout as APPLICANT
                                // above, but without DisplayOwnCountry.
                                XmlNode applicantSubstituted = doc.CreateElement("APPLICANTSSUBSTITUTED");
                                // When both lists exist, APPLICANTSSUBSTITUTED is written before
                                // ASSIGNEES.
                                d2Register.AppendChild(applicantSubstituted);

                                // A null entry in applicantSubstituted throws on member access and
                                // aborts the whole file, just as in the main applicant loop.
                                for (int i = 0; i < p_to.d2Register.applicantSubstituted.Length; i++)
                                {
                                    // The APPLICANT tag is used again here. A main applicant and a
                                    // substituted one differ only by their parent element,
                                    // APPLICANTS or APPLICANTSSUBSTITUTED.
                                    XmlNode applicant = doc.CreateElement("APPLICANT");
                                    applicantSubstituted.AppendChild(applicant);

                                    XmlNode applicantName = doc.CreateElement("Name");
                                    applicantName.AppendChild(doc.CreateTextNode(p_to.d2Register.applicantSubstituted[i].name));
                                    applicant.AppendChild(applicantName);

                                    XmlNode applicantAddress = doc.CreateElement("Address");
                                    applicantAddress.AppendChild(doc.CreateTextNode(p_to.d2Register.applicantSubstituted[i].address));
                                    applicant.AppendChild(applicantAddress);

                                    XmlNode applicantCountryCode = doc.CreateElement("CountryCode");
                                    applicantCountryCode.AppendChild(doc.CreateTextNode(p_to.d2Register.applicantSubstituted[i].countryCode));
                                    applicant.AppendChild(applicantCountryCode);

                                    XmlNode applicantZIPCode = doc.CreateElement("ZIPCode");
                                    applicantZIPCode.AppendChild(doc.CreateTextNode(p_to.d2Register.applicantSubstituted[i].zipCode));
                                    applicant.AppendChild(applicantZIPCode);

                                    XmlNode applicantTown = doc.CreateElement("Town");
                                    applicantTown.AppendChild(doc.CreateTextNode(p_to.d2Register.applicantSubstituted[i].town));
                                    applicant.AppendChild(applicantTown);

                                    XmlNode applicantPhone = doc.CreateElement("Phone");
                                    applicantPhone.AppendChild(doc.CreateTextNode(p_to.d2Register.applicantSubstituted[i].phone));
                                    applicant.AppendChild(applicantPhone);

                                    XmlNode applicantFax = doc.CreateElement("Fax");
                                    applicantFax.AppendChild(doc.CreateTextNode(p_to.d2Register.applicantSubstituted[i].fax));
                                    applicant.AppendChild(applicantFax);

                                    XmlNode applicantEmail = doc.CreateElement("Email");
                                    applicantEmail.AppendChild(doc.CreateTextNode(p_to.d2Register.applicantSubstituted[i].email));
                                    applicant.AppendChild(applicantEmail);
                                }
                            }

                            //Create a node
                            if (p_to.d2Register.assignees != null)
                            {
                                // ASSIGNEES holds ASSIGNEE children with the same eight-field
                                // layout as a substituted applicant.
                                XmlNode assignees = doc.CreateElement("ASSIGNEES");
                                d2Register.AppendChild(assignees);

                                // Assignees keep array order. An empty array leaves ASSIGNEES with
                                // no children, and a null entry throws on member access.
                                for (int i = 0; i < p_to.d2Register.assignees.Length; i++)
                                {
                                    XmlNode assignee = doc.CreateElement("ASSIGNEE");
                                    assignees.AppendChild(assignee);

                                    XmlNode assigneeName = doc.CreateElement("Name");
                                    assigneeName.AppendChild(doc.CreateTextNode(p_to.d2Register.assignees[i].name));
                                    assignee.AppendChild(assigneeName);

                                    XmlNode assigneeAddress = doc.CreateElement("Address");
                                    assigneeAddress.AppendChild(doc.CreateTextNode(p_to.d2Register.assignees[i].address));
                                    assignee.AppendChild(assigneeAddress);

                                    XmlNode assigneeCountryCode = doc.CreateElement("CountryCode");
                                    assigneeCountryCode.AppendChild(doc.CreateTextNode(p_to.d2Register.assignees[i].countryCode));
                                    assignee.AppendChild(assigneeCountryCode);

                                    XmlNode assigneeZIPCode = doc.CreateElement("ZIPCode");
                                    assigneeZIPCode.AppendChild(doc.CreateTextNode(p_to.d2Register.assignees[i].zipCode));
                                    assignee.AppendChild(assigneeZIPCode);

                                    XmlNode assigneeTown = doc.CreateElement("Town");
                                    assigneeTown.AppendChild(doc.CreateTextNode(p_to.d2Register.assignees[i].town));
                                    assignee.AppendChild(assigneeTown);

                                    XmlNode assigneePhone = doc.CreateElement("Phone");
                                    assigneePhone.AppendChild(doc.CreateTextNode(p_to.d2Register.assignees[i].phone));
                                    assignee.AppendChild(assigneePhone);

                                    XmlNode assigneeFax = doc.CreateElement("Fax");
                                    assigneeFax.AppendChild(doc.CreateTextNode(p_to.d2Register.assignees[i].fax));
                                    assignee.AppendChild(assigneeFax);

                                    XmlNode assigneeEmail = doc.CreateElement("Email");
                                    assigneeEmail.AppendChild(doc.CreateTextNode(p_to.d2Register.assignees[i].email));
                                    assignee.AppendChild(assigneeEmail);
                                }
                            }
                        }

                        //Create a node
                        if (p_to.d4RequestToRegistrar != null)
                        {
                            // REQUESTS is always written once D4RequestToRegistrar exists, even
                            // when it has no transactions.
                            XmlNode d4RequestToRegistrar = doc.CreateElement("D4RequestToRegistrar");
                            // D4RequestToRegistrar comes after D2Register in D1NewDesign, and
                            // REQUESTS is its only child.
                            d1NewDesign.AppendChild(d4RequestToRegistrar);

                            //Create a node
                            XmlNode requests = doc.CreateElement("REQUESTS");
                            // REQUESTS is attached before the loop condition is first tested. That
                            // is why it exists even when no transaction is written.
                            d4RequestToRegistrar.AppendChild(requests);

                            // The null test in the loop condition stops the loop from running when
                            // transactionDetails is null. That leaves REQUESTS empty.
                            for (int i = 0; p_to.d4RequestToRegistrar.transactionDetails != null && i < p_to.d4RequestToRegistrar.transactionDetails.Length; i++)
                            {
                                if (p_to.d4RequestToRegistrar.transactionDetails != null)
                                {
                                    // One DETAILS_OF_TRANSACTION is written per transaction, in
                                    // array order. A null entry in transactionDetails throws on
                                    // the next member access.
                                    XmlNode detailOfTransaction = doc.CreateElement("DETAILS_OF_TRANSACTION");
                                    requests.AppendChild(detailOfTransaction);

                                    XmlNode section = doc.CreateElement("Section");
                                    // DETAILS_OF_TRANSACTION has eight fixed children in this
                                    // order: Section, Regulation, TransactionCode, Description,
                                    // UseOwnDescription, DescriptionForDisplay, EffectiveDate,
                                    // EstimatedFee. RECORDATTACHEMENTS is added last when present.
                                    section.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].section));
                                    detailOfTransaction.AppendChild(section);

                                    XmlNode regulation = doc.CreateElement("Regulation");
                                    regulation.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].regulation));
                                    detailOfTransaction.AppendChild(regulation);

                                    XmlNode transactionCode = doc.CreateElement("TransactionCode");
                                    transactionCode.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].transactionCode));
                                    detailOfTransaction.AppendChild(transactionCode);

                                    XmlNode description = doc.CreateElement("Description");
                                    // The element is named Description, but its value comes from
                                    // the transDescription member.
                                    description.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].transDescription));
                                    detailOfTransaction.AppendChild(description);

                                    // The flag is written as "1" or "0". Description and
                                    // DescriptionForDisplay are both always emitted regardless of
                                    // it.
                                    if (p_to.d4RequestToRegistrar.transactionDetails[i].useOwnDescription)
                                    {
                                        XmlNode useOwnDescription = doc.CreateElement("UseOwnDescription");
                                        useOwnDescription.AppendChild(doc.CreateTextNode("1"));
                                        detailOfTransaction.AppendChild(useOwnDescription);
                                    }
                                    else
                                    {
                                        XmlNode useOwnDescription = doc.CreateElement("UseOwnDescription");
                                        useOwnDescription.AppendChild(doc.CreateTextNode("0"));
                                        detailOfTransaction.AppendChild(useOwnDescription);
                                    }

                                    XmlNode descriptionForDisplay = doc.CreateElement("DescriptionForDisplay");
                                    descriptionForDisplay.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].descriptionForDisplay));
                                    detailOfTransaction.AppendChild(descriptionForDisplay);

                                    // EffectiveDate passes through as stored, with no date
                                    // parsing.
                                    XmlNode effectiveDate = doc.CreateElement("EffectiveDate");
                                    effectiveDate.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].effectiveDate));
                                    detailOfTransaction.AppendChild(effectiveDate);

                                    // EstimatedFee is a string on each transaction and is separate
                                    // from the batch-level EstimatedBatchCost. Nothing here adds
                                    // fees together or compares them with the batch cost.
                                    XmlNode estimatedFee = doc.CreateElement("EstimatedFee");
                                    estimatedFee.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].estimatedFee));
                                    detailOfTransaction.AppendChild(estimatedFee);


                                    //Create a node
                                    if (p_to.d4RequestToRegistrar.transactionDetails[i].recAttachments != null)
                                    {
                                        // Element names such as RECORDATTACHEMENTS are emitted
                                        // exactly as spelled. Changing the spelling changes the
                                        // file format that readers of this file match on.
                                        XmlNode recordAttachemnts = doc.CreateElement("RECORDATTACHEMENTS");
                                        detailOfTransaction.AppendChild(recordAttachemnts);

                                        // Attachments are nested per transaction here. The D6 and
                                        // filing-level attachment lists below are separate lists.
                                        for (int j = 0; j < p_to.d4RequestToRegistrar.transactionDetails[i].recAttachments.Length; j++)
                                        {
                                            // The inner loop uses j so that i still points at the
                                            // current transaction. Each attachment is read as
                                            // transactionDetails[i].recAttachments[j]. For
                                            // example, the second attachment of the first
                                            // transaction is [0] and then [1].
                                            XmlNode recordAttachement = doc.CreateElement("RECORDATTACHMENT");
                                            recordAttachemnts.AppendChild(recordAttachement);

                                            // Each RECORDATTACHMENT holds FileDescription,
                                            // FileExtension, FileType and FileField in that order.
                                            // The D6 and filing-level attachment lists use the
                                            // same four fields.
                                            XmlNode fileDesc = doc.CreateElement("FileDescription");
                                            fileDesc.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].recAttachments[j].fileDescription));
                                            recordAttachement.AppendChild(fileDesc);

                                            XmlNode fileExt = doc.CreateElement("FileExtension");
                                            fileExt.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].recAttachments[j].fileExtension));
                                            recordAttachement.AppendChild(fileExt);

                                            XmlNode fileType = doc.CreateElement("FileType");
                                            fileType.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].recAttachments[j].fileType));
                                            recordAttachement.AppendChild(fileType);

                                            XmlNode fileField = doc.CreateElement("FileField");
                                            // FileField is taken directly from the attachment as
                                            // text. Drawing image data, by contrast, goes through
                                            // imageToByteArray first.
                                            fileField.AppendChild(doc.CreateTextNode(p_to.d4RequestToRegistrar.transactionDetails[i].recAttachments[j].fileField));
                                            recordAttachement.AppendChild(fileField);
                                        }
                                    }
                                }
                            }
                        }

                        //Create a node
                        if (p_to.d6DefinitiveStatement != null)
                        {
                            // D6DefinitiveStatement follows D4RequestToRegistrar. Its children are
                            // DefinitiveStatement and ExplanatoryStatement when non-null, then
                            // DRAWINGS, then RECORDATTACHEMENTS when non-null.
                            XmlNode d6DefinitiveStatement = doc.CreateElement("D6DefinitiveStatement");
                            d1NewDesign.AppendChild(d6DefinitiveStatement);

                            //Create a node
                            if (p_to.d6DefinitiveStatement.definitiveStatement != null)
                            {
                                XmlNode definitiveStatement = doc.CreateElement("DefinitiveStatement");
                                definitiveStatement.AppendChild(doc.CreateTextNode(p_to.d6DefinitiveStatement.definitiveStatement));
                                d6DefinitiveStatement.AppendChild(definitiveStatement);
                            }

                            //Create a node
                            if (p_to.d6DefinitiveStatement.explanatoryStatement != null)
                            {
                                // ExplanatoryStatement does not depend on DefinitiveStatement, so
                                // either can appear alone.
                                XmlNode explanatoryStatement = doc.CreateElement("ExplanatoryStatement");
                                explanatoryStatement.AppendChild(doc.CreateTextNode(p_to.d6DefinitiveStatement.explanatoryStatement));
                                d6DefinitiveStatement.AppendChild(explanatoryStatement);
                            }

                            //Create a node
                            XmlNode drawings = doc.CreateElement("DRAWINGS");
                            // DRAWINGS is written unconditionally once the D6 section exists. A
                            // null or empty drawings array leaves it with no children.
                            d6DefinitiveStatement.AppendChild(drawings);

                            if (p_to.d6DefinitiveStatement.drawings != null)
                            {
                                // Example: a three-entry array whose index 1 is null gives two
                                // DRAWING elements, built from index 0 and index 2 in that order.
                                for (int i = 0; i < p_to.d6DefinitiveStatement.drawings.Length; i++)
                                {
                                    // Null drawing entries are skipped, so the number of DRAWING
                                    // elements can be smaller than the array length.
                                    if (p_to.d6DefinitiveStatement.drawings[i] != null)
                                    {
                                        XmlNode drawing = doc.CreateElement("DRAWING");
                                        drawings.AppendChild(drawing);

                                        // The extension is read from the drawing member named
                                        // extenstion.
                                        XmlNode drawingFileExtension = doc.CreateElement("DrawingFileExtension");
                                        drawingFileExtension.AppendChild(doc.CreateTextNode(p_to.d6DefinitiveStatement.drawings[i].extenstion));
                                        drawing.AppendChild(drawingFileExtension);

                                        //Create a node
                                        XmlNode drawingField = doc.CreateElement("DrawingField");
                                        // The image is converted by imageToByteArray and stored as
                                        // the element's text content. The extension above is
                                        // written separately so the reader can tell the format.
                                        drawingField.AppendChild(doc.CreateTextNode(imageToByteArray(p_to.d6DefinitiveStatement.drawings[i].imageData)));
                                        drawing.AppendChild(drawingField);

                                        // DrawingViewDescription is optional and, when present,
                                        // comes after DrawingField.
                                        if (p_to.d6DefinitiveStatement.drawings[i].drawingViewDescription != null)
                                        {
                                            // A drawing without a view description ends after
                                            // DrawingField, so DRAWING has either two or three
                                            // children.
                                            XmlNode drawingViewDescription = doc.CreateElement("DrawingViewDescription");
                                            drawingViewDescription.AppendChild(doc.CreateTextNode(p_to.d6DefinitiveStatement.drawings[i].drawingViewDescription));
                                            drawing.AppendChild(drawingViewDescription);
                                        }
                                    }
                                }
                            }

                            //Create a node
                            if (p_to.d6DefinitiveStatement.recAttachments != null)
                            {
                                // This RECORDATTACHEMENTS list belongs to the D6 section. It sits
                                // inside D6DefinitiveStatement, after DRAWINGS.
                                XmlNode recordAttachements = doc.CreateElement("RECORDATTACHEMENTS");
                                d6DefinitiveStatement.AppendChild(recordAttachements);

                                // Attachment entries are not checked for null the way drawing
                                // entries are, so a null entry here throws on member access.
                                for (int i = 0; i < p_to.d6DefinitiveStatement.recAttachments.Length; i++)
                                {
                                    XmlNode recordAttachement = doc.CreateElement("RECORDATTACHMENT");
                                    recordAttachements.AppendChild(recordAttachement);

                                    XmlNode fileDescription = doc.CreateElement("FileDescription");
                                    fileDescription.AppendChild(doc.CreateTextNode(p_to.d6DefinitiveStatement.recAttachments[i].fileDescription));
                                    recordAttachement.AppendChild(fileDescription);

                                    XmlNode fileExtension = doc.CreateElement("FileExtension");
                                    fileExtension.AppendChild(doc.CreateTextNode(p_to.d6DefinitiveStatement.recAttachments[i].fileExtension));
                                    recordAttachement.AppendChild(fileExtension);

                                    XmlNode fileType = doc.CreateElement("FileType");
                                    fileType.AppendChild(doc.CreateTextNode(p_to.d6DefinitiveStatement.recAttachments[i].fileType));
                                    recordAttachement.AppendChild(fileType);

                                    XmlNode fileField = doc.CreateElement("FileField");
                                    fileField.AppendChild(doc.CreateTextNode(p_to.d6DefinitiveStatement.recAttachments[i].fileField));
                                    recordAttachement.AppendChild(fileField);
                                }
                            }
                        }

                        //Create a node
                        if (p_to.d8Publication != null)
                        {
                            // D8Publication comes after D6DefinitiveStatement and before the
                            // filing-level attachments.
                            XmlNode d8Publication = doc.CreateElement("D8Publication");
                            d1NewDesign.AppendChild(d8Publication);

                            //Create a node
                            if (p_to.d8Publication.designAbstract != null)
                            {
                                // The element is named Abstract, while the member it reads is
                                // designAbstract.
                                XmlNode designAbstract = doc.CreateElement("Abstract");
                                designAbstract.AppendChild(doc.CreateTextNode(p_to.d8Publication.designAbstract));
                                d8Publication.AppendChild(designAbstract);
                            }

                            // DisplayDrawing reflects displayDevice, not whether a drawing exists.
                            if (p_to.d8Publication.displayDevice)
                            {
                                XmlNode displayDrawing = doc.CreateElement("DisplayDrawing");
                                displayDrawing.AppendChild(doc.CreateTextNode("1"));
                                d8Publication.AppendChild(displayDrawing);
                            }
                            else
                            {
                                XmlNode displayDrawing = doc.CreateElement("DisplayDrawing");
                                displayDrawing.AppendChild(doc.CreateTextNode("0"));
                                d8Publication.AppendChild(displayDrawing);
                            }

                            //Create a node
                            if (p_to.d8Publication.displayDevice && p_to.d8Publication.drawing != null)
                            {
                                // DRAWING is written only when displayDevice is true and a drawing
                                // is set. With displayDevice true and drawing null, the output has
                                // DisplayDrawing "1" and no DRAWING. With displayDevice false, any
                                // drawing is left out.
                                XmlNode drawing = doc.CreateElement("DRAWING");
                                d8Publication.AppendChild(drawing);

                                // The single D8 drawing uses the same layout as each D6 DRAWING:
                                // DrawingFileExtension, DrawingField and an optional
                                // DrawingViewDescription.
                                XmlNode drawingFileExtension = doc.CreateElement("DrawingFileExtension");
                                drawingFileExtension.AppendChild(doc.CreateTextNode(p_to.d8Publication.drawing.extenstion));
                                drawing.AppendChild(drawingFileExtension);

                                //Create a node
                                XmlNode drawingField = doc.CreateElement("DrawingField");
                                drawingField.AppendChild(doc.CreateTextNode(imageToByteArray(p_to.d8Publication.drawing.imageData)));
                                drawing.AppendChild(drawingField);

                                if (p_to.d8Publication.drawing.drawingViewDescription != null)
                                {
                                    XmlNode drawingViewDescription = doc.CreateElement("DrawingViewDescription");
                                    drawingViewDescription.AppendChild(doc.CreateTextNode(p_to.d8Publication.drawing.drawingViewDescription));
                                    drawing.AppendChild(drawingViewDescription);
                                }
                            }

                            // DisplayAbstractImage reflects displayAbstractDevice only.
                            if (p_to.d8Publication.displayAbstractDevice)
                            {
                                XmlNode displayAbstractImage = doc.CreateElement("DisplayAbstractImage");
                                displayAbstractImage.AppendChild(doc.CreateTextNode("1"));
                                d8Publication.AppendChild(displayAbstractImage);
                            }
                            else
                            {
                                XmlNode displayAbstractImage = doc.CreateElement("DisplayAbstractImage");
                                displayAbstractImage.AppendChild(doc.CreateTextNode("0"));
                                d8Publication.AppendChild(displayAbstractImage);
                            }

                            //Create a node
                            if (p_to.d8Publication.displayAbstractDevice && p_to.d8Publication.abstractDrawing != null)
                            {
                                // ABSTRACTIMAGE uses the same test as DRAWING. It needs
                                // displayAbstractDevice true and a non-null abstractDrawing, and
                                // the two tests do not affect each other.
                                XmlNode abstractImage = doc.CreateElement("ABSTRACTIMAGE");
                                d8Publication.AppendChild(abstractImage);

                                // The abstract image has its own tag names, AbstractFileExtension
                                // and AbstractField, and no view description element.
                                XmlNode abstractFileExtension = doc.CreateElement("AbstractFileExtension");
                                abstractFileExtension.AppendChild(doc.CreateTextNode(p_to.d8Publication.abstractDrawing.extenstion));
                                abstractImage.AppendChild(abstractFileExtension);

                                //Create a node
                                XmlNode abstractField = doc.CreateElement("AbstractField");
                                // abstractDrawing.imageData is converted by the same
                                // imageToByteArray call used for the drawings above.
                                abstractField.AppendChild(doc.CreateTextNode(imageToByteArray(p_to.d8Publication.abstractDrawing.imageData)));
                                abstractImage.AppendChild(abstractField);
                            }
                        }

                    //Create a node
                    if (p_to.recAttachments != null)
                    {
                        // This attachment list belongs to the filing itself and is placed at the
                        // end of D1NewDesign, after D8Publication.
                        XmlNode recordAttachemnts = doc.CreateElement("RECORDATTACHEMENTS");
                        // Attachments exist at three levels, so the same RECORDATTACHEMENTS tag
                        // can appear under a DETAILS_OF_TRANSACTION, under D6DefinitiveStatement
                        // and directly under D1NewDesign. Only the parent element tells these
                        // lists apart.
                        d1NewDesign.AppendChild(recordAttachemnts);

                        // Filing-level attachment entries are not checked for null. Each entry
                        // must exist, or the build stops in the catch.
                        for (int i = 0; i < p_to.recAttachments.Length; i++)
                        {
                            XmlNode recordAttachement = doc.CreateElement("RECORDATTACHMENT");
                            recordAttachemnts.AppendChild(recordAttachement);

                            XmlNode fileDesc = doc.CreateElement("FileDescription");
                            fileDesc.AppendChild(doc.CreateTextNode(p_to.recAttachments[i].fileDescription));
                            recordAttachement.AppendChild(fileDesc);

                            XmlNode fileExt = doc.CreateElement("FileExtension");
                            fileExt.AppendChild(doc.CreateTextNode(p_to.recAttachments[i].fileExtension));
                            recordAttachement.AppendChild(fileExt);

                            XmlNode fileType = doc.CreateElement("FileType");
                            fileType.AppendChild(doc.CreateTextNode(p_to.recAttachments[i].fileType));
                            recordAttachement.AppendChild(fileType);

                            XmlNode fileField = doc.CreateElement("FileField");
                            fileField.AppendChild(doc.CreateTextNode(p_to.recAttachments[i].fileField));
                            recordAttachement.AppendChild(fileField);
                        }
                    }

                //Save the XML to a file
                doc.Save(p_batchFolderName + p_batchNumber + "_" + p_listIndex.ToString() + ".xml");

                #endregion
            }
            catch (Exception exp1)
            {
                // The local log is written first, so the error is recorded even if the web service
                // call below fails.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + exp1.Message);

                // Creating the client, setting the protocol and making the call all happen inside
                // this try. An error from any of the three is swallowed.
                try
                {
                    // The remote report has its own try block. A failure there is ignored so that
                    // it cannot escape from this catch.
                    CUBAApplicationWS.ApplicationServicesSoapClient wsAS = new CUBAApplicationWS.ApplicationServicesSoapClient();
                    // ServicePointManager.SecurityProtocol is process-wide. Setting it here forces
                    // TLS 1.2 for this call and for every later connection made through
                    // ServicePointManager in the application.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The remote report includes the exception type and stack trace, while the
                    // local log gets only the message. It also sends the client assembly version
                    // and the current method name.
                    wsAS.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + exp1.GetType() + " - " + exp1.Message + " - " + exp1.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }

                // A bare throw rethrows exp1 with its original stack trace. The caller therefore
                // sees the exception from the step that failed, not one raised here, and must
                // handle it after both logs have been attempted.
                throw;
            }
        }
    }
}

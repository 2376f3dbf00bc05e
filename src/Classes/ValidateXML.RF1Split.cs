/*
 * Splits one RF1 batch XML file into one output file per application. The whole file is loaded as
 * a DOM, and the children of its rf1applications_batch element are walked in document order. Each
 * batchdetails element becomes a BatchObject plus a new validation folder. Each rf1newcopyright
 * element becomes an RF1NewCopyrightObject tree, which is handed to CreateRF1XMLFile with the most
 * recent batch details and a running index, and its payment is added to a batch total. After the
 * walk, UpdateXMLBatchCostCount gets the summed total and the last batch's number and record
 * count. Any exception stops the walk, is logged locally and through the web service, and its
 * message becomes the return value.
 */
using TorteVik.CUBAApplicationWS;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region "+++Validate XML+++"

        //METHODS
        private string SplitRF1Batch(string infile)
        {
            #region " Define variables "
            // Holds the message returned to the caller. It stays empty when the run completes.
            String errMsg = "";
            // Set only when a batchdetails element is read. Until then it stays empty.
            String valFolder = "";

            // t is the application being built. It is replaced at the start of every
            // rf1newcopyright element, so each written file gets its own object. The instance made
            // here is never filled; it only keeps t non-null for the checks before
            // CreateRF1XMLFile and before the final batch update.
            RF1NewCopyrightObject t = new RF1NewCopyrightObject();
            BatchObject batchDetails = new BatchObject();
            // The whole input is held in memory as a DOM. The reader declared next is used only to
            // feed this load, and every later step walks xmlDoc's node tree rather than the
            // reader.
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // Declared outside the try block so that the finally block can reach it and close it
            // after success or failure.
            System.Xml.XmlTextReader xmlReader = null;
            // Holds the single addressforservice block of the current application. It is replaced
            // each time that element starts, so two applications never share one object.
            ApplicantObject app2ServiceDetails = new ApplicantObject();
            // Working object for one entry of three different lists: applicants, rf2
            // applicantssubstituted and rf2 assignees. Each loop resets it before starting and
            // replaces it after every add, so a value from one list cannot leak into the first
            // entry of another.
            ApplicantObject appDetails = new ApplicantObject();
            // Working object for one attachment entry. Both the transaction-level and the
            // application-level recordattachements loops use it and replace it after every add.
            RecordAttachmentsObject ra = new RecordAttachmentsObject();
            // rf2, rf3 and rf4 hold the sub-forms of the current application. Each is replaced
            // when its element starts and is then stored on t. The next application therefore gets
            // fresh objects, and what was stored on an earlier t is not changed later.
            RF2RegisterObject rf2 = new RF2RegisterObject();
            RF4RequestToRegistrarObject rf4 = new RF4RequestToRegistrarObject();
            RF3PublicationObject rf3 = new RF3PublicationObject();
            // Working object for one entry under rf4requesttoregistrar/requests. It is renewed
            // after every add, so each transaction in the array is its own instance.
            TransactionDetailsObject transDetails = new TransactionDetailsObject();
            // Working object for one changedname entry of rf2register. It follows the same
            // add-then-renew pattern as the other list entries.
            NameChangeObject nameChanged = new NameChangeObject();
            // Working object for one entry of titles. After each add it is renewed, and the
            // sub-sections of a title (authors, producers, directors, players, first publication,
            // making) are stored on it.
            RFTitleObject titleDetails = new RFTitleObject();
            // Shared by the producernames, directornames and playernames loops. Each loop resets
            // it before starting and after every add, so a name from one section cannot appear in
            // another.
            PersonPlayerObject person = new PersonPlayerObject();
            // firstPub and makingDetails are single objects per title, not lists. Each is created
            // when its element starts and is stored on the current title once its children are
            // read.
            FirstPublicationObject firstPub = new FirstPublicationObject();
            MakingObject makingDetails = new MakingObject();
            // Working object for one author of the current title. Authors are stored as
            // ApplicantObject entries, the same type used for applicants and assignees.
            ApplicantObject author = new ApplicantObject();
            // Taken from the input path without its extension.
            String xmlFileName = Path.GetFileNameWithoutExtension(infile);
            // Holds the details of the most recent batchdetails element. Every application written
            // afterwards is paired with it, and its batchNumber and recordCount feed the final
            // batch update. It is replaced, not merged, when a later batchdetails appears.
            BatchObject newBatchDetails = new BatchObject();
            // These arrays are sized from their list's Count at the moment of copying. A list
            // element with no children therefore gives a zero-length array, not null, on the
            // object it is stored in.
            ApplicantObject[] appArray;
            RecordAttachmentsObject[] recAttachArray;
            TransactionDetailsObject[] transDetArray;
            NameChangeObject[] nameChangedArray;
            RFTitleObject[] titleDetailsArray;
            PersonPlayerObject[] personPlayerArray;
            ApplicantObject[] authorArray;

            // These lists collect the entries of one collection element at a time. Each one is
            // cleared right after it is copied into its typed array.
            ArrayList appArrayList = new ArrayList();
            ArrayList recAttachArrayList = new ArrayList();
            ArrayList transDetArrayList = new ArrayList();
            ArrayList nameChangedArrayList = new ArrayList();
            ArrayList titleDetailsArrayList = new ArrayList();
            ArrayList personArrayList = new ArrayList();
            // authorArrayList only ever holds the authors of the title being read. It is emptied
            // before control leaves an authornames element.
            ArrayList authorArrayList = new ArrayList();

            #endregion

            // Everything from opening the file to the final batch update sits in one try block. A
            // failure at any step, such as malformed XML, an unparsable fee or a failed write,
            // skips all remaining applications and the batch update.
            try
            {
                // The reader is built on the input path. A missing file or XML that is not well
                // formed fails here or in Load below, and control goes to the catch block before
                // any folder is created.
                xmlReader = new XmlTextReader(infile);
                // Whitespace nodes must be dropped here. Every list loop below adds one entry per
                // child node, whatever its name, so indentation text nodes would otherwise turn
                // into empty applicants, titles, persons and attachments.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // Load reads the whole reader into xmlDoc. XML comments and processing
                // instructions are still kept as nodes, so inside a list element they are children
                // like any other and add entries.
                xmlDoc.Load(xmlReader);
                // Assigned before the loop so that the final update and any application before
                // batchdetails get a non-null object.
                newBatchDetails = new BatchObject();

                // batchNo numbers the application files in document order. totBatchCost is the sum
                // of the per-application payments.
                int batchNo = 0;
                double totBatchCost = 0;

                // Only a top-level element named rf1applications_batch, in any letter case, is
                // read. The XML declaration and any other top-level node are skipped. A file
                // without that element writes nothing, and the batch update below still runs with
                // the empty BatchObject from above and a total of 0.
                foreach (XmlNode xNode in xmlDoc.ChildNodes)
                {
                    //***** START OF MAIN BATCH LOOP *****
                    if (xNode.Name.ToLower() == "rf1applications_batch")
                    {
                        // Only direct children of the batch element are examined. A batchdetails
                        // or rf1newcopyright element nested any deeper is never reached by this
                        // loop.
                        XmlNodeList parent2SubNode = xNode.ChildNodes;

                        // Children are handled in document order. batchdetails must come before
                        // the rf1newcopyright elements it covers: an application read before any
                        // batchdetails is written with an empty valFolder and the empty
                        // BatchObject from above.
                        foreach (XmlNode subNode in parent2SubNode)
                        {
                            // Element names are compared after ToLower, so "BatchDetails" and
                            // "batchdetails" are treated the same. Attribute values and element
                            // text are not lowered.
                            if (subNode.Name.ToLower() == "batchdetails")
                            {
                                //***** START OF NEW BATCH DETAILS *****
                                newBatchDetails = new BatchObject();
                                // Batch fields are read from direct children only. Unknown
                                // children fall to the default case and are ignored. A field
                                // element that appears twice keeps its last value, because each
                                // case simply assigns.
                                foreach (XmlNode subNodeBD in subNode)
                                {
                                    switch (subNodeBD.Name.ToLower())
                                    {
                                        // The batch number text is used in three places: in the
                                        // folder name, in every CreateRF1XMLFile call, and in the
                                        // final batch update. It is stored as raw text, so spaces
                                        // inside the element stay in all three.
                                        case "batchnumber":
                                            newBatchDetails.batchNumber = subNodeBD.InnerText;
                                            break;
                                        // uniqueCode and userAccount are stored on the BatchObject
                                        // only. Beyond that, this method uses them only by passing
                                        // the whole object to CreateRF1XMLFile.
                                        case "uniquecode":
                                            newBatchDetails.uniqueCode = subNodeBD.InnerText;
                                            break;
                                        case "useraccount":
                                            newBatchDetails.userAccount = subNodeBD.InnerText;
                                            break;
                                        case "recordcount":
                                            // The record count is kept as text and passed
                                            // unchanged to the final batch update. It is not
                                            // compared with the number of rf1newcopyright elements
                                            // actually found.
                                            newBatchDetails.recordCount = subNodeBD.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // The text of the estimatedbatchcost element is not
                                            // read. The value comes from GetBatchCostNodeValue for
                                            // form "RF1" with a count of 1.
                                            newBatchDetails.estimatedBatchCost = cm.GetBatchCostNodeValue("RF1", "", 1).ToString();
                                            break;
                                        case "paymentmethod":
                                            newBatchDetails.paymentMethod = subNodeBD.InnerText;
                                            break;
                                        // The creation date is stored as raw element text. No date
                                        // parsing or format check happens here.
                                        case "creationdate":
                                            newBatchDetails.creationDate = subNodeBD.InnerText;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                // Each batchdetails element creates its own folder, named "RF1"
                                // plus its batch number. For example, batch number 42 gives "RF1"
                                // + "42" = "RF142". Later applications go into the folder of the
                                // most recent batchdetails.
                                valFolder = CreateNewValidationFolder("RF1" + newBatchDetails.batchNumber);
                                //***** END OF NEW BATCH DETAILS *****
                            }
                            else if (subNode.Name.ToLower() == "rf1newcopyright")
                            {
                                //***** START OF RF1 NEW COPYRIGHT *****
                                t = new RF1NewCopyrightObject();
                                // Both totals are reset for each application, so nothing carries
                                // over from the previous rf1newcopyright.
                                double rf1TotalPayment = 0;
                                double appTotalEstFees = 0;

                                // Children of rf1newcopyright may come in any order. Each case
                                // fills its own part of t, and a section that appears twice
                                // replaces what the earlier one stored rather than adding to it.
                                foreach (XmlNode sNode in subNode)
                                {
                                    switch (sNode.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // The per-application payment is set only when a
                                            // uniquereference element is present. An application
                                            // without one adds 0 to the batch total. The value
                                            // goes through ToString and back through Double.Parse
                                            // with the invariant culture, so a decimal point is
                                            // expected. A string that does not parse throws, and
                                            // the catch block below ends the whole run.
                                            // Application files already written stay on disk.
                                            rf1TotalPayment = Double.Parse(cm.GetBatchCostNodeValue("RF1", "", 1).ToString(), CultureInfo.InvariantCulture);
                                            // The reference text is stored as is. It is not
                                            // checked for uniqueness across the applications of
                                            // the batch.
                                            t.uniqueReference = sNode.InnerText;
                                            break;
                                        case "maintitlename":
                                            // The main title is the element's InnerText, so text
                                            // in any child elements is joined into one string.
                                            t.mainTitle = sNode.InnerText;
                                            break;
                                        case "iscolour":
                                            // A flag is true only for the exact text "true" or
                                            // "1". "True", "yes" and " 1" with a space all give
                                            // false. An empty or missing element leaves the
                                            // default.
                                            if ((sNode.InnerText == "true") || (sNode.InnerText == "1"))
                                            {
                                                t.isColour = true;
                                            }
                                            else
                                            {
                                                t.isColour = false;
                                            }
                                            break;
                                        case "category":
                                            t.category = sNode.InnerText;
                                            break;
                                        case "language":
                                            t.language = sNode.InnerText;
                                            break;
                                        case "totalrunningtime":
                                            // The running time is kept as text, and no time format
                                            // is checked. A title's own runningtime element is
                                            // stored separately on the title object.
                                            t.totalRunningTime = sNode.InnerText;
                                            break;
                                        case "titles":
                                            //****** START OF TITLES NODE ******
                                            titleDetails = new RFTitleObject();
                                            // Each child of titles gives one entry, even if it is
                                            // not a title element. Such an entry is an
                                            // RFTitleObject with no fields set.
                                            foreach (XmlNode titleSubNode in sNode.ChildNodes)
                                            {
                                                switch (titleSubNode.Name.ToLower())
                                                {
                                                    case "title":
                                                        // Only the child elements of a title are read. Text
                                                        // placed directly inside title has the node name
                                                        // #text, so it falls to the default case and is
                                                        // ignored.
                                                        foreach (XmlNode titleNode in titleSubNode.ChildNodes)    // THIRD LEVEL NODE
                                                        {
                                                            switch (titleNode.Name.ToLower())
                                                            {
                                                                case "titlename":
                                                                    // titleName and runningTime are copied as raw text.
                                                                    // A title without a titlename element keeps whatever
                                                                    // a new RFTitleObject starts with.
                                                                    titleDetails.titleName = titleNode.InnerText;
                                                                    break;
                                                                case "runningtime":
                                                                    titleDetails.runningTime = titleNode.InnerText;
                                                                    break;
                                                                case "authornames":
                                                                    // Each child of authornames becomes one
                                                                    // ApplicantObject. Only authorname children get
                                                                    // fields filled, but every child is added.
                                                                    author = new ApplicantObject();
                                                                    // The loop runs once per child of authornames, and
                                                                    // the add after the switch runs every time. Example:
                                                                    // two authorname children give an author array of
                                                                    // length 2, each with its own name and address.
                                                                    foreach (XmlNode authSubNode in titleNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (authSubNode.Name.ToLower())
                                                                        {
                                                                            case "authorname":
                                                                                foreach (XmlNode authSubSubNode in authSubNode.ChildNodes)    // FIFTH LEVEL NODE
                                                                                {
                                                                                    switch (authSubSubNode.Name.ToLower())
                                                                                    {
                                                                                        case "name":
                                                                                            // All fields of one authorname go onto the same
                                                                                            // author object. If name appears twice inside one
                                                                                            // authorname, the second value overwrites the first.
                                                                                            author.name = authSubSubNode.InnerText;
                                                                                            break;
                                                                                        case "address":
                                                                                            author.address = authSubSubNode.InnerText;
                                                                                            break;
                                                                                        case "countrycode":
                                                                                            author.countryCode = authSubSubNode.InnerText;
                                                                                            break;
                                                                                        case "zipcode":
                                                                                            author.zipCode = authSubSubNode.InnerText;
                                                                                            break;
                                                                                        case "town":
                                                                                            author.town = authSubSubNode.InnerText;
                                                                                            break;
                                                                                        case "phone":
                                                                                            author.phone = authSubSubNode.InnerText;
                                                                                            break;
                                                                                        case "fax":
                                                                                            author.fax = authSubSubNode.InnerText;
                                                                                            break;
                                                                                        case "email":
                                                                                            author.email = authSubSubNode.InnerText;
                                                                                            break;
                                                                                    }
                                                                                }
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                        // Adding and then replacing the object keeps each
                                                                        // author a separate instance in the array.
                                                                        authorArrayList.Add(author);
                                                                        author = new ApplicantObject();
                                                                    }
                                                                    // authorArrayList is shared across all titles and
                                                                    // applications. Clearing it after the copy is what
                                                                    // keeps each title's authors separate.
                                                                    authorArray = new ApplicantObject[authorArrayList.Count];
                                                                    authorArrayList.CopyTo(authorArray);
                                                                    authorArrayList.Clear();
                                                                    // A second authornames block in the same title
                                                                    // replaces this array instead of adding to it. The
                                                                    // same last-wins rule holds for producernames,
                                                                    // directornames and playernames.
                                                                    titleDetails.author = authorArray;
                                                                    break;
                                                                case "producernames":
                                                                    // Producers, directors and players all use the same
                                                                    // personArrayList. Each section copies it out and
                                                                    // clears it before the next section starts, so the
                                                                    // sections must stay one after another and not
                                                                    // overlap.
                                                                    person = new PersonPlayerObject();
                                                                    foreach (XmlNode prodSubNode in titleNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (prodSubNode.Name.ToLower())
                                                                        {
                                                                            case "producername":
                                                                                // Only the element text becomes the name. Every
                                                                                // child of producernames gives one
                                                                                // PersonPlayerObject.
                                                                                person.name = prodSubNode.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                        // The add sits outside the switch, so a child of
                                                                        // producernames other than producername still gives
                                                                        // a PersonPlayerObject with no name set.
                                                                        personArrayList.Add(person);
                                                                        person = new PersonPlayerObject();
                                                                    }
                                                                    // Example: three producername children give a
                                                                    // three-element producer array, and the shared list
                                                                    // is empty again afterwards.
                                                                    personPlayerArray = new PersonPlayerObject[personArrayList.Count];
                                                                    personArrayList.CopyTo(personPlayerArray);
                                                                    personArrayList.Clear();
                                                                    titleDetails.producer = personPlayerArray;
                                                                    break;
                                                                case "directornames":
                                                                    // Directors follow the producer pattern exactly.
                                                                    // Only the accepted child name and the target field
                                                                    // differ.
                                                                    person = new PersonPlayerObject();
                                                                    foreach (XmlNode subNodeDirector in titleNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (subNodeDirector.Name.ToLower())
                                                                        {
                                                                            case "directorname":
                                                                                person.name = subNodeDirector.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                        personArrayList.Add(person);
                                                                        person = new PersonPlayerObject();
                                                                    }
                                                                    // The shared list was cleared after the producers
                                                                    // were copied, so this array holds only directors
                                                                    // even when both sections appear in the same title.
                                                                    personPlayerArray = new PersonPlayerObject[personArrayList.Count];
                                                                    personArrayList.CopyTo(personPlayerArray);
                                                                    personArrayList.Clear();
                                                                    titleDetails.director = personPlayerArray;
                                                                    break;
                                                                case "playernames":
                                                                    // Players follow the same pattern. Because each
                                                                    // section starts from an empty shared list, the
                                                                    // order of producernames, directornames and
                                                                    // playernames within a title does not change the
                                                                    // result.
                                                                    person = new PersonPlayerObject();
                                                                    foreach (XmlNode playSubNode in titleNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (playSubNode.Name.ToLower())
                                                                        {
                                                                            case "playername":
                                                                                person.name = playSubNode.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                        personArrayList.Add(person);
                                                                        person = new PersonPlayerObject();
                                                                    }
                                                                    // Example: a title with two producername children
                                                                    // and one playername child gives a producer array of
                                                                    // length 2 and a player array of length 1. The
                                                                    // shared list is empty after each copy.
                                                                    personPlayerArray = new PersonPlayerObject[personArrayList.Count];
                                                                    personArrayList.CopyTo(personPlayerArray);
                                                                    personArrayList.Clear();
                                                                    titleDetails.player = personPlayerArray;
                                                                    break;
                                                                case "firstpublication":
                                                                    // firstpublication holds one object, not a list. If
                                                                    // a field element is repeated, the last value wins.
                                                                    firstPub = new FirstPublicationObject();
                                                                    foreach (XmlNode firstPubSubNode in titleNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (firstPubSubNode.Name.ToLower())
                                                                        {
                                                                            case "firstpublicationdate":
                                                                                // The date and the place are both kept as raw text.
                                                                                // A missing one leaves the FirstPublicationObject
                                                                                // default, and no date parsing happens.
                                                                                firstPub.firstPublicationDate = firstPubSubNode.InnerText;
                                                                                break;
                                                                            case "firstpublicationplace":
                                                                                firstPub.firstPublicationPlace = firstPubSubNode.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    // The object is stored even when firstpublication
                                                                    // has no recognised children. So
                                                                    // titleDetails.firstPublication is non-null whenever
                                                                    // the element appears in the title.
                                                                    titleDetails.firstPublication = firstPub;
                                                                    break;
                                                                case "making":
                                                                    // Like firstpublication, making is a single object
                                                                    // and its last repeated field wins.
                                                                    makingDetails = new MakingObject();
                                                                    foreach (XmlNode makeSubNode in titleNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (makeSubNode.Name.ToLower())
                                                                        {
                                                                            case "makingstartdate":
                                                                                // The start and end dates are kept as text. Nothing
                                                                                // here checks that the end date comes after the
                                                                                // start date.
                                                                                makingDetails.makingStartDate = makeSubNode.InnerText;
                                                                                break;
                                                                            case "makingenddate":
                                                                                makingDetails.makingEndDate = makeSubNode.InnerText;
                                                                                break;
                                                                            case "makingplace":
                                                                                makingDetails.makingPlace = makeSubNode.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    // As with firstpublication, the making object is
                                                                    // stored even when it is empty. Its presence depends
                                                                    // only on the element being there.
                                                                    titleDetails.making = makingDetails;
                                                                    break;
                                                                case "datelawfullypublic":
                                                                    // Dates are kept as the raw element text. No date
                                                                    // parsing happens here.
                                                                    titleDetails.dateLawfullyPublic = titleNode.InnerText;
                                                                    break;
                                                                case "storyline":
                                                                    // InnerText joins the text of all descendants, so
                                                                    // any markup inside storyline is flattened into one
                                                                    // string with the tags dropped.
                                                                    titleDetails.storyLine = titleNode.InnerText;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }

                                                // The entry is added after the switch, so unknown
                                                // child elements add entries too.
                                                titleDetailsArrayList.Add(titleDetails);
                                                titleDetails = new RFTitleObject();
                                            }
                                            // The shared list is copied into a fixed array and
                                            // then cleared. It is reused by every titles element,
                                            // so clearing it here keeps one application's titles
                                            // from leaking into the next.
                                            titleDetailsArray = new RFTitleObject[titleDetailsArrayList.Count];
                                            titleDetailsArrayList.CopyTo(titleDetailsArray);
                                            titleDetailsArrayList.Clear();
                                            // A second titles element in the same application
                                            // replaces t.title. Titles from the two elements are
                                            // not merged.
                                            t.title = titleDetailsArray;
                                            break;
                                        case "applicants":
                                            // Applicant fields sit inside an applicant wrapper
                                            // element. Every child of applicants, wrapped or not,
                                            // adds one entry to the array.
                                            appDetails = new ApplicantObject();
                                            // The loop runs once per child of applicants. Example:
                                            // three applicant children give an applicant array of
                                            // length 3, each filled only from its own wrapper's
                                            // fields.
                                            foreach (XmlNode applicantNode in sNode.ChildNodes)
                                            {
                                                switch (applicantNode.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode appSubNode in applicantNode.ChildNodes)    // THIRD LEVEL NODE
                                                        {
                                                            switch (appSubNode.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    appDetails.name = appSubNode.InnerText;
                                                                    break;
                                                                case "address":
                                                                    appDetails.address = appSubNode.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    // countryCode and zipCode are stored exactly as
                                                                    // written. No lookup against a country list and no
                                                                    // format check happen here.
                                                                    appDetails.countryCode = appSubNode.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    appDetails.zipCode = appSubNode.InnerText;
                                                                    break;
                                                                case "town":
                                                                    appDetails.town = appSubNode.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    appDetails.phone = appSubNode.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    appDetails.fax = appSubNode.InnerText;
                                                                    break;
                                                                case "email":
                                                                    appDetails.email = appSubNode.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Same flag rule as above: only "true" or "1" sets
                                                                    // displayOwnCountry.
                                                                    if ((appSubNode.InnerText == "true") || (appSubNode.InnerText == "1"))
                                                                    {
                                                                        appDetails.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        appDetails.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }

                                                // Adding and then renewing the object keeps each
                                                // applicant in the array a separate instance.
                                                appArrayList.Add(appDetails);
                                                appDetails = new ApplicantObject();
                                            }
                                            // appArrayList is also used by the rf2
                                            // applicantssubstituted and assignees sections. The
                                            // clear after each copy keeps those arrays apart.
                                            appArray = new ApplicantObject[appArrayList.Count];
                                            appArrayList.CopyTo(appArray);
                                            appArrayList.Clear();
                                            // Only the last applicants element of an application
                                            // survives on t, because each one replaces the array
                                            // stored before.
                                            t.applicant = appArray;
                                            break;
                                        case "addressforservice":
                                            // Unlike applicants, addressforservice has its fields
                                            // as direct children with no wrapper, and it gives a
                                            // single object.
                                            app2ServiceDetails = new ApplicantObject();
                                            // A repeated field inside addressforservice overwrites
                                            // the earlier value. Non-field children are ignored
                                            // and add nothing here, because this block fills one
                                            // object, not a list.
                                            foreach (XmlNode app2NameNode in sNode.ChildNodes)    // SECOND LEVEL NODE
                                            {
                                                switch (app2NameNode.Name.ToLower())
                                                {
                                                    case "name":
                                                        app2ServiceDetails.name = app2NameNode.InnerText;
                                                        break;
                                                    case "address":
                                                        app2ServiceDetails.address = app2NameNode.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        app2ServiceDetails.countryCode = app2NameNode.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        app2ServiceDetails.zipCode = app2NameNode.InnerText;
                                                        break;
                                                    case "town":
                                                        app2ServiceDetails.town = app2NameNode.InnerText;
                                                        break;
                                                    case "phone":
                                                        app2ServiceDetails.phone = app2NameNode.InnerText;
                                                        break;
                                                    case "fax":
                                                        app2ServiceDetails.fax = app2NameNode.InnerText;
                                                        break;
                                                    case "email":
                                                        app2ServiceDetails.email = app2NameNode.InnerText;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            // The object is stored even when none of its fields
                                            // were found, so t.addressForService is non-null
                                            // whenever the element is present.
                                            t.addressForService = app2ServiceDetails;
                                            break;
                                        case "rf2registerlodged":
                                            // The lodged flags only record what the file says. The
                                            // matching rf2/rf3/rf4 sections are parsed whether or
                                            // not these flags are set.
                                            if ((sNode.InnerText == "true") || (sNode.InnerText == "1"))
                                            {
                                                t.rf2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                t.rf2RegisterLodged = false;
                                            }
                                            break;
                                        case "rf3publicationlodged":
                                            // The publication-lodged flag uses the same exact-text
                                            // rule as the other flags: only "true" or "1" gives
                                            // true.
                                            if ((sNode.InnerText == "true") || (sNode.InnerText == "1"))
                                            {
                                                t.rf3PublicationLodged = true;
                                            }
                                            else
                                            {
                                                t.rf3PublicationLodged = false;
                                            }
                                            break;
                                        case "rf4requesttoregistrarlodged":
                                            if ((sNode.InnerText == "true") || (sNode.InnerText == "1"))
                                            {
                                                t.rf4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                t.rf4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "rf9declarationlodged":
                                            // Only this flag is read for rf9. No case in the
                                            // switch handles an rf9 section element, so such an
                                            // element would fall to the default case and be
                                            // ignored.
                                            if ((sNode.InnerText == "true") || (sNode.InnerText == "1"))
                                            {
                                                t.rf9DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                t.rf9DeclarationLodged = false;
                                            }
                                            break;
                                        case "rf2register":
                                            // A new RF2RegisterObject is made for each rf2register
                                            // element, so values from an earlier application are
                                            // not carried into this one.
                                            rf2 = new RF2RegisterObject();
                                            // The rf2 sections may come in any order. Each one
                                            // copies and clears the shared list it filled before
                                            // the next section starts, so the sections never see
                                            // each other's entries.
                                            foreach (XmlNode rf2Node in sNode.ChildNodes)
                                            {
                                                switch (rf2Node.Name.ToLower())
                                                {
                                                    case "applicantssubstituted":
                                                        // Every child of applicantssubstituted adds one
                                                        // entry. Only applicant children get fields filled.
                                                        appDetails = new ApplicantObject();
                                                        // Example: two applicant children give
                                                        // applicantSubstituted a length of 2 and leave
                                                        // appArrayList empty for a following assignees
                                                        // section.
                                                        foreach (XmlNode appSubSubNode in rf2Node.ChildNodes)    // THIRD LEVEL NODE
                                                        {
                                                            switch (appSubSubNode.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode appSubSubSubNode in appSubSubNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (appSubSubSubNode.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                appDetails.name = appSubSubSubNode.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                appDetails.address = appSubSubSubNode.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                appDetails.countryCode = appSubSubSubNode.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                appDetails.zipCode = appSubSubSubNode.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                appDetails.town = appSubSubSubNode.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                appDetails.phone = appSubSubSubNode.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                appDetails.fax = appSubSubSubNode.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                appDetails.email = appSubSubSubNode.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            appArrayList.Add(appDetails);
                                                            appDetails = new ApplicantObject();
                                                        }
                                                        appArray = new ApplicantObject[appArrayList.Count];
                                                        appArrayList.CopyTo(appArray);
                                                        appArrayList.Clear();
                                                        rf2.applicantSubstituted = appArray;
                                                        break;
                                                    case "changednames":
                                                        // Every child of changednames adds one
                                                        // NameChangeObject. Only changedname children fill
                                                        // name and dateRegistered.
                                                        nameChanged = new NameChangeObject();
                                                        foreach (XmlNode nameNode in rf2Node.ChildNodes)    // THIRD LEVEL NODE
                                                        {
                                                            switch (nameNode.Name.ToLower())
                                                            {
                                                                case "changedname":
                                                                    foreach (XmlNode nameSubNode in nameNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (nameSubNode.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                // Both name and dateRegistered are raw text. The
                                                                                // date is not parsed, and a changedname without a
                                                                                // name keeps the NameChangeObject default.
                                                                                nameChanged.name = nameSubNode.InnerText;
                                                                                break;
                                                                            case "dateregistered":
                                                                                nameChanged.dateRegistered = nameSubNode.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            // Adding and then renewing the object keeps each
                                                            // name change a separate instance.
                                                            nameChangedArrayList.Add(nameChanged);
                                                            nameChanged = new NameChangeObject();
                                                        }
                                                        nameChangedArray = new NameChangeObject[nameChangedArrayList.Count];
                                                        nameChangedArrayList.CopyTo(nameChangedArray);
                                                        nameChangedArrayList.Clear();
                                                        rf2.namesChanged = nameChangedArray;
                                                        break;
                                                    case "assignees":
                                                        // Assignees are collected into the same shared
                                                        // appArrayList and stored as ApplicantObject
                                                        // entries.
                                                        appDetails = new ApplicantObject();
                                                        // Assignee fields sit inside an assignee wrapper,
                                                        // just as applicant fields do. The fields share the
                                                        // same ApplicantObject names but have no
                                                        // displayowncountry case.
                                                        foreach (XmlNode assigNode in rf2Node.ChildNodes)    // THIRD LEVEL NODE
                                                        {
                                                            switch (assigNode.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode assigSubNode in assigNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (assigSubNode.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                appDetails.name = assigSubNode.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                appDetails.address = assigSubNode.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                appDetails.countryCode = assigSubNode.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                appDetails.zipCode = assigSubNode.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                appDetails.town = assigSubNode.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                appDetails.phone = assigSubNode.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                appDetails.fax = assigSubNode.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                appDetails.email = assigSubNode.InnerText;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            appArrayList.Add(appDetails);
                                                            appDetails = new ApplicantObject();
                                                        }
                                                        appArray = new ApplicantObject[appArrayList.Count];
                                                        appArrayList.CopyTo(appArray);
                                                        appArrayList.Clear();
                                                        // applicantssubstituted cleared appArrayList after
                                                        // its copy, so assignees starts from an empty list
                                                        // whichever of the two comes first in rf2register.
                                                        rf2.assignees = appArray;
                                                        break;
                                                    case "remarks":
                                                        // remarks takes InnerText, so any child markup is
                                                        // flattened into one string and not parsed.
                                                        rf2.remarks = rf2Node.InnerText;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            // rf2 is stored on t even when it has no recognised
                                            // children. A second rf2register element replaces the
                                            // first entirely.
                                            t.rf2Register = rf2;
                                            break;
                                        case "rf3publication":
                                            // An rf3publication element gives one object. Repeated
                                            // fields keep the last value.
                                            rf3 = new RF3PublicationObject();
                                            foreach (XmlNode rf3Node in sNode.ChildNodes)
                                            {
                                                switch (rf3Node.Name.ToLower())
                                                {
                                                    case "abstract":
                                                        // The abstract element fills filmAbstract, and
                                                        // viewplacesconditions is stored as raw text.
                                                        // Neither is checked for length or content.
                                                        rf3.filmAbstract = rf3Node.InnerText;
                                                        break;
                                                    case "viewplacesconditions":
                                                        rf3.viewPlacesConditions = rf3Node.InnerText;
                                                        break;
                                                    case "specimenlodged":
                                                        // specimenlodged and previewrequested follow the
                                                        // exact "true" or "1" rule. Any other text,
                                                        // including "TRUE", sets false, and a missing
                                                        // element leaves the default.
                                                        if ((rf3Node.InnerText == "true") || (rf3Node.InnerText == "1"))
                                                        {
                                                            rf3.specimenLodged = true;
                                                        }
                                                        else
                                                        {
                                                            rf3.specimenLodged = false;
                                                        }
                                                        break;
                                                    case "previewrequested":
                                                        if ((rf3Node.InnerText == "true") || (rf3Node.InnerText == "1"))
                                                        {
                                                            rf3.previewRequested = true;
                                                        }
                                                        else
                                                        {
                                                            rf3.previewRequested = false;
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            t.rf3Publication = rf3;
                                            break;
                                        case "rf4requesttoregistrar":
                                            // One RF4RequestToRegistrarObject is made per element.
                                            // Only a requests child is read, and any other child
                                            // is ignored.
                                            rf4 = new RF4RequestToRegistrarObject();
                                            foreach (XmlNode rf4Node in sNode.ChildNodes)
                                            {
                                                switch (rf4Node.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // Each child of requests becomes one
                                                        // TransactionDetailsObject. Only
                                                        // details_of_transaction children get fields filled.
                                                        transDetails = new TransactionDetailsObject();
                                                        foreach (XmlNode reqNode in rf4Node.ChildNodes)    // THIRD LEVEL NODE
                                                        {
                                                            // Only details_of_transaction children get fields
                                                            // filled, but every child of requests adds an entry
                                                            // through the add after this switch.
                                                            switch (reqNode.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    foreach (XmlNode transNode in reqNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                    {
                                                                        switch (transNode.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                transDetails.section = transNode.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transDetails.regulation = transNode.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transDetails.transactionCode = transNode.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                // description fills transDescription, while
                                                                                // descriptionfordisplay below fills a separate
                                                                                // field. Which of the two is meant for display is
                                                                                // recorded by useOwnDescription.
                                                                                transDetails.transDescription = transNode.InnerText;
                                                                                break;
                                                                            case "displayowncountry":
                                                                                // In a transaction, the displayowncountry element
                                                                                // sets useOwnDescription, not a country field. The
                                                                                // same "true"/"1" rule applies.
                                                                                if ((transNode.InnerText == "true") || (transNode.InnerText == "1"))
                                                                                {
                                                                                    transDetails.useOwnDescription = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transDetails.useOwnDescription = false;
                                                                                }
                                                                                break;
                                                                            case "descriptionfordisplay":
                                                                                transDetails.descriptionForDisplay = transNode.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // The effective date is kept as text, with no
                                                                                // parsing.
                                                                                transDetails.effectiveDate = transNode.InnerText;
                                                                                break;
                                                                            case "estimatedfee":
                                                                                transDetails.estimatedFee = transNode.InnerText;
                                                                                // A blank or whitespace-only fee is skipped.
                                                                                // Anything else must parse with the invariant
                                                                                // culture. For example, "12.50" gives 12.5 in any
                                                                                // locale, while "12,50" throws and ends the run
                                                                                // through the catch block.
                                                                                if (transDetails.estimatedFee.Trim() != "")
                                                                                {
                                                                                    // Example: two transactions with fees "10" and "2.5"
                                                                                    // give appTotalEstFees = 12.5 for this application.
                                                                                    appTotalEstFees += Double.Parse(transDetails.estimatedFee.Trim(), CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            case "recordattachements":
                                                                                // Attachments on a transaction and on the
                                                                                // application share recAttachArrayList. Each section
                                                                                // clears it after its copy, so the two arrays stay
                                                                                // separate.
                                                                                ra = new RecordAttachmentsObject();
                                                                                foreach (XmlNode raNode in transNode.ChildNodes)    // FOURTH LEVEL NODE
                                                                                {
                                                                                    switch (raNode.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode raSubNode in raNode.ChildNodes)    // FIFTH LEVEL NODE
                                                                                            {
                                                                                                switch (raSubNode.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        ra.fileDescription = raSubNode.InnerText;
                                                                                                        break;
                                                                                                    case "fileextension":
                                                                                                        ra.fileExtension = raSubNode.InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        ra.fileType = raSubNode.InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        ra.fileField = raSubNode.InnerText;
                                                                                                        break;
                                                                                                    default:
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                        default:
                                                                                            break;
                                                                                    }
                                                                                    // Every child of recordattachements adds one entry.
                                                                                    // Only recordattachment children get fields filled.
                                                                                    recAttachArrayList.Add(ra);
                                                                                    ra = new RecordAttachmentsObject();
                                                                                }
                                                                                recAttachArray = new RecordAttachmentsObject[recAttachArrayList.Count];
                                                                                recAttachArrayList.CopyTo(recAttachArray);
                                                                                recAttachArrayList.Clear();
                                                                                // A transaction with two recordattachements elements
                                                                                // keeps only the second array, because this
                                                                                // assignment replaces the earlier one.
                                                                                transDetails.recAttachments = recAttachArray;
                                                                                break;
                                                                            default:
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            // The transaction is added after its switch, so a
                                                            // non-matching child still adds an empty
                                                            // TransactionDetailsObject.
                                                            transDetArrayList.Add(transDetails);
                                                            transDetails = new TransactionDetailsObject();
                                                        }
                                                        // Example: a requests element with three
                                                        // details_of_transaction children gives a
                                                        // transactionDetails array of length 3. The shared
                                                        // list is empty again afterwards.
                                                        transDetArray = new TransactionDetailsObject[transDetArrayList.Count];
                                                        transDetArrayList.CopyTo(transDetArray);
                                                        transDetArrayList.Clear();
                                                        rf4.transactionDetails = transDetArray;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            // rf4 is stored on t even when requests is missing. In
                                            // that case transactionDetails keeps whatever a new
                                            // RF4RequestToRegistrarObject starts with.
                                            t.rf4RequestToRegistrar = rf4;
                                            break;
                                        case "recordattachements":
                                            // These are the application-level attachments. They
                                            // use the same pattern as the transaction-level ones
                                            // above.
                                            ra = new RecordAttachmentsObject();
                                            foreach (XmlNode raNode in sNode.ChildNodes)    // THIRD LEVEL NODE
                                            {
                                                switch (raNode.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode raSubNode in raNode.ChildNodes)    // FOURTH LEVEL NODE
                                                        {
                                                            switch (raSubNode.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    ra.fileDescription = raSubNode.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    ra.fileExtension = raSubNode.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    ra.fileType = raSubNode.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    ra.fileField = raSubNode.InnerText;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                                // As in the transaction loop, every child of this
                                                // recordattachements adds one entry. Only
                                                // recordattachment children get their file fields
                                                // filled.
                                                recAttachArrayList.Add(ra);
                                                ra = new RecordAttachmentsObject();
                                            }
                                            recAttachArray = new RecordAttachmentsObject[recAttachArrayList.Count];
                                            recAttachArrayList.CopyTo(recAttachArray);
                                            recAttachArrayList.Clear();
                                            // Transaction attachments were cleared from the shared
                                            // list after their own copy. So t.recAttachments holds
                                            // only the attachments listed directly under
                                            // rf1newcopyright.
                                            t.recAttachments = recAttachArray;
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                // Both objects are assigned before this point in every path
                                // through the loop.
                                if ((newBatchDetails != null) && (t != null))
                                {
                                    // batchNo is passed before it is incremented, so the first
                                    // application in the file gets index 0. For example, three
                                    // applications are written as 0, 1 and 2. The count runs
                                    // across all batchdetails in the file and is not reset per
                                    // folder.
                                    CreateRF1XMLFile(valFolder, newBatchDetails.batchNumber, t, newBatchDetails, batchNo);
                                    // batchNo advances only after a successful write. If
                                    // CreateRF1XMLFile throws, the catch block ends the run, so no
                                    // later application reuses or skips an index.
                                    batchNo += 1;
                                    // The cost is added only after the file has been written. If
                                    // CreateRF1XMLFile throws, this application is neither counted
                                    // nor charged.
                                    totBatchCost += rf1TotalPayment;
                                }
                                //***** END OF RF1 NEW COPYRIGHT *****
                            }
                        }
                    }
                    //***** END OF MAIN BATCH LOOP *****
                }
                //Update the XML Batch File with the new Batch Total - sum of all RF1s
                if ((newBatchDetails != null) && (t != null))
                {
                    // Only the file name is passed, not the full path. The batch number and record
                    // count come from the last batchdetails read, while totBatchCost sums every
                    // application in the file. Example: three applications at 50 each write a
                    // total of "150". The total is formatted with the invariant culture.
                    UpdateXMLBatchCostCount(Path.GetFileName(infile), newBatchDetails.batchNumber, totBatchCost.ToString(CultureInfo.InvariantCulture), newBatchDetails.recordCount);
                }
            }
            catch (Exception ex)
            {
                // The local log is written first, so the error is recorded even if the web service
                // call below fails.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()),
                               GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // The method returns an empty string on success and the exception message on
                // failure.
                errMsg = ex.Message;
                // Any failure to reach the service is swallowed, so logging never replaces the
                // original error in the returned message.
                try
                {
                    // A service client is created only when there is an error to report, and it is
                    // used for this one call only.
                    ApplicationServicesSoapClient serv = new ApplicationServicesSoapClient();
                    // SecurityProtocol is process-wide. Setting it before the first call on the
                    // client makes that call use TLS 1.2, and it also affects every later
                    // connection in the process.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The service log includes the exception type, message and stack trace, plus
                    // the assembly version, so the error can be matched to a client build.
                    serv.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception exx) { };
            }
            finally
            {
                // The reader is closed on every path, so the batch file is not left locked.
                xmlReader.Close();
            }
            // Callers can test for an empty string to detect success. Caught exceptions are not
            // rethrown; their message reaches the caller only through this return value.
            return (errMsg);
        }
        #endregion
    }
}

/*
 * Reads one batch XML file into an RF1NewCopyrightObjectArray that holds a batch header and one
 * RF1NewCopyrightObject for each rf1newcopyright element, in document order. The whole file is
 * loaded into an XmlDocument and walked top-down with nested foreach loops, each level matching
 * lowercased element names in a switch. Every section is built in a fresh builder object and then
 * attached to the current record by reference. Repeated items such as titles, people, applicants,
 * transactions and attachments are gathered in shared ArrayList buffers, then copied into typed
 * arrays and cleared. Any exception logs the error locally and remotely and returns null, and the
 * reader is closed on every path.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using TorteVik.CUBAApplicationWS;

#endregion

namespace TorteVik.Classes
{
    /// <summary>
    ///     This class deals with XML functions requested by UI. Functions contain general XML functions, external SOAP
    ///     Services apply, Application Services (Local Database)
    /// </summary>
    public partial class ValidateXML
    {
        #region ObjectArrays

        /// <summary>
        ///     This function returns rf1newcopyright objects array from xml file
        /// </summary>
        /// <param name="infile">XML Filename</param>
        /// <returns> rf1NewCopyrightObjectArray containing rf1newcopyright objects if success, NULL if error</returns>
        private RF1NewCopyrightObjectArray GetRF1ObjectArray(String infile)
        {
            // Starts as null and is set only once a root element named rf1applications_batch has
            // been fully read, so a file with any other root, or one that throws part way, returns
            // null.
            RF1NewCopyrightObjectArray response = null;
            // This one container is filled for the whole batch; batchObj and rf1ArrayObj are set
            // on it as their elements are reached.
            var rf1ObjectArr = new RF1NewCopyrightObjectArray();
            // Holds the record being built; it is replaced with a fresh object after each
            // rf1newcopyright element is added to assoclist, so records never share fields.
            var rf1ObjWMetaData = new RF1NewCopyrightObject();
            // Many of these initial instances are only placeholders; each section replaces its
            // builder with a new object before reading, so values from an earlier record do not
            // carry over.
            var transDetailsObj = new TransactionDetailsObject();
            var drawingObj = new DrawingObject();
            var associations = new AssociationsObject();
            var applicantObj = new ApplicantObject();
            // The address for service reuses ApplicantObject, so it carries the same contact
            // fields as an applicant. Unlike applicants, it is attached to the record as a single
            // object rather than as an array.
            var toServeObj = new ApplicantObject();
            var priorityObj = new PriorityObject();
            var recAttachmentObj = new RecordAttachmentsObject();
            // rf2, rf3 and rf4 each hold one record's register, publication and request section.
            // Each is attached to rf1ObjWMetaData only after its whole element has been read, so
            // an exception part way through a section leaves nothing half attached before the
            // catch discards everything.
            var rf2 = new RF2RegisterObject();
            var rf3 = new RF3PublicationObject();
            var rf4 = new RF4RequestToRegistrarObject();
            // Authors are built as ApplicantObject, so they can hold name, address, country code,
            // zip code, town, phone, fax and email. displayOwnCountry is never set for an author,
            // because the authorname switch has no case for it.
            var personObj = new ApplicantObject();
            var nameChangeObj = new NameChangeObject();
            var titleObj = new RFTitleObject();
            // Producers, directors and players share PersonPlayerObject, and this method only ever
            // sets its name.
            var personPlayerObj = new PersonPlayerObject();
            // First publication dates and places are copied as raw text and never parsed. A date
            // in any format, or a word, is stored unchanged.
            var firstPublicationObj = new FirstPublicationObject();
            // The making block keeps its start date, end date and place as unparsed strings, so no
            // check is made that the end date comes after the start date.
            var makingObj = new MakingObject();
            // fileNameWithoutExtn, drawingObj, associations, priorityObj, conditionList and
            // listManagers are not read anywhere in this method.
            var fileNameWithoutExtn = Path.GetFileNameWithoutExtension(infile);
            var batchObj = new BatchObject();
            // Each typed array below is allocated fresh for every section before CopyTo fills it.
            // An array already attached to an earlier title, record or rf2 object is therefore
            // never overwritten when a later section reuses the same variable.
            TransactionDetailsObject[] tranDetailsObj;
            RF1NewCopyrightObject[] rf1ObjectArr2;
            ApplicantObject[] applicantObj2;
            RecordAttachmentsObject[] recAttachmentObj2;
            NameChangeObject[] nameChangeObj2;
            RFTitleObject[] titleObj2;
            PersonPlayerObject[] personPlayerObj2;
            ApplicantObject[] tempObj2;
            // These ArrayLists are scratch buffers shared by every record and section. Each is
            // copied into a typed array and then cleared, so it must be empty again before the
            // next section uses it.
            var conditionList = new ArrayList();
            // assoclist gathers finished records for the whole root element. It is copied out and
            // cleared only once, after every child of the root has been visited, so it grows by
            // one entry for each rf1newcopyright element.
            var assoclist = new ArrayList();
            // Sharing a buffer between sections works only because no section that uses it is
            // nested inside another section that uses the same buffer. Applicants,
            // applicantssubstituted and assignees are siblings, not nested. If a future element
            // nested two such sections, the inner CopyTo and Clear would empty the outer list
            // while its loop was still running.
            var applicantList = new ArrayList();
            var listManagers = new ArrayList();
            // invoicingAccounts holds TransactionDetailsObject entries from a requests element and
            // nothing else. It is the only buffer that feeds rf4.transactionDetails.
            var invoicingAccounts = new ArrayList();
            var recAttachments = new ArrayList();
            var nameChange = new ArrayList();
            // The title buffer is filled only inside a titles element and is emptied right after
            // its array is built, so each record's title array holds that record's titles only.
            var title = new ArrayList();
            // The director list also collects producers and players; it stays correct only because
            // it is cleared after each of those three sections.
            var director = new ArrayList();
            // tempArray is used only for authors inside a title's authornames element.
            var tempArray = new ArrayList();

            // The whole file is parsed into memory before any record is built. Malformed XML
            // therefore fails inside Load, before a single object has been filled.
            var xDocument = new XmlDocument();
            // reader starts as null so that the finally block can tell whether a reader was ever
            // created. If construction throws, there is nothing to close.
            XmlTextReader reader = null;

            try
            {
                // WhitespaceHandling.None keeps whitespace-only text nodes out of ChildNodes, so
                // each loop sees only elements and real text. With XmlResolver set to null no
                // external DTD or entity is fetched while loading.
                reader = new XmlTextReader(infile) {WhitespaceHandling = WhitespaceHandling.None, XmlResolver = null};
                // A missing file, an unreadable path or malformed markup throws here, and the
                // catch returns null. The loaded tree keeps XML comments and processing
                // instructions as nodes, which matters for the loops below that turn every child
                // into an entry.
                xDocument.Load(reader);

                #region BATCH DETAILS AND RF1 LIST

                // Only the last batchdetails element survives. If none is present,
                // rf1ObjectArr.batchObj stays unset.
                batchObj = new BatchObject();
                // The document's direct children can include the XML declaration, a doctype,
                // comments and processing instructions alongside the single root element. A
                // well-formed document has exactly one root element, so the rf1applications_batch
                // branch runs at most once and response is assigned at most once.
                foreach (XmlNode n1 in xDocument.ChildNodes)
                {
                    // Element names are matched case-insensitively throughout by lowercasing them.
                    // Elements with any other name are skipped without error.
                    if (n1.Name.ToLower() == "rf1applications_batch")
                    {
                        foreach (XmlNode n2 in n1.ChildNodes)
                        {
                            // batchObj is created once, before the loop, and is not renewed for
                            // each batchdetails element. Fields therefore merge across repeats. If
                            // a first batchdetails has batchnumber A and uniquecode U, and a
                            // second has only batchnumber B, the result is batchNumber B and
                            // uniqueCode U.
                            if (n2.Name.ToLower() == "batchdetails")
                            {
                                // foreach over an XmlNode enumerates its child nodes, so this
                                // visits the direct children of batchdetails only, never deeper
                                // descendants.
                                foreach (XmlNode n11 in n2)
                                {
                                    // Text, comment and unknown child nodes fall through the
                                    // switch unmatched, so stray text directly inside batchdetails
                                    // is ignored rather than rejected.
                                    switch (n11.Name.ToLower())
                                    {
                                        case "batchnumber":
                                            // InnerText is the concatenated text of the element
                                            // and all its descendants, copied as written. Leading
                                            // or trailing spaces in a batch number are kept.
                                            batchObj.batchNumber = n11.InnerText;
                                            break;
                                        case "uniquecode":
                                            batchObj.uniqueCode = n11.InnerText;
                                            break;
                                        case "useraccount":
                                            batchObj.userAccount = n11.InnerText;
                                            break;
                                        // recordCount is stored as text and is never compared with
                                        // the number of rf1newcopyright elements actually read. A
                                        // header saying 3 with only 2 records still succeeds and
                                        // returns 2 records.
                                        case "recordcount":
                                            batchObj.recordCount = n11.InnerText;
                                            break;
                                        case "estimatedbatchcost":
                                            // A blank or whitespace-only cost is stored as "0", so
                                            // estimatedBatchCost is never empty when the element
                                            // exists. Any other text is kept as written and not
                                            // checked as a number.
                                            if (n11.InnerText.Trim() != "")
                                            {
                                                // The Trim is used only for the blank test. The
                                                // stored value keeps its padding, so " 12.5 " is
                                                // saved with its spaces, and text such as "abc" is
                                                // kept unchanged.
                                                batchObj.estimatedBatchCost = n11.InnerText;
                                            }
                                            else
                                            {
                                                // The "0" default means a present but empty
                                                // estimatedbatchcost element gives "0". An absent
                                                // element leaves estimatedBatchCost as the new
                                                // BatchObject had it.
                                                batchObj.estimatedBatchCost = "0";
                                            }
                                            break;
                                        case "paymentmethod":
                                            // The payment method is free text with no check
                                            // against a fixed set of values.
                                            batchObj.paymentMethod = n11.InnerText;
                                            break;
                                        case "creationdate":
                                            // The creation date is kept as text, so no date format
                                            // is required and no parsing exception can arise from
                                            // it.
                                            batchObj.creationDate = n11.InnerText;
                                            break;
                                    }
                                }
                                // This assigns the same batchObj reference each time, so a later
                                // batchdetails element updates the object already attached rather
                                // than attaching a new one.
                                rf1ObjectArr.batchObj = batchObj;
                            }
                            else if (n2.Name.ToLower() == "rf1newcopyright")
                            {
                                // This running total is reset for each record and adds up the
                                // estimated fees of its requests, but the result is never stored
                                // on any object.
                                var estimatedFeeSum = 0.0;
                                // Each rf1newcopyright element is read child by child into
                                // rf1ObjWMetaData. Scalar fields are overwritten if they repeat,
                                // and each section case replaces the whole section if its element
                                // repeats.
                                foreach (XmlNode n3 in n2)
                                {
                                    // Child elements with names not listed here, and comment or
                                    // text nodes, are ignored without error.
                                    switch (n3.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            // uniqueReference is not checked for uniqueness. Two
                                            // records with the same reference are both kept as
                                            // separate entries.
                                            rf1ObjWMetaData.uniqueReference = n3.InnerText;
                                            break;
                                        case "maintitlename":
                                            // mainTitle comes from the maintitlename element and
                                            // is independent of the titles list. Nothing checks
                                            // that it matches any titleName.
                                            rf1ObjWMetaData.mainTitle = n3.InnerText;
                                            break;
                                        case "iscolour":
                                            // Only the exact strings "true" and "1" count as true.
                                            // "True", "yes" or padded text such as " 1" all give
                                            // false. The same rule is used for every boolean flag
                                            // below.
                                            if (n3.InnerText == "true" || n3.InnerText == "1")
                                            {
                                                rf1ObjWMetaData.isColour = true;
                                            }
                                            else
                                            {
                                                rf1ObjWMetaData.isColour = false;
                                            }
                                            break;
                                        case "category":
                                            // The category is stored as given, with no lookup
                                            // against allowed values.
                                            rf1ObjWMetaData.category = n3.InnerText;
                                            break;
                                        case "language":
                                            rf1ObjWMetaData.language = n3.InnerText;
                                            break;
                                        case "totalrunningtime":
                                            // totalRunningTime is text and is never compared with
                                            // the sum of the individual titles' runningTime
                                            // values.
                                            rf1ObjWMetaData.totalRunningTime = n3.InnerText;
                                            break;
                                        case "titles":
                                            // A new title builder for each titles element. Each
                                            // child of titles adds one entry to the list, even a
                                            // child that is not a title element, in which case the
                                            // entry is empty.
                                            titleObj = new RFTitleObject();
                                            // A comment node inside titles, such as one before the
                                            // first title, is a child too and produces an empty
                                            // RFTitleObject entry. Whitespace-only text never
                                            // does, because the reader drops it.
                                            foreach (XmlNode n4 in n3.ChildNodes)
                                            {
                                                switch (n4.Name.ToLower())
                                                {
                                                    case "title":
                                                        // Each title's children are read into the same
                                                        // titleObj, so a repeated titlename or runningtime
                                                        // inside one title overwrites the earlier value.
                                                        foreach (XmlNode n41 in n4.ChildNodes)
                                                        {
                                                            switch (n41.Name.ToLower())
                                                            {
                                                                case "titlename":
                                                                    // The title name is the element's full text. Markup
                                                                    // nested inside titlename is flattened into one
                                                                    // string.
                                                                    titleObj.titleName = n41.InnerText;
                                                                    break;
                                                                case "runningtime":
                                                                    // runningTime stays a string, so a value like "90
                                                                    // min" is accepted as written.
                                                                    titleObj.runningTime = n41.InnerText;
                                                                    break;
                                                                case "authornames":
                                                                    // Each child of authornames, matching or not, adds
                                                                    // one author entry. A non-authorname child gives an
                                                                    // empty author.
                                                                    personObj = new ApplicantObject();
                                                                    // Example: an authornames element holding authorname
                                                                    // A, then a comment, then authorname B yields three
                                                                    // entries in order, A, an empty author, and B,
                                                                    // because every child node is added.
                                                                    foreach (XmlNode n43 in n41.ChildNodes)
                                                                    {
                                                                        switch (n43.Name.ToLower())
                                                                        {
                                                                            case "authorname":
                                                                                // If one authorname contains name twice, the second
                                                                                // name overwrites the first, because personObj is
                                                                                // only renewed after the whole authorname element is
                                                                                // added.
                                                                                foreach (XmlNode n431 in n43)
                                                                                {
                                                                                    switch (n431.Name.ToLower())
                                                                                    {
                                                                                        case "name":
                                                                                            // Author names and contact details are copied as
                                                                                            // text. Empty elements give empty strings rather
                                                                                            // than leaving the field unset.
                                                                                            personObj.name =
                                                                                                n431.InnerText;
                                                                                            break;
                                                                                        case "address":
                                                                                            personObj.address =
                                                                                                n431.InnerText;
                                                                                            break;
                                                                                        case "countrycode":
                                                                                            personObj.countryCode =
                                                                                                n431.InnerText;
                                                                                            break;
                                                                                        case "zipcode":
                                                                                            personObj.zipCode =
                                                                                                n431.InnerText;
                                                                                            break;
                                                                                        case "town":
                                                                                            personObj.town =
                                                                                                n431.InnerText;
                                                                                            break;
                                                                                        case "phone":
                                                                                            personObj.phone =
                                                                                                n431.InnerText;
                                                                                            break;
                                                                                        case "fax":
                                                                                            personObj.fax =
                                                                                                n431.InnerText;
                                                                                            break;
                                                                                        case "email":
                                                                                            personObj.email =
                                                                                                n431.InnerText;
                                                                                            break;
                                                                                    }
                                                                                }
                                                                                break;
                                                                        }
                                                                        // personObj is replaced right after it is added, so
                                                                        // each array entry is a separate object.
                                                                        tempArray.Add(personObj);
                                                                        // The director buffer and tempArray are cleared only
                                                                        // after the loop, so an exception here leaves them
                                                                        // partly filled. This does no harm because the catch
                                                                        // abandons the whole result.
                                                                        personObj = new ApplicantObject();
                                                                    }
                                                                    // CopyTo then Clear turns the shared buffer into a
                                                                    // typed array and empties it for the next section.
                                                                    // An authornames element with no children gives an
                                                                    // empty array, not null.
                                                                    tempObj2 = new ApplicantObject[tempArray.Count];
                                                                    tempArray.CopyTo(tempObj2);
                                                                    tempArray.Clear();
                                                                    // A second authornames element in the same title
                                                                    // replaces this array rather than adding to it.
                                                                    titleObj.author = tempObj2;
                                                                    break;
                                                                case "producernames":
                                                                    // Producers, directors and players are collected in
                                                                    // the same director buffer. Clearing it after each
                                                                    // section keeps one list from leaking into the next.
                                                                    personPlayerObj = new PersonPlayerObject();
                                                                    // The producer loop reads only the element's direct
                                                                    // children. A producername nested one level deeper
                                                                    // inside another wrapper would be added as an empty
                                                                    // producer.
                                                                    foreach (XmlNode n44 in n41.ChildNodes)
                                                                    {
                                                                        switch (n44.Name.ToLower())
                                                                        {
                                                                            case "producername":
                                                                                // Only the name is taken. If a producername element
                                                                                // contains child elements, InnerText joins all their
                                                                                // text into a single name.
                                                                                personPlayerObj.name = n44.InnerText;
                                                                                break;
                                                                        }
                                                                        // Every child node adds an entry, so a child with a
                                                                        // different name appears as a producer with no name.
                                                                        director.Add(personPlayerObj);
                                                                        personPlayerObj = new PersonPlayerObject();
                                                                    }
                                                                    personPlayerObj2 =
                                                                        new PersonPlayerObject[director.Count];
                                                                    director.CopyTo(personPlayerObj2);
                                                                    director.Clear();
                                                                    // A second producernames element in the same title
                                                                    // replaces this array. An empty producernames
                                                                    // element gives a zero-length array.
                                                                    titleObj.producer = personPlayerObj2;
                                                                    break;
                                                                case "directornames":
                                                                    // Example: directornames holding directorname A, a
                                                                    // comment, then directorname B gives three directors
                                                                    // in order: A, an entry with no name, and B.
                                                                    personPlayerObj = new PersonPlayerObject();
                                                                    foreach (XmlNode n45 in n41.ChildNodes)
                                                                    {
                                                                        switch (n45.Name.ToLower())
                                                                        {
                                                                            case "directorname":
                                                                                personPlayerObj.name = n45.InnerText;
                                                                                break;
                                                                        }
                                                                        // The director buffer must be empty here. It is,
                                                                        // because producernames clears it, and playernames
                                                                        // also clears it after use.
                                                                        director.Add(personPlayerObj);
                                                                        personPlayerObj = new PersonPlayerObject();
                                                                    }
                                                                    personPlayerObj2 =
                                                                        new PersonPlayerObject[director.Count];
                                                                    director.CopyTo(personPlayerObj2);
                                                                    director.Clear();
                                                                    titleObj.director = personPlayerObj2;
                                                                    break;
                                                                case "playernames":
                                                                    // playernames follows the same every-child-adds rule
                                                                    // as producers and directors. Its result goes to
                                                                    // titleObj.player.
                                                                    personPlayerObj = new PersonPlayerObject();
                                                                    foreach (XmlNode n42 in n41.ChildNodes)
                                                                    {
                                                                        switch (n42.Name.ToLower())
                                                                        {
                                                                            case "playername":
                                                                                personPlayerObj.name = n42.InnerText;
                                                                                break;
                                                                        }
                                                                        // Players are appended to the director buffer as
                                                                        // well. The Clear after CopyTo keeps them out of the
                                                                        // next title's producer or director list.
                                                                        director.Add(personPlayerObj);
                                                                        personPlayerObj = new PersonPlayerObject();
                                                                    }
                                                                    personPlayerObj2 =
                                                                        new PersonPlayerObject[director.Count];
                                                                    director.CopyTo(personPlayerObj2);
                                                                    director.Clear();
                                                                    // A second playernames element in the same title
                                                                    // replaces this array rather than merging with it.
                                                                    titleObj.player = personPlayerObj2;
                                                                    break;
                                                                case "firstpublication":
                                                                    // Only one firstpublication is kept per title. If
                                                                    // the element repeats, the last one wins.
                                                                    firstPublicationObj = new FirstPublicationObject();
                                                                    // Unknown children of firstpublication are ignored,
                                                                    // and missing date or place fields stay unset on the
                                                                    // new object.
                                                                    foreach (XmlNode n46 in n41.ChildNodes)
                                                                    {
                                                                        switch (n46.Name.ToLower())
                                                                        {
                                                                            case "firstpublicationdate":
                                                                                // The date is copied as text with no parsing, so any
                                                                                // format passes.
                                                                                firstPublicationObj.
                                                                                    firstPublicationDate = n46.InnerText;
                                                                                break;
                                                                            case "firstpublicationplace":
                                                                                firstPublicationObj.
                                                                                    firstPublicationPlace =
                                                                                    n46.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    // firstPublication is attached even when no child
                                                                    // matched, giving an empty FirstPublicationObject
                                                                    // rather than leaving the field unset.
                                                                    titleObj.firstPublication = firstPublicationObj;
                                                                    break;
                                                                case "making":
                                                                    // Only one making block is kept per title. If the
                                                                    // element repeats, the last one wins.
                                                                    makingObj = new MakingObject();
                                                                    // Only makingstartdate, makingenddate and
                                                                    // makingplace are read. Any other child of making is
                                                                    // skipped.
                                                                    foreach (XmlNode n47 in n41.ChildNodes)
                                                                    {
                                                                        switch (n47.Name.ToLower())
                                                                        {
                                                                            case "makingstartdate":
                                                                                makingObj.makingStartDate = n47.InnerText;
                                                                                break;
                                                                            case "makingenddate":
                                                                                makingObj.makingEndDate = n47.InnerText;
                                                                                break;
                                                                            case "makingplace":
                                                                                makingObj.makingPlace = n47.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    // The making block is attached even if it was empty,
                                                                    // so its presence does not mean any field was
                                                                    // filled.
                                                                    titleObj.making = makingObj;
                                                                    break;
                                                                case "datelawfullypublic":
                                                                    // dateLawfullyPublic is stored as text, unlike
                                                                    // nothing here that would parse it, so invalid dates
                                                                    // are kept.
                                                                    titleObj.dateLawfullyPublic = n41.InnerText;
                                                                    break;
                                                                case "storyline":
                                                                    // storyLine keeps the element's whole text. Nested
                                                                    // markup is flattened, and any line breaks inside
                                                                    // the text are preserved because only
                                                                    // whitespace-only nodes are dropped.
                                                                    titleObj.storyLine = n41.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Every child of titles is added, including ones
                                                // that are not title elements. Those become empty
                                                // RFTitleObject entries.
                                                title.Add(titleObj);
                                                titleObj = new RFTitleObject();
                                            }
                                            // A titles element with no children gives a
                                            // zero-length array. A record with no titles element
                                            // leaves title as it was on the newly created record
                                            // object.
                                            titleObj2 = new RFTitleObject[title.Count];
                                            title.CopyTo(titleObj2);
                                            title.Clear();
                                            // A second titles element in the same record replaces
                                            // this array, so only the last titles element's
                                            // entries survive.
                                            rf1ObjWMetaData.title = titleObj2;
                                            break;
                                        case "applicants":
                                            // Any child of applicants, even one with another name,
                                            // becomes an applicant entry. Fields the applicant
                                            // element lacks stay at their defaults.
                                            applicantObj = new ApplicantObject();
                                            // The applicants loop turns every direct child into an
                                            // entry. Two applicant elements give an array of
                                            // length 2 in document order, and a comment between
                                            // them gives a third, empty entry in the middle.
                                            foreach (XmlNode n5 in n3.ChildNodes)
                                            {
                                                switch (n5.Name.ToLower())
                                                {
                                                    // Within one applicant, a repeated field overwrites
                                                    // the earlier one, because applicantObj is only
                                                    // renewed after the whole applicant element is
                                                    // added.
                                                    case "applicant":
                                                        foreach (XmlNode n51 in n5.ChildNodes)
                                                        {
                                                            switch (n51.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    applicantObj.name = n51.InnerText;
                                                                    break;
                                                                case "address":
                                                                    applicantObj.address = n51.InnerText;
                                                                    break;
                                                                case "countrycode":
                                                                    applicantObj.countryCode = n51.InnerText;
                                                                    break;
                                                                case "zipcode":
                                                                    applicantObj.zipCode = n51.InnerText;
                                                                    break;
                                                                case "town":
                                                                    applicantObj.town = n51.InnerText;
                                                                    break;
                                                                case "phone":
                                                                    applicantObj.phone = n51.InnerText;
                                                                    break;
                                                                case "fax":
                                                                    applicantObj.fax = n51.InnerText;
                                                                    break;
                                                                case "email":
                                                                    applicantObj.email = n51.InnerText;
                                                                    break;
                                                                case "displayowncountry":
                                                                    // Uses the same strict "true"/"1" test as the other
                                                                    // flags.
                                                                    if (n51.InnerText == "true" || n51.InnerText == "1")
                                                                    {
                                                                        // displayOwnCountry is read for top-level applicants
                                                                        // only. It is not read for substituted applicants,
                                                                        // assignees or authors.
                                                                        applicantObj.displayOwnCountry = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        applicantObj.displayOwnCountry = false;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // applicantList is shared with the rf2
                                                // applicantssubstituted and assignees sections and
                                                // must be cleared after each of them, which it is.
                                                applicantList.Add(applicantObj);
                                                applicantObj = new ApplicantObject();
                                            }
                                            // applicantList is empty on entry here, because every
                                            // section that fills it clears it afterwards. Its
                                            // count equals the number of children of this
                                            // applicants element.
                                            applicantObj2 = new ApplicantObject[applicantList.Count];
                                            applicantList.CopyTo(applicantObj2);
                                            applicantList.Clear();
                                            // A second applicants element in the same record
                                            // replaces this array.
                                            rf1ObjWMetaData.applicant = applicantObj2;
                                            break;
                                        case "addressforservice":
                                            // Address for service is a single object; repeated
                                            // elements overwrite earlier ones instead of adding to
                                            // a list.
                                            toServeObj = new ApplicantObject();
                                            // Unlike applicants, the contact fields here are
                                            // direct children of addressforservice, with no
                                            // wrapper element. An applicant-style wrapper inside
                                            // it would be ignored and every field would stay
                                            // unset.
                                            foreach (XmlNode n6 in n3.ChildNodes)
                                            {
                                                switch (n6.Name.ToLower())
                                                {
                                                    case "name":
                                                        toServeObj.name = n6.InnerText;
                                                        break;
                                                    case "address":
                                                        toServeObj.address = n6.InnerText;
                                                        break;
                                                    case "countrycode":
                                                        toServeObj.countryCode = n6.InnerText;
                                                        break;
                                                    case "zipcode":
                                                        toServeObj.zipCode = n6.InnerText;
                                                        break;
                                                    case "town":
                                                        toServeObj.town = n6.InnerText;
                                                        break;
                                                    case "phone":
                                                        toServeObj.phone = n6.InnerText;
                                                        break;
                                                    case "fax":
                                                        toServeObj.fax = n6.InnerText;
                                                        break;
                                                    case "email":
                                                        toServeObj.email = n6.InnerText;
                                                        break;
                                                }
                                            }
                                            // Even an empty addressforservice element gives a
                                            // non-null ApplicantObject on the record, so a present
                                            // but empty address cannot be told apart from one with
                                            // blank fields by a null check.
                                            rf1ObjWMetaData.addressForService = toServeObj;
                                            break;
                                        case "rf2registerlodged":
                                            // The four lodged flags use the strict "true"/"1"
                                            // test. A missing element leaves the flag at its
                                            // default.
                                            if (n3.InnerText == "true" || n3.InnerText == "1")
                                            {
                                                rf1ObjWMetaData.rf2RegisterLodged = true;
                                            }
                                            else
                                            {
                                                rf1ObjWMetaData.rf2RegisterLodged = false;
                                            }
                                            break;
                                        case "rf3publicationlodged":
                                            if (n3.InnerText == "true" || n3.InnerText == "1")
                                            {
                                                rf1ObjWMetaData.rf3PublicationLodged = true;
                                            }
                                            else
                                            {
                                                rf1ObjWMetaData.rf3PublicationLodged = false;
                                            }
                                            break;
                                        case "rf4requesttoregistrarlodged":
                                            if (n3.InnerText == "true" || n3.InnerText == "1")
                                            {
                                                rf1ObjWMetaData.rf4RequestToRegistrarLodged = true;
                                            }
                                            else
                                            {
                                                rf1ObjWMetaData.rf4RequestToRegistrarLodged = false;
                                            }
                                            break;
                                        case "rf9declarationlodged":
                                            if (n3.InnerText == "true" || n3.InnerText == "1")
                                            {
                                                rf1ObjWMetaData.rf9DeclarationLodged = true;
                                            }
                                            else
                                            {
                                                rf1ObjWMetaData.rf9DeclarationLodged = false;
                                            }
                                            break;
                                        case "rf2register":
                                            // A fresh rf2 builder for each rf2register element, so
                                            // a second occurrence replaces the first rather than
                                            // merging.
                                            rf2 = new RF2RegisterObject();
                                            // Only applicantssubstituted, changednames, assignees
                                            // and remarks are read inside rf2register. Other
                                            // children are ignored.
                                            foreach (XmlNode n7 in n3.ChildNodes)
                                            {
                                                switch (n7.Name.ToLower())
                                                {
                                                    case "applicantssubstituted":
                                                        // Each child of applicantssubstituted adds one
                                                        // entry. The object is replaced after it is added,
                                                        // so every entry is a separate object.
                                                        applicantObj = new ApplicantObject();
                                                        // Substituted applicants read name, address, country
                                                        // code, zip code, town, phone, fax and email. Like
                                                        // assignees, they never set displayOwnCountry.
                                                        foreach (XmlNode n71 in n7.ChildNodes)
                                                        {
                                                            switch (n71.Name.ToLower())
                                                            {
                                                                case "applicant":
                                                                    foreach (XmlNode n711 in n71.ChildNodes)
                                                                    {
                                                                        switch (n711.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicantObj.name = n711.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicantObj.address = n711.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicantObj.countryCode =
                                                                                    n711.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicantObj.zipCode = n711.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicantObj.town = n711.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicantObj.phone = n711.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicantObj.fax = n711.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicantObj.email = n711.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // The applicant buffer is shared with the top-level
                                                            // applicants section. Because that section clears
                                                            // it, only this element's entries are in it here.
                                                            applicantList.Add(applicantObj);
                                                            applicantObj = new ApplicantObject();
                                                        }
                                                        applicantObj2 = new ApplicantObject[applicantList.Count];
                                                        applicantList.CopyTo(applicantObj2);
                                                        applicantList.Clear();
                                                        // A second applicantssubstituted element inside the
                                                        // same rf2register replaces this array.
                                                        rf2.applicantSubstituted = applicantObj2;
                                                        break;
                                                    case "changednames":
                                                        // Each changedname gives one NameChangeObject
                                                        // holding its name and registration date as raw
                                                        // text. Dates are not parsed.
                                                        nameChangeObj = new NameChangeObject();
                                                        // Every child of changednames is added, so a comment
                                                        // among the changedname elements gives an empty
                                                        // NameChangeObject entry.
                                                        foreach (XmlNode n72 in n7.ChildNodes)
                                                        {
                                                            switch (n72.Name.ToLower())
                                                            {
                                                                case "changedname":
                                                                    foreach (XmlNode n721 in n72.ChildNodes)
                                                                    {
                                                                        switch (n721.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                // Each changedname keeps only its last name value if
                                                                                // the element repeats.
                                                                                nameChangeObj.name = n721.InnerText;
                                                                                break;
                                                                            case "dateregistered":
                                                                                nameChangeObj.dateRegistered =
                                                                                    n721.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            nameChange.Add(nameChangeObj);
                                                            nameChangeObj = new NameChangeObject();
                                                        }
                                                        nameChangeObj2 = new NameChangeObject[nameChange.Count];
                                                        nameChange.CopyTo(nameChangeObj2);
                                                        nameChange.Clear();
                                                        // namesChanged is replaced, not extended, when
                                                        // changednames occurs more than once in one
                                                        // rf2register.
                                                        rf2.namesChanged = nameChangeObj2;
                                                        break;
                                                    case "assignees":
                                                        // Assignees are read with the same fields as
                                                        // applicants, but displayowncountry is not read
                                                        // here.
                                                        applicantObj = new ApplicantObject();
                                                        // Each child of assignees becomes one entry. A
                                                        // non-assignee child, including a comment node,
                                                        // gives an empty ApplicantObject.
                                                        foreach (XmlNode n8 in n7.ChildNodes)
                                                        {
                                                            switch (n8.Name.ToLower())
                                                            {
                                                                case "assignee":
                                                                    foreach (XmlNode n811 in n8.ChildNodes)
                                                                    {
                                                                        switch (n811.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                applicantObj.name = n811.InnerText;
                                                                                break;
                                                                            case "address":
                                                                                applicantObj.address = n811.InnerText;
                                                                                break;
                                                                            case "countrycode":
                                                                                applicantObj.countryCode =
                                                                                    n811.InnerText;
                                                                                break;
                                                                            case "zipcode":
                                                                                applicantObj.zipCode = n811.InnerText;
                                                                                break;
                                                                            case "town":
                                                                                applicantObj.town = n811.InnerText;
                                                                                break;
                                                                            case "phone":
                                                                                applicantObj.phone = n811.InnerText;
                                                                                break;
                                                                            case "fax":
                                                                                applicantObj.fax = n811.InnerText;
                                                                                break;
                                                                            case "email":
                                                                                applicantObj.email = n811.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            applicantList.Add(applicantObj);
                                                            applicantObj = new ApplicantObject();
                                                        }
                                                        applicantObj2 = new ApplicantObject[applicantList.Count];
                                                        applicantList.CopyTo(applicantObj2);
                                                        applicantList.Clear();
                                                        // A second assignees element in the same rf2register
                                                        // replaces this array.
                                                        rf2.assignees = applicantObj2;
                                                        break;
                                                    case "remarks":
                                                        // remarks keeps all text inside the element, with
                                                        // nested markup flattened into one string.
                                                        rf2.remarks = n7.InnerText;
                                                        break;
                                                }
                                            }
                                            // rf2Register is attached even when none of its
                                            // children matched, giving an empty RF2RegisterObject.
                                            rf1ObjWMetaData.rf2Register = rf2;
                                            break;
                                        case "rf3publication":
                                            // A fresh rf3 builder, so only the last rf3publication
                                            // element in a record is kept.
                                            rf3 = new RF3PublicationObject();
                                            // Only abstract, viewplacesconditions, specimenlodged
                                            // and previewrequested are read. Other children of
                                            // rf3publication are ignored.
                                            foreach (XmlNode n9 in n3.ChildNodes)
                                            {
                                                switch (n9.Name.ToLower())
                                                {
                                                    case "abstract":
                                                        // The abstract element fills filmAbstract, and its
                                                        // text is copied as written.
                                                        rf3.filmAbstract = n9.InnerText;
                                                        break;
                                                    case "viewplacesconditions":
                                                        rf3.viewPlacesConditions = n9.InnerText;
                                                        break;
                                                    case "specimenlodged":
                                                        // A specimenlodged element with text such as "True"
                                                        // or "yes" sets specimenLodged to false. An absent
                                                        // element leaves the field as the new
                                                        // RF3PublicationObject had it.
                                                        if (n9.InnerText == "true" || n9.InnerText == "1")
                                                        {
                                                            rf3.specimenLodged = true;
                                                        }
                                                        else
                                                        {
                                                            rf3.specimenLodged = false;
                                                        }
                                                        break;
                                                    case "previewrequested":
                                                        if (n9.InnerText == "true" || n9.InnerText == "1")
                                                        {
                                                            rf3.previewRequested = true;
                                                        }
                                                        else
                                                        {
                                                            rf3.previewRequested = false;
                                                        }
                                                        break;
                                                }
                                            }
                                            // The publication section is attached even if empty,
                                            // so rf3Publication is non-null whenever the element
                                            // is present.
                                            rf1ObjWMetaData.rf3Publication = rf3;
                                            break;
                                        case "rf4requesttoregistrar":
                                            // A new rf4 builder for each element means a second
                                            // rf4requesttoregistrar in the same record replaces
                                            // the first, including its transaction list.
                                            rf4 = new RF4RequestToRegistrarObject();
                                            foreach (XmlNode n10 in n3.ChildNodes)
                                            {
                                                switch (n10.Name.ToLower())
                                                {
                                                    case "requests":
                                                        // Each child of requests, whether it is a
                                                        // transaction or not, becomes one
                                                        // TransactionDetailsObject in
                                                        // rf4.transactionDetails.
                                                        transDetailsObj = new TransactionDetailsObject();
                                                        // Example: requests holding two
                                                        // details_of_transaction elements and one comment
                                                        // gives three TransactionDetailsObject entries in
                                                        // order, the second of them empty.
                                                        foreach (XmlNode n101 in n10.ChildNodes)
                                                        {
                                                            switch (n101.Name.ToLower())
                                                            {
                                                                case "details_of_transaction":
                                                                    // Within one transaction a repeated field overwrites
                                                                    // the earlier value. For estimatedfee, though, every
                                                                    // occurrence is still added to the running total
                                                                    // before it is overwritten.
                                                                    foreach (XmlNode n1011 in n101.ChildNodes)
                                                                    {
                                                                        switch (n1011.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                // section, regulation and transaction code are
                                                                                // copied as text, with no lookup against known
                                                                                // codes.
                                                                                transDetailsObj.section = n1011.InnerText;
                                                                                break;
                                                                            case "regulation":
                                                                                transDetailsObj.regulation =
                                                                                    n1011.InnerText;
                                                                                break;
                                                                            case "transactioncode":
                                                                                transDetailsObj.transactionCode =
                                                                                    n1011.InnerText;
                                                                                break;
                                                                            case "description":
                                                                                transDetailsObj.transDescription =
                                                                                    n1011.InnerText;
                                                                                break;
                                                                            // This element name sets useOwnDescription, not a
                                                                            // country field. The same strict "true"/"1" test
                                                                            // applies.
                                                                            case "displayowncountry":
                                                                                if (n1011.InnerText == "true" ||
                                                                                    n1011.InnerText == "1")
                                                                                {
                                                                                    // Only the exact strings "true" and "1" set
                                                                                    // useOwnDescription to true. Any other value sets it
                                                                                    // to false.
                                                                                    transDetailsObj.useOwnDescription =
                                                                                        true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    transDetailsObj.useOwnDescription =
                                                                                        false;
                                                                                }
                                                                                break;
                                                                            // description and descriptionfordisplay both write
                                                                            // transDescription, so whichever comes later in the
                                                                            // document wins.
                                                                            case "descriptionfordisplay":
                                                                                transDetailsObj.transDescription =
                                                                                    n1011.InnerText;
                                                                                break;
                                                                            case "effectivedate":
                                                                                // effectiveDate is stored as text, so no date format
                                                                                // is enforced.
                                                                                transDetailsObj.effectiveDate =
                                                                                    n1011.InnerText;
                                                                                break;
                                                                            // The fee text is stored as given. Blank text is
                                                                            // skipped when summing.
                                                                            case "estimatedfee":
                                                                                // The raw fee text, padding included, is what is
                                                                                // stored on the transaction. Only the copy used for
                                                                                // summing is trimmed.
                                                                                transDetailsObj.estimatedFee =
                                                                                    n1011.InnerText;
                                                                                // Double.Parse with a format provider also accepts
                                                                                // thousands separators, so under the invariant
                                                                                // culture "1,000" adds 1000 and "12,50" adds 1250. A
                                                                                // whitespace-only fee is stored but not added.
                                                                                if (transDetailsObj.estimatedFee.Trim() !=
                                                                                    "")
                                                                                {
                                                                                    // Parsing uses the invariant culture, so "12.50"
                                                                                    // adds 12.5 whatever the machine locale is. Text
                                                                                    // that is not a number throws a FormatException, and
                                                                                    // the whole file then returns null through the catch
                                                                                    // below.
                                                                                    estimatedFeeSum += Double.Parse(
                                                                                        transDetailsObj.estimatedFee.Trim
                                                                                            (),
                                                                                        CultureInfo.InvariantCulture);
                                                                                }
                                                                                break;
                                                                            // Only elements whose lowercased name equals this
                                                                            // case label exactly are read as attachments. Any
                                                                            // other spelling is skipped without error.
                                                                            case "recordattachements":
                                                                                // Attachments inside a transaction share the
                                                                                // recAttachments buffer with the record-level
                                                                                // attachments. It is cleared here before the
                                                                                // record-level section can use it.
                                                                                recAttachmentObj = new RecordAttachmentsObject();
                                                                                // Each child of this element becomes one attachment
                                                                                // entry, so a comment node yields an attachment with
                                                                                // no fields set.
                                                                                foreach (XmlNode n10111 in
                                                                                    n1011.ChildNodes)
                                                                                {
                                                                                    switch (n10111.Name.ToLower())
                                                                                    {
                                                                                        // Within one recordattachment, a repeated field
                                                                                        // overwrites the earlier one before the object is
                                                                                        // added.
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode n101111 in
                                                                                                n10111)
                                                                                            {
                                                                                                switch (n101111.Name
                                                                                                    .ToLower())
                                                                                                {
                                                                                                    case
                                                                                                        "filedescription":
                                                                                                        recAttachmentObj
                                                                                                            .
                                                                                                            fileDescription =
                                                                                                            n101111.
                                                                                                                InnerText;
                                                                                                        break;
                                                                                                    case
                                                                                                        "fileextension":
                                                                                                        recAttachmentObj
                                                                                                            .
                                                                                                            fileExtension =
                                                                                                            n101111.
                                                                                                                InnerText;
                                                                                                        break;
                                                                                                    case "filetype":
                                                                                                        recAttachmentObj
                                                                                                            .fileType =
                                                                                                            n101111.
                                                                                                                InnerText;
                                                                                                        break;
                                                                                                    case "filefield":
                                                                                                        recAttachmentObj
                                                                                                            .fileField =
                                                                                                            n101111.
                                                                                                                InnerText;
                                                                                                        break;
                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    // Each child adds one entry; a child that is not
                                                                                    // recordattachment gives an empty attachment.
                                                                                    recAttachments.Add(recAttachmentObj);
                                                                                    recAttachmentObj =
                                                                                        new RecordAttachmentsObject();
                                                                                }
                                                                                // The attachment buffer is empty on entry here,
                                                                                // because the record-level section clears it, and it
                                                                                // is cleared again straight after the copy.
                                                                                recAttachmentObj2 =
                                                                                    new RecordAttachmentsObject[
                                                                                        recAttachments.Count];
                                                                                recAttachments.CopyTo(
                                                                                    recAttachmentObj2);
                                                                                recAttachments.Clear();
                                                                                // A second attachments element inside the same
                                                                                // transaction replaces this array rather than adding
                                                                                // to it.
                                                                                transDetailsObj.recAttachments =
                                                                                    recAttachmentObj2;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            // invoicingAccounts only collects transaction
                                                            // details; it is cleared after each requests
                                                            // element.
                                                            invoicingAccounts.Add(transDetailsObj);
                                                            transDetailsObj = new TransactionDetailsObject();
                                                        }
                                                        // The array length equals the number of child nodes
                                                        // of requests, including any empty entries from
                                                        // non-transaction children.
                                                        tranDetailsObj = new TransactionDetailsObject[
                                                            invoicingAccounts.
                                                                Count];
                                                        invoicingAccounts.CopyTo(tranDetailsObj);
                                                        invoicingAccounts.Clear();
                                                        // A second requests element inside the same
                                                        // rf4requesttoregistrar replaces this transaction
                                                        // list.
                                                        rf4.transactionDetails = tranDetailsObj;
                                                        break;
                                                }
                                            }
                                            // rf4RequestToRegistrar is attached even if it has no
                                            // requests element, in which case transactionDetails
                                            // stays unset.
                                            rf1ObjWMetaData.rf4RequestToRegistrar = rf4;
                                            break;
                                        case "recordattachements":
                                            // Record-level attachments are read into the same
                                            // buffer as transaction attachments, so the clear
                                            // after each section is needed to keep them apart.
                                            recAttachmentObj = new RecordAttachmentsObject();
                                            // Attachments here are direct children of the record,
                                            // separate from the ones nested inside transactions.
                                            // Each kind ends up in its own array.
                                            foreach (XmlNode n12 in n3.ChildNodes)
                                            {
                                                switch (n12.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode n121 in n12.ChildNodes)
                                                        {
                                                            switch (n121.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recAttachmentObj.fileDescription = n121.InnerText;
                                                                    break;
                                                                case "fileextension":
                                                                    recAttachmentObj.fileExtension = n121.InnerText;
                                                                    break;
                                                                case "filetype":
                                                                    recAttachmentObj.fileType = n121.InnerText;
                                                                    break;
                                                                case "filefield":
                                                                    recAttachmentObj.fileField = n121.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                // Every child becomes an entry, so an attachments
                                                // element holding one recordattachment and one
                                                // comment gives an array of length 2.
                                                recAttachments.Add(recAttachmentObj);
                                                recAttachmentObj = new RecordAttachmentsObject();
                                            }
                                            recAttachmentObj2 =
                                                new RecordAttachmentsObject[recAttachments.Count];
                                            recAttachments.CopyTo(recAttachmentObj2);
                                            recAttachments.Clear();
                                            // A second attachments element at record level
                                            // replaces this array. Transaction-level attachments
                                            // are not included here.
                                            rf1ObjWMetaData.recAttachments = recAttachmentObj2;
                                            break;
                                    }
                                }
                                // Every rf1newcopyright element becomes one record, even if it is
                                // empty. Records keep their document order.
                                assoclist.Add(rf1ObjWMetaData);
                                // Renewing the record object here is what keeps the next record
                                // from sharing or inheriting any field of this one.
                                rf1ObjWMetaData = new RF1NewCopyrightObject();
                            }
                        }

                        // Built once per root element. A batch with no rf1newcopyright elements
                        // gives an empty array, not null.
                        rf1ObjectArr2 = new RF1NewCopyrightObject[assoclist.Count];
                        // CopyTo keeps buffer order, so record i in the result is the i-th
                        // rf1newcopyright element in the file.
                        assoclist.CopyTo(rf1ObjectArr2);
                        assoclist.Clear();
                        // rf1ArrayObj is set even when the batch has no records, so callers of a
                        // successful read always get a non-null array.
                        rf1ObjectArr.rf1ArrayObj = rf1ObjectArr2;

                        // Only reached after the whole root element has been read, so a partial
                        // result is never returned from the try block.
                        response = rf1ObjectArr;
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The error is first written to the local log file, whose path comes from
                // configuration. Then the method returns null so callers can tell failure apart
                // from an empty batch.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Setting response to null discards whatever was already filled into rf1ObjectArr.
                // Callers never see a batch header without its records.
                response = null;
                try
                {
                    // Remote logging is best effort. Its own failure is swallowed so that
                    // reporting an error cannot throw out of this method.
                    var svc = new ApplicationServicesSoapClient();
                    // This sets TLS 1.2 for the whole process through ServicePointManager, not
                    // just this client. It is set before the call so the service request uses it.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The remote message carries the exception type, message and stack trace,
                    // unlike the local log, which gets the message only. The third argument is
                    // passed as an empty string.
                    svc.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD,
                        "", "Error catched in the specific method." + ex.GetType() + " - " + ex.Message + " - " + ex.StackTrace,
                        "CUBA Desktop Client - " +
                        string.Format("Version {0}", cm.AssemblyVersion),
                        GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The reader holds the input file open, so it is closed on both the success and
                // the failure paths.
                if (reader != null)
                {
                    // Closing the reader releases the file it opened, so the input file is not
                    // left locked after either success or failure.
                    reader.Close();
                }
            }
            // The result is either the complete batch with all records, or null after any
            // exception. No partly read batch is ever returned.
            return response;
        }

        #endregion
    }
}

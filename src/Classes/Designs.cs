/*
 * Reads one design-batch XML file into a six-column DataView with one row per D1NewDesign element
 * inside a D1NewDesign_Batch root, each row tagged with the batch number of the BatchDetails
 * element before it and the fixed type DS1. D1Read loads the whole document, then walks element
 * names case-insensitively through nested switches. The switches fill batch, design, applicant,
 * priority, register, request, statement, publication, drawing and attachment objects, using
 * shared ArrayLists that are copied to arrays and cleared after each list section. Any exception
 * is written to a local error log and reported to a web service, and the method then returns null
 * instead of a partial view. GetCurrentMethod supplies the calling method's signature for that
 * remote report.
 */
using TorteVik.CUBAApplicationWS;
using System;
using System.Net;
using System.Data;
using System.Collections;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using TorteVik;

namespace TorteVik.Classes
{
    partial class Designs
    {
        /// <summary>
        /// Method to read the XML file
        /// </summary>
        public DataView D1Read(string xmlFile)
        {

            // The view wraps a new table named XmlData, and each row added later comes from one
            // D1NewDesign element, so the caller gets one row per design in document order.
            // Columns added by name alone are string columns, which matches the InnerText strings
            // stored in them.
            DataView dv = new DataView(new DataTable("XmlData"));                   //** create a dataview.
            // The column order here must match the value order in the Rows.Add array at the end of
            // the design branch: UniqueNo, Title, Class, Status, BatchNo, XMLType. Rows are added
            // by position, so reordering one side without the other puts, for example, the
            // articles text into the UniqueNo column.
            dv.Table.Columns.Add("UniqueNo");                                       //** has a total of 6 columns
            dv.Table.Columns.Add("Title");
            dv.Table.Columns.Add("Class");
            dv.Table.Columns.Add("Status");
            dv.Table.Columns.Add("BatchNo");
            dv.Table.Columns.Add("XMLType");

            // d1design holds the design currently being built and is replaced for each D1NewDesign
            // element. batchObject keeps the values of the last BatchDetails element read, so
            // every design that follows it can take its batch number from there.
            D1NewDesignObject d1design = new D1NewDesignObject();
            BatchObject batchObject = new BatchObject();

            // The whole file is parsed into this in-memory document before any element is
            // examined, so a malformed file fails during Load and no row is produced.
            XmlDocument x = new XmlDocument();
            // The reader is declared outside the try so that the finally block can reach it and
            // close the file after loading, on both the normal path and the error path.
            XmlTextReader t = null;

            // Per-item scratch objects. Each list loop fills one of these from a child element,
            // appends it, and then replaces it with a new instance, so a list never holds two
            // references to the same object.
            DrawingObject drawing = new DrawingObject();
            ApplicantObject applicant = new ApplicantObject();
            ApplicantObject assignee = new ApplicantObject();
            TransactionDetailsObject transDetails = new TransactionDetailsObject();
            PriorityObject prio = new PriorityObject();
            RecordAttachmentsObject recordAttach = new RecordAttachmentsObject();

            // One section object per optional sub-form. Each is recreated when its element is met,
            // filled from that element's children and then attached to the current d1design.
            D2RegisterObject d2Regr = new D2RegisterObject();
            D4RequestToRegistrarObject d4Request = new D4RequestToRegistrarObject();
            D6StatementObject d6Stat = new D6StatementObject();
            D8PublicationObject d8Pub = new D8PublicationObject();

            string xmlFilename = Path.GetFileNameWithoutExtension(xmlFile);

            // Typed arrays that receive the contents of the matching ArrayList once a list section
            // ends. Each array is newly allocated, so assigning it to a design field does not tie
            // that field to the list, which is cleared right after.
            DrawingObject[] drawingObject;
            TransactionDetailsObject[] transDetailsObject;
            ApplicantObject[] applicantObject;
            PriorityObject[] priorityObject;
            RecordAttachmentsObject[] recordAttachments;
            // These scratch lists are shared by every section of the same kind. applicantList
            // serves Applicants, ApplicantsSubstituted and Assignees, and attachList serves all
            // four RecordAttachements locations. Each use copies the list to an array and then
            // clears it, and that Clear is what keeps the entries of one section out of the next.
            ArrayList drawingList = new ArrayList();
            ArrayList transDetailsList = new ArrayList();
            ArrayList applicantList = new ArrayList();
            ArrayList priorityList = new ArrayList();
            ArrayList attachmentsList = new ArrayList();
            ArrayList attachList = new ArrayList();
            ArrayList drawingViewList = new ArrayList();
            ArrayList viewAbstractList = new ArrayList();

            try
            {
                // XmlTextReader opens the path given by the caller. A missing or locked file
                // throws here and is handled by the catch below, which makes the method return
                // null.
                t = new XmlTextReader(xmlFile);                    //** read the Xml file
                // Whitespace-only text between elements is not reported. The ChildNodes
                // collections walked below therefore hold elements and any comments rather than
                // indentation text. This matters because every child of a list node becomes one
                // appended object.
                t.WhitespaceHandling = WhitespaceHandling.None; //** Gets or sets a value that specifies how white space is handled. 
                // With a null resolver, external resources such as a referenced DTD or external
                // entity are not fetched from disk or network while the document loads.
                t.XmlResolver = null;
                // Load reads the entire reader into the document. Any well-formedness error is
                // thrown here and sends control to the catch, so no rows survive.
                x.Load(t);

                // The batch object is reset before the walk. A design that appears before any
                // BatchDetails element takes its BatchNo from this fresh object, and each later
                // BatchDetails replaces it for the designs that follow.
                batchObject = new BatchObject();

                    //** navigates the Xml file
                    foreach (XmlNode xn in x.ChildNodes)
                    {
                        // Top-level children can include the XML declaration, comments and the
                        // root element. Only a root named D1NewDesign_Batch, in any letter case,
                        // is processed. A file with another root name therefore yields an empty
                        // view rather than null.
                        if (xn.Name.ToLower() == "d1newdesign_batch")                                    //** D1NewDesign_Batch
                        {
                            // Children of the batch root are handled in document order, which is
                            // what links each design row to the most recent BatchDetails before
                            // it. Children with other names are skipped.
                            foreach (XmlNode xn1 in xn.ChildNodes)
                            {
                                // ToLower makes this match case-insensitive, so BatchDetails,
                                // batchdetails and BATCHDETAILS are all treated as batch details.
                                if (xn1.Name.ToLower() == "batchdetails")                                    //** node Batch Details
                                {
                                    // A new object is created for each BatchDetails element, so a
                                    // second BatchDetails in the same file does not inherit fields
                                    // it leaves out from the first. Designs after it see only its
                                    // values.
                                    batchObject = new BatchObject();

                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        // Each known child sets one batch field from its text.
                                        // Unknown children are ignored, and a repeated child
                                        // overwrites the earlier value.
                                        switch (xn2.Name.ToLower())
                                        {
                                            case "batchnumber":
                                                // batchNumber is the value each following design row
                                                // writes into the BatchNo column, so it is the only
                                                // batch field that reaches the view.
                                                batchObject.batchNumber = xn2.InnerText;
                                                break;
                                            case "uniquecode":
                                                batchObject.uniqueCode = xn2.InnerText;
                                                break;
                                            case "useraccount":
                                                batchObject.userAccount = xn2.InnerText;
                                                break;
                                            case "recordcount":
                                                // The count and the cost below are kept as text and
                                                // not parsed. A non-numeric value raises no error
                                                // here, and the count is not compared with the
                                                // number of designs read.
                                                batchObject.recordCount = xn2.InnerText;
                                                break;
                                            case "estimatedbatchcost":
                                                batchObject.estimatedBatchCost = xn2.InnerText;
                                                break;
                                            case "paymentmethod":
                                                batchObject.paymentMethod = xn2.InnerText;
                                                break;
                                            case "creationdate":
                                                batchObject.creationDate = xn2.InnerText;
                                                break;
                                        }

                                    }
                                }


                                else if (xn1.Name.ToLower() == "d1newdesign")                                    //** node D1 New Design
                                {
                                    //INITIALISE THE OBJECT

                                    d1design = new D1NewDesignObject();

                                    // Running total of the EstimatedFee values of every
                                    // transaction detail inside this one design. It is reset to
                                    // zero for each D1NewDesign element, so fees "10.5" and "20"
                                    // in one design end at 30.5, and the next design starts again
                                    // from 0.
                                    double totalFee = 0;
                                    //** iterate through the nodes inside D1 NEW DESIGN
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        // Each direct child of the design is matched by its
                                        // lowercased name, and unknown names are skipped. When a
                                        // name repeats, the later element replaces what the
                                        // earlier one set; for example, a second Priorities
                                        // element replaces the whole priority array.
                                        switch (xn2.Name.ToLower())
                                        {
                                            case "uniquereference":                 //** Unique Reference
                                                // uniqueReference becomes the UniqueNo column. It is
                                                // not checked for duplicates, so two designs with
                                                // the same reference give two rows with the same
                                                // UniqueNo.
                                                d1design.uniqueReference = xn2.InnerText;
                                                break;
                                            // Each Applicant child is read field by field into the
                                            // applicant scratch object. After the child is read,
                                            // the object is appended to applicantList and then
                                            // replaced by a fresh one.
                                            case "applicants":                    //applicant //node Applicants   
                                                applicant = new ApplicantObject();
                                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                                {
                                                    switch (xn3.Name.ToLower())
                                                    {
                                                        case "applicant":
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                // Fields are copied as raw InnerText, so any nested
                                                                // markup is flattened to its text. A field missing
                                                                // from the XML keeps whatever value the new
                                                                // ApplicantObject set.
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "name":                                                //** Applicant Name 
                                                                        applicant.name = xn4.InnerText;
                                                                        break;
                                                                    case "address":                                             //** Applicant Address 
                                                                        applicant.address = xn4.InnerText;
                                                                        break;
                                                                    case "countrycode":                                         //** Applicant Country Code 
                                                                        applicant.countryCode = xn4.InnerText;
                                                                        break;
                                                                    case "zipcode":                                             //** Applicant Zip code 
                                                                        applicant.zipCode = xn4.InnerText;
                                                                        break;
                                                                    case "town":                                                //** Applicant Town
                                                                        applicant.town = xn4.InnerText;
                                                                        break;
                                                                    case "phone":                                               //** Applicant Cell
                                                                        applicant.phone = xn4.InnerText;
                                                                        break;
                                                                    case "fax":                                                 //** Applicant Telephone Fax
                                                                        applicant.fax = xn4.InnerText;
                                                                        break;
                                                                    case "email":                                               //** Applicant Email
                                                                        applicant.email = xn4.InnerText;
                                                                        break;
                                                                    case "displayowncountry":
                                                                        {
                                                                            // Only the exact strings "true" and "1" set the
                                                                            // flag. "True", "yes" or " true" with a leading
                                                                            // space all give false, because InnerText is
                                                                            // compared without trimming or case folding.
                                                                            if (xn4.InnerText == "true" || xn4.InnerText == "1")
                                                                            {
                                                                                applicant.displayOwnCountry = true;
                                                                            }
                                                                            else
                                                                            {
                                                                                applicant.displayOwnCountry = false;
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    //ADD THE APPLICANT OBJECT IN THE ARRAYLIST
                                                    applicantList.Add(applicant);
                                                    // Replacing the reference after Add is required.
                                                    // Without it, the next Applicant would overwrite the
                                                    // fields of the object already stored in the list,
                                                    // and every entry would end up showing the last
                                                    // applicant.
                                                    applicant = new ApplicantObject();
                                                }
                                                //CONVERT THE ARRAYLIST INTO APPLICANT ARRAY
                                                applicantObject = new ApplicantObject[applicantList.Count];
                                                // CopyTo fills the array in insertion order, so
                                                // applicant order matches document order. An
                                                // Applicants element with no children yields an
                                                // empty array, not null.
                                                applicantList.CopyTo(applicantObject);
                                                // Clearing here empties the shared list before
                                                // ApplicantsSubstituted or Assignees reuse it. The
                                                // array built above keeps its own references, so
                                                // clearing does not affect it.
                                                applicantList.Clear();

                                                //ADD THE APPLICANT OBJECT IN D1 NEW DESIGN OBJECT
                                                d1design.applicant = applicantObject;
                                                break;
                                            // The plain text fields of the design are copied as
                                            // they are, with no date or number format check.
                                            // ReleaseDate and InternationalClassificationNumber
                                            // therefore arrive exactly as written in the file.
                                            case "type":                            //** Design Type 
                                                d1design.designType = xn2.InnerText;
                                                break;
                                            case "articles":                        //** Articles
                                                d1design.articles = xn2.InnerText;
                                                break;
                                            case "internationalclassificationnumber":   //** International Classification Number
                                                // The classification text becomes the Class column
                                                // of the row, and the articles text becomes the
                                                // Title column.
                                                d1design.internationalClassificationNumber = xn2.InnerText;
                                                break;
                                            case "releasedate":                     //** Release Date
                                                d1design.releaseDate = xn2.InnerText;
                                                break;
                                            //** priority -----------------------------------------------------------------
                                            case "priorities":                  //node Priorities
                                                // Priorities follow the same collect, copy and clear
                                                // cycle as Applicants, using priorityList, which
                                                // only this section uses. Each Priority child yields
                                                // one PriorityObject, in document order.
                                                prio = new PriorityObject();
                                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                                {
                                                    switch (xn3.Name.ToLower())
                                                    {
                                                        case "priority":                //node Priority
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "priorityno":                  //**  Priority No 
                                                                        prio.priorityNo = xn4.InnerText;
                                                                        break;
                                                                    case "prioritycountry":             //**  Priority Country
                                                                        prio.priorityCountry = xn4.InnerText;
                                                                        break;
                                                                    case "prioritydate":                //**  Priority Date
                                                                        prio.priorityDate = xn4.InnerText;
                                                                        break;
                                                                    case "prioritytype":                //**  Priority Type
                                                                        prio.priorityType = xn4.InnerText;
                                                                        break;
                                                                    case "restrictions":                //**  Restrictions
                                                                        prio.restrictions = xn4.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    // Appending and then replacing prio keeps each list
                                                    // entry a distinct object. Without the replacement,
                                                    // all entries would be the same instance holding the
                                                    // last priority's values.
                                                    priorityList.Add(prio);
                                                    prio = new PriorityObject();
                                                }
                                                priorityObject = new PriorityObject[priorityList.Count];
                                                priorityList.CopyTo(priorityObject);
                                                priorityList.Clear();

                                                // The priority array replaces any earlier one on
                                                // this design. With two Priority children the array
                                                // has two entries, the first one first.
                                                d1design.priority = priorityObject;
                                                break;
                                            // -----------------------------
                                            case "addressforservice":                                                //node Address for Service
                                                // Address for service is a single record, not a
                                                // list. Its fields sit directly under the node, so
                                                // there is no per-item list, and the one
                                                // ApplicantObject is assigned once the loop ends.
                                                // The branch reuses the applicant variable, but the
                                                // Applicants branch has already copied its entries
                                                // to an array, so this new instance does not alter
                                                // them.
                                                applicant = new ApplicantObject();
                                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                                {
                                                    switch (xn3.Name.ToLower())
                                                    {
                                                        case "name":                                                //** Name
                                                            applicant.name = xn3.InnerText;
                                                            break;
                                                        case "address":                                             //** Address
                                                            applicant.address = xn3.InnerText;
                                                            break;
                                                        case "countrycode":                                         //** Country Code
                                                            applicant.countryCode = xn3.InnerText;
                                                            break;
                                                        case "zipcode":                                             //** Zip code
                                                            applicant.zipCode = xn3.InnerText;
                                                            break;
                                                        case "town":                                                //** Town
                                                            applicant.town = xn3.InnerText;
                                                            break;
                                                        case "phone":                                               //** Cellular
                                                            applicant.phone = xn3.InnerText;
                                                            break;
                                                        case "fax":                                                 //** Telephone Fax
                                                            applicant.fax = xn3.InnerText;
                                                            break;
                                                        case "email":                                               //** Email Address
                                                            applicant.email = xn3.InnerText;
                                                            break;

                                                    }
                                                }
                                                d1design.addressForService = applicant;
                                                break;
                                            case "d2registerlodged":
                                                {
                                                    // The four Lodged flags follow the same exact-text
                                                    // rule: "true" or "1" sets true, and anything else,
                                                    // including an empty element, sets false. A flag
                                                    // whose element is absent is not touched at all, so
                                                    // it keeps the value the new D1NewDesignObject gave
                                                    // it.
                                                    if (xn2.InnerText == "true" || xn2.InnerText == "1")
                                                    {
                                                        d1design.d2RegisterLodged = true;
                                                    }
                                                    else
                                                    {
                                                        d1design.d2RegisterLodged = false;
                                                    }
                                                }
                                                break;
                                            case "d3declarationlodged":
                                                {
                                                    if (xn2.InnerText == "true" || xn2.InnerText == "1")
                                                    {
                                                        d1design.d3DeclarationLodged = true;
                                                    }
                                                    else
                                                    {
                                                        d1design.d3DeclarationLodged = false;
                                                    }
                                                }
                                                break;
                                            case "d4requesttoregistrarlodged":
                                                {
                                                    if (xn2.InnerText == "true" || xn2.InnerText == "1")
                                                    {
                                                        d1design.d4RequestToRegistrarLodged = true;
                                                    }
                                                    else
                                                    {
                                                        d1design.d4RequestToRegistrarLodged = false;
                                                    }
                                                }
                                                break;
                                            case "d8publicationlodged":
                                                {
                                                    if (xn2.InnerText == "true" || xn2.InnerText == "1")
                                                    {
                                                        d1design.d8PublicationLodged = true;
                                                    }
                                                    else
                                                    {
                                                        d1design.d8PublicationLodged = false;
                                                    }
                                                }
                                                break;
                                            case "representationpages":
                                                // Page and sheet counts are stored as text without
                                                // parsing, so "3" and "three" are both accepted
                                                // unchanged.
                                                d1design.representationPages = xn2.InnerText;
                                                break;
                                            case "numberofsheets":
                                                d1design.numberOfSheets = xn2.InnerText;
                                                break;
                                            //**second part of D1--------------------------------------
                                            case "d2register":                                                          //node D2 Register
                                                // A fresh D2RegisterObject is created for each
                                                // D2Register element. It holds two lists,
                                                // substituted applicants and assignees, and both
                                                // borrow the shared applicantList in turn.
                                                d2Regr = new D2RegisterObject();
                                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                                {
                                                    switch (xn3.Name.ToLower())
                                                    {
                                                        case "applicantssubstituted":
                                                            // Substituted applicants sit one level deeper than
                                                            // in the Applicants branch (D2Register,
                                                            // ApplicantsSubstituted, Applicant, field), which is
                                                            // why there is an xn5 loop. The read, append and
                                                            // replace steps are otherwise the same.
                                                            applicant = new ApplicantObject();                      //node Applicants Substituted 
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "applicant":
                                                                        foreach (XmlNode xn5 in xn4.ChildNodes)
                                                                        {
                                                                            switch (xn5.Name.ToLower())
                                                                            {
                                                                                case "name":                                                //** Name 
                                                                                    applicant.name = xn5.InnerText;
                                                                                    break;
                                                                                case "address":                                             //** Address 
                                                                                    applicant.address = xn5.InnerText;
                                                                                    break;
                                                                                case "countrycode":                                         //** Country Code 
                                                                                    applicant.countryCode = xn5.InnerText;
                                                                                    break;
                                                                                case "zipcode":                                             //** Zip Code 
                                                                                    applicant.zipCode = xn5.InnerText;
                                                                                    break;
                                                                                case "town":                                                //** Town  
                                                                                    applicant.town = xn5.InnerText;
                                                                                    break;
                                                                                case "phone":                                               //** Cellular 
                                                                                    applicant.phone = xn5.InnerText;
                                                                                    break;
                                                                                case "fax":                                                 //** Tellphone Fax 
                                                                                    applicant.fax = xn5.InnerText;
                                                                                    break;
                                                                                case "email":                                               //** Email  
                                                                                    applicant.email = xn5.InnerText;
                                                                                    break;
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                                //ADD THE APPLICANT OBJECT IN THE ARRAYLIST
                                                                applicantList.Add(applicant);
                                                                // A fresh object is created for each entry so that
                                                                // the stored substituted applicants stay distinct.
                                                                applicant = new ApplicantObject();
                                                            }
                                                            //CONVERT THE ARRAYLIST INTO APPLICANT ARRAY
                                                            applicantObject = new ApplicantObject[applicantList.Count];
                                                            applicantList.CopyTo(applicantObject);
                                                            // Clearing before Assignees runs matters because
                                                            // both sections fill the same applicantList. Without
                                                            // it, the assignee array would begin with the
                                                            // substituted applicants.
                                                            applicantList.Clear();

                                                            //ADD THE APPLICANT OBJECT IN D2 REGISTER OBJECT
                                                            d2Regr.applicantSubstituted = applicantObject;
                                                            break;

                                                        // Assignees use ApplicantObject and the same shared
                                                        // list, with each Assignee child adding one entry
                                                        // holding name, address and contact fields. Unlike
                                                        // the Applicants branch, no DisplayOwnCountry
                                                        // element is read here.
                                                        case "assignees":                                               //node Assignees
                                                            applicant = new ApplicantObject();
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "assignee":
                                                                        foreach (XmlNode xn5 in xn4.ChildNodes)
                                                                        {
                                                                            switch (xn5.Name.ToLower())
                                                                            {
                                                                                case "name":                                                //** Name 
                                                                                    applicant.name = xn5.InnerText;
                                                                                    break;
                                                                                case "address":                                             //** Address
                                                                                    applicant.address = xn5.InnerText;
                                                                                    break;
                                                                                case "countrycode":                                         //** Country Code
                                                                                    applicant.countryCode = xn5.InnerText;
                                                                                    break;
                                                                                case "zipcode":                                             //** Zip Code
                                                                                    applicant.zipCode = xn5.InnerText;
                                                                                    break;
                                                                                case "town":                                                //** Town 
                                                                                    applicant.town = xn5.InnerText;
                                                                                    break;
                                                                                case "phone":                                               //** Cellular 
                                                                                    applicant.phone = xn5.InnerText;
                                                                                    break;
                                                                                case "fax":                                                 //** Tellphone Fax 
                                                                                    applicant.fax = xn5.InnerText;
                                                                                    break;
                                                                                case "email":                                               //** Email 
                                                                                    applicant.email = xn5.InnerText;
                                                                                    break;
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                                //ADD THE ASSIGNEE OBJECT IN THE ARRAYLIST
                                                                applicantList.Add(applicant);
                                                                applicant = new ApplicantObject();
                                                            }
                                                            //CONVERT THE ARRAYLIST INTO ASSIGNEE ARRAY
                                                            applicantObject = new ApplicantObject[applicantList.Count];
                                                            applicantList.CopyTo(applicantObject);
                                                            // Cleared so that a later Applicants or D2Register
                                                            // section, in this design or a later one, starts
                                                            // from an empty list.
                                                            applicantList.Clear();

                                                            //ADD THE ASSIGNEE OBJECT IN D2 REGISTER OBJECT
                                                            d2Regr.assignees = applicantObject;
                                                            break;
                                                    }


                                                }
                                                // The register is attached after all its children
                                                // are read, so the design gets both lists together.
                                                // If the element has no ApplicantsSubstituted child,
                                                // that field keeps whatever the new D2RegisterObject
                                                // holds.
                                                d1design.d2Register = d2Regr;
                                                break;

                                            case "d4requesttoregistrar":                                                //** node D4 Request To Registrar
                                                // In the D4 request, Requests holds
                                                // Details_Of_Transaction children, and each becomes
                                                // one TransactionDetailsObject. Each detail may
                                                // carry its own attachments, so the attachment
                                                // fields sit seven element levels below the root.
                                                d4Request = new D4RequestToRegistrarObject();
                                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                                {
                                                    switch (xn3.Name.ToLower())
                                                    {
                                                        case "requests":                                            //** node Requests
                                                            transDetails = new TransactionDetailsObject();
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    // The children of each transaction detail are read
                                                                    // by name into transDetails. A detail can hold
                                                                    // section and regulation references, a transaction
                                                                    // code, description text, an effective date, an
                                                                    // estimated fee and attachments.
                                                                    case "details_of_transaction":
                                                                        foreach (XmlNode xn5 in xn4.ChildNodes)
                                                                        {
                                                                            switch (xn5.Name.ToLower())
                                                                            {
                                                                                case "section":
                                                                                    // Section, regulation and transaction code are kept
                                                                                    // as text, and no lookup or validation happens while
                                                                                    // reading.
                                                                                    transDetails.section = xn5.InnerText;
                                                                                    break;
                                                                                case "regulation":                                          //** Regulation
                                                                                    transDetails.regulation = xn5.InnerText;
                                                                                    break;
                                                                                case "transactioncode":                                     //** Transaction Code
                                                                                    transDetails.transactionCode = xn5.InnerText;
                                                                                    break;
                                                                                case "description":                                         //** Description
                                                                                    transDetails.transDescription = xn5.InnerText;
                                                                                    break;
                                                                                case "useowndescription":
                                                                                    {
                                                                                        // UseOwnDescription follows the same exact "true" or
                                                                                        // "1" rule as the other flags.
                                                                                        if (xn5.InnerText == "true" || xn5.InnerText == "1")
                                                                                        {
                                                                                            transDetails.useOwnDescription = true;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            transDetails.useOwnDescription = false;
                                                                                        }
                                                                                    }
                                                                                    break;
                                                                                case "descriptionfordisplay":
                                                                                    transDetails.transDescription = xn5.InnerText;
                                                                                    break;
                                                                                case "effectivedate":                                       //** Effective Date
                                                                                    // The effective date is kept as written, without
                                                                                    // date parsing, so its format is whatever the file
                                                                                    // uses.
                                                                                    transDetails.effectiveDate = xn5.InnerText;
                                                                                    break;
                                                                                case "estimatedfee":                                        //** Estimated Fee
                                                                                    transDetails.estimatedFee = xn5.InnerText;
                                                                                    // The fee text is kept on the detail as written.
                                                                                    // Only a value that is non-blank after trimming is
                                                                                    // added to totalFee, so an empty EstimatedFee
                                                                                    // element contributes nothing instead of failing to
                                                                                    // parse.
                                                                                    if (transDetails.estimatedFee.Trim() != "")
                                                                                    {
                                                                                        // Parsing with the invariant culture makes the dot
                                                                                        // the decimal separator whatever the machine locale,
                                                                                        // so " 12.50 " trims to "12.50" and adds 12.5. A
                                                                                        // comma is read as a thousands separator, so "12,50"
                                                                                        // adds 1250. Text such as "abc" throws
                                                                                        // FormatException, which aborts the whole read and
                                                                                        // returns null.
                                                                                        totalFee += Double.Parse(transDetails.estimatedFee.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                                                                    }
                                                                                    break;
                                                                                case "recordattachements":                                  //** Record Attachments
                                                                                    // These are the attachments of one transaction
                                                                                    // detail. Each RecordAttachment child fills
                                                                                    // recordAttach, and the entry is kept only when
                                                                                    // description, type and extension all differ from
                                                                                    // the empty string. The shared attachList is then
                                                                                    // copied into the detail's array and cleared.
                                                                                    recordAttach = new RecordAttachmentsObject();
                                                                                    foreach (XmlNode xn6 in xn5.ChildNodes)
                                                                                    {
                                                                                        switch (xn6.Name.ToLower())
                                                                                        {
                                                                                            case "recordattachment":
                                                                                                foreach (XmlNode xn7 in xn6.ChildNodes)
                                                                                                {
                                                                                                    switch (xn7.Name.ToLower())
                                                                                                    {
                                                                                                        case "filedescription":                             //** File Description
                                                                                                            recordAttach.fileDescription = xn7.InnerText;
                                                                                                            break;
                                                                                                        case "fileextension":                               //** File Extension
                                                                                                            recordAttach.fileExtension = xn7.InnerText;
                                                                                                            break;
                                                                                                        case "filetype":                                    //** File Type
                                                                                                            recordAttach.fileType = xn7.InnerText;
                                                                                                            break;
                                                                                                        case "filefield":                                   //** File Field  
                                                                                                            // fileField is copied as raw text. Unlike the
                                                                                                            // drawing fields, attachment content is not passed
                                                                                                            // through cm.Base64ToImage here.
                                                                                                            recordAttach.fileField = xn7.InnerText;
                                                                                                            break;
                                                                                                    }
                                                                                                }
                                                                                                break;
                                                                                        }
                                                                                        // An attachment whose FileDescription, FileType or
                                                                                        // FileExtension element is present but empty, such
                                                                                        // as <FileType/>, is dropped here. FileField is not
                                                                                        // part of the test, so an entry with the other three
                                                                                        // filled is kept whatever its FileField holds.
                                                                                        if (recordAttach.fileDescription != "" && recordAttach.fileType != "" && recordAttach.fileExtension != "")
                                                                                        {

                                                                                            attachList.Add(recordAttach);
                                                                                        }
                                                                                        // The object is replaced whether or not it was kept,
                                                                                        // so a dropped attachment's values do not carry into
                                                                                        // the next one.
                                                                                        recordAttach = new RecordAttachmentsObject();

                                                                                    }
                                                                                    recordAttachments = new RecordAttachmentsObject[attachList.Count];
                                                                                    attachList.CopyTo(recordAttachments);
                                                                                    // Clearing returns the shared attachList to empty
                                                                                    // before another attachment section, in this detail
                                                                                    // or a later one, reuses it.
                                                                                    attachList.Clear();

                                                                                    // A detail whose attachments were all dropped gets
                                                                                    // an empty array.
                                                                                    transDetails.recAttachments = recordAttachments;
                                                                                    break;
                                                                            }
                                                                        }

                                                                        break;
                                                                }
                                                                // The detail is appended after its children are
                                                                // read, and the fresh object created next keeps the
                                                                // list entries distinct, as in the other lists.
                                                                transDetailsList.Add(transDetails);
                                                                transDetails = new TransactionDetailsObject();
                                                            }
                                                            // The detail array keeps document order and replaces
                                                            // any earlier Requests array on this D4 request.
                                                            transDetailsObject = new TransactionDetailsObject[transDetailsList.Count];
                                                            transDetailsList.CopyTo(transDetailsObject);
                                                            transDetailsList.Clear();

                                                            d4Request.transactionDetails = transDetailsObject;
                                                            break;
                                                    }
                                                }
                                                // The request is assigned after the loop. A
                                                // D4RequestToRegistrar element with no Requests
                                                // child still gives the design a D4 object whose
                                                // transaction details stay as the new object set
                                                // them.
                                                d1design.d4RequestToRegistrar = d4Request;
                                                break;

                                            case "d6definitivestatement":                                       //** D6 Definitive Statement
                                                // The D6 statement holds two text fields plus a
                                                // Drawings list and an attachment list, and each
                                                // list follows the collect, copy and clear pattern.
                                                d6Stat = new D6StatementObject();
                                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                                {
                                                    switch (xn3.Name.ToLower())
                                                    {
                                                        case "definitivestatement":                              //** Definitive Statement
                                                            d6Stat.definitiveStatement = xn3.InnerText;
                                                            break;
                                                        case "explanatorystatement":                            //** Explanatory Statement
                                                            d6Stat.explanatoryStatement = xn3.InnerText;
                                                            break;
                                                        case "drawings":                                        //node Drawings
                                                            // Each Drawing child becomes one DrawingObject in
                                                            // drawingList. The text of the DrawingField element
                                                            // is passed to cm.Base64ToImage, and the result is
                                                            // stored as imageData.
                                                            drawing = new DrawingObject();
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "drawing":                                     //node Drawing                                         
                                                                        foreach (XmlNode xn5 in xn4.ChildNodes)
                                                                        {
                                                                            switch (xn5.Name.ToLower())
                                                                            {
                                                                                case "drawingfileextension":                    //** Drawing File Extension
                                                                                    drawing.extenstion = xn5.InnerText;
                                                                                    break;
                                                                                case "drawingfield":                            //** Drawing Field
                                                                                    // If this call throws on the given text, control
                                                                                    // jumps to the catch below. One unreadable drawing
                                                                                    // then makes the whole method return null.
                                                                                    drawing.imageData = cm.Base64ToImage(xn5.InnerText);
                                                                                    break;
                                                                                case "drawingviewdescription":                  //** Drawing View Description
                                                                                    drawing.drawingViewDescription = xn5.InnerText;
                                                                                    break;
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                                //ADD THE DRAWING OBJECT IN THE ARRAYLIST
                                                                drawingList.Add(drawing);
                                                                // A fresh instance is created after each Add so that
                                                                // drawings do not share one object.
                                                                drawing = new DrawingObject();
                                                            }
                                                            //CONVERT THE ARRAYLIST INTO DRAWING ARRAY
                                                            drawingObject = new DrawingObject[drawingList.Count];
                                                            drawingList.CopyTo(drawingObject);
                                                            // drawingList is used only by this section, but
                                                            // clearing still matters because a later design's D6
                                                            // statement reuses it within the same call.
                                                            drawingList.Clear();

                                                            //ADD THE DRAWING OBJECT IN D6 STATEMENT OBJECT
                                                            d6Stat.drawings = drawingObject;
                                                            break;

                                                        case "recordattachements":                                  //** node  Record Attachments
                                                            // The attachment pattern again, one level shallower
                                                            // than in the D4 details. Entries with an empty
                                                            // description, type or extension are dropped, and
                                                            // attachList is cleared after copying.
                                                            recordAttach = new RecordAttachmentsObject();
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "recordattachment":
                                                                        foreach (XmlNode xn5 in xn4.ChildNodes)
                                                                        {
                                                                            switch (xn5.Name.ToLower())
                                                                            {
                                                                                case "filedescription":         //** File Description
                                                                                    recordAttach.fileDescription = xn5.InnerText;
                                                                                    break;
                                                                                case "fileextension":           //** File Extension
                                                                                    recordAttach.fileExtension = xn5.InnerText;
                                                                                    break;
                                                                                case "filetype":                //** File Type
                                                                                    recordAttach.fileType = xn5.InnerText;
                                                                                    break;
                                                                                case "filefield":               //** File Field
                                                                                    recordAttach.fileField = xn5.InnerText;
                                                                                    break;
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                                if (recordAttach.fileDescription != "" && recordAttach.fileType != "" && recordAttach.fileExtension != "")
                                                                {

                                                                    attachList.Add(recordAttach);
                                                                }
                                                                recordAttach = new RecordAttachmentsObject();
                                                            }
                                                            recordAttachments = new RecordAttachmentsObject[attachList.Count];
                                                            attachList.CopyTo(recordAttachments);
                                                            attachList.Clear();

                                                            d6Stat.recAttachments = recordAttachments;
                                                            break;
                                                    }
                                                }
                                                // The statement is attached once all its children
                                                // are read. A second D6DefinitiveStatement element
                                                // would replace this object entirely.
                                                d1design.d6DefinitiveStatement = d6Stat;
                                                break;

                                            case "d8publication":                                           //** node D8 Publication
                                                // The D8 publication carries single images rather
                                                // than lists. Drawing and AbstractImage each fill
                                                // one DrawingObject that is assigned directly, so a
                                                // repeated Drawing element replaces the earlier
                                                // image.
                                                d8Pub = new D8PublicationObject();
                                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                                {
                                                    switch (xn3.Name.ToLower())
                                                    {
                                                        case "abstract":                                //** Abstract
                                                            // The abstract text is stored whole, with any markup
                                                            // flattened by InnerText.
                                                            d8Pub.designAbstract = xn3.InnerText;
                                                            break;
                                                        case "displaydrawing":                          //** Display Drawing
                                                            {
                                                                if (xn3.InnerText == "true" || xn3.InnerText == "1")
                                                                {
                                                                    // displayDevice is set from DisplayDrawing by the
                                                                    // same exact "true" or "1" rule.
                                                                    d8Pub.displayDevice = true;
                                                                }
                                                                else
                                                                {
                                                                    d8Pub.displayDevice = false;
                                                                }
                                                            }
                                                            break;
                                                        case "drawing":                                 //node Drawing
                                                            drawing = new DrawingObject();
                                                            // Here the drawing fields sit directly under
                                                            // Drawing, unlike the D6 list where they sit under
                                                            // Drawings and then Drawing, so this loop runs one
                                                            // level shallower.
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "drawingfileextension":            //** Drawing File Extension
                                                                        drawing.extenstion = xn4.InnerText;
                                                                        break;
                                                                    case "drawingfield":                    //** Drawing Field
                                                                        drawing.imageData = cm.Base64ToImage(xn4.InnerText);
                                                                        break;
                                                                    case "drawingviewdescription":          //** Drawing View Description
                                                                        drawing.drawingViewDescription = xn4.InnerText;
                                                                        break;
                                                                }
                                                            }

                                                            // A new DrawingObject is created for each Drawing
                                                            // element, so the publication drawing never shares
                                                            // an instance with the D6 drawings array.
                                                            d8Pub.drawing = drawing;
                                                            break;
                                                        case "displayabstractimage":                        //** Display Abstract Image
                                                            {
                                                                if (xn3.InnerText == "true" || xn3.InnerText == "1")
                                                                {

                                                                    d8Pub.displayAbstractDevice = true;
                                                                }
                                                                else
                                                                {
                                                                    d8Pub.displayAbstractDevice = false;
                                                                }
                                                            }
                                                            break;
                                                        case "abstractimage":                               //node Abstract Image
                                                            // The abstract image reuses DrawingObject but reads
                                                            // only an extension and image data. There is no view
                                                            // description element, so that field stays as the
                                                            // new object set it.
                                                            drawing = new DrawingObject();
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "abstractfileextension":           //** Abstract File Extension
                                                                        drawing.extenstion = xn4.InnerText;
                                                                        break;
                                                                    case "abstractfield":                   //** Abstract Field                                                                      
                                                                        // If cm.Base64ToImage throws on this text, the catch
                                                                        // discards the whole result, just as for the other
                                                                        // images.
                                                                        drawing.imageData = cm.Base64ToImage(xn4.InnerText);
                                                                        break;

                                                                }
                                                            }

                                                            // Both publication images go through the same
                                                            // drawing variable, which is reset before each one,
                                                            // so the abstract image and the drawing are separate
                                                            // objects.
                                                            d8Pub.abstractDrawing = drawing;
                                                            break;
                                                        case "recordattachements":                          //node  Record Attachments                                      
                                                            // Publication attachments are filtered and collected
                                                            // exactly like the D6 ones, and attachList is
                                                            // cleared afterward.
                                                            recordAttach = new RecordAttachmentsObject();
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "recordattachment":
                                                                        foreach (XmlNode xn5 in xn4.ChildNodes)
                                                                        {
                                                                            switch (xn5.Name.ToLower())
                                                                            {
                                                                                case "filedescription":         //** File Description
                                                                                    recordAttach.fileDescription = xn5.InnerText;
                                                                                    break;
                                                                                case "fileextension":           //** File Extension
                                                                                    recordAttach.fileExtension = xn5.InnerText;
                                                                                    break;
                                                                                case "filetype":                //** File Type
                                                                                    recordAttach.fileType = xn5.InnerText;
                                                                                    break;
                                                                                case "filefield":               //** File Field
                                                                                    recordAttach.fileField = xn5.InnerText;
                                                                                    break;
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                                if (recordAttach.fileDescription != "" && recordAttach.fileType != "" && recordAttach.fileExtension != "")
                                                                {

                                                                    attachList.Add(recordAttach);
                                                                }
                                                                recordAttach = new RecordAttachmentsObject();
                                                            }
                                                            recordAttachments = new RecordAttachmentsObject[attachList.Count];
                                                            attachList.CopyTo(recordAttachments);
                                                            attachList.Clear();

                                                            d8Pub.recAttachments = recordAttachments;
                                                            break;
                                                    }
                                                }
                                                // The publication is assigned after the loop. Flags
                                                // whose elements are absent keep the values the new
                                                // D8PublicationObject gave them.
                                                d1design.d8Publication = d8Pub;
                                                break;

                                            case "recordattachements":                                      //** node Record Attachments  
                                                // Attachments placed directly on the design are the
                                                // fourth user of attachList. Every earlier user
                                                // clears the list after copying, so this array holds
                                                // only these entries.
                                                recordAttach = new RecordAttachmentsObject();
                                                foreach (XmlNode xn3 in xn2.ChildNodes)
                                                {

                                                    switch (xn3.Name.ToLower())
                                                    {
                                                        case "recordattachment":
                                                            foreach (XmlNode xn4 in xn3.ChildNodes)
                                                            {
                                                                switch (xn4.Name.ToLower())
                                                                {
                                                                    case "filedescription":         //** File Description
                                                                        recordAttach.fileDescription = xn4.InnerText;
                                                                        break;
                                                                    case "fileextension":           //** File Extension
                                                                        recordAttach.fileExtension = xn4.InnerText;
                                                                        break;
                                                                    case "filetype":                //** File Type
                                                                        recordAttach.fileType = xn4.InnerText;
                                                                        break;
                                                                    case "filefield":               //** File Field
                                                                        recordAttach.fileField = xn4.InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    if (recordAttach.fileDescription != "" && recordAttach.fileType != "" && recordAttach.fileExtension != "")
                                                    {

                                                        attachList.Add(recordAttach);
                                                    }
                                                    recordAttach = new RecordAttachmentsObject();
                                                }
                                                recordAttachments = new RecordAttachmentsObject[attachList.Count];
                                                attachList.CopyTo(recordAttachments);
                                                attachList.Clear();

                                                // Replaces any earlier attachment array on this
                                                // design.
                                                d1design.recAttachments = recordAttachments;
                                                break;
                                        }
                                    }
                                    // Every design read from a file is marked Pending, since no
                                    // status element is read, and this constant becomes the Status
                                    // column. The row then takes uniqueReference, articles, the
                                    // classification number, this status, the current batch number
                                    // and the fixed type DS1, in the column order set at the top.
                                    // Only these six values go into the view; the other parsed
                                    // fields stay on d1design until the next design or the
                                    // method's return replaces it.
                                    d1design.recordStatus = "Pending";

                                    //ADD THE DESIGN OBJECT WITH THEIR VALUES AS ROW IN THE DATAVIEW
                                    dv.Table.Rows.Add(new[] { d1design.uniqueReference, d1design.articles, d1design.internationalClassificationNumber, d1design.recordStatus, batchObject.batchNumber, "DS1" });
                                }
                            }
                        }
                        
                    }
                }

            catch (Exception ex)
            {
                                                                                // The error is first appended to a local log whose
                                                                                // path is the concatenation of the cm.GetConfig
                                                                                // results for the errorLogPath and errorLogFile
                                                                                // names. This entry carries only ex.Message, while
                                                                                // the remote entry below also carries the exception
                                                                                // type and stack trace. After logging, dv is set to
                                                                                // null, so a failure in any design, even the last
                                                                                // one, gives the caller null instead of the rows
                                                                                // read so far.
                                                                                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                                                                                        cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                //return the dv as null
                dv = null;
                // The remote report has its own try with an empty catch, so a network or service
                // failure while reporting does not replace the original outcome, and the method
                // still returns null.
                try
                {
                    // A new service client is created for each failure, and only after the local
                    // log has been written.
                    ApplicationServicesSoapClient client = new ApplicationServicesSoapClient();

                    // ServicePointManager.SecurityProtocol is a process-wide setting. Assigning
                    // Tls12 here changes the protocol for every later connection made through
                    // ServicePointManager in this process, not just this call.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The entry sends the stored account name and password, an empty third
                    // argument, the exception type, message and stack trace, a client label with
                    // cm.AssemblyVersion, and the service key. The method name comes from
                    // GetCurrentMethod below, and because that reports its caller, the name sent
                    // is D1Read's own signature.
                    client.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                            "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace,
                            "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception)
                {

                }

            }
            finally
            {
                //** close the Xml text reader
                t.Close();
            }
            // Reached after the finally block has closed the reader. dv holds one row per design
            // on success and null after any exception.
            return dv;
        }

        /// <summary>
        /// NoInlining keeps GetCurrentMethod as its own stack frame. If the JIT inlined it into the
        /// caller, frame 1 would be the caller's caller, and the wrong method would be reported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            // A new StackTrace starts at this method as frame 0, so frame 1 is the method that
            // called it, for example D1Read when called from the catch block above.
            StackFrame frame = new StackTrace().GetFrame(1);
            // MethodBase.ToString gives the signature with return and parameter types, for example
            // "System.Data.DataView D1Read(System.String)", not just the bare name.
            return frame.GetMethod().ToString();
        }

    }
}

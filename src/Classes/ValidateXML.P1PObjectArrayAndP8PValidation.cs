/*
 * Reads two kinds of batch XML file into the object graphs used by the web service clients, and
 * checks the header of the second kind. GetP1PObjectArray and GetP8PObjectArray each load the
 * whole file into an XmlDocument and look for one expected root element. They walk its children
 * with switches on lowercased element names, building a batch header and one record object per
 * record element. Repeating nested groups are gathered in ArrayLists and then copied into typed
 * arrays. Both methods return null when the root does not match, or when any exception is caught
 * after logging it locally and remotely. DetailedP8PValidation calls GetP8PObjectArray, checks the
 * batch header (including a remote lookup of the batch number) and collects all problems in one
 * message string.
 */
using TorteVik.CUBAApplicationWS;
using TorteVik.EJournalApplicationWS;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.Net.Security;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Resources;
using System.Data.SqlClient;
using System.Globalization;
using System.Collections.Generic;



namespace TorteVik.Classes
{
    public partial class ValidateXML
    {
        #region P1P Methods
        /// <summary>
        /// Builds a P1ProvisionalObjectArray from the file at infile, whose root element must be
        /// named p1provisional_batch in any letter case. Element names are compared after ToLower,
        /// so BatchDetails and batchdetails are treated alike. Element text is kept exactly as
        /// read, including any surrounding spaces, except where a case below trims it. The result
        /// is null if no top-level node has the expected name, or if loading or parsing throws.
        /// </summary>
        private P1ProvisionalObjectArray GetP1PObjectArray(string infile)
        {
            // Stays null until a matching root has been walked to the end, so null is returned
            // both for a wrong root and for a caught exception.
            P1ProvisionalObjectArray P1Provisional = null;
            // Filled in place while the document is walked, and handed to P1Provisional only after
            // all children of the matching root have been read.
            P1ProvisionalObjectArray P1Prov = new P1ProvisionalObjectArray();


            // Accumulator for the record being read. After each p1newprovisional element it is
            // added to P1List and replaced by a fresh object, so fields of one record never leak
            // into the next.
            P1ProvisionalObject P1 = new P1ProvisionalObject();
            DrawingObject DObj = new DrawingObject();
            AssociationsObject asiObj = new AssociationsObject();
            // Used only for the address for service. It is recreated each time that element is
            // met, so every record gets its own contact object.
            ApplicantObject appObj = new ApplicantObject();
            // Shared accumulator for every list of people: applicants, applicantssubstituted,
            // assignees and inventors all fill it and pass it to apObjList one child node at a
            // time.
            ApplicantObject apObj = new ApplicantObject();
            TransactionDetailsObject trObj = new TransactionDetailsObject();
            PriorityObject prioObj = new PriorityObject();
            RecordAttachmentsObject recA = new RecordAttachmentsObject();
            P2RegisterObject p2reg = new P2RegisterObject();
            P4RequestToRegistrarObject P4Req = new P4RequestToRegistrarObject();
            P8PublicationObject P8Pub = new P8PublicationObject();
            IPCNumberObject ipcNo = new IPCNumberObject();

            IPCNumberObject[] ipcNoArr;
            // Collects the entries of a single ipc element. It is cleared after being copied, so
            // the next ipc element starts empty.
            ArrayList ipcNoList = new ArrayList();


            string fileName = Path.GetFileNameWithoutExtension(infile);

            BatchObject batchL = new BatchObject();



            P1ProvisionalObject[] P1Arr;
            TransactionDetailsObject[] tr;
            ApplicantObject[] appArr;
            PriorityObject[] prioArr;

            RecordAttachmentsObject[] recAtt;

            //ArrayLists
            ArrayList P1List = new ArrayList();
            ArrayList p2List = new ArrayList();
            ArrayList p4reqTransList = new ArrayList();
            ArrayList asiList = new ArrayList();
            // apObjList is reused by four different groups. Each group copies the list into an
            // array and clears it before any other group can start, so this copy-then-clear order
            // must be kept or entries of one group would appear in the next.
            ArrayList apObjList = new ArrayList();
            ArrayList priolist = new ArrayList();
            // rAList is shared by the record's own attachments and by the attachments inside P4
            // transactions. The same copy-then-clear step keeps the two sets apart.
            ArrayList rAList = new ArrayList();
          


            System.Xml.XmlDocument _doc = new System.Xml.XmlDocument();
            // Declared outside the try so that the finally block can close it. It is assigned as
            // the first step inside the try.
            XmlTextReader _textReader = null;

            try
            {
                // The reader opens the file path directly. A missing or unreadable file throws
                // here, and the catch below then logs it and returns null.
                _textReader = new XmlTextReader(infile);
                // Turn whitespace off
                _textReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver set, external resources that the document refers to, such as a
                // DTD, are not fetched while the document is loaded.
                _textReader.XmlResolver = null;

                // Read it into the DOM
                _doc.Load(_textReader);

                // A fresh header object. Its fields are written while batchdetails is read, and it
                // is attached to P1Prov once that element is done.
                batchL = new BatchObject();


                // Only the document's top-level nodes are inspected. These can include the XML
                // declaration and comments besides the root element, and only a node named
                // p1provisional_batch is processed, so a file with any other root yields null.
                XmlNodeList L = _doc.ChildNodes;
                foreach (XmlNode exchangeNode in L)
                {
                    if (exchangeNode.Name.ToLower() == "p1provisional_batch")
                    {

                        // childnodes
                        XmlNodeList childNodelist = exchangeNode.ChildNodes;
                        // Each child of the root is either the batch header or one provisional
                        // record. Children with any other name are skipped without error.
                        foreach (XmlNode childNode in childNodelist)
                        {

                            #region Batch details
                            if (childNode.Name.ToLower() == "batchdetails")
                            {
                                //batch
                                foreach (XmlNode batch in childNode)
                                {
                                    // Header elements with unknown names are ignored. Each known
                                    // element overwrites its field, so if an element appears twice
                                    // the last occurrence wins.
                                    switch (batch.Name.ToLower())
                                    {

                                        case "batchnumber":
                                            batchL.batchNumber = batch.InnerText;
                                            break;

                                        case "uniquecode":
                                            batchL.uniqueCode = batch.InnerText;
                                            break;

                                        case "useraccount":
                                            batchL.userAccount = batch.InnerText;
                                            break;

                                        case "recordcount":
                                            // Kept as the raw string; no numeric conversion is
                                            // done at this point.
                                            batchL.recordCount = batch.InnerText;
                                            break;

                                        case "estimatedbatchcost":
                                            // Blank or whitespace-only text is stored as "0", so
                                            // the field never holds an empty cost. For example, "
                                            // " becomes "0", while " 12.5 " is stored with its
                                            // spaces kept.
                                            if (batch.InnerText.Trim() != "")
                                                batchL.estimatedBatchCost = batch.InnerText;
                                            else
                                                batchL.estimatedBatchCost = "0";
                                            break;

                                        case "paymentmethod":
                                            batchL.paymentMethod = batch.InnerText;
                                            break;

                                        case "creationdate":
                                            batchL.creationDate = batch.InnerText;
                                            break;

                                    }

                                }

                                // Attached after all header children are read. If the root has no
                                // batchdetails element, this method never sets batchObj.
                                P1Prov.batchObj = batchL;
                                #endregion Batch details
                                #region P1P Details
                            }
                            else if (childNode.Name.ToLower() == "p1newprovisional") // P1batch
                            {
                                

                                // Running total of the estimatedfee values of the P4 transactions
                                // in this one record. It is declared inside the branch, so it
                                // starts at zero again for every p1newprovisional element.
                                double estFee = 0;

                                foreach (XmlNode p1P in childNode)
                                {


                                    // Dispatches on each direct child of the record. Child names
                                    // that match no case fall through the switch and are ignored.
                                    switch (p1P.Name.ToLower())
                                    {
                                        #region P1 Simple Properties
                                        case "uniquereference":
                                            P1.uniqueReference = p1P.InnerText;
                                            break;

                                        case "title":
                                            P1.patentTitle = p1P.InnerText;
                                            break;
                                        #endregion P1 Simple Properties

                                        #region Applicants
                                        case "applicants":
                                            // Started fresh for the group. Every direct child of
                                            // applicants, whatever its name, adds the current
                                            // apObj to the list and replaces it. A child that is
                                            // not an applicant element (for example an XML
                                            // comment) therefore still adds an empty
                                            // ApplicantObject.
                                            apObj = new ApplicantObject();

                                            foreach (XmlNode ass in p1P.ChildNodes)
                                            {

                                                switch (ass.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode assignee in ass.ChildNodes)
                                                        {
                                                            switch (assignee.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    apObj.name = assignee.InnerText;
                                                                    break;

                                                                case "address":
                                                                    apObj.address = assignee.InnerText;
                                                                    break;

                                                                case "countrycode":
                                                                    apObj.countryCode = assignee.InnerText;
                                                                    break;

                                                                case "zipcode":
                                                                    apObj.zipCode = assignee.InnerText;
                                                                    break;

                                                                case "town":
                                                                    apObj.town = assignee.InnerText;
                                                                    break;

                                                                case "phone":
                                                                    apObj.phone = assignee.InnerText;
                                                                    break;

                                                                case "fax":
                                                                    apObj.fax = assignee.InnerText;
                                                                    break;

                                                                case "email":
                                                                    apObj.email = assignee.InnerText;
                                                                    break;

                                                                case "displayowncountry":
                                                                    // Only the exact strings "true" and "1" give true.
                                                                    // "True", "yes" or " 1" with a space all give false,
                                                                    // because the text is neither trimmed nor
                                                                    // lowercased.
                                                                    if ((assignee.InnerText == "true") || (assignee.InnerText == "1"))
                                                                        apObj.displayOwnCountry = true;
                                                                    else
                                                                        apObj.displayOwnCountry = false;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                apObjList.Add(apObj);
                                                apObj = new ApplicantObject(); // need to create new ass Object
                                            }

                                            // Copies the gathered entries into a typed array, then
                                            // clears the shared list for the next group. For
                                            // example, two applicant children give an array of
                                            // length 2, and an empty applicants element gives an
                                            // empty array.
                                            appArr = new ApplicantObject[apObjList.Count];
                                            apObjList.CopyTo(appArr);
                                            apObjList.Clear();

                                            P1.applicant = appArr;
                                            break;
                                        #endregion Applicants


                                        #region Property addressforservice
                                        case "addressforservice":
                                            // The address for service is a single contact, not a
                                            // list, so its fields are written straight into one
                                            // ApplicantObject. No displayowncountry flag is read
                                            // for it.
                                            appObj = new ApplicantObject();

                                            foreach (XmlNode aos in p1P.ChildNodes)
                                            {



                                                switch (aos.Name.ToLower())
                                                {
                                                    case "name":
                                                        appObj.name = aos.InnerText;
                                                        break;

                                                    case "address":
                                                        appObj.address = aos.InnerText;
                                                        break;

                                                    case "countrycode":
                                                        appObj.countryCode = aos.InnerText;
                                                        break;

                                                    case "zipcode":
                                                        appObj.zipCode = aos.InnerText;
                                                        break;

                                                    case "town":
                                                        appObj.town = aos.InnerText;
                                                        break;

                                                    case "phone":
                                                        appObj.phone = aos.InnerText;
                                                        break;

                                                    case "fax":
                                                        appObj.fax = aos.InnerText;
                                                        break;

                                                    case "email":
                                                        appObj.email = aos.InnerText;
                                                        break;
                                                }


                                            }
                                            // Assigned even if no child name matched. In that case
                                            // the record gets an object whose fields keep their
                                            // defaults.
                                            P1.addressForService = appObj;
                                            break;

                                        #endregion Property addressforservice


                                        #region P2RegisterLodged
                                        case "p2registerlodged":
                                            // Same exact-text rule as the other flags: "true" or
                                            // "1" give true, and anything else, including an empty
                                            // element, gives false.
                                            if ((p1P.InnerText == "true") || (p1P.InnerText == "1"))
                                                P1.p2RegisterLodged = true;
                                            else
                                                P1.p2RegisterLodged = false;
                                            break;
                                        #endregion P2RegisterLodged


                                        #region p3declarationlodged
                                        // Each lodged flag is read on its own. A flag element
                                        // missing from the record leaves the matching P1 field at
                                        // whatever the new object held.
                                        case "p3declarationlodged":
                                            if ((p1P.InnerText == "true") || (p1P.InnerText == "1"))
                                                P1.p3DeclarationLodged = true;
                                            else
                                                P1.p3DeclarationLodged = false;
                                            break;
                                        #endregion p3declarationlodged

                                        #region p4requesttoregistrarlodged
                                        case "p4requesttoregistrarlodged":
                                            if ((p1P.InnerText == "true") || (p1P.InnerText == "1"))
                                                P1.p4RequestToRegistrarLodged = true;
                                            else
                                                P1.p4RequestToRegistrarLodged = false;
                                            break;
                                        #endregion p4requesttoregistrarlodged

                                        #region p6specificationlodged
                                        case "p6specificationlodged":
                                            if ((p1P.InnerText == "true") || (p1P.InnerText == "1"))
                                                P1.p6SpecificationLodged = true;
                                            else
                                                P1.p6SpecificationLodged = false;
                                            break;
                                        #endregion p6specificationlodged

                                        #region p26statementlodged
                                        case "p26statementlodged":
                                            if ((p1P.InnerText == "true") || (p1P.InnerText == "1"))
                                                P1.p26StatementLodged = true;
                                            else
                                                P1.p26StatementLodged = false;
                                            break;
                                        #endregion p26statementlodged

                                        #region Property RecordAttachments

                                        // The case label keeps the spelling recordattachements, so
                                        // input files must use exactly that element name for
                                        // attachments to be read. An element spelled
                                        // recordattachments falls through and is ignored.
                                        case "recordattachements":
                                            // Same collect-then-copy pattern. Every child of the
                                            // attachments element adds one
                                            // RecordAttachmentsObject, which is filled only when
                                            // the child is a recordattachment.
                                            recA = new RecordAttachmentsObject();
                                            foreach (XmlNode att in p1P.ChildNodes)
                                            {
                                                switch (att.Name.ToLower())
                                                {
                                                    case "recordattachment":
                                                        foreach (XmlNode recAttach in att.ChildNodes)
                                                        {
                                                            switch (recAttach.Name.ToLower())
                                                            {
                                                                case "filedescription":
                                                                    recA.fileDescription = recAttach.InnerText;
                                                                    break;

                                                                case "fileextension":
                                                                    recA.fileExtension = recAttach.InnerText;
                                                                    break;

                                                                case "filetype":
                                                                    recA.fileType = recAttach.InnerText;
                                                                    break;

                                                                case "filefield":
                                                                    // The file field is stored as the raw element text;
                                                                    // no decoding or size check happens here.
                                                                    recA.fileField = recAttach.InnerText;
                                                                    break;

                                                            }
                                                        }
                                                        break;
                                                }
                                                rAList.Add(recA);
                                                recA = new RecordAttachmentsObject();
                                            }
                                            // Copy, then clear, so that rAList is empty when
                                            // attachments inside P4 transactions are read later in
                                            // the same record.
                                            recAtt = new RecordAttachmentsObject[rAList.Count];
                                            rAList.CopyTo(recAtt);
                                            rAList.Clear();

                                            P1.recAttachments = recAtt;
                                            break;
                                        #endregion Property RecordAttachments
                                        #region REGISTER OBJECT/P2 FORM
                                        case "p2register":
                                            // The register section is read into its own object and
                                            // attached to the record only after all of its
                                            // children are processed.
                                            p2reg = new P2RegisterObject();
                                            foreach (XmlNode p2r in p1P.ChildNodes)
                                            {
                                                switch (p2r.Name.ToLower())
                                                {

                                                    case "provisionalapplicationnumber":
                                                        p2reg.provApplicationNumber = p2r.InnerText;
                                                        break;

                                                    case "provisionallodgingdate":
                                                        p2reg.provisionalLodgingDate = p2r.InnerText;
                                                        break;

                                                    case "ipc":
                                                        // Each child of ipc adds one entry. Only
                                                        // internationalclassificationnumber children carry
                                                        // section, class and subclass, so a child with any
                                                        // other name yields an empty IPCNumberObject. For
                                                        // example, two classification children give an array
                                                        // of two entries.
                                                        ipcNo = new IPCNumberObject();
                                                        foreach (XmlNode ipcs in p2r.ChildNodes)
                                                        {
                                                            switch (ipcs.Name.ToLower())
                                                            {


                                                                case "internationalclassificationnumber":

                                                                    foreach (XmlNode ipc in ipcs.ChildNodes)
                                                                    {
                                                                        switch (ipc.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                ipcNo.section = ipc.InnerText;
                                                                                break;

                                                                            case "class":
                                                                                ipcNo.ipcClass = ipc.InnerText;
                                                                                break;

                                                                            case "subclass":
                                                                                ipcNo.subClass = ipc.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }


                                                            ipcNoList.Add(ipcNo);
                                                            ipcNo = new IPCNumberObject();

                                                        }
                                                        // Because the list is cleared after each ipc
                                                        // element, a second ipc element replaces the array
                                                        // set by the first instead of adding to it.
                                                        ipcNoArr = new IPCNumberObject[ipcNoList.Count];
                                                        ipcNoList.CopyTo(ipcNoArr);
                                                        ipcNoList.Clear();

                                                        p2reg.internationalClassificationNumber = ipcNoArr;
                                                        break;

                                                    case "applicantssubstituted":
                                                        // Substituted applicants use the same shared
                                                        // apObjList as the record's applicants. The earlier
                                                        // group has already cleared it, so the two lists do
                                                        // not mix, and no displayowncountry flag is read
                                                        // here.
                                                        apObj = new ApplicantObject();
                                                        foreach (XmlNode appSub in p2r.ChildNodes)
                                                        {
                                                            switch (appSub.Name.ToLower())
                                                            {


                                                                case "applicant":
                                                                    foreach (XmlNode app in appSub.ChildNodes)
                                                                    {
                                                                        switch (app.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                apObj.name = app.InnerText;
                                                                                break;

                                                                            case "address":
                                                                                apObj.address = app.InnerText;
                                                                                break;

                                                                            case "countrycode":
                                                                                apObj.countryCode = app.InnerText;
                                                                                break;

                                                                            case "zipcode":
                                                                                apObj.zipCode = app.InnerText;
                                                                                break;

                                                                            case "town":
                                                                                apObj.town = app.InnerText;
                                                                                break;

                                                                            case "phone":
                                                                                apObj.phone = app.InnerText;
                                                                                break;

                                                                            case "fax":
                                                                                apObj.fax = app.InnerText;
                                                                                break;

                                                                            case "email":
                                                                                apObj.email = app.InnerText;
                                                                                break;


                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            apObjList.Add(apObj);
                                                            apObj = new ApplicantObject(); // need to create new ass Object
                                                        }
                                                        appArr = new ApplicantObject[apObjList.Count];
                                                        apObjList.CopyTo(appArr);
                                                        apObjList.Clear();

                                                        p2reg.applicantSubstituted = appArr;
                                                        break;

                                                    case "assignees":
                                                        // Assignees are read from assignee children into
                                                        // ApplicantObject instances, with the same eight
                                                        // contact fields as substituted applicants.
                                                        apObj = new ApplicantObject();
                                                        foreach (XmlNode asss in p2r.ChildNodes)
                                                        {
                                                            switch (asss.Name.ToLower())
                                                            {


                                                                case "assignee":
                                                                    foreach (XmlNode ass in asss.ChildNodes)
                                                                    {
                                                                        switch (ass.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                apObj.name = ass.InnerText;
                                                                                break;

                                                                            case "address":
                                                                                apObj.address = ass.InnerText;
                                                                                break;

                                                                            case "countrycode":
                                                                                apObj.countryCode = ass.InnerText;
                                                                                break;

                                                                            case "zipcode":
                                                                                apObj.zipCode = ass.InnerText;
                                                                                break;

                                                                            case "town":
                                                                                apObj.town = ass.InnerText;
                                                                                break;

                                                                            case "phone":
                                                                                apObj.phone = ass.InnerText;
                                                                                break;

                                                                            case "fax":
                                                                                apObj.fax = ass.InnerText;
                                                                                break;

                                                                            case "email":
                                                                                apObj.email = ass.InnerText;
                                                                                break;


                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            apObjList.Add(apObj);
                                                            apObj = new ApplicantObject(); // need to create new ass Object
                                                        }
                                                        appArr = new ApplicantObject[apObjList.Count];
                                                        apObjList.CopyTo(appArr);
                                                        apObjList.Clear();

                                                        p2reg.assignees = appArr;
                                                        break;

                                                    case "inventors":
                                                        // Inventors keep only name, address, countrycode and
                                                        // zipcode. Town, phone, fax or email elements under
                                                        // an inventor are ignored.
                                                        apObj = new ApplicantObject();
                                                        foreach (XmlNode asss in p2r.ChildNodes)
                                                        {
                                                            switch (asss.Name.ToLower())
                                                            {


                                                                case "inventor":
                                                                    foreach (XmlNode ass in asss.ChildNodes)
                                                                    {
                                                                        switch (ass.Name.ToLower())
                                                                        {
                                                                            case "name":
                                                                                apObj.name = ass.InnerText;
                                                                                break;

                                                                            case "address":
                                                                                apObj.address = ass.InnerText;
                                                                                break;

                                                                            case "countrycode":
                                                                                apObj.countryCode = ass.InnerText;
                                                                                break;

                                                                            case "zipcode":
                                                                                apObj.zipCode = ass.InnerText;
                                                                                break;

                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            apObjList.Add(apObj);
                                                            apObj = new ApplicantObject(); // need to create new ass Object
                                                        }
                                                        appArr = new ApplicantObject[apObjList.Count];
                                                        apObjList.CopyTo(appArr);
                                                        apObjList.Clear();

                                                        p2reg.inventors = appArr;
                                                        break;

                                                    case "priorities":
                                                        // Each child of priorities becomes one
                                                        // PriorityObject, including its type and
                                                        // restrictions text. All values stay strings; no
                                                        // date is parsed.
                                                        prioObj = new PriorityObject();
                                                        foreach (XmlNode priors in p2r.ChildNodes)
                                                        {
                                                            switch (priors.Name.ToLower())
                                                            {


                                                                case "priority":
                                                                    foreach (XmlNode prior in priors.ChildNodes)
                                                                    {
                                                                        switch (prior.Name.ToLower())
                                                                        {
                                                                            case "priorityno":
                                                                                prioObj.priorityNo = prior.InnerText;
                                                                                break;

                                                                            case "prioritycountry":
                                                                                prioObj.priorityCountry = prior.InnerText;
                                                                                break;

                                                                            case "prioritydate":
                                                                                prioObj.priorityDate = prior.InnerText;
                                                                                break;

                                                                            case "prioritytype":
                                                                                prioObj.priorityType = prior.InnerText;
                                                                                break;

                                                                            case "restrictions":
                                                                                prioObj.restrictions = prior.InnerText;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            priolist.Add(prioObj);
                                                            prioObj = new PriorityObject(); // need to create new ass Object
                                                        }
                                                        prioArr = new PriorityObject[priolist.Count];
                                                        priolist.CopyTo(prioArr);
                                                        priolist.Clear();

                                                        p2reg.priority = prioArr;
                                                        break;

                                                    case "additiontopatentno":
                                                        // Plain text fields of the register. Dates stay
                                                        // strings in whatever format the file supplies.
                                                        p2reg.additionToPatentNo = p2r.InnerText;
                                                        break;

                                                    case "freshapplicationbasedon":
                                                        p2reg.freshApplicationBasedOn = p2r.InnerText;
                                                        break;

                                                    case "dateofanychange":
                                                        p2reg.dateOfAnyChange = p2r.InnerText;
                                                        break;

                                                }
                                            }
                                            // Attached after the loop, so a record with several
                                            // p2register elements keeps only the last one.
                                            P1.p2Register = p2reg;

                                            break;
                                        #endregion

                                        #region REQUESTS OBJECT/P4 FORM
                                        case "p4requesttoregistrar":
                                            // A fresh request object for each p4requesttoregistrar
                                            // element. Its transaction array comes from the
                                            // requests child.
                                            P4Req = new P4RequestToRegistrarObject();
                                            foreach (XmlNode p4R in p1P.ChildNodes)
                                            {
                                                switch (p4R.Name.ToLower())
                                                {

                                                    case "requests":
                                                        // Each child of requests adds one
                                                        // TransactionDetailsObject, and only
                                                        // details_of_transaction children fill it. An empty
                                                        // requests element gives an empty transaction array.
                                                        trObj = new TransactionDetailsObject();
                                                        foreach (XmlNode Trans in p4R.ChildNodes)
                                                        {
                                                            switch (Trans.Name.ToLower())
                                                            {


                                                                case "details_of_transaction":
                                                                    foreach (XmlNode tran in Trans.ChildNodes)
                                                                    {
                                                                        switch (tran.Name.ToLower())
                                                                        {
                                                                            case "section":
                                                                                trObj.section = tran.InnerText;
                                                                                break;

                                                                            case "regulation":
                                                                                trObj.regulation = tran.InnerText;
                                                                                break;

                                                                            case "transactioncode":
                                                                                trObj.transactionCode = tran.InnerText;
                                                                                break;

                                                                            case "description":
                                                                                trObj.transDescription = tran.InnerText;
                                                                                break;

                                                                            case "useowndescription":
                                                                                // Same exact-text flag rule: only "true" or "1" set
                                                                                // useOwnDescription.
                                                                                if ((tran.InnerText == "true") || (tran.InnerText == "1"))
                                                                                    trObj.useOwnDescription = true;
                                                                                else
                                                                                    trObj.useOwnDescription = false;
                                                                                break;

                                                                            case "descriptionfordisplay":
                                                                                // Writes the same transDescription field as the
                                                                                // description case, so whichever of the two elements
                                                                                // comes later inside details_of_transaction is the
                                                                                // value kept.
                                                                                trObj.transDescription = tran.InnerText;
                                                                                break;


                                                                            case "effectivedate":
                                                                                trObj.effectiveDate = tran.InnerText;
                                                                                break;

                                                                            case "estimatedfee":
                                                                                trObj.estimatedFee = tran.InnerText;
                                                                                // Blank fees are left out of the total; the stored
                                                                                // string itself stays untrimmed. Non-blank text is
                                                                                // parsed with the invariant culture, so "12.50" adds
                                                                                // 12.5 whatever the machine locale. Text such as
                                                                                // "abc" throws FormatException, which ends the whole
                                                                                // parse through the outer catch and makes the method
                                                                                // return null.
                                                                                if (trObj.estimatedFee.Trim() != "")
                                                                                    estFee += double.Parse(trObj.estimatedFee.Trim(), CultureInfo.InvariantCulture); ;
                                                                                break;

                                                                            case "recordattachements":
                                                                                // Transaction attachments reuse rAList and recA. The
                                                                                // list was cleared after the record-level
                                                                                // attachments and is cleared again below, so each
                                                                                // transaction gets only its own entries.
                                                                                recA = new RecordAttachmentsObject();
                                                                                foreach (XmlNode att in tran.ChildNodes)
                                                                                {
                                                                                    switch (att.Name.ToLower())
                                                                                    {
                                                                                        case "recordattachment":
                                                                                            foreach (XmlNode recAttach in att.ChildNodes)
                                                                                            {
                                                                                                switch (recAttach.Name.ToLower())
                                                                                                {
                                                                                                    case "filedescription":
                                                                                                        recA.fileDescription = recAttach.InnerText;
                                                                                                        break;

                                                                                                    case "fileextension":
                                                                                                        recA.fileExtension = recAttach.InnerText;
                                                                                                        break;

                                                                                                    case "filetype":
                                                                                                        recA.fileType = recAttach.InnerText;
                                                                                                        break;

                                                                                                    case "filefield":
                                                                                                        recA.fileField = recAttach.InnerText;
                                                                                                        break;

                                                                                                }
                                                                                            }
                                                                                            break;
                                                                                    }
                                                                                    rAList.Add(recA);
                                                                                    recA = new RecordAttachmentsObject();
                                                                                }
                                                                                recAtt = new RecordAttachmentsObject[rAList.Count];
                                                                                rAList.CopyTo(recAtt);
                                                                                rAList.Clear();

                                                                                trObj.recAttachments = recAtt;
                                                                                break;

                                                                        }
                                                                    }
                                                                    break;
                                                            }

                                                            // Every child of requests, matched or not, adds the
                                                            // current transaction and starts a new one.
                                                            p4reqTransList.Add(trObj);
                                                            trObj = new TransactionDetailsObject(); // need to create new ass Object
                                                        }
                                                        tr = new TransactionDetailsObject[p4reqTransList.Count];
                                                        p4reqTransList.CopyTo(tr);
                                                        p4reqTransList.Clear();

                                                        P4Req.transactionDetails = tr;
                                                        break;


                                                }
                                            }
                                            // Attached after the loop, so of several
                                            // p4requesttoregistrar elements in one record only the
                                            // last one is kept.
                                            P1.p4RequestToRegistrar = P4Req;
                                            break;

                                            #endregion
                                    }
                                }

                                // The record is added after all of its children are read, then
                                // replaced, so the next p1newprovisional element starts from an
                                // empty object.
                                P1List.Add(P1);
                                P1 = new P1ProvisionalObject(); // need to create new P1 Object


                                
                            }
                            #endregion P1P Details
                        }
                        // Runs once per matching root. The gathered records become pt1ArrayObj:
                        // for example, three p1newprovisional elements give an array of length 3,
                        // and none gives an empty array rather than null.
                        P1Arr = new P1ProvisionalObject[P1List.Count];
                        P1List.CopyTo(P1Arr);
                        P1List.Clear();

                        P1Prov.pt1ArrayObj = P1Arr;
                        // The result becomes visible only here, after the whole root has been
                        // walked. A failure part way through therefore never returns a half-filled
                        // object.
                        P1Provisional = P1Prov;
                    }
                }



            } // end try
            catch (Exception ex)
            {
                // The local log path joins two configuration values, and the exception message is
                // appended to a fixed prefix.
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Makes sure null is returned even if a result had already been assigned before
                // the exception.
                P1Provisional = null;
                try
                {
                    ApplicationServicesSoapClient oClient = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Remote reporting comes after local logging. TLS 1.2 is set process-wide
                    // through ServicePointManager before the call, and the report includes the
                    // exception type, message and stack trace together with the client version
                    // string.
                    oClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception exc)
                {


                }



            }

            // close the reader
            finally
            {
                // Runs on success and on failure, so the file handle is released before the method
                // returns.
                _textReader.Close();
            }
            return P1Provisional;
        }
        #endregion P1P Methods


        /// <summary>
        /// Collects batch-level problems of a P8 file in xmlValObj.errorMessage, each ending in
        /// "\n\r". It parses the file with GetP8PObjectArray and checks that the batch number is
        /// not empty and not already known to the journal service. It also checks that the record
        /// count is present and not zero. Messages accumulate, so several problems are reported
        /// together, but an exception replaces them all with its own message.
        /// </summary>
        private xmlValidationObject DetailedP8PValidation(string infile, string userPKID)
        {
            xmlValidationObject xmlValObj = new xmlValidationObject();

            try
            {


                EJournalApplicationWS.ApplicationServicesEJOSoapClient oClientEJO = new ApplicationServicesEJOSoapClient();
                // TLS 1.2 is set after the client is created but before any call. It applies to
                // the connection that CheckBatchExistence opens below.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                P8PObjectArray P8Prov = new P8PObjectArray();
                // The new array is replaced at once by the parse result. That result is null when
                // the root is not pat_applications or parsing failed, and reading batchObj below
                // then throws, so the catch reports that exception's message.
                P8Prov = GetP8PObjectArray(infile);
                

                // Only the empty string is flagged here. The existence check below still runs with
                // the same value.
                if (P8Prov.batchObj.batchNumber == "")                    
                    xmlValObj.errorMessage += "Batch number cannot empty.\n\r";

                // Asks the service whether this batch number was already submitted, passing the
                // file name without its folder, userPKID, a fixed "1" and the service key. A
                // stringValue other than "0" counts as an existing batch. If the call reports an
                // error (noError false), no message is added for it.
                operationResponseEJO batchNoExists = oClientEJO.CheckBatchExistence(P8Prov.batchObj.batchNumber, Path.GetFileName(infile), userPKID, "1", GlobalVariables.servKey);
                if (batchNoExists.noError)
                    if (batchNoExists.stringValue != "0")
                        xmlValObj.errorMessage += "Batch number already submitted.\n\r";

                // Rejects the three forms of a missing count: "", "0" and null. Text such as "00"
                // or " 0" passes, because the comparison is exact.
                if ((P8Prov.batchObj.recordCount == "") || (P8Prov.batchObj.recordCount == "0") || (P8Prov.batchObj.recordCount == null)) 
                    xmlValObj.errorMessage += "Record count in the batch cannot be zero.\n\r";   


            }
            catch (Exception e)
            {
                // Assignment, not append: messages gathered before the exception are lost and only
                // the exception text remains.
                xmlValObj.errorMessage = e.Message;
            }




            return xmlValObj;
        }

        #region P8P Methods
        /// <summary>
        /// Builds a P8PObjectArray from a file whose root is pat_applications, with one P8PObject
        /// per patapplication element. The walk, the null result on a wrong root or an exception,
        /// and the error logging follow the same pattern as GetP1PObjectArray. Applicants and
        /// inventors carry only a name here, and priorities only a number, country and date.
        /// </summary>
        private P8PObjectArray GetP8PObjectArray(string infile)
        {
            // Stays null unless a pat_applications root is found and fully walked.
            P8PObjectArray P8Array = null;
            

            P8PObjectArray P8P = new P8PObjectArray();
            P8PObject P8Obj = new P8PObject();
            DrawingObject DObj = new DrawingObject();
            ApplicantObject appObj = new ApplicantObject();
            ApplicantObject apObj = new ApplicantObject();
            PriorityObject prioObj = new PriorityObject();
            IPClassObject ipcObj = new IPClassObject();

            string fileName = Path.GetFileNameWithoutExtension(infile);

            BatchObject batchL = new BatchObject();

            P8PObject[] P8Arr;

            ApplicantObject[] appArr;
            PriorityObject[] prioArr;

            //ArrayLists
            ArrayList P8List = new ArrayList();
            // Shared by the applicants and inventors of every application, and copied into an
            // array and cleared after each group.
            ArrayList assList = new ArrayList();
            ArrayList corrList = new ArrayList();
            ArrayList altsList = new ArrayList();
            ArrayList matsList = new ArrayList();
            ArrayList rulsList = new ArrayList();
            // Holds the priorities of one priorities element, cleared after each copy.
            ArrayList priolist = new ArrayList();
            ArrayList rAList = new ArrayList();

            System.Xml.XmlDocument _doc = new System.Xml.XmlDocument();
            XmlTextReader _textReader = null;

            #region XML Reader
            try
            {
                _textReader = new XmlTextReader(infile);
                // Turn whitespace off
                _textReader.WhitespaceHandling = WhitespaceHandling.None;
                // As in the P1 reader, no external resources are fetched while the document loads.
                _textReader.XmlResolver = null;

                // Read it into the DOM
                _doc.Load(_textReader);

                batchL = new BatchObject();


                XmlNodeList L = _doc.ChildNodes;
                // Only a top-level node named pat_applications, in any letter case, is processed.
                foreach (XmlNode exchangeNode in L)
                {
                    if (exchangeNode.Name.ToLower() == "pat_applications")
                    {

                        // childnodes
                        XmlNodeList childNodelist = exchangeNode.ChildNodes;
                        foreach (XmlNode childNode in childNodelist)
                        {

                            // Children other than batchdetails and patapplication are skipped
                            // without error.
                            if (childNode.Name.ToLower() == "batchdetails")
                            {
                                //batch
                                foreach (XmlNode batch in childNode)
                                {
                                    switch (batch.Name.ToLower())
                                    {

                                        case "batchnumber":
                                            batchL.batchNumber = batch.InnerText;
                                            break;

                                        case "uniquecode":
                                            batchL.uniqueCode = batch.InnerText;
                                            break;

                                        case "useraccount":
                                            batchL.userAccount = batch.InnerText;
                                            break;

                                        case "recordcount":
                                            batchL.recordCount = batch.InnerText;
                                            break;

                                        case "estimatedbatchcost":
                                            // The estimated batch cost is always stored as "0"
                                            // here, whatever the element contains. The element
                                            // only has to be present for the field to be set.
                                            batchL.estimatedBatchCost = "0";
                                            break;

                                        case "paymentmethod":
                                            batchL.paymentMethod = batch.InnerText;
                                            break;

                                        case "creationdate":
                                            batchL.creationDate = batch.InnerText;
                                            break;

                                    }

                                }

                                // Set only when a batchdetails element exists.
                                // DetailedP8PValidation reads this object directly.
                                P8P.batchObj = batchL;
                            }
                            else if (childNode.Name.ToLower() == "patapplication")
                            {

                                // A new object at the start of each patapplication, so no field is
                                // carried over from the previous application.
                                P8Obj = new P8PObject();


                                foreach (XmlNode assign in childNode)
                                {
                                    switch (assign.Name.ToLower())
                                    {
                                        // Both applicationno and applicationnumber fill the same
                                        // field. If both appear, the one later in the document
                                        // wins.
                                        case "applicationno":
                                            P8Obj.applicationNumber = assign.InnerText;
                                            break;
                                        case "applicationnumber":
                                            P8Obj.applicationNumber = assign.InnerText;
                                            break;
                                        case "title":
                                            P8Obj.patentTitle = assign.InnerText;
                                            break;

                                        case "abstract":
                                            P8Obj.patentAbstract = assign.InnerText;
                                            break;

                                        // The displayabstractimage element is stored in
                                        // displayAbstractDevice. As with the other flags, only the
                                        // exact text "true" or "1" gives true.
                                        case "displayabstractimage":
                                            if ((assign.InnerText == "true") || (assign.InnerText == "1"))
                                                P8Obj.displayAbstractDevice = true;
                                            else
                                                P8Obj.displayAbstractDevice = false;
                                            break;

                                        case "displaydevice":
                                            if ((assign.InnerText == "true") || (assign.InnerText == "1"))
                                                P8Obj.displayDevice = true;
                                            else
                                                P8Obj.displayDevice = false;
                                            break;

                                        case "applicants":
                                            // Each child of applicants adds one ApplicantObject
                                            // holding only the name. Other applicant details in
                                            // the file are not read in this format.
                                            apObj = new ApplicantObject();
                                            foreach (XmlNode aps in assign.ChildNodes)
                                            {

                                                switch (aps.Name.ToLower())
                                                {
                                                    case "applicant":
                                                        foreach (XmlNode ap in aps.ChildNodes)
                                                        {
                                                            switch (ap.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    apObj.name = ap.InnerText;
                                                                    break;

                                                            }
                                                        }
                                                        break;
                                                }
                                                assList.Add(apObj);
                                                apObj = new ApplicantObject(); // need to create new ass Object
                                            }

                                            appArr = new ApplicantObject[assList.Count];
                                            assList.CopyTo(appArr);
                                            assList.Clear();

                                            P8Obj.applicant = appArr;
                                            break;

                                        case "inventors":
                                            // Inventors follow the same pattern as applicants, and
                                            // only the name is kept.
                                            apObj = new ApplicantObject();
                                            foreach (XmlNode invs in assign.ChildNodes)
                                            {

                                                switch (invs.Name.ToLower())
                                                {
                                                    case "inventor":
                                                        foreach (XmlNode inv in invs.ChildNodes)
                                                        {
                                                            switch (inv.Name.ToLower())
                                                            {
                                                                case "name":
                                                                    apObj.name = inv.InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                                assList.Add(apObj);
                                                apObj = new ApplicantObject(); // need to create new ass Object
                                            }

                                            appArr = new ApplicantObject[assList.Count];
                                            assList.CopyTo(appArr);
                                            assList.Clear();

                                            P8Obj.inventors = appArr;
                                            break;

                                        case "priorities":
                                            // Only number, country and date are read here.
                                            // Priority type and restrictions, which the P1 reader
                                            // keeps, are not part of this walk.
                                            prioObj = new PriorityObject();
                                            foreach (XmlNode prios in assign.ChildNodes)
                                            {

                                                switch (prios.Name.ToLower())
                                                {
                                                    case "priority":
                                                        foreach (XmlNode prio in prios.ChildNodes)
                                                        {
                                                            switch (prio.Name.ToLower())
                                                            {
                                                                case "priorityno":
                                                                    prioObj.priorityNo = prio.InnerText;
                                                                    break;

                                                                case "prioritycountry":
                                                                    prioObj.priorityCountry = prio.InnerText;
                                                                    break;

                                                                case "prioritydate":
                                                                    prioObj.priorityDate = prio.InnerText;
                                                                    break;

                                                            }
                                                        }
                                                        break;
                                                }
                                                priolist.Add(prioObj);
                                                prioObj = new PriorityObject(); // need to create new ass Object
                                            }

                                            prioArr = new PriorityObject[priolist.Count];
                                            priolist.CopyTo(prioArr);
                                            priolist.Clear();

                                            P8Obj.priority = prioArr;
                                            break;

                                    }
                                }

                                // The application is added after all of its children are read,
                                // then replaced by a fresh object.
                                P8List.Add(P8Obj);
                                P8Obj = new P8PObject(); // need to create new P8 Object
                            }
                        }
                        // For example, two patapplication elements give p8ArrayObj a length of 2,
                        // and a root holding only batchdetails gives an empty array.
                        P8Arr = new P8PObject[P8List.Count];
                        P8List.CopyTo(P8Arr);
                        P8List.Clear();

                        P8P.p8ArrayObj = P8Arr;
                        P8Array = P8P;

                    }
                }



            } // end try
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // Makes sure a caught exception always produces null, even if a result had been
                // assigned earlier.
                P8Array = null;

                try
                {
                    ApplicationServicesSoapClient oClient = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Same remote reporting as the P1 reader: TLS 1.2 is set, then the exception
                    // type, message and stack trace are sent with the client version string.
                    oClient.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch(Exception exc)
                {


                }



            }

            // close the reader
            finally
            {
                // Releases the file handle on every path out of the try.
                _textReader.Close();
            }
            #endregion XML Reader
            // Null means either the root was not pat_applications or an exception was caught. The
            // return value alone does not tell these two cases apart.
            return P8Array;
        }
        #endregion P8P Methods
    }
}

/*
 * Reads a P10 renew/restore batch XML file into in-memory objects through three methods of the
 * partial Patents class, each of which repeats the same per-record parsing of fees, applicants,
 * address for service and attachments. P10Read walks the loaded document node by node, compares
 * element names in lower case, and returns a DataView with one row per P10RenewRestore element,
 * tagged with the batch number that precedes it. The two P10ReadObject overloads locate the same
 * elements with exact-case XPath paths and return the record object built from them. The methods
 * share no fields of their own; each builds its state in locals, and on an exception each writes
 * the error to a local log and then tries a web service log call. P10Read and the two-argument
 * overload return null after an error; the one-argument overload does not.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.Xml.XPath;
using TorteVik;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;

namespace TorteVik.Classes
{
internal partial class Patents
{
    /// <summary>
    /// Returns a view with one row per P10RenewRestore element under the root. Element names are
    /// lowered before matching, so the letter case of tags in the file does not matter here. Each
    /// record's fees, applicants, address and attachments are parsed into objects, but only the
    /// application number, title, status and current batch number reach the row. If the root
    /// element has another name, no rows are added and the empty six-column view is returned; if
    /// loading or parsing throws, null is returned.
    /// </summary>
    public DataView P10Read(string xmlFile)
    {
        // The columns are added without a type, so every cell holds a string. Rows.Add further
        // down passes its values by position, so it must list them in this exact column order.
        DataView dv = new DataView(new DataTable("XmlData"));
        dv.Table.Columns.Add("UniqueNo");
        dv.Table.Columns.Add("Title");
        dv.Table.Columns.Add("Class");
        dv.Table.Columns.Add("Status");
        dv.Table.Columns.Add("BatchNo");
        dv.Table.Columns.Add("XMLType");
        
        P10RestoreRenewObject newP10 = new P10RestoreRenewObject();
        BatchObject newBatch = new BatchObject();

        XmlDocument xmldoc = new XmlDocument();
        XmlTextReader reader = null;
        
        P10FeesPayableObject feesP10 = new P10FeesPayableObject();
        ApplicantObject address = new ApplicantObject();
        ApplicantObject applicant = new ApplicantObject();
        RecordAttachmentsObject recAttachment = new RecordAttachmentsObject();

        string fileName = Path.GetFileNameWithoutExtension(xmlFile);

        BatchObject batch = new BatchObject();
        P10FeesPayableObject[] p10Fees;
        ApplicantObject[] applicants;
        RecordAttachmentsObject[] recAttachments;
        // These lists gather the child objects of one section at a time. After each section they
        // are copied into a typed array and cleared, so the same list can serve the next record
        // without carrying over entries.
        ArrayList alFeesPayable = new ArrayList();
        ArrayList alApplicants = new ArrayList();
        ArrayList alRecordAttachments = new ArrayList();
        ArrayList alTrademarksList = new ArrayList();

        try
        {
            // A path that cannot be opened or read surfaces as an exception during the load below
            // and is handled by the catch block.
            reader = new XmlTextReader(xmlFile);
            // Without a resolver the reader does not fetch a DTD or any external entity that the
            // file references while it is being loaded.
            reader.XmlResolver = null;
            // Whitespace-only text nodes are dropped, so the child loops below see element nodes
            // rather than indentation.
            reader.WhitespaceHandling = WhitespaceHandling.None;
            xmldoc.Load(reader);
            batch = new BatchObject();

            // A document's ChildNodes are only its top-level nodes, such as the XML declaration,
            // comments and the single root element. Nested elements are reached through the root's
            // own children in the loop below.
            XmlNodeList nodeListBatch = xmldoc.ChildNodes;

            foreach (XmlNode xnListBatch in nodeListBatch)
            {
                // The match is case-insensitive: P10RENEW_RESTORE_BATCH and p10renew_restore_batch
                // are both accepted. Any other top-level node, including the declaration, is
                // skipped.
                if(xnListBatch.Name.ToLower() == "p10renew_restore_batch")
                {
                    XmlNodeList nodeListP10RR = xnListBatch.ChildNodes;

                    // Children are handled in document order. Each record row takes the batch
                    // number from the most recent BatchDetails, so BatchDetails must come before
                    // the records it belongs to.
                    foreach (XmlNode xnListP10RR in nodeListP10RR) 
                    {
                        if (xnListP10RR.Name.ToLower() == "batchdetails")
                        {
                            // A fresh object for each BatchDetails means a later one replaces the
                            // earlier one only for records after it. Example: BatchDetails B1,
                            // record A, BatchDetails B2, record B gives rows with BatchNo B1 and
                            // B2. Records placed before any BatchDetails get the batch number of
                            // the object created at the start.
                            batch = new BatchObject();
                            foreach (XmlNode xndetBatch in xnListP10RR)
                            {
                                switch (xndetBatch.Name.ToLower())
                                {
                                    case "batchnumber":
                                        batch.batchNumber = xndetBatch.InnerText;
                                        break;
                                    case "uniquecode":
                                        batch.uniqueCode = xndetBatch.InnerText;
                                        break;
                                    case "useraccount":
                                        batch.userAccount = xndetBatch.InnerText;
                                        break;
                                    // The count is kept as the text in the file. It is not
                                    // compared with the number of record elements actually read.
                                    case "recordcount":
                                        batch.recordCount = xndetBatch.InnerText;
                                        break;
                                    case "estimatedbatchcost":
                                        batch.estimatedBatchCost = xndetBatch.InnerText;
                                        // An element that is present but empty gives InnerText ""
                                        // and is stored as "0". If the element is missing, the
                                        // field keeps whatever the new BatchObject holds.
                                        if (xndetBatch.InnerText == "")
                                        {
                                            batch.estimatedBatchCost = "0";
                                        }
                                        break;
                                    case "paymentmethod":
                                        batch.paymentMethod = xndetBatch.InnerText;
                                        break;
                                    case "creationdate":
                                        batch.creationDate = xndetBatch.InnerText;
                                        break;
                                }
                            }
                        }
                        else if (xnListP10RR.Name.ToLower() == "p10renewrestore")
                        {
                            // A new object for each record keeps fields from a previous record
                            // from leaking into this one. Fields whose elements are absent keep
                            // the object's initial values.
                            newP10 = new P10RestoreRenewObject();
                            double p10Price = 0;
                            foreach (XmlNode xndet in xnListP10RR)
                            {
                                switch (xndet.Name.ToLower())
                                {
                                    case "applicationnumber":
                                        newP10.applicationNumber = xndet.InnerText;
                                        break;
                                    case "useofficedata":
                                        // Only "true" in any letter case, or exactly "1", sets the
                                        // flag. Anything else sets false, including "yes", " 1"
                                        // with a space, or an empty element.
                                        if (xndet.InnerText.ToLower() == "true" || xndet.InnerText == "1")
                                        {
                                            newP10.useOfficeData = true;
                                        }
                                        else
                                        {
                                            newP10.useOfficeData = false;
                                        }
                                        break;
                                    case "title":
                                        newP10.title = xndet.InnerText;
                                        break;
                                    case "uniquereference":
                                        newP10.uniqueReference = xndet.InnerText;
                                        break;
                                    case "fees_payable":
                                        // Within Fees_Payable, each child node is appended as one
                                        // entry once its switch ends. Only a child named Fees_Item
                                        // has its fields filled from its own children.
                                        feesP10 = new P10FeesPayableObject();

                                        foreach (XmlNode xnSubList in xndet.ChildNodes)
                                        {
                                            switch (xnSubList.Name.ToLower())
                                            {
                                                case "fees_item":
                                                    foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                                    {
                                                        switch (xnBenef.Name.ToLower())
                                                        {
                                                            case "renewalyear":
                                                                // The renewal year is stored as the raw text and is
                                                                // not parsed as a number.
                                                                feesP10.renewalYear = xnBenef.InnerText;
                                                                break;
                                                            case "renewalfees":
                                                                // This uses the same true/"1" rule as useOfficeData.
                                                                // The estimated amounts next to each flag stay
                                                                // strings.
                                                                if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                                {
                                                                    feesP10.renewalFees = true;
                                                                }
                                                                else
                                                                {
                                                                    feesP10.renewalFees = false;
                                                                }
                                                                break;
                                                            case "estimatedrenewalfees":
                                                                feesP10.estimatedRenewalFees = xnBenef.InnerText;
                                                                break;
                                                            case "extentionfees":
                                                                if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                                {
                                                                    feesP10.extentionFees = true;
                                                                }
                                                                else
                                                                {
                                                                    feesP10.extentionFees = false;
                                                                }
                                                                break;
                                                            case "estimatedextentionfees":
                                                                feesP10.estimatedExtentionFees = xnBenef.InnerText;
                                                                break;
                                                            case "restorationfees":
                                                                if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                                {
                                                                    feesP10.restorationFees = true;
                                                                }
                                                                else
                                                                {
                                                                    feesP10.restorationFees = false;
                                                                }
                                                                break;
                                                            case "estimatedrestorationfees":
                                                                feesP10.estimatedRestorationFees = xnBenef.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // The current object is appended and then replaced
                                            // with a new instance. Without the replacement, every
                                            // array slot would point at one shared object holding
                                            // the values of the last item.
                                            alFeesPayable.Add(feesP10);
                                            feesP10 = new P10FeesPayableObject();
                                        }

                                        // The array is sized to the list count: two Fees_Item
                                        // children give a two-element array, and an empty
                                        // Fees_Payable gives an empty array. Clearing the list
                                        // afterwards stops these entries from appearing in the
                                        // next record's fees.
                                        p10Fees = new P10FeesPayableObject[alFeesPayable.Count];
                                        alFeesPayable.CopyTo(p10Fees);
                                        alFeesPayable.Clear();

                                        if (feesP10 != null)
                                        {
                                            newP10.feesPayable = p10Fees;
                                        }
                                        break;
                                    case "applicants":
                                        // Applicants follow the same collect, copy and clear
                                        // pattern as the fees. Each child of Applicants becomes
                                        // one ApplicantObject in the array.
                                        applicant = new ApplicantObject();

                                        foreach (XmlNode xnSubList in xndet.ChildNodes)
                                        {
                                            switch (xnSubList.Name.ToLower())
                                            {
                                                case "applicant":
                                                    foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                                    {
                                                        switch (xnBenef.Name.ToLower())
                                                        {
                                                            case "name":
                                                                applicant.name = xnBenef.InnerText;
                                                                break;
                                                            case "address":
                                                                applicant.address = xnBenef.InnerText;
                                                                break;
                                                            case "countrycode":
                                                                applicant.countryCode = xnBenef.InnerText;
                                                                break;
                                                            case "zipcode":
                                                                applicant.zipCode = xnBenef.InnerText;
                                                                break;
                                                            case "town":
                                                                applicant.town = xnBenef.InnerText;
                                                                break;
                                                            case "phone":
                                                                applicant.phone = xnBenef.InnerText;
                                                                break;
                                                            case "fax":
                                                                applicant.fax = xnBenef.InnerText;
                                                                break;
                                                            case "email":
                                                                applicant.email = xnBenef.InnerText;
                                                                break;
                                                            case "displayowncountry":
                                                                // Unlike the other flags, this text is not lowered
                                                                // before comparing. "True" or "TRUE" therefore sets
                                                                // false, and only "true" or "1" sets true.
                                                                if (xnBenef.InnerText == "true" || xnBenef.InnerText == "1")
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
                                                    break;
                                            }
                                            // Appending and then replacing with a new instance
                                            // gives each applicant its own object in the list.
                                            alApplicants.Add(applicant);
                                            applicant = new ApplicantObject();
                                        }

                                        // An Applicants element with no children still assigns an
                                        // empty array, not null. A second Applicants element in
                                        // the same record replaces the first array.
                                        applicants = new ApplicantObject[alApplicants.Count];
                                        alApplicants.CopyTo(applicants);
                                        alApplicants.Clear();

                                        if (applicant != null)
                                        {
                                            newP10.applicant = applicants;
                                        }
                                        break;
                                    case "addressforservice":
                                        // The address-for-service fields are direct children, with
                                        // no wrapping item element, and they fill one object
                                        // rather than an array. If the element appears twice in a
                                        // record, the later one replaces the earlier.
                                        address = new ApplicantObject();

                                        foreach (XmlNode xnSubList in xndet.ChildNodes)
                                        {
                                            switch (xnSubList.Name.ToLower())
                                            {
                                                case "name":
                                                    address.name = xnSubList.InnerText;
                                                    break;
                                                case "address":
                                                    address.address = xnSubList.InnerText;
                                                    break;
                                                case "countrycode":
                                                    address.countryCode = xnSubList.InnerText;
                                                    break;
                                                case "zipcode":
                                                    address.zipCode = xnSubList.InnerText;
                                                    break;
                                                case "town":
                                                    address.town = xnSubList.InnerText;
                                                    break;
                                                case "phone":
                                                    address.phone = xnSubList.InnerText;
                                                    break;
                                                case "fax":
                                                    address.fax = xnSubList.InnerText;
                                                    break;
                                                case "email":
                                                    address.email = xnSubList.InnerText;
                                                    break;
                                            }
                                        }

                                        if (address != null)
                                        {
                                            newP10.addressForService = address;
                                        }
                                        break;
                                    // The match uses the spelling "recordattachements". An element
                                    // spelled RecordAttachments is not matched and is left out of
                                    // the record.
                                    case "recordattachements":
                                        recAttachment = new RecordAttachmentsObject();
                                        
                                        foreach (XmlNode xnSubList in xndet.ChildNodes)
                                        {
                                            switch (xnSubList.Name.ToLower())
                                            {
                                                // Only children named RecordAttachment are read.
                                                // fileField holds the element's text exactly as
                                                // written, with no decoding.
                                                case "recordattachment":
                                                    foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                                    {
                                                        switch (xnBenef.Name.ToLower())
                                                        {
                                                            case "filedescription":
                                                                recAttachment.fileDescription = xnBenef.InnerText;
                                                                break;
                                                            case "fileextension":
                                                                recAttachment.fileExtension = xnBenef.InnerText;
                                                                break;
                                                            case "filetype":
                                                                recAttachment.fileType = xnBenef.InnerText;
                                                                break;
                                                            case "filefield":                                               
                                                                recAttachment.fileField = xnBenef.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // An attachment is kept only when none of description,
                                            // type or extension equals "". Example: description
                                            // "Scan", type "", extension "pdf" is dropped.
                                            // fileField is not part of this check.
                                            if (recAttachment.fileDescription != "" && recAttachment.fileType != "" && recAttachment.fileExtension != "")
                                            {
                                                alRecordAttachments.Add(recAttachment);
                                            }
                                            recAttachment = new RecordAttachmentsObject();
                                        }

                                        // The kept attachments become a typed array, which may
                                        // have fewer entries than there were RecordAttachment
                                        // children because of the filter above.
                                        recAttachments = new RecordAttachmentsObject[alRecordAttachments.Count];
                                        alRecordAttachments.CopyTo(recAttachments);
                                        alRecordAttachments.Clear();

                                        if (recAttachment != null)
                                        {
                                            newP10.recAttachments = recAttachments;
                                        }
                                        break;
                                }
                            }
                            // Every record parsed by this method gets the status "Waiting for
                            // user", whatever its content.
                            newP10.recordStatus = "Waiting for user";
                            // The row is added only after all of the record's children have been
                            // read. Class is left "" and XMLType is fixed at "P10". BatchNo comes
                            // from whichever batch object is current at this point in document
                            // order.
                            dv.Table.Rows.Add(
                                newP10.applicationNumber,
                                newP10.title,
                                "",
                                newP10.recordStatus,
                                batch.batchNumber,
                                "P10");
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Only e.Message goes into this first entry. The service entry below also carries the
            // exception type and the stack trace.
            cm.AddErrorLog(
                        cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                        cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                        cm.GetCurrentMethod(),
                        "Internal Error",
                        "Error catched in the specific method." + e.Message
                        );
            // The caller gets null instead of a view with some rows already filled.
            dv = null;
            // This nested try keeps a failure of the remote log call, such as no network, from
            // escaping the catch block. Any such exception is discarded.
            try
            {
                ApplicationServicesSoapClient wsCUBAapp = new ApplicationServicesSoapClient();
                // SecurityProtocol is a process-wide static setting. Setting TLS 1.2 here affects
                // later connections made through ServicePointManager anywhere in the process, not
                // just this client. It is set before the call that opens the connection.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The arguments are the global account name and password, an empty third value,
                // the error text with its type, message and stack trace, the client version label,
                // the method name and the service key from GlobalVariables.
                wsCUBAapp.AddErrorLog
                    (
                        GlobalVariables.userAccount,
                        GlobalVariables.userAccountPWD,
                        "",
                        "Error catched in the specific method." + e.GetType() + " - " + e.Message + " - " + e.StackTrace,
                        "CUBA Desktop Client - " + "Version " + cm.AssemblyVersion,
                        GetCurrentMethod(),
                        GlobalVariables.servKey
                    );
            }
            catch (Exception ex)
            {

            }
        }
        finally
        {
            // This runs after either the normal path or the catch block, so the reader is closed
            // in both cases.
            reader.Close();
        }

        // On success this is the filled view, or an empty one if the root was not matched. After
        // an exception it is null.
        return dv;
    }

    /// <summary>
    /// Builds a request record from a batch file. newP10 is replaced for each P10RenewRestore
    /// element, so with several records only the last one is returned, and with none the empty
    /// object from the start is returned. On an exception the error is logged, and null is
    /// returned in place of an exception. imageName is not read anywhere in
    /// the body.
    /// </summary>
    public P10RestoreRenewObject P10ReadObject(string xmlFile, string imageName)
    {
        DataView dv = new DataView(new DataTable("XmlData"));
        dv.Table.Columns.Add("UniqueNo");
        dv.Table.Columns.Add("Title");
        dv.Table.Columns.Add("Class");
        dv.Table.Columns.Add("Status");
        
        P10RestoreRenewObject newP10 = new P10RestoreRenewObject();
        BatchObject newBatch = new BatchObject();

        XmlDocument xmldoc = new XmlDocument();
        XmlTextReader reader = null;
        
        P10FeesPayableObject feesP10 = new P10FeesPayableObject();
        ApplicantObject address = new ApplicantObject();
        ApplicantObject applicant = new ApplicantObject();
        RecordAttachmentsObject recAttachment = new RecordAttachmentsObject();

        string fileName = Path.GetFileNameWithoutExtension(xmlFile);

        BatchObject batch = new BatchObject();
        P10FeesPayableObject[] p10Fees;
        ApplicantObject[] applicants;
        RecordAttachmentsObject[] recAttachments;
        ArrayList alFeesPayable = new ArrayList();
        ArrayList alApplicants = new ArrayList();
        ArrayList alRecordAttachments = new ArrayList();
        ArrayList alTrademarksList = new ArrayList();

        try
        {
            // The file is loaded with the same settings as in P10Read: no external resolution and
            // no whitespace nodes.
            reader = new XmlTextReader(xmlFile);
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            xmldoc.Load(reader);
            newBatch = new BatchObject();

            // XPath matching is case-sensitive and the path is absolute. Only a root named exactly
            // P10RENEW_RESTORE_BATCH, with children named exactly BatchDetails, is matched. A file
            // that P10Read accepts with other letter case finds nothing here.
            XmlNodeList nodeList = xmldoc.SelectNodes("/P10RENEW_RESTORE_BATCH/BatchDetails");
            foreach (XmlNode xnList in nodeList)
            {
                foreach (XmlNode xndet in xnList.ChildNodes)
                {
                    // The batch fields here differ from P10Read in two ways: recordCount is not
                    // read from the file, and an empty estimated cost is kept as "" rather than
                    // turned into "0".
                    switch (xndet.Name.ToLower())
                    {
                        case "batchnumber":
                            newBatch.batchNumber = xndet.InnerText;
                            break;
                        case "uniquecode":
                            newBatch.uniqueCode = xndet.InnerText;
                            break;
                        case "useraccount":
                            newBatch.userAccount = xndet.InnerText;
                            break;
                        case "estimatedbatchcost":
                            newBatch.estimatedBatchCost = xndet.InnerText;
                            break;
                        case "paymentmethod":
                            newBatch.paymentMethod = xndet.InnerText;
                            break;
                        case "creationdate":
                            newBatch.creationDate = xndet.InnerText;
                            break;
                    }
                }
            }

            // The exact-case rule applies to records too. If no P10RenewRestore element matches,
            // the loop never runs and the object created at the start is returned.
            XmlNodeList nodeList2 = xmldoc.SelectNodes("/P10RENEW_RESTORE_BATCH/P10RenewRestore");
            // The count comes from the matched elements, not from the file's RecordCount. Three
            // P10RenewRestore elements give "3", and none give "0".
            newBatch.recordCount = nodeList2.Count.ToString();
            
            foreach (XmlNode xnList in nodeList2)
            {
                double p10Price = 0;
                // Starting each element from a fresh object means no field from an earlier record
                // carries into a later one.
                newP10 = new P10RestoreRenewObject();
                foreach (XmlNode xndet in xnList.ChildNodes)
                {
                    switch (xndet.Name.ToLower())
                    {
                        case "applicationnumber":
                            newP10.applicationNumber = xndet.InnerText;
                            break;
                        case "useofficedata":
                            // Only "true" in any letter case, or exactly "1", sets the flag; every
                            // other text sets false.
                            if (xndet.InnerText.ToLower() == "true" || xndet.InnerText == "1")
                            {
                                newP10.useOfficeData = true;
                            }
                            else
                            {
                                newP10.useOfficeData = false;
                            }
                            break;
                        case "title":
                            newP10.title = xndet.InnerText;
                            break;
                        case "uniquereference":
                            newP10.uniqueReference = xndet.InnerText;
                            break;
                        case "fees_payable":
                            // Each child of Fees_Payable adds one entry; only a Fees_Item child
                            // has its fields filled. The list is turned into an array and cleared
                            // so the next record starts empty.
                            feesP10 = new P10FeesPayableObject();

                            foreach (XmlNode xnSubList in xndet.ChildNodes)
                            {
                                switch (xnSubList.Name.ToLower())
                                {
                                    case "fees_item":
                                        foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                        {
                                            switch (xnBenef.Name.ToLower())
                                            {
                                                case "renewalyear":
                                                    feesP10.renewalYear = xnBenef.InnerText;
                                                    break;
                                                case "renewalfees":
                                                    // The three fee flags use the same true/"1" rule,
                                                    // and their estimated amounts are stored as raw
                                                    // strings.
                                                    if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                    {
                                                        feesP10.renewalFees = true;
                                                    }
                                                    else
                                                    {
                                                        feesP10.renewalFees = false;
                                                    }
                                                    break;
                                                case "estimatedrenewalfees":
                                                    feesP10.estimatedRenewalFees = xnBenef.InnerText;
                                                    break;
                                                case "extentionfees":
                                                    if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                    {
                                                        feesP10.extentionFees = true;
                                                    }
                                                    else
                                                    {
                                                        feesP10.extentionFees = false;
                                                    }
                                                    break;
                                                case "estimatedextentionfees":
                                                    feesP10.estimatedExtentionFees = xnBenef.InnerText;
                                                    break;
                                                case "restorationfees":
                                                    if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                    {
                                                        feesP10.restorationFees = true;
                                                    }
                                                    else
                                                    {
                                                        feesP10.restorationFees = false;
                                                    }
                                                    break;
                                                case "estimatedrestorationfees":
                                                    feesP10.estimatedRestorationFees = xnBenef.InnerText;
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                // Replacing the object after appending keeps each fee entry
                                // distinct in the array.
                                alFeesPayable.Add(feesP10);
                                feesP10 = new P10FeesPayableObject();
                            }

                            p10Fees = new P10FeesPayableObject[alFeesPayable.Count];
                            alFeesPayable.CopyTo(p10Fees);
                            alFeesPayable.Clear();

                            if (feesP10 != null)
                            {
                                newP10.feesPayable = p10Fees;
                            }
                            break;
                        case "applicants":
                            // Applicants are parsed the same way as in P10Read, one
                            // ApplicantObject per child, and become an array that may be empty.
                            applicant = new ApplicantObject();

                            foreach (XmlNode xnSubList in xndet.ChildNodes)
                            {
                                switch (xnSubList.Name.ToLower())
                                {
                                    case "applicant":
                                        foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                        {
                                            switch (xnBenef.Name.ToLower())
                                            {
                                                case "name":
                                                    applicant.name = xnBenef.InnerText;
                                                    break;
                                                case "address":
                                                    applicant.address = xnBenef.InnerText;
                                                    break;
                                                case "countrycode":
                                                    applicant.countryCode = xnBenef.InnerText;
                                                    break;
                                                case "zipcode":
                                                    applicant.zipCode = xnBenef.InnerText;
                                                    break;
                                                case "town":
                                                    applicant.town = xnBenef.InnerText;
                                                    break;
                                                case "phone":
                                                    applicant.phone = xnBenef.InnerText;
                                                    break;
                                                case "fax":
                                                    applicant.fax = xnBenef.InnerText;
                                                    break;
                                                case "email":
                                                    applicant.email = xnBenef.InnerText;
                                                    break;
                                                case "displayowncountry":
                                                    // This comparison is case-sensitive, so "True" sets
                                                    // false here, while the other flags accept any
                                                    // letter case.
                                                    if (xnBenef.InnerText == "true" || xnBenef.InnerText == "1")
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
                                        break;
                                }
                                alApplicants.Add(applicant);
                                applicant = new ApplicantObject();
                            }

                            applicants = new ApplicantObject[alApplicants.Count];
                            alApplicants.CopyTo(applicants);
                            alApplicants.Clear();

                            if (applicant != null)
                            {
                                newP10.applicant = applicants;
                            }
                            break;
                        case "addressforservice":
                            // The address for service is a single object filled from direct
                            // children. A repeated element replaces the earlier one.
                            address = new ApplicantObject();

                            foreach (XmlNode xnSubList in xndet.ChildNodes)
                            {
                                switch (xnSubList.Name.ToLower())
                                {
                                    case "name":
                                        address.name = xnSubList.InnerText;
                                        break;
                                    case "address":
                                        address.address = xnSubList.InnerText;
                                        break;
                                    case "countrycode":
                                        address.countryCode = xnSubList.InnerText;
                                        break;
                                    case "zipcode":
                                        address.zipCode = xnSubList.InnerText;
                                        break;
                                    case "town":
                                        address.town = xnSubList.InnerText;
                                        break;
                                    case "phone":
                                        address.phone = xnSubList.InnerText;
                                        break;
                                    case "fax":
                                        address.fax = xnSubList.InnerText;
                                        break;
                                    case "email":
                                        address.email = xnSubList.InnerText;
                                        break;
                                }
                            }

                            if (address != null)
                            {
                                newP10.addressForService = address;
                            }
                            break;
                        // This matches only the spelling "recordattachements"; other spellings are
                        // skipped.
                        case "recordattachements":
                            recAttachment = new RecordAttachmentsObject();
                            
                            foreach (XmlNode xnSubList in xndet.ChildNodes)
                            {
                                switch (xnSubList.Name.ToLower())
                                {
                                   case "recordattachment":
                                        foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                        {
                                            switch (xnBenef.Name.ToLower())
                                            {
                                                case "filedescription":
                                                    recAttachment.fileDescription = xnBenef.InnerText;
                                                    break;
                                                case "fileextension":
                                                    recAttachment.fileExtension = xnBenef.InnerText;
                                                    break;
                                                case "filetype":
                                                    recAttachment.fileType = xnBenef.InnerText;
                                                    break;
                                                case "filefield":
                                                    recAttachment.fileField = xnBenef.InnerText;
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                // An attachment with an empty description, type or extension is
                                // not kept. For example, a RecordAttachment with only FileField
                                // filled is dropped.
                                if (recAttachment.fileDescription != "" && recAttachment.fileType != "" && recAttachment.fileExtension != "")
                                {
                                    alRecordAttachments.Add(recAttachment);
                                }
                                recAttachment = new RecordAttachmentsObject();
                            }

                            // The attachment array holds only the entries that passed the filter,
                            // in document order.
                            recAttachments = new RecordAttachmentsObject[alRecordAttachments.Count];
                            alRecordAttachments.CopyTo(recAttachments);
                            alRecordAttachments.Clear();

                            if (recAttachment != null)
                            {
                                newP10.recAttachments = recAttachments;
                            }
                            break;
                    }

                }
                // Records read here are marked "Pending", unlike the "Waiting for user" status
                // that P10Read assigns.
                newP10.recordStatus = "Pending";
                dv.Table.Rows.Add(
                    newP10.applicationNumber,
                    newP10.title,
                    newP10.title,
                    newP10.recordStatus
                    );
                
            }
        }
        catch (Exception e)
        {
            // Clearing newP10 first discards any record that was partly built when the exception
            // was thrown.
            newP10 = null;
            cm.AddErrorLog(
                        cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                        cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                        cm.GetCurrentMethod(),
                        "Internal Error",
                        "Error catched in the specific method." + e.Message
                        );
            dv = null;
            // If the remote log call fails, its exception is swallowed so the method can still
            // return.
            try
            {
                ApplicationServicesSoapClient wsCUBAapp = new ApplicationServicesSoapClient();
                // TLS 1.2 is set process-wide before the service call, as in P10Read.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                wsCUBAapp.AddErrorLog
                    (
                        GlobalVariables.userAccount,
                        GlobalVariables.userAccountPWD,
                        "",
                        "Error catched in the specific method." + e.GetType() + " - " + e.Message + " - " + e.StackTrace,
                        "CUBA Desktop Client - " + "Version " + cm.AssemblyVersion,
                        GetCurrentMethod(),
                        GlobalVariables.servKey
                    );
            }
            catch (Exception ex)
            {

            }
        }
        finally
        {
            // This closes the reader after both the normal path and the catch block.
            reader.Close();
        }

        // This is the last record parsed, the initial empty object if none matched, or null after
        // an exception.
        return newP10;
    }

    /// <summary>
    /// Parses the same file layout as the two-argument overload, with the same exact-case XPath
    /// paths, and takes only the path. It returns the record built from the last matched
    /// P10RenewRestore element, or the fresh empty object when none match. On an exception it logs
    /// like the other methods, but newP10 is not reset, so the caller gets the record as far as it
    /// had been built, or the initial empty object if the failure came before any record.
    /// </summary>
    public P10RestoreRenewObject P10ReadObject(string xmlFile)
    {
        DataView dv = new DataView(new DataTable("XmlData"));
        dv.Table.Columns.Add("UniqueNo");
        dv.Table.Columns.Add("Title");
        dv.Table.Columns.Add("Class");
        dv.Table.Columns.Add("Status");
        
        P10RestoreRenewObject newP10 = new P10RestoreRenewObject();
        BatchObject newBatch = new BatchObject();

        XmlDocument xmldoc = new XmlDocument();
        XmlTextReader reader = null;

        P10FeesPayableObject feesP10 = new P10FeesPayableObject();
        ApplicantObject address = new ApplicantObject();
        ApplicantObject applicant = new ApplicantObject();
        RecordAttachmentsObject recAttachment = new RecordAttachmentsObject();

        string fileName = Path.GetFileNameWithoutExtension(xmlFile);

        BatchObject batch = new BatchObject();
        P10FeesPayableObject[] p10Fees;
        ApplicantObject[] applicants;
        RecordAttachmentsObject[] recAttachments;
        ArrayList alFeesPayable = new ArrayList();
        ArrayList alApplicants = new ArrayList();
        ArrayList alRecordAttachments = new ArrayList();
        ArrayList alTrademarksList = new ArrayList();

        try
        {
            // Loading settings match the other methods: no resolver, and whitespace-only nodes
            // dropped.
            reader = new XmlTextReader(xmlFile);
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            xmldoc.Load(reader);
            newBatch = new BatchObject();

            // Only the exact-case path /P10RENEW_RESTORE_BATCH/BatchDetails is matched. The batch
            // values read here go into newBatch, which is not attached to the returned record.
            XmlNodeList nodeList = xmldoc.SelectNodes("/P10RENEW_RESTORE_BATCH/BatchDetails");
            foreach (XmlNode xnList in nodeList)
            {
                foreach (XmlNode xndet in xnList.ChildNodes)
                {
                    switch (xndet.Name.ToLower())
                    {
                        case "batchnumber":
                            newBatch.batchNumber = xndet.InnerText;
                            break;
                        case "uniquecode":
                            newBatch.uniqueCode = xndet.InnerText;
                            break;
                        case "useraccount":
                            newBatch.userAccount = xndet.InnerText;
                            break;
                        case "estimatedbatchcost":
                            newBatch.estimatedBatchCost = xndet.InnerText;
                            break;
                        case "paymentmethod":
                            newBatch.paymentMethod = xndet.InnerText;
                            break;
                        case "creationdate":
                            newBatch.creationDate = xndet.InnerText;
                            break;
                    }
                }
            }

            XmlNodeList nodeList2 = xmldoc.SelectNodes("/P10RENEW_RESTORE_BATCH/P10RenewRestore");
            // recordCount is taken from the number of matched records; for example, two elements
            // give "2".
            newBatch.recordCount = nodeList2.Count.ToString();

            foreach (XmlNode xnList in nodeList2)
            {
                double p10Price = 0;
                // Each matched record starts from a new object, so only the final element's values
                // remain after the loop.
                newP10 = new P10RestoreRenewObject();
                foreach (XmlNode xndet in xnList.ChildNodes)
                {
                    switch (xndet.Name.ToLower())
                    {
                        case "applicationnumber":
                            newP10.applicationNumber = xndet.InnerText;
                            break;
                        case "useofficedata":
                            // "TRUE", "true" or "1" set the flag; any other text, including an
                            // empty element, sets false.
                            if (xndet.InnerText.ToLower() == "true" || xndet.InnerText == "1")
                            {
                                newP10.useOfficeData = true;
                            }
                            else
                            {
                                newP10.useOfficeData = false;
                            }
                            break;
                        case "title":
                            newP10.title = xndet.InnerText;
                            break;
                        case "uniquereference":
                            newP10.uniqueReference = xndet.InnerText;
                            break;
                        case "fees_payable":
                            // Fees are collected per child of Fees_Payable. Fields come only from
                            // Fees_Item children, each of which gets its own object.
                            feesP10 = new P10FeesPayableObject();

                            foreach (XmlNode xnSubList in xndet.ChildNodes)
                            {
                                switch (xnSubList.Name.ToLower())
                                {
                                    case "fees_item":
                                        foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                        {
                                            switch (xnBenef.Name.ToLower())
                                            {
                                                case "renewalyear":
                                                    feesP10.renewalYear = xnBenef.InnerText;
                                                    break;
                                                case "renewalfees":
                                                    // The fee flags lower their text before comparing,
                                                    // so "True" counts as set here.
                                                    if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                    {
                                                        feesP10.renewalFees = true;
                                                    }
                                                    else
                                                    {
                                                        feesP10.renewalFees = false;
                                                    }
                                                    break;
                                                case "estimatedrenewalfees":
                                                    feesP10.estimatedRenewalFees = xnBenef.InnerText;
                                                    break;
                                                case "extentionfees":
                                                    if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                    {
                                                        feesP10.extentionFees = true;
                                                    }
                                                    else
                                                    {
                                                        feesP10.extentionFees = false;
                                                    }
                                                    break;
                                                case "estimatedextentionfees":
                                                    feesP10.estimatedExtentionFees = xnBenef.InnerText;
                                                    break;
                                                case "restorationfees":
                                                    if (xnBenef.InnerText.ToLower() == "true" || xnBenef.InnerText == "1")
                                                    {
                                                        feesP10.restorationFees = true;
                                                    }
                                                    else
                                                    {
                                                        feesP10.restorationFees = false;
                                                    }
                                                    break;
                                                case "estimatedrestorationfees":
                                                    feesP10.estimatedRestorationFees = xnBenef.InnerText;
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                alFeesPayable.Add(feesP10);
                                feesP10 = new P10FeesPayableObject();
                            }

                            // Copying and then clearing gives this record its own fee array and
                            // leaves the list empty for the next record.
                            p10Fees = new P10FeesPayableObject[alFeesPayable.Count];
                            alFeesPayable.CopyTo(p10Fees);
                            alFeesPayable.Clear();

                            if (feesP10 != null)
                            {
                                newP10.feesPayable = p10Fees;
                            }
                            break;
                        case "applicants":
                            // Each child of Applicants becomes one entry. With no children an
                            // empty array is assigned.
                            applicant = new ApplicantObject();

                            foreach (XmlNode xnSubList in xndet.ChildNodes)
                            {
                                switch (xnSubList.Name.ToLower())
                                {
                                    case "applicant":
                                        foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                        {
                                            switch (xnBenef.Name.ToLower())
                                            {
                                                case "name":
                                                    applicant.name = xnBenef.InnerText;
                                                    break;
                                                case "address":
                                                    applicant.address = xnBenef.InnerText;
                                                    break;
                                                case "countrycode":
                                                    applicant.countryCode = xnBenef.InnerText;
                                                    break;
                                                case "zipcode":
                                                    applicant.zipCode = xnBenef.InnerText;
                                                    break;
                                                case "town":
                                                    applicant.town = xnBenef.InnerText;
                                                    break;
                                                case "phone":
                                                    applicant.phone = xnBenef.InnerText;
                                                    break;
                                                case "fax":
                                                    applicant.fax = xnBenef.InnerText;
                                                    break;
                                                case "email":
                                                    applicant.email = xnBenef.InnerText;
                                                    break;
                                                case "displayowncountry":
                                                    // Without lowering, only the exact text "true" or
                                                    // "1" sets displayOwnCountry.
                                                    if (xnBenef.InnerText == "true" || xnBenef.InnerText == "1")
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
                                        break;
                                }
                                alApplicants.Add(applicant);
                                applicant = new ApplicantObject();
                            }

                            applicants = new ApplicantObject[alApplicants.Count];
                            alApplicants.CopyTo(applicants);
                            alApplicants.Clear();

                            if (applicant != null)
                            {
                                newP10.applicant = applicants;
                            }
                            break;
                        case "addressforservice":
                            // The service address is read from direct children into one object.
                            // Elements with other names are ignored.
                            address = new ApplicantObject();

                            foreach (XmlNode xnSubList in xndet.ChildNodes)
                            {
                                switch (xnSubList.Name.ToLower())
                                {
                                    case "name":
                                        address.name = xnSubList.InnerText;
                                        break;
                                    case "address":
                                        address.address = xnSubList.InnerText;
                                        break;
                                    case "countrycode":
                                        address.countryCode = xnSubList.InnerText;
                                        break;
                                    case "zipcode":
                                        address.zipCode = xnSubList.InnerText;
                                        break;
                                    case "town":
                                        address.town = xnSubList.InnerText;
                                        break;
                                    case "phone":
                                        address.phone = xnSubList.InnerText;
                                        break;
                                    case "fax":
                                        address.fax = xnSubList.InnerText;
                                        break;
                                    case "email":
                                        address.email = xnSubList.InnerText;
                                        break;
                                }
                            }

                            if (address != null)
                            {
                                newP10.addressForService = address;
                            }
                            break;
                        // Attachments are read only from an element spelled "recordattachements".
                        case "recordattachements":
                            recAttachment = new RecordAttachmentsObject();
                            
                            foreach (XmlNode xnSubList in xndet.ChildNodes)
                            {
                                switch (xnSubList.Name.ToLower())
                                {
                                    case "recordattachment":
                                        foreach (XmlNode xnBenef in xnSubList.ChildNodes)
                                        {
                                            switch (xnBenef.Name.ToLower())
                                            {
                                                case "filedescription":
                                                    recAttachment.fileDescription = xnBenef.InnerText;
                                                    break;
                                                case "fileextension":
                                                    recAttachment.fileExtension = xnBenef.InnerText;
                                                    break;
                                                case "filetype":
                                                    recAttachment.fileType = xnBenef.InnerText;
                                                    break;
                                                case "filefield":                                   
                                                    recAttachment.fileField = xnBenef.InnerText;
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                // An attachment is kept only if its description, type and
                                // extension are all different from "".
                                if (recAttachment.fileDescription != "" && recAttachment.fileType != "" && recAttachment.fileExtension != "")
                                {
                                    alRecordAttachments.Add(recAttachment);
                                }
                                recAttachment = new RecordAttachmentsObject();
                            }

                            recAttachments = new RecordAttachmentsObject[alRecordAttachments.Count];
                            alRecordAttachments.CopyTo(recAttachments);
                            alRecordAttachments.Clear();

                            if (recAttachment != null)
                            {
                                newP10.recAttachments = recAttachments;
                            }
                            break;
                    }

                }
                // Matching the two-argument overload, each record read here is marked "Pending".
                newP10.recordStatus = "Pending";
                dv.Table.Rows.Add(
                    newP10.applicationNumber,
                    newP10.title,
                    newP10.title,
                    newP10.recordStatus
                    );

            }
        }
        catch (Exception e)
        {
            // Only the message is passed here. The service entry below adds the exception type and
            // stack trace.
            cm.AddErrorLog(
                        cm.GetConfig(LocalFolders.errorLogPath.ToString()) +
                        cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                        cm.GetCurrentMethod(),
                        "Internal Error",
                        "Error catched in the specific method." + e.Message
                        );
            dv = null;
            // Errors from the remote log call are caught and dropped, so they never reach the
            // caller.
            try
            {
                ApplicationServicesSoapClient wsCUBAapp = new ApplicationServicesSoapClient();
                // This changes the process-wide TLS setting before calling the service.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                wsCUBAapp.AddErrorLog
                    (
                        GlobalVariables.userAccount,
                        GlobalVariables.userAccountPWD,
                        "",
                        "Error catched in the specific method." + e.GetType() + " - " + e.Message + " - " + e.StackTrace,
                        "CUBA Desktop Client - " + "Version " + cm.AssemblyVersion,
                        GetCurrentMethod(),
                        GlobalVariables.servKey
                    );
            }
            catch (Exception ex)
            {

            }
        }
        finally
        {
            // The reader is closed whether the load and parse succeeded or the catch block ran.
            reader.Close();
        }

        // newP10 is still whatever it held when the loop ended or the exception was thrown; the
        // catch block here does not set it to null.
        return newP10;
    }
}
}

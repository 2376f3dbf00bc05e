/*
 * Keeps the XML upload logs (a main log and an e-journal log) and runs the timer and background
 * work that pick up and submit batch files. The loaders read each child of the log's NewXMLFiles
 * root into a string DataView sorted by DateUploaded. They drop deleted or nameless entries and
 * can also filter by status and by file-type category. MarkXMLFileAsDel and UpdateXMLStatus change
 * matching entries in the log chosen by GlobalVariables.systemMode and save the whole log back.
 * tmrNotify_Tick starts bgWorker, which logs EFL or EJO files from the source folder as "Not
 * Submitted" and moves them to an unsubmitted folder. bgWorkerSubmit_DoWork uploads the batch held
 * in the form's xml fields and sets its entry to "Submitted" or "Submission Error", while m_Busy
 * and a_Busy are the flags the ticks check before starting a worker.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.ComponentModel;
using TorteVik.CUBAApplicationWS;
using TorteVik.Classes;
using System.Net;

namespace TorteVik.Forms
{
    public partial class MDIParentMain : Form
    {
        /*========== XML FUNCTIONS ==========*/
        private DataView LoadNewXMLData(string xmlFile)
        {
            // The view wraps a fresh DataTable, and Columns.Add with only a name makes string
            // columns, so every value, BatchCost and BatchCount included, is stored as text. Each
            // loader builds these same nine columns in this order, and the row arrays below must
            // list the attributes in the same order.
            DataView dv = new DataView(new DataTable("XmlData"));
            dv.Table.Columns.Add("CleanFileName");
            dv.Table.Columns.Add("DateUploaded");
            dv.Table.Columns.Add("FileType");
            dv.Table.Columns.Add("Status");
            dv.Table.Columns.Add("FileName");

            dv.Table.Columns.Add("BatchName");
            dv.Table.Columns.Add("UserAccount");
            dv.Table.Columns.Add("BatchCost");
            dv.Table.Columns.Add("BatchCount");

            XmlDocument xDoc = new XmlDocument();
            try
            {
                // Load throws on a missing file or malformed XML; the outer catches pass that on
                // to the caller, so no view is returned in that case.
                xDoc.Load(xmlFile);

                // The path is absolute, so it matches only a document whose root element is
                // NewXMLFiles; any other root gives an empty list and an empty view.
                XmlNodeList nl = xDoc.DocumentElement.SelectNodes("/NewXMLFiles");
                foreach (XmlNode n in nl)
                {
                    // Each child of the root is one log entry, and all of its data is held in
                    // attributes.
                    for (int i = 0; i < n.ChildNodes.Count; i++)
                    {
                        try
                        {
                            // Attributes is null for a child that is not an element, such as a
                            // comment, and the indexer returns null for a missing attribute.
                            // Either case throws a NullReferenceException that the inner catch
                            // logs, so only that entry is skipped. The Deleted test is an exact,
                            // case-sensitive match on "false", so an entry with "False" or with no
                            // Deleted attribute never appears.
                            if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "") && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false"))
                                dv.Table.Rows.Add(new object[] {n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }
            }
            catch (XmlException xEx) { throw xEx; }
            catch (Exception ex) { throw ex; }
            finally { if (xDoc != null) xDoc = null; }

            // The sort is set on the view, not the table, and because the column holds strings the
            // order follows text comparison of the stored DateUploaded values.
            dv.Sort = "DateUploaded ASC";

            return dv;
        }

        /// <summary>
        /// Same as the one-argument loader, but an entry is kept only when its Status text equals
        /// statusValue exactly; for example, "Submission Error" keeps those entries and "submission
        /// error" keeps none.
        /// </summary>
        private DataView LoadNewXMLData(string xmlFile, string statusValue)
        {
            DataView dv = new DataView(new DataTable("XmlData"));
            dv.Table.Columns.Add("CleanFileName");
            dv.Table.Columns.Add("DateUploaded");
            dv.Table.Columns.Add("FileType");
            dv.Table.Columns.Add("Status");
            dv.Table.Columns.Add("FileName");

            dv.Table.Columns.Add("BatchName");
            dv.Table.Columns.Add("UserAccount");
            dv.Table.Columns.Add("BatchCost");
            dv.Table.Columns.Add("BatchCount");

            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.Load(xmlFile);

                XmlNodeList nl = xDoc.DocumentElement.SelectNodes("/NewXMLFiles");
                foreach (XmlNode n in nl)
                {
                    for (int i = 0; i < n.ChildNodes.Count; i++)
                    {
                        try
                        {
                            // All three tests must hold, and an entry with no Status attribute
                            // throws and is skipped, just like one with no FileName.
                            if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "") && (n.ChildNodes[i].Attributes["Status"].InnerText == statusValue) && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false"))
                                dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }
            }
            catch (XmlException xEx) { throw xEx; }
            catch (Exception ex) { throw ex; }
            finally { if (xDoc != null) xDoc = null; }

            dv.Sort = "DateUploaded ASC";

            return dv;
        }

        /// <summary>
        /// Adds a category filter to the status test: filterValue picks a fixed set of FileType
        /// codes, and an entry is kept only when its FileType is in that set. A filterValue other
        /// than the four names handled matches no branch, so the view comes back empty rather than
        /// unfiltered.
        /// </summary>
        private DataView LoadNewXMLDataFilter(string xmlFile, string statusValue, string filterValue)
        {
            DataView dv = new DataView(new DataTable("XmlData"));
            dv.Table.Columns.Add("CleanFileName");
            dv.Table.Columns.Add("DateUploaded");
            dv.Table.Columns.Add("FileType");
            dv.Table.Columns.Add("Status");
            dv.Table.Columns.Add("FileName");

            dv.Table.Columns.Add("BatchName");
            dv.Table.Columns.Add("UserAccount");
            dv.Table.Columns.Add("BatchCost");
            dv.Table.Columns.Add("BatchCount");

            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.Load(xmlFile);

                XmlNodeList nl = xDoc.DocumentElement.SelectNodes("/NewXMLFiles");
                foreach (XmlNode n in nl)
                {
                    for (int i = 0; i < n.ChildNodes.Count; i++)
                    {
                        try
                        {
                            // Example: with filterValue "Trade Marks" and statusValue "Submitted",
                            // an undeleted entry with FileType TM5 and Status Submitted is kept,
                            // and one with FileType PCT is dropped.
                            if (filterValue == "Trade Marks")
                            {
                                if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "") && (n.ChildNodes[i].Attributes["Status"].InnerText == statusValue) && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false") && ((n.ChildNodes[i].Attributes["FileType"].InnerText == "TM1") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "TM5") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "TMA")))
                                    dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                            }
                            else if (filterValue == "Patents")
                            {
                                if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "") && (n.ChildNodes[i].Attributes["Status"].InnerText == statusValue) && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false") && ((n.ChildNodes[i].Attributes["FileType"].InnerText == "PCT") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "P1C") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "P1P") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "P10") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "P8P")))
                                    dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                            }
                            else if (filterValue == "Designs")
                            {
                                if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "") && (n.ChildNodes[i].Attributes["Status"].InnerText == statusValue) && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false") && ((n.ChildNodes[i].Attributes["FileType"].InnerText == "DS1") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "D10") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "D8P")))
                                    dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                            }
                            else if (filterValue == "Copyright")
                            {
                                if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "") && (n.ChildNodes[i].Attributes["Status"].InnerText == statusValue) && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false") && ((n.ChildNodes[i].Attributes["FileType"].InnerText == "RF1") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "RF3")))
                                    dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                            }
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }
            }
            catch (XmlException xEx) { throw xEx; }
            catch (Exception ex) { throw ex; }
            finally { if (xDoc != null) xDoc = null; }

            dv.Sort = "DateUploaded ASC";

            return dv;
        }

        /// <summary>
        /// Category filter without a status test: every undeleted entry with a file name whose
        /// FileType is in the chosen set is kept, whatever its Status. The code sets match those of
        /// the three-argument overload, and an unknown filterValue again gives an empty view.
        /// </summary>
        private DataView LoadNewXMLDataFilter(string xmlFile, string filterValue)
        {
            DataView dv = new DataView(new DataTable("XmlData"));
            dv.Table.Columns.Add("CleanFileName");
            dv.Table.Columns.Add("DateUploaded");
            dv.Table.Columns.Add("FileType");
            dv.Table.Columns.Add("Status");
            dv.Table.Columns.Add("FileName");

            dv.Table.Columns.Add("BatchName");
            dv.Table.Columns.Add("UserAccount");
            dv.Table.Columns.Add("BatchCost");
            dv.Table.Columns.Add("BatchCount");

            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.Load(xmlFile);

                XmlNodeList nl = xDoc.DocumentElement.SelectNodes("/NewXMLFiles");
                foreach (XmlNode n in nl)
                {
                    for (int i = 0; i < n.ChildNodes.Count; i++)
                    {
                        try
                        {
                            if (filterValue == "Trade Marks")
                            {
                                if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "") && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false") && ((n.ChildNodes[i].Attributes["FileType"].InnerText == "TM1") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "TM5") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "TMA")))
                                    dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                            }
                            else if (filterValue == "Patents")
                            {
                                if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "")  && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false") && ((n.ChildNodes[i].Attributes["FileType"].InnerText == "PCT") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "P1C") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "P1P") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "P10") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "P8P")))
                                    dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                            }
                            else if (filterValue == "Designs")
                            {
                                if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "") && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false") && ((n.ChildNodes[i].Attributes["FileType"].InnerText == "DS1") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "D8P") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "D10")))
                                    dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                            }
                            else if (filterValue == "Copyright")
                            {
                                if ((n.ChildNodes[i].Attributes["FileName"].InnerText != "")  && (n.ChildNodes[i].Attributes["Deleted"].InnerText == "false") && ((n.ChildNodes[i].Attributes["FileType"].InnerText == "RF1") || (n.ChildNodes[i].Attributes["FileType"].InnerText == "RF3")))
                                    dv.Table.Rows.Add(new object[] { n.ChildNodes[i].Attributes["CleanFileName"].InnerText, n.ChildNodes[i].Attributes["DateUploaded"].InnerText, n.ChildNodes[i].Attributes["FileType"].InnerText, n.ChildNodes[i].Attributes["Status"].InnerText, n.ChildNodes[i].Attributes["FileName"].InnerText, n.ChildNodes[i].Attributes["BatchName"].InnerText, n.ChildNodes[i].Attributes["UserAccount"].InnerText, n.ChildNodes[i].Attributes["BatchCost"].InnerText, n.ChildNodes[i].Attributes["BatchCount"].InnerText });
                            }
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(ex.Message);
                        }
                    }
                }
            }
            catch (XmlException xEx) { throw xEx; }
            catch (Exception ex) { throw ex; }
            finally { if (xDoc != null) xDoc = null; }

            dv.Sort = "DateUploaded ASC";

            return dv;
        }

        /// <summary>
        /// Marks every log entry with this CleanFileName and BatchName as deleted and moves the
        /// file to the deleted folder. The e-journal log and folders are used when systemMode is
        /// "ejournal"; otherwise the main log and folders are used.
        /// </summary>
        private void MarkXMLFileAsDel(string fileName, string batchName)
        { 
            XmlDocument xDoc = new XmlDocument();

            // The log path is the upload log folder setting joined to the log file name by plain
            // concatenation, so the folder setting must end with a path separator.
            string xmlFileLog = cm.GetConfig(LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig((GlobalVariables.systemMode == "ejournal" ? XMLFileNames.newEJOXMLLogFile : XMLFileNames.newXMLLogFile).ToString());

            try
            {
                xDoc.Load(xmlFileLog);
                XmlNodeList xmlFileLogNL = xDoc.DocumentElement.SelectNodes("/NewXMLFiles");
                if (xmlFileLogNL != null)
                {
                    foreach (XmlNode n in xmlFileLogNL)
                    {
                        for (int i = 0; i < n.ChildNodes.Count; i++)
                        {
                            // A child with no CleanFileName or BatchName throws here, outside the
                            // inner try. The outer catch rethrows it, so Save is never reached and
                            // the changes made to earlier entries are not written.
                            if ((n.ChildNodes[i].Attributes["CleanFileName"].InnerText == fileName) && (n.ChildNodes[i].Attributes["BatchName"].InnerText == batchName))
                            {
                                try
                                {
                                    // Every entry matching both names is marked, so duplicate
                                    // entries are all deleted together, and a move is tried once
                                    // for each match.
                                    n.ChildNodes[i].Attributes["Deleted"].InnerText = "true";
                                    // The source folder comes from the form field xmlFileStatus,
                                    // not from this entry's own Status, so that field must hold
                                    // the selected file's status before the call. The
                                    // status-to-folder lookup follows systemMode, as the log path
                                    // does.
                                    fs.MoveFile(GlobalVariables.systemMode == "ejournal" ? cm.GetFolderPathFromStatusEJO(xmlFileStatus) : cm.GetFolderPathFromStatus(xmlFileStatus), fileName, cm.GetConfig(LocalFolders.deletedDirectory.ToString()));
                                }
                                catch(Exception ex)
                                {
                                    // Reached when the entry has no Deleted attribute, which makes
                                    // the assignment throw before the move, or when the move fails
                                    // after the flag is set. Appending an attribute named Deleted
                                    // replaces any existing one, so the entry ends with Deleted
                                    // "true" either way, but in the first case the file is not
                                    // moved.
                                    Debug.WriteLine(ex.Message);
                                    XmlAttribute xAttr = xDoc.CreateAttribute("Deleted");
                                    xAttr.Value = "true";
                                    n.ChildNodes[i].Attributes.Append(xAttr);
                                    if (xAttr != null) xAttr = null;
                                }
                            }
                        }
                    }
                }
                // The whole document is written back over the log file, even when no entry
                // matched.
                xDoc.Save(xmlFileLog);
            }
            catch (XmlException xEx) { throw xEx; }
            catch (Exception ex) { throw ex; }
            finally { if (xDoc != null) xDoc = null; }
        }

        /// <summary>
        /// Sets Status to newStatus on every entry whose CleanFileName and BatchName match, in the
        /// log chosen by systemMode, then saves the log. For example, after a successful upload the
        /// submit worker passes "Submitted", and the entry then matches a status filter of
        /// "Submitted".
        /// </summary>
        private void UpdateXMLStatus(string fileName, string batchName, string oldStatus, string newStatus)
        {
            XmlDocument xDoc = new XmlDocument();

            string xmlFileLog = "";

            // Same choice of log as MarkXMLFileAsDel, written as an if/else.
            if (GlobalVariables.systemMode == "ejournal")
            {
                xmlFileLog = cm.GetConfig(LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(XMLFileNames.newEJOXMLLogFile.ToString());
            }
            else
            {
                xmlFileLog = cm.GetConfig(LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(XMLFileNames.newXMLLogFile.ToString());
            }

            try
            {
                xDoc.Load(xmlFileLog);
                XmlNodeList xmlFileLogNL = xDoc.DocumentElement.SelectNodes("/NewXMLFiles");
                if (xmlFileLogNL != null)
                {
                    foreach (XmlNode n in xmlFileLogNL)
                    {
                        for (int i = 0; i < n.ChildNodes.Count; i++)
                        {
                            // As in MarkXMLFileAsDel, an entry missing either name attribute
                            // throws outside the inner try and stops the update before Save.
                            if ((n.ChildNodes[i].Attributes["CleanFileName"].InnerText == fileName) && (n.ChildNodes[i].Attributes["BatchName"].InnerText == batchName))
                            {
                                try
                                {
                                    n.ChildNodes[i].Attributes["Status"].InnerText = newStatus;
                                }
                                catch (Exception ex)
                                {
                                    Debug.WriteLine(ex.Message);
                                    XmlAttribute xAttr = xDoc.CreateAttribute("Status");
                                    xAttr.Value = oldStatus;
                                    n.ChildNodes[i].Attributes.Append(xAttr);
                                    if (xAttr != null) xAttr = null;
                                }
                            }
                        }
                    }
                }
                // Save runs once, after all matches are changed, and rewrites the entire log.
                xDoc.Save(xmlFileLog);
            }
            catch (XmlException xEx) { throw xEx; }
            catch (Exception ex) { throw ex; }
            finally { if (xDoc != null) xDoc = null; }
        }

        /// <summary>
        /// Runs on the UI thread at each tmrNotify tick, and starts the folder scan only when the
        /// autoWatch switch is on and a user is logged in.
        /// </summary>
        private void tmrNotify_Tick(object sender, EventArgs e)
        {
            try
            {
                // Boolean.Parse accepts only "true" or "false" in any letter case. Any other
                // setting throws, and the empty catch below turns that into a tick that does
                // nothing.
                if (Boolean.Parse(cm.GetConfig(Switches.autoWatch.ToString())) && GlobalVariables.loggedIN)
                {
                    // bgWorker_DoWork sets m_Busy to true and clears it when it finishes.
                    // RunWorkerAsync also throws InvalidOperationException while the worker is
                    // still running, and the empty catch absorbs that, so an overlapping tick only
                    // skips one scan.
                    if (m_Busy == false)
                    {
                        bgWorker.RunWorkerAsync();
                        m_Busy = false;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs on the worker thread. Each XML file found in the source folder is read for its root
        /// element, which sets the mode, and for its batch number. An EFL file goes to the main log
        /// and the unsubmitted folder, and an EJO file goes to the e-journal log and the
        /// unsubmitted e-journal folder.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_Busy = true;

                // rt is reused for both reads of each file, and each call replaces it, so noError
                // always reflects the latest call.
                StringTransactionResponse rt = new StringTransactionResponse();

                // read directory to check for new xml files.
                ArrayList al = new ArrayList();
                // The extension filter comes from configuration; the list holds FileObject items,
                // which are cast below for their folder and name.
                al = fs.GetFiles(cm.GetConfig(LocalFolders.sourceDirectory.ToString()), cm.GetConfig(FileExtensions.xmlFiles.ToString()));

                foreach (object f in al)
                {
                    // Any exception for one file is swallowed here, so the loop goes on with the
                    // next file.
                    try
                    {
                        string rootVal = "";
                        string batchVal = "";

                        rt = cm.GetRootXMLElement(Path.Combine(((FileObject)f).DirectoryPath, ((FileObject)f).FileName));
                        // When either read fails, the file stays in the source folder and is read
                        // again on every later scan.
                        if (rt.noError)
                        {
                            rootVal = rt.stringValue;

                            //Check the mode of the XML file read.
                            string mode = cm.GetXMLFileMode(rootVal);

                            rt = cm.GetBatchNumber(Path.Combine(((FileObject)f).DirectoryPath, ((FileObject)f).FileName), rootVal);
                            if (rt.noError)
                            {
                                batchVal = rt.stringValue;

                                // A mode other than EFL or EJO also leaves the file in place, so
                                // it is found again on each tick.
                                if (mode == "EFL")
                                {
                                    // The entry records the file's destination path in the
                                    // unsubmitted folder with the status "Not Submitted", and it
                                    // is added before the file is moved.
                                    cm.AddNewXMLLog((cm.GetConfig(LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(XMLFileNames.newXMLLogFile.ToString())), Path.Combine(cm.GetConfig(LocalFolders.unsubmittedDirectory.ToString()), Path.GetFileName(((FileObject)f).FileName)), rootVal, batchVal, "Not Submitted");
                                    fs.MoveFile(((FileObject)f).DirectoryPath, ((FileObject)f).FileName, cm.GetConfig(LocalFolders.unsubmittedDirectory.ToString()));
                                }
                                else if (mode == "EJO")
                                {
                                    cm.AddNewXMLLog((cm.GetConfig(LocalFolders.uploadLogFolder.ToString()) + cm.GetConfig(XMLFileNames.newEJOXMLLogFile.ToString())), Path.Combine(cm.GetConfig(LocalFolders.unsubmittedEJODirectory.ToString()), Path.GetFileName(((FileObject)f).FileName)), rootVal, batchVal, "Not Submitted");
                                    fs.MoveFile(((FileObject)f).DirectoryPath, ((FileObject)f).FileName, cm.GetConfig(LocalFolders.unsubmittedEJODirectory.ToString()));
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }

                // Cleared only after every file is handled, so ticks that come during a long scan
                // do not start a second one.
                m_Busy = false;
            }
            // An early failure clears m_Busy too, so the next tick scans again.
            catch (Exception) { m_Busy = false; }
        }

        /// <summary>
        /// Runs on the submit worker's thread and reads the batch from the form's xml fields: name,
        /// batch number, type, cost, count, upload date and status. These fields must be set before
        /// the worker starts.
        /// </summary>
        private void bgWorkerSubmit_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The agreement form is shown modally from this worker thread with the batch cost,
                // count, number and type; afterwards only global flags are checked.
                Form frmAgrmt = new frmAgreement(xmlBatchCost, xmlBatchCount, xmlBatchNo, xmlFileType);
                frmAgrmt.ShowDialog();

                #region
                // Both flags must be true; otherwise the user sees the cancelled message, and
                // nothing is uploaded or changed in the log.
                if (GlobalVariables.backgroundSubmit && GlobalVariables.validCertificate){
                    // An xmlFileType that CheckFileTypes rejects stops here with a message, before
                    // any upload.
                    if (cm.CheckFileTypes(xmlFileType))
                    {
                        // The status bar belongs to the UI thread, so it is set through Invoke.
                        Invoke((MethodInvoker)(() => statusLabelNetwork.Text = "File upload in progress..."));
                        // Int32.Parse throws on a non-numeric batch count; the outer catch then
                        // shows the error, and the status is not changed.
                        StringTransactionResponse rt = UploadFile(xmlFileName, xmlBatchNo, xmlFileType, xmlBatchUploadDate, Int32.Parse(xmlBatchCount), xmlFileStatus);

                        if (rt.noError)
                        {
                            // The log is set to "Submitted" as soon as the upload succeeds, as in
                            // SubmitBulkFiles, so a failed move cannot leave it unchanged.
                            UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Submitted");

                            // A batch folder is named by joining the file type and the batch
                            // number with no separator, under a status folder. For example, type
                            // TM1 and batch 42 give the folder TM142\ under the submitted folder.
                            CreateNewBatchFolder((cm.GetConfig(LocalFolders.submittedDirectory.ToString())) + xmlFileType + xmlBatchNo + @"\");

                            ArrayList xmlFileList = new ArrayList();
                            // The source is the batch folder with the same name under the folder
                            // for the current xmlFileStatus.
                            xmlFileList = fs.GetFiles(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + @"\", (cm.GetConfig(FileExtensions.xmlFiles.ToString())));

                            foreach (object f in xmlFileList)
                            {
                                // Each XML file moves to the matching batch folder under the
                                // submitted folder.
                                fs.MoveFile(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + @"\", ((FileObject)f).FileName, (cm.GetConfig(LocalFolders.submittedDirectory.ToString())) + xmlFileType + xmlBatchNo + @"\");
                            }

                            // The source batch folder is removed only after all of its files have
                            // been moved.
                            fs.RemoveFolder(cm.GetFolderPathFromStatus(xmlFileStatus) + xmlFileType + xmlBatchNo + @"\");
                        }
                        else
                        {
                            // On a failed upload the entry is set to "Submission Error", and the
                            // files stay in their current status folder.
                            UpdateXMLStatus(xmlFileName, xmlBatchNo, xmlFileStatus, "Submission Error");

                            // The local error log path is the configured error folder joined to
                            // the error log file name by concatenation.
                            cm.AddErrorLog((cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString())), xmlFileName, xmlFileType, "Error - Submitting file. " + rt);
                            
                            try
                            {
                                // The error is also sent to the web service. TLS 1.2 is set for
                                // the whole process before the call, and any failure to reach the
                                // service is ignored so the rest of the method still runs.
                                ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + rt, ("CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                            }
                            catch (Exception) { }
                        }

                        // Runs after both the success and the failure branch, through Invoke
                        // because the label belongs to the UI thread.
                        Invoke((MethodInvoker)(() => statusLabelNetwork.Text = "Ready"));
                    }
                    else
                    {
                        MessageBox.Show("XML File type is unknown.", "XML File Type Unknown.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    MessageBox.Show("Submission has been cancelled by user.", "Submission Cancelled.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                #endregion
            }
            catch (InvalidOperationException) { }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Submission Error.", MessageBoxButtons.OK, MessageBoxIcon.Stop); }

            // Runs on every path, including the caught errors; an InvalidOperationException from
            // the block, which Invoke raises when the form's handle is gone, is dropped without a
            // message. This Invoke is outside the try, so if it throws, BackgroundWorker passes
            // the exception to its completed event.
            Invoke((MethodInvoker)(() => statusLabelNetwork.Text = "Ready"));
            // agreeTerms is cleared at the end of every run, whatever the outcome.
            GlobalVariables.agreeTerms = false;
        }

        /// <summary>
        /// Uses the same checks as tmrNotify_Tick, and also requires both submission flags; a_Busy
        /// is the flag it checks before starting bgWorkerAutoSubmit.
        /// </summary>
        private void tmrAutoSubmit_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Boolean.Parse(cm.GetConfig(Switches.autoWatch.ToString())) && GlobalVariables.loggedIN)
                {
                    if (GlobalVariables.backgroundSubmit && GlobalVariables.validCertificate)
                    {
                        if (a_Busy == false)
                        {
                            // RunWorkerAsync on a worker that is still running throws
                            // InvalidOperationException, which the empty catch absorbs, so that
                            // tick starts nothing.
                            bgWorkerAutoSubmit.RunWorkerAsync();
                            a_Busy = false;
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}

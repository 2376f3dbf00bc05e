/*
 * Builds a flat table from a P1 complete batch file, with one row for each P1NewComplete element.
 * The XML is loaded in full and then walked node by node, comparing names in lower case, and a row
 * is added in file order as each entry is met. The batch number in a row is whatever BatchDetails
 * has set so far, so BatchDetails must come before the entries for its number to reach their rows.
 */
using TorteVik.CUBAApplicationWS;
using System;
using System.Data;
using System.Net;
using System.Xml;

namespace TorteVik.Classes
{
    partial class Patents
    {
        #region P1C

        /// <summary>
        /// Reads a P1 complete batch file into one row per P1NewComplete: reference, title, the
        /// classes given under P2Register (section, class and subclass joined by ";"), status,
        /// batch number and the fixed type "P1C". It returns null when the file fails to parse.
        /// </summary>
        public DataView P1CRead(string xmlFile)
        {
            // The column order must match the value order in Rows.Add below.
            DataView dataView = new DataView(new DataTable("XmlData"));
            // The table is named XmlData and these columns are untyped, so Add creates string
            // columns and every value is stored as text.
            dataView.Table.Columns.Add("UniqueNo");
            dataView.Table.Columns.Add("Title");
            dataView.Table.Columns.Add("Class");
            dataView.Table.Columns.Add("Status");
            dataView.Table.Columns.Add("BatchNo");
            dataView.Table.Columns.Add("XMLType");

            XmlDocument xmlDoc = new XmlDocument();
            // Declared before the try so the finally block can reach it. If opening the file
            // throws, it stays null and the close is skipped.
            XmlTextReader xmlReader = null;
            string batchNumber = "";

            try
            {
                xmlReader = new XmlTextReader(xmlFile);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // With the resolver cleared, the load resolves nothing outside the file itself,
                // such as an external DTD.
                xmlReader.XmlResolver = null;
                xmlDoc.Load(xmlReader);

                // Only the top-level nodes are tested, so the batch element must be the document
                // root. The XML declaration and any top-level comment fail the name test and are
                // skipped.
                foreach (XmlNode subNode in xmlDoc.ChildNodes)
                {
                    // Any other root yields an empty table, not an error.
                    if (subNode.Name.ToLower() != "p1complete_batch")
                    {
                        continue;
                    }

                    foreach (XmlNode subNode1 in subNode.ChildNodes)
                    {
                        // Children other than BatchDetails and P1NewComplete are ignored. The two
                        // may appear in any order, but that order decides which batch number each
                        // row receives.
                        switch (subNode1.Name.ToLower())
                        {
                            case "batchdetails":
                                foreach (XmlNode childNode in subNode1.ChildNodes)
                                {
                                    if (childNode.Name.ToLower() == "batchnumber")
                                    {
                                        // The last BatchNumber met wins. A later BatchDetails
                                        // changes the number only for rows added after it.
                                        batchNumber = childNode.InnerText;
                                    }
                                }
                                break;

                            case "p1newcomplete":
                                P1CompleteObject rp = new P1CompleteObject();
                                // classStr gathers this entry's classifications only, and it
                                // restarts empty for every P1NewComplete.
                                string classStr = "";

                                foreach (XmlNode childNode in subNode1.ChildNodes)
                                {
                                    switch (childNode.Name.ToLower())
                                    {
                                        case "uniquereference":
                                            rp.uniqueReference = childNode.InnerText;
                                            break;
                                        case "title":
                                            rp.patentTitle = childNode.InnerText;
                                            break;
                                        case "p2register":
                                            foreach (XmlNode registerNode in childNode.ChildNodes)
                                            {
                                                // Only the ipc children of P2Register are read here,
                                                // and its other children are skipped.
                                                if (registerNode.Name.ToLower() != "ipc")
                                                {
                                                    continue;
                                                }
                                                foreach (XmlNode ipcNode in registerNode.ChildNodes)
                                                {
                                                    if (ipcNode.Name.ToLower() != "internationalclassificationnumber")
                                                    {
                                                        continue;
                                                    }
                                                    // A new object per classification number keeps one
                                                    // number's parts from carrying over to the next.
                                                    IPCNumberObject ipc = new IPCNumberObject();
                                                    foreach (XmlNode classNode in ipcNode.ChildNodes)
                                                    {
                                                        switch (classNode.Name.ToLower())
                                                        {
                                                            case "section":
                                                                ipc.section = classNode.InnerText;
                                                                break;
                                                            case "class":
                                                                ipc.ipcClass = classNode.InnerText;
                                                                break;
                                                            case "subclass":
                                                                ipc.subClass = classNode.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    // ";A01B;H04L" before clean-up, as in P1PRead and PCTRead.
                                                    classStr = classStr + ";" + ipc.section.Trim() + ipc.ipcClass.Trim() + ipc.subClass.Trim();
                                                }
                                            }
                                            break;
                                    }
                                }

                                // Every row read from the file starts with the status Pending.
                                rp.recordStatus = "Pending";
                                // An entry with no P2Register or no ipc block reaches this call
                                // with classStr still empty, and it still gets a row.
                                classStr = cm.CleanUpValues(classStr);
                                dataView.Table.Rows.Add(rp.uniqueReference, rp.patentTitle, classStr, rp.recordStatus, batchNumber, "P1C");
                                break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // The local log entry is written before the table is discarded and before the
                // service is contacted.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()),
                               cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + err.Message);
                // Rows already added are dropped with the view, so the caller gets null rather
                // than a partial table.
                dataView = null;
                // A failure while reporting to the service is swallowed, so the method still
                // returns null instead of throwing.
                try
                {
                    ApplicationServicesSoapClient srv = new ApplicationServicesSoapClient();
                    // ServicePointManager.SecurityProtocol is a static setting for the whole
                    // application domain, so it stays in effect after this method returns.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Unlike the local log entry, the remote one carries the exception type and
                    // stack trace. It is sent with the account, password and service key held in
                    // GlobalVariables.
                    srv.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "",
                                    "Error catched in the specific method." + err.GetType().ToString() + " - " +
                                    err.Message + " - " + err.StackTrace,
                                    "CUBA Desktop Client - " + String.Format("Version {0}", cm.AssemblyVersion),
                                    GetCurrentMethod(),
                                    GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // The null check matters because the reader is still null when opening the file
                // failed.
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }

            return dataView;
        }

        #endregion
    }
}

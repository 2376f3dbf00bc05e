/*
 * Reads a batch cost and a unique reference from an XML file into one result object. The file is
 * loaded whole into a DOM. The cost is taken from children of /P1COMPLETE_BATCH/BatchDetails and
 * the reference from children of /P1COMPLETE_BATCH/P1NewComplete. Child names are lowercased
 * before matching, so their case does not matter, and when a name repeats the last match wins. Any
 * exception is logged to a local file and then reported to a web service, and whatever was filled
 * before the failure is still returned.
 */
using System;
using System.Linq;
using System.Net;

using TorteVik.Classes;

namespace TorteVik.Classes
{
    partial class Patents
    {

        /// <summary>
        /// Return the File Unique Reference and Cost just from the very front of the IntermediateXMLEXP File
        /// </summary>
        public PTCostRefObject GetP1CCostReference(string xmlFile)
        {

            PTCostRefObject PTCostRefObject = new PTCostRefObject();
            System.Xml.XmlDocument myXML = new System.Xml.XmlDocument();
            System.Xml.XmlTextReader myReader = null;

            try
            {
                myReader = new System.Xml.XmlTextReader(xmlFile);
                myReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                // With no resolver, loading does not fetch external DTDs or entities the file
                // refers to.
                myReader.XmlResolver = null;
                myXML.Load(myReader);

                System.Xml.XmlNodeList pubWOIPBatchProperties = myXML.SelectNodes("/P1COMPLETE_BATCH/BatchDetails");
                foreach (System.Xml.XmlNode nodePubWOIPBatchProperties in pubWOIPBatchProperties)
                {
                    foreach (System.Xml.XmlNode nodePubWOIPBatchPropertiesChildren in nodePubWOIPBatchProperties.ChildNodes)
                    {
                        switch (nodePubWOIPBatchPropertiesChildren.Name.ToLower())
                        {
                            case "estimatedbatchcost":
                                // A blank or whitespace-only cost becomes "0", while non-blank
                                // text is stored untrimmed, so " 12.5 " keeps its spaces.
                                if (nodePubWOIPBatchPropertiesChildren.InnerText.Trim() != "")
                                {
                                    PTCostRefObject.fileCost = nodePubWOIPBatchPropertiesChildren.InnerText;
                                }
                                else
                                {
                                    PTCostRefObject.fileCost = "0";
                                }
                                break;
                        }
                    }
                }

                //New Complete
                System.Xml.XmlNodeList pubWOIPPPD = myXML.SelectNodes("/P1COMPLETE_BATCH/P1NewComplete");
                foreach (System.Xml.XmlNode nodePubWOIPPPD in pubWOIPPPD)
                {
                    foreach (System.Xml.XmlNode nodeSubPubWOIPPPD in nodePubWOIPPPD.ChildNodes)
                    {
                        switch (nodeSubPubWOIPPPD.Name.ToLower())
                        {
                            case "uniquereference":
                                // There is no default here, so without this element the field
                                // keeps whatever the new object holds.
                                PTCostRefObject.uniqueReference = nodeSubPubWOIPPPD.InnerText;
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The log file path is the two config values concatenated.
                cm.AddErrorLog(cm.GetConfig(LocalFolders.errorLogPath.ToString()) + cm.GetConfig(XMLFileNames.errorLogFile.ToString()), cm.GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);
                // A failure while reporting is swallowed so that the method still returns its
                // object.
                try
                {
                    //Register errors at server level (WS)
                    CUBAApplicationWS.ApplicationServicesSoapClient wsapp = new CUBAApplicationWS.ApplicationServicesSoapClient();

                    // This sets TLS 1.2 for the whole process, not just for this call.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    wsapp.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType()?.ToString() + " - " + ex.Message + " - " + ex.StackTrace, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(), GlobalVariables.servKey);

                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // The reader is still null if its constructor threw.
                if (myReader != null)
                {
                    myReader.Close();
                }
            }

            return PTCostRefObject;
        }
    }
}

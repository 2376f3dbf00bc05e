/*
 * Drives the main window in e-journal mode and its background workers end to end. It calls private
 * handlers and reads private controls through the Ui helpers, then checks the upload logs, the
 * local folders and the batch records the OfficeStandIn fixture keeps under its State folder. Each
 * test opens the window with Start, uploads or drops a batch built by Batch, and walks it through
 * context-menu actions with ContextMenu, answering each modal form through Modals. The constructor
 * resets the shared GlobalVariables flags so one test's certificate or auto-submit setting cannot
 * reach the next. The run suffix keeps batch numbers and file names distinct, because logs and
 * folders outlive a test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using TorteVik.Classes;
using TorteVik.Forms;
using Xunit;
using static TorteVik.Tests.Ui;

namespace TorteVik.Tests
{
    /// <summary>
    /// The main window's e-journal mode (upload, validate, unsigned submit, status refresh) and its
    /// background jobs (the watched folder, auto-submit), through its own handlers against the office
    /// stand-in.
    /// </summary>
    public class EJournalJobTests : IClassFixture<OfficeStandIn>
    {
        readonly OfficeStandIn office;
        readonly CommonModules cm = new CommonModules();
        /// <summary>
        /// Six hex characters from a fresh GUID, appended to every batch number and file name so
        /// the Single lookups in OfficeBatch and on the grid never match a batch left by an earlier
        /// run.
        /// </summary>
        readonly string run = Guid.NewGuid().ToString("N").Substring(0, 6);

        public EJournalJobTests(OfficeStandIn office)
        {
            this.office = office;
            // Relative paths, such as the TestOutput folder used by UploadInEJournalMode, resolve
            // against the test binaries' folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // These statics are shared by every test, and the background-jobs test turns
            // backgroundSubmit and validCertificate on, so each test starts with them off.
            GlobalVariables.validCertificate = false;
            GlobalVariables.backgroundSubmit = false;
            GlobalVariables.sessionAutoSubmit = false;
        }

        /// <summary>
        /// Builds a batch document in the trademarks namespace. RecordCount is written as given and
        /// nothing checks it against the records, so callers pass the number of records they
        /// append, for example 2 with two TMAdvertisement elements.
        /// </summary>
        static string Batch(string root, string batchNo, int count, string records) =>
            "<" + root + " xmlns='http://www.calvivan.co.za/ip/trademarks'><BatchDetails><BatchNumber>" + batchNo + "</BatchNumber><UniqueCode>U1</UniqueCode><UserAccount>agent1</UserAccount>" +
            "<RecordCount>" + count + "</RecordCount><PaymentMethod>AA</PaymentMethod><CreationDate>2026-01-02</CreationDate></BatchDetails>" + records + "</" + root + ">";

        /// <summary>Right-clicks the file's row and clicks an item of the context menu it opens.</summary>
        static void ContextMenu(MDIParentMain main, string fileName, string item)
        {
            // Column 1 holds the file name; Single throws if the file is absent from the current
            // view or is listed twice.
            DataGridViewRow row = Field<DataGridView>(main, "dataGridViewMain").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == fileName);
            // A right-click inside the row's cell (offset 2,2) comes first, so the handler has
            // picked this row before the menu item acts on it.
            Call(main, "dataGridViewMain_CellMouseClick", new DataGridViewCellMouseEventArgs(1, row.Index, 2, 2, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            Field<ToolStripMenuItem>(main, item).PerformClick();
            // Closing the strip keeps it from staying open into the next ContextMenu call.
            Field<ContextMenuStrip>(main, "contextMenuStrip1").Close();
        }

        /// <summary>The file's entry in an upload log (newXMLLogFile or newEJOXMLLogFile).</summary>
        XmlElement Log(string logKey, string cleanFileName)
        {
            var doc = new XmlDocument();
            // Folder and file name are joined without a separator, so uploadLogFolder must end
            // with one.
            doc.Load(cm.GetConfig("uploadLogFolder") + cm.GetConfig(logKey));
            // Last rather than Single, so if the clean name appears more than once the latest
            // entry is read.
            return doc.SelectNodes("/NewXMLFiles/XMLFile").Cast<XmlElement>().Last(x => x.GetAttribute("CleanFileName") == cleanFileName);
        }

        /// <summary>Settings › Select Mode › E-Journal Mode, then E-Journal XML uploads the batch from a folder of its own.</summary>
        void UploadInEJournalMode(MDIParentMain main, string name, string xml)
        {
            // Each batch gets a source folder of its own, named after the file, so the upload form
            // finds only this batch there.
            string source = Path.GetFullPath(Path.Combine("TestOutput", "ejo" + name));
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, name), xml);
            // The mode is switched before the upload menu is used; the assertion confirms the
            // switch changed the static systemMode.
            Field<ToolStripMenuItem>(main, "eJournalModeToolStripMenuItem").PerformClick();
            Assert.Equal("ejournal", GlobalVariables.systemMode);
            // When frmUploadEJOXML opens modally, the answer fills its source box and calls its
            // upload handler; Shown then collects each message as "caption: text".
            using (var modals = new Modals(Answer(new Dictionary<Type, Action<Form>> { [typeof(frmUploadEJOXML)] = f => { Field<TextBox>(f, "txtSource").Text = source; Call(f, "btnUpload_Click"); } })))
            {
                Field<ToolStripMenuItem>(main, "eJournalXMLMenu").PerformClick();
                Assert.Contains("XML Upload Completed.: XML file upload has been completed.", modals.Shown);
            }
        }

        /// <summary>The stand-in's record of the batch of that number, and the files it received.</summary>
        (XElement batch, string[] files) OfficeBatch(string batchNo)
        {
            // Each batch the fixture received has a folder under batches, with batch.xml carrying
            // its attributes; Single throws unless exactly one folder has this batch number.
            string folder = Directory.GetDirectories(Path.Combine(office.State, "batches"))
                .Single(d => (string)XElement.Load(Path.Combine(d, "batch.xml")).Attribute("batchNumber") == batchNo);
            // The files are sorted by path, so index 0 is the _0 split.
            return (XElement.Load(Path.Combine(folder, "batch.xml")), Directory.GetFiles(Path.Combine(folder, "files")).OrderBy(f => f).ToArray());
        }

        /// <summary>The application numbers the batch view of the file lists (column 3: the statuses the office gave them).</summary>
        static string[] ViewedApplications(MDIParentMain main, string fileName, int column = 0)
        {
            // Set by the answer when frmViewXML opens, and left null if the view never appears.
            string[] shown = null;
            // Column 0 by default; the values are sorted so that comparisons do not depend on grid
            // order.
            using (new Modals(Answer(new Dictionary<Type, Action<Form>> { [typeof(frmViewXML)] = f => shown = Field<DataGridView>(f, "dataGridViewXML").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].Value).OrderBy(n => n).ToArray() })))
                ContextMenu(main, fileName, "viewToolStripMenuItem");
            return shown;
        }

        [Fact]
        public void EJournalTmaBatchIsUploadedValidatedSubmittedUnsignedAndItsStatusRefreshed()
        {
            string batch = "J" + run, name = "tma" + run + ".xml";
            using (MDIParentMain main = Start())
            {
                // A device mark and a word mark of the office's register.
                UploadInEJournalMode(main, name, Batch("TMADVERTISEMENT_BATCH", batch, 2,
                    "<TMAdvertisement><ApplicationNumber>2016/01234</ApplicationNumber></TMAdvertisement><TMAdvertisement><ApplicationNumber>2005/00456</ApplicationNumber></TMAdvertisement>"));
                // The upload classifies the file by its root element: TMADVERTISEMENT_BATCH is
                // logged as TMA.
                Assert.Equal("TMA", Log("newEJOXMLLogFile", name).GetAttribute("FileType"));

                // Switches the grid to the To Submit view, where the newly uploaded file is
                // listed.
                Call(main, "toSubmitToolStripButton_Click");
                using (var modals = new Modals())
                {
                    ContextMenu(main, name, "validateToolStripMenuItem");
                    // A Modals without answers only records messages, and exactly one message is
                    // expected here.
                    Assert.Equal(new[] { "Validation Completed.: XML File " + name + " has successfully been validated against the schema" }, modals.Shown);
                }
                // Validation splits the batch into one file per record under
                // verifiedEJOXMLPath/TMA{batch}, numbered from 0, so two advertisements give
                // {batch}_0.xml and {batch}_1.xml.
                string split = Path.Combine(cm.GetConfig("verifiedEJOXMLPath"), "TMA" + batch);
                Assert.Equal(new[] { batch + "_0.xml", batch + "_1.xml" }, Directory.GetFiles(split).Select(Path.GetFileName).OrderBy(n => n));
                Assert.True(File.Exists(Path.Combine(cm.GetConfig("verifiedEJOBackUp"), name)));
                Assert.Equal("Validated", Log("newEJOXMLLogFile", name).GetAttribute("Status"));

                Call(main, "toolStripButton1_Click");  // the Validated view
                // Only frmAgreement is answered, by accepting it; no certificate form is answered
                // for this submission.
                using (var modals = new Modals(Answer(new Dictionary<Type, Action<Form>> { [typeof(frmAgreement)] = f => Call(f, "btnAccept_Click") })))
                {
                    ContextMenu(main, name, "signToolStripMenuItem");
                    // No certificate is asked for: e-journal batches go unsigned.
                    Assert.Equal(new[] { "Submission Completed Successfully.: XML File " + name + " has been successfully submitted." }, modals.Shown);
                }
                Assert.Equal("Submitted", Log("newEJOXMLLogFile", name).GetAttribute("Status"));
                // After submission the local split folder is gone.
                Assert.False(Directory.Exists(split));
                Assert.Equal(new[] { "2005/00456", "2016/01234" }, ViewedApplications(main, name));

                var (sent, files) = OfficeBatch(batch);
                Assert.Equal(("EJO", "2", "TMA"), ((string)sent.Attribute("service"), (string)sent.Attribute("status"), (string)sent.Attribute("fileType")));
                Assert.Equal(new[] { batch + "_0.xml", batch + "_1.xml" }, files.Select(Path.GetFileName));
                foreach (XElement file in sent.Elements("file"))
                    Assert.Equal(("1", "agent1", "AG001"), ((string)file.Attribute("serialNumber"), (string)file.Attribute("friendlyName"), (string)file.Attribute("certificateMail")));
                // Because files are sorted, files[0] is the _0 split, which holds the first
                // advertisement in document order.
                Assert.Contains("2016/01234", File.ReadAllText(files[0]));
                // No XML-DSig Signature element appears anywhere in any sent file.
                Assert.All(files, f => Assert.Empty(XDocument.Load(f).Descendants(XName.Get("Signature", SignedXml.XmlDsigNamespaceUrl))));

                // The office moves the batch on; the status is refreshed from the context menu.
                sent.SetAttributeValue("status", "3");
                // The record is written back to the folder named by its pkid, where OfficeBatch
                // finds it again.
                sent.Save(Path.Combine(office.State, "batches", (string)sent.Attribute("pkid"), "batch.xml"));
                // The Submitted view must be shown first, or ContextMenu cannot find the row.
                Call(main, "submittedToolStripButton_Click");
                using (new Modals())
                    ContextMenu(main, name, "refreshToolStripMenuItem");
                // After the stored status changes to 3, the refresh sets the log entry to In
                // Progress.
                Assert.Equal("In Progress", Log("newEJOXMLLogFile", name).GetAttribute("Status"));
                Call(main, "toolStripButtonReceived_Click");  // the In Progress view
                Assert.Equal(new[] { "2005/00456", "2016/01234" }, ViewedApplications(main, name));
                // The view asks the office for each advertisement's number as it opens.
                Assert.Equal(OfficeBatch(batch).batch.Elements("file").Select(f => (string)f.Attribute("applicationNumber")).OrderBy(n => n), ViewedApplications(main, name, 3));
                // Switches back to e-filing so the static systemMode does not carry into other
                // tests.
                Field<ToolStripMenuItem>(main, "eFilingModeToolStripMenuItem").PerformClick();
            }
        }

        [Fact]
        public void DeleteInEJournalModeMovesTheBatchToTheDeletedFolderAndMarksItsEJournalLogEntry()
        {
            string name = "del" + run + ".xml";
            using (MDIParentMain main = Start())
            {
                UploadInEJournalMode(main, name, Batch("TMADVERTISEMENT_BATCH", "D" + run, 1, "<TMAdvertisement><ApplicationNumber>2005/00456</ApplicationNumber></TMAdvertisement>"));
                Call(main, "toSubmitToolStripButton_Click");
                using (var modals = new Modals(DialogResult.Yes))
                {
                    ContextMenu(main, name, "deleteToolStripMenuItem");
                    // DialogResult.Yes answers this confirmation, so the delete goes ahead.
                    Assert.Equal(new[] { "CUBA Client: Are you sure you want to delete this file" }, modals.Shown);
                }
                Assert.DoesNotContain(Field<DataGridView>(main, "dataGridViewMain").Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[1].Value == name);
                Field<ToolStripMenuItem>(main, "eFilingModeToolStripMenuItem").PerformClick();
            }
            // The log is checked after the window is disposed: the entry stays in the log and is
            // marked Deleted="true".
            Assert.Equal("true", Log("newEJOXMLLogFile", name).GetAttribute("Deleted"));
            Assert.True(File.Exists(Path.Combine(cm.GetConfig("deletedDirectory"), name)));
            // The file is moved out of unsubmittedEJODirectory, not copied.
            Assert.False(File.Exists(Path.Combine(cm.GetConfig("unsubmittedEJODirectory"), name)));
        }

        [Fact]
        public void BackgroundJobsImportAWatchedBatchAndAutoSubmitItSignedOnceTurnedOnWithAValidCertificate()
        {
            string batch = "BG" + run, name = "bg" + run + ".xml", pfx = Pfx(Sapo, "background");
            using (MDIParentMain main = Start())
            {
                // Settings › Auto Submit: background submission on, with the certificate chosen now.
                var autoSubmit = new frmAutoSubmit();
                // The form is shown so that its controls are live before the box is checked and OK
                // is clicked.
                autoSubmit.Show();
                Field<CheckBox>(autoSubmit, "chkBackgroundSubmit").Checked = true;
                // Turning background submission on asks for a certificate; the answer loads the
                // pfx with its password, verifies it, then continues.
                using (var modals = new Modals(Answer(new Dictionary<Type, Action<Form>>
                {
                    [typeof(frmPFXValidate)] = f =>
                    {
                        Field<TextBox>(f, "txtPath").Text = pfx;
                        Field<TextBox>(f, "txtPassword").Text = "pw";
                        Call(f, "btnVerify_Click");
                        Call(f, "btnContinue_Click");
                    }
                })))
                {
                    Call(autoSubmit, "btnOK_Click");
                    Assert.Equal(new[] { "Auto Submit XML Settings.: Background submission is on." }, modals.Shown);
                }
                // Both statics are set by the settings form, and auto-submit needs both.
                Assert.True(GlobalVariables.backgroundSubmit && GlobalVariables.validCertificate);

                // A batch dropped into the watched folder is taken in by the watch worker...
                Directory.CreateDirectory(cm.GetConfig("sourceDirectory"));
                // sourceDirectory is the watched folder; the batch holds one complete TM1
                // application so that it can pass validation.
                File.WriteAllText(Path.Combine(cm.GetConfig("sourceDirectory"), name), Batch("TM1NEWMARKS_BATCH", batch, 1,
                    "<TM1Application><UniqueReference>" + batch + "-A</UniqueReference><InternationalClassificationNumber>25</InternationalClassificationNumber>" +
                    "<GoodsAndServices>Clothing</GoodsAndServices><Denomination>ZEBRA</Denomination><DisplayDevice>0</DisplayDevice><Nature>O</Nature>" +
                    "<APPLICANTS><APPLICANT><Name>Acme Ltd</Name><Address>1 Main Road</Address><CountryCode>ZA</CountryCode></APPLICANT></APPLICANTS>" +
                    "<ADDRESSFORSERVICE><Name>Agents Inc</Name><Address>2 Side Street</Address><CountryCode>ZA</CountryCode><Email>agent@example.com</Email></ADDRESSFORSERVICE></TM1Application>"));
                // DoWork is called directly on the test thread, so the import has finished when
                // the call returns.
                Call(main, "bgWorker_DoWork", new System.ComponentModel.DoWorkEventArgs(null));
                // An e-filing batch is logged in newXMLLogFile, not the e-journal log, as Not
                // Submitted.
                Assert.Equal("Not Submitted", Log("newXMLLogFile", name).GetAttribute("Status"));
                Assert.True(File.Exists(Path.Combine(cm.GetConfig("unsubmittedDirectory"), name)));

                // ...and the auto-submit worker validates it and submits it signed.
                Call(main, "bgWorkerAutoSubmit_DoWork", new System.ComponentModel.DoWorkEventArgs(null));
                Assert.Equal("Submitted", Log("newXMLLogFile", name).GetAttribute("Status"));
                // The submitted split is kept under submittedDirectory/TM1{batch}, while the
                // verified copy under verifiedXMLPath is removed.
                Assert.True(File.Exists(Path.Combine(cm.GetConfig("submittedDirectory"), "TM1" + batch, batch + "_0.xml")));
                Assert.False(Directory.Exists(Path.Combine(cm.GetConfig("verifiedXMLPath"), "TM1" + batch)));

                var (sent, files) = OfficeBatch(batch);
                Assert.Equal(("CUBA", "2"), ((string)sent.Attribute("service"), (string)sent.Attribute("status")));
                // PreserveWhitespace must be on because the digest covers the exact text;
                // whitespace changed during loading would make CheckSignature fail.
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.Load(files.Single());
                var signed = new SignedXml(doc);
                // The first DSig Signature element is loaded; CheckSignature() with no argument
                // verifies it with the key carried in the signature's own KeyInfo.
                signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                Assert.True(signed.CheckSignature());
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;
using TorteVik.Forms;
using Xunit;
using static TorteVik.Tests.Ui;

namespace TorteVik.Tests
{
    /// <summary>
    /// The e-filing jobs of the main window, each through its own handlers against the office
    /// stand-in: upload, validation, signing and submission, status refresh.
    /// </summary>
    public class EFilingJobTests : IClassFixture<OfficeStandIn>
    {
        /// <summary>
        /// Applicant and address-for-service block shared by the TM1, DS1 and P10 builders; the TM5
        /// builder leaves it out and sets UseOfficeData to 1 instead.
        /// </summary>
        const string Parties = "<APPLICANTS><APPLICANT><Name>Acme Ltd</Name><Address>1 Main Road</Address><CountryCode>ZA</CountryCode></APPLICANT></APPLICANTS>" +
            "<ADDRESSFORSERVICE><Name>Agents Inc</Name><Address>2 Side Street</Address><CountryCode>ZA</CountryCode><Email>agent@example.com</Email></ADDRESSFORSERVICE>";
        /// <summary>
        /// Shared by every test in the class; its State folder holds register.xml, certificates.xml
        /// and batches/, which the tests read and edit directly.
        /// </summary>
        readonly OfficeStandIn office;
        /// <summary>
        /// Used here only to read configured paths and to hash the password for the direct service
        /// call.
        /// </summary>
        readonly CommonModules cm = new CommonModules();
        readonly string run = Guid.NewGuid().ToString("N").Substring(0, 6);

        public EFilingJobTests(OfficeStandIn office)
        {
            this.office = office;
            // Relative paths, such as the TestOutput folder and the configured folders, resolve
            // against the test binaries' folder whatever directory the runner starts in.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // These statics outlive a test, so they are reset here so that no earlier test's
            // certificate or auto-submit setting carries over.
            GlobalVariables.validCertificate = false;
            GlobalVariables.sessionAutoSubmit = false;
        }

        /// <summary>
        /// RecordCount is the number of applications the caller passes, so Tm1Batch with two
        /// references writes 2 and the builders with one application write 1.
        /// </summary>
        static string Details(string batchNo, int count) =>
            "<BatchDetails><BatchNumber>" + batchNo + "</BatchNumber><UniqueCode>U1</UniqueCode><UserAccount>agent1</UserAccount><RecordCount>" + count +
            "</RecordCount><PaymentMethod>AA</PaymentMethod><CreationDate>2026-01-02</CreationDate></BatchDetails>";

        /// <summary>
        /// Writes one TM1Application for each reference, each with two association numbers, so the
        /// first test can check that the split keeps both.
        /// </summary>
        static string Tm1Batch(string batchNo, params string[] references) =>
            "<TM1NEWMARKS_BATCH xmlns='http://www.calvivan.co.za/ip/trademarks'>" + Details(batchNo, references.Length) +
            string.Concat(references.Select(r => "<TM1Application><UniqueReference>" + r + "</UniqueReference><InternationalClassificationNumber>25</InternationalClassificationNumber>" +
                "<GoodsAndServices>Clothing</GoodsAndServices><Denomination>ZEBRA</Denomination><DisplayDevice>0</DisplayDevice><Nature>O</Nature>" +
                "<ASSOCIATIONS><AssociationNumber>1990/00001</AssociationNumber><AssociationNumber>1990/00002</AssociationNumber></ASSOCIATIONS>" + Parties + "</TM1Application>")) +
            "</TM1NEWMARKS_BATCH>";

        /// <summary>
        /// Always exactly one D1NewDesign, matching the record count of 1.
        /// </summary>
        static string Ds1Batch(string batchNo, string reference) =>
            "<D1NEWDESIGN_BATCH xmlns='http://www.calvivan.co.za/ip/designs'>" + Details(batchNo, 1) + "<D1NewDesign><UniqueReference>" + reference + "</UniqueReference>" +
            "<DesignType>Part A</DesignType><InternationalClassificationNumber>06</InternationalClassificationNumber><Articles>Chair</Articles>" + Parties +
            "<RepresentationPages>1</RepresentationPages><D2Register/><D6DefinitiveStatement/></D1NewDesign></D1NEWDESIGN_BATCH>";

        static string P10Batch(string batchNo, params string[] numbers) =>
            "<P10RENEW_RESTORE_BATCH xmlns='http://www.calvivan.co.za/ip/patents'>" + Details(batchNo, numbers.Length) +
            string.Concat(numbers.Select(n => "<P10RenewRestore><ApplicationNumber>" + n + "</ApplicationNumber><UseOfficeData>1</UseOfficeData><UniqueReference>R-" + n + "</UniqueReference>" +
                "<FEES_PAYABLE><FEES_ITEM><RenewalYear>5</RenewalYear><RenewalFees>1</RenewalFees><EstimatedRenewalFees>410</EstimatedRenewalFees></FEES_ITEM></FEES_PAYABLE>" + Parties + "</P10RenewRestore>")) +
            "</P10RENEW_RESTORE_BATCH>";

        /// <summary>
        /// There is no applicant block and UseOfficeData is 1, so the applicant data has to come
        /// from the office register; the first test checks that the register's phone survives
        /// validation.
        /// </summary>
        static string Tm5Batch(string batchNo, string number) =>
            "<TM5RENEW_RESTORE_BATCH xmlns='http://www.calvivan.co.za/ip/trademarks'>" + Details(batchNo, 1) +
            "<TM5RenewRestore><ApplicationNumber>" + number + "</ApplicationNumber><UseOfficeData>1</UseOfficeData><ExpiryDate>2026-03-01</ExpiryDate>" +
            "<FEES_PAYABLE><RenewalFees>1</RenewalFees><EstimatedRenewalFees>260</EstimatedRenewalFees><RestorationFees>1</RestorationFees><EstimatedRestorationFees>145</EstimatedRestorationFees></FEES_PAYABLE></TM5RenewRestore></TM5RENEW_RESTORE_BATCH>";

        /// <summary>Uploads the files through the toolbar's Upload dialog, choosing their folder.</summary>
        void Upload(MDIParentMain main, params (string name, string xml)[] files)
        {
            // The folder name holds the run suffix and the file count, so one test's uploads of
            // different sizes go to separate folders.
            string folder = Path.GetFullPath(Path.Combine("TestOutput", "efiling" + run + files.Length));
            Directory.CreateDirectory(folder);
            foreach (var file in files) File.WriteAllText(Path.Combine(folder, file.name), file.xml);
            // Answer for the Upload dialog: it puts the folder in the source box and runs the
            // upload handler, so the dialog picks up every file just written there.
            var upload = new Dictionary<Type, Action<Form>>
            {
                [typeof(frmUploadXML)] = f =>
                {
                    Field<TextBox>(f, "txtSource").Text = folder;
                    Call(f, "btnUpload_Click");
                }
            };
            // Modals closes each modal form with what Answer derives from the dictionary, and
            // records each message box, so the completion message can be asserted after the
            // toolbar handler returns.
            using (var modals = new Modals(Answer(upload)))
            {
                Call(main, "newToolStripButton_Click");
                Assert.Contains("XML Upload Completed.: XML file upload has been completed.", modals.Shown);
            }
        }

        /// <summary>
        /// Matches the file name against cell 1 and gives null when no row has it, which the
        /// error-view check relies on; two rows with the same name would throw.
        /// </summary>
        static DataGridViewRow Row(MDIParentMain main, string fileName) =>
            Field<DataGridView>(main, "dataGridViewMain").Rows.Cast<DataGridViewRow>().SingleOrDefault(r => (string)r.Cells[1].Value == fileName);

        /// <summary>Ticks the file's row in the Select column.</summary>
        static void Tick(MDIParentMain main, string fileName) => Row(main, fileName).Cells[5].Value = true;

        /// <summary>Right-clicks the file's row and clicks an item of the context menu it opens.</summary>
        static void ContextMenu(MDIParentMain main, string fileName, string item)
        {
            // Right-click on column 1 of the file's row, so the grid's handler selects that row
            // and opens the menu whose item is then clicked.
            Call(main, "dataGridViewMain_CellMouseClick", new DataGridViewCellMouseEventArgs(1, Row(main, fileName).Index, 2, 2, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            Field<ToolStripMenuItem>(main, item).PerformClick();
            // Closes the menu so it doesn't stay open into the next call.
            Field<ContextMenuStrip>(main, "contextMenuStrip1").Close();
        }

        /// <summary>The file's entry in the upload log.</summary>
        XmlElement Log(string cleanFileName)
        {
            // The log is loaded again on every call, so it reflects whatever the handler just
            // wrote.
            var doc = new XmlDocument();
            doc.Load(cm.GetConfig("uploadLogFolder") + cm.GetConfig("newXMLLogFile"));
            // Takes the last entry that has this clean file name and isn't marked deleted, so a
            // file logged more than once resolves to its newest entry; it throws if there is none.
            return doc.SelectNodes("/NewXMLFiles/XMLFile").Cast<XmlElement>().Last(x => x.GetAttribute("CleanFileName") == cleanFileName && x.GetAttribute("Deleted") == "false");
        }

        /// <summary>The user accepts the agreement and, in the certificate dialog, gives the PFX and its password, verifies and continues (or cancels).</summary>
        static Dictionary<Type, Action<Form>> AcceptAndSign(string pfx) => new Dictionary<Type, Action<Form>>
        {
            [typeof(frmAgreement)] = f => Call(f, "btnAccept_Click"),
            [typeof(frmPFXValidate)] = f =>
            {
                // The password matches the one the certificate test uses to open the revoked PFX,
                // so every PFX from Pfx opens with it.
                Field<TextBox>(f, "txtPath").Text = pfx;
                Field<TextBox>(f, "txtPassword").Text = "pw";
                Call(f, "btnVerify_Click");
                // Continue is pressed only when verification has enabled it.
                if (Field<Button>(f, "btnContinue").Enabled) Call(f, "btnContinue_Click");
                // A certificate left invalid is cancelled so the dialog closes; the
                // refused-certificate test then expects the submit handler to report "Invalid
                // Selection".
                if (!GlobalVariables.validCertificate) Call(f, "btnCancel_Click");
            }
        };

        /// <summary>The stand-in's record of the batch of that number (batches/N/batch.xml), null if it has none.</summary>
        XElement OfficeBatch(string batchNo) => !Directory.Exists(Path.Combine(office.State, "batches")) ? null :
            Directory.GetFiles(Path.Combine(office.State, "batches"), "batch.xml", SearchOption.AllDirectories)
                .Select(XElement.Load).SingleOrDefault(b => (string)b.Attribute("batchNumber") == batchNo);

        /// <summary>The office moves the batch on to another status code.</summary>
        void OfficeSetsStatus(string batchNo, string code)
        {
            XElement batch = OfficeBatch(batchNo);
            batch.SetAttributeValue("status", code);
            batch.Save(Path.Combine(office.State, "batches", (string)batch.Attribute("pkid"), "batch.xml"));
        }

        [Fact]
        public void Tm1AndP10BatchesAreUploadedValidatedSignedSubmittedAndTheirStatusRefreshed()
        {
            // The TM1 batch has two applications, so the upload log must report a BatchCount of 2
            // and two split files.
            string batch = "TM" + run, name = "tm1" + run + ".xml", pfx = Pfx(Sapo, "sapo");
            string p10Batch = "PR" + run, p10Name = "p10" + run + ".xml", tm5Batch = "TR" + run, tm5Name = "tm5" + run + ".xml";
            // A renewal batch of two names two registered patents (the register has one).
            string register = Path.Combine(office.State, "register.xml");
            // Copies the register's patent element with a new id and number, so both application
            // numbers in the P10 batch are found in the register.
            XDocument rights = XDocument.Load(register);
            XElement second = new XElement(rights.Root.Element("patent"));
            second.SetAttributeValue("id", "202");
            second.SetAttributeValue("number", "2015/00124");
            rights.Root.Add(second);
            rights.Save(register);
            using (MDIParentMain main = Start())
            {
                // Three files in one upload, so they share one upload folder.
                Upload(main, (name, Tm1Batch(batch, batch + "-A", batch + "-B")), (p10Name, P10Batch(p10Batch, "2015/00123", "2015/00124")), (tm5Name, Tm5Batch(tm5Batch, "2016/01234")));
                Assert.Equal("Not Submitted", Log(name).GetAttribute("Status"));

                Tick(main, name);
                Tick(main, p10Name);
                Tick(main, tm5Name);
                using (var modals = new Modals())
                {
                    // Validates all three ticked files at once and expects the plural success
                    // message.
                    Call(main, "btnValidate_Click");
                    Assert.Contains("Validation Completed Successfully.: XML Files has successfully been validated against the schema", modals.Shown);
                }
                string validated = Path.Combine(cm.GetConfig("verifiedXMLPath"), "TM1" + batch);
                // Validation splits the batch into one file per application, named batch_index,
                // under the folder "TM1" plus the batch number.
                Assert.Equal(new[] { batch + "_0.xml", batch + "_1.xml" }, Directory.GetFiles(validated).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal("Validated", Log(name).GetAttribute("Status"));
                Assert.Equal("2", Log(name).GetAttribute("BatchCount"));
                Assert.Equal(new[] { "1990/00001", "1990/00002" }, XElement.Load(Path.Combine(validated, batch + "_0.xml")).Descendants("AssociationNumber").Select(a => a.Value));
                // The renewal taken from the register keeps its applicant's phone.
                XElement renewed = XElement.Load(Path.Combine(cm.GetConfig("verifiedXMLPath"), "TM5" + tm5Batch, tm5Batch + "_0.xml"));
                Assert.Equal("012 555 0100", (string)renewed.Descendants("Phone").Single());

                // Switches the grid to validated files; the ticks are set again on the rows this
                // view shows.
                Call(main, "toolStripButton1_Click");  // the Validated view
                Tick(main, name);
                Tick(main, p10Name);
                // Only the TM1 and P10 files are ticked, so the TM5 batch stays unsubmitted.
                using (var modals = new Modals(Answer(AcceptAndSign(pfx))))
                {
                    Call(main, "btnSubmit_Click");
                    Assert.Contains("XML Submission Completed.: XML file submission has been successfully completed.", modals.Shown);
                }
                Assert.Equal("Submitted", Log(name).GetAttribute("Status"));
                // After submission the validated folder is gone and both split files sit under the
                // submitted folder.
                Assert.False(Directory.Exists(validated));
                Assert.Equal(2, Directory.GetFiles(Path.Combine(cm.GetConfig("submittedDirectory"), "TM1" + batch)).Length);

                XElement sent = OfficeBatch(batch);
                Assert.Equal("2", (string)sent.Attribute("status"));
                // The upload log and the office take the upload time on the 24-hour clock.
                foreach (string uploaded in new[] { Log(name).GetAttribute("DateUploaded"), (string)sent.Attribute("uploadStartDate") })
                    Assert.InRange(DateTime.ParseExact(uploaded, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), DateTime.Now.AddMinutes(-10), DateTime.Now);
                string[] received = Directory.GetFiles(Path.Combine(office.State, "batches", (string)sent.Attribute("pkid"), "files"));
                Assert.Equal(2, received.Length);
                foreach (string file in received)
                {
                    var doc = new XmlDocument { PreserveWhitespace = true };
                    doc.Load(file);
                    var signed = new SignedXml(doc);
                    signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                    Assert.True(signed.CheckSignature(), file);
                }

                // Each renewal reaches the office with its reference and cost, and its status is found by the application number its view shows.
                XElement[] renewals = OfficeBatch(p10Batch).Elements("file").OrderBy(f => (string)f.Attribute("name")).ToArray();
                Assert.Equal(new[] { "R-2015/00123", "R-2015/00124" }, renewals.Select(f => (string)f.Attribute("uniqueReference")));
                Assert.All(renewals, f => Assert.Equal("410", (string)f.Attribute("cost")));
                Call(main, "submittedToolStripButton_Click");
                string[] shown = null;
                var view = new Dictionary<Type, Action<Form>>
                {
                    [typeof(frmViewXML)] = f =>
                    {
                        // Right-clicks row 1, column 0 of the view and clicks refresh, then reads
                        // the application numbers from column 3.
                        Call(f, "dataGridViewXML_CellMouseClick", new DataGridViewCellMouseEventArgs(0, 1, 2, 2, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                        Field<ToolStripMenuItem>(f, "refreshToolStripMenuItem").PerformClick();
                        shown = Field<DataGridView>(f, "dataGridViewXML").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value).ToArray();
                    }
                };
                // The view is modal, so its answer runs while ContextMenu's click is still open;
                // "shown" is filled before ContextMenu returns.
                using (new Modals(Answer(view)))
                    ContextMenu(main, p10Name, "viewToolStripMenuItem");
                // Both sides are sorted, because the order of the grid's rows isn't checked.
                Assert.Equal(renewals.Select(f => (string)f.Attribute("applicationNumber")).OrderBy(n => n), shown.OrderBy(n => n));

                OfficeSetsStatus(batch, "5");
                using (new Modals())
                    Call(main, "btnRefresh_Click");
                Assert.Equal("Billed", Log(name).GetAttribute("Status"));
            }
        }

        [Fact]
        public void Ds1BatchIsValidatedSignedAndRefreshedFromTheContextMenuAndItsViewShowsTheApplicationNumber()
        {
            string batch = "DS" + run, name = "ds1" + run + ".xml", pfx = Pfx(Sapo, "sapo");
            using (MDIParentMain main = Start())
            {
                Upload(main, (name, Ds1Batch(batch, batch + "-A")));
                using (var modals = new Modals())
                {
                    // The context-menu validate handles one file and names it in a singular
                    // message.
                    ContextMenu(main, name, "validateToolStripMenuItem");
                    Assert.Contains("Validation Completed.: XML File " + name + " has successfully been validated against the schema", modals.Shown);
                }
                Assert.Equal("Validated", Log(name).GetAttribute("Status"));
                Assert.True(File.Exists(Path.Combine(cm.GetConfig("verifiedXMLPath"), "DS1" + batch, batch + "_0.xml")));

                using (var modals = new Modals(Answer(AcceptAndSign(pfx))))
                {
                    // The context-menu sign item validates the certificate and submits straight
                    // away, giving its own singular message.
                    ContextMenu(main, name, "signToolStripMenuItem");
                    Assert.Contains("Submission Completed Successfully.: XML File " + name + " has been successfully submitted.", modals.Shown);
                }
                Assert.Equal("Submitted", Log(name).GetAttribute("Status"));
                Assert.True(File.Exists(Path.Combine(cm.GetConfig("submittedDirectory"), "DS1" + batch, batch + "_0.xml")));
                Assert.Equal(batch + "-A", (string)OfficeBatch(batch).Element("file").Attribute("uniqueReference"));

                // Code 3 must come back as In Progress after a refresh from the row's context
                // menu.
                OfficeSetsStatus(batch, "3");
                using (new Modals())
                    ContextMenu(main, name, "refreshToolStripMenuItem");
                Assert.Equal("In Progress", Log(name).GetAttribute("Status"));

                // The batch's view asks the office for each application's number as it opens.
                string[] shown = null;
                // This answer reads column 3 as soon as the view opens, without a refresh, to
                // check that opening it fetches the numbers.
                var view = new Dictionary<Type, Action<Form>> { [typeof(frmViewXML)] = f => shown = Field<DataGridView>(f, "dataGridViewXML").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value).ToArray() };
                Call(main, "toolStripButtonReceived_Click");  // the In Progress view
                using (new Modals(Answer(view)))
                    ContextMenu(main, name, "viewToolStripMenuItem");
                Assert.Equal(new[] { (string)OfficeBatch(batch).Element("file").Attribute("applicationNumber") }, shown);
                Assert.Matches(@"^\d{4}/\d{5}$", shown[0]);
            }
        }

        [Fact]
        public void BrokenBatchEndsInXmlErrorAndValidationRefusesBatchesFailingTheSchemaOrTheOfficesRules()
        {
            // Four files, each failing in its own way: unparsable, off-schema, a reused batch
            // number, and an unaccepted payment method.
            string cut = "cut" + run + ".xml", bad = "bad" + run + ".xml", again = "again" + run + ".xml", unpaid = "unpaid" + run + ".xml";
            // A batch number the office already has.
            var ws = new ApplicationServicesSoapClient();
            StartUploadIO start = ws.StartBatchUpload("old.xml", "1", cm.GetMD5Hash("Secret#1"), "1", "1.0.0", "OLD" + run, "TM1", "", "", 1, "CD", 1, GlobalVariables.servKey);
            ws.UploadFile(new byte[] { 60, 97, 47, 62 }, start.BatchPKID, "old_0.xml", "590", "OLD-A", "", "1", "OLD" + run, "TM1", "", "", "", GlobalVariables.servKey);
            ws.FinishBatchUpload(int.Parse(start.BatchPKID), GlobalVariables.servKey);
            using (MDIParentMain main = Start())
            {
                // Cutting the file at 300 characters makes it invalid XML, swapping Nature for
                // Colour breaks the schema, and the payment method is changed to one the office
                // rejects.
                Upload(main, (cut, Tm1Batch("CUT" + run, "C-1").Substring(0, 300)),
                    (bad, Tm1Batch("BAD" + run, "B-1").Replace("<Nature>O</Nature>", "<Colour>red</Colour>")),
                    (again, Tm1Batch("OLD" + run, "N-1")),
                    (unpaid, Ds1Batch("PAY" + run, "P-1").Replace("<PaymentMethod>AA<", "<PaymentMethod>XX<")));
                // An unparsable file is already logged at upload as an XML error, of type Other
                // with no batch name, and copied to the error folder.
                Assert.Equal("XML Error", Log(cut).GetAttribute("Status"));
                Assert.Equal("Other", Log(cut).GetAttribute("FileType"));
                Assert.Equal("", Log(cut).GetAttribute("BatchName"));
                Assert.True(File.Exists(Path.Combine(cm.GetConfig("errorDirectory"), cut)));
                Call(main, "errorXMLToolStripMenuItem_Click");
                Assert.NotNull(Row(main, cut));

                // Back to the To Submit view before ticking the three files that parsed.
                Call(main, "toSubmitToolStripButton_Click");
                Tick(main, bad);
                Tick(main, again);
                Tick(main, unpaid);
                using (var modals = new Modals())
                {
                    Call(main, "btnValidate_Click");
                    // All three failures are reported together in one message box, so Single must
                    // hold and each cause must appear in its text.
                    string shown = modals.Shown.Single();
                    Assert.StartsWith("Error Validating XML files.: Error validating multiple xml files against the schema. ", shown);
                    Assert.Contains("Colour", shown);
                    Assert.Contains("Batch number already submitted.", shown);
                    Assert.Contains("Paymet method can only be CC or AA.", shown);
                }
                // Failed files keep the Not Submitted status, remain in the unsubmitted folder and
                // leave no validated split behind.
                foreach (string name in new[] { bad, again, unpaid })
                {
                    Assert.Equal("Not Submitted", Log(name).GetAttribute("Status"));
                    Assert.True(File.Exists(Path.Combine(cm.GetConfig("unsubmittedDirectory"), name)));
                }
                Assert.False(Directory.Exists(Path.Combine(cm.GetConfig("verifiedXMLPath"), "TM1BAD" + run)));
            }
        }

        [Fact]
        public void RefusedCertificateStopsTheSubmission()
        {
            string batch = "RC" + run, name = "rc" + run + ".xml";
            // One certificate comes from another issuer; the other shares the accepted issuer but
            // is listed below as revoked.
            string other = Pfx("/O=Some Other CA/C=ZA/CN=Other CA", "other"), revoked = Pfx(Sapo, "revoked");
            string certificates = Path.Combine(office.State, "certificates.xml");
            XDocument revocations = XDocument.Load(certificates);
            revocations.Root.Add(new XElement("revoked", new XAttribute("serial", new X509Certificate2(revoked, "pw").SerialNumber), new XAttribute("date", "2026-01-01"), new XAttribute("reason", "Key compromise.")));
            revocations.Save(certificates);
            using (MDIParentMain main = Start())
            {
                Upload(main, (name, Tm1Batch(batch, batch + "-A")));
                Tick(main, name);
                using (new Modals())
                    Call(main, "btnValidate_Click");
                Call(main, "toolStripButton1_Click");

                // Each refused certificate is tried in turn, ticking the row again before each
                // attempt.
                foreach (string pfx in new[] { other, revoked })
                {
                    Tick(main, name);
                    using (var modals = new Modals(Answer(AcceptAndSign(pfx))))
                    {
                        Call(main, "btnSubmit_Click");
                        // The issuer failure and the revocation failure each give their own
                        // message, followed by the same invalid-selection message.
                        Assert.Contains(pfx == other ? "Accredited Signing Certificate Not Found: Error - Certificate not found." : "Certificate Revoked.: Error - Certificate has been revoked on 2026-01-01. Key compromise.", modals.Shown);
                        Assert.Contains("Invalid Selection: Invalid certificate.", modals.Shown);
                    }
                    Assert.Equal("Validated", Log(name).GetAttribute("Status"));
                    Assert.True(File.Exists(Path.Combine(cm.GetConfig("verifiedXMLPath"), "TM1" + batch, batch + "_0.xml")));
                    Assert.Null(OfficeBatch(batch));
                }
            }
        }
    }
}

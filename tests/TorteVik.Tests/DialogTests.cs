/*
 * Drives the dialogs the main window opens by invoking their private handlers by name and reaching
 * their controls and fields by name. Each test then checks the files, logs, settings and
 * GlobalVariables those handlers change. The constructor creates the configured folders the
 * program expects after sign-in. The per-instance run id keeps each test's folders under
 * TestOutput, and its batch and user names, apart from every other run. Upload tests read the
 * result back through LogEntry, and the settings test writes the original config file back in
 * finally.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TorteVik.Classes;
using TorteVik.Forms;
using Xunit;
using static TorteVik.Tests.Ui;

namespace TorteVik.Tests
{
    /// <summary>The dialogs the main window opens, each through its own handlers.</summary>
    public class DialogTests
    {
        readonly CommonModules cm = new CommonModules();
        /// <summary>
        /// Eight hex characters of a new GUID. xUnit makes a fresh instance per test, so every test
        /// gets its own value.
        /// </summary>
        readonly string run = Guid.NewGuid().ToString("N").Substring(0, 8);

        public DialogTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // What frmLogin.CreateFolders makes at sign-in.
            foreach (string key in new[] { "uploadLogFolder", "unsubmittedDirectory", "unsubmittedEJODirectory", "errorDirectory", "errorEJODirectory", "userLogPath", "defaultXMLSource" })
                Directory.CreateDirectory(ConfigurationManager.AppSettings[key]);
        }

        string Folder(string name)
        {
            // Each name becomes TestOutput/run/name and is created on demand; the full path is
            // returned.
            string path = Path.GetFullPath(Path.Combine("TestOutput", run, name));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// A minimal TM1 batch whose record reference is the batch number plus -1. The root element
        /// is a parameter so the same text also serves the e-journal upload with a different root.
        /// </summary>
        static string Batch(string root, string batchNo) =>
            "<" + root + " xmlns='http://www.calvivan.co.za/ip/trademarks'><BatchDetails><BatchNumber>" + batchNo + "</BatchNumber><UniqueCode>U1</UniqueCode>" +
            "<UserAccount>agent</UserAccount><RecordCount>1</RecordCount><PaymentMethod>Account</PaymentMethod><CreationDate>2024-05-01</CreationDate></BatchDetails>" +
            "<TM1Application><UniqueReference>" + batchNo + "-1</UniqueReference></TM1Application></" + root + ">";

        /// <summary>The live (not deleted) entry of the upload log for a file name.</summary>
        XmlElement LogEntry(string logKey, string cleanFileName)
        {
            // The log path is a plain concatenation, so uploadLogFolder must end with a separator.
            string log = cm.GetConfig("uploadLogFolder") + cm.GetConfig(logKey);
            // No log yet means no entry, not an exception.
            if (!File.Exists(log)) return null;
            var doc = new XmlDocument();
            doc.Load(log);
            // Skips entries marked Deleted and returns the first live one for the file name, or
            // null.
            return doc.SelectNodes("/NewXMLFiles/XMLFile").Cast<XmlElement>()
                .FirstOrDefault(x => x.GetAttribute("CleanFileName") == cleanFileName && x.GetAttribute("Deleted") == "false");
        }

        [Fact]
        public void UploadImportsTheBatchesOfAFolderIntoTheLogAndNotSubmitted()
        {
            string source = Folder("source");
            // Both file names and batch numbers carry the run id, so they match only this test's
            // log entries.
            File.WriteAllText(Path.Combine(source, "a" + run + ".xml"), Batch("TM1NEWMARKS_BATCH", "TM-A" + run));
            File.WriteAllText(Path.Combine(source, "b" + run + ".xml"), Batch("TM1NEWMARKS_BATCH", "TM-B" + run));
            var form = new frmUploadXML();
            Field<TextBox>(form, "txtSource").Text = source;  // as the folder dialog gives it, no end separator

            using (var modals = new Modals())
            {
                // Runs the upload with Modals recording messages instead of showing them.
                Call(form, "btnUpload_Click");
                Assert.Contains("XML Upload Completed.: XML file upload has been completed.", modals.Shown);
            }

            foreach (string name in new[] { "a", "b" })
            {
                // The import moves each file: it appears in unsubmittedDirectory and is gone from
                // the source folder.
                Assert.True(File.Exists(Path.Combine(cm.GetConfig("unsubmittedDirectory"), name + run + ".xml")));
                Assert.False(File.Exists(Path.Combine(source, name + run + ".xml")));
                XmlElement entry = LogEntry("newXMLLogFile", name + run + ".xml");
                Assert.NotNull(entry);
                // The log entry starts as Not Submitted, records TM1 for this root, and takes
                // BatchName from BatchNumber. For example, name a gives TM-A plus the run id.
                Assert.Equal("Not Submitted", entry.GetAttribute("Status"));
                Assert.Equal("TM1", entry.GetAttribute("FileType"));
                Assert.Equal("TM-" + name.ToUpper() + run, entry.GetAttribute("BatchName"));
            }
        }

        [Fact]
        public void UploadOfChosenFilesRefusesANonXmlFileAndImportsTheRest()
        {
            string chosen = Folder("chosen");
            string good = Path.Combine(chosen, "c" + run + ".xml"), notes = Path.Combine(chosen, "n" + run + ".txt");
            File.WriteAllText(good, Batch("TM1NEWMARKS_BATCH", "TM-C" + run));
            File.WriteAllText(notes, Batch("TM1NEWMARKS_BATCH", "TM-N" + run));
            var form = new frmUploadXML();
            // Sets the private selectedFiles field to a .xml and a .txt that hold the same kind of
            // batch, so only the extension differs.
            typeof(frmUploadXML).GetField("selectedFiles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new[] { good, notes });

            using (var modals = new Modals())
            {
                Call(form, "btnUpload_Click");
                // The refusal names the .txt file; the upload of the other file still goes ahead.
                Assert.Contains("Error Uploading XML Files.: Error - n" + run + ".txt is not an XML file and has not been uploaded.", modals.Shown);
            }

            // The .xml file is imported and logged as usual.
            Assert.True(File.Exists(Path.Combine(cm.GetConfig("unsubmittedDirectory"), "c" + run + ".xml")));
            Assert.Equal("Not Submitted", LogEntry("newXMLLogFile", "c" + run + ".xml").GetAttribute("Status"));
            // The .txt file gets no log entry, is not copied into defaultXMLSource, and stays
            // where it was.
            Assert.Null(LogEntry("newXMLLogFile", "n" + run + ".txt"));
            Assert.False(File.Exists(Path.Combine(cm.GetConfig("defaultXMLSource"), "n" + run + ".txt")));
            Assert.True(File.Exists(notes));
        }

        [Fact]
        public void EJournalUploadImportsIntoTheEJournalLogAndFolder()
        {
            string source = Folder("ejo");
            // An advertisement batch, which the e-journal upload logs as type TMA.
            File.WriteAllText(Path.Combine(source, "e" + run + ".xml"), Batch("TMADVERTISEMENT_BATCH", "TMA-" + run));
            var form = new frmUploadEJOXML();
            Field<TextBox>(form, "txtSource").Text = source;

            // Messages are silenced here but not checked.
            using (new Modals())
                Call(form, "btnUpload_Click");

            // The file goes only to the e-journal folder and log; the main upload log has no entry
            // for it.
            Assert.True(File.Exists(Path.Combine(cm.GetConfig("unsubmittedEJODirectory"), "e" + run + ".xml")));
            Assert.Equal("TMA", LogEntry("newEJOXMLLogFile", "e" + run + ".xml").GetAttribute("FileType"));
            Assert.Null(LogEntry("newXMLLogFile", "e" + run + ".xml"));
        }

        [Fact]
        public void AgreementSetsAgreeTermsOnAcceptOnlyAndShowsTheBatch()
        {
            var accept = new frmAgreement("3.75", "2", "A; B; ", "TM1");
            // The batch numbers string is shown exactly as passed, trailing separator included.
            Assert.Equal("A; B; ", Field<Label>(accept, "lblBatchNumbersValue").Text);
            // Accepting sets the shared agreeTerms flag.
            Call(accept, "btnAccept_Click");
            Assert.True(GlobalVariables.agreeTerms);

            // Declining on a fresh form clears the flag again.
            Call(new frmAgreement("3.75", "2", "A; B; ", "TM1"), "btnDecline_Click");
            Assert.False(GlobalVariables.agreeTerms);

            GlobalVariables.agreeTerms = true;  // consent left from before
            // Closing without pressing either button must also clear consent left from an earlier
            // batch.
            var closed = new frmAgreement("1.00", "1", "C; ", "DS1");
            closed.Show();
            closed.Close();
            Assert.False(GlobalVariables.agreeTerms);
        }

        [Fact]
        public void LockOpensOnlyWithTheUsersPassword()
        {
            // The lock compares what is typed against the stored MD5 hash of the user's password.
            GlobalVariables.userAccount = "agent";
            GlobalVariables.userAccountPWD = cm.GetMD5Hash("s3cret");
            var form = new frmLock();
            form.Show();
            // A wrong password shows this text in the error label.
            Field<TextBox>(form, "txtPassword").Text = "wrong";
            Field<Button>(form, "btnUnlock").PerformClick();
            Assert.Equal("Incorrect password.", Field<Label>(form, "lblErrorMessage").Text);
            // While locked, Close is refused: the form stays visible and undisposed.
            form.Close();
            Assert.False(form.IsDisposed);
            Assert.True(form.Visible);

            // The right password closes and disposes the form.
            Field<TextBox>(form, "txtPassword").Text = "s3cret";
            Field<Button>(form, "btnUnlock").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void DefaultSettingsSavesAChangedSwitchAndRefusesOneThatDoesNotParse()
        {
            // The path of the executable's config file, which the dialog rewrites on save.
            string file = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            // The original text is kept and written back in finally, whatever the test does.
            string kept = File.ReadAllText(file);
            // Flips the current autoWatch value, so the save is always a real change.
            string changed = ConfigurationManager.AppSettings["autoWatch"] == "true" ? "false" : "true";
            try
            {
                using (var modals = new Modals())
                {
                    var form = new frmDefaultSettings();
                    form.Show();
                    // The dialog's private settings table, edited directly as the grid would edit
                    // it.
                    DataTable settings = Field<DataTable>(form, "dtSettings");
                    // The value yes for clearTempFiles must be refused with this message, and the
                    // file must stay exactly as it was, so nothing is written when one value
                    // fails.
                    settings.Select("Setting = 'clearTempFiles'")[0]["Value"] = "yes";
                    Call(form, "btnSave_Click");
                    Assert.Contains("Error Saving Settings.: Error - clearTempFiles has an invalid value: yes", modals.Shown);
                    Assert.Equal(kept, File.ReadAllText(file));

                    // Restores the valid clearTempFiles value before changing autoWatch, so this
                    // save can succeed.
                    settings.Select("Setting = 'clearTempFiles'")[0]["Value"] = ConfigurationManager.AppSettings["clearTempFiles"];
                    settings.Select("Setting = 'autoWatch'")[0]["Value"] = changed;
                    Call(form, "btnSave_Click");
                    Assert.Contains("Settings Saved.: Settings have been saved.", modals.Shown);
                }
                // Read back from the file: Mono does not reload appSettings on RefreshSection.
                Configuration saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // The flipped autoWatch is in the file, and clearTempFiles keeps its original
                // value.
                Assert.Equal(changed, saved.AppSettings.Settings["autoWatch"].Value);
                Assert.Equal(ConfigurationManager.AppSettings["clearTempFiles"], saved.AppSettings.Settings["clearTempFiles"].Value);
            }
            finally
            {
                // Writes the original file back and refreshes appSettings, so later tests read the
                // original values.
                File.WriteAllText(file, kept);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        [Fact]
        public void UserSettingsListsTheUserRecordsOfTheLogWithoutPasswords()
        {
            // The user log path is the folder and file settings concatenated.
            string log = cm.GetConfig("userLogPath") + cm.GetConfig("userLogFile");
            // Adds two users with run-suffixed names through the program's own AddNewUserLog,
            // passing their passwords as MD5 hashes.
            cm.AddNewUserLog(log, "ann" + run, cm.GetMD5Hash("pw1"), "11", "AG1", "ann@example.org", "Ann & Co");
            cm.AddNewUserLog(log, "bob" + run, cm.GetMD5Hash("pw2"), "12", "AG2", "bob@example.org", "Bob Ltd");
            var form = new frmUserSettings();
            form.Show();

            // The grid is bound to a DataView; its Table holds every column that was loaded.
            DataView users = (DataView)Field<DataGridView>(form, "dataGridViewUsers").DataSource;
            // Single also proves the user is listed only once.
            DataRow ann = users.Table.Select("UserName = 'ann" + run + "'").Single();
            // An ampersand in the organisation survives the XML write and read.
            Assert.Equal("Ann & Co", ann["Organisation"]);
            Assert.Equal("AG1", ann["OGID"]);
            Assert.Single(users.Table.Select("UserName = 'bob" + run + "'"));
            // Checks the table, not the grid, so the password is not loaded at all rather than
            // merely hidden.
            Assert.DoesNotContain("UserPassword", users.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            form.Close();
        }

        [Fact]
        public void AutoSubmitTurnsOnOnlyWithACertificateValidatedNow()
        {
            // Read by the answer function to decide whether the certificate dialog ends accepted.
            bool validNow = false;
            // frmPFXValidate reports through GlobalVariables.validCertificate; it is answered here as
            // it would end: accepted (true) or closed without a certificate (left as it was).
            Func<Form, DialogResult?> answer = f =>
            {
                // Every dialog is answered OK; only the certificate dialog, and only when validNow
                // is set, changes validCertificate.
                if (f is frmPFXValidate && validNow) GlobalVariables.validCertificate = true;
                return DialogResult.OK;
            };
            // Starts with background submit off and validCertificate left true, to show that an
            // earlier value is not enough.
            GlobalVariables.backgroundSubmit = false;
            GlobalVariables.validCertificate = true;  // from an earlier choice
            var form = new frmAutoSubmit();
            form.Show();
            // Ticking the box asks for background submission.
            Field<CheckBox>(form, "chkBackgroundSubmit").Checked = true;

            using (var modals = new Modals(answer))
            {
                // Turning it on opens frmPFXValidate. Closed without a certificate, background
                // submit stays off despite the earlier true.
                Call(form, "btnOK_Click");
                Assert.Contains("frmPFXValidate", modals.Shown);
                Assert.False(GlobalVariables.backgroundSubmit);

                // This time the certificate dialog accepts.
                validNow = true;
                Field<CheckBox>(form, "chkBackgroundSubmit").Checked = true;
                Call(form, "btnOK_Click");
                // With a certificate validated during this call, background submit turns on.
                Assert.True(GlobalVariables.backgroundSubmit);

                var off = new frmAutoSubmit();
                off.Show();
                // A new dialog shows the current state, ticked.
                Assert.True(Field<CheckBox>(off, "chkBackgroundSubmit").Checked);
                // Turning it off needs no certificate.
                Field<CheckBox>(off, "chkBackgroundSubmit").Checked = false;
                Call(off, "btnOK_Click");
                Assert.False(GlobalVariables.backgroundSubmit);
            }
        }
    }
}

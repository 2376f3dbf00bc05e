/*
 * Tests for the main window's list dialogs. Each test opens a dialog with Show, finds its single
 * DataGridView and compares the rows with what the data source holds. For the first class the
 * source is the local XML code-list files and the error log; for the second it is the
 * OfficeStandIn fixture's State files and its SOAP services. Every test runs inside a Modals scope
 * and then checks the messages recorded in Shown, so an unexpected message box fails the test.
 * Both constructors reset the working directory so the relative paths used here resolve under the
 * test base folder.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TorteVik.Classes;
using TorteVik.Forms;
using Xunit;
using static TorteVik.Tests.Ui;

namespace TorteVik.Tests
{
    /// <summary>The main window's list dialogs that read local files: the code lists and the error log.</summary>
    public class CodeListDialogTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor runs before every test in
        /// the class.
        /// </summary>
        public CodeListDialogTests()
        {
            // Resets the working directory whatever an earlier test left it as, because relative
            // paths read from settings depend on it.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Looks only at the form's direct child controls. Single throws if there is no grid or
        /// there are several, which fails the test.
        /// </summary>
        static DataGridView Grid(Form form) => form.Controls.OfType<DataGridView>().Single();

        [Fact]
        public void EachCodeListDialogShowsEveryEntryOfItsFile()
        {
            // Pairs each code-list dialog with the appSettings key that holds the relative path of
            // the XML file it lists. The opener is a delegate so each form is built inside the
            // Modals scope.
            var dialogs = new (Func<Form> open, string setting)[]
            {
                (() => new frmCountryCodes(), "cubaCountries"),
                (() => new frmIPCCodes(), "cubaIPC"),
                (() => new frmDocumentTypes(), "cubaDocumentTypes"),
                (() => new frmP4TypeCodes(), "cubaRequestCodes"),
            };
            // One Modals scope spans all four dialogs, so the final Empty check covers every one
            // of them.
            using (var modals = new Modals())
            {
                foreach (var (open, setting) in dialogs)
                {
                    // The path is the executable's folder concatenated with the setting, so the
                    // setting must begin with a directory separator. Every child element of the
                    // root counts as one entry.
                    XElement[] entries = XDocument.Load(Path.GetDirectoryName(Application.ExecutablePath) + ConfigurationManager.AppSettings[setting]).Root.Elements().ToArray();
                    using (Form form = open())
                    {
                        form.Show();
                        // This comes before Last, so an empty file fails with a clear assertion
                        // rather than an exception. An empty file would also make the count check
                        // compare 0 with 0.
                        Assert.NotEmpty(entries);
                        // Expects exactly one grid row per entry, so the grid must not show an
                        // extra blank row for adding.
                        Assert.Equal(entries.Length, Grid(form).Rows.Count);
                        // Ties the first cell of the last row to the first attribute of the last
                        // entry, which pins both order and column. For example, with 3 entries it
                        // compares Rows[2].Cells[0].
                        Assert.Equal(entries.Last().Attributes().First().Value, Grid(form).Rows[entries.Length - 1].Cells[0].Value);
                    }
                }
                // Across all four dialogs, Modals must have recorded no message at all.
                Assert.Empty(modals.Shown);
            }
        }

        [Fact]
        public void ErrorLogDialogListsWhatAddErrorLogWroteAndNothingWhenThereIsNoLog()
        {
            // The log path is the configured folder concatenated with the file name, so the folder
            // setting must end with a separator.
            var cm = new CommonModules();
            string folder = cm.GetConfig(LocalFolders.errorLogPath.ToString());
            string log = folder + cm.GetConfig(XMLFileNames.errorLogFile.ToString());
            // Ensures the folder exists and the log does not, so the first dialog sees the no-log
            // case. File.Delete does nothing when the file is already absent.
            Directory.CreateDirectory(folder);
            File.Delete(log);
            using (var modals = new Modals())
            {
                using (var form = new frmErrorLogs())
                {
                    form.Show();
                    // With no log file the dialog shows an empty grid rather than an error.
                    Assert.Equal(0, Grid(form).Rows.Count);
                }
                // Two entries are written through AddErrorLog, the same call the program uses,
                // with the log path passed explicitly.
                cm.AddErrorLog(log, "batch1.xml", "TM1", "Schema error one");
                cm.AddErrorLog(log, "batch2.xml", "P1C", "Schema error two");
                // A new form instance reads the log again when it is shown.
                using (var form = new frmErrorLogs())
                {
                    form.Show();
                    DataGridViewRowCollection rows = Grid(form).Rows;
                    Assert.Equal(2, rows.Count);
                    // Row 1 must be the second entry written, so entries are listed in the order
                    // they were added and each field lands in its named column.
                    Assert.Equal("batch2.xml", rows[1].Cells["colFileName"].Value);
                    Assert.Equal("P1C", rows[1].Cells["colFileType"].Value);
                    Assert.Equal("Schema error two", rows[1].Cells["colDescription"].Value);
                }
                Assert.Empty(modals.Shown);
            }
        }
    }

    /// <summary>The main window's dialogs that list and send through the office's services (the stand-in).</summary>
    public class ServiceDialogTests : IClassFixture<OfficeStandIn>
    {
        /// <summary>
        /// The one fixture instance is shared by every test in this class, so state written by one
        /// test can be seen by the next.
        /// </summary>
        readonly OfficeStandIn office;

        public ServiceDialogTests(OfficeStandIn office)
        {
            this.office = office;
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Sets the signed-in user the dialogs and service calls below act for. The password is
            // held as the MD5 hash GetMD5Hash returns.
            GlobalVariables.userPKID = "1";
            GlobalVariables.userAccount = "agent1";
            GlobalVariables.userAccountPWD = new CommonModules().GetMD5Hash("Secret#1");
        }

        static DataGridView Grid(Form form) => form.Controls.OfType<DataGridView>().Single();

        [Fact]
        public void StatusCodesDialogShowsTheOfficesCodes()
        {
            // The expected codes come straight from statuscodes.xml in the fixture's State folder,
            // so the test follows whatever that file holds.
            XElement[] codes = XDocument.Load(Path.Combine(office.State, "statuscodes.xml")).Root.Elements().ToArray();
            using (var modals = new Modals())
            using (var form = new frmStatusCodes())
            {
                form.Show();
                Assert.Equal(codes.Length, Grid(form).Rows.Count);
                // The last row's statusDescription must equal the description attribute of the
                // last code, which ties grid order to file order.
                Assert.Equal(codes.Last().Attribute("description").Value, Grid(form).Rows[codes.Length - 1].Cells["statusDescription"].Value);
                Assert.Empty(modals.Shown);
            }
        }

        [Fact]
        public void AMessageSentShowsInTheSentListAndAnEmptyOneIsNotSent()
        {
            using (var modals = new Modals())
            using (var form = new frmSendMessage())
            {
                form.Show();
                // Counts the rows already listed, so the later check holds whatever earlier tests
                // have sent through the shared fixture.
                int before = Grid(form).Rows.Count;
                // With both text boxes empty, the send must be refused with exactly this one
                // message.
                Call(form, "btnSend_Click");
                Assert.Equal(new[] { "Message Required.: Please enter the message to send." }, modals.Shown);

                form.Controls["txtApplicationNumber"].Text = "2016/01234";
                form.Controls["txtMessage"].Text = "Please confirm the renewal date.";
                Call(form, "btnSend_Click");

                // Reads the last message only, because the earlier refusal is still in Shown.
                Assert.Equal("Message Sent.: Your message has been sent.", modals.Shown.Last());
                Assert.Equal(before + 1, Grid(form).Rows.Count);
                // The new message is appended after all earlier rows, at index before.
                DataGridViewRow sent = Grid(form).Rows[before];
                Assert.Equal("Please confirm the renewal date.", sent.Cells["messageDescription"].Value);
                Assert.Equal("2016/01234", sent.Cells["applicationNumber"].Value);
                // After a successful send the message box is cleared; the application number box
                // is not checked.
                Assert.Equal("", form.Controls["txtMessage"].Text);
            }
        }

        [Fact]
        public void UsageStatisticsCountTheApplicationsSubmittedToTheOffice()
        {
            // Submits a design batch directly through the service client, so the statistics have
            // records to count.
            var ws = new CUBAApplicationWS.ApplicationServicesSoapClient();
            string pwd = GlobalVariables.userAccountPWD;
            // Starts a DS1 batch declared to hold 2 files. The BatchPKID it returns ties the two
            // uploads and the finish call to this batch.
            CUBAApplicationWS.StartUploadIO start = ws.StartBatchUpload("DS1U-1.xml", "1", pwd, "1", "1.0.0", "U-1", "DS1", "2026-01-02", "2026-01-02 10:00:00", 2, "CD", 1, GlobalVariables.servKey);
            // Uploads two records, each with the same small fixed payload and its own reference.
            foreach (string reference in new[] { "U-1-A", "U-1-B" })
                ws.UploadFile(new byte[] { 60, 97, 47, 62 }, start.BatchPKID, reference + ".xml", "260", reference, "2026-01-02 10:00:01", "1", "U-1", "DS1", "0A", "agent", "a@b.c", GlobalVariables.servKey);
            // FinishBatchUpload takes the id as an int, while StartUploadIO carries it as a
            // string.
            ws.FinishBatchUpload(int.Parse(start.BatchPKID), GlobalVariables.servKey);

            using (var modals = new Modals())
            using (var form = new frmUsageStats())
            {
                form.Show();
                // Exactly one Designs row must exist. Its count is compared with the string "2",
                // so the cell holds text.
                DataGridViewRow designs = Grid(form).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["domainName"].Value == "Designs");
                Assert.Equal("2", designs.Cells["recordCount"].Value);
                Assert.Empty(modals.Shown);
            }
        }

        [Fact]
        public void SelectedIncomingMessagesAreDeletedAtTheOffice()
        {
            // Modals is built with DialogResult.Yes, so any confirmation asked during the delete
            // is answered Yes.
            using (var modals = new Modals(DialogResult.Yes))
            {
                using (var form = new frmMessages())
                {
                    form.Show();
                    DataGridView grid = Grid(form);
                    // The fixture starts with exactly one incoming message.
                    Assert.Equal(1, grid.Rows.Count);
                    // With nothing selected, the delete must be refused with this single message.
                    grid.ClearSelection();
                    Call(form, "btnDelete_Click");
                    Assert.Equal(new[] { "No Message Selected.: Please select the messages to delete." }, modals.Shown);

                    // Selecting the one row and deleting again removes it from the grid.
                    grid.Rows[0].Selected = true;
                    Call(form, "btnDelete_Click");
                    Assert.Equal(0, grid.Rows.Count);
                }
                // A new dialog loads the list again, showing the delete reached the service and
                // not only the grid.
                using (var form = new frmMessages())
                {
                    form.Show();
                    Assert.Equal(0, Grid(form).Rows.Count);
                }
                // Earlier messages are allowed; only a message starting with Error fails the test.
                Assert.DoesNotContain(modals.Shown, shown => shown.StartsWith("Error"));
            }
        }
    }
}

/*
 * Exercises MDIParentMain's grid, delete and watched-folder handlers in e-filing mode, and
 * frmViewXML's refresh, by calling private handlers through Handler and reading controls through
 * Field. The constructor rebuilds the session a login leaves behind and deletes the e-filing
 * upload log, so each test sees only the entries it writes. Open relies on the window's Load
 * showing frmLogin, which Modals records. Rows flattens each grid row to "type status file" for
 * comparison. The last test calls the office web service directly to set up a submitted batch
 * before opening the view.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;
using TorteVik.Forms;
using Xunit;
using static TorteVik.Tests.Ui;

namespace TorteVik.Tests
{
    /// <summary>
    /// The main window's own jobs through MDIParentMain's handlers: the grid of the upload log by
    /// status and type, delete, the watched folder; and the batch view's refresh against the stand-in.
    /// </summary>
    public class MainWindowTests : IClassFixture<OfficeStandIn>
    {
        readonly CommonModules cm = new CommonModules();
        /// <summary>
        /// Full path of newXMLLogFile. xUnit builds a new instance for every test, so the file is
        /// deleted before each one.
        /// </summary>
        readonly string log;

        public MainWindowTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // As frmLogin leaves the session after agent1's login.
            GlobalVariables.userAccount = "agent1";
            GlobalVariables.userPKID = "1";
            GlobalVariables.userOrgPKID = "AG001";
            // The password is kept as its MD5 hash, the form later passed to StartBatchUpload.
            GlobalVariables.userAccountPWD = cm.GetMD5Hash("Secret#1");
            GlobalVariables.loggedIN = true;
            // E-filing mode, which the grid contents and filters below assume.
            GlobalVariables.systemMode = "efiling";
            // GetConfig folder values are joined directly to file names below, so the folders are
            // created up front.
            foreach (string folder in new[] { "uploadLogFolder", "sourceDirectory", "unsubmittedDirectory", "deletedDirectory" })
                Directory.CreateDirectory(cm.GetConfig(folder));
            log = cm.GetConfig("uploadLogFolder") + cm.GetConfig("newXMLLogFile");
            File.Delete(log);
        }

        /// <summary>
        /// A minimal batch with only a number and a count, enough to be imported and listed.
        /// </summary>
        static string Batch(string root, string batchNo) =>
            "<" + root + "><BatchDetails><BatchNumber>" + batchNo + "</BatchNumber><RecordCount>1</RecordCount></BatchDetails></" + root + ">";

        /// <summary>The main window opened as the program opens it: its Load shows the login (answered here) and fills the grid.</summary>
        static MDIParentMain Open(Modals modals)
        {
            var main = new MDIParentMain();
            main.Show();
            // No answer is given for frmLogin; Modals records its type name, and nothing else may
            // appear during Load.
            Assert.Equal(new[] { "frmLogin" }, modals.Shown);
            return main;
        }

        static string[] Rows(MDIParentMain main) =>
            Field<DataGridView>(main, "dataGridViewMain").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value + " " + r.Cells[4].Value + " " + r.Cells[1].Value).ToArray();

        [Fact]
        public void MainWindowListsTheUploadLogAndFiltersItByStatusAndType()
        {
            cm.AddNewXMLLog(log, cm.GetConfig("unsubmittedDirectory") + "tm.xml", "TM1NEWMARKS_BATCH", "M-1", "Not Submitted");
            // The D1NEWDESIGN_BATCH root is listed with type DS1, as the next assertions show.
            cm.AddNewXMLLog(log, cm.GetConfig("unsubmittedDirectory") + "ds.xml", "D1NEWDESIGN_BATCH", "M-2", "Validated");

            using (var modals = new Modals())
            using (MDIParentMain main = Open(modals))
            {
                var label = Field<Label>(main, "lblSelectStatus");
                // The label shows the current status filter and its row count.
                Assert.Equal("All (2)", label.Text);
                Assert.Equal(new[] { "TM1 Not Submitted tm.xml", "DS1 Validated ds.xml" }, Rows(main));

                Handler(main, "toSubmitToolStripButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "TM1 Not Submitted tm.xml" }, Rows(main));
                Handler(main, "toolStripButton1_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "DS1 Validated ds.xml" }, Rows(main));
                Assert.Equal("Validated (1)", label.Text);

                // Picking a type keeps the status shown.
                Field<ToolStripComboBox>(main, "toolStripComboFilter").SelectedItem = "Trade Marks";
                Assert.Empty(Rows(main));
                Assert.Equal("Validated (0)", label.Text);
                // Show all drops the status filter but keeps the type, so Trade Marks then lists
                // only tm.xml.
                Handler(main, "showAllXMLToolStripButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "TM1 Not Submitted tm.xml" }, Rows(main));
                Field<ToolStripComboBox>(main, "toolStripComboFilter").SelectedItem = "Designs";
                Assert.Equal(new[] { "DS1 Validated ds.xml" }, Rows(main));
                // Filtering raised no message box; only the login was ever shown.
                Assert.Equal(new[] { "frmLogin" }, modals.Shown);
            }
        }

        [Fact]
        public void DeleteMovesTheBatchToTheDeletedFolderAndMarksItsLogEntry()
        {
            string source = "TorteVikData/MainWindowTests/";
            Directory.CreateDirectory(source);
            File.WriteAllText(source + "del.xml", Batch("TM1NEWMARKS_BATCH", "M-3"));
            File.WriteAllText(source + "keep.xml", Batch("TM1NEWMARKS_BATCH", "M-4"));
            // Cleared first, so the check at the end proves this test moved the file.
            File.Delete(cm.GetConfig("deletedDirectory") + "del.xml");
            // Imports both source files into unsubmittedDirectory and adds their log entries,
            // which the window then lists.
            cm.GetFiles(source, cm.GetConfig("unsubmittedDirectory"));

            using (var modals = new Modals(DialogResult.Yes))
            using (MDIParentMain main = Open(modals))
            {
                var grid = Field<DataGridView>(main, "dataGridViewMain");
                // The test does not fix the grid order of the two imports, so it looks up which
                // row holds del.xml.
                int row = grid[1, 0].Value.Equals("del.xml") ? 0 : 1;
                // The right-click picks the row that the delete handler then acts on.
                Handler(main, "dataGridViewMain_CellMouseClick", null, new DataGridViewCellMouseEventArgs(1, row, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
                Handler(main, "deleteToolStripMenuItem_Click", null, EventArgs.Empty);

                Assert.Equal("CUBA Client: Are you sure you want to delete this file", modals.Shown.Last());
                Assert.Equal(new[] { "TM1 Not Submitted keep.xml" }, Rows(main));
            }
            Assert.True(File.Exists(cm.GetConfig("deletedDirectory") + "del.xml"));
            Assert.False(File.Exists(cm.GetConfig("unsubmittedDirectory") + "del.xml"));
            var doc = new XmlDocument();
            doc.Load(log);
            Assert.Equal("true", ((XmlElement)doc.SelectSingleNode("/NewXMLFiles/XMLFile[@CleanFileName='del.xml']")).GetAttribute("Deleted"));
        }

        [Fact]
        public void WatchedFolderImportsAFileDroppedIntoIt()
        {
            // Leftovers are cleared so the worker imports only this file.
            foreach (string old in Directory.GetFiles(cm.GetConfig("sourceDirectory"))) File.Delete(old);
            string dropped = cm.GetConfig("sourceDirectory") + "watched.xml";
            File.WriteAllText(dropped, Batch("TM1NEWMARKS_BATCH", "M-5"));
            File.Delete(cm.GetConfig("unsubmittedDirectory") + "watched.xml");

            using (var modals = new Modals())
            using (MDIParentMain main = Open(modals))
            {
                // What tmrNotify's tick starts when autoWatch is on.
                Handler(main, "bgWorker_DoWork", null, new DoWorkEventArgs(null));
                // Show all lists the imported Not Submitted file whatever view Load left on
                // screen.
                Handler(main, "showAllXMLToolStripButton_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { "TM1 Not Submitted watched.xml" }, Rows(main));
            }
            // The import moves the file out of the watched folder.
            Assert.False(File.Exists(dropped));
            Assert.True(File.Exists(cm.GetConfig("unsubmittedDirectory") + "watched.xml"));
        }

        [Fact]
        public void BatchViewRefreshShowsTheApplicationNumberTheOfficeGaveASubmittedApplication()
        {
            // A DS1 batch submitted as the program submits it: at the office, and split in the
            // local Submitted folder (Submitted/DS1{batch}/{batch}_1.xml).
            string batch = "M-9";
            // Same layout validation produces: Submitted/DS1{batch}/{batch}_1.xml.
            string folder = cm.GetConfig("submittedDirectory") + "DS1" + batch;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(cm.GetConfig("xmlUpdateLogFolder"));
            string file = "<D1NEWDESIGN_BATCH><BatchDetails><BatchNumber>" + batch + "</BatchNumber><RecordCount>1</RecordCount></BatchDetails>" +
                "<D1NewDesign><UniqueReference>DS-" + batch + "</UniqueReference><Articles>Chair</Articles></D1NewDesign></D1NEWDESIGN_BATCH>";
            File.WriteAllText(folder + "/" + batch + "_1.xml", file);
            var ws = new ApplicationServicesSoapClient();
            // Opens the batch at the service; the returned BatchPKID links the UploadFile and
            // FinishBatchUpload calls below.
            StartUploadIO start = ws.StartBatchUpload("ds.xml", "1", GlobalVariables.userAccountPWD, cm.GetTransCode("DS1"), "1.0.0.0", batch, "DS1", "2026-01-02", "2026-01-02 10:00:00", 1, "CD", 1, GlobalVariables.servKey);
            // Uploads the split file under the reference DS-M-9, the value the view lists in
            // column 0.
            Assert.True(ws.UploadFile(System.Text.Encoding.UTF8.GetBytes(file), start.BatchPKID, batch + "_1.xml", "240", "DS-" + batch, "2026-01-02 10:00:01", "1", batch, "DS1", "0A", "agent", "a@b.c", GlobalVariables.servKey).noError);

            using (var modals = new Modals())
            using (var view = new frmViewXML("ds.xml", "DS1", "Submitted", batch))
            {
                view.Show();
                var grid = (DataGridView)view.Controls["dataGridViewXML"];
                // When the view opens, it lists the reference, read from the local split file.
                Assert.Equal("DS-" + batch, grid[0, 0].Value);

                // The batch is finished only after the view has opened, so only the refresh can
                // have fetched the new number.
                Assert.True(ws.FinishBatchUpload(int.Parse(start.BatchPKID), GlobalVariables.servKey).noError);
                Handler(view, "dataGridViewXML_CellMouseClick", null, new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
                Handler(view, "refreshToolStripMenuItem_Click", null, EventArgs.Empty);

                // The application number has four digits, a slash and five digits.
                Assert.Matches(@"^\d{4}/\d{5}$", (string)grid[3, 0].Value);
                // The refresh completed without showing any message box.
                Assert.Empty(modals.Shown);
            }
        }
    }
}

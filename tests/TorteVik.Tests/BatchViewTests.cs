/*
 * Drives the DS1 batch view and the design detail view against XML batches written into the
 * folders named in the app settings, then checks the forms' named controls, the dialogs raised and
 * the files written. Each test first lays down its fixture: ValidatedDs1Batch for a batch that has
 * passed validation, or a single namespaced file for one not yet submitted. It then shows a form
 * so that it loads, and reads its controls. Private handlers run through the Ui helpers Handler
 * and Call, and the forms a Modals records land in its Shown list. Each test uses its own batch
 * number, so folders and output files never collide between tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using TorteVik.Forms;
using TorteVik.Forms.DesignForms;
using Xunit;
using static TorteVik.Tests.Ui;

namespace TorteVik.Tests
{
    /// <summary>The batch view (frmViewXML): a validated batch's applications, each in its detail view or printed.</summary>
    public class BatchViewTests
    {
        public BatchViewTests()
        {
            // The app settings hold relative folders, so they must resolve against the test
            // output, whatever directory the runner started in.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>A validated DS1 batch as ValidateXML leaves it: one file per design, named batch_index.</summary>
        static string ValidatedDs1Batch(string batch, params string[] articles)
        {
            // The setting is joined by plain concatenation, so it must end in a separator; batch
            // "7001" gives verifiedXMLPath + "DS17001".
            string folder = ConfigurationManager.AppSettings["verifiedXMLPath"] + "DS1" + batch;
            // Files left by an earlier run would add rows, and the two-row assertion would then
            // fail.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            // The views write extracted drawings to DSImages and printed PDFs to DSDocuments, and
            // the tests look for their output there.
            Directory.CreateDirectory(ConfigurationManager.AppSettings["DSImages"]);
            Directory.CreateDirectory(ConfigurationManager.AppSettings["DSDocuments"]);
            string png;
            // A blank 4x4 bitmap encoded as PNG gives DrawingField real image bytes that the view
            // can decode into the picture box.
            using (var bitmap = new Bitmap(4, 4))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = Convert.ToBase64String(stream.ToArray());
            }
            // Each article becomes its own file holding one design, hence RecordCount 1; articles
            // "Chair", "Table" for batch 7001 give 7001_1.xml with DS-7001-1 and 7001_2.xml with
            // DS-7001-2.
            for (int i = 0; i < articles.Length; i++)
            {
                File.WriteAllText(folder + "/" + batch + "_" + (i + 1) + ".xml",
                    "<D1NEWDESIGN_BATCH><BatchDetails><BatchNumber>" + batch + "</BatchNumber><RecordCount>1</RecordCount></BatchDetails>" +
                    "<D1NewDesign><UniqueReference>DS-" + batch + "-" + (i + 1) + "</UniqueReference>" +
                    "<APPLICANTS><APPLICANT><Name>Acme Ltd</Name><Address>1 Main Road</Address><CountryCode>ZA</CountryCode><Town>Pretoria</Town></APPLICANT></APPLICANTS>" +
                    "<DesignType>A</DesignType><Articles>" + articles[i] + "</Articles><RepresentationPages>1</RepresentationPages><NumberOfSheets>1</NumberOfSheets>" +
                    "<D6DefinitiveStatement><DefinitiveStatement>The shape.</DefinitiveStatement><DRAWINGS/></D6DefinitiveStatement><D2Register/><D4RequestToRegistrar><REQUESTS/></D4RequestToRegistrar>" +
                    "<D8Publication><Abstract>A chair.</Abstract><DisplayDrawing>true</DisplayDrawing><Drawing><DrawingFileExtension>png</DrawingFileExtension><DrawingField>" + png + "</DrawingField></Drawing></D8Publication>" +
                    "</D1NewDesign></D1NEWDESIGN_BATCH>");
            }
            return folder;
        }

        [Fact]
        public void DesignViewShowsTheApplicationWithItsUniqueNumberAndSavesItsDrawing()
        {
            // Two designs are written so the test can prove the view picks the requested one, the
            // second, and not simply the first.
            ValidatedDs1Batch("7001", "Chair", "Table");

            using (var modals = new Modals())
            using (var view = new frmD1ApplicationView("DS-7001-2", "DS1", "Validated", "7001", "ds1batch.xml"))
            {
                view.Show();

                // An empty Shown list means loading raised no dialog, such as an error message.
                Assert.Empty(modals.Shown);
                Assert.Equal("DS-7001-2", view.Controls["txtUniqueReference"].Text);
                Assert.Equal("Table", view.Controls["txtArticles"].Text);
                Assert.Equal("Acme Ltd", ((ListView)view.Controls["lvApplicants"]).Items[0].Text);
                Assert.NotNull(((PictureBox)view.Controls["picDrawing"]).Image);
                // The drawing is saved as "ds" + batch + "_" + index + ".png"; DS-7001-2 gives
                // ds7001_2.png.
                Assert.True(File.Exists(ConfigurationManager.AppSettings["DSImages"] + "ds7001_2.png"));
            }
        }

        [Fact]
        public void BatchViewListsTheApplicationsOfAValidatedBatchAndOpensTheViewOfOne()
        {
            ValidatedDs1Batch("7002", "Chair", "Table");

            using (var modals = new Modals())
            using (var form = new frmViewXML("ds1batch.xml", "DS1", "Validated", "7002"))
            {
                form.Show();
                var grid = (DataGridView)form.Controls["dataGridViewXML"];

                // One row per split file, in the folder's order.
                Assert.Equal(2, grid.Rows.Count);
                // Folder order is not fixed, so the test locates the Table row by its reference:
                // if row 0 holds DS-7002-2, table is 0 and DS-7002-1 must be in row 1.
                int table = grid[0, 0].Value.Equals("DS-7002-2") ? 0 : 1;
                Assert.Equal("DS-7002-1", grid[0, 1 - table].Value);
                Assert.Equal("Table", grid[1, table].Value);
                // Column 0 holds the unique reference, column 1 the articles and column 3 the
                // status, which reads "Waiting for user" for a validated batch.
                Assert.Equal("Waiting for user", grid[3, table].Value);

                // A double-click on the reference cell of the Table row must open exactly one
                // detail view.
                Handler(form, "dataGridViewXML_CellDoubleClick", null, new DataGridViewCellEventArgs(0, table));
                Assert.Equal(new[] { "frmD1ApplicationView" }, modals.Shown);
            }
        }

        [Fact]
        public void ViewOfANotSubmittedBatchShowsTheRightClickedApplication()
        {
            // Not yet validated, the batch is the one file of both designs, in its schema's namespace.
            string folder = ConfigurationManager.AppSettings["unsubmittedDirectory"];
            Directory.CreateDirectory(folder);
            // Both designs sit in one file, so the view must choose between them by reference, not
            // by file.
            File.WriteAllText(folder + "ds7004.xml", "<D1NEWDESIGN_BATCH xmlns='http://www.calvivan.co.za/ip/designs'><BatchDetails><BatchNumber>7004</BatchNumber><RecordCount>2</RecordCount></BatchDetails>" +
                "<D1NewDesign><UniqueReference>DS-7004-1</UniqueReference><Articles>Chair</Articles></D1NewDesign>" +
                "<D1NewDesign><UniqueReference>DS-7004-2</UniqueReference><Articles>Table</Articles></D1NewDesign></D1NEWDESIGN_BATCH>");
            // The Answer callback fills this from the detail view while it is open, so the value
            // survives after the forms are disposed.
            string shown = null;

            using (new Modals(Answer(new Dictionary<Type, Action<Form>> { [typeof(frmD1ApplicationView)] = f => shown = f.Controls["txtArticles"].Text })))
            using (var form = new frmViewXML("ds7004.xml", "DS1", "Not Submitted", "7004"))
            {
                form.Show();
                var grid = (DataGridView)form.Controls["dataGridViewXML"];
                Assert.Equal("DS-7004-1", grid[0, 0].Value);
                // The hidden columns that log matching and the detail views read: batch, type, file.
                Assert.Equal(new object[] { "7004", "DS1", folder + "ds7004.xml" }, new[] { grid[4, 1].Value, grid[5, 1].Value, grid[6, 1].Value });
                // The right-click on row 0 selects that row, and the View menu item then opens the
                // design in it.
                Handler(form, "dataGridViewXML_CellMouseClick", null,
                    new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
                Call(form, "toolStripMenuItemView_Click");
            }
            Assert.Equal("Chair", shown);
        }

        [Fact]
        public void PrintWritesThePdfOfTheRightClickedApplication()
        {
            ValidatedDs1Batch("7003", "Chair", "Table");
            // The PDF is named batch_index; the Table design, 7003_2, is the one right-clicked.
            // Deleting any old copy makes the later read prove that this run wrote it.
            string pdf = ConfigurationManager.AppSettings["DSDocuments"] + "7003_2.pdf";
            File.Delete(pdf);

            using (var modals = new Modals())
            using (var form = new frmViewXML("ds1batch.xml", "DS1", "Validated", "7003"))
            {
                form.Show();
                var grid = (DataGridView)form.Controls["dataGridViewXML"];
                // As above, the Table row is found by its reference because the row order is not
                // fixed.
                int table = grid[0, 0].Value.Equals("DS-7003-2") ? 0 : 1;
                Handler(form, "dataGridViewXML_CellMouseClick", null,
                    new DataGridViewCellMouseEventArgs(0, table, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
                try
                {
                    Handler(form, "printToolStripMenuItem_Click", null, EventArgs.Empty);
                }
                catch (TargetInvocationException e) when (e.InnerException is Win32Exception && e.InnerException.StackTrace.Contains("Process.Start"))
                {
                    // The handler ends by opening the PDF with Process.Start and does not catch its
                    // failure. Mono 6.8 here never hands a document to xdg-open ("Access denied"),
                    // so only that last step is let through; the PDF is already written.
                }

                // No dialog may appear, so the print succeeded without an error message.
                Assert.Empty(modals.Shown);
            }
            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            Assert.True(reader.NumberOfPages > 1);
            // A PDF content stream writes text as literal strings in parentheses, so the article
            // name appears as "(Table)" in page 1.
            Assert.Contains("(Table)", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1)));
            // The D8 drawing, saved under the file's own name and loaded from its full path.
            Assert.Contains("/Subtype/Image", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf)));
        }
    }
}

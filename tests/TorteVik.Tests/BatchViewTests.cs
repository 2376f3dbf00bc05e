using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using TorteVik.Forms.DesignForms;
using Xunit;

namespace TorteVik.Tests
{
    /// <summary>The batch view: one application of a validated batch in its detail view.</summary>
    public class BatchViewTests
    {
        public BatchViewTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>A validated DS1 batch as ValidateXML leaves it: one file per design, named batch_index.</summary>
        static string ValidatedDs1Batch(string batch, params string[] articles)
        {
            string folder = ConfigurationManager.AppSettings["verifiedXMLPath"] + "DS1" + batch;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(ConfigurationManager.AppSettings["DSImages"]);
            Directory.CreateDirectory(ConfigurationManager.AppSettings["DSDocuments"]);
            string png;
            using (var bitmap = new Bitmap(4, 4))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = Convert.ToBase64String(stream.ToArray());
            }
            for (int i = 0; i < articles.Length; i++)
            {
                File.WriteAllText(folder + "/" + batch + "_" + (i + 1) + ".xml",
                    "<D1NEWDESIGN_BATCH><BatchDetails><BatchNumber>" + batch + "</BatchNumber><RecordCount>1</RecordCount></BatchDetails>" +
                    "<D1NewDesign><UniqueReference>DS-" + batch + "-" + (i + 1) + "</UniqueReference>" +
                    "<APPLICANTS><APPLICANT><Name>Acme Ltd</Name><Address>1 Main Road</Address><CountryCode>ZA</CountryCode><Town>Pretoria</Town></APPLICANT></APPLICANTS>" +
                    "<DesignType>A</DesignType><Articles>" + articles[i] + "</Articles><RepresentationPages>1</RepresentationPages><NumberOfSheets>1</NumberOfSheets>" +
                    "<D6DefinitiveStatement><DefinitiveStatement>The shape.</DefinitiveStatement><DRAWINGS/></D6DefinitiveStatement><D2Register/><D4RequestToRegistrar><REQUESTS/></D4RequestToRegistrar>" +
                    "<D8Publication><Abstract>A chair.</Abstract><Drawing><DrawingFileExtension>png</DrawingFileExtension><DrawingField>" + png + "</DrawingField></Drawing></D8Publication>" +
                    "</D1NewDesign></D1NEWDESIGN_BATCH>");
            }
            return folder;
        }

        [Fact]
        public void DesignViewShowsTheApplicationWithItsUniqueNumberAndSavesItsDrawing()
        {
            ValidatedDs1Batch("7001", "Chair", "Table");

            using (var modals = new Modals())
            using (var view = new frmD1ApplicationView("DS-7001-2", "DS1", "Validated", "7001", "ds1batch.xml"))
            {
                view.Show();

                Assert.Empty(modals.Shown);
                Assert.Equal("DS-7001-2", view.Controls["txtUniqueReference"].Text);
                Assert.Equal("Table", view.Controls["txtArticles"].Text);
                Assert.Equal("Acme Ltd", ((ListView)view.Controls["lvApplicants"]).Items[0].Text);
                Assert.NotNull(((PictureBox)view.Controls["picDrawing"]).Image);
                Assert.True(File.Exists(ConfigurationManager.AppSettings["DSImages"] + "ds7001_2.png"));
            }
        }
    }
}

using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TorteVik.Classes;
using TorteVik.Forms.TrademarkForms;
using Xunit;

namespace TorteVik.Tests
{
    /// <summary>
    /// The trade mark readers (batch view rows, one application as an object with its drawing, the
    /// submission's cost reference), the P1C grid reader, the P10, D10, P05 and D05 prints, the TM5 drawing and the TM1 detail view.
    /// </summary>
    public class TrademarkTests
    {
        /// <summary>
        /// Applicant and address-for-service block shared by the split files; the TM1 test expects
        /// this applicant as the first applicant and this agent as the address for service.
        /// </summary>
        const string Applicant = "<APPLICANTS><APPLICANT><Name>Acme Ltd</Name><Address>1 Main Road</Address><CountryCode>ZA</CountryCode><Town>Pretoria</Town></APPLICANT></APPLICANTS>" +
            "<ADDRESSFORSERVICE><Name>Agents Inc</Name><Address>2 Side Street</Address><CountryCode>ZA</CountryCode></ADDRESSFORSERVICE>";

        /// <summary>
        /// Relative configured folders resolve against the test binaries' folder, and the image,
        /// document and log folders are created up front for the readers and printers to write
        /// into.
        /// </summary>
        public TrademarkTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            foreach (string folder in new[] { "TMImages", "TMDocuments", "PTDocuments", "DSDocuments", "errorLogPath" })
            {
                Directory.CreateDirectory(ConfigurationManager.AppSettings[folder]);
            }
        }

        /// <summary>A small PNG made here, base64 as the split writes DrawingField.</summary>
        static string Png()
        {
            // A 6 x 4 bitmap with one red pixel; the width of 6 is checked on the saved drawing,
            // and the 6 x 4 proportions fix the printed height.
            using (var bitmap = new Bitmap(6, 4))
            using (var stream = new MemoryStream())
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// A split single-application file of a validated batch, where the program keeps it:
        /// Validated/{type}{batch}/{batch}_{index}.xml.
        /// </summary>
        static string Split(string type, string batch, int index, string root, string details, string application)
        {
            // Folder name is the type code plus the batch number, for example "TM1" and "7001"
            // give "TM17001".
            string folder = Path.Combine(ConfigurationManager.AppSettings["verifiedXMLPath"], type + batch);
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, batch + "_" + index + ".xml");
            // Batch details always hold the batch number and a record count of 1, followed by any
            // extra details the caller passes.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><" + root + "><BatchDetails><BatchNumber>" + batch + "</BatchNumber><RecordCount>1</RecordCount>" +
                details + "</BatchDetails>" + application + "</" + root + ">");
            return path;
        }

        static string TM1(string batch, int index, string reference, string denomination)
        {
            // The estimated batch cost of 590.00 is what the cost reference is expected to return
            // as the file cost.
            return Split("TM1", batch, index, "TM1NEWMARKS_BATCH", "<EstimatedBatchCost>590.00</EstimatedBatchCost>",
                "<TM1Application><UniqueReference>" + reference + "</UniqueReference><InternationalClassificationNumber>25</InternationalClassificationNumber>" +
                "<GoodsAndServices>Clothing</GoodsAndServices><Denomination>" + denomination + "</Denomination><DisplayDevice>1</DisplayDevice>" +
                "<DRAWING><DrawingFileExtension>.png</DrawingFileExtension><DrawingField>" + Png() + "</DrawingField></DRAWING>" +
                "<Nature>G</Nature><Endorsement></Endorsement><GPANumber></GPANumber><PreserveCase>0</PreserveCase><RequestSeries>0</RequestSeries><SeriesKey></SeriesKey>" +
                "<ASSOCIATIONS><AssociationNumber>2001/00001</AssociationNumber></ASSOCIATIONS>" + Applicant + "</TM1Application>");
        }

        [Fact]
        public void TradeMarkFilesReadIntoRowsObjectsWithTheirDrawingAndCostReferencesAndTheTm5DeviceMarkPrintsItsDrawing()
        {
            string tm1File = TM1("7001", 0, "TM-7001-A", "ZEBRA");
            // This TM5 batch states a cost of 9999, and the cost reference is expected to return
            // that batch cost unchanged.
            string tm5File = Split("TM5", "7002", 0, "TM5RENEW_RESTORE_BATCH", "<EstimatedBatchCost>9999</EstimatedBatchCost>",
                "<TM5RenewRestore><ApplicationNumber>1999/01234</ApplicationNumber><UseOfficeData>0</UseOfficeData><InternationalClassificationNumber>9</InternationalClassificationNumber>" +
                "<Denomination>OKAPI</Denomination><DisplayDevice>1</DisplayDevice><DRAWING><DrawingFileExtension>png</DrawingFileExtension><DrawingField>" + Png() + "</DrawingField></DRAWING>" +
                "<ExpiryDate>2024-01-31</ExpiryDate><FEES_PAYABLE><RenewalFees>1</RenewalFees><EstimatedRenewalFees>260.50</EstimatedRenewalFees>" +
                "<AdditionalFees>0</AdditionalFees><EstimatedAdditionalFees>100</EstimatedAdditionalFees><RestorationFees>true</RestorationFees><EstimatedRestorationFees>50</EstimatedRestorationFees></FEES_PAYABLE>" +
                Applicant + "</TM5RenewRestore>");
            var tm = new Trademarks();

            DataRow tm1Row = tm.TM1Read(tm1File).Table.Rows[0];
            DataRow tm5Row = tm.TM5Read(tm5File).Table.Rows[0];
            TM1NewMarksObject tm1 = tm.TM1ReadObject(tm1File, "7001_0");
            TM5RestoreRenewObject tm5 = tm.TM5ReadObject(tm5File, "7002_0");
            TMCostRefObject tm1Cost = tm.GetTM1CostReference(tm1File);
            TMCostRefObject tm5Cost = tm.GetTM5CostReference(tm5File);

            // Row columns are reference or number, denomination, class, "Pending", batch number
            // and type code.
            Assert.Equal(new object[] { "TM-7001-A", "ZEBRA", "25", "Pending", "7001", "TM1" }, tm1Row.ItemArray);
            Assert.Equal(new object[] { "1999/01234", "OKAPI", "9", "Pending", "7002", "TM5" }, tm5Row.ItemArray);
            Assert.Equal("Acme Ltd", tm1.applicant[0].name);
            Assert.Equal("2001/00001", tm1.association[0].association);
            Assert.Equal("Agents Inc", tm5.addressForService.name);
            foreach (DrawingObject drawing in new[] { tm1.drawing, tm5.drawing })
            {
                Assert.True(File.Exists(drawing.imageURL), drawing.imageURL);
                Assert.Equal(6, drawing.imageWidth);
            }
            // The drawing is written to the TMImages folder as "tm" plus the file id plus the
            // stored extension, ".png" for this file.
            Assert.Equal(Path.GetFullPath(ConfigurationManager.AppSettings["TMImages"] + "tm7001_0.png"), tm1.drawing.imageURL);
            Assert.Equal(("TM-7001-A", "590.00"), (tm1Cost.uniqueReference, tm1Cost.fileCost));
            Assert.Equal(("1999/01234", "9999"), (tm5Cost.uniqueReference, tm5Cost.fileCost));
            // The device mark prints its drawing in the mark's box, the longer side of this 6 x 4
            // drawing fitted to 100 points.
            string tm5Pdf = new CreateTM5PDF().GenerateTM5PDF(tm5, "7002_0").documentURL;
            Assert.Contains("/Subtype/Image", File.ReadAllText(tm5Pdf));
            using (var reader = new iTextSharp.text.pdf.PdfReader(tm5Pdf))
                Assert.Matches(@"\b100 0 0 66\.6\d* [\d.]+ [\d.]+ cm\s*/\w+ Do", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1)));
            // A drawing that can't be read fails the print and leaves no temporary file open, so
            // the print can be made again.
            string drawingFile = tm5.drawing.imageURL;
            // Pointing at a file that doesn't exist must fail the print and leave no T-suffixed
            // temporary PDF, so the later print with the real drawing succeeds.
            tm5.drawing.imageURL = drawingFile + ".missing";
            Assert.False(new CreateTM5PDF().GenerateTM5PDF(tm5, "7002_0").noError);
            Assert.False(File.Exists(ConfigurationManager.AppSettings["TMDocuments"] + "7002_0T.pdf"));
            tm5.drawing.imageURL = drawingFile;
            Assert.True(new CreateTM5PDF().GenerateTM5PDF(tm5, "7002_0").noError);
        }

        [Fact]
        public void CompletePatentBatchGivesRowsAndAnUnreadableFileIsLoggedAsTheOtherReadersDo()
        {
            // Two classifications, A 01 B and H 04 L, are expected to be joined as "A01B;H04L" in
            // the row.
            string p1c = Split("P1C", "7003", 0, "P1COMPLETE_BATCH", "",
                "<P1NewComplete><UniqueReference>P-7003-1</UniqueReference><Title>Widget</Title><P2Register><IPC>" +
                "<InternationalClassificationNumber><Section>A</Section><Class>01</Class><SubClass>B</SubClass></InternationalClassificationNumber>" +
                "<InternationalClassificationNumber><Section>H</Section><Class>04</Class><SubClass>L</SubClass></InternationalClassificationNumber>" +
                "</IPC></P2Register></P1NewComplete>");
            // The application element is cut off, so the file isn't well-formed XML.
            string broken = Split("TM1", "7004", 0, "TM1NEWMARKS_BATCH", "", "<TM1Application><UniqueReference>cut");
            string log = ConfigurationManager.AppSettings["errorLogPath"] + ConfigurationManager.AppSettings["errorLogFile"];
            // The log is deleted first so the assertions below see only this test's entries.
            File.Delete(log);
            var tm = new Trademarks();

            Assert.Equal(new object[] { "P-7003-1", "Widget", "A01B;H04L", "Pending", "7003", "P1C" }, new Patents().P1CRead(p1c).Table.Rows[0].ItemArray);
            // Row readers return null on a broken file, while object and cost readers return
            // objects with empty strings.
            Assert.Null(tm.TM1Read(broken));
            Assert.Null(new Patents().P1CRead(broken));
            Assert.Equal("", tm.TM1ReadObject(broken, "7004_0").uniqueReference);
            Assert.Equal("", tm.GetTM5CostReference(broken).fileCost);
            string logged = File.ReadAllText(log);
            Assert.Contains("TM1Read", logged);
            Assert.Contains("P1CRead", logged);
            Assert.Contains("GetTM5CostReference", logged);
        }

        [Fact]
        public void RenewalOfAPatentReadFromItsFilePrintsToAPdfWithPages()
        {
            // Two fee items for years 4 and 5 at 120 and 130; the print must show the total 250.00
            // and the years as "4, 5".
            string p10File = Split("P10", "7005", 0, "P10RENEW_RESTORE_BATCH", "",
                "<P10RenewRestore><ApplicationNumber>2010/00077</ApplicationNumber><UniqueReference>P10-7005</UniqueReference><Title>Widget</Title>" +
                "<FEES_PAYABLE><FEES_ITEM><RenewalYear>4</RenewalYear><RenewalFees>1</RenewalFees><EstimatedRenewalFees>120</EstimatedRenewalFees></FEES_ITEM>" +
                "<FEES_ITEM><RenewalYear>5</RenewalYear><RenewalFees>1</RenewalFees><EstimatedRenewalFees>130</EstimatedRenewalFees></FEES_ITEM></FEES_PAYABLE>" +
                Applicant + "</P10RenewRestore>");

            P10RestoreRenewObject p10 = new Patents().P10ReadObject(p10File, "7005_0");
            PDFGenerationResponse pdf = new CreateP10PDF().GenerateP10PDF(p10, "7005_0");

            Assert.True(pdf.noError, pdf.errorMessage);
            var reader = new iTextSharp.text.pdf.PdfReader(pdf.documentURL);
            Assert.True(reader.NumberOfPages >= 1);
            // Page content bytes are decoded as Windows-1252 so that text in the content stream
            // can be searched.
            string page = System.Text.Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
            Assert.Contains("250.00", page);
            Assert.Contains("4, 5", page);
            reader.Close();
        }

        /// <summary>The content of a printed form's first page.</summary>
        static string FirstPage(PDFGenerationResponse pdf)
        {
            // Fails the test with the generator's own message when printing didn't succeed.
            Assert.True(pdf.noError, pdf.errorMessage);
            var reader = new iTextSharp.text.pdf.PdfReader(pdf.documentURL);
            string page = System.Text.Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
            reader.Close();
            return page;
        }

        [Fact]
        public void RenewalOfADesignKeepsItsYearAndTypeAndItAndLateLodgementsPrintWithTheirReferencesToTheirKindsFolders()
        {
            // Two attachments with a power of attorney first; only the second attachment's type
            // changes between the P05 and D05 files.
            Func<string, string> attachments = second => "<RECORDATTACHEMENTS><RECORDATTACHMENT><FileDescription>Power of attorney</FileDescription><FileType>POA</FileType><FileExtension>pdf</FileExtension></RECORDATTACHMENT>" +
                "<RECORDATTACHMENT><FileDescription>Second</FileDescription><FileType>" + second + "</FileType><FileExtension>pdf</FileExtension></RECORDATTACHMENT></RECORDATTACHEMENTS>";
            string p05File = Split("P05", "7008", 0, "P5LATELODGEMENT_BATCH", "",
                "<P5LateLodgement><ApplicationNumber>2010/00077</ApplicationNumber><UniqueReference>LL-P05</UniqueReference>" + Applicant + attachments("DRW") + "</P5LateLodgement>");
            // An older, longer PDF of the same name is replaced whole, not overwritten from the start.
            File.WriteAllBytes(ConfigurationManager.AppSettings["PTDocuments"] + "7008_0.pdf", new byte[4000000]);
            PDFGenerationResponse p05 = new CreateP5PDF().GenerateP5PDF(new Patents().P5ReadObject(p05File, "7008_0"), "7008_0");
            string p05Page = FirstPage(p05);
            Assert.Contains("(LL-P05)", p05Page);
            // Two attachments, one a drawing, tick the formal drawings once.
            Assert.Equal(1, Regex.Matches(p05Page, @"\( X\)").Count);
            Assert.EndsWith("%%EOF\n", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(p05.documentURL)));
            Assert.StartsWith(ConfigurationManager.AppSettings["PTDocuments"], p05.documentURL);
            string d05File = Split("D05", "7009", 0, "D5LATELODGEMENT_BATCH", "",
                "<D5LateLodgement><ApplicationNumber>A2015/00088</ApplicationNumber><UniqueReference>LL-D05</UniqueReference>" + Applicant + attachments("D8P") + "</D5LateLodgement>");
            string d05Page = FirstPage(new CreateD5PDF().GenerateD5PDF(new Designs().D5ReadObject(d05File, "7009_0"), "7009_0"));
            Assert.Contains("(LL-D05)", d05Page);
            // The publication particulars (items 2 and 3) are ticked once each.
            Assert.Equal(2, Regex.Matches(d05Page, @"\( X\)").Count);

            string d10File = Split("D10", "7007", 0, "D10RENEW_RESTORE_BATCH", "",
                "<D10RenewRestore><ApplicationNumber>A2015/00088</ApplicationNumber><UniqueReference>RN-D10</UniqueReference><DesignType>F</DesignType>" +
                "<FEES_PAYABLE><FEES_ITEM><RenewalYear>6</RenewalYear><RestorationFees>1</RestorationFees><EstimatedRestorationFees>50</EstimatedRestorationFees></FEES_ITEM>" +
                "<FEES_ITEM><RenewalYear>6</RenewalYear><RenewalFees>1</RenewalFees><EstimatedRenewalFees>140</EstimatedRenewalFees></FEES_ITEM></FEES_PAYABLE>" +
                Applicant + "</D10RenewRestore>");

            D10RestoreRenewObject d10 = new Designs().D10ReadObject(d10File, "7007_0");

            Assert.Equal("F", d10.designType);
            Assert.Equal("6", d10.feesPayable[0].renewalYear);
            PDFGenerationResponse d10Pdf = new CreateD10PDF().GenerateD10PDF(d10, "7007_0");
            Assert.Contains("(RN-D10)", FirstPage(d10Pdf));
            // The renewal fee is the renewal entry's, though the restoration entry comes first.
            Assert.Contains("R140 in respect of a renewal fee", FirstPage(d10Pdf));
            // Design prints go to the DSDocuments folder, just as the P05 print went to
            // PTDocuments.
            Assert.StartsWith(ConfigurationManager.AppSettings["DSDocuments"], d10Pdf.documentURL);
        }

        [Fact]
        public void TM1ViewShowsTheApplicationOfItsUniqueNumberWithItsDrawing()
        {
            // Two applications in the same batch; the view is opened by the second one's unique
            // reference and must show its denomination and drawing.
            TM1("7006", 0, "TM-7006-A", "FIRST");
            TM1("7006", 1, "TM-7006-B", "SECOND");

            using (var view = new frmTM1View("TM-7006-B", "TM1", "Validated", "7006", "batch7006.xml"))
            {
                Assert.Equal("SECOND", view.Controls.Find("txtDenomination", true)[0].Text);
                Assert.NotNull(((PictureBox)view.Controls.Find("picDrawing", true)[0]).Image);
            }
        }
    }
}

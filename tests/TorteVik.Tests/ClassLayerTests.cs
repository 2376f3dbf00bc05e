using System.Configuration;
using System.IO;
using TorteVik.Classes;
using Xunit;

namespace TorteVik.Tests
{
    /// <summary>The class layer as the program joins it: schema validation and the design and copyright PDF generators.</summary>
    public class ClassLayerTests
    {
        /// <summary>
        /// Target namespace of the test schema; both instances declare it as their default
        /// namespace, so every element is qualified, as elementFormDefault='qualified' demands.
        /// </summary>
        const string Ns = "http://tests/batch";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from the assembly folder
        /// whatever an earlier test left as the current directory.
        /// </summary>
        public ClassLayerTests()
        {
            // The settings hold folders relative to the test output, as the program's do to its own.
            Directory.SetCurrentDirectory(System.AppDomain.CurrentDomain.BaseDirectory);
        }

        static string Write(string name, string text)
        {
            // Every call writes into the same folder, so a fixed name overwrites the file from an
            // earlier run instead of adding to it.
            Directory.CreateDirectory("TestOutput");
            // A full path is returned so that readers given it later do not depend on the current
            // directory.
            string path = Path.GetFullPath(Path.Combine("TestOutput", name));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ValidateXmlAcceptsAKeptSchemaAndRefusesABrokenOneWithItsMessage()
        {
            // Minimal schema: BATCH must hold BatchNumber (string) and then RecordCount (int), in
            // that order.
            string xsd = Write("batch.xsd",
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='" + Ns + "' xmlns='" + Ns + "' elementFormDefault='qualified'>" +
                "<xs:element name='BATCH'><xs:complexType><xs:sequence>" +
                "<xs:element name='BatchNumber' type='xs:string'/><xs:element name='RecordCount' type='xs:int'/>" +
                "</xs:sequence></xs:complexType></xs:element></xs:schema>");
            string good = Write("good.xml", "<BATCH xmlns='" + Ns + "'><BatchNumber>B1</BatchNumber><RecordCount>2</RecordCount></BATCH>");
            // Differs from good only in RecordCount: "two" is not an xs:int, so the one error the
            // validator can report concerns that element.
            string bad = Write("bad.xml", "<BATCH xmlns='" + Ns + "'><BatchNumber>B1</BatchNumber><RecordCount>two</RecordCount></BATCH>");

            var validator = new ValidateXML();
            XMLValidationErrorObject ok = validator.validateXml(good, Ns, xsd);
            XMLValidationErrorObject refused = validator.validateXml(bad, Ns, xsd);

            // The validator's message becomes the assertion text, so a wrongly refused good file
            // shows why it was refused.
            Assert.True(ok.valStatus, ok.errorMessage);
            Assert.False(refused.valStatus);
            // The refusal must carry the schema's message, which names the element at fault.
            Assert.Contains("RecordCount", refused.errorMessage);
        }

        [Fact]
        public void DesignReadFromABatchPrintsToAPdfWithPages()
        {
            // One design record with the sections the reader and generator go through; DRAWINGS,
            // REQUESTS, D2Register and D8Publication are left empty so the output rests on the
            // text fields alone.
            string batch = Write("ds1.xml",
                "<D1NEWDESIGN_BATCH><BatchDetails><BatchNumber>DS-7</BatchNumber><UserAccount>agent</UserAccount></BatchDetails>" +
                "<D1NewDesign><UniqueReference>DS-7-1</UniqueReference>" +
                "<APPLICANTS><APPLICANT><Name>Acme Ltd</Name><Address>1 Main Road</Address><CountryCode>ZA</CountryCode><Town>Pretoria</Town></APPLICANT></APPLICANTS>" +
                "<DesignType>A</DesignType><Articles>Chair</Articles><RepresentationPages>1</RepresentationPages><NumberOfSheets>1</NumberOfSheets>" +
                "<ADDRESSFORSERVICE><Name>Agents Inc</Name><Address>2 Side Street</Address><CountryCode>ZA</CountryCode></ADDRESSFORSERVICE>" +
                "<D6DefinitiveLodged>true</D6DefinitiveLodged><D6DefinitiveStatement><DefinitiveStatement>The shape of the chair.</DefinitiveStatement><DRAWINGS/></D6DefinitiveStatement><D2Register/><D4RequestToRegistrar><REQUESTS/></D4RequestToRegistrar><D8Publication/>" +
                "</D1NewDesign></D1NEWDESIGN_BATCH>");
            // The generator writes to these configured folders, and they must already exist before
            // it runs.
            Directory.CreateDirectory(ConfigurationManager.AppSettings["DSDocuments"]);
            Directory.CreateDirectory(ConfigurationManager.AppSettings["DSImages"]);

            // DS-7-1 selects the record by its UniqueReference; the same value names the PDF.
            D1NewDesignObject design = new Designs().D1ReadObject(batch, "DS-7-1");
            PDFGenerationResponse pdf = new CreateDS1PDF().GenerateDS1PDF(design, "DS-7-1");

            Assert.Equal("Acme Ltd", design.applicant[0].name);
            Assert.True(pdf.noError, pdf.errorMessage);
            // documentURL must be a path that PdfReader can open; more than one page shows that
            // more than a cover was written.
            var reader = new iTextSharp.text.pdf.PdfReader(pdf.documentURL);
            Assert.True(reader.NumberOfPages > 1);
        }

        [Fact]
        public void CopyrightOfATitleWithNoPlayersPrintsToAPdf()
        {
            // AUTHORNAMES and PLAYERNAMES are present but empty: the no-players case named by the
            // test, with only one producer and one director.
            string file = Write("rf1.xml",
                "<RF1APPLICATIONS_BATCH><BatchDetails><BatchNumber>RF-7</BatchNumber><UserAccount>agent</UserAccount></BatchDetails>" +
                "<RF1NewCopyright><UniqueReference>RF-7-1</UniqueReference><MainTitleName>Harbour</MainTitleName>" +
                "<TITLES><TITLE><TitleName>Harbour</TitleName><AUTHORNAMES/><PRODUCERNAMES><ProducerName>Jo Producer</ProducerName></PRODUCERNAMES>" +
                "<DIRECTORNAMES><DirectorName>Al Director</DirectorName></DIRECTORNAMES><PLAYERNAMES/><FIRSTPUBLICATION/><MAKING/></TITLE></TITLES>" +
                "<APPLICANTS><APPLICANT><Name>Acme Ltd</Name><Address>1 Main Road</Address><CountryCode>ZA</CountryCode></APPLICANT></APPLICANTS>" +
                "<RF3PublicationLodged>1</RF3PublicationLodged><RF3Publication/></RF1NewCopyright></RF1APPLICATIONS_BATCH>");
            Directory.CreateDirectory(ConfigurationManager.AppSettings["CPDocuments"]);

            // The object read from the file goes straight to the generator, so a reader failure
            // also fails this test.
            PDFGenerationResponse pdf = new CreateRF1PDF().GenerateRF1PDF(new Copyright().RF1ReadObject(file), "RF-7-1");

            Assert.True(pdf.noError, pdf.errorMessage);
            Assert.True(File.Exists(pdf.documentURL), pdf.documentURL);
        }
    }
}

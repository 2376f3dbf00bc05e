/*
 * Checks the schemas, fees and country names that ship with the program, through the same calls
 * the program uses. CommonModules.GetSchemaSpaceURI maps a form type to its namespace
 * ("namespace") and its schema location ("uri"). Batch writes a one-record file under that
 * namespace, and Validate passes the file and both values to ValidateXML. Every file gets a fresh
 * GUID name, so files from different tests and loop passes never collide.
 */
using System;
using System.IO;
using TorteVik.Classes;
using Xunit;

namespace TorteVik.Tests
{
    /// <summary>The schemas, reference data and settings that ship with the program, as the code reads them.</summary>
    public class DataTests
    {
        readonly CommonModules cm = new CommonModules();
        readonly ValidateXML validator = new ValidateXML();

        public DataTests()
        {
            // Schemas and reference data are found through paths relative to the assembly folder,
            // and TestOutput is created there before Batch writes into it.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory("TestOutput");
        }

        /// <summary>A batch of one record in the namespace and under the root of its type's schema.</summary>
        string Batch(string type, string root, string details, string record)
        {
            // The "N" format gives 32 hex digits without dashes, so each call gets its own file
            // name.
            string path = Path.GetFullPath(Path.Combine("TestOutput", type + Guid.NewGuid().ToString("N") + ".xml"));
            // The namespace is set as the root's default, so the unprefixed details and record
            // inherit it and are checked against the type's schema.
            File.WriteAllText(path, "<" + root + " xmlns='" + cm.GetSchemaSpaceURI(type, "namespace") + "'>" + details + record + "</" + root + ">");
            return path;
        }

        /// <summary>
        /// A complete BatchDetails block; the missing-element test strips RecordCount from it to
        /// break the schema on purpose.
        /// </summary>
        const string Details = "<BatchDetails><BatchNumber>B1</BatchNumber><UniqueCode>U1</UniqueCode><UserAccount>agent1</UserAccount>" +
            "<RecordCount>1</RecordCount><EstimatedBatchCost>590</EstimatedBatchCost><PaymentMethod>Account</PaymentMethod><CreationDate>2026-12-01</CreationDate></BatchDetails>";

        XMLValidationErrorObject Validate(string type, string file) =>
            validator.validateXml(file, cm.GetSchemaSpaceURI(type, "namespace"), cm.GetSchemaSpaceURI(type, "uri"));

        [Fact]
        public void EveryFormTypesBatchPassesItsSchema()
        {
            // Each row gives type, batch root, record element and key element, plus, optionally,
            // the sections that type's schema requires.
            var types = new[]
            {
                new[] { "TM1", "TM1NEWMARKS_BATCH", "TM1Application", "UniqueReference" },
                new[] { "TM5", "TM5RENEW_RESTORE_BATCH", "TM5RenewRestore", "ApplicationNumber" },
                new[] { "TMA", "TMADVERTISEMENT_BATCH", "TMAdvertisement", "ApplicationNumber" },
                new[] { "P1C", "P1COMPLETE_BATCH", "P1NewComplete", "UniqueReference", "<APPLICANTS/><P2Register><IPC/><INVENTORS/></P2Register>" },
                new[] { "P1P", "P1PROVISIONAL_BATCH", "P1NewProvisional", "UniqueReference", "<APPLICANTS/><P2Register><INVENTORS/></P2Register>" },
                new[] { "PCT", "P25PCT_BATCH", "P25NewPCT", "UniqueReference", "<APPLICANTS/><P2Register><IPC/><INVENTORS/></P2Register>" },
                new[] { "P10", "P10RENEW_RESTORE_BATCH", "P10RenewRestore", "ApplicationNumber" },
                new[] { "P05", "P5LATELODGEMENT_BATCH", "P5LateLodgement", "ApplicationNumber", "<APPLICANTS/><RECORDATTACHEMENTS/>" },
                new[] { "DS1", "D1NEWDESIGN_BATCH", "D1NewDesign", "UniqueReference", "<APPLICANTS/><RepresentationPages>1</RepresentationPages><D2Register/><D6DefinitiveStatement/>" },
                new[] { "D10", "D10RENEW_RESTORE_BATCH", "D10RenewRestore", "ApplicationNumber" },
                new[] { "D05", "D5LATELODGEMENT_BATCH", "D5LateLodgement", "ApplicationNumber", "<APPLICANTS/><RECORDATTACHEMENTS/>" },
                new[] { "RF1", "RF1APPLICATIONS_BATCH", "RF1NewCopyright", "UniqueReference", "<TITLES><TITLE><AUTHORNAMES/><PRODUCERNAMES/><DIRECTORNAMES/><PLAYERNAMES/><FIRSTPUBLICATION/><MAKING/></TITLE></TITLES><APPLICANTS/><RF3Publication/>" },
            };
            foreach (string[] t in types)
            {
                // The key uses the year/five-digit form, e.g. 2026/00001, as the UniqueReference
                // or ApplicationNumber.
                string key = "<" + t[3] + ">2026/00001</" + t[3] + ">";
                // The record is built from the key and any required sections, so a bare record of
                // a type without extras must pass as it is.
                XMLValidationErrorObject result = Validate(t[0], Batch(t[0], t[1], Details, "<" + t[2] + ">" + key + (t.Length > 4 ? t[4] : "") + "</" + t[2] + ">"));
                Assert.True(result.valStatus, t[0] + ": " + result.errorMessage);
                // The sections the type's PDF generator reads without a check are required.
                if (t.Length > 4) Assert.False(Validate(t[0], Batch(t[0], t[1], Details, "<" + t[2] + ">" + key + "</" + t[2] + ">")).valStatus, t[0]);
            }
        }

        [Fact]
        public void ABatchThatBreaksItsSchemaFailsWithTheSchemasMessage()
        {
            // Details without RecordCount: the schema must refuse the file and name the missing
            // element.
            XMLValidationErrorObject missing = Validate("TM1", Batch("TM1", "TM1NEWMARKS_BATCH", Details.Replace("<RecordCount>1</RecordCount>", ""), "<TM1Application><UniqueReference>R1</UniqueReference></TM1Application>"));
            // Record and details change places, so D1NewDesign appears where BatchDetails is
            // expected and the message must name it.
            XMLValidationErrorObject misplaced = Validate("DS1", Batch("DS1", "D1NEWDESIGN_BATCH", "<D1NewDesign><UniqueReference>R1</UniqueReference></D1NewDesign>", Details));

            Assert.False(missing.valStatus);
            Assert.Contains("RecordCount", missing.errorMessage);
            Assert.False(misplaced.valStatus);
            Assert.Contains("D1NewDesign", misplaced.errorMessage);
        }

        [Fact]
        public void FeesAndCountryNamesComeFromTheShippedReferenceData()
        {
            // DS1 fee code "a" costs 260 per record, so three records give 3 × 260 = 780.
            Assert.Equal(3 * 260.0, cm.BatchCost("DS1", "a", 3));
            Assert.Equal(90.0, cm.BatchCost("P05", "P5", 1));
            // An unknown fee code gives a cost of 0, not an error.
            Assert.Equal(0.0, cm.BatchCost("DS1", "z", 1));
            // A lower-case country code still finds its name.
            Assert.Equal("South Africa", cm.GetCountryName("za"));
        }
    }
}

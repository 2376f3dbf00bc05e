using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TorteVik.Classes;
using TorteVik.Forms;
using Xunit;

namespace TorteVik.Tests
{
    /// <summary>The main window's list dialogs that read local files: the code lists and the error log.</summary>
    public class CodeListDialogTests
    {
        public CodeListDialogTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        static DataGridView Grid(Form form) => form.Controls.OfType<DataGridView>().Single();

        [Fact]
        public void EachCodeListDialogShowsEveryEntryOfItsFile()
        {
            var dialogs = new (Func<Form> open, string setting)[]
            {
                (() => new frmCountryCodes(), "cubaCountries"),
                (() => new frmIPCCodes(), "cubaIPC"),
                (() => new frmDocumentTypes(), "cubaDocumentTypes"),
                (() => new frmP4TypeCodes(), "cubaRequestCodes"),
            };
            using (var modals = new Modals())
            {
                foreach (var (open, setting) in dialogs)
                {
                    XElement[] entries = XDocument.Load(Path.GetDirectoryName(Application.ExecutablePath) + ConfigurationManager.AppSettings[setting]).Root.Elements().ToArray();
                    using (Form form = open())
                    {
                        form.Show();
                        Assert.NotEmpty(entries);
                        Assert.Equal(entries.Length, Grid(form).Rows.Count);
                        Assert.Equal(entries.Last().Attributes().First().Value, Grid(form).Rows[entries.Length - 1].Cells[0].Value);
                    }
                }
                Assert.Empty(modals.Shown);
            }
        }

        [Fact]
        public void ErrorLogDialogListsWhatAddErrorLogWroteAndNothingWhenThereIsNoLog()
        {
            var cm = new CommonModules();
            string folder = cm.GetConfig(LocalFolders.errorLogPath.ToString());
            string log = folder + cm.GetConfig(XMLFileNames.errorLogFile.ToString());
            Directory.CreateDirectory(folder);
            File.Delete(log);
            using (var modals = new Modals())
            {
                using (var form = new frmErrorLogs())
                {
                    form.Show();
                    Assert.Equal(0, Grid(form).Rows.Count);
                }
                cm.AddErrorLog(log, "batch1.xml", "TM1", "Schema error one");
                cm.AddErrorLog(log, "batch2.xml", "P1C", "Schema error two");
                using (var form = new frmErrorLogs())
                {
                    form.Show();
                    DataGridViewRowCollection rows = Grid(form).Rows;
                    Assert.Equal(2, rows.Count);
                    Assert.Equal("batch2.xml", rows[1].Cells["colFileName"].Value);
                    Assert.Equal("P1C", rows[1].Cells["colFileType"].Value);
                    Assert.Equal("Schema error two", rows[1].Cells["colDescription"].Value);
                }
                Assert.Empty(modals.Shown);
            }
        }
    }
}

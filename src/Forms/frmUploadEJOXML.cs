using TorteVik.Classes;

namespace TorteVik.Forms
{
    /// <summary>
    /// frmUploadXML for e-journal batch XML: the files are logged in the e-journal upload log and
    /// moved to the e-journal Not Submitted folder by CommonModules.GetFilesEJO.
    /// </summary>
    public partial class frmUploadEJOXML : frmUploadXML
    {
        public frmUploadEJOXML()
        {
            InitializeComponent();
        }

        protected override void ImportFolder(string sourceFolder)
        {
            cm.GetFilesEJO(sourceFolder, cm.GetConfig(LocalFolders.unsubmittedEJODirectory.ToString()));
        }
    }
}

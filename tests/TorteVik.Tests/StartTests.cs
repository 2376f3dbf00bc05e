/*
 * Signs in through frmLogin as a user does, against the OfficeStandIn fixture. It then checks the
 * session values the program keeps in GlobalVariables, the user log it writes and the data folders
 * it creates. The form's private handler is invoked by reflection with the text boxes filled, and
 * the error label is read back afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TorteVik.Classes;
using TorteVik.Forms;
using Xunit;
using static TorteVik.Tests.Ui;

namespace TorteVik.Tests
{
    /// <summary>The login that starts the program, through frmLogin's own handler against the office stand-in.</summary>
    public class StartTests : IClassFixture<OfficeStandIn>
    {
        /// <summary>
        /// GlobalVariables are static and outlive each test, so the session is cleared first;
        /// otherwise a login from an earlier test could make a refused login look accepted.
        /// </summary>
        public StartTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            GlobalVariables.userAccount = null;
            GlobalVariables.userPKID = null;
            GlobalVariables.userAccountPWD = null;
            GlobalVariables.loggedIN = false;
        }

        // Fills in the form and presses Login, as the user does; returns what the form then shows.
        static string LogIn(string user, string password, Modals modals)
        {
            using (var form = new frmLogin())
            {
                Field<TextBox>(form, "txtUsername").Text = user;
                Field<TextBox>(form, "txtPassword").Text = password;
                // The handler is private, so it is called by reflection with a null sender and
                // empty EventArgs.
                typeof(frmLogin).GetMethod("btnLogin_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                // Any dialog the handler opened would be recorded in modals. The test requires
                // none, so every outcome must show in the label.
                Assert.Empty(modals.Shown);
                return Field<Label>(form, "lblErrorMessage").Text;
            }
        }

        [Fact]
        public void AcceptedLoginStartsTheSessionRecordsTheUserAndMakesTheFolders()
        {
            // Removing TorteVikData first means the folder checks below prove that this login
            // created them.
            if (Directory.Exists("TorteVikData")) Directory.Delete("TorteVikData", true);

            using (var modals = new Modals())
                LogIn("agent1", "Secret#1", modals);

            Assert.True(GlobalVariables.loggedIN);
            Assert.Equal("agent1", GlobalVariables.userAccount);
            Assert.Equal("1", GlobalVariables.userPKID);
            // userOrgPKID is expected to hold the agent code AG001, not the numeric userPKID.
            Assert.Equal("AG001", GlobalVariables.userOrgPKID);
            Assert.Equal(new CommonModules().GetMD5Hash("Secret#1"), GlobalVariables.userAccountPWD);

            var log = new XmlDocument();
            log.Load("TorteVikData/Logs/UserLog.xml");
            XmlElement record = (XmlElement)log.SelectSingleNode("/UserSettings/UserRecord[@UserName='agent1']");
            // The log record must store the same MD5 hash the session holds, never the plain
            // password.
            Assert.Equal(GlobalVariables.userAccountPWD, record.GetAttribute("UserPassword"));
            Assert.Equal("1", record.GetAttribute("UID"));
            foreach (string folder in new[] { "Source", "NotSubmitted", "Validated", "Submitted", "EJournal/NotSubmitted", "Images/TM" })
                Assert.True(Directory.Exists("TorteVikData/" + folder), folder);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheOfficesMessageAndTheUserCanTryAgain()
        {
            using (var modals = new Modals())
            {
                // Each try probes the server first; two refusals must not use up the connections
                // the third try needs.
                for (int i = 0; i < 2; i++)
                {
                    string shown = LogIn("agent1", "secret#1", modals);
                    Assert.NotEqual("", shown);
                    // Neither empty nor the waiting text, so the handler finished and replaced
                    // that text with the office's refusal.
                    Assert.NotEqual("Please wait......", shown);
                    Assert.False(GlobalVariables.loggedIN);
                    Assert.Null(GlobalVariables.userAccount);
                }

                // The third try uses the right password and must still succeed after the two
                // refusals.
                LogIn("agent1", "Secret#1", modals);
                Assert.True(GlobalVariables.loggedIN);
            }
        }
    }
}

/*
 * Starts the office server program from the repository's stubs folder once per test class, on port
 * 8731 with a private copy of its state folder, and drives the program's SOAP clients against it.
 * OfficeStandIn copies the state, launches the process and blocks until it prints ready. Its
 * Dispose kills the process, drops pooled connections and deletes the copy. ServiceTests signs in
 * at the start of each test, because the batch calls need the userPKID that sign-in returns. It
 * then follows the start, upload and finish order of a batch and checks what the service reports
 * before and after finishing.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using TorteVik.Classes;
using TorteVik.CUBAApplicationWS;
using TorteVik.EJournalApplicationWS;
using Xunit;

namespace TorteVik.Tests
{
    /// <summary>
    /// Runs the office stand-in (stubs/OfficeStandIn) on 127.0.0.1:8731, where the program's settings
    /// point, on a copy of stubs/state in a temp folder, and stops it after the test class.
    /// </summary>
    public sealed class OfficeStandIn : IDisposable
    {
        /// <summary>
        /// Named with a fresh GUID, so every fixture instance works on its own copy and File.Copy
        /// never meets an existing file.
        /// </summary>
        public readonly string State = Path.Combine(Path.GetTempPath(), "office-state-" + Guid.NewGuid().ToString("N"));
        readonly Process process;

        public OfficeStandIn()
        {
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')); // tests/TorteVik.Tests/bin/<Configuration>/net48
            // From net48, five Parent steps pass the configuration folder, bin, TorteVik.Tests and
            // tests, and land on the repository root. The executable is then looked up under the
            // same configuration name, so a Debug test run starts a Debug build.
            string root = output.Parent.Parent.Parent.Parent.Parent.FullName;
            string exe = Path.Combine(root, "stubs", "OfficeStandIn", "bin", output.Parent.Name, "net48", "OfficeStandIn.exe");
            // The state is copied before the process starts, so the process works on a throwaway
            // folder instead of stubs/state itself.
            Copy(Path.Combine(root, "stubs", "state"), State);

            // Under Mono the exe is run through the mono command, with its quoted path placed
            // ahead of the other arguments.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // The state path is quoted because the temp folder may contain spaces; the port must
            // match the address the program's settings point to.
            string arguments = "\"" + State + "\" 8731";
            // Both streams are redirected: standard output is read for the ready line below, and
            // standard error only for the failure message.
            process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Blocks until the process prints ready, skipping any other lines, so no test calls
            // the port before the process has reported ready.
            for (string line = process.StandardOutput.ReadLine(); line != "ready"; line = process.StandardOutput.ReadLine())
            {
                // A null line means standard output closed, which happens when the process ended
                // without becoming ready. The temp copy is then removed and the process's error
                // output becomes part of the exception.
                if (line != null) continue;
                Directory.Delete(State, true);
                throw new InvalidOperationException("The office stand-in did not start (is another one on port 8731?): " + process.StandardError.ReadToEnd());
            }
        }

        /// <summary>
        /// Recursive copy: files first, then each subfolder into a same-named folder under the
        /// target, which is created at every level.
        /// </summary>
        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            // The process is waited for before the state folder is deleted, so the delete does not
            // race the exiting process.
            process.Kill();
            process.WaitForExit();
            // Else Mono's clients keep the killed stand-in's connections and hang on the next one's.
            System.Net.ServicePointManager.FindServicePoint(new Uri("http://127.0.0.1:8731/")).CloseConnectionGroup("");
            Directory.Delete(State, true);
        }
    }

    /// <summary>The office's services through the program's own client classes, as its callers use them.</summary>
    public class ServiceTests : IClassFixture<OfficeStandIn>
    {
        readonly CommonModules cm = new CommonModules();

        public ServiceTests()
        {
            // xUnit builds a new instance for every test, so each test starts with the current
            // directory at the output folder, where the program's relative paths resolve.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        // The sign-in as frmLogin's btnLogin_Click makes it.
        userProfileResult Login(string password)
        {
            // The endpoint address comes from the webServiceURL app setting and is applied to the
            // named endpoint configuration.
            var ws = new ApplicationServicesSoapClient("ApplicationServicesSoap", ConfigurationManager.AppSettings["webServiceURL"]);
            // The password goes to the service only as its MD5 hash, made by the program's own
            // GetMD5Hash; the user name is always agent1.
            return ws.SSO_UserLoginNEW("agent1", cm.GetMD5Hash(password), GlobalVariables.servKey);
        }

        [Fact]
        public void LoginPassesTheVersionGateAndAcceptsTheRightPasswordOnly()
        {
            var ws = new ApplicationServicesSoapClient("ApplicationServicesSoap", ConfigurationManager.AppSettings["webServiceURL"]);
            // The update check must echo the program's own version number, and the connection
            // probe must answer OK, before any sign-in is tried.
            Assert.Equal(cm.GetCurrentCUBAVersion(), ws.CheckCUBAUpdates(cm.GetCurrentCUBAVersion()).versionNumber);
            Assert.Equal("OK", cm.CheckConnection(cm.GetConfig(wsURLs.webServiceURL.ToString())));

            userProfileResult accepted = Login("Secret#1");
            // The refused password differs only in the case of its first letter, so acceptance
            // must depend on the exact letters.
            userProfileResult refused = Login("secret#1");

            Assert.True(accepted.noError, accepted.errorMessage);
            // The accepted profile is the one the copied state holds for agent1: userPKID 1 and
            // agent code AG001.
            Assert.Equal(1, accepted.userProfile.userPKID);
            Assert.Equal("AG001", accepted.userProfile.agentCode);
            Assert.False(refused.noError);
            Assert.NotEqual("", refused.errorMessage);
        }

        [Fact]
        public void SubmittedBatchIsNumberedAndReportedBack()
        {
            // Sign-in comes first only to obtain the userPKID that every batch call takes, as text
            // or as int.
            string userPKID = Login("Secret#1").userProfile.userPKID.ToString();
            // Without arguments the client takes its endpoint from the configuration file alone.
            var ws = new ApplicationServicesSoapClient();
            // 3 MiB of pseudo-random bytes from the fixed seed 7, so every run uploads identical
            // content.
            byte[] file = new byte[3 * 1024 * 1024];
            new Random(7).NextBytes(file);

            // Order matters: StartBatchUpload returns the BatchPKID that UploadFile and
            // FinishBatchUpload then need, and FinishBatchUpload takes it parsed to int.
            StartUploadIO start = ws.StartBatchUpload("TM1B-9.xml", userPKID, cm.GetMD5Hash("Secret#1"), "1", "1.0.0.0", "B-9", "TM1", "2026-01-02", "2026-01-02 10:00:00", 1, "CD", 1, GlobalVariables.servKey);
            Assert.True(start.noError, start.ErrorMessage);
            // Before finishing, the existence check answers "0"; after FinishBatchUpload the same
            // call must answer "1".
            Assert.Equal("0", ws.CheckBatchExistence("B-9", "TM1B-9.xml", userPKID, "1", GlobalVariables.servKey).stringValue);
            operationResponse upload = ws.UploadFile(file, start.BatchPKID, "TM1B-9_0.xml", "590", "REF-1", "2026-01-02 10:00:01", "1", "B-9", "TM1", "0A", "agent", "a@b.c", GlobalVariables.servKey);
            Assert.True(upload.noError, upload.errorMessage);
            // Before finishing, the application's status is "12"; after finishing, it must match
            // four digits, a slash and five digits.
            Assert.Equal("12", ws.GetSingleApplicationStatus("B-9", int.Parse(userPKID), "REF-1", GlobalVariables.servKey).stringValue);
            Assert.True(ws.FinishBatchUpload(int.Parse(start.BatchPKID), GlobalVariables.servKey).noError);

            Assert.Equal("2", ws.GetBatchStatus("B-9", int.Parse(userPKID), GlobalVariables.servKey).stringValue);
            Assert.Matches(@"^\d{4}/\d{5}$", ws.GetSingleApplicationStatus("B-9", int.Parse(userPKID), "REF-1", GlobalVariables.servKey).stringValue);
            Assert.Equal("1", ws.CheckBatchExistence("B-9", "TM1B-9.xml", userPKID, "1", GlobalVariables.servKey).stringValue);
            // A start carrying the hash of a wrong password is refused, even for a batch name not
            // used before.
            Assert.False(ws.StartBatchUpload("x.xml", userPKID, cm.GetMD5Hash("wrong"), "1", "1.0.0.0", "B-10", "TM1", "", "", 1, "CD", 1, GlobalVariables.servKey).noError);
        }

        [Fact]
        public void EJournalBatchIsUploadedAndCountedAsSubmitted()
        {
            string userPKID = Login("Secret#1").userProfile.userPKID.ToString();
            var ws = new ApplicationServicesEJOSoapClient();

            // The EJournal client takes its transaction code from GetTransCodeEJO for PTA, where
            // the trade mark batch passed "1".
            StartUploadIOEJO start = ws.StartBatchUpload("PTA-3.xml", userPKID, cm.GetMD5Hash("Secret#1"), cm.GetTransCodeEJO("PTA"), "1.0.0.0", "J-3", "PTA", "2026-01-02", "2026-01-02 10:00:00", 1, "CD", 1, GlobalVariables.servKey);
            Assert.True(start.noError, start.ErrorMessage);
            // A four-byte payload is enough here; the fourth and fifth string arguments stay
            // empty.
            operationResponseEJO upload = ws.UploadFile(new byte[] { 60, 97, 47, 62 }, start.BatchPKID, "PTA-3_0.xml", "", "", "2026-01-02 10:00:01", "1", "J-3", "PTA", userPKID, "agent1", "AG001", GlobalVariables.servKey);
            Assert.True(upload.noError, upload.errorMessage);
            Assert.True(ws.FinishBatchUpload(int.Parse(start.BatchPKID), GlobalVariables.servKey).noError);

            // After finishing, the existence check must report "1", which is what counts the batch
            // as submitted.
            Assert.Equal("1", ws.CheckBatchExistence("J-3", "PTA-3.xml", userPKID, "1", GlobalVariables.servKey).stringValue);
        }
    }
}

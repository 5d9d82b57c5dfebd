// Starts the stand-in servers (stubs/Servers, built before the tests) for the app's tests, on the ports the app's
// code names: 80 for http://rapid-server.example/ and 444 for https://submit.example:444/ (both pointed at this
// machine by stubs/Servers/setup-machine.sh, which also makes the certificate), and stops them at the end.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using SoldeMex.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoldeMex.Tests
{
    /// <summary>
    /// Unlike ServerFixture, this one uses fixed ports, so only one server can run at a time.
    /// Because the fixed ports and the process-wide environment variables are shared, the assembly
    /// attribute turns off parallel test runs.
    /// </summary>
    public class AppFixture : IDisposable
    {
        /// <summary>
        /// The server is given the certificate and key from this folder for its HTTPS port.
        /// </summary>
        public const string CertDir = "/var/lib/soldemex-standin";
        /// <summary>
        /// Found by climbing from the test folder, as in ServerFixture. AppTest.Finger uses it to
        /// find the asset images.
        /// </summary>
        public readonly string RepoDir;
        readonly Process m_oServer;
        readonly StringBuilder m_oOutput = new StringBuilder();

        public AppFixture()
        {
            string sTestDir = Path.GetDirectoryName(new Uri(typeof(AppFixture).Assembly.CodeBase).LocalPath);
            RepoDir = sTestDir;
            while (!File.Exists(Path.Combine(RepoDir, "SoldeMex.sln")))
                RepoDir = Path.GetDirectoryName(RepoDir) ?? throw new InvalidOperationException("SoldeMex.sln not found above " + sTestDir);
            // The configuration folder is taken from the test assembly's path, so the server is
            // built under the same configuration name as the tests.
            string sServer = Path.Combine(RepoDir, "stubs", "Servers", "bin", new DirectoryInfo(sTestDir).Parent.Name, "net10.0", "Servers.dll");
            // Checked before starting: if a server were already answering, the wait below would
            // succeed at once and the tests would talk to that server instead.
            if (Answers())
                throw new InvalidOperationException("A server already answers at http://rapid-server.example/: stop it before the tests.");
            m_oServer = new Process();
            m_oServer.StartInfo = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet",
                "\"" + sServer + "\" --http 80 --https 444 --cert " + CertDir + "/submit.example.crt --key " + CertDir + "/submit.example.key")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName(sServer),
            };
            m_oServer.OutputDataReceived += (s, e) => { lock (m_oOutput) m_oOutput.AppendLine(e.Data); };
            m_oServer.ErrorDataReceived += (s, e) => { lock (m_oOutput) m_oOutput.AppendLine(e.Data); };
            m_oServer.Start();
            m_oServer.BeginOutputReadLine();
            m_oServer.BeginErrorReadLine();
            var oWatch = Stopwatch.StartNew();
            // Polls every 200 ms. Whether the process exits or 60 s pass, the same exception is
            // thrown, carrying the captured output.
            while (!Answers())
            {
                if (m_oServer.HasExited || oWatch.Elapsed > TimeSpan.FromSeconds(60))
                    throw new InvalidOperationException("The stand-in server did not start:\n" + Output());
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// HttpWebRequest throws WebException on an error status, so only a successful response
        /// counts. Unlike ServerFixture's wait, an HTTP error here means "not answering".
        /// </summary>
        static bool Answers()
        {
            try
            {
                var oRequest = (HttpWebRequest)WebRequest.Create("http://rapid-server.example/MUGRemoteServer/MUGRemoteService.asmx");
                oRequest.Timeout = 2000;
                using (oRequest.GetResponse())
                    return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Public, so tests can show the server's log.
        /// </summary>
        public string Output()
        {
            lock (m_oOutput)
                return m_oOutput.ToString();
        }

        /// <summary>
        /// Kills a server that is still running and waits up to 10 s. An InvalidOperationException
        /// from a process that is already gone is ignored, so Dispose always runs.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (!m_oServer.HasExited)
                {
                    m_oServer.Kill();
                    m_oServer.WaitForExit(10000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            m_oServer.Dispose();
        }
    }

    /// <summary>
    /// Classes marked [Collection("App")] share one AppFixture, and so one server.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>Each test gets a phone with an empty app data folder; the app is started by the test.</summary>
    [Collection("App")]
    public abstract class AppTest : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets a fresh DataDir and Phone
        /// while sharing Server.
        /// </summary>
        protected readonly AppFixture Server;
        protected readonly string DataDir;
        protected readonly Phone Phone;

        protected AppTest(AppFixture server)
        {
            Server = server;
            // The "N" format gives 32 hex digits without hyphens, so each test has its own folder
            // under the temp path.
            DataDir = Path.Combine(Path.GetTempPath(), "soldemex-test-" + Guid.NewGuid().ToString("N"));
            Phone = new Phone(DataDir);
        }

        /// <summary>Runs the commands in turn and returns the screen after the last one.</summary>
        protected string Do(params string[] commands)
        {
            // With no commands the loop does not run and null is returned.
            string sScreen = null;
            foreach (string sCommand in commands)
                sScreen = Phone.Do(sCommand);
            return sScreen;
        }

        /// <summary>The image the stand-in scanner delivers: one of the app's assets, or null for none.</summary>
        protected void Finger(string assetName)
        {
            // Sets a process-wide variable; a null assetName removes it, leaving no image.
            Environment.SetEnvironmentVariable("SOLDEMEX_FINGER",
                assetName == null ? null : Path.Combine(Server.RepoDir, "002_SoldeMex", "Assets", assetName));
        }

        /// <summary>
        /// The phone is disposed first, then the finger variable is cleared, so no later test
        /// inherits it.
        /// </summary>
        public virtual void Dispose()
        {
            Phone.Dispose();
            Environment.SetEnvironmentVariable("SOLDEMEX_FINGER", null);
            // Only IOException is ignored, so a folder that is still in use does not fail the
            // test.
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }
    }
}

// Starts the stand-in servers (stubs/Servers, built before the tests) on a free loopback port for the tests of the
// collection "Server", waits until the FPS service answers, and stops the server when the tests are done.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace FPS.Tests
{
    /// <summary>
    /// xUnit builds one instance of this class for the whole "Server" collection, so the
    /// constructor starts one server process that every test class in the collection shares, and
    /// Dispose ends it once after the last of them has run.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// The nearest folder, going up from the test assembly's folder, that holds SoldeMex.sln.
        /// </summary>
        public readonly string RepoDir;
        /// <summary>
        /// The port in this URL is chosen once, in the constructor, and stays the same for the
        /// fixture's lifetime; the server process listens on that same port.
        /// </summary>
        public readonly string FpsUrl;
        /// <summary>The server's data folder (standin-data.json, prints/, photos/) beside the built server.</summary>
        public readonly string DataDir;
        readonly Process m_oServer;
        /// <summary>
        /// The output and error handlers run on other threads, so every read and write of this
        /// builder takes a lock on it. Its text is only used in the exceptions thrown when startup
        /// fails.
        /// </summary>
        readonly StringBuilder m_oOutput = new StringBuilder ();

        public ServerFixture ()
        {
            // The test assembly is in tests/FPS.Tests/bin/<Configuration>/net48; the server is built with the same configuration.
            string sTestDir = Path.GetDirectoryName (new Uri (typeof (ServerFixture).Assembly.CodeBase).LocalPath);
            // Climbs one parent folder at a time. At the filesystem root, GetDirectoryName returns
            // null and the throw ends the loop.
            RepoDir = sTestDir;
            while (!File.Exists (Path.Combine (RepoDir, "SoldeMex.sln")))
                RepoDir = Path.GetDirectoryName (RepoDir) ?? throw new InvalidOperationException ("SoldeMex.sln not found above " + sTestDir);
            // The configuration is the parent of the framework folder. For
            // tests/FPS.Tests/bin/Debug/net48 it is "Debug", so the server is looked for under
            // stubs/Servers/bin/Debug/net10.0.
            string sConfig = new DirectoryInfo (sTestDir).Parent.Name;
            string sServer = Path.Combine (RepoDir, "stubs", "Servers", "bin", sConfig, "net10.0", "Servers.dll");
            // Checking here gives a clear message; otherwise a missing build would only show up
            // later as the process exiting during the wait.
            if (!File.Exists (sServer))
                throw new FileNotFoundException ("The stand-in server is not built", sServer);

            // Only the path is worked out here; the folder is neither created nor checked.
            DataDir = Path.Combine (Path.GetDirectoryName (sServer), "data");
            // The port goes to the server through --http and is also built into FpsUrl, so both
            // must use this one value.
            int iPort = FreePort ();
            FpsUrl = "http://127.0.0.1:" + iPort + "/fps/fps.asmx";
            m_oServer = new Process ();
            // Uses the dotnet executable named by DOTNET_HOST_PATH when that variable is set, and
            // otherwise "dotnet" found on PATH. The dll path is quoted so spaces in it survive.
            m_oServer.StartInfo = new ProcessStartInfo (Environment.GetEnvironmentVariable ("DOTNET_HOST_PATH") ?? "dotnet",
                                                        "\"" + sServer + "\" --http " + iPort)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName (sServer),
            };
            // The handlers are attached before Start. When a stream ends, e.Data is null, which
            // adds an empty line.
            m_oServer.OutputDataReceived += (s, e) => { lock (m_oOutput) m_oOutput.AppendLine (e.Data); };
            m_oServer.ErrorDataReceived += (s, e) => { lock (m_oOutput) m_oOutput.AppendLine (e.Data); };
            m_oServer.Start ();
            // Reading both streams asynchronously keeps the child process from blocking on a full
            // pipe.
            m_oServer.BeginOutputReadLine ();
            m_oServer.BeginErrorReadLine ();
            // The constructor returns only after the server has answered, so no test runs while
            // the port still refuses connections.
            WaitUntilAnswering ();
        }

        public clsFPS Client () => new clsFPS (FpsUrl, 30000);

        public static int FreePort ()
        {
            // Port 0 lets the OS pick an unused loopback port. The listener is stopped at once so
            // the server can bind that port.
            var oListener = new TcpListener (IPAddress.Loopback, 0);
            oListener.Start ();
            int iPort = ((IPEndPoint) oListener.LocalEndpoint).Port;
            oListener.Stop ();
            return iPort;
        }

        /// <summary>
        /// Polls every 200 ms, with 2 s allowed per request. It returns on any HTTP response and
        /// keeps retrying connection failures until 60 s have passed in total.
        /// </summary>
        void WaitUntilAnswering ()
        {
            var oWatch = Stopwatch.StartNew ();
            while (true)
            {
                // Checked first, so a server that crashed is reported with its exit code and
                // output at once instead of after the full 60 s.
                if (m_oServer.HasExited)
                    throw new InvalidOperationException ("The stand-in server exited (" + m_oServer.ExitCode + "):\n" + Output ());
                try
                {
                    var oRequest = (HttpWebRequest) WebRequest.Create (FpsUrl);
                    oRequest.Timeout = 2000;
                    using (oRequest.GetResponse ())
                        return;
                }
                catch (WebException oEx) when (oEx.Response != null)
                {
                    // An error status still proves the server is listening; closing the response
                    // frees the connection.
                    oEx.Response.Close ();
                    return; // any HTTP answer means it is listening
                }
                catch (WebException)
                {
                    // The elapsed time is measured from the first attempt, so the 60 s cover every
                    // retry and its sleeps together.
                    if (oWatch.Elapsed > TimeSpan.FromSeconds (60))
                        throw new TimeoutException ("The stand-in server did not answer at " + FpsUrl + ":\n" + Output ());
                    Thread.Sleep (200);
                }
            }
        }

        string Output ()
        {
            lock (m_oOutput)
                return m_oOutput.ToString ();
        }

        /// <summary>
        /// If the server is still running, it is killed and given up to 10 s to exit.
        /// InvalidOperationException from HasExited or Kill is ignored, so the Process object is
        /// always disposed.
        /// </summary>
        public void Dispose ()
        {
            try
            {
                if (!m_oServer.HasExited)
                {
                    m_oServer.Kill ();
                    m_oServer.WaitForExit (10000);
                }
            }
            catch (InvalidOperationException)
            {
                // already gone
            }
            m_oServer.Dispose ();
        }
    }

    /// <summary>
    /// Binds the name "Server" to ServerFixture, so the classes marked [Collection("Server")]
    /// receive the same instance.
    /// </summary>
    [CollectionDefinition ("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}

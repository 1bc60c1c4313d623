/*
 * Brings up the web application once for the WebApp collection. It finds the solution folder,
 * reserves three loopback ports and copies src into a temporary folder. It writes a connection
 * file there that points at the first port, runs start.sh with all three ports and the data
 * scripts, then polls Login.aspx for up to three minutes. If no answer comes, it gathers the run
 * logs, cleans up and throws. Dispose runs the script's stop and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Starts the web application as start.sh does, on free loopback ports and from a copy of src/
    /// whose Logon.dbc points at its own SQL stand-in (db/schema.sql and every Data/*.sql in name
    /// order); waits until Login.aspx answers (the first request compiles the pages) and stops it
    /// all on Dispose.
    /// </summary>
    public sealed class WebAppFixture : IDisposable
    {
        /// <summary>
        /// The folder name is unique per instance. It is internal so tests can read the
        /// application's log file inside it.
        /// </summary>
        internal readonly string folder = Path.Combine(Path.GetTempPath(), "webapp-" + Guid.NewGuid().ToString("N"));

        public WebAppFixture()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "WebReports.sln")))
            {
                Root = Path.GetDirectoryName(Root.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Port 0 makes the OS pick a free port. All three listeners start before any stops, so
            // the ports differ. They are released so start.sh's services can bind them: index 0 is
            // SQL, 1 is FastCGI, 2 is HTTP.
            TcpListener[] probes = Enumerable.Range(0, 3).Select(i => new TcpListener(IPAddress.Loopback, 0)).ToArray();
            Array.ForEach(probes, p => p.Start());
            int[] ports = probes.Select(p => ((IPEndPoint)p.LocalEndpoint).Port).ToArray();
            Array.ForEach(probes, p => p.Stop());

            string app = Path.Combine(folder, "app");
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "src"), "*", SearchOption.AllDirectories))
            {
                // The 4 skips the separator plus "src": with Root "/r", the file
                // "/r/src/App_Data/x" becomes app + "/App_Data/x".
                string copy = app + file.Substring(Root.Length + 4);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            File.WriteAllLines(Path.Combine(app, "App_Data", "Logon.dbc"), new[] { "Server=127.0.0.1", "Port=" + ports[0], "Database=ILLData", "User=webreports", "Password=webreports" });
            Url = "http://127.0.0.1:" + ports[2] + "/";
            // Ordinal ordering runs the data scripts by their numeric prefixes.
            Script("", "APP_DIR", app, "SQL_PORT", ports[0].ToString(), "FASTCGI_PORT", ports[1].ToString(), "HTTP_PORT", ports[2].ToString(),
                "DATA_SCRIPTS", string.Join(" ", Directory.GetFiles(Path.Combine(Root, "tests", "WebReports.Tests", "Data"), "*.sql").OrderBy(f => f, StringComparer.Ordinal)));

            using (HttpClient client = new HttpClient())
            {
                // Retries every half second. A refused connection surfaces from Result as an
                // AggregateException, and a non-success status simply loops again.
                for (DateTime end = DateTime.Now.AddMinutes(3); DateTime.Now < end; Thread.Sleep(500))
                {
                    try
                    {
                        if (client.GetAsync(Url + "Login.aspx").Result.IsSuccessStatusCode)
                        {
                            return;
                        }
                    }
                    catch (AggregateException)
                    {
                    }
                }
            }
            string log = string.Join("\n", Directory.GetFiles(Path.Combine(folder, "run"), "*.log").Select(File.ReadAllText));
            // The constructor throws, so no caller gets the fixture to dispose; it stops the
            // script and removes the folder itself.
            Dispose();
            throw new InvalidOperationException("The web application did not answer: " + log);
        }

        /// <summary>The folder holding WebReports.sln.</summary>
        public string Root { get; }

        /// <summary>The application's address, ending in a slash.</summary>
        public string Url { get; }

        public void Dispose()
        {
            // Stopping first lets the running processes release files before the folder is
            // deleted.
            Script("stop");
            Directory.Delete(folder, true);
        }

        /// <summary>Runs start.sh with the argument and RUN_DIR plus the given name, value pairs set.</summary>
        private void Script(string argument, params string[] environment)
        {
            // The script path is quoted so a Root containing spaces still works.
            ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "start.sh") + "\" " + argument) { UseShellExecute = false };
            start.EnvironmentVariables["RUN_DIR"] = Path.Combine(folder, "run");
            for (int i = 0; i < environment.Length; i += 2)
            {
                start.EnvironmentVariables[environment[i]] = environment[i + 1];
            }
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
            }
        }
    }

    /// <summary>
    /// Every class in the "WebApp" collection shares one WebAppFixture instance, and xUnit does not
    /// run those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("WebApp")]
    public class WebAppCollection : ICollectionFixture<WebAppFixture>
    {
    }
}

/*
 * Starts one database server process for the test run and points the application's settings at it.
 * The constructor finds the solution folder, builds the server project with dotnet and picks a
 * free port. It launches the built dll with the port, a database file and the scripts, then waits
 * for its ready line. Only then does it write the logon file, so Settings never points at a server
 * that failed to start. Dispose stops the process before removing the folder that holds the
 * database.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using RalbeTec.Configuration;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Builds and starts the SQL Server stand-in on a free loopback port with db/schema.sql and every
    /// tests/WebReports.Tests/Data/*.sql (in name order), and points Settings at it through a
    /// logon file. The process is killed on Dispose.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        /// <summary>
        /// A unique temporary folder, so two fixtures never share a database or logon file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "webreports-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        public DatabaseFixture()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            // If no ancestor holds the solution file, GetDirectoryName ends up returning null and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(Root, "WebReports.sln")))
            {
                // TrimEnd drops the trailing separator that BaseDirectory ends with, so
                // GetDirectoryName returns the parent rather than the same folder.
                Root = Path.GetDirectoryName(Root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string project = Path.Combine(Root, "stubs", "SqlServer");
            using (Process build = Start("build \"" + project + "\" -nologo -v q"))
            {
                // Output is read to the end before waiting, so a full output pipe cannot stall the
                // build.
                string output = build.StandardOutput.ReadToEnd();
                build.WaitForExit();
                if (build.ExitCode != 0)
                {
                    throw new InvalidOperationException("Building the SQL Server stand-in failed: " + output);
                }
            }
            // Schema first, then data scripts sorted ordinally, so numeric prefixes such as 30-
            // and 60- decide the load order.
            string[] scripts = new[] { Path.Combine(Root, "db", "schema.sql") }
                .Concat(Directory.GetFiles(Path.Combine(Root, "tests", "WebReports.Tests", "Data"), "*.sql").OrderBy(f => f, StringComparer.Ordinal)).ToArray();
            // Binding to port 0 lets the operating system pick a free port, which is read and then
            // released for the server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Directory.CreateDirectory(folder);
            // Arguments are the built dll, the port, the database file path and then every script
            // path, each path quoted.
            process = Start(string.Format("\"{0}\" {1} \"{2}\" \"{3}\"", Path.Combine(project, "bin", "Debug", "net10.0", "SqlServerStandIn.dll"),
                Port, Path.Combine(folder, "test.db"), string.Join("\" \"", scripts)));
            StringBuilder errors = new StringBuilder();
            // Stderr is gathered asynchronously so it can be reported if start-up fails.
            process.ErrorDataReceived += (s, e) => errors.AppendLine(e.Data);
            process.BeginErrorReadLine();
            Task<string> line = process.StandardOutput.ReadLineAsync();
            // Fails on a 60-second timeout, on stdout closing (a null line) or on any first line
            // not starting with "listening".
            if (!line.Wait(TimeSpan.FromSeconds(60)) || line.Result == null || !line.Result.StartsWith("listening"))
            {
                // Cleans up here because a constructor that throws gives xUnit no object to
                // dispose.
                Dispose();
                throw new InvalidOperationException("The SQL Server stand-in did not start: " + errors);
            }

            string logon = Path.Combine(folder, "Logon.dbc");
            File.WriteAllLines(logon, new[] { "Server=127.0.0.1", "Port=" + Port, "Database=ILLiad", "User=reports", "Password=reports" });
            Settings.InitializeLogonSettings(logon);
        }

        /// <summary>The folder holding WebReports.sln.</summary>
        public string Root { get; }

        /// <summary>The loopback port the stand-in listens on.</summary>
        public int Port { get; }

        private static Process Start(string arguments)
        {
            return Process.Start(new ProcessStartInfo("dotnet", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            // Waiting for exit makes sure the process no longer holds the database file when the
            // folder is deleted.
            process.WaitForExit();
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Binds the Database collection name to one fixture instance shared by every class marked with
    /// it.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}

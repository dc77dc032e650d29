/*
 * Runs one copy of the site for every test class marked [Collection("site")]: xUnit builds Site
 * once through SiteCollection before the first such test and disposes it after the last, so all of
 * them share one server process, database and application state. The constructor's order matters:
 * it copies the web root, patches web.config, rebuilds the database, writes the FLV file, picks a
 * port and then starts the server, and only after that polls until the site answers. Tests then
 * reach the site through Get and Client, and the database through Sql.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace GaltaRia.Tests
{
    // Starts the site with the README's ./start on a free loopback port, over a copy of the web root whose
    // database is schema.sql plus data.sql (MaxRecs 2, MaxRssLen 150), and stops it after the tests.
    public class Site : IDisposable
    {
        /// <summary>
        /// A new uniquely named temp folder for each run, so separate test runs never share a
        /// database.
        /// </summary>
        public readonly string Root = Directory.CreateTempSubdirectory("galtaria").FullName;
        private readonly Process server;
        private readonly int port;

        public Site()
        {
            string repo = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "GaltaRia.csproj"))) repo = Path.GetDirectoryName(repo);
            Copy(Path.Combine(repo, "src", "NewsSite"), Root);
            string config = Path.Combine(Root, "web.config");
            // Replace matches only the exact attribute text, so if web.config holds other values
            // nothing changes, and the paging and length checks in the tests fail.
            File.WriteAllText(config, File.ReadAllText(config)
                .Replace("\"MaxRecs\" value=\"10\"", "\"MaxRecs\" value=\"2\"").Replace("\"MaxRssLen\" value=\"500\"", "\"MaxRssLen\" value=\"150\""));
            // The copied database is deleted so that sqlite3 creates a fresh file from the schema
            // and data alone; File.Delete does nothing when the file is missing.
            File.Delete(Path.Combine(Root, "App_Data", "news.db"));
            Sql(File.ReadAllText(Path.Combine(repo, "src", "NewsSite", "App_Data", "schema.sql")) + File.ReadAllText(Path.Combine(repo, "tests", "data.sql")));
            Directory.CreateDirectory(Path.Combine(Root, "Resources"));
            File.WriteAllText(Path.Combine(Root, "Resources", "visit.flv"), "FLV bytes");

            // Binding to port 0 lets the OS choose a free port, and the listener is stopped so the
            // server can bind that port itself.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = Process.Start(new ProcessStartInfo("bash", new[] { Path.Combine(repo, "start"), port.ToString(), Root }));
            // Up to 120 tries, 500 ms apart, give about 60 seconds. A refused connection surfaces
            // from .Result as an AggregateException and is retried, and so is any status other
            // than 200.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    if (Client().GetAsync("RSSFeed.aspx").Result.StatusCode == HttpStatusCode.OK) return;
                }
                catch (AggregateException)
                {
                }
                Thread.Sleep(500);
            }
            throw new Exception("the site did not start");
        }

        // A new visitor, with a session of its own; redirects are not followed.
        public HttpClient Client()
        {
            // Each call builds its own handler and therefore its own cookie store, which is what
            // gives each client a separate session.
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") };
        }

        public string Get(string path, HttpClient client = null)
        {
            // Without a client each call acts as a new visitor; any status other than 200 fails
            // the test.
            HttpResponseMessage response = (client ?? Client()).GetAsync(path).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        public string Sql(string sql)
        {
            // The SQL is piped to the sqlite3 command-line tool. Closing stdin ends its input so
            // that it exits, and stdout is read to the end before WaitForExit so a full pipe
            // cannot block it. For example, a COUNT(*) gives "1" once trimmed.
            Process p = Process.Start(new ProcessStartInfo("sqlite3", Path.Combine(Root, "App_Data", "news.db")) { RedirectStandardInput = true, RedirectStandardOutput = true });
            p.StandardInput.Write(sql);
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            return output;
        }

        public void Dispose()
        {
            // Waits for kill to finish and for the server process to exit before deleting the temp
            // folder that the server was using.
            Process.Start("kill", server.Id.ToString()).WaitForExit();
            server.WaitForExit();
            Directory.Delete(Root, true);
        }

        private static void Copy(string from, string to)
        {
            // Mirrors the tree by replacing the source prefix in each path; directories are made
            // first so that every File.Copy has its target folder, and existing files are
            // overwritten.
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(from, to));
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(from, to), true);
        }
    }

    /// <summary>
    /// Binds the collection name "site" used by the test classes to the single shared Site fixture.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}

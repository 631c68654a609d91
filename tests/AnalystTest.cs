/*
 * Tests the Analyst's registration, probing, classification and file writing against a local
 * server. The constructor picks two free loopback ports: it starts the listener and a background
 * thread that serves it on one, and leaves the other unused. Each test builds its own Analyst over
 * a per-instance temporary file. Dispose closes the listener, which ends the serving thread, and
 * deletes the file.
 */
namespace Kernel
{
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Xunit;

    /// <summary>
    /// Runs the Analyst, through its accessors, against an HttpListener on 127.0.0.1 that answers
    /// 200 on /live/ and 500 on /zombie/; a free port where nothing listens is the dead address.
    /// </summary>
    public class AnalystTest : IDisposable {

        private HttpListener listener = new HttpListener();

        private string live;

        private string zombie;

        private string dead;

        /// <summary>
        /// A fresh name per test class instance, so tests that write repositories never share or
        /// inherit a file. File.Delete in Dispose does nothing if no test wrote it.
        /// </summary>
        private string repositoryPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public AnalystTest() {
            string server = "http://127.0.0.1:" + FreePort() + "/";
            live = server + "live/";
            zombie = server + "zombie/";
            // This port is probed and released but never listened on, so connecting to it is
            // refused and Poke's exception carries no StatusCode.
            dead = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(server);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose() {
            listener.Close();
            File.Delete(repositoryPath);
        }

        /// <summary>
        /// Binding to port 0 makes the system pick an unused port. The probe is stopped at once, so
        /// the port is only known to be free as of this call.
        /// </summary>
        private static int FreePort() {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve() {
            try {
                while (true) {
                    HttpListenerContext context = listener.GetContext();
                    // Any path other than /live/, including /zombie/, gets 500, which
                    // EnsureSuccessStatusCode turns into an exception with a status code.
                    context.Response.StatusCode = context.Request.Url.AbsolutePath == "/live/" ? 200 : 500;
                    context.Response.Close();
                }
            } catch (Exception) {
                // The listener was closed.
            }
        }

        private Source NewSource(int sourceId, string address) {
            Source source = new Source();
            Source_Accessor accessor = Source_Accessor.AttachShadow(source);
            accessor.SourceId = sourceId;
            accessor.ServiceName = address;
            accessor.ServiceType = ServiceType_Accessor.None;
            accessor.Address = address;
            return source;
        }

        [Fact]
        public void AddSourcePutsTheSourceIntoSources() {
            Analyst_Accessor analyst = Analyst_Accessor.AttachShadow(new Analyst(repositoryPath));
            Source source = NewSource(1, live);

            analyst.AddSource(source);

            Assert.Same(source, Assert.Single(analyst.Sources));
        }

        [Fact]
        public void PokeReturnsNullForLiveAndAnExceptionOtherwise() {
            Analyst_Accessor analyst = Analyst_Accessor.AttachShadow(new Analyst(repositoryPath));

            Assert.Null(analyst.Poke(live));
            Assert.NotNull(analyst.Poke(dead));
            // An empty address cannot be sent, and the resulting exception is returned rather than
            // thrown.
            Assert.NotNull(analyst.Poke(""));
        }

        [Fact]
        public void GetReportGivesEachSourceItsState() {
            Analyst_Accessor analyst = Analyst_Accessor.AttachShadow(new Analyst(repositoryPath));
            Source liveSource = NewSource(1, live);
            Source zombieSource = NewSource(2, zombie);
            Source deadSource = NewSource(3, dead);
            analyst.AddSource(liveSource);
            analyst.AddSource(zombieSource);
            analyst.AddSource(deadSource);

            Dictionary<Source, SourceHistory> report = analyst.GetReport();

            Assert.Equal(3, report.Count);
            ServiceState[] states = { ServiceState_Accessor.Live, ServiceState_Accessor.Zombie, ServiceState_Accessor.Dead };
            Source[] sources = { liveSource, zombieSource, deadSource };
            // The arrays follow the order of the AddSource calls, so index i pairs a source with
            // its expected state and its SourceId i + 1. Only the live source has no exception.
            for (int i = 0; i < sources.Length; i++) {
                SourceHistory_Accessor history = SourceHistory_Accessor.AttachShadow(report[sources[i]]);
                Assert.Equal(states[i], history.CurrentServiceState);
                Assert.Equal(i + 1, history.ServiceId);
                Assert.Same(sources[i], history.Source);
                Assert.Equal(i == 0, history.Exception == null);
            }
        }

        [Fact]
        public void WriteToRepositoryKeepsEarlierWritesAndAddsEachHistoryToItsSource() {
            Analyst_Accessor analyst = Analyst_Accessor.AttachShadow(new Analyst(repositoryPath));
            Source liveSource = NewSource(1, live);
            Source deadSource = NewSource(2, dead);
            analyst.AddSource(liveSource);
            analyst.AddSource(deadSource);

            // Two writes over two sources must leave four elements. The second call loads the file
            // written by the first and appends to it, and each source's Histories gets one entry
            // per call.
            analyst.WriteToRepository();
            analyst.WriteToRepository();

            List<XElement> stored = XDocument.Load(repositoryPath).Root.Elements("SourceHistory").ToList();
            List<string> held = new List<string>();
            foreach (Source source in new Source[] { liveSource, deadSource }) {
                foreach (SourceHistory history in Source_Accessor.AttachShadow(source).Histories) {
                    held.Add(SourceHistory_Accessor.AttachShadow(history).SourceHistoryId.ToString());
                }
            }
            Assert.Equal(4, stored.Count);
            // Comparing the sorted ids shows that the elements on disk are exactly the histories
            // added to the sources in memory.
            Assert.Equal(held.OrderBy(id => id), stored.Select(e => (string)e.Attribute("SourceHistoryId")).OrderBy(id => id));
            // Only the dead source's histories carry an exception's message.
            Assert.All(stored, e => Assert.Equal((string)e.Attribute("ServiceId") == "2", e.Attribute("Exception") != null));
        }
    }
}

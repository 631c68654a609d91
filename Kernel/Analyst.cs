/*
 * Checks a list of web service addresses and appends one record per address to an XML file.
 * Sources are registered through AddSource. WriteToRepository calls GetReport, which builds a
 * fresh SourceHistory for each Source by calling Poke and sorting the outcome into Live, Zombie or
 * Dead. Each history is added to its Source's Histories list and also written as an element under
 * the file's root, so repeated calls build up both in memory and on disk.
 */
namespace Kernel
{
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Xml.Linq;

    /// <summary>
    /// Watches its Sources: pokes each address, reports each one's state and writes the reports to
    /// the repository, an XML file.
    /// </summary>
    public class Analyst {

        /// <summary>
        /// GetReport walks this list in insertion order. Adding the same instance twice would make
        /// report.Add throw, since Source does not override equality and its keys compare by
        /// reference.
        /// </summary>
        private List<Source> Sources = new List<Source>();

        private string repositoryPath;

        public Analyst(string repositoryPath) {
            this.repositoryPath = repositoryPath;
        }

        private void AddSource(Source source) {
            Sources.Add(source);
        }

        /// <summary>
        /// GETs the address; null when the server answers with a success status, else the exception
        /// that the attempt raised, never thrown.
        /// </summary>
        private Exception Poke(string serviceAddress) {
            // Every exception is caught and returned, so one bad address gives a failed state
            // instead of stopping the loop over the other sources. This includes a refused
            // connection and an address that cannot be sent.
            try {
                using (HttpClient client = new HttpClient()) {
                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, serviceAddress);
                    using (HttpResponseMessage response = client.Send(request)) {
                        // A non-success status such as 500 throws an HttpRequestException with
                        // StatusCode set, and GetReport reads that to tell Zombie from Dead.
                        response.EnsureSuccessStatusCode();
                    }
                }
                return null;
            } catch (Exception e) {
                return e;
            }
        }

        private Dictionary<Source, SourceHistory> GetReport() {
            Dictionary<Source, SourceHistory> report = new Dictionary<Source, SourceHistory>();
            foreach (Source source in Sources) {
                SourceHistory history = new SourceHistory();
                history.SourceHistoryId = Guid.NewGuid();
                history.ServiceId = source.SourceId;
                history.Source = source;
                history.CheckDate = DateTime.Now;
                history.Exception = Poke(source.Address);
                // An error status carries its StatusCode: the host answered, the service did not.
                HttpRequestException requestException = history.Exception as HttpRequestException;
                if (history.Exception == null) {
                    history.CurrentServiceState = ServiceState.Live;
                } else if (requestException != null && requestException.StatusCode != null) {
                    history.CurrentServiceState = ServiceState.Zombie;
                } else {
                    history.CurrentServiceState = ServiceState.Dead;
                }
                report.Add(source, history);
            }
            return report;
        }

        private void WriteToRepository() {
            XDocument repository;
            if (File.Exists(repositoryPath)) {
                repository = XDocument.Load(repositoryPath);
            } else {
                repository = new XDocument(new XElement("Repository"));
            }
            // GetReport pokes every source anew on each call, so each write adds one element per
            // source. The file is loaded first so that earlier elements stay.
            foreach (SourceHistory history in GetReport().Values) {
                history.Source.Histories.Add(history);
                XElement element = new XElement("SourceHistory",
                    new XAttribute("SourceHistoryId", history.SourceHistoryId),
                    new XAttribute("ServiceId", history.ServiceId),
                    new XAttribute("CurrentServiceState", history.CurrentServiceState),
                    new XAttribute("CheckDate", history.CheckDate));
                if (history.Exception != null) {
                    element.Add(new XAttribute("Exception", history.Exception.Message));
                }
                repository.Root.Add(element);
            }
            repository.Save(repositoryPath);
        }
    }
}

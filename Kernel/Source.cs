namespace Kernel
{
using System.Collections.Generic;

    /// <summary>
    /// A watched web service and the histories of its checks.
    /// </summary>
    public class Source {

        public Source() {
            Histories = new List<SourceHistory>();
        }

        public int SourceId { get; set; }

        public string ServiceName { get; set; }

        public ServiceType ServiceType { get; set; }

        public string Address { get; set; }

        public List<SourceHistory> Histories { get; set; }
    }
}

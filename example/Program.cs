/*
 * Registers one Source per command-line argument, using the argument as both name and address and
 * giving 1-based ids. It then runs a single write to Repository.xml and reads the results back
 * from each Source's Histories.
 */
namespace Kernel
{
using System;

    /// <summary>
    /// Checks the service addresses given on the command line once, writes the histories to
    /// Repository.xml in the current folder and prints each address's state.
    /// </summary>
    public class Program {

        public static void Main(string[] args) {
            Analyst_Accessor analyst = Analyst_Accessor.AttachShadow(new Analyst("Repository.xml"));
            for (int i = 0; i < args.Length; i++) {
                Source source = new Source();
                Source_Accessor accessor = Source_Accessor.AttachShadow(source);
                accessor.SourceId = i + 1;
                accessor.ServiceName = args[i];
                accessor.ServiceType = ServiceType_Accessor.None;
                accessor.Address = args[i];
                analyst.AddSource(source);
            }
            analyst.WriteToRepository();
            foreach (Source each in analyst.Sources) {
                Source_Accessor source = Source_Accessor.AttachShadow(each);
                // WriteToRepository appended exactly one history to each source, so the last entry
                // is the one just made. With no arguments the loop does not run and the file gains
                // no records.
                SourceHistory_Accessor history = SourceHistory_Accessor.AttachShadow(source.Histories[source.Histories.Count - 1]);
                string line = source.Address + " " + history.CurrentServiceState;
                if (history.Exception != null) {
                    line += " " + history.Exception.Message;
                }
                Console.WriteLine(line);
            }
        }
    }
}

/*
 * Extension methods that take the first string in a stream that starts with a given label and
 * return the text after its first colon.
 */
using System;
using System.Reactive.Linq;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal static class RxHelper
    {
        public static IObservable<string> KillQueueFilter(this IObservable<string> observable)
        {
            return observable.ColonPrefixFilter("Kill queue");
        }

        public static IObservable<string> SchemaVersionFilter(this IObservable<string> observable)
        {
            return observable.ColonPrefixFilter("Schema version");
        }

        public static IObservable<string> JobIdentityFilter(this IObservable<string> observable)
        {
            return observable.ColonPrefixFilter("Job identity");
        }

        public static IObservable<string> ProposedIdentityFilter(this IObservable<string> observable)
        {
            return observable.ColonPrefixFilter("Proposed identity");
        }

        public static IObservable<string> ColonPrefixFilter(this IObservable<string> observable, string filter)
        {
            // For example, with the label Schema version, the line "Schema version: 3 " yields "3"
            // and the sequence then completes; lines that do not start with the label are dropped.
            return observable
                .Where(s => s.StartsWith(filter))
                .Select(ParseSchemaColon)
                .Take(1); // Complete after first item arrives.
        }

        static string ParseSchemaColon(string input)
        {
            // With no colon, IndexOf returns -1 and the substring starts at index 0, so the whole
            // string comes back trimmed.
            return input.Substring(input.IndexOf(':') + 1).Trim();
        }
    }
}

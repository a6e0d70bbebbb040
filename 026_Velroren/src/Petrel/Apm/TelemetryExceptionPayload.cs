/*
 * Collects the properties and exception for a telemetry exception report. Properties live in one
 * dictionary filled by the constructors and the Add methods, and each uses Dictionary.Add, so a
 * key that is already present throws ArgumentException. The manifest constructor adds the domain,
 * a description with a default text and the event type, then each of the manifest's property
 * descriptions; a description key of "Domain" or "Type" therefore throws.
 */
using Velroren.AppEvents;

namespace Velroren.Petrel.Apm
{
    public class TelemetryExceptionPayload : ITelemetryExceptionPayload
    {
        /// <summary>
        /// The domain defaults to "Velroren.Petrel.Core".
        /// </summary>
        public TelemetryExceptionPayload(string type) : this("Velroren.Petrel.Core", type)
        {
        }

        public TelemetryExceptionPayload(string domain, string type)
        {
            props.Add("Domain", domain);
            props.Add("ExceptionType", type);
        }

        public TelemetryExceptionPayload(AppEventManifest manifest)
        {
            props.Add("Domain", manifest.Domain);
            props.Add("Descpription", !string.IsNullOrEmpty(manifest.Description) ? manifest.Description : "An exception occured");
            props.Add("Type", manifest.EventType);

            manifest.PropertyDescriptions.ToList().ForEach(p => { props.Add(p.Key, p.Value); });
        }

        public Exception? Exception
        {
            get { return exception;}
            set { exception = value; }
        }
        public void Add(string key, string? value)
        {
            props.Add(key, value);
        }
        public void Add(IDictionary<string, string> props)
        {
            // The parameter hides the field, so this.props is needed to reach the stored
            // dictionary.
            props.ToList().ForEach(p => { this.props.Add(p.Key, p.Value); });
        }
        public IDictionary<string, string> Properties
        {
            get { return props; }
        }

        private IDictionary<string, string> props = new Dictionary<string,string>();
        private Exception? exception;
    }
}

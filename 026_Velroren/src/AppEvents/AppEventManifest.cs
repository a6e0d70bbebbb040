using System.Collections.Generic;

namespace Velroren.AppEvents
{
    /// <summary>
    /// Describes an application event that a service registers: its domain, its type, what it is
    /// and what each of its properties holds.
    /// </summary>
    public class AppEventManifest
    {
        public string Domain { get; set; }

        public string EventType { get; set; }

        public string Description { get; set; }

        public IDictionary<string, string> PropertyDescriptions { get; set; } = new Dictionary<string, string>();
    }
}

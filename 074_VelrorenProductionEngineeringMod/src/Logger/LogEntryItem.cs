/*
 * Carries one log record's message, title, severity and category as a data contract, so all four
 * properties are included when it is serialized.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Logger
{
    [DataContract]
    public class LogEntryItem
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public TraceEventType Severity { get; set; }
        
        [DataMember]
        public LogCategories Category { get; set; }
    }        
}

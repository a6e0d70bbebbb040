using System;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Provides data for the events on one record of a set: the record or its id, its index, and
    /// the fields or the field value concerned.
    /// </summary>
    public class RecordEventArgs : EventArgs
    {
        public RecordEventArgs()
        {
        }

        public RecordEventArgs(object record, int index)
        {
            Record = record;
            Index = index;
        }

        /// <summary>
        /// The record: an IRecord, or the caller's own object for a custom record set.
        /// </summary>
        public object Record { get; set; }

        public int Index { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// Names of the fields that changed; null means all of them.
        /// </summary>
        public List<string> FieldNames { get; set; }

        public FieldValue FieldValue { get; set; }

        public bool Optimized { get; set; }
    }
}

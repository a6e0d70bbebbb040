/*
 * Holds one row's column values keyed by ordinal. Only ordinals that were set are kept, and the
 * result set's Insert turns each of them into a column.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;

// Ignore Spelling: sql

namespace Velroren.Production.Engineering.DatabaseProviderSqLite
{
    public class SqLiteUpdateableRecord : IUpdatableRecord
    {
        public SqLiteUpdateableRecord()
        {
            KeyValues = [];
        }

        public Dictionary<int, object> KeyValues
        {
            get;
        }

        public void SetValue(int ordinal, object value)
        {
            KeyValues[ordinal] = value;
        }

        /// <summary>
        /// Fills ordinals 0 through length minus one, overwriting them; any higher ordinals set
        /// earlier stay as they were.
        /// </summary>
        public int SetValues(object[] values)
        {
            for (var i = 0; i < values.Length; i++)
            {
                KeyValues[i] = values[i];
            }

            return values.Length;
        }

        public object GetValue(int ordinal)
        {
            // An ordinal that was never set throws KeyNotFoundException.
            return KeyValues[ordinal];
        }
    }
}

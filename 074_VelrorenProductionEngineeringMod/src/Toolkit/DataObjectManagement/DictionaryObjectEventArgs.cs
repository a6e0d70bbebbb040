/*
 * Event data naming a field, a value given as its original value, and a DataChangeReason; all
 * three are fixed by the constructor and exposed read-only.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    public class DictionaryObjectEventArgs : EventArgs
    {
        private string m_field;
        private Object m_value;
        private DataChangeReason m_reason;

        public DataChangeReason Reason
        {
            get { return m_reason; }
        }

        public string Field
        {
            get { return m_field; }
        }

        /// <summary>
        /// Returns whatever was passed as originalValue, which may be null.
        /// </summary>
        public Object OriginalValue
        {
            get { return m_value; }
        }

        public DictionaryObjectEventArgs(string field, Object originalValue, DataChangeReason reason)
        {
            m_field = field;
            m_value = originalValue;
            m_reason = reason;
        }
    }
}

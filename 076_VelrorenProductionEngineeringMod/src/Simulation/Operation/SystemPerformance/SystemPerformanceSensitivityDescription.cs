/*
 * Describes one sensitivity input as an immutable record: the domain item, the property on it, the
 * value, its measurement and the variable name. ToString, also used for the debugger display,
 * renders it as "Name: Item.Property [Measurement] = Value", for example "v1: W1.Pressure
 * [Pressure] = 120".
 */
using System.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    [DebuggerDisplay("{ToString()}")]
    public class SystemPerformanceSensitivityDescription : ISystemPerformanceSensitivityDescription
    {
        private readonly NamedItem m_namedItem;
        private readonly string m_propertyName;
        private readonly string m_measurement;
        private readonly object m_value;
        private readonly string m_name;

        public SystemPerformanceSensitivityDescription(NamedItem namedItem, string propertyName, object value, string measurement, string variableName)
        {
            m_namedItem = namedItem;
            m_propertyName = propertyName;
            m_value = value;
            m_measurement = measurement;
            m_name = variableName;
        }

        public NamedItem NamedItem => m_namedItem;
        public string PropertyName => m_propertyName;
        public string Measurement => m_measurement;
        public object Value => m_value;
        public string Name => m_name;

        public override string ToString()
        {
            // NamedItem is dereferenced here, so a description built with a null item throws when
            // formatted.
            return string.Format("{0}: {1}.{2} [{3}] = {4}", Name, NamedItem.Name, PropertyName, Measurement, Value);
        }
    }
}

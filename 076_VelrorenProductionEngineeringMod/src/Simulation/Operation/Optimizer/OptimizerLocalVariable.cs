/*
 * Holds one named optimizer variable with its measurement, unit and id, keeping the raw input in
 * Value and a typed copy for its kind. Double and int inputs are converted to SI through
 * OptimizerUnitConverter using the measurement, while strings are stored unchanged. Only the typed
 * property that matches the constructor used is filled, and the others stay 0 or null.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public class OptimizerLocalVariable
    {
        private readonly string m_measurement;
        private readonly string m_unit;
        private readonly int m_id;
        private readonly object m_value;
        private readonly double m_doubleValue;
        private readonly string m_stringValue;
        private readonly int m_intValue;

        public OptimizerLocalVariable(double value, string name, string measurement, string unit, int id)
        {
            Name = name;
            m_measurement = measurement;
            m_unit = unit;
            m_id = id;
            // Measurement reads m_measurement, so that field must be assigned above before this
            // conversion.
            m_doubleValue = OptimizerUnitConverter.ConvertValueToSI(Measurement, value);
            m_value = value;
        }

        public OptimizerLocalVariable(int value, string name, string measurement, string unit, int id)
        {
            Name = name;
            m_measurement = measurement;
            m_unit = unit;
            m_id = id;
            // The SI result is cast to int, which drops any fraction: a converted 2.7 becomes 2.
            // Value still holds the unconverted input.
            m_intValue = (int)OptimizerUnitConverter.ConvertValueToSI(Measurement, value);
            m_value = value;
        }

        public OptimizerLocalVariable(string value, string name, string measurement, string unit, int id)
        {
            Name = name;
            m_measurement = measurement;
            m_unit = unit;
            m_id = id;
            m_stringValue = value;
            m_value = value;
        }

        public string Name { get; set; }
        public string Measurement => m_measurement;
        public string Unit => m_unit;
        public int Uid => m_id;
        public object Value => m_value;
        public double DoubleValue => m_doubleValue;
        public string StringValue => m_stringValue;
        public int IntegerValue => m_intValue;
    }
}

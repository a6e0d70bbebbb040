/*
 * Carries one header parameter as plain settable strings, including the raw line it was read from,
 * plus a flag marking channel parameters.
 */
namespace Velroren.Petrel.Log.IO.Las
{
    internal class RawParameter
    {
        public RawParameter(string name, string fullName, string unit, string value, string description, string dataType,
            string pdl)
        {
            Name = name;
            FullName = fullName;
            Unit = unit;
            Value = value;
            Description = description;
            DataType = dataType;
            ParameterDataLine = pdl;
        }

        public string Name { get; set; }

        public string FullName { get; set; }

        public string Unit { get; set; }

        public string Value { get; set; }

        public string Description { get; set; }

        public string DataType { get; set; }

        public string ParameterDataLine { get; set; }

        /// <summary>
        /// Left out of the constructor, so it stays false until a caller sets it.
        /// </summary>
        public bool IsChannel { get; set; }
    }
}

using System;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A named, typed field of a record. Records match fields by name.
    /// </summary>
    [Serializable]
    public class Field : IField, ICloneable
    {
        public string Name { get; set; }

        public FieldType Type { get; set; }

        public object InitialValue { get; set; }

        /// <summary>
        /// Zero for numbers, an empty string for text, and null for the other types.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                switch (Type)
                {
                    case FieldType.INT:
                        return 0;
                    case FieldType.DOUBLE:
                        return 0d;
                    case FieldType.STRING:
                        return string.Empty;
                    default:
                        return null;
                }
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

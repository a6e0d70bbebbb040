using System;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A field together with one value of it.
    /// </summary>
    [Serializable]
    public class FieldValue : IFieldValue
    {
        public FieldValue(IField field, object value)
        {
            Field = field;
            Value = value;
        }

        public IField Field { get; set; }

        public object Value { get; set; }
    }
}

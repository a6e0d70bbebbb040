using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.UI.Converters
{
    /// <summary>
    /// An enum value with its display text: the member's Description attribute, else its name.
    /// </summary>
    public class EnumResource
    {
        public EnumResource(Enum value, bool useShortDisplayName = false)
        {
            Value = value;
            UseShortDisplayName = useShortDisplayName;
        }

        public Enum Value { get; }

        public bool UseShortDisplayName { get; }

        public string DisplayValue
        {
            get
            {
                if (Value == null)
                    return string.Empty;
                var member = Value.GetType().GetField(Value.ToString());
                var description = member == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(member, typeof(DescriptionAttribute));
                return description?.Description ?? Value.ToString();
            }
        }

        public override bool Equals(object obj) => obj is EnumResource other && Equals(Value, other.Value);

        public override int GetHashCode() => Value?.GetHashCode() ?? 0;

        public override string ToString() => DisplayValue;
    }
}

using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace PipesimCSLink
{
    /// <summary>
    /// Maps enum members to and from the codes the engine uses, which stand in their Description
    /// attributes.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// The Description of the member, or its name when it has none.
        /// </summary>
        public static string GetDescription<T>(T value)
        {
            var attribute = GetAttribute<DescriptionAttribute>(value);
            return attribute == null ? value.ToString() : attribute.Description;
        }

        /// <summary>
        /// The member whose Description is the given text; default(T) when none is.
        /// </summary>
        public static T FromStringDescription<T>(string description)
        {
            var field = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.GetCustomAttributes(typeof(DescriptionAttribute), false)
                    .Cast<DescriptionAttribute>().Any(a => a.Description == description));
            return field == null ? default(T) : (T)field.GetValue(null);
        }

        internal static NativeDataTypes Type(Enum value)
        {
            return GetAttribute<NativeTypeAttribute>(value).Type;
        }

        private static TAttribute GetAttribute<TAttribute>(object value) where TAttribute : Attribute
        {
            var field = value.GetType().GetField(value.ToString());
            return field == null ? null : (TAttribute)field.GetCustomAttributes(typeof(TAttribute), false).FirstOrDefault();
        }
    }
}

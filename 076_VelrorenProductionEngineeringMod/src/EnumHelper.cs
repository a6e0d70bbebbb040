using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the enum value from string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stringValue">The string value.</param>
        /// <returns>Enum value.</returns>
        public static T FromString<T>(this string stringValue)
        {
            try
            {
                if (!string.IsNullOrEmpty(stringValue))
                {
                    return (T)Enum.Parse(typeof(T), stringValue);
                }
            }
            catch (ArgumentException)
            {
            }

            return GetDefaultValue<T>();
        }

        /// <summary>
        /// Gets the default value of the enumeration.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns>Default value</returns>
        public static T GetDefaultValue<T>()
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new ArgumentException();
            }

            var atts = (DefaultValueAttribute[])type.GetCustomAttributes(typeof(DefaultValueAttribute), false);
            if (atts.Length > 0)
            {
                return (T)atts[0].Value;
            }

            return default(T);
        }

        /// <summary>
        /// Gets the value of the enum with the [Description] attribute matching value
        /// </summary>
        /// <param name="description">The description</param>
        /// <typeparam name="T">The enum type</typeparam>
        /// <returns>The enum object value</returns>
        public static T FromStringDescription<T>(string description)
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new ArgumentException();
            }

            var fieldInfos = type.GetFields();

            var enumValueWithDescription = fieldInfos.SelectMany(
                    f => f.GetCustomAttributes(typeof(DescriptionAttribute), false),
                    (f, a) => new
                                  {
                                      Field = f,
                                      Att = a
                                  })
                .SingleOrDefault(a => ((DescriptionAttribute)a.Att).Description == description);

            if (enumValueWithDescription != null)
            {
                return (T)enumValueWithDescription.Field.GetRawConstantValue();
            }

            return default(T);
        }

        /// <summary>
        /// Retrieves an attribute value for an enum value
        /// </summary>
        /// <typeparam name="T">The type of the attribute you want to retrieve (e.g. DescriptionAttribute)</typeparam>
        /// <param name="enumValue">The enumeration value</param>
        /// <returns>The attribute of type T that exists on the enum value</returns>
        public static T GetAttribute<T>(this Enum enumValue)
            where T : Attribute
        {
            var member = enumValue.GetType().GetMember(enumValue.ToString()).FirstOrDefault();

            if (member == null)
            {
                return default(T);
            }

            return (T)member.GetCustomAttributes(typeof(T), false).FirstOrDefault();
        }

        /// <summary>
        /// Gets the enum member value.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        /// <returns>The string representation of the enum member retrieved from the attribute on the member.</returns>
        public static string EnumMemberValue(Enum enumValue)
        {
            var attribute = GetAttribute<EnumMemberAttribute>(enumValue);
            return attribute == null ? enumValue.ToString() : attribute.Value;
        }
    }
}

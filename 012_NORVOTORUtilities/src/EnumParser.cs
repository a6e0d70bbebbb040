using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace NORVOTOR.Utilities
{
	/// <summary>
	/// Utility class to indicate the relationship between an enum value's name and its
	/// corresponding description
	/// </summary>
	[CLSCompliant(false)]
	public static class EnumParser
	{
		#region Fields

		/// <summary>
		/// Mapping enums as string values to convert into their source enum types
		/// </summary>
		static Dictionary<Type, BiDirectionalMap<object, string>> _displayNameMap;

		#endregion

		#region Properties

		/// <summary>
		/// Created lazily with no lock.
		/// </summary>
		static Dictionary<Type, BiDirectionalMap<object, string>> DisplayNameMap
		{
			get
			{
				if (null == _displayNameMap)
					_displayNameMap = new Dictionary<Type, BiDirectionalMap<object, string>>();

				return _displayNameMap;
			}
		}

		#endregion

		#region Public members
		/// <summary>
		/// Results are cached per enum type. Only members with a non-empty Display name, or failing
		/// that a Description, enter the map, and Display takes precedence.
		/// </summary>
		static BiDirectionalMap<object, string> GetMap(Type enumType)
		{
			BiDirectionalMap<object, string> bindingInfo = null;

			// See if we've already parsed the type's descriptions; get out early if we have
			if (DisplayNameMap.ContainsKey(enumType))
			{
				bindingInfo = DisplayNameMap[enumType];
			}
			else
			{
				// Squirrel metadata away in the case where the type has [Display] or [Description] attributes
				bindingInfo = new BiDirectionalMap<object, string>();

				foreach (var value in Enum.GetValues(enumType))
				{
					var fieldInfo = enumType.GetField(value.ToString());
					var display = fieldInfo.GetCustomAttribute<DisplayAttribute>();
					var displayString = display?.Name;

					if (string.IsNullOrEmpty(displayString))
					{
						// Fall back to Description attributes
						var description = fieldInfo.GetCustomAttribute<DescriptionAttribute>();
						displayString = description?.Description;
					}

					if (!string.IsNullOrEmpty(displayString))
						bindingInfo.Add(value, displayString);
				}

				DisplayNameMap.Add(enumType, bindingInfo);
			}

			return bindingInfo;
		}

		/// <summary>
		/// Parse the input string against known named values and return the indicated enum type
		/// </summary>
		/// <param name="enumType">The type of enum to parse against (ex: typeof(MyEnumType))</param>
		/// <param name="enumString">The source string containing the enum value name</param>
		/// <returns>An enum value corresponding to the input string</returns>
		public static object Parse(Type enumType, string enumString)
		{
			if (null == enumType || !enumType.IsEnum)
				throw new ArgumentException("Type must be an enumeration");

			// Enum.Parse is case-sensitive and also accepts numeric strings and comma-separated
			// flag names. A null string throws ArgumentNullException, which is an
			// ArgumentException, so it is caught here too.
			try
			{
				// Try the standard values first
				return Enum.Parse(enumType, enumString);
			}
			catch (ArgumentException)
			{
				// ...otherwise check the [Display] or [Description] custom attributes
				var bindingInfo = GetMap(enumType);

				if (bindingInfo.ContainsValue(enumString))
					return bindingInfo.GetKey(enumString);

				// Rethrows the original Enum.Parse exception when no display name matches exactly.
				throw;
			}
		}

		/// <summary>
		/// Attempt to parse the input string against known named values and return the indicated enum type
		/// </summary>
		/// <param name="enumType">The type of enum to parse against (ex: typeof(MyEnumType))</param>
		/// <param name="enumString">The source string containing the enum value name</param>
		/// <param name="enumValue">If a matching enum value was found, contains the enum associated with the input string</param>
		/// <returns>True if an enum value corresponding to the input string was found, false otherwise</returns>
		public static bool TryParse(Type enumType, string enumString, out object enumValue)
		{
			if (null == enumType || !enumType.IsEnum)
				throw new ArgumentException("Type must be an enumeration");

			try
			{
				// Try the standard values first
				enumValue = Enum.Parse(enumType, enumString);
				return true;
			}
			catch (ArgumentException)
			{
				// ...otherwise check the [Display] or [Description] custom attributes
				var bindingInfo = GetMap(enumType);

				if (bindingInfo.ContainsValue(enumString))
				{
					enumValue = bindingInfo.GetKey(enumString);
					return true;
				}
			}

			// On failure the out value is the enum's zero value, even when zero is not a defined
			// member.
			enumValue = Activator.CreateInstance(enumType);
			return false;
		}

		/// <summary>
		/// Attempt to parse the input string against known named values and return the indicated enum type
		/// </summary>
		/// <param name="enumType">The type of enum to parse against (ex: typeof(MyEnumType))</param>
		/// <param name="enumString">The source string containing the enum value name</param>
		/// <param name="enumValue">If a matching enum value was found, contains the enum associated with the input string</param>
		/// <returns>True if an enum value corresponding to the input string was found, false otherwise</returns>
		public static bool TryParseFuzzy(Type enumType, string enumString, out object enumValue)
		{
			if (null == enumType || !enumType.IsEnum)
				throw new ArgumentException("Type must be an enumeration");

			// Exact names and exact display names win before any partial match is tried.
			if (TryParse(enumType, enumString, out enumValue))
				return true;

			var bindingInfo = GetMap(enumType);

			// A display name containing the input counts as a match, case-sensitively, and the
			// first one found wins. An empty string is contained in every name, so it matches the
			// first mapped member.
			foreach (var map in bindingInfo.Values)
			{
				if (map.Contains(enumString))
				{
					enumValue = bindingInfo.GetKey(map);
					return true;
				}
			}

			enumValue = Activator.CreateInstance(enumType);
			return false;
		}

		/// <summary>
		/// Parse the input string against known named values and return the indicated enum type
		/// </summary>
		/// <typeparam name="E">The type of enum to parse against (ex: MyEnumType)</typeparam>
		/// <param name="enumString">The source string containing the enum value name</param>
		/// <returns>An enum value corresponding to the input string</returns>
		public static E Parse<E>(string enumString) where E : struct, IConvertible
		{
			// The constraint does not guarantee an enum; a non-enum E fails the IsEnum check with
			// ArgumentException.
			return (E)Parse(typeof(E), enumString);
		}

		/// <summary>
		/// Attempt to parse the input string against known named values and return the indicated enum type
		/// </summary>
		/// <typeparam name="E">The type of enum to parse against (ex: MyEnumType)</typeparam>
		/// <param name="enumString">The source string containing the enum value name</param>
		/// <param name="enumValue">If a matching enum value was found, contains the enum associated with the input string</param>
		/// <returns>True if an enum value corresponding to the input string was found, false otherwise</returns>
		public static bool TryParse<E>(string enumString, out E enumValue) where E : struct, IConvertible
		{
			var enumType = typeof(E);
			var returnValue = default(object);

			var result = TryParse(enumType, enumString, out returnValue);

			// The unboxing cast always succeeds, because every path sets returnValue to a boxed E.
			enumValue = (E)returnValue;
			return result;
		}

		/// <summary>
		/// Attempt to fuzzily parse the input string against known named values and return the indicated enum type
		/// </summary>
		/// <typeparam name="E">The type of enum to parse against (ex: MyEnumType)</typeparam>
		/// <param name="enumString">The source string containing the enum value name</param>
		/// <param name="enumValue">If a matching enum value was found, contains the enum associated with the input string</param>
		/// <returns>True if an enum value corresponding to the input string was found, false otherwise</returns>
		public static bool TryParseFuzzy<E>(string enumString, out E enumValue) where E : struct, IConvertible
		{
			var enumType = typeof(E);
			var returnValue = default(object);

			var result = TryParseFuzzy(enumType, enumString, out returnValue);

			enumValue = (E)returnValue;
			return result;
		}

		/// <summary>
		/// Given an enum, return its display name
		/// </summary>
		/// <remarks>If a [Display] or [Description] attribute with a name
		/// isn't found, will fall back to using the CamelCaseToSentence method
		/// to generate a nice value</remarks>
		/// <typeparam name="E">The enum type to parse</typeparam>
		/// <param name="enumValue">A value of that enum type</param>
		/// <returns>A user-friendly name</returns>
		public static string GetDisplayName<E>(E enumValue) where E : struct, IConvertible
		{
			string result = null;
			string returnValue;

			// Members without a Display or Description name are absent from the map and fall back
			// to their member name. An undefined value's ToString is its number.
			if (GetMap(typeof(E)).TryGetValue(enumValue, out returnValue))
			{
				// Use the name from the attribute
				result = returnValue;
			}

			// Fall back to deriving a display name from the type name itself
			if (string.IsNullOrEmpty(result))
				result = enumValue.ToString().CamelCaseToSentence();

			return result;
		}

		#endregion
	}
}

/*
 * Reads the argument of a plug-in attribute that holds a value such as a name or description,
 * using CustomAttributeData so the attribute itself is never created. The constructor parses a
 * selector string once into either a positional index or a member name, and GetArgumentValue
 * applies it to each attribute it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Common.PackMan.Internals
{
	class AttributeConstructorArgument
	{
		/// <summary>
		/// A selector that starts with a digit is a constructor position, so "0" reads the first
		/// argument. Any other text, such as "Title", names a property or field set in the
		/// attribute usage. Null or empty gives index -1, so every lookup warns and returns an
		/// empty string.
		/// </summary>
		public AttributeConstructorArgument(string argumentNumberOrName)
		{
			if (String.IsNullOrEmpty(argumentNumberOrName))
			{
				this._useArgumentIndex = true;
				this._argumentIndex = -1;
				this._argumentName = null;
			}
			else if (Char.IsDigit(argumentNumberOrName[0]))
			{
				this._useArgumentIndex = true;
				this._argumentIndex = Int32.Parse(argumentNumberOrName);
				this._argumentName = null;
			}
			else
			{
				this._useArgumentIndex = false;
				this._argumentIndex = -1;
				this._argumentName = argumentNumberOrName;
			}
		}

		public string GetArgumentValue(CustomAttributeData attributeData, IStatus status)
		{
			if (this._useArgumentIndex)
			{
				var constructorArguments = attributeData.ConstructorArguments;
				if ((this._argumentIndex >= 0) && (constructorArguments.Count > this._argumentIndex))
				{
					var arg = constructorArguments[this._argumentIndex];
					return arg.Value.ToString();
				}
				else
				{
					status.SignalWarning("Looking up a non-existent constructor argument by index ({0}) on attribute {1}.", this._argumentIndex, attributeData);
					return String.Empty;
				}
			}
			else
			{
				var namedArguments = attributeData.NamedArguments;
				// With no matching named argument the default struct is returned and its value is
				// null, which gives an empty string.
				var arg = namedArguments.FirstOrDefault(
					(CustomAttributeNamedArgument arg2) => arg2.MemberInfo.Name == this._argumentName);

				return (arg.TypedValue.Value == null) ? String.Empty : arg.TypedValue.Value.ToString();
			}
		}

		/// <summary>
		/// Returns the sole argument of the first attribute whose class full name matches and which
		/// has exactly one constructor argument, or null when none does.
		/// </summary>
		public static string GetSingleConstructorArgument(IList<CustomAttributeData> allAttributeData, string attributeClassName)
		{
			foreach(var attr in allAttributeData)
			{
				if ((attr.Constructor.DeclaringType.FullName == attributeClassName)
					&& (attr.ConstructorArguments.Count == 1))
					return attr.ConstructorArguments[0].Value.ToString();
			}

			return null;
		}
	
		bool _useArgumentIndex;
		int _argumentIndex;
		string _argumentName;
	}
}

/*
 * Marks a property with the name of an underlying property it maps to. At most one is allowed per
 * property, and the name is stored exactly as given without any check.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
	public sealed class PropertyMappingAttribute : Attribute
	{
		public PropertyMappingAttribute(string underlyingPropertyName)
		{ 
			m_UnderlyingName = underlyingPropertyName;
		}
		string m_UnderlyingName;
		public string UnderlyingPropertyName
		{
			get 
			{ 
				return m_UnderlyingName;
			}
		}
	}
}

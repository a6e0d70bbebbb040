/*
 * Tags a property or field with a unit-of-measurement name, stored as given. AllowMultiple is left
 * at its default of false, so each member can carry only one unit.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	/// <summary>
	/// Summary description for UnitMeasurementAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class UnitMeasurementAttribute : Attribute
	{
		string m_UnitMeasurementName; 

		public UnitMeasurementAttribute(string unitMeasurementName)
		{
			m_UnitMeasurementName = unitMeasurementName;
		}

		public string UnitMeasurementName
		{
			get
			{
				return m_UnitMeasurementName;
			}
		}		
	}
}

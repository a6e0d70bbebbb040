using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	///     Marks that this value must be set
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class MandatoryValueAttribute : Attribute
	{
	}

	/// <summary>
	///     Marks that this relation must be set
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class MandatoryRelationAttribute : Attribute
	{
	}

	/// <summary>
	///     Specifies default unit and measurement type for that property of DomainObject
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class MeasuredPropertyAttribute : Attribute
	{
		#region Accessors
		/// <summary>
		/// Unit that applies when none is given for the property.
		/// </summary>
		public string DefaultUnit { get; set; }

		public string Measurement { get; set; }
		#endregion
	}
}

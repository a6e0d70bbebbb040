#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplCalculationVariable in the schema.
	/// </summary>
	public interface IImplCalculationVariable : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplBaseVariable, 
		global::System.IEquatable<IImplCalculationVariable>
	{
		
		/// <summary>
		/// There are no comments for IsDirectProportionality in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool IsDirectProportionality
		{
			// IsDirectProportionality and IsEnabled both default to false.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for IsEnabled in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool IsEnabled
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for MaxValue in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double MaxValue
		{
			// MinValue and MaxValue default to NaN. Any comparison with NaN is false, so unset
			// bounds bound nothing.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for MinValue in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double MinValue
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Value in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Value
		{
			get;
			set;
		}
	}
}
#pragma warning restore 1591

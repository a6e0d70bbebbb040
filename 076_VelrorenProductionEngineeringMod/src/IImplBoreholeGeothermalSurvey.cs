#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplBoreholeGeothermalSurvey in the schema.
	/// </summary>
	public interface IImplBoreholeGeothermalSurvey : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplGeothermalSurvey, 
		global::System.IEquatable<IImplBoreholeGeothermalSurvey>
	{
		
		/// <summary>
		/// There are no comments for Borehole in the schema.
		/// </summary>
		IImplBorehole Borehole
		{
			// Settable link back to the borehole whose GeoSurveys collection is typed for this
			// interface.
			get;
			set;
		}
	}
}
#pragma warning restore 1591

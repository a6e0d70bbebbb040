using System.ComponentModel.DataAnnotations;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Specifies the kind of a case using the values of the storage column
	/// <see cref="PSEntities.PetroSIM_Collections.Attributes"/>.<see cref="DbConstants.CaseType"/>.
	/// </summary>
	public enum CaseType
	{
		/// <summary> Indicates that the case was not specified as being part of special monitoring apps.</summary>
		[Display(Name = "Standard")]
		Standard,

		/// <summary>
		/// Indicates that the case is a member of time series data set
		/// </summary>
		[Display(Name = "Time Series")]
		TimeSeries,

		/// <summary> Indicates that the case is part of a monitoring data set. </summary>
		[Display(Name = "Monitoring")]
		Monitoring,

		/// <summary>
		/// Indicates that the case is used by the <see cref="TimeSeries"/> data set to calculate
		/// recovery values and other operations that require a baseline case to apply.
		/// </summary>
		[Display(Name = "Time Series Base")]
		TimeSeriesBase,

		/// <summary> Indicates that the case is a baseline case to be used when calculating
		/// factors in applications where such baseline is important. </summary>
		[Display(Name = "Monitoring Base")]
		MonitoringBase
	}
}

using System.ComponentModel.DataAnnotations;

namespace NORVOTOR.Data.Monitoring
{
	/// <summary>
	/// The possible values of monitoring application setting for which data sets to include in queries,
	/// see <see cref="MonitoringAppInfoSetting.ShowDataSetAs"/>.
	/// </summary>
	public enum DataSetVisibility
	{
		/// <summary>
		/// Include all data sets regardless of their state (i.e. approved and in progress).
		/// </summary>
		[Display(Name = "All data sets")]
		All,

		/// <summary>
		/// Include approved data sets and in progress data sets updated by the current user.
		/// </summary>
		[Display(Name = "Approved and my pending data sets")]
		ApprovedAndMyPending,

		/// <summary>
		/// Include only approved data sets.
		/// </summary>
		[Display(Name = "Approved data sets")]
		Approved
	}
}

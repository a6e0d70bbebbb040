using System;

namespace NORVOTOR.Data.Monitoring
{
	/// <summary>
	/// Enumerates the two update modes, and is also a flags enum that allows specifying
	/// one or two modes.
	/// </summary>
	[Flags]
	public enum UpdateMode
	{
		/// <summary>
		/// Standard update. The control will make individual database calls to update
		/// models and save them back to the database after each change is made.
		/// This mode should be used in all cases unless there is a good reason to use
		/// the bulk mode.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Special update mode in which all database interaction is suspended until
		/// <see cref="MonitoringAppInfo.CommitChanges"/> or
		/// <see cref="Monitoring.MonitoringAppInfo.CancelPendingUpdates"/>
		/// is called. This mode avoids wasting time writing entities that are still edit-able back to the database.
		/// </summary>
		Immediate = 1,

		/// <summary>
		/// When specified in conjunction with <see cref="Immediate"/> it allows
		/// the call to <see cref="Monitoring.MonitoringAppInfo.CommitChanges"/>
		/// to use bulk inserts.
		/// </summary>
		Bulk = 2
	}
}

using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data
{
	/// <summary>
	/// Supported Petro-SIM <see cref="PetroSIM_Revisions.PetroSIM_RevisionItems"/>.
	/// </summary>
	public static class RevisionItems
	{
		/// <summary> Indicates whether this is a Petro-SIM revision. Always true and required. </summary>
		public const string General = "Petro-SIM General";

		/// <summary> Deprecated: super ancient artefact.</summary>
		public const string UndergoingMaintenance = "Undergoing Maintenance";

		/// <summary>
		/// Specifies the fragmentation threshold that needs to happen on each index for a rebuild to
		/// take place. A value of 30 means a rebuild only happens when fragmentation is above 30%.
		/// </summary>
		public const string IndexRebuildLevel = "Index Rebuild Fragmentation Level";

		/// <summary>
		/// Specifies the fragmentation threshold that needs to happen on each index for a reorganize to
		/// take place. A value of 10 means a reorganize only happens when fragmentation is above 10%.
		/// </summary>
		public const string IndexReorgLevel = "Index Reorganize Fragmentation Level";

		/// <summary>
		/// Specifies the minimum number of rows an index has to show to trigger a update stats operation.
		/// </summary>
		public const string UpdateStatisticsMinRows = "Update Statistics Min Rows";

		/// <summary>
		/// Specifies the maximum number of rows an index has to show to trigger a update stats operation.
		/// </summary>
		public const string UpdateStatisticsMaxRows = "Update Statistics Max Rows";

		/// <summary>
		/// Indicates whether the database uses foreign keys. Older database versions (&lt; 4.1 )
		/// did not have them. Starting with 4.2 the feature was turned off by default, and was generally
		/// rendered un-usable.
		/// </summary>
		public const string UsedForeignKeys = "Petro-SIM Used Foreign Keys";

		/// <summary>
		/// Indicates whether the database uses Unicode characters for all the textual category data.
		/// </summary>
		public const string UsedNVarchar = "Petro-SIM Used NVARCHAR";

		/// <summary>
		/// Indicates whether the database uses SQL Server stored procedures.
		/// </summary>
		public const string StoredProcedureVersion = "Stored Procedure Version";

		/// <summary>
		/// Indicates whether data sets (collections and subordinates) deleted through the UI
		/// (such as the monitoring web app) should simply be marked for future deletion and
		/// referenced data become soft-deleted, or whether they will be immediately hard-deleted.
		/// </summary>
		public const string DeleteCollectionsImmediately = "Delete Collections Immediately";
	}
}

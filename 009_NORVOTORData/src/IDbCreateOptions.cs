namespace NORVOTOR.Data
{
	/// <summary>
	/// Provides information about general database preferences to use with the
	/// <see cref="PSEntities.DatabaseSetup.CreateDb"/> method.
	/// </summary>
	public interface IDbCreateOptions
	{
		/// <summary>
		/// The identifier of the unit set to use for the database.
		/// </summary>
		int UnitSetID { get; }

		/// <summary>
		/// Indicates whether nchar, nvarchar, ntext or varchar should be used when creating
		/// the text columns in the database.
		/// </summary>
		bool UseUnicode { get; }

		/// <summary>
		/// Indicates whether the stored procedures should be installed into the database.
		/// </summary>
		bool InstallStoredProcedures { get; }

		/// <summary>
		/// Indicates whether the script commands used to create the database should
		/// be captured.  No data will be written to the database.
		/// </summary>
		bool CaptureCommandsOnly { get; }

		/// <summary>
		/// Indicates whether the data should be stored in compressed format.
		/// </summary>
		bool UseCompression { get; }

		/// <summary> Specifies the commands used to create the database. </summary>
		string Commands { get; set; }

		/// <summary> Adds diagnostics information during the create database activity.</summary>
		void AddDiagnostics(string diagnostics);
	}
}

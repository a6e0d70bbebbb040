using System.ComponentModel;

namespace NORVOTOR.Data
{
	/// <summary>
	/// Enumerates all of the different database types supported by the Petro-SIM storage system.
	/// </summary>
	public enum DbProvider
	{
		/// <summary>
		/// Unknown or undefined database provider.
		/// </summary>
		[Browsable(false)]
		Unknown = -1,

		/// <summary>
		/// Full-Blown Microsoft SQLServer database system.
		/// </summary>
		SqlServer,

		/// <summary>
		/// Full-Blown Oracle database system.
		/// </summary>
		Oracle,

		/// <summary>
		/// SQLite is a serverless, lightweight database. Very suitable for desktop use, and laptops.
		/// </summary>
		SQLite,

		/// <summary>
		/// Represents MSSQL-Style Access databases (.mdb files).
		/// </summary>
		Jet,

		/// <summary>
		/// Support for PostgreSQL databases.
		/// </summary>
		PostgreSQL,

		/// <summary>
		/// Support for MySQL and MySQL variant databases.
		/// </summary>
		MySQL
	}
}

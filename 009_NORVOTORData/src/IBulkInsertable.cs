using Display = NORVOTOR.Data.Display;

namespace NORVOTOR.Data
{
	/// <summary>
	/// Isolates the Entity Framework objects from the <see cref="IBulkInserter"/> code.
	/// </summary>
	public interface IBulkInsertable
	{
		/// <summary>
		/// The least qualified name of the target table to bulk import
		/// </summary>
		string DbTableName { get; }

		/// <summary>
		/// The column names being imported. Passed to the database driver when a bulk copy is used.
		/// </summary>
		string[] DbParamNames { get; }

		/// <summary>
		/// The types of the parameter to bulk import. Used to infer the types for parameterized queries
		/// for the target database driver.
		/// </summary>
		System.Data.DbType[] DbParamTypes { get; }

		/// <summary>
		/// Copies the values of the properties of this object into the
		/// paramValues array of length DbProps.Length, optionally
		/// converting ParameterValues into SystemValues (if targeting an SI Nested database)
		/// using the unit set, if specified.
		/// </summary>
		/// <remarks>When doing SI Nested databases the bulk import uses SystemValue, where
		/// non-nested databases use ParameterValue.</remarks>
		void CollectDbParamValues(object[] paramValues, Display.UnitSet unitSet);
	}
}

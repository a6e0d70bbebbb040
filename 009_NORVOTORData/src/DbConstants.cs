namespace NORVOTOR.Data
{
	/// <summary>
	/// This class contains constants used throughout the database schema and within individual database items.
	/// </summary>
	public static class DbConstants
	{
		/// <summary>
		/// The WildCard string to use when querying for a Basecase.
		/// </summary>
		public const string BaseCaseWildcard = "%Basecase%";

		/// <summary>
		/// XML key used to store a case timestamp inside the attributes of a collection.
		/// </summary>
		public const string CaseTimeStamp = "CaseTimeStamp";

		/// <summary>
		/// XML key used to store a case type inside the attributes of a collection.
		/// </summary>
		public const string CaseType = "CaseType";

		/// <summary>
		/// This prefix is applied to application names stored inside the <see cref="PSEntities.PetroSIM_Collections"/> table, and gets
		/// automatically stripped when the application name is reported in the UI.
		/// </summary>
		public const string ApplicationRoot = "Application-";
	}
}

namespace NORVOTOR.Data
{
	/// <summary>
	/// The possible types of hierarchies exposed by <see cref="PSEntities.PetroSIM_Hierarchy"/>
	/// </summary>
	internal enum HierarchyType
	{
		/// <summary>
		/// Indicates a hierarchy recommended for human navigation. For example, Approval hierarchy.
		/// </summary>
		Navigation = 0,

		/// <summary>
		/// Indicates a hierarchy recommended for picking collections for project activities. For example,
		/// select an assay for export.
		/// </summary>
		CaseSelection = 1
	}
}

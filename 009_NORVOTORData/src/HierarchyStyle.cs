namespace NORVOTOR.Data
{
	/// <summary>
	/// The possible styles of hierarchy exposed by <see cref="NORVOTOR.Data.PSEntities.PetroSIM_Hierarchy"/>
	/// </summary>
	public enum HierarchyStyle  
	{
		/// <summary>
		/// Indicates a hierarchy that represents parent-child relationships.
		/// </summary>
		ByParent,

		/// <summary>
		/// Indicates hierarchy representing revision relationships.
		/// </summary>
		ByRevision,

		/// <summary>
		/// Indicates a hierarchy representing just the tip of revision chains (in sql, this consists of filtering
		/// out all the intermediate revisions, leaving just the latest one).
		/// </summary>
		TipRevision,

		/// <summary>
		/// Indicates a special purpose hierarchy that only yields results for the true top-level collection
		/// (the application itself). No resolution of children will occur in such hierarchy. This was a hack to
		/// work around poor performance on large databases (after the 4.5 refatoring).
		/// </summary>
		Orphans
	}
}

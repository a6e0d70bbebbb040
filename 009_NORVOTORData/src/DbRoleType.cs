namespace NORVOTOR.Data
{
	/// <summary>
	/// Enumerates the possible types of role that a <see cref="PSEntities.PetroSIM_Roles"/>
	/// row can represent.
	/// </summary>
	public enum DbRoleType
	{
		/// <summary>
		/// Designated administrator role. Database administrators should have this role in order to
		/// perform administrative functions, for example: setting workflow and approval hierarchies
		/// and assigning roles to operators.
		/// </summary>
		Administrator,

		/// <summary>
		/// Read-only role that operators should be assigned in most cases. This role allows viewing
		/// workflow cases, but not changing their status or entering information into in-progress cases.
		/// </summary>
		Reader,

		/// <summary>
		/// Read-write role that allows operators to upload cases and update cases in progress that
		/// they own.
		/// </summary>
		Writer
	}
}

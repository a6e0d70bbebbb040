namespace NORVOTOR.Data
{
	/// <summary>
	/// Specifies handling of unspecified roles.
	/// </summary>
	public enum UndefinedRoleAction
	{
		/// <summary>
		/// Do not infer any roles. Only roles explicitly defined as <see cref="PSEntities.PetroSIM_Roles.AuthName"/>
		/// will apply.
		/// </summary>
		None,

		/// <summary>
		/// For all roles not identified in AuthName, use the value
		/// of <see cref="PSEntities.PetroSIM_Roles.DefaultRole"/>
		/// to specify the role.
		/// </summary>
		UseDefaultRole,

		/// <summary>
		/// Throw an error if the default role is not specified.
		/// </summary>
		Error
	}
}

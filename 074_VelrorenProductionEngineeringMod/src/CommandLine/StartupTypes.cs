namespace Velroren.Production.Engineering.Model.Infrastructure.CommandLine
{
	/// <summary>
	/// There are three types of startup, and different set of parameters are required to start,
	/// this enum describes the valid startup types.
	/// </summary>
	public enum StartupTypes
	{
		/// <summary>
		/// It is a local startup type, it needs to specify the path of the model file to open with parameter 
		/// "m" and there shouldn't be other two required parameters for server or data store project type.
		/// </summary>
		Local = 0,

		/// <summary>
		/// It is a server startup type, it needs to specify at least two parameters "u" and "app" to open a model in server.
		/// "ml" parameter is not required because in server case, normally we know the latest version of server model
		/// from host.
		/// </summary>
		Server = 1,

		/// <summary>
		/// It is the model management startup type, which requires these parameters: "u", "app", "ml", "mt", "aK".
		/// </summary>
		ModelManagement = 2,

		/// <summary>
		/// Indicates there is no valid parameter specified, which means we should start from an emtpy model context.
		/// </summary>
		Empty = 3,

		/// <summary>
		/// The server's model could not be opened: the desktop starts on its startup page.
		/// </summary>
		VersionRestore = 5
	}
}

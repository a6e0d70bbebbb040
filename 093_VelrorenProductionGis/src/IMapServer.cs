namespace Velroren.Production.Gis
{
	/// <summary>
	/// Map server.
	/// </summary>
	public interface IMapServer
	{
		#region map server
		/// <summary>
		/// Gets or sets the name of the map server.
		/// </summary>
		/// <value>The name of the map server.</value>
		string MapServerName { get; set; }

		/// <summary>
		/// Gets or sets the map server URL.
		/// </summary>
		/// <value>The map server URL.</value>
		string MapServerUrl { get; set; }

		#endregion

	}
}

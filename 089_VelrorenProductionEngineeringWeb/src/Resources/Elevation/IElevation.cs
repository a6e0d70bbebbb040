namespace Velroren.Production.Engineering.WebApiClient.Resources.Elevation
{
    /// <summary>
    /// Interface wrapper for node objecct
    /// </summary>
    public interface IElevation
    {
        /// <summary>
        /// Id of node
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Type of node
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// X coordinate of node
        /// </summary>
        double Longitude { get; set; }

        /// <summary>
        /// Y coordinate of node
        /// </summary>
        double Latitude { get; set; }

        /// <summary>
        /// Z coordinate of node
        /// </summary>
        double Elevation { get; set; }
    }
}

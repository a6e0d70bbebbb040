namespace Velroren.Production.Engineering.GISNetwork.Properties
{
    /// <summary>The messages of the map service connection, from the module's resources.</summary>
    internal static class GISNetworkLocalization
    {
        internal static string ConnectionWasFailEx => Resources.ResourceManager.GetString(nameof(ConnectionWasFailEx), Resources.Culture);

        internal static string InvalidToken => Resources.ResourceManager.GetString(nameof(InvalidToken), Resources.Culture);
    }
}

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    /// <summary>
    /// Settings of this engine. The version names the projection engine the textual
    /// representations are written for, so that reading them back needs no swap.
    /// </summary>
    internal static class EngineSettings
    {
        internal static PeVersion VersionNumber
        {
            get { return PeVersion.V31; }
        }
    }
}

namespace Velroren.Production.Engineering.Desktop.Utility
{
    /// <summary>
    /// The kinds of model that an opened project is reported as.
    /// </summary>
    internal static class UpdateGISDataAnalytics
    {
        public const string NetworkModel = "NetworkModel";
        public const string NodalAnalysis = "NodalAnalysis";
    }
}

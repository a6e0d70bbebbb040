namespace Velroren.Production.Engineering.GISNetwork
{
    internal static class Strings
    {
        /// <summary>Names of the presentation commands the map's context menu leaves out.</summary>
        public const string mnuEDetails = "mnuEDetails";

        public const string mnuETags = "mnuETags";
    }
}

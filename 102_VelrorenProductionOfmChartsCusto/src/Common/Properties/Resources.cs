using System.Resources;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Common.Properties
{
    /// <summary>
    /// The texts of the custom series (Resources.resx beside this file).
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager ResourceManager =
            new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

        /// <summary>The title of a sum curve.</summary>
        internal static string SumHolder => ResourceManager.GetString(nameof(SumHolder));
    }
}

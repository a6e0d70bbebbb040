// Written for the build: the desktop's string resources (StringResources.resx) were missing; only
// the keys the code reads.
using System.Resources;

namespace Velroren.Production.Engineering.Desktop
{
    internal static class StringResources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("Velroren.Production.Engineering.Desktop.StringResources", typeof(StringResources).Assembly);

        /// <summary>Looks up a localized string similar to Version.</summary>
        internal static string Version => ResourceManager.GetString("Version");
    }
}

// Written for this build: the first commit reads these resources but holds neither this class nor
// its .resx. The images are blank placeholders.
using System.Globalization;
using System.Resources;

namespace Velroren.Production.Ofm.Utilities.Properties
{
    /// <summary>
    /// The string and the images of Resources.resx; images are looked up by name.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Velroren.Production.Ofm.Utilities.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string IDS_SELECT_LOCATION => ResourceManager.GetString("IDS_SELECT_LOCATION", Culture);
    }
}

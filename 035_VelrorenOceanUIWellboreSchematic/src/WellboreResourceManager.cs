using System.Globalization;
using System.Resources;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Gives the control's localized texts from its resources, in the current UI culture.
    /// </summary>
    public class WellboreResourceManager
    {
        private static readonly WellboreResourceManager instance = new WellboreResourceManager();

        private WellboreResourceManager()
        {
        }

        public static WellboreResourceManager GetInstance()
        {
            return instance;
        }

        public CultureInfo Culture { get; set; }

        /// <summary>The text of the key; a key without text gives null.</summary>
        public string GetString(string key)
        {
            return ResourceManager.GetString(key, Culture);
        }

        private static ResourceManager ResourceManager
        {
            get { return Properties.Resources.ResourceManager; }
        }
    }
}

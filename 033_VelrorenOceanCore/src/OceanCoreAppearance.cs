namespace Velroren.Ocean.Core
{
    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Default module appearance for module Ocean Core
    /// </summary>
    internal class OceanCoreAppearance : IModuleAppearance
    {
        /// <summary>
        /// Gets user readable name.  Example: Ocean Core
        /// </summary>
        public string DisplayName
        {
            get
            {
                // The display name comes from the resources, so it follows their localisation.
                return Resources.UIModuleDisplayName;
            }
        }

        /// <summary>
        /// Gets user readable description including the version of the assembly.
        /// </summary>
        public string Description
        {
            get
            {
                // The version inserted here is that of the assembly containing CoreSystem.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.UIModuleDescriptionVersion0,
                    Assembly.GetAssembly(typeof(CoreSystem)).GetName().Version);
            }
        }

        /// <summary>
        /// Gets user readable more information URL.
        /// </summary>
        public Uri ModuleUri
        {
            get
            {
                // This throws a UriFormatException if the resource is not a valid absolute URI.
                return new Uri(Resources.UIModuleURI);
            }
        }

        /// <summary>
        /// Gets the resource name of the appearance image.
        /// </summary>
        public string ImageResourceName
        {
            get
            {
                // This must match the manifest name of the embedded image, which is the default
                // namespace followed by the file name.
                return "Velroren.Ocean.Core.OceanCoreAppearance.png";
            }
        }
    }
}

/*
 * Stores the geographical options in the settings service under a single group: base map folder,
 * bookmarks file, elevation source and GeoNames account. Each property reads or writes its own key
 * within that group through ReadValue and WriteValue. The group and key names are resolved once,
 * through PlatformHelper.GetSeedValue, when the type is initialized. The parameterless constructor
 * takes the settings service from ServiceDirectory; the other constructor accepts one directly.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Provides PPS specific settings values
    /// </summary>
    public class GeographicalOptionsService : IGeographicalOptionsService
    {
        /// <summary>
        /// These names are static and read-only, so every instance shares the same group and keys
        /// for as long as the process runs.
        /// </summary>
        internal static readonly string BaseMapPathKey = RadixEnvironment.Instance.PlatformHelper.GetSeedValue("C6IJ9VUNG5");
        internal static readonly string BookmarksFileKey = RadixEnvironment.Instance.PlatformHelper.GetSeedValue("RYYPD_R-ST5");
        internal static readonly string ElevationSourceKey = RadixEnvironment.Instance.PlatformHelper.GetSeedValue("YAAVHZVRWT");
        internal static readonly string GeoNamesAccountKey = RadixEnvironment.Instance.PlatformHelper.GetSeedValue("SSQ9JH_NW0");

        internal static readonly string GeographicalGroup = RadixEnvironment.Instance.PlatformHelper.GetSeedValue("GE2EZ_TYYL");

        private readonly ISettingsService _settingsService;

        /// <summary>
        /// Every property goes through _settingsService, so a settings service must be registered
        /// before any option is read or written.
        /// </summary>
        public GeographicalOptionsService()
            : this(Infrastructure.Basics.ServiceDirectory.GetService<ISettingsService>())
        {
        }

        public GeographicalOptionsService(ISettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        private string ReadValue(string key)
        {
            return _settingsService.GetValue(GeographicalGroup, key);
        }

        private void WriteValue(string key, object value)
        {
            _settingsService.SetValue(GeographicalGroup, key, value);
        }

        public string BaseMapFolder
        {
            get => ReadValue(BaseMapPathKey);
            set => WriteValue(BaseMapPathKey, value);
        }

        public string BookmarksFile
        {
            get => ReadValue(BookmarksFileKey);
            set => WriteValue(BookmarksFileKey, value);
        }

        public ElevationSourceType? ElevationSourceType
        {
            get
            {
                var strValue = ReadValue(ElevationSourceKey);
                // Missing or unrecognised text gives null rather than a default enum member.
                // Enum.TryParse matches names case-sensitively and also accepts numeric strings.
                if (!System.Enum.TryParse<ElevationSourceType>(strValue, out var type))
                    return null;

                return type;
            }
            set => WriteValue(ElevationSourceKey, value);
        }

        public string GeoNamesAccount
        {
            get => ReadValue(GeoNamesAccountKey);
            set => WriteValue(GeoNamesAccountKey, value);
        }
    }
}

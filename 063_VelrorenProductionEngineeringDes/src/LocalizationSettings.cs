namespace Velroren.Production.Engineering.Desktop
{
    using Velroren.Production.Engineering.Common;
    using System.Configuration;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Localization Setting helpers
    /// </summary>
    public class LocalizationSettings
    {
        private const string LanguageStorageKey = "Language";

        private readonly Properties.UserSettings clientMachineSettings;

        private static readonly LocalizationSettings settings = new LocalizationSettings();
        private static CultureInfo[] supportedLanguages;
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationSettings" /> class.
        /// </summary>
        public LocalizationSettings()
        {
            this.clientMachineSettings = new Properties.UserSettings();
            this.clientMachineSettings.SettingsKey = typeof(Velroren.Production.Engineering.Desktop.Properties.Resources).Namespace;

            // Explicitly loads or overwrites current user setting with last saved user settings.
            this.clientMachineSettings.Reload();
        }
        
        /// <summary>
        /// Gets the Localization Settings.
        /// </summary>
        /// <value>The singleton instace of the localization settings.</value>
        public static LocalizationSettings Current
        {
            get { return settings; }
        }

        /// <summary>
        /// Gets the flow direction for the current language.
        /// </summary>
        /// <value>The flow direction.</value>
        public FlowDirection FlowDirection
        {
            get
            {
                if (this.CultureInfo == null)
                {
                    return FlowDirection.LeftToRight;
                }

                return this.CultureInfo.TextInfo.IsRightToLeft
                       ? FlowDirection.RightToLeft
                       : FlowDirection.LeftToRight;
            }
        }

        /// <summary>
        /// Gets the supported languages.
        /// </summary>
        /// <value>The supported languages.</value>
        public static CultureInfo[] SupportedLanguages
        {
            get
            {
                if (supportedLanguages == null)
                {
                    supportedLanguages = new[]
                    {
                        CultureInfo.GetCultureInfo("en"), // English 
                        CultureInfo.GetCultureInfo("zh-Hans"), // Chinese 
                        CultureInfo.GetCultureInfo("fr"), // French 
                        CultureInfo.GetCultureInfo("ru")  // Russian
                    };
                }

                return supportedLanguages;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is supports Localization.
        /// </summary>
        /// <value><c>true</c> if this instance is supported; otherwise, <c>false</c>.</value>
        public bool IsSupported
        {
            get
            {
                object isSupported = ConfigurationManager.AppSettings["EnableLocalization"];
                if (isSupported != null)
                {
                    bool result;
                    if (bool.TryParse(isSupported.ToString(), out result))
                    {
                        return result;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the name of the current language.
        /// When set it updates it using the Settings service.
        /// </summary>
        /// <value>The name of the current language.</value>
        public CultureInfo CultureInfo
        {
            get
            {
                if (this.IsSupported)
                {
                    string setting = this.clientMachineSettings.Language;
                    CultureInfo cultureInfo;
                    if (TryGetCultureInfo(setting, out cultureInfo))
                    {
                        return cultureInfo;
                    }
                }

                return CultureInfo.InstalledUICulture;
            }

            set
            {
                this.clientMachineSettings.Language = object.Equals(CultureInfo.InstalledUICulture, value) ? string.Empty : value.Name;
                this.clientMachineSettings.Save();
            }
        }

        private static bool TryGetCultureInfo(string languageName, out CultureInfo cultureInfo)
        {
            cultureInfo = SupportedLanguages.FirstOrDefault(supportedLanguage =>
                    supportedLanguage != null && supportedLanguage.Name == languageName);
            return cultureInfo != null;
        }
    }
}

namespace SettingsServiceRenovation
{
    /// <summary>
    /// Written for the build: the names the settings keep outside the settings file. A setting of
    /// the section S and key K is first read from the environment variable
    /// propertyNameRootGlobal + "S_K". The prefix is assumed (the product's other environment
    /// variables start with it); nothing in the repo gives it.
    /// </summary>
    public static class ApplicationSettingsKey
    {
        public const string propertyNameRootGlobal = "PIPESIM_";
    }
}

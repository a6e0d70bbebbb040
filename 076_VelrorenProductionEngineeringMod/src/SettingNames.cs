namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Used as keys for the application settings.
    /// </summary>
    public static class SettingNames
    {
        /// <summary>
        /// Key that is used for passing network debug numbers to the STG
        /// </summary>
        public const string NetworkDebugNumbers = "NetworkDebugNumbers";

        /// <summary>
        /// Key that is used for passing S-branch debug numbers
        /// </summary>
        public const string SBranchDebugNumbers = "SBranchDebugNumbers";

        /// <summary>
        /// Key that is used for setting the number of processors
        /// </summary>
        public const string EngineNumProcs = "EngineNumProcs";

        /// <summary>
        /// Key that is used for passing network verbosity values to the STG
        /// </summary>
        public const string NetworkVerbosity = "NetworkVerbosity";

        /// <summary>
        /// Key that is used for setting S-branch verbosity options
        /// </summary>
        public const string SBranchVerbosity = "SBranchVerbosity";

        /// <summary>
        /// Key that is used for showing and hiding the Engine Console
        /// </summary>
        public const string ShowEngineConsole = "ShowEngineConsole";

        /// <summary>
        /// Key that is used for showing and hiding the Simulation Output
        /// </summary>
        public const string ShowSimulationOutput = "ShowSimulationOutput";

        /// <summary>
        /// Key that is used for setting the method of gastable interpolation
        /// </summary>
        public const string GTInterpolationMethod = "GTInterpolationMethod";
        
        /// <summary>
        /// Key that is used for setting the maximum number of results that are selected automatically
        /// </summary>
        public const string MaxAutoSelectedProfileResults = "MaxAutoSelectedProfileResults";

        /// <summary>
        /// Key that is used for setting how many VPC clones to create for a single simulation run.
        /// </summary>
        public const string LicenseCheckout = "LicenseCheckout";

        /// <summary>
        /// Key that is used for indicating whether the ANT->K15 conversion works or not.
        /// </summary>
        public const string EnableKeywordExport = "EnableKeywordExport";

        /// <summary>
        /// Key that is used for exporting VPC database path.
        /// </summary>
        public const string VPCDatabasePath = "VPCDatabasePath";
    }
}

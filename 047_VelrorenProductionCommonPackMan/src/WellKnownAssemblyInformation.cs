using System;
using System.Reflection;

namespace Velroren.Production.Common.PackMan
{
    public enum WellKnownAssemblyLoadingPolicy
    {
        /// <summary>
        /// Example: dictionary holds 2.5, candidate 2.9 is loaded, candidate 3.0 is not.
        /// </summary>
        MajorVersionMatchOnly,      // the trailing 3 version numbers (minor, build, and revision) do not have to be identical
        /// <summary>
        /// Example: dictionary holds 2.5, candidate 2.3 is loaded, candidate 2.6 is not.
        /// </summary>
        MajorVersionMatchMinorVersionLowerOrEqual,  // as above, but minor version of loading assembly can be lower than what the dictionary holds
        AllVersions                 // any assemblies are allowed
    }

    public class
    WellKnownAssemblyInformation
    {
        public readonly Version AssemblyVersion;
        public readonly Assembly Assembly;
        public readonly WellKnownAssemblyLoadingPolicy LoadingPolicy;
        
        public
        WellKnownAssemblyInformation
        (
            Assembly assembly,
            WellKnownAssemblyLoadingPolicy loadingPolicy
        )
        {
            this.Assembly = assembly;
            // The version is read once from the given assembly and compared against candidates
            // later.
            this.AssemblyVersion = Assembly.GetName().Version;
            this.LoadingPolicy = loadingPolicy;
        }

        public
        bool
        ShouldLoadAssemblyBasedOnPolicy
        (
            Version candidateAssemblyVersion
        )
        {
            switch(LoadingPolicy)
            {
                // Any value outside the defined policies refuses loading.
                default:
                    return false;

                case WellKnownAssemblyLoadingPolicy.MajorVersionMatchOnly:
                    return candidateAssemblyVersion.Major == AssemblyVersion.Major;

                case WellKnownAssemblyLoadingPolicy.MajorVersionMatchMinorVersionLowerOrEqual:
                    return candidateAssemblyVersion.Major == AssemblyVersion.Major && candidateAssemblyVersion.Minor <= AssemblyVersion.Minor;

                case WellKnownAssemblyLoadingPolicy.AllVersions:
                    return true;
            }
        }
    }
}

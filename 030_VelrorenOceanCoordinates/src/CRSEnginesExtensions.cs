/*
 * Provides names for the coordinate engines and maps PeVersion values to full descriptive version
 * strings. GetFullName has one case for each listed value and falls back to an empty string.
 */
using System;

namespace Velroren.Ocean.Coordinates
{
    public static class WellKnownEngineNames
    {
        public static string Mentor { get { return "MENTOR"; } }
        public static string Esri { get { return "ESRI"; } }
    }

    public static class PeVersionExtension
    {
        public static string GetFullName(this PeVersion version)
        {
            switch (version)
            {
                case PeVersion.PE_9_3_0:
                    return "Projection Engine Version 9.3.0 Build 1632 (Apr 29 2009)";
                case PeVersion.PE_9_3_1:
                    return "Projection Engine Version 9.3.0 Build 3055 (Jun  4 2010)";
                case PeVersion.PE_10_0_0:
                    return "ESRI Projection Engine Version 10.0.0 Build 1937 (Aug 26 2011)";
                case PeVersion.PE_10_1_0:
                    return "ESRI Projection Engine Version 10.1.0 Build 679 (Apr  5 2012)";
                case PeVersion.PE_10_2_1:
                    return "Esri Projection Engine Version 10.2.1 Build 1073 (Feb 10 2014)";
                case PeVersion.PE_10_3_1:
                    return "Esri Projection Engine Version 10.3.1 Build xxxx";
                // The method does not throw for an enum value without a case, including one cast
                // from an out-of-range integer. It returns "", so callers must test for the empty
                // string.
                default:
                    return string.Empty;
            }
        }
    }
}

using System;
using NORVOTOR.Utilities;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Common Meter object variable names
    /// </summary>
    public class MeterVarNames
    {
        /// <summary>
        /// Mass Flow
        /// </summary>
        public static readonly String MassFlow = "Mass Flow";
        /// <summary>
        /// Volume Flow
        /// </summary>
        public static readonly String VolumeFlow = "Std Ideal Liq Vol Flow";
        /// <summary>
        /// Molar Flow
        /// </summary>
        public static readonly String MolarFlow = "Molar Flow";
        /// <summary>
        /// Gas Flow
        /// </summary>
        public static readonly String GasFlow = "Actual Gas Flow";
        /// <summary>
        /// SG
        /// </summary>
        public static readonly String SG = "Specific Gravity (Dry)";
        /// <summary>
        /// API
        /// </summary>
        public static readonly String API = "API Gravity (Dry)";
        /// <summary>
        /// Density
        /// </summary>
        public static readonly String Density = "Liq. Mass Density (Std. Cond) (Dry)";
        /// <summary>
        /// MW
        /// </summary>
        public static readonly String MW = "Molecular Weight";
    }
}

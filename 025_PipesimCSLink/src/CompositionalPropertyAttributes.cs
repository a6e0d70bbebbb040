/*
 * Internal codes for compositional properties. Each is tagged with a NativeType attribute giving
 * its native data type: Method is an integer, the emulsion, Vand and Richardson settings are
 * doubles, and the two user-defined lists are arrays.
 */
namespace PipesimCSLink
{
    /// <summary>
    /// Definition of compositional properties to set/get
    /// </summary>
    internal enum CompositionalPropertyAttributes
    {
        [NativeType(NativeDataTypes.Integer)]
        Method = 67,

        [NativeType(NativeDataTypes.Double)]
        EmulsionWatercutBoundary = 101,

        [NativeType(NativeDataTypes.Double)]
        VandCoefficientA = 102,

        [NativeType(NativeDataTypes.Double)]
        VandCoefficientB = 103,

        [NativeType(NativeDataTypes.Double)]
        RichardsonOilInWater = 104,

        [NativeType(NativeDataTypes.Double)]
        RichardsonWaterInOil = 105,

        /// <summary>
        /// The two Array-typed members use codes 201 and 202, apart from the scalar doubles
        /// numbered 101 to 105.
        /// </summary>
        [NativeType(NativeDataTypes.Array)]
        UserDefinedWatercuts = 201,

        [NativeType(NativeDataTypes.Array)]
        UserDefinedViscosityRatios = 202
    }
}

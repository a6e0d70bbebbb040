namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // The fluid link's table, alias, attributes and query parameter names that
    // FluidLinkSeabedImplAccessor.LGRToUseConingDataConditions.cs reads: the columns FluidLinkSeabedImpl stores its values in.
    internal static partial class SeabedConstants
    {
        internal const string FLUID_LINK_TABLE = "FLUID_LINK_SEABED";
        internal const string FLUID_LINK_ENTITY_BY_NATURAL_KEY = "FluidLink";
        internal const string FLUID_LINK_LGR = "LGR";
        internal const string FLUID_LINK_OGR = "OGR";
        internal const string FLUID_LINK_OVERRIDES_INITIALIZED = "OVERRIDES_INITIALIZED";
        internal const string FLUID_LINK_RESERVOIR_PRESSURE = "RESERVOIR_PRESSURE";
        internal const string FLUID_LINK_RESERVOIR_TEMPERATURE = "RESERVOIR_TEMPERATURE";
        internal const string FLUID_LINK_USE_CONING_DATA = "USE_CONING";
        internal const string QUERY_PARAMETER_NAME_VALUE = "Value";
        internal const string QUERY_PARAMETER_NAME_BOOLEAN_VALUE = "BooleanValue";
    }
}

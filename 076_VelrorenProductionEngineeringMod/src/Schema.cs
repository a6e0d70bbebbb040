namespace Velroren.Production.Engineering.Model.StandardDomain.Schema
{
    // The names of the Seabed entities and attributes that the query processors name through this
    // namespace (CompositionalFluidSeabedImplAccessor.SaltWaterTemperatureToTotalDissolvedSolidsConditions.cs); the same names that the other parts of
    // those accessors give as plain strings.

    /// <summary>The entity every model item is stored in.</summary>
    internal static class ModelItem
    {
        internal const string Name = "ModelItem";
    }

    /// <summary>The compositional fluid's own table and its attributes.</summary>
    internal static class CompositionalFluidSeabed
    {
        internal const string Name = "CompositionalFluidSeabed";
        internal const string SaltWaterTemperature = "SaltWaterTemperature";
        internal const string ShowAllComponents = "ShowAllComponents";
        internal const string SodiumIon = "SodiumIon";
        internal const string StrontiumIon = "StrontiumIon";
        internal const string SulphateIon = "SulphateIon";
        internal const string TotalDissolvedSolids = "TotalDissolvedSolids";
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The table alias under which EmulsionPointSeabedImplAccessor's query processor names the
    /// emulsion point table. (The generic IAbstractEntityImplAccessor of the toolkit is another type.)
    /// </summary>
    internal static class IAbstractEntityImplAccessor
    {
        internal const string ErdmsEmulsionPointTableName = "EmulsionPoint";
    }

    /// <summary>
    /// The entity and attribute names of an emulsion point that EmulsionPointSeabedImplAccessor
    /// queries: those that EmulsionPointSeabedImpl reads and writes.
    /// </summary>
    internal static class EmulsionPointNames
    {
        internal const string ErdmsEntityType = "EmulsionPoint";
        internal const string WatercutPDM = "Watercut";
        internal const string ViscosityRatioPDM = "Viscosity_Ratio";
        internal const string EmulsionCollectionPDM = "EmulsionCollectionID";
    }
}

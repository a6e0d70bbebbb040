namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Provides an abstract representation of CR Variables defined inside a <c>PetroSIM_ModelData</c>
    /// attribute storage inside the UnitInfo XML document.
    /// </summary>
    public interface IReportVariable
    {
        /// <summary>
        /// Name used to identify the literal variable value taken from either <c>PetroSIM_ModelInfo.PropName</c>
        /// or (<c>PetroSIM_HierarchyParameters.BaseParam</c> and <c>PetroSIM_ModelData.Col</c>) used in
        /// calculations that exceed one regular scalar value.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The moniker used to request this variable from the result set.
        /// </summary>
        string Moniker { get; }

        /// <summary>
        /// The <see cref="Moniker"/> with its placeholders filled in.
        /// </summary>
        string FilledMoniker { get; }

        /// <summary>
        /// Determines where to look for the associated value in the result data set.
        /// </summary>
        DbStorageLocation StorageLocation { get; }
    }
}

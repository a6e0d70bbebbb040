namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>What <see cref="IWellImportService.Initialize"/> found, for the import that follows.</summary>
    public interface IWellImportInitialValues
    {
        /// <summary>The outcome of the checks: the import goes on only when it is a success.</summary>
        Velroren.Production.Engineering.Model.StandardDomain.Export.WellImporter.Status Status { get; }
    }
}

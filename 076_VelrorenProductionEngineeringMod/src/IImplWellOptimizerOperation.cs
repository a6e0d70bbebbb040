namespace Velroren.Production.Engineering.Model.StandardDomain {
    /// <summary>
    ///   <para>
    ///     <b>IImplWellOptimizerOperation</b>
    ///   </para>
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public interface IImplWellOptimizerOperation : IImplOperation {
    }
}

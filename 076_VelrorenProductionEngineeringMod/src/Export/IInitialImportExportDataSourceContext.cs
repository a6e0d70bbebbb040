/*
 * Disposable context giving a temporary work folder and an empty workspace path.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    public interface IInitialImportExportDataSourceContext : IDisposable
    {
        string TempWorkFolder { get; }
        string EmptyWorkspacePath { get; }
    }
}

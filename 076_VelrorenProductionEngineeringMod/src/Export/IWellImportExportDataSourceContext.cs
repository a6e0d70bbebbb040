/*
 * Disposable context exposing the seabed data source used while a well is imported or exported.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    public interface IWellImportExportDataSourceContext : IDisposable
    {
        SeabedDataSource DataSource { get; }
    }
}

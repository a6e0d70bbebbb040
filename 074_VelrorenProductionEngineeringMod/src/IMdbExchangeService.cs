/*
 * Disposable contract that fills a DataSet out parameter from a file, with one method taking a
 * select query; each method returns a bool.
 */
using System;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public interface IMdbExchangeService : IDisposable
    {
        bool ImportMdbFile(string dbFilePathProperty, string selectQuery, out DataSet data);
        bool ImportDbfFile(string dbFilePathProperty, out DataSet data);
    }
}

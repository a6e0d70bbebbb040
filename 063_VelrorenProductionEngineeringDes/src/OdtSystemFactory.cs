/*
 * Supplies the Odt data source manager and Odt transaction manager to the NuSystemFactory base by
 * overriding its creation methods. Both data source overloads return a new OdtDataSourceManager,
 * and the workspace overload ignores its argument. SystemKey is a static read-only view of
 * _systemKey.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Desktop
{
    class OdtSystemFactory : NuSystemFactory
    {
        private static readonly string _systemKey;

        protected override INuDataSourceManager CreateDataSourceManager()
        {
            return new OdtDataSourceManager();
        }

        /// <summary>
        /// Delegates to the parameterless overload, so every workspace gets the same kind of
        /// manager.
        /// </summary>
        protected override INuDataSourceManager CreateDataSourceManager(INuWorkspace workspace)
        {
            return CreateDataSourceManager();
        }

        protected override Model.Infrastructure.Transaction.INuTransactionManager CreateTransactionManager()
        {
            return new OdtTransactionManager();
        }

        internal static string SystemKey
        {
            get { return _systemKey; }
        }
    }
}

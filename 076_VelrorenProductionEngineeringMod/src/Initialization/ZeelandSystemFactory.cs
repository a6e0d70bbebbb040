/*
 * Supplies NuSystem with Odt-based managers, creating a new OdtDataSourceManager or
 * OdtTransactionManager on each request.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

namespace Velroren.Production.Engineering.Model.StandardDomain.Initialization;

public class ZeelandSystemFactory : NuSystemFactory
{
    #region NuSystem overrides

    protected internal override INuDataSourceManager CreateDataSourceManager()
    {
        return new OdtDataSourceManager();
    }

    /// <summary>
    /// The workspace argument is ignored, so every workspace gets a new manager of the same type as
    /// the parameterless overload.
    /// </summary>
    protected internal override INuDataSourceManager CreateDataSourceManager(INuWorkspace workspace)
    {
        return CreateDataSourceManager();
    }

    protected internal override INuTransactionManager CreateTransactionManager()
    {
        return new OdtTransactionManager();
    }

    #endregion NuSystem overrides
}

/*
 * Overrides the system factory so that each request for a data source manager or a transaction
 * manager returns a new OdtDataSourceManager or OdtTransactionManager. The workspace overload
 * ignores its argument and delegates to the parameterless one, so every workspace gets its own
 * manager of the same kind.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

namespace Velroren.Production.Engineering.ModelConverter
{
	public class ConverterSystemFactory : NuSystemFactory
	{
		protected internal override INuDataSourceManager CreateDataSourceManager()
		{
			return new OdtDataSourceManager();
		}

		protected internal override INuDataSourceManager CreateDataSourceManager(INuWorkspace workspace)
		{
			return CreateDataSourceManager();
		}

		protected internal override INuTransactionManager CreateTransactionManager()
		{
			return new OdtTransactionManager();
		}
	}
}

/*
 * Static gateway to core services. It resolves the transaction manager from NuDataManager, derives
 * the current transaction from it, forwards debug text to NuLogger and registers the domain-object
 * host as a service.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
	static class CoreFacade
	{
		internal static void Debug(string msg)
		{
			NuLogger.Debug(msg);
		}

		/// <summary>
		/// Returns INuTransactionManager instance
		/// </summary>
		internal static INuTransactionManager TransactionManager
		{
			get
			{
				// Every transaction lookup passes through here, so a core that is not yet set up
				// surfaces as HostingException rather than a null reference.
				INuTransactionManager tmgr = NuDataManager.TransactionManager;
				if (tmgr == null)
					throw new HostingException(ResourceStrings.CoreNotInitialized);
				return tmgr;
			}
		}

		internal static INuTransaction InsideEventTransaction
		{
			get
			{
				// Event handling reuses the ordinary current-transaction lookup unchanged.
				return CurrentTransaction;
			}
		}

		#region Transactions support methods
		public static INuTransaction CurrentTransaction
		{
			get
			{
					// The manager is fetched twice, each time with its null check. The result can
					// be null when no transaction is open, which CheckUtil.CheckTransaction turns
					// into a LockException.
					return TransactionManager.GetCurrent(TransactionManager.DefaultTransactionContext);
			}
		}
		#endregion

		internal static void RegisterDomainObjectHost(IDomainObjectHost host)
		{
			// The host is registered under the interface type, so lookups must ask for
			// IDomainObjectHost.
			NuSystem.Services.AddService(typeof (IDomainObjectHost), host);
		}
	}
}

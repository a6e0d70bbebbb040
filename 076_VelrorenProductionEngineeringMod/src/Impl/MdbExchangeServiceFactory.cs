/*
 * Builds each MdbExchangeService on a thread-pool task and blocks the caller until construction,
 * which includes launching the importer, finishes. The factory keeps only the task from the latest
 * Create call.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    using System;
    using System.Threading.Tasks;

    using Velroren.Production.Engineering.Model.Infrastructure;

    public class MdbExchangeServiceFactory : IMdbExchangeServiceFactory, IDisposable
    {
        private Task<IMdbExchangeService> service;

        public MdbExchangeServiceFactory()
        {
        }

        public IMdbExchangeService Create()
        {
            this.service = this.GetMdbExchangeService();
            return this.service.Result;
        }

        private Task<IMdbExchangeService> GetMdbExchangeService()
        {
            return Task.Factory.StartNew<IMdbExchangeService>(() => new MdbExchangeService());
        }

        /// <summary>
        /// Only the most recently created service is disposed, since each Create replaces the
        /// stored task; nothing happens if Create was never called.
        /// </summary>
        public void Dispose()
        {
            if (this.service != null)
            {
                ((IDisposable)this.service.Result).Dispose();
            }
        }
    }
}

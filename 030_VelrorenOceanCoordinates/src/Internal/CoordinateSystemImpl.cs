using System;

using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates.Internal
{
    /// <summary>
    /// Holds one CoordinateServiceImpl that backs every service property, and ties the shared unit
    /// catalog's lifetime to its own.
    /// </summary>
    internal class CoordinateSystemImpl : IDisposable
    {
        #region Private Fields
        private readonly CoordinateServiceImpl serviceImpl;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemImpl"/> class.
        /// </summary>
        /// <param name="unitCatalog">The unit catalog.</param>
        public CoordinateSystemImpl(IUnitCatalog unitCatalog)
        {
            // The unit catalog is static and shared by the whole process. It is set here before
            // the service is built and reset in Dispose, so disposing any instance resets it for
            // every other live instance.
            UnitCatalogImpl.Initialize(unitCatalog);
            serviceImpl = new CoordinateServiceImpl(unitCatalog);
        }
        #endregion

        #region IEngineService

        public void AddEngine(IEngine engine)
        {
            serviceImpl.Add(engine);
        }

        public void RemoveEngine(IEngine engine)
        {
            serviceImpl.Remove(engine);
        }

        #endregion IEngineService

        #region ICoordinateSystem Members_

        /// <summary>
        /// Gets the coordinate service.
        /// </summary>
        /// <value>The coordinate service.</value>
        public ICoordinateService CoordinateService
        {
            // This is the same object as the other service properties, so engines added through
            // EngineService or AddEngine are seen here too.
            get { return serviceImpl; }
        }

        /// <summary>
        /// Gets the engine service.
        /// </summary>
        /// <value>The engine service.</value>
        public IEngineService EngineService
        {
            get { return serviceImpl; }
        }

        /// <summary>
        /// Gets the swap service.
        /// </summary>
        /// <value>The swap service.</value>
        public ISwapService SwapService
        {
            get { return serviceImpl; }
        }

        /// <summary>
        /// Gets the catalog service.
        /// </summary>
        /// <value>The catalog service.</value>
        public ICatalogService CatalogService
        {
            get { return serviceImpl; }
        }

        /// <summary>
        /// Gets the unit catalog.
        /// </summary>
        public IUnitCatalog UnitCatalog
        {
            get { return serviceImpl.UnitCatalog; }
        }
        #endregion ICoordinateSystem Members_

        #region Internal Methods

        internal void AddCatalogConfigurationSettings(CatalogConfigurationSettings settings)
        {
            serviceImpl.AddCatalogConfigurationSettings(settings);
        }

        #endregion Internal Methods

        #region IDispose Members_

        /// <summary>
        /// Releases all resources used by this <see cref="CoordinateSystemImpl"/> object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="CoordinateSystemImpl"/> object.
        /// </summary>
        /// <param name="disposing">Is disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The reset runs only on an explicit Dispose and never on a finalizer path.
            if (disposing)
                UnitCatalogImpl.Reset();
        }
        #endregion IDispose Members_
    }
}

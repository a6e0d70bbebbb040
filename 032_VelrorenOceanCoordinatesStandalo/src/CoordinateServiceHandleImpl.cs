/*
 * Wraps one CoordinateSystemImpl behind the public handle. A constructor builds it from a unit
 * catalog and may add catalog configuration settings, then AddEngine registers an engine. Each
 * service getter forwards to the wrapped system, but throws ObjectDisposedException once the
 * handle is disposed.
 */
using System;
using Velroren.Ocean.Coordinates.Internal;
using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates.Standalone
{
	/// <summary>
	/// Implements the <see cref="CoordinateServiceHandle"/>
	/// </summary>
	internal class CoordinateServiceHandleImpl : CoordinateServiceHandle
	{
		private readonly CoordinateSystemImpl system;
		private bool disposed;

		internal CoordinateServiceHandleImpl(IUnitCatalog unitCatalog)
		{
			system = new CoordinateSystemImpl(unitCatalog);
		}

		internal CoordinateServiceHandleImpl(IUnitCatalog unitCatalog, CatalogConfigurationSettings catalogConfigurationSettings)
		{
			system = new CoordinateSystemImpl(unitCatalog);
			// Settings are added straight after construction, before any engine can be registered
			// through AddEngine.
			system.AddCatalogConfigurationSettings(catalogConfigurationSettings);
		}

		/// <summary>
		/// Unlike the service getters, this does not check the disposed flag.
		/// </summary>
		internal void AddEngine(IEngine engine)
		{
			system.AddEngine(engine);
		}

		public override ICoordinateService CoordinateService
		{
			get
			{
				if (disposed)
				{
					throw new ObjectDisposedException("CoordinateServiceHandle");
				}
				return system.CoordinateService;
			}
		}

		public override IEngineService EngineService
		{
			get
			{
				if (disposed)
				{
					throw new ObjectDisposedException("CoordinateServiceHandle");
				}
				return system.EngineService;
			}
		}

		public override ISwapService SwapService
		{
			get
			{
				if (disposed)
				{
					throw new ObjectDisposedException("CoordinateServiceHandle");
				}
				return system.SwapService;
			}
		}

		public override ICatalogService CatalogService
		{
			get
			{
				if (disposed)
				{
					throw new ObjectDisposedException("CoordinateServiceHandle");
				}
				return system.CatalogService;
			}
		}

		/// <summary>
		/// A repeated call returns at once, so the system is disposed at most once. When disposing
		/// is false, the system is left alone, but the handle is still marked disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposed)
			{
				return;
			}
			if (disposing)
			{
				system.Dispose();
			}
			disposed = true;
		}
	}
}

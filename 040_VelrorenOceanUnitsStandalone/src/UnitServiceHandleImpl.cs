/*
 * Wraps a unit system so callers reach its unit services through a disposable handle; once
 * disposed, both accessors throw and the factory forgets its shared handle.
 */
using System;
using Velroren.Ocean.Units.Extensible;
using Velroren.Ocean.Units.Impl;

namespace Velroren.Ocean.Units.Standalone
{
    internal class UnitServiceHandleImpl : UnitServiceHandle
    {
        private readonly UnitSystem unitSystem;
        private bool disposed;

        public UnitServiceHandleImpl()
        {
            unitSystem = new UnitSystem();
        }

        public override IUnitService UnitService
        {
            get
            {
                if (disposed)
                {
                    throw new ObjectDisposedException("UnitServiceHandle");
                }

                return unitSystem.UnitService;
            }
        }
        
        public override IExtensibleUnitService ExtensibleUnitService
        {
            get
            {
                if (disposed)
                {
                    throw new ObjectDisposedException("UnitServiceHandle");
                }

                return unitSystem.ExtensibleUnitService;
            }
        }

        /// <summary>
        /// The unit system is disposed only when disposing is true, but the factory release runs in
        /// both cases; disposed is set last, so a repeated call returns at the top.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                unitSystem.Dispose();
            }

            UnitServiceFactory.ReleaseUnitServiceHandle();

            disposed = true;
        }
    }
}

/*
 * Wraps a native extensible unit service: the constructor sets up native state through Module1 and
 * then initializes ExtensibleUnitServiceHandle with this instance, and disposal undoes the two
 * steps in reverse order.
 */
namespace Velroren.Ocean.Units.Extensible.Impl
{
	using System;

	internal partial class ExtensibleUnitServiceImpl : IExtensibleUnitService
	{
		public unsafe ExtensibleUnitServiceImpl()
		{
			Module1.oe(Module1.od());
			ExtensibleUnitServiceHandle.Initialize(this);
		}

		private void ReleaseNativeService()
		{
			// Reverse of the constructor's order: the handle is uninitialized before Module1's
			// cleanup runs.
			ExtensibleUnitServiceHandle.Uninitialize();
			Module1.oc();
		}


        public virtual IExtensibleUnitCatalog CreateExtensibleUnitCatalog(string name, string description)
        {
            // "OSDD" is one of the names UnitServiceImpl.GetCatalog accepts.
            return this.CreateExtensibleUnitCatalog(name, description, "OSDD");
        }

        unsafe private Velroren.Units.Extensible.IExtensibleUnitService* getNativeExtensibleService()
        {
            return Module1.oa();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeService();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
}

using System;
using Velroren.Ocean.Units.Extensible;
using Velroren.Ocean.Units.Standalone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Ocean.Units.Standalone.Tests
{
    public class UnitServiceFactoryTests
    {
        [Fact]
        public void AHandleGivesUnitServicesWithoutAnOceanHost()
        {
            using (UnitServiceHandle handle = UnitServiceFactory.CreateUnitServiceHandle())
            {
                IUnitCatalog catalog = handle.UnitService.GetCatalog("OSDD");
                IUnitConverter converter = catalog.GetConverter(catalog.GetUnit("bbl/d"), catalog.GetUnit("m3/d"));
                Assert.Equal(0.158987294928, converter.Convert(1.0), 12);

                IExtensibleUnitCatalog extensible = handle.ExtensibleUnitService.CreateExtensibleUnitCatalog("Mine", "", "OSDD");
                Assert.Contains(extensible, handle.ExtensibleUnitService.Catalogs);
            }
        }

        [Fact]
        public void TheHandleIsSharedUntilItIsDisposed()
        {
            UnitServiceHandle handle = UnitServiceFactory.CreateUnitServiceHandle();
            Assert.Same(handle, UnitServiceFactory.CreateUnitServiceHandle());

            handle.Dispose();
            Assert.Throws<ObjectDisposedException>(() => handle.UnitService);

            using (UnitServiceHandle next = UnitServiceFactory.CreateUnitServiceHandle())
            {
                Assert.NotSame(handle, next);
                Assert.Equal("OSDD", next.UnitService.GetCatalog(null).Name);
            }
        }
    }
}

using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    [Collection("NuSystem")]
    public class LockTests : SystemFixture
    {
        [Fact]
        public void ObjectLockedByAnotherTransactionIsNotWritableInTheCurrentOne()
        {
            object well = "W1";
            // Another thread's transaction holds the lock.
            var other = NuDataManager.NewTransaction(new Thread(() => { }));
            other.Lock(well);
            using (var current = NuDataManager.NewTransaction())
            {
                Assert.Throws<OdtTransactionException>(() => Util.WriteAccess(well, true));
                Assert.Throws<LockException>(() => HostingUtil.WriteAccess(well));

                other.Dispose();
                current.Lock(well);
                Assert.Same(current, Util.WriteAccess(well, true));
                Assert.Same(current, HostingUtil.WriteAccess(well));
            }
        }
    }
}

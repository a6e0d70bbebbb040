using System.Diagnostics;
using System.Threading;
using Velroren.Production.Ofm.SecurityProviderInterfaces;
using Xunit;

namespace Velroren.Production.Ofm.SecurityProviderInterfaces.Tests
{
    public class ApplicationMutexTests
    {
        /// <summary>
        /// Tries to take the named mutex from a thread of its own, as another holder would.
        /// </summary>
        private static bool OtherThreadCanTake(string name)
        {
            bool taken = false;
            var thread = new Thread(() =>
            {
                using (var mutex = Mutex.OpenExisting(name))
                {
                    taken = mutex.WaitOne(0);
                    if (taken)
                    {
                        mutex.ReleaseMutex();
                    }
                }
            });
            thread.Start();
            thread.Join();
            return taken;
        }

        [Fact]
        public void The_mutex_is_held_except_inside_a_released_region()
        {
            string name = "OfmTest-" + Process.GetCurrentProcess().Id;
            using (var applicationMutex = new ApplicationMutex("OfmTest"))
            {
                // The worker takes the mutex as soon as it starts.
                Assert.True(SpinWait.SpinUntil(() => !OtherThreadCanTake(name), 10000));

                // Leaving a released region waits until the worker holds the mutex again.
                using (applicationMutex.ReleasedRegion())
                {
                }
                Assert.False(OtherThreadCanTake(name));

                using (applicationMutex.ReleasedRegion())
                {
                    Assert.True(OtherThreadCanTake(name));
                }
                Assert.False(OtherThreadCanTake(name));
            }
        }
    }
}

/*
 * Checks BindingProxy: its Data property starts as null and gives back the object stored in it.
 * CreateInstanceCore is protected, so a nested subclass exposes it. The test then checks that it
 * yields a plain BindingProxy.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NUnit.Framework;
using Velroren.Production.Ofm.DockLegend.Testing.Support;
using Velroren.Production.Ofm.DockLegend.Utility;

namespace Velroren.Production.Ofm.DockLegend.Testing.Utility
{
    [ExcludeFromCodeCoverage]
    [TestFixture]
    public class BindingProxyTest
    {
        [Test]
        public void DependencyTest()
        {
            var target = new BindingProxy();

            Assert.IsNotNull(target);
            // Data must be null on a new proxy before anything is assigned.
            Assert.IsNull(target.Data);

            var expected = new TestViewModel();
            target.Data = expected;

            // The value read back must equal the TestViewModel just stored.
            Assert.AreEqual(expected, target.Data);
        }

        [Test]
        public void CreateInstanceCoreTest()
        {
            var target = new TestProxy();

            Assert.IsNotNull(target);
            // GetType is compared exactly, so the instance created must be a BindingProxy and not
            // a TestProxy, even though it is called on a TestProxy.
            Assert.AreEqual(typeof(BindingProxy), target.GetCore().GetType());
        }

        /// <summary>
        /// This subclass exists only so the test can call the protected CreateInstanceCore
        /// inherited from Freezable.
        /// </summary>
        public class TestProxy: BindingProxy
        {
            public Freezable GetCore()
            {
                return CreateInstanceCore();
            }
        }
    }
}

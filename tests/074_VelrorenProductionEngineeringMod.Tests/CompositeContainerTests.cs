using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    public class CompositeContainerTests
    {
        [Fact]
        public void ComponentRefusedForATakenNameStaysInItsOldContainer()
        {
            var old = new CompositeContainer();
            var here = new CompositeContainer();
            here.Add(new Component(), "Pump");
            var pump = new Component();
            old.Add(pump, "Pump");

            Assert.Throws<ArgumentException>(() => here.Add(pump, "Pump"));
            Assert.Same(old, pump.Site.Container);
            Assert.Same(pump, old.Items["Pump"]);
        }

        [Fact]
        public void ItemEqualToAHeldOneIsAddedAndRemovedOnItsOwn()
        {
            var container = new CompositeContainer();
            var held = new Version(5, 1);
            container.Add(held, "Schema");
            var equal = new Version(5, 1);

            container.Remove(equal);
            Assert.Same(held, container.Items["Schema"]);

            container.Add(equal);
            Assert.Equal(2, container.Items.Count);
            container.Remove(equal);
            Assert.Same(held, Assert.Single(container.Items).Value);
        }
    }
}

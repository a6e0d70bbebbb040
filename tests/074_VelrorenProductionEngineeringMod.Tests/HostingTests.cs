using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    public class HostingTests
    {
        private interface IWell
        {
        }

        private class OldWell : IWell
        {
        }

        private class NewWell : IWell
        {
        }

        [Fact]
        public void PairsChangedOnAParsedIdReadBack()
        {
            var parsed = new ObjectId("Type=Well&Name=A%26B%3DC");
            var withId = ObjectId.AddPair(parsed, "Id", "7");

            var reread = new ObjectId(withId.ToString());
            Assert.Equal("A&B=C", reread.GetValue("Name"));
            Assert.Equal("7", reread.GetValue("Id"));
            Assert.Equal(parsed, ObjectId.RemovePair(withId, "Id"));
        }

        [Fact]
        public void HandlerFailureReachesTheCallerAsItself()
        {
            EventHandler handler = (s, e) => { throw new InvalidOperationException("handler failed"); };

            var thrown = Assert.Throws<InvalidOperationException>(() => EventsDispatcher.Fire(true, handler, this, EventArgs.Empty));
            Assert.Equal("handler failed", thrown.Message);
        }

        [Fact]
        public void UnregisteredTypeGivesWayToTheNextOneForItsInterface()
        {
            var map = new TypeMap();
            map.Register(typeof(OldWell), typeof(IWell));

            map.Unregister(typeof(OldWell));
            Assert.Null(map.GuessDomainObjectType(typeof(IWell)));

            map.Register(typeof(NewWell), typeof(IWell));
            Assert.Equal(typeof(NewWell), map.GuessDomainObjectType(typeof(IWell)));
        }
    }
}

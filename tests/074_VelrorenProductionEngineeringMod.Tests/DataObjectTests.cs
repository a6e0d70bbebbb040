using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    public class DataObjectTests
    {
        private static readonly DurableId WellId =
            new DurableId("Model", new ObjectId("Well", "Id", "7").ToString());

        [Fact]
        public void ObjectIsCreatedChangedAndDeletedWithStateFlagsAndChangeEvents()
        {
            var well = new DataObject(null, new StringDataModelType("Well"), WellId,
                new Dictionary<string, object> { { "Id", 7 }, { "Name", "W1" } }, true);
            var states = new List<DataObjectStates>();
            var changes = new List<DictionaryObjectEventArgs>();
            well.StateChanged += (s, e) => states.Add(((DataObject)s).State);
            well.ValueChanged += (s, e) => changes.Add(e);

            Assert.True(well.IsNew);
            Assert.Equal("W1", well.RawGetNoFetch("name"));

            // Committed: no longer new; then changed and deleted.
            well.SetState(DataObjectStates.Created);
            well.RawSet("Name", "W2");
            well.OnValueChange("Name", "W1", DataChangeReason.Set);
            well.SetState(well.State | DataObjectStates.DeletePending);

            Assert.False(well.IsNew);
            Assert.False(well.IsGood);
            Assert.Equal("W2", well.RawGetNoFetch("Name"));
            Assert.Equal(new[] { DataObjectStates.Created, DataObjectStates.Created | DataObjectStates.DeletePending }, states.ToArray());
            Assert.Equal("Name", Assert.Single(changes).Field);
            Assert.Equal("W1", changes[0].OriginalValue);

            well.RemoveEventSubscriptions();
            well.SetState(DataObjectStates.DataStoreDeleted);
            Assert.Equal(2, states.Count);
        }

        [Fact]
        public void UncachingDropsValuesAndTellsWhichField()
        {
            var well = new DataObject(null, new StringDataModelType("Well"), WellId,
                new Dictionary<string, object> { { "Name", "W1" }, { "Depth", 10.5 } }, true);
            var changes = new List<DictionaryObjectEventArgs>();
            well.ValueChanged += (s, e) => changes.Add(e);

            well.Uncache("Depth");
            well.Uncache("Depth");

            Assert.False(well.HasCachedField("Depth"));
            Assert.Equal(DBNull.Value, well.RawGetNoFetch("Depth"));
            Assert.True(well.HasCachedField("Name"));
            var change = Assert.Single(changes);
            Assert.Equal(DataChangeReason.Uncache, change.Reason);
            Assert.Equal(10.5, change.OriginalValue);
        }

        [Fact]
        public void DurableIdTextReadsBackAndUnknownTextIsEmpty()
        {
            Assert.Equal(WellId, DurableId.TryParse(WellId.ToString()));
            Assert.Equal("Well", WellId.TypeName);
            Assert.Same(DurableId.Empty, DurableId.TryParse("no id"));
            Assert.True(DurableId.Empty.IsEmpty);
        }
    }
}

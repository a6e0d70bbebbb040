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

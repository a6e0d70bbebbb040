using System.Collections.Generic;
using System.Collections.Specialized;
using Velroren.Production.Ofm.Api.PlugIn;
using Xunit;

namespace Velroren.Production.Ofm.Api.PlugIn.Tests
{
    /// <summary>
    /// The plug-in types' list notifications and a property's valid values, as a host reads them.
    /// </summary>
    public class OfmTypeTests
    {
        private sealed class Item : AnalysisProperty<Item>
        {
            public int Size { get; set; }

            protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
            {
            }
        }

        [Fact]
        public void List_notifies_the_insert_position_and_nothing_for_an_absent_item()
        {
            var list = new OfmList<Item> { new Item() };
            var events = new List<NotifyCollectionChangedEventArgs>();
            list.CollectionChanged += (s, e) => events.Add(e);

            var first = new Item();
            list.Insert(0, first);
            list.Remove(new Item());

            Assert.Single(events);
            Assert.Equal(0, events[0].NewStartingIndex);
            Assert.Same(first, list[0]);
        }

        [Fact]
        public void A_value_property_without_items_source_has_no_valid_values()
        {
            var property = new OfmTypeProperty<int>("Size", "Size", null, typeof(Item));

            Assert.Empty(property.GetValidValues(new Item()));
        }
    }
}

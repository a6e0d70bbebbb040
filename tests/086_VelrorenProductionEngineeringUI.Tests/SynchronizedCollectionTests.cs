using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.UI;
using Xunit;

namespace Velroren.Production.Engineering.UI.Tests
{
    public class SynchronizedCollectionTests
    {
        [Fact]
        public void Mirrors_the_source_collection_through_the_factory()
        {
            var source = new Subject<ICollectionEvent<int>>();
            var received = new List<string>();
            using (var target = new SynchronizedCollection<int, string>(null, source, item => "item " + item))
            {
                source.OnNext(new CollectionAddEvent<int>(1));
                source.OnNext(new CollectionAddEvent<int>(2));
                source.OnNext(new CollectionAddEvent<int>(3));
                source.OnNext(new CollectionRemoveEvent<int>(2));

                Assert.Equal(new[] { "item 1", "item 3" }, target.ToArray());

                // A new subscriber first receives the items already there, then later changes.
                target.Subscribe(e => received.Add((e is ICollectionAddEvent<string> ? "+" : "-") + e.Item));
                source.OnNext(new CollectionAddEvent<int>(4));
            }

            Assert.Equal(new[] { "+item 1", "+item 3", "+item 4" }, received);
        }
    }
}

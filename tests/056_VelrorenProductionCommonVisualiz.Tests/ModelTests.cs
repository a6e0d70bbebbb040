using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Drawing;
using Velroren.Production.Common.Visualization.Primitives;
using Xunit;
using VizModel = Velroren.Production.Common.Visualization.Model.Impl.Model;

namespace Velroren.Production.Common.Visualization.Model.Impl.Tests
{
    public class ModelTests : IDisposable
    {
        private sealed class Picture : IImageWrapper
        {
            public byte[] Image => new byte[4];
            public int Width => 1;
            public int Height => 1;
        }

        private readonly VizModel _model = new VizModel(CoordinateSystems.WebMercator);

        public void Dispose() => _model.Dispose();

        private static Coordinates2D<ModelCT> At(double x, double y) => new Coordinates2D<ModelCT>(x, y);

        /// <summary>Installs the feed and collects what it publishes.</summary>
        private BlockingCollection<T> Watch<T>(IFeed<T> feed)
        {
            var events = new BlockingCollection<T>();
            feed.Outlet.Subscribe(events.Add);
            _model.InstallAsync(feed);
            return events;
        }

        private static T Next<T>(BlockingCollection<T> events)
        {
            Assert.True(events.TryTake(out var e, TimeSpan.FromSeconds(10)), "no feed event");
            return e;
        }

        private Id Commit(Func<ITransactionContext, IVisual> create)
        {
            using (var tx = _model.CreateTransaction())
            {
                var id = create(tx).Id;
                tx.CommitAsync().Wait();
                return id;
            }
        }

        private Id AddNode(Coordinates2D<ModelCT> at, string label = "Well") =>
            Commit(tx => new Node(tx) { Label = label, Image = new Picture(), SchematicLocation = at });

        [Fact]
        public void CommittedNodeReachesAnInstalledFeed()
        {
            var events = Watch(new SchematicNodeFeed());
            var id = AddNode(At(10, 20), "Well 1");

            var updated = Assert.IsAssignableFrom<IClusterUpdated>(Next(events));
            Assert.Equal(id, updated.Id);
            Assert.Equal("Well 1", updated.Label);
            Assert.Equal(At(10, 20), updated.Position);
        }

        [Fact]
        public void TransactionDisposedWithoutCommitDrawsNothing()
        {
            var events = Watch(new SchematicNodeFeed());
            Id dropped;
            using (var tx = _model.CreateTransaction())
            {
                dropped = new Node(tx) { Label = "dropped", Image = new Picture(), SchematicLocation = At(1, 1) }.Id;
            }
            var kept = AddNode(At(2, 2), "kept");

            // Only the node's preserved tags outlive the cancel, so it stands as deleted.
            Assert.Equal(dropped, Assert.IsAssignableFrom<IClusterDeleted>(Next(events)).Id);
            Assert.Equal(kept, Assert.IsAssignableFrom<IClusterUpdated>(Next(events)).Id);
        }

        [Fact]
        public void InteractionEditsShowAtOnceAndRevertWhenDropped()
        {
            var events = Watch(new SchematicNodeFeed());
            var id = AddNode(At(10, 20));
            Next(events);

            using (var interaction = _model.CreateInteraction())
            {
                Assert.True(interaction.TryResolve(id, out INode node));
                node.SchematicLocation = At(30, 40);
                Assert.Equal(At(30, 40), Assert.IsAssignableFrom<IClusterUpdated>(Next(events)).Position);
            }

            Assert.Equal(At(10, 20), Assert.IsAssignableFrom<IClusterUpdated>(Next(events)).Position);
        }

        [Fact]
        public void DeletedOrImagelessNodesArePublishedAsDeleted()
        {
            var events = Watch(new SchematicNodeFeed());
            var imageless = Commit(tx => new Node(tx) { SchematicLocation = At(1, 1) });
            Assert.Equal(imageless, Assert.IsAssignableFrom<IClusterDeleted>(Next(events)).Id);

            var id = AddNode(At(10, 20));
            Next(events);
            using (var tx = _model.CreateTransaction())
            {
                Assert.True(tx.TryResolve(id, out INode node));
                node.Delete();
                tx.CommitAsync().Wait();
            }
            Assert.Equal(id, Assert.IsAssignableFrom<IClusterDeleted>(Next(events)).Id);
        }

        [Fact]
        public void ConnectionRunsBetweenItsNodesAndFollowsThem()
        {
            var events = Watch(new SchematicConnectionFeed());
            var source = AddNode(At(0, 0));
            var target = AddNode(At(100, 0));
            var connection = Commit(tx => new Connection(tx) { Start = new NodeEndpoint(source, default(Port)), End = new NodeEndpoint(target, default(Port)) });

            var drawn = Assert.IsAssignableFrom<IConnectionUpdated>(Next(events));
            Assert.Equal(connection, drawn.Id);
            Assert.Equal(new[] { At(0, 0), At(100, 0) }, drawn.Points);

            using (var tx = _model.CreateTransaction())
            {
                Assert.True(tx.TryResolve(target, out INode node));
                node.SchematicLocation = At(100, 50);
                tx.CommitAsync().Wait();
            }
            Assert.Equal(new[] { At(0, 0), At(100, 50) }, Assert.IsAssignableFrom<IConnectionUpdated>(Next(events)).Points);
        }

        [Fact]
        public void RotatableNodeTurnsAlongItsConnection()
        {
            var events = Watch(new SchematicNodeFeed());
            var port = new Port { Position = PortPosition.MiddleRight };
            var node = Commit(tx => new Node(tx) { Image = new Picture(), SchematicLocation = At(0, 0), RFStatus = NodeRotationFlipStatus.CanRotate, Ports = ImmutableList.Create(port) });
            var other = AddNode(At(0, 10));
            Commit(tx => new Connection(tx) { Start = new NodeEndpoint(node, port), End = new NodeEndpoint(other, default(Port)) });

            // The connection's commit republishes the node, turned towards the other end.
            IClusterUpdated turned;
            do
            {
                turned = Next(events) as IClusterUpdated;
            }
            while (turned == null || turned.Id != node || turned.Angle == 0);
            Assert.Equal(Math.PI / 2, turned.Angle, 6);
        }

        [Fact]
        public void PolygonFeedsTakeTheirStyleOnlyAndDropHiddenPolygons()
        {
            var lines = Watch(new PolylinesFeed());
            var shapes = Watch(new PolygonShapesFeed());
            var ring = ImmutableList.Create(At(0, 0), At(1, 0), At(1, 1));
            var id = Commit(tx => new Polygon(tx) { Style = PolygonStyle.Lines, IsVisible = true, Color = Color.Red, Lines = ImmutableList.Create(ring) });

            Assert.Equal(id, Assert.IsAssignableFrom<IPolygonUpdated>(Next(lines)).VisualId);
            using (var tx = _model.CreateTransaction())
            {
                Assert.True(tx.TryResolve(id, out IPolygon polygon));
                polygon.IsVisible = false;
                tx.CommitAsync().Wait();
            }
            Assert.IsAssignableFrom<IPolygonDeleted>(Next(lines));
            Assert.All(shapes, e => Assert.IsAssignableFrom<IPolygonDeleted>(e));
        }
    }
}

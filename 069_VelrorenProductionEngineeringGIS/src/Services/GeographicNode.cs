/*
 * Holds a geographic node as an immutable property bag keyed by a durable id, with properties for
 * presentation, anchor key, cluster count, and physical and schematic coordinates. Every setter
 * returns a new node with one property replaced and leaves the original as it was. MergeWith folds
 * a fixed list of conditional copies over the current node. It takes each property the source has
 * and keeps the current value wherever the source lacks one. Coordinates whose X or Y is NaN count
 * as absent, so the Has checks do not report them and a merge does not copy them.
 */
using System.Linq;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.GISNetwork.Services
{
    internal class GeographicNode : KeyedPropertyBag<DurableId>, IGeographicNode, IGeographicPresentation
    {
        /// <summary>
        /// Each entry reads one property from the merge source when the source has it and writes it
        /// onto the accumulating target. The entries touch distinct properties, so their order only
        /// decides which setter runs first.
        /// </summary>
        static readonly IConditionalTransform<IGeographicNode, IGeographicNode>[] mergePriorityOrder = new IConditionalTransform<IGeographicNode, IGeographicNode>[]
        {
            new ConditionalTransform<IGeographicNode, IGeographicNode, IPresentation>(
                x => x.HasPresentation,
                x => x.Presentation,
                (x, y) => x.SetPresentation(y)),
            new ConditionalTransform<IGeographicNode, IGeographicNode, DurableId>(
                x => x.HasAnchorKey,
                x => x.AnchorKey,
                (x, y) => x.SetAnchorKey(y)),
            new ConditionalTransform<IGeographicNode, IGeographicNode, int>(
                x => x.HasClusterCount,
                x => x.ClusterCount,
                (x, y) => x.SetClusterCount(y)),
            new ConditionalTransform<IGeographicNode, IGeographicNode, Coordinates>(
                x => x.HasPhysicalLocation,
                x => x.PhysicalLocation,
                (x, y) => x.SetPhysicalLocation(y)),
            new ConditionalTransform<IGeographicNode, IGeographicNode, Coordinates>(
                x => x.HasSchematicLocation,
                x => x.SchematicLocation,
                (x, y) => x.SetSchematicLocation(y))
        };

        protected GeographicNode(DurableId key, ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> propertyValues) : base(key, propertyValues)
        {
        }
        /// <summary>
        /// A node is ready to publish once it has a presentation; coordinates alone are not enough.
        /// </summary>
        public bool ReadyToPublish { get => this.HasPresentation; }

        public DurableId AnchorKey => Get<DurableId>(GeographicProperties.AnchorKey);

        public int ClusterCount => Get<int>(GeographicProperties.ClusterCount);

        public bool HasAnchorKey => Has<DurableId>(GeographicProperties.AnchorKey);

        public bool HasClusterCount => Has<int>(GeographicProperties.ClusterCount);

        /// <summary>
        /// Reports a location only if the property is stored and both X and Y are numbers; Z is not
        /// checked. Example: a stored (NaN, 52.1, 0) reports false.
        /// </summary>
        public bool HasPhysicalLocation
        {
            get
            {
                if (!Has<Coordinates>(GeographicProperties.PhysicalLocation))
                {
                    return false;
                }

                return HasValue(PhysicalLocation);
            }
        }

        public bool HasSchematicLocation
        {
            get
            {
                if (!Has<Coordinates>(GeographicProperties.SchematicLocation))
                {
                    return false;
                }

                return HasValue(SchematicLocation);
            }
        }
        private bool HasValue(Coordinates c)
        {
            return DataHelper.IsNotNaN(c.X) && DataHelper.IsNotNaN(c.Y);
        }

        /// <summary>
        /// Check HasPhysicalLocation first, because an unset property reads as
        /// default(Coordinates).
        /// </summary>
        public Coordinates PhysicalLocation => Get(GeographicProperties.PhysicalLocation, default(Coordinates));

        public Coordinates SchematicLocation => Get(GeographicProperties.SchematicLocation, default(Coordinates));

        public bool HasPresentation => Has<IPresentation>(GeographicProperties.Presentation);

        public IPresentation Presentation => Get<IPresentation>(GeographicProperties.Presentation);

        /// <summary>
        /// Keeps the same key and builds a new node from the updated property set, as the other
        /// setters also do.
        /// </summary>
        public IGeographicNode SetAnchorKey(DurableId revisedAnchorKey)
        {
            return new GeographicNode(
                key: Key,
                propertyValues: Set(GeographicProperties.AnchorKey, revisedAnchorKey));
        }

        public IGeographicNode SetClusterCount(int revisedClusterCount)
        {
            return new GeographicNode(
                key: Key,
                propertyValues: Set(GeographicProperties.ClusterCount, revisedClusterCount));
        }

        public IGeographicNode SetPhysicalLocation(Coordinates revisedPhysicalLocation)
        {
            return new GeographicNode(
                key: Key,
                propertyValues: Set(GeographicProperties.PhysicalLocation, revisedPhysicalLocation));
        }

        public IGeographicNode SetPresentation(IPresentation revisedPresentation)
        {
            return new GeographicNode(
                key: Key,
                propertyValues: Set(GeographicProperties.Presentation, revisedPresentation));
        }

        public IGeographicNode SetSchematicLocation(Coordinates revisedSchematicLocation)
        {
            return new GeographicNode(
                key: Key,
                propertyValues: Set(GeographicProperties.SchematicLocation, revisedSchematicLocation));
        }

        /// <summary>
        /// Starts from this node and applies each entry with source as the input, so the source's
        /// values win for every property it has. Example: this node has a presentation and a
        /// physical location, and source has only a schematic location; the result keeps both and
        /// adds the schematic one. The source must also be an IGeographicNode, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public IGeographicPresentation MergeWith(IGeographicPresentation source)
        {
            return mergePriorityOrder.Aggregate(
                seed: (IGeographicNode)this,
                func: (target, command) => command.Execute((IGeographicNode)source, target));
        }

        /// <summary>
        /// A node with no properties, so every Has check returns false and ReadyToPublish is false.
        /// </summary>
        public static GeographicNode Empty(DurableId key)
        {
            return new GeographicNode(
                key: key,
                propertyValues: ImmutableDictionary<IGeographicProperty, GeographicPropertyValue>.Empty);
        }
    }
}

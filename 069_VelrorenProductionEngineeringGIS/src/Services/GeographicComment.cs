/*
 * Holds an immutable, keyed set of comment properties: presentation, physical and schematic
 * locations, and text content. Every setter returns a new instance with the same key and the
 * changed property. MergeWith folds a source comment into this one through a fixed list of
 * transforms. A location counts as present only when it is stored and neither coordinate is NaN.
 */
namespace Velroren.Production.Engineering.GISNetwork.Services
{
    using System.Collections.Immutable;
    using System.Linq;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;

    using Velroren.Production.Common.Visualization.Primitives;

    using Velroren.Production.Engineering.Model.StandardDomain;

    internal class GeographicComment : KeyedPropertyBag<DurableId>, IGeographicComment, IGeographicPresentation
    {
        /// <summary>
        /// Each entry pairs a Has check with the matching getter and setter for one property.
        /// MergeWith applies them in this order: presentation, physical location, schematic
        /// location, content.
        /// </summary>
        private static readonly IConditionalTransform<IGeographicComment, IGeographicComment>[] s_commentTransforms = new IConditionalTransform<IGeographicComment, IGeographicComment>[]
        {
            new ConditionalTransform<IGeographicComment, IGeographicComment, IPresentation>(x => x.HasPresentation, x => x.Presentation, (x, y) => x.SetPresentation(y)),
            new ConditionalTransform<IGeographicComment, IGeographicComment, Coordinates>(x => x.HasPhysicalLocation, x => x.PhysicalLocation, (x, y) => x.SetPhysicalLocation(y)),
            new ConditionalTransform<IGeographicComment, IGeographicComment, Coordinates>(x => x.HasSchematicLocation, x => x.SchematicLocation, (x, y) => x.SetSchematicLocation(y)),
            new ConditionalTransform<IGeographicComment, IGeographicComment, string>(x => x.HasContent, x => x.Content, (x, y) => x.SetContent(y))
        };

        /// <summary>
        /// Protected, so instances come from Empty and the setters.
        /// </summary>
        protected GeographicComment(DurableId key, ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> propertyValues) : base(key, propertyValues)
        {
        }

        /// <summary>
        /// A stored location of (NaN, 5) gives false here, although PhysicalLocation still returns
        /// it.
        /// </summary>
        public bool HasPhysicalLocation => Has<Coordinates>(GeographicProperties.PhysicalLocation) && IsValidLocation(PhysicalLocation);

        public bool HasSchematicLocation => Has<Coordinates>(GeographicProperties.SchematicLocation) && IsValidLocation(SchematicLocation);

        public bool HasContent => Has<string>(GeographicProperties.Content);

        /// <summary>
        /// Returns default(Coordinates) when nothing is stored. HasPhysicalLocation tells absence
        /// apart from a real value.
        /// </summary>
        public Coordinates PhysicalLocation => Get(GeographicProperties.PhysicalLocation, default(Coordinates));

        public Coordinates SchematicLocation => Get(GeographicProperties.SchematicLocation, default(Coordinates));

        public string Content => Get<string>(GeographicProperties.Content, null);

        public bool HasPresentation => Has<IPresentation>(GeographicProperties.Presentation);

        public IPresentation Presentation => Get<IPresentation>(GeographicProperties.Presentation, null);

        /// <summary>
        /// Depends only on the presentation, so a comment with content but no presentation is not
        /// ready.
        /// </summary>
        public bool ReadyToPublish => HasPresentation;

        public IGeographicComment SetPhysicalLocation(Coordinates revisedPhysicalLocation)
        {
            return new GeographicComment(Key, Set(GeographicProperties.PhysicalLocation, revisedPhysicalLocation));
        }

        public IGeographicComment SetPresentation(IPresentation revisedPresentation)
        {
            return new GeographicComment(Key, Set(GeographicProperties.Presentation, revisedPresentation));
        }

        public IGeographicComment SetSchematicLocation(Coordinates revisedSchematicLocation)
        {
            return new GeographicComment(Key, Set(GeographicProperties.SchematicLocation, revisedSchematicLocation));
        }

        public IGeographicComment SetContent(string revisedContent) => new GeographicComment(Key, Set(GeographicProperties.Content, revisedContent));

        /// <summary>
        /// Aggregate starts from this instance and threads each transform's result into the next.
        /// The source must implement IGeographicComment, or the cast throws InvalidCastException.
        /// </summary>
        public IGeographicPresentation MergeWith(IGeographicPresentation source) => 
            s_commentTransforms.Aggregate((IGeographicComment)this, (target, command) => command.Execute((IGeographicComment)source, target));

        /// <summary>
        /// Starts with no properties, so every Has check and ReadyToPublish are false.
        /// </summary>
        public static GeographicComment Empty(DurableId key) => new(key, ImmutableDictionary<IGeographicProperty, GeographicPropertyValue>.Empty);

        /// <summary>
        /// Used by both location checks, so a NaN in either axis makes the location count as
        /// absent.
        /// </summary>
        private bool IsValidLocation(Coordinates coordinate) => coordinate.X.IsNotNaN() && coordinate.Y.IsNotNaN();
    }
}

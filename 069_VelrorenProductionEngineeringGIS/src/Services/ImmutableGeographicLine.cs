using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GISNetwork.Extensions;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Class defining the geographic line
    /// </summary>
    internal class ImmutableGeographicLine : KeyedPropertyBag<DurableId>, IGeographicLine, IGeographicPresentation
    {
        /// <summary>
        /// Constructor for geographic line
        /// </summary>
        /// <param name="key">DurableId</param>
        /// <param name="propertyValues">Key value pairs</param>
        protected ImmutableGeographicLine(DurableId key, ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> propertyValues) : base(key,
            propertyValues)
        {
        }

        /// <summary>
        /// Elevaction points in geo-graphic line
        /// </summary>
        public IEnumerable<Coordinates> ElevationPoints =>
            Get<IEnumerable<Coordinates>>(GeographicProperties.ElevationPoints, default(IEnumerable<Coordinates>));

        /// <summary>
        /// Property for presence of elevaction points
        /// </summary>
        public bool HasElevationPoints => Has<IEnumerable<Coordinates>>(GeographicProperties.ElevationPoints);

        /// <summary>
        /// Property for verifying valid vertices
        /// </summary>
        public bool HasVertexes
        {
            get
            {
                // Without a stored Vertexes entry the getter would return the default, so this
                // check comes first to avoid enumerating null.
                if (!Has<IEnumerable<Coordinates>>(GeographicProperties.Vertexes)) return false;
                // An empty sequence counts as no vertexes, and so does one with any NaN or
                // infinite X or Y; for example (1,2),(NaN,3) gives false.
                return Vertexes.Any() && Vertexes.All(y => !DataHelper.IsNaNOrInfinity(y.X) && !DataHelper.IsNaNOrInfinity(y.Y));
            }
        }

        /// <summary>
        /// Property containing Vertices
        /// </summary>
        public IEnumerable<Coordinates> Vertexes =>
            Get<IEnumerable<Coordinates>>(GeographicProperties.Vertexes, default(IEnumerable<Coordinates>));

        /// <summary>
        /// Property for Geo-graphic Presentation
        /// </summary>
        public bool HasPresentation => Has<IPresentation>(GeographicProperties.Presentation);

        /// <summary>
        /// Property for Presentation Interface
        /// </summary>
        public IPresentation Presentation
            => Get<IPresentation>(GeographicProperties.Presentation, default(IPresentation));

        /// <summary>
        /// Property for Publishing presentation
        /// </summary>
        public bool ReadyToPublish => HasPresentation;

        /// <summary>
        /// Method for setting elevation points
        /// </summary>
        public IGeographicLine SetElevationPoints(IEnumerable<Coordinates> elevationPoints)
        {
            // Returns a new line with the same key and leaves this instance unchanged; the other
            // setters follow the same pattern.
            return new ImmutableGeographicLine(Key, Set(GeographicProperties.ElevationPoints, elevationPoints));
        }

        /// <summary>
        /// Method for setting Presentation Property
        /// </summary>
        public IGeographicLine SetPresentation(IPresentation revisedPresentation)
        {
            return new ImmutableGeographicLine(Key, Set(GeographicProperties.Presentation, revisedPresentation));
        }

        /// <summary>
        /// Method for setting vertexes
        /// </summary>
        public IGeographicLine SetVertexes(IEnumerable<Coordinates> vertexes)
        {
            return new ImmutableGeographicLine(Key, Set(GeographicProperties.Vertexes, vertexes));
        }

        /// <summary>
        /// Each entry copies one part from a merge source, guarded by that source's Has check.
        /// Vertexes use HasVertexes, so a source whose vertexes are empty or contain a NaN or
        /// infinite coordinate never overwrites the target's vertexes.
        /// </summary>
        private static readonly IConditionalTransform<IGeographicLine, IGeographicLine>[] MergeTransforms =
        {
            new ConditionalTransform<IGeographicLine, IGeographicLine, IPresentation>(
                x => x.HasPresentation, x => x.Presentation,
                (x, y) => x.SetPresentation(y)),
            new ConditionalTransform<IGeographicLine, IGeographicLine, IEnumerable<Coordinates>>(
                x => x.HasElevationPoints, x => x.ElevationPoints,
                (x, y) => x.SetElevationPoints(y)),
            new ConditionalTransform<IGeographicLine, IGeographicLine, IEnumerable<Coordinates>>(
                x => x.HasVertexes, x => x.Vertexes,
                (x, y) => x.SetVertexes(y))
        };

        /// <summary>
        /// Method for merging presentation
        /// </summary>
        public IGeographicPresentation MergeWith(IGeographicPresentation source)
        {
            // Folds the transforms left to right starting from this line, so each one sees the
            // result of the previous one. A transform only acts when the source reports the part
            // as present, so absent parts of the source leave this line's values in place. The
            // cast throws InvalidCastException if the source is not an IGeographicLine.
            return MergeTransforms.Aggregate<IConditionalTransform<IGeographicLine, IGeographicLine>, IGeographicLine>(this,
                (target, command) => command.Execute((IGeographicLine)source, target));
        }

        /// <summary>
        /// Method for creating an empty line
        /// </summary>
        public static ImmutableGeographicLine Empty(DurableId key)
        {
            // Starts with no properties, so every Has check is false and every getter returns its
            // default until a setter adds a value.
            return new ImmutableGeographicLine(key, ImmutableDictionary<IGeographicProperty, GeographicPropertyValue>.Empty);
        }
    }
}

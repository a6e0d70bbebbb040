using System;
using System.Linq;

namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// A system whose coordinates can be translated into another system of the same kind.
    /// </summary>
    public interface ITranslation<T>
    {
        bool IsTranslatableTo(ITranslation<T> target);

        /// <summary>
        /// Translates X and Y; further values (such as Z) pass unchanged.
        /// </summary>
        CoordinatesVector TranslateTo(CoordinatesVector coordinates, ITranslation<T> target);
    }

    /// <summary>
    /// A planar coordinate system: an original system named by its WKIDs, or a system derived
    /// from another by a scale (derived = base * scale). Systems translate into each other when
    /// they share the same original system.
    /// </summary>
    public sealed class CoordinateSystem : ITranslation<CoordinateSystem>
    {
        private readonly int[] _wkids;
        private readonly double _scale;

        /// <summary>
        /// An original system known under the given WKIDs.
        /// </summary>
        public CoordinateSystem(params int[] wkids)
        {
            _wkids = wkids;
            _scale = 1.0;
            OriginalCoordinateSystem = this;
        }

        /// <summary>
        /// A system whose coordinates are those of baseSystem times scale.
        /// </summary>
        public CoordinateSystem(CoordinateSystem baseSystem, double scale)
        {
            _wkids = baseSystem._wkids;
            _scale = baseSystem._scale * scale;
            OriginalCoordinateSystem = baseSystem.OriginalCoordinateSystem;
        }

        /// <summary>
        /// The unscaled system this one derives from (itself for an original system).
        /// </summary>
        public CoordinateSystem OriginalCoordinateSystem { get; private set; }

        public bool SupportWkid(int wkid)
        {
            return _wkids.Contains(wkid);
        }

        public bool IsTranslatableTo(ITranslation<CoordinateSystem> target)
        {
            var other = target as CoordinateSystem;
            return other != null && ReferenceEquals(other.OriginalCoordinateSystem, OriginalCoordinateSystem);
        }

        public CoordinatesVector TranslateTo(CoordinatesVector coordinates, ITranslation<CoordinateSystem> target)
        {
            if (!IsTranslatableTo(target))
                throw new ArgumentException("Coordinate systems are not translatable", "target");

            var factor = ((CoordinateSystem)target)._scale / _scale;
            var values = new double[coordinates.Count];
            for (var i = 0; i < values.Length; i++)
                values[i] = i < 2 ? coordinates[i] * factor : coordinates[i];
            return new CoordinatesVector(values);
        }
    }

    /// <summary>
    /// The coordinate systems a model can be built on.
    /// </summary>
    public static class CoordinateSystems
    {
        /// <summary>
        /// Web Mercator, in metres (WKID 102100 and its aliases 3857, 102113, 900913).
        /// </summary>
        public static readonly CoordinateSystem WebMercator = new CoordinateSystem(102100, 3857, 102113, 900913);
    }
}

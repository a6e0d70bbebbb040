using PixelMap = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap.PixelMap;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;

namespace Velroren.Production.Ofm.Charts.Mapping.Interface
{
    /// <summary>
    /// The properties are read-only, so a shape's point and radius come only through Initialize or
    /// a GetPixelMap call.
    /// </summary>
    public interface IGeoShape
    {
        /// <summary>
        /// Gets the key.
        /// </summary>
        string Key { get; }
        bool LockColor { get;}
        bool IsChart { get; }


        /// <summary>
        /// Gets the pixel map.
        /// </summary>
        /// <param name="showEmptyPoints">if set to <c>true</c> [show empty points].</param>
        /// <param name="showHollow">if set to <c>true</c> [show hollow].</param>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point);

        

        /// <summary>
        /// The radius is an int, so callers must round any fractional size first.
        /// </summary>
        void Initialize(GeoPoint point, int radius);
    }
}

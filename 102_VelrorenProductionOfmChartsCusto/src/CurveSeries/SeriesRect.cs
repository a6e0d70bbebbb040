/*
 * Pairs a rectangle with a string id, and neither value can change after construction.
 */
using System.Windows;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    public class SeriesRect
    {
        public SeriesRect(Rect rect, string id)
        {
            Rect = rect;
            Id = id;
        }

        public string Id { get; }
        public Rect Rect { get; }
    }
}

// Written for this build: the first commit uses this type of the chart common library but no part
// holds it. OfmColorScale converts to and from it.
namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// A colour as hue, saturation and value, each from 0 to 1.
    /// </summary>
    public struct HsvColor
    {
        public HsvColor(double h, double s, double v)
        {
            H = h;
            S = s;
            V = v;
        }

        public double H { get; }

        public double S { get; }

        public double V { get; }
    }
}

/*
 * Declares a bounds shape given both by minimum and maximum X and Y values and by four settable
 * corner points, plus a validity check.
 */
using System;

namespace Velroren.Production.Engineering.GISNetwork.Shape
{
    public interface IExtent : IShape, ICloneable
    {
        IPoint LowerLeft { get; set; }

        IPoint LowerRight { get; set; }

        double Maxx { get; set; }

        double Maxy { get; set; }

        double Minx { get; set; }

        double Miny { get; set; }

        IPoint UpperLeft { get; set; }

        IPoint UpperRight { get; set; }

        IExtent ValidExtent { get; }

        /// <summary>
        /// IShape also declares IsValid, so one implementing method satisfies both interfaces.
        /// </summary>
        bool IsValid();
    }
}

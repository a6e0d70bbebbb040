using System;

using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation
{
    public static class LayoutPresentationHelper
    {
        public static bool Project(double fromLongitude, double fromLatitude, IExtent fromExtent, IExtent toExtent, out double newLongitude, out double newLatitude)
        {
            // With no target extent the outputs are NaN and the result is false, so callers must
            // check the return value before placing the item.
            if (toExtent == null)
            {
                newLongitude = double.NaN;
                newLatitude = double.NaN;
                return false;
            }

            // Map Origin X,Y extent to Shape extent
            double mapViewWidth = toExtent.Maxx - toExtent.Minx;
            double shapeViewWidth = fromExtent.Maxx - fromExtent.Minx;
            double mapViewHeight = toExtent.Maxy - toExtent.Miny;
            double shapeViewHeight = fromExtent.Maxy - fromExtent.Miny;

            double newX = fromLongitude - fromExtent.Minx;           
            double newY = fromLatitude - fromExtent.Miny;

            // Conversion factors
            //  If the fromExtent is all zero (no extent) then make sure the conversion factor is not zero
            //  to avoid a divide by zero.
            double xConversion = 1.0;
            // Zero is judged within MapTolerance, so a very narrow source extent counts as having
            // no width.
            if (!DataHelper.AlmostEqual(shapeViewWidth, 0, DataHelper.MapTolerance))
                xConversion = newX / shapeViewWidth;

            double yConversion = 1.0;
            if (!DataHelper.AlmostEqual(shapeViewHeight, 0, DataHelper.MapTolerance))
                yConversion = newY / shapeViewHeight;

            // Linear scaling. For example, with a source x range of 0..10 and a target of
            // 100..300, longitude 5 gives a factor of 0.5 and x = 100 + 200 * 0.5 = 200. Points
            // outside the source extent land outside the target.
            double x = toExtent.Minx + mapViewWidth * xConversion;
            double y = toExtent.Miny + mapViewHeight * yConversion;

            //  If the shape or its parent site don't have geo coordinates in (X, Y) associated with them,
            //  set the X/Y to be somewhere visible (center position)
            if (DataHelper.AlmostEqual(shapeViewWidth, 0, DataHelper.MapTolerance))
            {
                // This overrides the scaled x. With no source width the factor stays 1.0, which
                // would put the point on Maxx rather than at the centre.
                double centreX = toExtent.Minx + Math.Abs((toExtent.Maxx - toExtent.Minx) / 2);
                x = centreX;
            }
            if (DataHelper.AlmostEqual(shapeViewHeight, 0, DataHelper.MapTolerance))
            {
                double centreY = toExtent.Miny + Math.Abs((toExtent.Maxy - toExtent.Miny) / 2);
                y = centreY;
            }

            newLongitude = x;
            newLatitude = y;

            return true;
        }
    }
}

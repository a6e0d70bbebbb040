using Color = System.Windows.Media.Color;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.View;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class ScaleSeriesDataFactory : GeoSeriesDataFactory
    {
        #region Internal Methods
        /// <summary>
        /// Lays out a square grid in scaled units, with a spacing that is a power of 5 on a
        /// geographic map or of 10 otherwise, and about ten lines across the averaged width and
        /// height. Example: average 3000 with base 10 gives ceil(log10(300)) = 3, so the spacing is
        /// 1000 scaled units.
        /// </summary>
        public void BuildScaleData(GeoScaleSeriesViewModel viewModel)
        {
                                    // Get the dimentions of the GeoMap in pixels
            var scale = viewModel.MappingViewModel.XYFactor;
            var genMapLeft = viewModel.GeoMap.Left * scale;
            var genMapRight = viewModel.GeoMap.Right * scale;
            var genMapTop = viewModel.GeoMap.Top * scale;
            var genMapBottom = viewModel.GeoMap.Bottom * scale;
            var genMapWidth = viewModel.GeoMap.Width * scale;
            var genMapHeight = viewModel.GeoMap.Height * scale;

            // Set canvas Label for lat labels
            var canvasLabelXLat = (genMapRight - genMapLeft) * 0.01 + genMapLeft;

            // Set canvas Label for long labels
            var canvasLabelYLong = (genMapBottom - genMapTop) * 0.99 + genMapTop;

            // Base our scale on an average of the GeoMap width and height and in the Bing mapper this will be the Zoom level Scaler
            var scaleTo = (genMapWidth + genMapHeight) / 2d;
            // Calc steps below based on a 10 Log scale unless GeoMap then based on 5 Log scale
            var mapScaler = viewModel.MappingViewModel.UseGeoMap ? 5 : 10;

            // Base interval length if only 10 divisions around the GeoMap on the longest side
            var recomendedMinDecimal = (int)Math.Ceiling(Math.Log(scaleTo / 10, mapScaler));
            // Get the scaled number number to base our grid off of. based 10 unless GeoMap is used.
            var scaledLength = Math.Pow(mapScaler, recomendedMinDecimal);

            // Use calc to set the grid square size
            var gridLength = scaledLength / scale;

            // Set the min longitude
            var minLongitudeVisible = RoundDown(genMapLeft, scaledLength) / scale;
            // Set the max longitude//
            var maxLongitudeVisible = RoundUp(genMapRight, scaledLength) / scale;
            // Set the min latitude
            var minLatitudeVisible = RoundDown(genMapTop, scaledLength) / scale;
            // Set the max latitude
            var maxLatitudeVisible = RoundUp(genMapBottom, scaledLength) / scale;

            var geoPolyLines = new List<GeoPolyLine>();

            // The get the Longitude line positions
            var coordType = GeoCoordinateType.Longitude;
            // The upper bound is exclusive, so no line is drawn exactly at the rounded-up maximum.
            // A zero average size would give a spacing of zero and a loop that never ends.
            for (var currentLongitude = minLongitudeVisible; currentLongitude < maxLongitudeVisible; currentLongitude += gridLength)
            {
                // GeoPloyline's constructor requires a label position, but we aren't using it in this case.
                var geoPolyLine = new GeoPolyLine {ViewModel = viewModel, Label = new GeoCoordinate(currentLongitude, coordType, scale)};
                geoPolyLine.Points.Add(new Point(currentLongitude, minLatitudeVisible));
                geoPolyLine.Points.Add(new Point(currentLongitude, maxLatitudeVisible));
                geoPolyLine.LabelPoint.Add(new Point(currentLongitude,canvasLabelYLong / scale ));
                geoPolyLines.Add(geoPolyLine);
            }
            // Get the Latitude line positions
            coordType = GeoCoordinateType.Latitude;
            for (var currentLatitude = minLatitudeVisible; currentLatitude < maxLatitudeVisible; currentLatitude += gridLength)
            {
              // GeoPloyline's constructor requires a label position, but we aren't using it in this case.
              var geoPolyLine = new GeoPolyLine {ViewModel = viewModel, Label = new GeoCoordinate(currentLatitude, coordType, scale)};
                geoPolyLine.Points.Add(new Point(minLongitudeVisible, currentLatitude));
                geoPolyLine.Points.Add(new Point(maxLongitudeVisible, currentLatitude));
                geoPolyLine.LabelPoint.Add(new Point(canvasLabelXLat / scale, currentLatitude));
                geoPolyLines.Add(geoPolyLine);
            }
            viewModel.ScaleLabel.Font.Color = GetGridColor(viewModel.MappingViewModel).ToOfmColor();
            viewModel.LineColor.DefaultColor = GetGridColor(viewModel.MappingViewModel);
            viewModel.GeoGrid = geoPolyLines;


        }
        #endregion

        #region Private Methods

        
        /// <summary>
        /// return the next lowest point on the significant place we are at
        /// </summary>
        /// <param name="num">number to test</param>
        /// <param name="inc">the increment we are working to</param>
        /// e.g. round down 966 by 100 will give 900 but round it down by 1000 will only give 0
        private double RoundDown(double num, double inc)
        {
            return Math.Floor(num / inc) * inc;
        }

        /// <summary>
        /// return the next highest point on the significant place we are at
        /// </summary>
        /// <param name="num">number to test</param>
        /// <param name="inc">the increment we are working to</param>
        /// e.g. round up 966 by 100 will give 1000 but round it up by 1000 give 1000
        private double RoundUp(double num, double inc)
        {
            return Math.Ceiling(num / inc) * inc;
        }

        private Color GetGridColor(MappingViewModel viewModel)
        {
            // A dark grid is used on the empty imagery view and a light one over map imagery.
            if (viewModel.GeoImageryView().GetType() == typeof (NoMapImageryView))
            {
                return Colors.DimGray;
            }

            return Colors.WhiteSmoke;
        }

        #endregion
    }
}

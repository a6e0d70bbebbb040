/*
 * Builds the inspector property groups for a picked map annotation figure and writes the user's
 * edits back into that figure. AddCustomItemsCore takes the figure from the pick info's "Source"
 * entry and the mapping view model from its "MappingViewModel" entry, and uses that view model's
 * XY factor, or 1 without it, to scale coordinates. It then adds an arc degrees group, a label or
 * style group, and a points group chosen by the figure type. Each point value is scaled with
 * ScaleUp for display and with ScaleDown in its Save callback. The update helpers then replace the
 * figure's point lists, and the box, ellipse and arc paths also ask the series view model to
 * refresh its series.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using System.Collections;
    using System.ComponentModel;
    using Common.InspectorGadgets;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Inspection.ViewModels;
    using Common.Series;
    using Drawing;
    using Utility;
    using ViewModel;
    using Velroren.Production.Ofm.Common.Models;
    using Common.Extensions;
    using Api.PlugIn;
    using Velroren.Production.Ofm.Common.Extensions;


    /// <summary>
    /// This class contains the GeoAnnotation gadget for the inspector, it will
    /// update the properties belonging to a GeoAnnotation through the viewmodel.
    /// </summary>
    public class GeoAnnotationSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// The MappingViewModel as source for the GeoAnnotation.
        /// </summary>
        private MappingViewModel MappingViewModel { get; set; }

        /// <summary>
        /// Returns true if the user has picked a GeoAnnotation.
        /// </summary>
        /// <param name="pickInfo">The info the user has picked with.</param>
        public static new bool IsApplicable(PickInfo pickInfo)
        {
            // The null-conditional makes a null pick info return false instead of throwing, and
            // only a GeoAnnotationSeriesViewModel as the picked object gives true.
            return pickInfo?.PickedObject is GeoAnnotationSeriesViewModel;
        }

        /// <summary>
        /// Returns true if the user has picked a GeoAnnotation.
        /// </summary>
        /// <param name="pickInfo">The info the user has picked with.</param>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            // Delegates to the static check so the instance and static forms always agree.
            return IsApplicable(pickInfo);
        }

        /// <summary>
        /// Adds the items of the GeoAnnotation that the user can edit.
        /// </summary>
        /// <param name="allItems">The items of the GeoAnnotation that the user can edit.</param>
        /// <param name="pickInfo">The info the user has picked with.</param>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The cast relies on the applicability check having accepted this pick; any other
            // picked object would throw here.
            var geoAnnotation = (GeoAnnotationSeriesViewModel)pickInfo.PickedObject;
            // TryGetValue leaves anObject null when the "Source" entry is absent.
            pickInfo.ExtraDataItems.TryGetValue("Source", out var anObject);
            pickInfo.ExtraDataItems.TryGetValue("MappingViewModel", out var des);
            // The as cast yields null when the entry is missing or holds another type, and the
            // factor then stays at its default.
            MappingViewModel = des as MappingViewModel;
            // A factor of 1 is the fallback used when no mapping view model was supplied.
            double _XYFactor = 1 ;
            if(MappingViewModel != null)
            {
                _XYFactor = MappingViewModel.XYFactor;
            }
            // The figure comes from the "Source" extra data, not from the picked series view
            // model, which is only passed on for refresh calls.
            var figure = anObject.GetFigure();

            if (figure != null)
            {
                // Figures with degrees belonging to it
                var group = GetDegreesGroup(figure);
                // GetDegreesGroup returns null for every type except Arc, so only arcs get a
                // degrees group.
                if (group != null)
                {
                    allItems.Add(group);
                }
                // Text figures get the label group in place of the style group; every other type
                // gets the style group.
                allItems.Add(figure.Type== FigureType.Text.ToString() ? GetLabelGroup(figure) : this.CreateStyleGroup(figure));

                // At most one of the following branches matches a given type, and types with no
                // branch, such as Text or MeasureArea, get no points group.
                if (figure.Type == FigureType.Box.ToString())
                {
                    allItems.Add(this.CreateBoxPointGroup(geoAnnotation, figure, _XYFactor));
                }
                if (figure.Type == FigureType.Line.ToString())
                {
                    allItems.Add(this.CreateLinePointGroup(figure, _XYFactor));
                }
                if (figure.Type == FigureType.Ellipse.ToString())
                {
                    allItems.Add(this.CreateEllipsePointGroup(geoAnnotation, figure, _XYFactor));
                }
                if (figure.Type == FigureType.Arc.ToString())
                {
                    allItems.Add(this.CreateArcPointGroup(geoAnnotation, figure, _XYFactor));
                }
                if (figure.Type == FigureType.Polyline.ToString())
                {
                    // Polyline and Polygon share the same editable list of X-Y pairs.
                    allItems.Add(this.CreateReadableXyPairGroup(figure, _XYFactor));
                }
                if (figure.Type == FigureType.Polygon.ToString())
                {
                    allItems.Add(this.CreateReadableXyPairGroup(figure, _XYFactor));
                }
            }
        }

        /// <summary>
        /// Shows the first two stored points as Start and End; a figure with fewer than two points
        /// gets an empty group.
        /// </summary>
        private GroupItem CreateLinePointGroup(Figure figure, double xyFactor)
        {
            GroupItem pointsGroup = new GroupItem("Points", "GeoAnnotationPoints") { IsOpen = true };
            if (figure.OfmPoints.Count > 1)
            {
                var point1 = figure.OfmPoints[0] as OfmPoint;
                // The other endpoint is read from figure.OfmPoints when Save runs, so editing
                // Start keeps whatever End is current at that moment.
                PointValueItem startPointItem = new PointValueItem("Start", point1.ScaleUp(xyFactor)) { Save = point => this.UpdateLine(figure, point.ScaleDown(xyFactor), figure.OfmPoints[1] as OfmPoint) };
                pointsGroup.Properties.Add(startPointItem);

                var point2 = figure.OfmPoints[1] as OfmPoint;
                PointValueItem endPointItem = new PointValueItem("End", point2.ScaleUp(xyFactor)) { Save = point => this.UpdateLine(figure, figure.OfmPoints[0] as OfmPoint, point.ScaleDown(xyFactor)) };
                pointsGroup.Properties.Add(endPointItem);
            }

            return pointsGroup;
        }

        /// <summary>
        /// Replaces the figure's points with two new points copied from the given ends; unlike the
        /// box, ellipse and arc updates, it makes no refresh call on a series view model.
        /// </summary>
        private void UpdateLine(Figure figure, OfmPoint startpoint, OfmPoint endpoint)
        {
            var ofmPoints = new OfmList<OfmPoint>();
            double p1x = startpoint.X;
            double p1y = startpoint.Y;

            double p2x = endpoint.X;
            double p2y = endpoint.Y;

            ofmPoints.Add(new OfmPoint { X = p1x, Y = p1y });
            ofmPoints.Add(new OfmPoint { X = p2x, Y = p2y });

            figure.OfmPoints = ofmPoints;
        }

        /// <summary>
        /// Reads corners 0 and 2 from EditPoints, which UpdateEditPoint fills so that index 0 is
        /// one corner of the bounding rectangle and index 2 the opposite one.
        /// </summary>
        private GroupItem CreateEllipsePointGroup(GeoAnnotationSeriesViewModel viewModel, Figure figure, double xyFactor)
        {
            GroupItem pointsGroup = new GroupItem("Points", "GeoAnnotationPoints") { IsOpen = true };
            if (figure.OfmPoints.Count > 4)
            {
                var point1 = figure.EditPoints[0] as OfmPoint;
                // Each Save pairs the edited corner with the other corner read from EditPoints at
                // save time.
                PointValueItem startPointItem = new PointValueItem("Top Left", point1.ScaleUp(xyFactor)) { Save = point => this.UpdateEditPoint(viewModel, figure, point.ScaleDown(xyFactor), figure.EditPoints[2] as OfmPoint) };
                pointsGroup.Properties.Add(startPointItem);

                var point2 = figure.EditPoints[2] as OfmPoint;
                PointValueItem endPointItem = new PointValueItem("Bottom Right", point2.ScaleUp(xyFactor)) { Save = point => this.UpdateEditPoint(viewModel, figure, figure.EditPoints[0] as OfmPoint, point.ScaleDown(xyFactor)) };
                pointsGroup.Properties.Add(endPointItem);
            }

            return pointsGroup;
        }

        /// <summary>
        /// Builds the same two-corner editor as the ellipse, but saves go through UpdateArcPoint so
        /// the arc curve is rebuilt.
        /// </summary>
        private GroupItem CreateArcPointGroup(GeoAnnotationSeriesViewModel viewModel, Figure figure, double xyFactor)
        {
            GroupItem pointsGroup = new GroupItem("Points", "GeoAnnotationPoints") { IsOpen = true };
            if (figure.OfmPoints.Count > 4)
            {
                var point1 = figure.EditPoints[0] as OfmPoint;
                PointValueItem startPointItem = new PointValueItem("Top Left", point1.ScaleUp(xyFactor)) { Save = point => this.UpdateArcPoint(viewModel, figure, point.ScaleDown(xyFactor), figure.EditPoints[2] as OfmPoint) };
                pointsGroup.Properties.Add(startPointItem);
                
                var point2 = figure.EditPoints[2] as OfmPoint;
                PointValueItem endPointItem = new PointValueItem("Bottom Right", point2.ScaleUp(xyFactor)) { Save = point => this.UpdateArcPoint(viewModel, figure, figure.EditPoints[0] as OfmPoint, point.ScaleDown(xyFactor)) };
                pointsGroup.Properties.Add(endPointItem);
            }

            return pointsGroup;
        }

        /// <summary>
        /// For a box the corners are read directly from OfmPoints, where UpdateBoxPoint places the
        /// two opposite corners at indices 0 and 2.
        /// </summary>
        private GroupItem CreateBoxPointGroup(GeoAnnotationSeriesViewModel viewModel, Figure figure, double xyFactor)
        {
            GroupItem pointsGroup = new GroupItem("Points", "GeoAnnotationPoints") { IsOpen = true };
            if (figure.OfmPoints.Count > 4)
            {
                var point1 = figure.OfmPoints[0] as OfmPoint;
                PointValueItem startPointItem = new PointValueItem("Top Left", point1.ScaleUp(xyFactor)) { Save = point => this.UpdateBoxPoint(viewModel, figure, point.ScaleDown(xyFactor), figure.OfmPoints[2] as OfmPoint) };
                pointsGroup.Properties.Add(startPointItem);

                var point2 = figure.OfmPoints[2] as OfmPoint;
                PointValueItem endPointItem = new PointValueItem("Bottom Right", point2.ScaleUp(xyFactor)) { Save = point => this.UpdateBoxPoint(viewModel, figure, figure.OfmPoints[0] as OfmPoint, point.ScaleDown(xyFactor)) };
                pointsGroup.Properties.Add(endPointItem);
            }

            return pointsGroup;
        }

        /// <summary>
        /// Builds a closed five-point rectangle from two opposite corners. For example, (0,0) and
        /// (4,3) give (0,0), (4,0), (4,3), (0,3), (0,0); the repeated first point closes the
        /// outline.
        /// </summary>
        private void UpdateBoxPoint(GeoAnnotationSeriesViewModel viewModel, Figure figure, OfmPoint point1, OfmPoint point2)
        {
            var ofmPoints = new OfmList<OfmPoint>();
            double p1x = point1.X;
            double p1y = point1.Y;

            double p2x = point2.X;
            double p2y = point2.Y;

            ofmPoints.Add(new OfmPoint {X= p1x, Y = p1y });
            ofmPoints.Add(new OfmPoint { X = p2x, Y = p1y });
            ofmPoints.Add(new OfmPoint { X = p2x, Y = p2y });
            ofmPoints.Add(new OfmPoint { X = p1x, Y = p2y });
            ofmPoints.Add(new OfmPoint { X = p1x, Y = p1y });

            figure.OfmPoints = ofmPoints;
            // The shape series is refreshed after the points are replaced.
            viewModel.UpdateShapeSeries();
        }

        /// <summary>
        /// Stores the rectangle as EditPoints, which later corner edits read back, and derives the
        /// drawn outline from it with ChartEllipse.GetEllipsePoints.
        /// </summary>
        private void UpdateEditPoint(GeoAnnotationSeriesViewModel viewModel, Figure figure, OfmPoint point1, OfmPoint point2)
        {
            var ofmPoints = new OfmList<OfmPoint>();
            double p1x = point1.X;
            double p1y = point1.Y;

            double p2x = point2.X;
            double p2y = point2.Y;

            ofmPoints.Add(new OfmPoint { X = p1x, Y = p1y });
            ofmPoints.Add(new OfmPoint { X = p2x, Y = p1y });
            ofmPoints.Add(new OfmPoint { X = p2x, Y = p2y });
            ofmPoints.Add(new OfmPoint { X = p1x, Y = p2y });
            ofmPoints.Add(new OfmPoint { X = p1x, Y = p1y });

            // EditPoints must hold the rectangle itself, since the ellipse point group reads
            // corners 0 and 2 from it.
            figure.EditPoints = ofmPoints;
            figure.OfmPoints = ChartEllipse.GetEllipsePoints(ofmPoints);
            viewModel.UpdateShapeSeries();
        }

        /// <summary>
        /// Builds the same bounding rectangle as the ellipse, then regenerates the arc outline from
        /// the figure.
        /// </summary>
        private void UpdateArcPoint(GeoAnnotationSeriesViewModel viewModel, Figure figure, OfmPoint point1, OfmPoint point2)
        {
            var editPoints = new OfmList<OfmPoint>();
            double p1x = point1.X;
            double p1y = point1.Y;

            double p2x = point2.X;
            double p2y = point2.Y;

            editPoints.Add(new OfmPoint { X = p1x, Y = p1y });
            editPoints.Add(new OfmPoint { X = p2x, Y = p1y });
            editPoints.Add(new OfmPoint { X = p2x, Y = p2y });
            editPoints.Add(new OfmPoint { X = p1x, Y = p2y });
            editPoints.Add(new OfmPoint { X = p1x, Y = p1y });

            // EditPoints is assigned before ChartArc.GetArcPoints is called with the figure, so
            // that call receives the figure already holding the new rectangle.
            figure.EditPoints = editPoints;

            var ofmPoints = new OfmList<OfmPoint>();
            // The arc helper yields WPF Point values, which are converted to OfmPoint entries for
            // the figure.
            foreach(Point point in ChartArc.GetArcPoints(figure))
            {
                ofmPoints.Add(new OfmPoint { X = point.X, Y = point.Y });
            }
            figure.OfmPoints = ofmPoints;
            // Arcs refresh the polyline series, whereas boxes and ellipses refresh the shape
            // series.
            viewModel.UpdatePolylineSeries();
        }

        /// <summary>
        /// Creates the degrees group for an arc.
        /// </summary>
        /// <param name="figure">Figure containing the info to create the items.</param>
        public static GroupItem GetDegreesGroup(Figure figure)
        {
            // Returns null for non-arc figures; AddCustomItemsCore skips a null group.
            if (figure.Type != FigureType.Arc.ToString())
            {
                return null;
            }

            GroupItem degreesGroup = new GroupItem("Arc", "GeoAnnotationDegrees") { IsOpen = true };
            int min = 0;
            int max = 359;

            // Start degrees range from 0 to 359, and the Save writes straight to the figure
            // without a redraw call.
            var degreesItem = new ValueItemWithRange<int>("Start Degrees", figure.DegreesStart, min, max, true) { Save = d => figure.DegreesStart = d };
            degreesGroup.Properties.Add(degreesItem);

            // End degrees range from 1 to 360.
            min = 1;
            max = 360;

            var endDegreesItem = new ValueItemWithRange<int>("End Degrees", figure.DegreesEnd, min, max, true) { Save = d => figure.DegreesEnd = d };
            degreesGroup.Properties.Add(endDegreesItem);

            return degreesGroup;
        }

        /// <summary>
        /// Creates the style group for a figure.
        /// </summary>
        /// <param name="figure">Figure containing the info to create the items.</param>
        private GroupItem CreateStyleGroup(Figure figure)
        {
            GroupItem annotationGroup = new GroupItem("Style", "GeoAnnotationStyle") { IsOpen = true };

            // Only Box, Ellipse, MeasureArea and Polygon get a shape fill color item.
            if (HasFillColor(figure.Type))
            {
                // Color saves convert back to the stored color form and then call ReDrawFigure so
                // the change shows.
                ColorValueItem lineColorItem = new ColorValueItem("Shape Color", figure.ShapeColor.ToColor()) { Save = c => {
                                                                                                                    figure.ShapeColor = c.ToOfmColor();
                                                                                                                    figure.ReDrawFigure();
                                                                                                                    } };
                annotationGroup.Properties.Add(lineColorItem);
            }

            // line color
            ColorValueItem lineColorNameItem = new ColorValueItem("Line Color", figure.LineColor.ToColor()) { Save = c => {
                                                                                                            figure.LineColor = c.ToOfmColor();
                                                                                                            figure.ReDrawFigure();
                                                                                                            } };
            annotationGroup.Properties.Add(lineColorNameItem);

            // line type
            // For arc and ellipses we cannot add the line type, so we will not have this entry in
            // the gadget.
            if (figure.Type != FigureType.Arc.ToString() && figure.Type != FigureType.Ellipse.ToString())
            {
                // The line type is stored as a string, so it is parsed for display and written
                // back with ToString.
                AllLineTypeValueItem lineTypeItem = new AllLineTypeValueItem("Line Type", OfmLineTypeExtensions.Parse(figure.LineType)) { Save = lineType => {
                                                                                                                    figure.LineType = lineType.ToString();
                                                                                                                    figure.ReDrawFigure();
                                                                                                                    } };
                annotationGroup.Properties.Add(lineTypeItem);
            }

            // Thickness ranges from 1 to 10; unlike the color and line type items, its Save does
            // not call ReDrawFigure.
            int min = 1;
            int max = 10;

            // line thickness
            var lineThicknessItem = new ValueItemWithRange<int>("Line Thickness", figure.LineThickness, min, max, true) { Save = d => figure.LineThickness = d };
            annotationGroup.Properties.Add(lineThicknessItem);

            return annotationGroup;
        }

        /// <summary>
        /// Creates the label group for a label.
        /// </summary>
        /// <param name="figure">Figure containing the info to create the items.</param>
        private GroupItem GetLabelGroup(Figure figure)
        {
            // Label figures get text and font items instead of line styling.
            GroupItem labelGroup = new GroupItem("Label", "GeoAnnotationLabel") { IsOpen = true };

            // text
            var itemText = new BasicValueItem<string>("Text", figure.Text, 100) { Save = s => figure.Text = s };
            labelGroup.Properties.Add(itemText);

            // font
            var fontItems = PropertyHelper.CreateFontItems(figure.Font, true, 2d, 48d);
            foreach (var valueItem in fontItems)
            {
                labelGroup.Properties.Add(valueItem);
            }

            return labelGroup;
        }

        /// <summary>
        /// Creates the OfmPoints group for a polyline annotation.
        /// </summary>
        /// <param name="figure">Figure containing the info to create the items.</param>
        protected GroupItem CreateReadableXyPairGroup(Figure figure, double xyFactor)
        {
            // Edits all points of a polyline or polygon as one list.
            GroupItem xyPairGroup = new GroupItem("X-Y Pair", "GeoAnnotationXyPair") { IsOpen = true };

            // X, Y points
            var bindingList = new BindingList<OfmPoint>();
            foreach (OfmPoint ofmPoint in figure.OfmPoints)
            {
                bindingList.Add(ofmPoint.ScaleUp(xyFactor));
            };
            var xyPairItem = new ValueItemWithOfmPointList("X-Y Pair", bindingList) { Save = p => UpdateOfmPoints(figure, p, xyFactor) };
            xyPairGroup.Properties.Add(xyPairItem);
            return xyPairGroup;
        }

        /// <summary>
        /// Rebuilds the whole point list from the edited binding list, scaling each entry down; an
        /// empty list leaves the figure with no points.
        /// </summary>
        private void UpdateOfmPoints(Figure figure, BindingList<OfmPoint> points, double xyFactor)
        {

            var pointList = new OfmList<OfmPoint>();
            foreach (var point in points)
            {
                pointList.Add(point.ScaleDown(xyFactor));
            }
            figure.OfmPoints = pointList;
        }

        /// <summary>
        /// Returns true if the figure type has a fill color
        /// </summary>
        /// <param name="figureType">Figures type for which we need to check.</param>
        /// <returns></returns>
        internal static bool HasFillColor(string figureType)
        {
            // Types are compared as strings because the figure stores its type as the enum's name.
            if (figureType == FigureType.Box.ToString())
            {
                return true;
            }
            else if (figureType == FigureType.Ellipse.ToString())
            {
                return true;
            }
            else if (figureType == FigureType.MeasureArea.ToString())
            {
                return true;
            }
            else if (figureType == FigureType.Polygon.ToString())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// This method is useless inside the geo annotation gadget.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            // Returning null means this gadget supplies no rebuilt style group.
            return null;
        }
    }
}

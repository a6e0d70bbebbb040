/*
 * Holds one drawn shape's data: points, colors, font, text, arc degrees, radii and state, kept as
 * named values through the AnalysisProperty base and registered with the type builder. OfmPoints
 * is the source coordinate list, and UpdateSeriesPoints turns it into the nested Points list. The
 * OfmPoints setter, the constructor and Copy refresh Points, but adding to OfmPoints in place does
 * not. Color setters skip unchanged colors and announce their derived brushes, and the State
 * setter announces IsVisible, which is true only for the Created state.
 */
using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Charts.Mapping.Utility;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    public class Figure : AnalysisProperty<Figure>
    {
        /// <summary>
        /// Set only by UpdateSeriesPoints and exposed read-only through Points; it is not kept
        /// through GetPropertyValue.
        /// </summary>
        private List<List<Point>> pointsBackingField;
        /// <summary>
        /// A plain field behind PolygonClipPoints; it stays null until assigned and is not
        /// registered in CreateOfmType.
        /// </summary>
        private List<Point> polygonClipPointsBackingField;
        #region Constructor

        /// <summary>
        /// Each new figure gets a fresh Guid Id and starts in state None, so IsVisible is false
        /// until State becomes Created. Assigning OfmPoints goes through its setter, so Points
        /// starts as one empty inner list, not null.
        /// </summary>
        public Figure()
        {
            Font = new OfmFont
            {
                IsBold = true,
                IsItalic = false,
                Color = Colors.Black.ToOfmColor(),
                Size = 16,
            };

            Text = string.Empty;
            OfmPoints = new OfmList<OfmPoint>();
            EditPoints = new OfmList<OfmPoint>();
            Id = Guid.NewGuid().ToString();
            State = FigureState.None.ToString();
            Index = -1;
            Type = FigureType.None.ToString();
            DegreesStart = 0;
            DegreesEnd = 270;
            PointSize = 1;
            IsDefaultGridStyle = true;
            LineColor = Colors.Red.ToOfmColor();
            ShapeColor = Colors.Red.ToOfmColor();
            LineThickness = 2;
            LineType = OfmLineType.Solid.ToString();
        }

        /// <summary>
        /// Builds the result from the argument, not from this instance. Only Type, State, Index,
        /// the arc degrees and both point lists are carried over. The copy gets its own new Id, and
        /// colors, font, text, line settings, radii and X/Y keep the constructor's defaults or stay
        /// unset.
        /// </summary>
        public Figure Copy(Figure figure)
        {
            var newFigure = new Figure
            {
                Type = figure.Type,
                State = figure.State,
                Index = figure.Index,
                DegreesStart = figure.DegreesStart,
                DegreesEnd = figure.DegreesEnd,
            };

            // Each point is rebuilt so edits to the copy never move the source's points. Adding to
            // OfmPoints does not call UpdateSeriesPoints, so the copy's Points is rebuilt here
            // once the points are added.
            foreach (var p in figure.OfmPoints)
            {
                var point = (OfmPoint)p;
                newFigure.OfmPoints.Add(new OfmPoint { X = point.X, Y = point.Y });
            }
            newFigure.UpdateSeriesPoints(newFigure.OfmPoints);

            foreach (var p in figure.EditPoints)
            {
                var point = (OfmPoint)p;
                newFigure.EditPoints.Add(new OfmPoint { X = point.X, Y = point.Y });
            }

            return newFigure;
        }

        /// <summary>
        /// Sends a change notification under the name "ReDrawFigure", which is not a property of
        /// this class, so only listeners that check for that name react.
        /// </summary>
        public void ReDrawFigure()
        {
            OnPropertyChanged("ReDrawFigure");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the shape id of the drawn shape.
        /// </summary>
        public string Id
        {
            get { return GetPropertyValue<string>("Id"); }
            set { SetPropertyValue(value, "Id"); }
        }

        /// <summary>
        /// Gets or sets the user defined name of the drawing.
        /// </summary>
        public string DrawingName
        {
            get { return GetPropertyValue<string>("DrawingName"); }
            set { SetPropertyValue(value, "DrawingName"); }
        }

        /// <summary>
        /// Gets or sets the Text to draw along with the shape.  Used for Text.
        /// </summary>
        public string Text
        {
            get
            {
                var text = GetPropertyValue<string>("Text");
                // An unset or empty text on a figure whose Type is "Text" reads as "Text". The
                // constructor stores string.Empty, so a new text figure shows "Text" until real
                // text is set; other types return the stored value, which may be empty or null.
                return string.IsNullOrEmpty(text) && Type == FigureType.Text.ToString() ? "Text" : text;
            }
            set { SetPropertyValue(value, "Text"); }
        }

      
        /// <summary>
        /// Gets or sets the type of the drawn shape.
        /// </summary>
        public string Type
        {
            get { return GetPropertyValue<string>("Type"); }
            set { SetPropertyValue(value, "Type"); }
        }

        /// <summary>
        /// Gets determines if the shape should be drawn.
        /// </summary>
        public bool IsVisible
        {
            // Computed from State rather than stored, so it changes only through the State
            // setter's notification. For example, "None" gives false and "Created" gives true.
            get { return State == FigureState.Created.ToString(); }
        }

        /// <summary>
        /// Gets or sets the shape color.
        /// </summary>
        public OfmColor ShapeColor
        {
            get { return GetPropertyValue<OfmColor>("ShapeColor"); }
            set
            {
                // Compares the converted colors rather than the OfmColor objects, so assigning a
                // different instance that holds the same color is ignored and raises no ShapeBrush
                // notification.
                if (value.ToColor() == ShapeColor.ToColor())
                    return;

                SetPropertyValue(value, "ShapeColor");
                // ShapeBrush has no stored value, so announcing it here is what makes bindings on
                // the brush pick up the new color.
                OnPropertyChanged("ShapeBrush");
            }
        }

        /// <summary>
        /// Builds its brush from ShapeColor each time it is read, and is not registered in
        /// CreateOfmType.
        /// </summary>
        public SolidColorBrush ShapeBrush
        {
            get { return ShapeColor.ToBrush(); }
        }

        /// <summary>
        /// Gets or sets the color of the stroke around the shape.
        /// </summary>
        public OfmColor LineColor
        {
            get { return GetPropertyValue<OfmColor>("LineColor"); }
            set
            {
                // Same check as ShapeColor: an equal color from a different OfmColor instance is
                // skipped, and LineBrush is announced only on a real change.
                if (value.ToColor() == LineColor.ToColor())
                    return;

                SetPropertyValue(value, "LineColor");
                OnPropertyChanged("LineBrush");
            }
        }

        public SolidColorBrush LineBrush
        {
            get { return LineColor.ToBrush(); }
        }

        /// <summary>
        /// Gets or sets the font for the Text.
        /// </summary>
        public OfmFont Font
        {
            get { return GetPropertyValue<OfmFont>("Font"); }
            set { SetPropertyValue(value, "Font"); }
        }

        /// <summary>
        /// Gets or sets the thickness of the line drawn around the shape.
        /// </summary>
        public int LineThickness
        {
            get { return GetPropertyValue<int>("LineThickness"); }
            set
            {
                // Equal thickness returns early, so SetPropertyValue runs only when the number
                // actually differs.
                if (value == LineThickness)
                    return;

                SetPropertyValue(value, "LineThickness");
            }
        }

        /// <summary>
        /// Gets or sets the Line Type.
        /// </summary>
        public string LineType
        {
            get { return GetPropertyValue<string>("LineType"); }
            set
            {
                // Compares the names as strings, so "Solid" and "solid" count as different line
                // types.
                if (value == LineType)
                    return;

                SetPropertyValue(value, "LineType");
            }
        }

        /// <summary>
        /// Gets or sets a list of points for drawing the associated shape.
        /// </summary>
        public OfmList<OfmPoint> OfmPoints
        {
            get { return GetPropertyValue<OfmList<OfmPoint>>("OfmPoints"); }
            set
            {
                SetPropertyValue(value, "OfmPoints");
                // Rebuilds Points from the new list. A null value would throw in
                // UpdateSeriesPoints' foreach after it has already been stored.
                UpdateSeriesPoints(value);
            }
        }
        
        /// <summary>
        /// Unlike OfmPoints, assigning this list does not touch Points. Copy duplicates it point by
        /// point.
        /// </summary>
        public OfmList<OfmPoint> EditPoints
        {
            get { return GetPropertyValue<OfmList<OfmPoint>>("EditPoints"); }
            set
            {
                SetPropertyValue(value, "EditPoints");
            }
        }
        /// <summary>
        /// Gets or sets the start degrees for an curved line or arc.
        /// </summary>
        public int DegreesStart
        {
            get { return GetPropertyValue<int>("DegreesStart"); }
            set { SetPropertyValue(value, "DegreesStart"); }
        }


        /// <summary>
        /// Gets or sets the end degrees for an curved line or arc.
        /// </summary>
        public int DegreesEnd
        {
            get { return GetPropertyValue<int>("DegreesEnd"); }
            set { SetPropertyValue(value, "DegreesEnd"); }
        }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        public int Angle
        {
            get { return GetPropertyValue<int>("Angle"); }
            set { SetPropertyValue(value, "Angle"); }
        }

        /// <summary>
        /// Gets or sets the point size.
        /// </summary>
        public int PointSize
        {
            get { return GetPropertyValue<int>("PointSize"); }
            set
            {
                SetPropertyValue(value, "PointSize");
            }
        }

        public double XRadius
        {
            get { return GetPropertyValue<double>("XRadius"); }
            set { SetPropertyValue(value, "XRadius"); }
        }

        public double YRadius
        {
            get { return GetPropertyValue<double>("YRadius"); }
            set { SetPropertyValue(value, "YRadius"); }
        }

        public double X
        {
            get { return GetPropertyValue<double>("X"); }
            set { SetPropertyValue(value, "X"); }
        }
        public double Y
        {
            get { return GetPropertyValue<double>("Y"); }
            set { SetPropertyValue(value, "Y"); }
        }

        public List<Point> PolygonClipPoints
        {
            get { return polygonClipPointsBackingField; }
            set
            {
                polygonClipPointsBackingField = value;
                // The stored list is announced as a whole, so adding to it in place sends no
                // notification.
                OnPropertyChanged("PolygonClipPoints");
            }
        }

        /// <summary>
        /// Always a single inner list that mirrors OfmPoints as of the last UpdateSeriesPoints
        /// call. In-place edits to OfmPoints leave it stale until that method runs again.
        /// </summary>
        public List<List<Point>> Points
        {
            get { return pointsBackingField;  } 
        }

        public bool IsDefaultGridStyle
        {
            get { return GetPropertyValue<bool>("IsDefaultGridStyle"); }
            set { SetPropertyValue(value, "IsDefaultGridStyle"); }
        }

        /// <summary>
        /// Gets or sets the state of the figure.
        /// Created means it has been drawn.
        /// </summary>
        public string State
        {
            get { return GetPropertyValue<string>("State"); }
            set
            {
                // Returning on an unchanged state avoids repeating the notifications below, for
                // example when "Created" is assigned twice.
                if(State == value) { return; }
                SetPropertyValue(value, "State");

                // IsVisible is derived from State, so it must be announced here or bindings would
                // keep the old visibility.
                OnPropertyChanged("IsVisible");
                OnPropertyChanged("LineColor");
                OnPropertyChanged("ShapeColor");
            }
        }

        /// <summary>
        /// A plain auto-property: it is not stored through GetPropertyValue and not registered in
        /// CreateOfmType. The constructor sets it to -1, and Copy carries it over.
        /// </summary>
        public int Index { get; set; }
        #endregion

        /// <summary>
        /// Converts each OfmPoint to a WPF Point in order and wraps the result in one outer list.
        /// For example, points (1,2) and (3,4) become [[(1,2),(3,4)]], and an empty list gives
        /// [[]]. The backing field is replaced, not mutated, and then Points is announced.
        /// </summary>
        public void UpdateSeriesPoints(OfmList<OfmPoint> ofmPoints)
        {
            var pointList = new List<Point>();

            foreach (var p in ofmPoints)
            {
                var point = (OfmPoint)p;
                pointList.Add(new Point(point.X, point.Y));
            }

            // Replacing the whole list means anyone holding the old Points reference keeps the
            // previous geometry.
            pointsBackingField = new List<List<Point>>{ pointList };
            OnPropertyChanged("Points");
        }
        /// <summary>
        /// Defines properties and property actions.
        /// </summary>
        /// <param name="typeBuilder">The type builder.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // Registers every stored property by name, including Points, which is read-only here.
            // Id is the only one left with the builder's default pane and ribbon settings.
            // IsVisible, the brushes, PolygonClipPoints and Index are not registered.
            typeBuilder.AddProperty(this, x => x.Id, "Id");

            // Each registration after Id is hidden from both the properties pane and the ribbon,
            // so these values are reachable only through code or bindings.
            typeBuilder.AddProperty(this, x => x.ShapeColor, "ShapeColor")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.LineColor, "LineColor")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Font, "Font")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.LineThickness, "LineThickness")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Text, "Text")
                      .SetShowInPropertiesPane(false)
                      .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Points, "Points")
                      .SetShowInPropertiesPane(false)
                      .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.DrawingName, "DrawingName")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.State, "State")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.OfmPoints, "OfmPoints")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Type, "Type")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.DegreesStart, "DegreesStart")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.DegreesEnd, "DegreesEnd")
                       .SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.EditPoints, "EditPoints")
                     .SetShowInPropertiesPane(false)
                     .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Angle, "Angle")
                    .SetShowInPropertiesPane(false)
                    .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.LineType, "LineType")
                   .SetShowInPropertiesPane(false)
                   .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.PointSize, "PointSize")
                  .SetShowInPropertiesPane(false)
                  .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.IsDefaultGridStyle, "IsDefaultGridStyle")
                  .SetShowInPropertiesPane(false)
                  .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.XRadius, "XRadius")
                  .SetShowInPropertiesPane(false)
                  .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.YRadius, "YRadius")
                  .SetShowInPropertiesPane(false)
                  .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.X, "X")
                 .SetShowInPropertiesPane(false)
                 .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Y, "Y")
                  .SetShowInPropertiesPane(false)
                  .SetShowInRibbon(false);

        }
    }
}

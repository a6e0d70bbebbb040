/*
 * Renders a cross-section of a perforated well as a bitmap. It shows concentric formation rings
 * and a damaged zone around the borehole, nested tubulars with their annulus fluids, the gun, red
 * perforation tunnels, a legend and distance labels. Callers set the string and list properties,
 * then call Draw. Draw runs Initlize to parse those inputs, fix the pixel scale and build the
 * shared colour table, then paints from the outside in so later ellipses cover earlier ones.
 * Tubular and gun offsets pile up in one center point, passed by reference from DrawTubingCasing
 * to DrawGun and on to the perforation lines. The finished WPF drawing is returned as a
 * System.Drawing.Image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Utility;
using Velroren.Ocean.Units;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Coordinates are WPF pixels with the well center at the origin and Y growing downward, so a
    /// positive Y offset moves a shape toward the bottom of the picture.
    /// </summary>
    class DrawPerforationSystem
    {
        #region Variables
        /// <summary>
        /// Gun outer diameter parsed from StrGunOD, in the same length unit as the other diameters.
        /// </summary>
        private double _gunOD;
        /// <summary>
        /// Pixels per length unit from SetScale; every diameter and length is multiplied by it
        /// before drawing.
        /// </summary>
        private double _scale;
        /// <summary>
        /// Radial gap between neighbouring formation rings; each step lowers the ring diameter by
        /// twice this value.
        /// </summary>
        private double _radiusIncrement;
        /// <summary>
        /// Diameter of the next formation ring to draw. DrawPerforationCircles shrinks it down to
        /// the borehole, and Initlize sets it again from the damaged-zone data.
        /// </summary>
        private double _currentDiameter;
        /// <summary>
        /// Guards the damaged-zone disc so DrawPerforationCircles paints it once.
        /// </summary>
        private bool _damageZonePassed;
        /// <summary>
        /// Compared with "Centered" and "Positioned" in CalculateCenterPointorGun.
        /// </summary>
        private string _gunPosition;
        private string _gunStandOff;
        /// <summary>
        /// Diameter of the outermost ring; it fixes the scale and the length of the axis lines.
        /// </summary>
        private double _maxDiameter;
        /// <summary>
        /// Thin outline pen shared by most shapes; Draw freezes it before use.
        /// </summary>
        private Pen _solidPen;
        /// <summary>
        /// Pixel size that SetScale maps the outermost ring diameter to, so that ring's radius
        /// comes out as 182.5 pixels.
        /// </summary>
        private const int MinionBittinPowerPixel = 365;
        /// <summary>
        /// Static, so all instances share it, and each Initlize rebuilds it. It maps material
        /// names, plus "formation" and "damage", to fill brushes.
        /// </summary>
        private static Dictionary<string, LinearGradientBrush> _colourInfo;
        /// <summary>
        /// Maps distance-label text to its anchor below the center (x 5, y = ring radius in
        /// pixels). Because the text is the key, two rings with the same label keep only the later
        /// anchor.
        /// </summary>
        private Dictionary<string, Point> _scaleLabels;
        /// <summary>
        /// Unit suffix with a leading space, appended to every distance label.
        /// </summary>
        private string _lengthUnit;
        private readonly IUnitServiceSettings _unitServiceSettings;
        private readonly IUnitSystemService _unitSystemService;
        private readonly DamagedZoneData _damagedZoneData;
        /// <summary>
        /// Deepest FormationPenetration among the detail rows, or 0 when there are none; Initlize
        /// writes it.
        /// </summary>
        public double FormationPenentration { get; set; }
        /// <summary>
        /// Initlize computes this as borehole diameter plus twice the damage thickness, overwriting
        /// any value set from outside. Example: 8.5 and 0.5 give 9.5.
        /// </summary>
        public double DamageZoneDiameter { get; set; }
        public string StrDamageZoneThickness { get; set; }
        /// <summary>
        /// Initlize parses this from StrBoreholeDiameter, overwriting any value assigned directly.
        /// </summary>
        public double BoreholeDiameter { get; set; }
        public string StrBoreholeDiameter { get; set; }
        /// <summary>
        /// Colour-table key for the fluid inside the innermost tubular; it is also used for its
        /// legend entry.
        /// </summary>
        public string BoreholeFluid { get; set; }
        /// <summary>
        /// Any order is accepted; Draw sorts the tubulars by outer diameter, largest first, to nest
        /// them.
        /// </summary>
        public List<TubularRecord> TubularRecords { get; set; }

        /// <summary>
        /// One row per shot; each row gives the angle, formation penetration and the two tunnel
        /// diameters used by DrawPerforationLines.
        /// </summary>
        public List<PerforatingSystemDetailRecord> PerforationSystemDetail { get; set; }
        /// <summary>
        /// Must be set before Draw, since Initlize reads the gun position and standoff from it.
        /// </summary>
        public PerforatingSystemRecord PerfSystemRecord { get; set; }
        public string StrGunOD { get; set; }
        #endregion

        #region Contructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DrawPerforationSystem"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public DrawPerforationSystem(DamagedZoneData data)
        {
            _solidPen = new Pen(Brushes.Black, .5);
            _scaleLabels = new Dictionary<string, Point>();
            // Unit services are resolved once here. Initlize uses them only when there are no
            // detail rows to take the length unit from.
            _unitServiceSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
            _unitSystemService = ServiceDirectory.GetService<IUnitSystemService>();
            _damagedZoneData = data;
        }
        #endregion

        /// <summary>
        /// Returns null when there is no damaged-zone data, or when both the damage thickness and
        /// the deepest penetration are about zero. Otherwise it returns the rendered picture. Each
        /// call re-runs Initlize, so the inputs may change between calls.
        /// </summary>
        public System.Drawing.Image Draw()
        {
            var initlize = Initlize();
            if (!initlize)
            {
                return null;
            }
            _solidPen.Freeze();
            var drawingGroup = new DrawingGroup();
            using (DrawingContext dc = drawingGroup.Open())
            {
                // Formation rings go first so the borehole, tubulars and gun painted afterwards
                // cover their middle.
                DrawPerforationCircles(dc);
                // Largest outer diameter first, so each tubular is painted over the one containing
                // it; blank diameters count as 0.
                var orderdCasings = TubularRecords.OrderByDescending(x => double.Parse(ValidateDouble(x.OuterDiameter))).ToList();
                var biggestCasing = orderdCasings.FirstOrDefault();
                // The borehole fill shows the outermost annulus material. It falls back to
                // Gainsboro when there are no tubulars or that material has no colour.
                if (biggestCasing != null && _colourInfo.TryGetValue(biggestCasing.AnnulusMaterialType, out var brush))
                {
                    DrawBorehole(dc, brush);
                }
                else
                {
                    DrawBorehole(dc, Brushes.Gainsboro);
                }
                // Starts as the borehole diameter and becomes each tubular's inner diameter in
                // turn. After the call it holds the innermost ID, the space the gun sits in.
                var parentTubularID = BoreholeDiameter;
                var centerPoint = DrawTubingCasing(dc, orderdCasings, ref parentTubularID);
                DrawBlackLines(dc);

                // DrawGun moves centerPoint on to the gun's own center, which then becomes the
                // origin of every perforation line.
                DrawGun(dc, ref centerPoint, parentTubularID);
                // The well center (0,0) is the circle whose crossing splits each tunnel into its
                // inner and outer parts.
                DrawPerforationLines(dc, centerPoint, new Point(0, 0));
                DrawLegend(dc, orderdCasings);
                DrawScaleLabel(dc);
            }
            return ImageWpfToImageWinForm(drawingGroup);
        }

        #region Drawing Methods
        /// <summary>
        /// Paints the borehole disc with a 2-pixel brown rim and records a "0" label at the wall,
        /// unless a ring already produced that exact text.
        /// </summary>
        private void DrawBorehole(DrawingContext drawingContext, Brush boreholeBrush)
        {
            var boreholeRadius = BoreholeDiameter / 2;
            Pen borderPen = new Pen(Brushes.SaddleBrown, 2);
            drawingContext.DrawEllipse(boreholeBrush, borderPen, new Point(0, 0), boreholeRadius * _scale, boreholeRadius * _scale);
            var unitValue = "0" + _lengthUnit;
            if (!_scaleLabels.ContainsKey(unitValue))
            {
                _scaleLabels[unitValue] = new Point(5, boreholeRadius * _scale);
            }
        }

        /// <summary>
        /// Paints formation rings from the outermost diameter inward while they stay larger than
        /// the borehole, records a distance label for each and inserts the damaged-zone disc when
        /// the rings reach it. Example: start 20, increment 1, borehole 8.5 gives rings at 20, 18,
        /// …, 10. With damage 9.5 no ring falls between 9.5 and 8.5, so the disc is painted after
        /// the loop.
        /// </summary>
        private void DrawPerforationCircles(DrawingContext drawingContext)
        {
            Pen dashPen;
            Pen solidPen;
            const double dashRatio = 32; // Dash ratio of 32:16
            const double spaceRatio = 16; // Space ratio of 32:16
            // Dash lengths count in pen thicknesses, so with thickness 0.25 this gives 8-pixel
            // dashes and 4-pixel gaps.
            var dashes = new DoubleCollection(new[] { dashRatio, spaceRatio });

            dashPen = new Pen(Brushes.Black, 0.25)
            { DashStyle = new DashStyle(dashes, 1) };
            solidPen = dashPen;
            // Rings begin with the formation brush; once the damage zone is reached, the damage
            // brush fills that ring and every inner one.
            _colourInfo.TryGetValue("formation", out LinearGradientBrush brush);
            var i = 0;
            while (_currentDiameter > BoreholeDiameter)
            {
                double radius;
                string format, str, unitValue;
                // At the first ring at or inside the damage diameter, the damage disc is painted
                // just before that ring.
                if (DamageZoneDiameter >= _currentDiameter && !_damageZonePassed)
                {
                    _colourInfo.TryGetValue("damage", out brush);
                    radius = DamageZoneDiameter / 2;
                    drawingContext.DrawEllipse(brush, _solidPen, new Point(0, 0), radius * _scale, radius * _scale);
                    _damageZonePassed = true;
                }
                // Only the outermost ring gets a solid outline; inner rings are dashed.
                if (i == 0)
                {
                    solidPen = _solidPen;
                }
                else
                {
                    solidPen = dashPen;
                }
                radius = _currentDiameter / 2;
                drawingContext.DrawEllipse(brush, solidPen, new Point(0, 0), radius * _scale, radius * _scale);

                // The label is the distance from the borehole wall. Above 20 it is snapped to the
                // increment: 37.4 with increment 5 gives Math.Round(7.48) = 7, times 5 = 35.
                var currentdistance = (_currentDiameter - BoreholeDiameter) / 2;
                if (currentdistance > 20)
                {
                    currentdistance = Math.Round(currentdistance / _radiusIncrement) * (int)_radiusIncrement;
                }

                // Two decimals when the increment is below 1 (0.25 steps give labels like "1.75"),
                // otherwise whole numbers.
                format = _radiusIncrement < 1 ? "{0:0.00}" : "{0:0}";
                str = string.Format(format, currentdistance);
                str = str.ToString(System.Globalization.CultureInfo.CurrentCulture);
                unitValue = str + _lengthUnit;
                // Anchor sits below the center at the ring's pixel radius; DrawScaleLabel mirrors
                // it above the center as well.
                _scaleLabels[unitValue] = new Point(5, radius * _scale);

                _currentDiameter = _currentDiameter - _radiusIncrement * 2;
                i++;
            }
            // Reached when no ring diameter fell between the borehole and the damage diameter. The
            // disc is painted over the rings so the damaged band still shows.
            if (!_damageZonePassed)
            {
                _colourInfo.TryGetValue("damage", out brush);
                var radius = DamageZoneDiameter / 2;
                drawingContext.DrawEllipse(brush, _solidPen, new Point(0, 0), radius * _scale, radius * _scale);
                _damageZonePassed = true;
            }
        }

        /// <summary>
        /// Draws each tubular from largest to smallest as a black disc at its outer radius, then a
        /// disc at mid-wall radius. That disc is filled with the next inner annulus material, or
        /// the borehole fluid for the innermost tubular, leaving a black band half the wall thick.
        /// Returns the innermost tubular's center; parentTubularID ends as its inner diameter.
        /// </summary>
        private Point DrawTubingCasing(DrawingContext drawingContext, List<TubularRecord> orderdCasing, ref double parentTubularID)
        {
            var centerPoint = new Point(0, 0);
            var i = 0;
            Brush brush = Brushes.Black;
            foreach (var tubularRecord in orderdCasing)
            {
                var outerdiameter = double.Parse(ValidateDouble(tubularRecord.OuterDiameter));
                var outerRadius = outerdiameter / 2;
                // Offsets add up: centerPoint still holds the containing tubular's center, so each
                // tubular is placed relative to its parent.
                GetCenterPointorTubulars(ref centerPoint, tubularRecord, parentTubularID);

                var draggedDistance = outerRadius * _scale;
                drawingContext.DrawEllipse(Brushes.Black, _solidPen, centerPoint, draggedDistance, draggedDistance);

                var innerdiameter = double.Parse(ValidateDouble(tubularRecord.InnerDiameter));
                var tubularThickness = ((outerdiameter - innerdiameter) / 2);
                // Equals (OD + ID) / 4; OD 9.625 and ID 8.681 give 4.5765.
                var middleRadius = (outerdiameter - tubularThickness) / 2;
                // If a material has no colour, the previous brush is reused; it starts as black.
                if (i == TubularRecords.Count - 1)
                {
                    if (_colourInfo.TryGetValue(BoreholeFluid, out var bfBrush))
                    {
                        brush = bfBrush;
                    }
                }
                else
                {
                    var nextIndex = orderdCasing[i + 1];
                    if (_colourInfo.TryGetValue(nextIndex.AnnulusMaterialType, out var fluidBrush))
                    {
                        brush = fluidBrush;
                    }
                }

                drawingContext.DrawEllipse(brush, _solidPen, centerPoint, middleRadius * _scale, middleRadius * _scale);
                // This inner diameter is the parent space for the next, smaller tubular.
                parentTubularID = innerdiameter;
                i++;
            }
            return centerPoint;
        }

        /// <summary>
        /// Moves centerPoint to the gun's place inside the innermost ID and paints a white disc
        /// half a pixel wider than the gun radius.
        /// </summary>
        private void DrawGun(DrawingContext drawingContext, ref Point centerPoint, double parentTubularID)
        {
            var gunOuterRadius = _gunOD / 2;
            Brush brush = Brushes.White;
            CalculateCenterPointorGun(ref centerPoint, parentTubularID);
            drawingContext.DrawEllipse(brush, _solidPen, centerPoint, gunOuterRadius * _scale + .5, gunOuterRadius * _scale + .5);
        }

        /// <summary>
        /// Horizontal and vertical axes from the center out to the outermost ring's radius.
        /// </summary>
        private void DrawBlackLines(DrawingContext drawingContext)
        {
            drawingContext.DrawLine(_solidPen, new Point(0, 0), new Point(0, _maxDiameter / 2 * _scale));
            drawingContext.DrawLine(_solidPen, new Point(0, 0), new Point(0, (_maxDiameter / 2 * _scale) * -1));
            drawingContext.DrawLine(_solidPen, new Point(0, 0), new Point(_maxDiameter / 2 * _scale, 0));
            drawingContext.DrawLine(_solidPen, new Point(0, 0), new Point((_maxDiameter / 2 * _scale) * -1, 0));
        }

        /// <summary>
        /// Stacks the legend upward from y 170 in 17-pixel steps, with swatches at x 200 and text
        /// at x 237. It lists one entry per distinct coloured annulus material, the borehole fluid
        /// if not already listed, then fixed Borehole, Undamaged formation, Damaged zone and
        /// Perforation entries. The formation and damaged-zone texts are written even when their
        /// brush is missing.
        /// </summary>
        private void DrawLegend(DrawingContext drawingContext, List<TubularRecord> orderdCasing)
        {
            const int yposition = 170;
            const int xEndposition = 200;
            const int width = 24;
            const int height = 12;
            const int offsetPosition = 237;
            var currentYPosition = yposition;
            List<string> duplicateCheckList = new List<string>();
            foreach (var tubularRecord in orderdCasing)
            {
                if (_colourInfo.TryGetValue(tubularRecord.AnnulusMaterialType, out var brush))
                {
                    // A material already shown is skipped; materials without a colour are never
                    // listed.
                    if (duplicateCheckList.FindAll(x => x == tubularRecord.AnnulusMaterialType).Any())
                    {
                        continue;
                    }
                    drawingContext.DrawRectangle(brush, _solidPen, new Rect(xEndposition, currentYPosition, width, height));
                    FormattedText text =
                        TextWrapper.CreateFormattedText(tubularRecord.AnnulusMaterialType, System.Globalization.CultureInfo.CurrentCulture,
                            System.Windows.FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
                    drawingContext.DrawText(text, new Point(offsetPosition, currentYPosition));
                    currentYPosition -= 17;
                    duplicateCheckList.Add(tubularRecord.AnnulusMaterialType);
                }
            }
            if (_colourInfo.TryGetValue(BoreholeFluid, out var fluidBrush))
            {
                if (!duplicateCheckList.FindAll(x => x == BoreholeFluid).Any())
                {
                    drawingContext.DrawRectangle(fluidBrush, _solidPen, new Rect(xEndposition, currentYPosition, width, height));
                    FormattedText text =
                        TextWrapper.CreateFormattedText(BoreholeFluid, System.Globalization.CultureInfo.CurrentCulture,
                            System.Windows.FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
                    drawingContext.DrawText(text, new Point(offsetPosition, currentYPosition));
                    currentYPosition -= 17;
                }
            }
            // The Borehole swatch uses the rim colour, not the borehole fill.
            drawingContext.DrawRectangle(Brushes.SaddleBrown, _solidPen, new Rect(xEndposition, currentYPosition, width, height));
            FormattedText borehoeText =
                TextWrapper.CreateFormattedText("Borehole", System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
            drawingContext.DrawText(borehoeText, new Point(offsetPosition, currentYPosition));
            currentYPosition -= 17;
            if (_colourInfo.TryGetValue("formation", out var formationBrush))
            {
                drawingContext.DrawRectangle(formationBrush, _solidPen, new Rect(xEndposition, currentYPosition, width, height));
            }
            FormattedText formationText =
                TextWrapper.CreateFormattedText("Undamaged formation", System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
            drawingContext.DrawText(formationText, new Point(offsetPosition, currentYPosition));
            currentYPosition -= 17;
            if (_colourInfo.TryGetValue("damage", out var damageBrush))
            {
                drawingContext.DrawRectangle(damageBrush, _solidPen, new Rect(xEndposition, currentYPosition, width, height));
            }
            FormattedText damageText =
                TextWrapper.CreateFormattedText("Damaged zone", System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
            drawingContext.DrawText(damageText, new Point(offsetPosition, currentYPosition));
            currentYPosition -= 17;
            drawingContext.DrawRectangle(Brushes.Red, _solidPen, new Rect(xEndposition, currentYPosition, width, height));
            FormattedText perforationText =
                TextWrapper.CreateFormattedText("Perforation", System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
            drawingContext.DrawText(perforationText, new Point(offsetPosition, currentYPosition));
        }
        #endregion
        #region Helper Methods
        /// <summary>
        /// Maps maxDiameter to 365 pixels, so maxDiameter 73 gives a scale of 5 pixels per unit; a
        /// zero diameter yields scale 0.
        /// </summary>
        private double SetScale(double maxDiameter)
        {
            if (maxDiameter.Equals(0)) return 0;
            var pixel = MinionBittinPowerPixel;
            var scale = (pixel / maxDiameter);
            return scale;
        }

        /// <summary>
        /// Parses the string inputs, derives the damage diameter, penetration and unit, and sets
        /// the ring cursor and scale. It builds the colour table last, which the drawing methods
        /// need. Returns false on missing data or when there is nothing to draw.
        /// </summary>
        private bool Initlize()
        {
            if (_damagedZoneData == null)
            {
                return false;
            }
            _gunPosition = PerfSystemRecord.GunPosition;
            _gunStandOff = PerfSystemRecord.StandOff;

            // Blank strings turn into 0 through ValidateDouble; non-numeric text makes
            // double.Parse throw.
            var strDamageZoneThickness = double.Parse(ValidateDouble(StrDamageZoneThickness));
            BoreholeDiameter = double.Parse(ValidateDouble(StrBoreholeDiameter));
            DamageZoneDiameter = BoreholeDiameter + (2 * strDamageZoneThickness);
            _gunOD = double.Parse(ValidateDouble(StrGunOD));
            if (PerforationSystemDetail != null && PerforationSystemDetail.Any())
            {
                FormationPenentration =
                    PerforationSystemDetail.Max(x => double.Parse(ValidateDouble(x.FormationPenetration)));
                // The unit comes from the first row only, with parentheses stripped: "(ft)"
                // becomes " ft".
                _lengthUnit =
                    " " + PerforationSystemDetail.First().FormationPenetrationUnits.Replace("(", string.Empty).Replace(")", string.Empty);
            }
            else
            {
                FormationPenentration = 0;
                // With no rows, the unit is the current UI system's unit for the "Inside_Diameter"
                // measurement.
                IUnitCatalog unitCatalog = _unitServiceSettings.CurrentCatalog;
                IUnitSystem measurementSystem = _unitServiceSettings.CurrentUISystem;
                IUnitMeasurement unitMeasurement = unitCatalog.GetUnitMeasurement("Inside_Diameter");
                IUnit len = measurementSystem.GetUnit(unitMeasurement);
                _lengthUnit = string.Format(" {0}", len);
            }
            // Undoes the sum above, giving back the radial damage thickness.
            var damageLength = (DamageZoneDiameter - BoreholeDiameter) / 2;
            var maxLength = Math.Max(damageLength, FormationPenentration);
            if (DataHelper.AlmostEqual(maxLength, 0))
            {
                return false;
            }
            _radiusIncrement = _damagedZoneData.RadiusIncrement;
            // The ring cursor starts at this outer diameter, which also fixes _maxDiameter and the
            // scale.
            _currentDiameter = _damagedZoneData.Diameter;
            _maxDiameter = _currentDiameter;
            _scale = SetScale(_maxDiameter);
            CreateColours();
            return true;
        }

        /// <summary>
        /// Gets the center point of the tubular.
        /// </summary>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="tubularRecord">The tubularRecord.</param>
        /// <param name="parentTubularID">The tubular ID.</param>
        private void GetCenterPointorTubulars(ref Point centerPoint, TubularRecord tubularRecord, double parentTubularID)
        {
            // Moves centerPoint.Y by this tubular's offset inside its parent; "Centralized" leaves
            // it unchanged. Clearance is (parent ID − OD) / 2. A standoff within the clearance
            // moves the tubular down by clearance − standoff, so standoff 0 rests it on the
            // bottom. A larger standoff moves it up by standoff − clearance.
            var outterDiameter = double.Parse(ValidateDouble(tubularRecord.OuterDiameter));
            var cenrterParent = parentTubularID / 2;
            var ownCenter = outterDiameter / 2;
            if (tubularRecord.TubularPosition != "Centralized")
            {
                var standoffLength = (parentTubularID - outterDiameter) / 2;
                var standoff = double.Parse(ValidateDouble(tubularRecord.StandOff));
                if (tubularRecord.TubularPosition == "NotPositioned")
                {
                    // For "NotPositioned" the outer diameter is subtracted from StandOff first;
                    // any negative result is clamped to 0 below.
                    standoff = double.Parse(ValidateDouble(tubularRecord.StandOff)) -
                               double.Parse(ValidateDouble(tubularRecord.OuterDiameter));
                }
                if (standoff < 0)
                {
                    standoff = 0;
                }
                // Example: parent ID 8.681 and OD 5.5 give clearance 1.5905; standoff 0.5 adds
                // 1.0905 × scale to Y, moving it downward.
                if (standoff <= standoffLength)
                {
                    standoff = cenrterParent - ownCenter - standoff;
                    var temp = centerPoint.Y;
                    centerPoint.Y = (standoff * _scale) + temp;
                    return;
                }
                // Both branches below work out to Y − standoff × scale, an upward move. Example:
                // standoff 2 with clearance 1.5905 leaves 0.4095, so from Y 0 the new Y is −0.4095
                // × scale.
                standoff = standoff - (cenrterParent - ownCenter);
                if (centerPoint.Y < 0)
                {
                    var temp = Math.Abs(centerPoint.Y);
                    centerPoint.Y = ((standoff * _scale) + temp) * -1;
                }
                else
                {
                    var temp = centerPoint.Y;
                    centerPoint.Y = ((standoff * _scale) - temp) * -1;
                }
            }
        }
        /// <summary>
        /// Calculates the center Y point of the gun.
        /// </summary>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="parentTubularID">The parent tubular ID.</param>
        private void CalculateCenterPointorGun(ref Point centerPoint, double parentTubularID)
        {
            // Moves centerPoint.Y to the gun's center inside the innermost ID by the same rules as
            // tubulars; "Centered" leaves it unchanged. Example: ID 4.892 and gun 3.375 give
            // clearance 0.7585. With standoff 0, "Positioned" moves the gun up 0.7585 × scale to
            // the top. Any other value moves it down by that much to the bottom.
            var cenrterParent = parentTubularID / 2;
            var ownCenter = _gunOD / 2;
            if (_gunPosition != "Centered")
            {
                var standoff = double.Parse(ValidateDouble(_gunStandOff));
                var standoffLength = (parentTubularID - _gunOD) / 2;
                if (standoff < 0)
                {
                    standoff = 0;
                }
                if (_gunPosition == "Positioned")
                {
                    // Mirrors the standoff across the clearance, measuring it from the opposite
                    // side.
                    standoff = parentTubularID - _gunOD - standoff;
                }
                if (standoff <= standoffLength)
                {
                    standoff = cenrterParent - ownCenter - standoff;
                    var temp = centerPoint.Y;
                    centerPoint.Y = (standoff * _scale) + temp;
                }
                else
                {
                    // Both branches give Y − standoff × scale, except that the negative-Y branch
                    // moves one extra pixel up.
                    standoff = standoff - (cenrterParent - ownCenter);
                    if (centerPoint.Y < 0)
                    {
                        var temp = Math.Abs(centerPoint.Y);
                        centerPoint.Y = ((standoff * _scale) + temp + 1) * -1;
                    }
                    else
                    {
                        var temp = centerPoint.Y;
                        centerPoint.Y = ((standoff * _scale) - temp) * -1;
                    }
                }
            }
        }

        /// <summary>
        /// Null or blank becomes "0.0" so missing fields parse as 0; any other text is returned
        /// unchanged.
        /// </summary>
        private static string ValidateDouble(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return "0.0";
            }
            return str;
        }

        /// <summary>
        /// Rebuilds the static material-to-brush table. Each brush has a single gradient stop, so
        /// it paints one solid colour. Lookups use exact, case-sensitive keys, so annulus materials
        /// and BoreholeFluid must match them; "formation" and "damage" are used internally.
        /// Starting from a new dictionary keeps the Add calls from throwing on keys left by an
        /// earlier Initlize.
        /// </summary>
        private static void CreateColours()
        {
            _colourInfo = new Dictionary<string, LinearGradientBrush>();
            LinearGradientBrush linGrBrush = new LinearGradientBrush();
            linGrBrush.StartPoint = new Point(0, 0);
            linGrBrush.EndPoint = new Point(1, 1);
            var startColor = (Color)ColorConverter.ConvertFromString("#FF9E9292"); ;
            linGrBrush.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("Mud", linGrBrush);

            LinearGradientBrush linGrBrushForCement = new LinearGradientBrush();
            linGrBrushForCement.StartPoint = new Point(0, 0);
            linGrBrushForCement.EndPoint = new Point(1, 1);
            startColor = (Color)ColorConverter.ConvertFromString("#FFECECEC");
            linGrBrushForCement.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("Cement", linGrBrushForCement);

            LinearGradientBrush linGrBrushForBrine = new LinearGradientBrush();
            linGrBrushForBrine.StartPoint = new Point(0, 0);
            linGrBrushForBrine.EndPoint = new Point(1, 1);
            startColor = Color.FromRgb(137, 207, 240);
            linGrBrushForBrine.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("Brine", linGrBrushForBrine);

            LinearGradientBrush linGrBrushForWater = new LinearGradientBrush();
            linGrBrushForWater.StartPoint = new Point(0, 0);
            linGrBrushForWater.EndPoint = new Point(1, 1);
            startColor = (Color)ColorConverter.ConvertFromString("#FF90A4F9");
            linGrBrushForWater.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("Water", linGrBrushForWater);

            LinearGradientBrush linGrBrushForOil = new LinearGradientBrush();
            linGrBrushForOil.StartPoint = new Point(0, 0);
            linGrBrushForOil.EndPoint = new Point(1, 1);
            startColor = (Color)ColorConverter.ConvertFromString("#FF4C524B");
            linGrBrushForOil.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("Oil", linGrBrushForOil);

            LinearGradientBrush linGrBrushForDiesel = new LinearGradientBrush();
            linGrBrushForDiesel.StartPoint = new Point(0, 0);
            linGrBrushForDiesel.EndPoint = new Point(1, 1);
            startColor = Color.FromRgb(255, 153, 0);
            linGrBrushForDiesel.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("Diesel", linGrBrushForDiesel);

            LinearGradientBrush linGrBrushForAcid = new LinearGradientBrush();
            linGrBrushForAcid.StartPoint = new Point(0, 0);
            linGrBrushForAcid.EndPoint = new Point(1, 1);
            startColor = Color.FromRgb(255, 204, 255);
            linGrBrushForAcid.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("Acid", linGrBrushForAcid);

            LinearGradientBrush linGrBrushForGas = new LinearGradientBrush();
            linGrBrushForGas.StartPoint = new Point(0, 0);
            linGrBrushForGas.EndPoint = new Point(1, 1);
            startColor = Color.FromRgb(251, 96, 127);
            linGrBrushForGas.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("Gas", linGrBrushForGas);


            LinearGradientBrush linGrBrushForFormation = new LinearGradientBrush();
            linGrBrushForFormation.StartPoint = new Point(0, 0);
            linGrBrushForFormation.EndPoint = new Point(1, 1);
            startColor = Color.FromRgb(255, 255, 155);
            linGrBrushForFormation.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("formation", linGrBrushForFormation);

            LinearGradientBrush linGrBrushForDamage = new LinearGradientBrush();
            linGrBrushForDamage.StartPoint = new Point(0, 0);
            linGrBrushForDamage.EndPoint = new Point(1, 1);
            startColor = Colors.DarkKhaki;
            linGrBrushForDamage.GradientStops.Add(new GradientStop(startColor, 0.0));
            _colourInfo.Add("damage", linGrBrushForDamage);
        }

        /// <summary>
        /// For each detail row it works out the penetration length in pixels, the screen angle and
        /// two pen widths. LastCasingEHDiameter sets the width inside the crossing circle and
        /// FormationPenetrationDiameter the width beyond it.
        /// </summary>
        private void DrawPerforationLines(DrawingContext drawingContext, Point gunCenter, Point wellCenter)
        {
            if (PerforationSystemDetail == null)
            {
                return;
            }
            foreach (var item in PerforationSystemDetail)
            {
                var l = double.Parse(ValidateDouble(item.FormationPenetration)) * _scale;
                var a = double.Parse(ValidateDouble(item.Angle));
                // Only the unit text "(rad)", in any case, counts as radians; anything else is
                // read as degrees.
                if (item.AngleUnits.Equals("(rad)", StringComparison.OrdinalIgnoreCase))
                {
                    a = a * 180 / Math.PI;
                }
                // Adding 270 makes angle 0 point straight up, since Y grows downward, and angles
                // then run clockwise. 90 becomes 360 and points right; 180 becomes 450, then 90,
                // and points down.
                a = a + 270;
                if (a > 360)
                {
                    a = a - 360;
                }
                var ti = double.Parse(ValidateDouble(item.LastCasingEHDiameter)) * _scale;
                var td = double.Parse(ValidateDouble(item.FormationPenetrationDiameter)) * _scale;
                var BoreholeR = BoreholeDiameter * _scale / 2;
                // With no entrance-hole diameter, the inner part is drawn 1 pixel wide and ends at
                // the innermost tubular's mid-wall circle.
                if (DataHelper.AlmostEqual(ti, 0))
                {
                    ti = 1;
                    // This sorting must match the order in Draw so that Last() is the same
                    // innermost tubular drawn there; with no tubulars the crossing stays at the
                    // borehole wall.
                    var tubularRecords = TubularRecords.OrderByDescending(x => double.Parse(ValidateDouble(x.OuterDiameter))).ToList();
                    if (!tubularRecords.Any())
                    {
                        DrawPerforationLine(drawingContext, a, l, gunCenter, wellCenter, _gunOD * _scale / 2, BoreholeR, ti, td);
                        continue;
                    }
                    var lastTubularRecords = tubularRecords.Last();
                    var tubularR = double.Parse(ValidateDouble(lastTubularRecords.OuterDiameter));
                    var tubularID = double.Parse(ValidateDouble(lastTubularRecords.InnerDiameter));
                    var tubularThickness = ((tubularR - tubularID) / 2);
                    // Same mid-wall radius as the inner fill in DrawTubingCasing, but taken about
                    // the well center.
                    var middleRadius = (tubularR - tubularThickness) / 2;
                    var lastTubularThickness = middleRadius * _scale;
                    DrawPerforationLine(drawingContext, a, l, gunCenter, wellCenter, _gunOD * _scale / 2, lastTubularThickness, ti, td);
                }
                else
                {
                    DrawPerforationLine(drawingContext, a, l, gunCenter, wellCenter, _gunOD * _scale / 2, BoreholeR, ti, td);
                }
            }
        }
        /// <summary>
        /// Draws one tunnel from the gun surface along the angle to where the ray meets the circle
        /// of boreholeRadius about wellCenter, then penetrationLength farther into the formation.
        /// Nothing is drawn when no crossing is found.
        /// </summary>
        private void DrawPerforationLine(DrawingContext dc, double angle, double penetrationLength, Point gunCenter, Point wellCenter, double gunRadius, double boreholeRadius, double thickInsideBorehole, double thickOutsideBorehole)
        {
            var StartPenLines = CalculateEndPoint(gunCenter, angle, gunRadius);
            // A point 100 gun radii out only has to lie outside the circle so the segment from the
            // gun center crosses it.
            var EndPenLine = CalculateEndPoint(gunCenter, angle, (gunRadius * 100));

            Point Intersection = new Point();
            //its looking for the intersection between line and perimeters of well circle
            bool isIntersect = Intersect(wellCenter, boreholeRadius, gunCenter,
                EndPenLine, ref Intersection);
            // Happens when the gun center and the far point are both inside, or both outside, the
            // circle.
            if (!isIntersect)
            {
                return;
            }
            dc.DrawLine(new Pen(Brushes.Red, thickInsideBorehole), StartPenLines, Intersection);
            var EndOfPenLines = CalculateEndPoint(Intersection, angle, penetrationLength);
            //it measures the penetration in out side of borehole(formation)
            dc.DrawLine(new Pen(Brushes.Red, thickOutsideBorehole), Intersection, EndOfPenLines);
        }

        /// <summary>
        /// Calculates the end point.
        /// </summary>
        /// <param name="startingPoint">The starting point.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        private Point CalculateEndPoint(Point startingPoint, double angle, double length)
        {
            // Degrees are measured from +X toward +Y, which is downward on screen. Example: angle
            // 90 and length 10 from (0,0) give about (0, 10).
            angle *= (Math.PI / 180);// convert to radiance from degree
            var endPoint = new Point((length * Math.Cos(angle)) + startingPoint.X,
                (length * Math.Sin(angle)) + startingPoint.Y);
            return endPoint;
        }


        /// <summary>
        /// Strictly inside: a point on the rim counts as outside.
        /// </summary>
        private bool IsPointInCircle(Point CirclePos, double CircleRad, Point checkPoint)
        {
            //E - (x - x center)^2 + (y - y 0)^2 <= R^2
            if (Math.Sqrt(Math.Pow(CirclePos.X - checkPoint.X, 2) + Math.Pow(CirclePos.Y - checkPoint.Y, 2)) < CircleRad)
                return true;
            return false;
        }

        /// <summary>
        /// True only when exactly one end is inside. A segment with both ends outside that cuts
        /// through the circle returns false.
        /// </summary>
        private bool IsLineIntersectingWithCircle(Point CirclePos, double CircleRad, Point LineStart, Point LineEnd)
        {
            if (IsPointInCircle(CirclePos, CircleRad, LineStart) ^ IsPointInCircle(CirclePos, CircleRad, LineEnd))
                return true;
            return false;
        }

        /// <summary>
        /// Intersects the specified circle position.
        /// </summary>
        /// <param name="CirclePos">The circle position.</param>
        /// <param name="CircleRad">The circle rad.</param>
        /// <param name="LineStart">The line start.</param>
        /// <param name="LineEnd">The line end.</param>
        /// <param name="Intersection">The intersection.</param>
        /// <returns></returns>
        private bool Intersect(Point CirclePos, double CircleRad, Point LineStart, Point LineEnd, ref Point Intersection)
        {
            // Substitutes y = m·x + b into the circle equation, giving A·x² + halfB·x + C = 0;
            // halfB holds the full linear coefficient 2(m·b − m·cy − cx). The +delta root is used
            // unless its x lies outside the segment's x range, in which case the other root is
            // taken. With one end inside, the segment holds exactly one crossing.
            if (IsLineIntersectingWithCircle(CirclePos, CircleRad, LineStart, LineEnd))
            {
                var m = (LineEnd.Y - LineStart.Y) / (LineEnd.X - LineStart.X);
                var b = LineStart.Y - m * LineStart.X;
                var A = 1.0 + m * m;
                var halfB = 2.0 * (m * b - m * CirclePos.Y - CirclePos.X);
                var C = CirclePos.X * CirclePos.X + b * b + CirclePos.Y * CirclePos.Y - CircleRad * CircleRad - 2.0 * b * CirclePos.Y;
                var delta = Math.Sqrt(halfB * halfB - 4 * A * C);
                var X0_0 = (-halfB + delta) / (2.0 * A);
                if (X0_0 < Math.Min(LineStart.X, LineEnd.X) || X0_0 > Math.Max(LineStart.X, LineEnd.X)) X0_0 = (-halfB - delta) / (2.0 * A);
                var Y0_0 = m * X0_0 + b;
                Intersection = new Point(X0_0, Y0_0);
                return true;
            }
            else
            {
                // Callers skip drawing on false, so this point is not used.
                Intersection = new Point(0, 0);
                return false;
            }
        }

        /// <summary>
        /// Writes each distance label twice, above and below the center at x 5, mirrored about the
        /// horizontal axis. The first entry enumerated also gets a "0 deg" caption at its upper
        /// position, shifted 27 pixels left.
        /// </summary>
        private void DrawScaleLabel(DrawingContext drawingContext)
        {
            int index = 0;
            foreach (KeyValuePair<string, Point> entry in _scaleLabels)
            {
                if (index == 0)
                {
                    var str = "0 deg   " + entry.Key;
                    FormattedText text =
                        TextWrapper.CreateFormattedText(str, System.Globalization.CultureInfo.CurrentCulture,
                            System.Windows.FlowDirection.LeftToRight, new Typeface("Arial Narrow"), 10, Brushes.Black);
                    text.TextAlignment = TextAlignment.Left;
                    var tPoint = entry.Value;
                    // Flips the below-center anchor to the matching point above center and lifts
                    // it 6 pixels so the 10-point text roughly straddles the ring.
                    tPoint.Y = (tPoint.Y + 6) * -1;
                    tPoint.X = tPoint.X - 27;
                    drawingContext.DrawText(text, tPoint);

                    FormattedText keyText =
                        TextWrapper.CreateFormattedText(entry.Key, System.Globalization.CultureInfo.CurrentCulture,
                            System.Windows.FlowDirection.LeftToRight, new Typeface("Arial Narrow"), 10, Brushes.Black);
                    keyText.TextAlignment = TextAlignment.Left;
                    tPoint = entry.Value;
                    // Lower copy, lifted by the same 6 pixels.
                    tPoint.Y = tPoint.Y - 6;
                    drawingContext.DrawText(keyText, tPoint);
                }
                else
                {
                    FormattedText text =
                        TextWrapper.CreateFormattedText(entry.Key, System.Globalization.CultureInfo.CurrentCulture,
                            System.Windows.FlowDirection.LeftToRight, new Typeface("Arial Narrow"), 10, Brushes.Black);
                    text.TextAlignment = TextAlignment.Left;
                    var tPoint = entry.Value;
                    tPoint.Y = (tPoint.Y + 6) * -1;
                    drawingContext.DrawText(text, tPoint);
                    tPoint = entry.Value;
                    tPoint.Y = tPoint.Y - 6;
                    drawingContext.DrawText(text, tPoint);
                }
                index++;
            }
        }

        /// <summary>
        /// Wraps the drawing in an Image control arranged at the drawing's bounds size. It renders
        /// that into a bitmap with twice those pixel dimensions at 192 DPI, which is double
        /// resolution at the same logical size. The bitmap is then PNG-encoded in memory and loaded
        /// as a System.Drawing.Image.
        /// </summary>
        private System.Drawing.Image ImageWpfToImageWinForm(DrawingGroup drawing)
        {
            const double scale = 1;
            var img1 = new System.Windows.Controls.Image { Source = new DrawingImage(drawing) };
            var width = drawing.Bounds.Width * scale;
            var height = drawing.Bounds.Height * scale;
            img1.Arrange(new Rect(0, 0, width, height));
            RenderTargetBitmap bmp = new RenderTargetBitmap((int)width * 2, (int)height * 2, 192, 192, PixelFormats.Pbgra32);

            bmp.Render(img1);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bmp));

            // The stream is left open because System.Drawing.Image.FromStream needs it for the
            // lifetime of the returned image.
            var stream = new MemoryStream();
            encoder.Save(stream);
            stream.Flush();
            return System.Drawing.Image.FromStream(stream);
        }
        #endregion
    }
}

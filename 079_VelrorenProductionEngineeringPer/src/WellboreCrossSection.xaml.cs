/*
 * Draws a scaled cross-section of a wellbore on the DrawingArea panel: the borehole as a circle,
 * each positioned tubing section as a ring, and the selected gun as a ring with red perforation
 * marks. When the data context becomes a PerforationAnalysisViewModel, the control subscribes to
 * the view model, its operation, the tubing-section and gun collections and their items. Each
 * relevant change calls DrawBoreholeAndTubulars, which clears the panel and redraws everything.
 * The draw steps share state through fields: SetScale fixes the scale first. The borehole, each
 * tubing ring and finally the gun then read the center and inner diameter left by the step before
 * and update them, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Wellbore cross section
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class WellboreCrossSection : UserControl
    {
        #region Declarations
        /// <summary>
        /// Wellbore cross section fill brush;
        /// </summary>
        private readonly LinearGradientBrush _penBrush;

        /// <summary>
        /// center point of a circle
        /// </summary>
        private Point _tempCenterPoint = new Point(150, 150);

        /// <summary>
        /// center point of a circle
        /// </summary>
        private Point _centerPoint = new Point(150, 150);

        /// <summary>
        /// Outer diameter of last tubing section. In case of no tubing section, this value will be equal to borehole diameter
        /// </summary>
        private double _diameterOuterY;

        /// <summary>
        /// Half of the drawing scale
        /// </summary>
        private double _halfScale;

        /// <summary>
        /// Drawing scale
        /// </summary>
        private double _scale;

        /// <summary>
        /// Dictionary contains borehole fluid type wise brush
        /// </summary>
        private readonly Dictionary<BoreholeFluidType, LinearGradientBrush> _boreholeFluidBrushes = new Dictionary<BoreholeFluidType, LinearGradientBrush>();

        /// <summary>
        /// Dictionary contains material type wise brush
        /// </summary>
        private readonly Dictionary<AnnulusMaterialType, LinearGradientBrush> _annulusMaterialBrushes = new Dictionary<AnnulusMaterialType, LinearGradientBrush>();

        /// <summary>
        /// Mapping of perforation phase to angle array in degrees
        /// </summary>
        private readonly Dictionary<GunPhaseAngleType, double[]> phaseMap = new Dictionary<GunPhaseAngleType, double[]>
        {
            { GunPhaseAngleType.zero, new double[]{ 0 } },
            { GunPhaseAngleType.p45, Enumerable.Range(0, 8).Select(i => i * 45.0).ToArray() },
            { GunPhaseAngleType.p60, Enumerable.Range(0, 6).Select(i => i * 60.0).ToArray() },
            { GunPhaseAngleType.p72, Enumerable.Range(0, 5).Select(i => i * 72.0).ToArray() },
            { GunPhaseAngleType.p90, Enumerable.Range(0, 4).Select(i => i * 90.0).ToArray() },
            { GunPhaseAngleType.p99, Enumerable.Range(0, 4).Select(i => i * 99.0).ToArray() },
            { GunPhaseAngleType.p120, Enumerable.Range(0, 3).Select(i => i * 120.0).ToArray() },
            { GunPhaseAngleType.p180, Enumerable.Range(0, 6).Select(i => i * 60.0).ToArray() },
            { GunPhaseAngleType.Top90, Enumerable.Range(0, 8).Select(i => i * 45.0).ToArray() },
            { GunPhaseAngleType.Phase20, Enumerable.Range(0, 18).Select(i => i * 20.0).ToArray() },
            { GunPhaseAngleType.MultipleShotSuperposed180, new double[]{ 0, 180 } },
            { GunPhaseAngleType.MultipleShotSuperposed350, new double[]{ 10, 350 } },
            { GunPhaseAngleType.MultipleShotSuperposed340, new double[]{ 20, 340 } },
            { GunPhaseAngleType.MultipleShotSuperposed315, new double[]{ 45, 315 } },
            { GunPhaseAngleType.MultipleShotSuperposed270, new double[]{ 0, 45, 315 } },
            { GunPhaseAngleType.MultipleShotSuperposed300, new double[]{ 60, 300 } },
            { GunPhaseAngleType.MultipleShotSuperposed240, new double[]{ 0, 60, 300 } },
            { GunPhaseAngleType.MultipleShotSuperposed270Alt, new double[]{ 90, 270 } },
            { GunPhaseAngleType.MultipleShotShiftedPhasing225, new double[]{ 0, 45, 90, 135, 225, 270, 315 } },
            { GunPhaseAngleType.MultipleShotShiftedPhasing200, new double[]{ 0, 35, 145, 180, 215, 325 } },
            { GunPhaseAngleType.MultipleShotShiftedPhasing180, new double[]{ 0, 45, 135, 180, 225, 315 } },
            { GunPhaseAngleType.MultipleShotShiftedPhasing160, new double[]{ 0, 40, 80, 120, 160, 200, 240, 280, 320 } },
        };
        #endregion Declarations

        /// <summary>
        /// Initializes a new instance of the <see cref="WellboreCrossSection"/> class.
        /// </summary>
        public WellboreCrossSection()
        {
            // InitializeComponent must run before the FindResource calls below, which resolve
            // brushes by key; FindResource throws if no resource with that key is found.
            this.InitializeComponent();
            // A gradient brush with a single stop paints one uniform orange colour; it is the frac
            // fluid fill in both the annulus map and the borehole fluid map below.
            LinearGradientBrush penBrush = new LinearGradientBrush();
            penBrush.StartPoint = new Point(0, 0);
            penBrush.EndPoint = new Point(1, 1);
            Color brushColor = Color.FromRgb(255, 153, 0);
            penBrush.GradientStops.Add(new GradientStop(brushColor, 0));

            // The draw code indexes these dictionaries directly, so a material or fluid type
            // without an entry here makes drawing throw KeyNotFoundException. Add throws
            // ArgumentException on a duplicate key, so each type can appear only once per
            // dictionary.
            this._annulusMaterialBrushes.Add(AnnulusMaterialType.Cement, (LinearGradientBrush)FindResource("Cement"));
            this._annulusMaterialBrushes.Add(AnnulusMaterialType.Mud, (LinearGradientBrush)FindResource("Mud"));
            this._annulusMaterialBrushes.Add(AnnulusMaterialType.Brine, (LinearGradientBrush)FindResource("Brine"));
            this._annulusMaterialBrushes.Add(AnnulusMaterialType.Water, (LinearGradientBrush)FindResource("Water"));
            this._annulusMaterialBrushes.Add(AnnulusMaterialType.Gas, (LinearGradientBrush)FindResource("Gas"));
            this._annulusMaterialBrushes.Add(AnnulusMaterialType.Oil, (LinearGradientBrush)FindResource("Oil"));
            this._annulusMaterialBrushes.Add(AnnulusMaterialType.Fracfluid, penBrush);
            this._annulusMaterialBrushes.Add(AnnulusMaterialType.Acid, (LinearGradientBrush)FindResource("Acid"));

            // Fluid brushes reuse the same resource keys as the matching annulus materials, so a
            // fluid looks the same in the bore as in an annulus; this map has no Cement entry.
            this._boreholeFluidBrushes.Add(BoreholeFluidType.Mud, (LinearGradientBrush)FindResource("Mud"));
            this._boreholeFluidBrushes.Add(BoreholeFluidType.Brine, (LinearGradientBrush)FindResource("Brine"));
            this._boreholeFluidBrushes.Add(BoreholeFluidType.Water, (LinearGradientBrush)FindResource("Water"));
            this._boreholeFluidBrushes.Add(BoreholeFluidType.Gas, (LinearGradientBrush)FindResource("Gas"));
            this._boreholeFluidBrushes.Add(BoreholeFluidType.Oil, (LinearGradientBrush)FindResource("Oil"));
            this._boreholeFluidBrushes.Add(BoreholeFluidType.Fracfluid, penBrush);
            this._boreholeFluidBrushes.Add(BoreholeFluidType.Acid, (LinearGradientBrush)FindResource("Acid"));

            // The shared outline and ring brush for every tubing ring and for the outline of the
            // gun's inner circle.
            this._penBrush = (LinearGradientBrush)FindResource("CirclePen");

            // Removing the handler before adding it ensures it is attached only a single time.
            this.DataContextChanged -= this.WellboreCrossSection_DataContextChanged;
            this.DataContextChanged += this.WellboreCrossSection_DataContextChanged;
        }

        /// <summary>
        /// Gets the operation.
        /// </summary>
        private PerforationAnalysisOperation Operation { get; set; }

        #region Events

        /// <summary>
        /// Event handler for data context changed event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Cross section data</param>
        private void WellboreCrossSection_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // During DataContextChanged the DataContext already holds the new value, so this
            // returns when the new context is not a PerforationAnalysisViewModel and leaves the
            // panel unchanged.
            var viewModel = this.DataContext as PerforationAnalysisViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Detach these handlers from the previous view model, so its dispose requests,
            // operation changes and active-item changes stop reaching this control.
            var oldValue = e.OldValue as PerforationAnalysisViewModel;
            if (oldValue != null)
            {
                oldValue.DisposeNotificationRequest -= this.ViewModel_DisposeNotificationRequest;
                oldValue.PerforationOperation.Changed -= this.Operation_Changed;
                oldValue.ActiveItemChanged -= this.GunSelectionChanged;
            }

            var newValue = e.NewValue as PerforationAnalysisViewModel;
            // Clear the previous drawing before the new model is wired up.
            this.DrawingArea.Children.Clear();
            if (newValue == null)
            {
                return;
            }

            ////////General properties for every time context is switched///////
            newValue.DisposeNotificationRequest += this.ViewModel_DisposeNotificationRequest;
            // Subscribe to everything that can change the picture: operation properties, tubing
            // sections or guns being added or removed, and the active item. Items added later are
            // hooked by the collection-changed handlers.
            newValue.PerforationOperation.Changed += this.Operation_Changed;
            newValue.PerforationOperation.PositionedTubingSections.CollectionChanged += this.PositionedTubingSections_CollectionChanged;
            newValue.PerforationOperation.Guns.CollectionChanged += this.Gun_CollectionChanged;
            newValue.ActiveItemChanged += this.GunSelectionChanged;
            // Guns already in the collection need their own Changed subscription, because
            // Gun_CollectionChanged only sees guns added afterwards.
            foreach (var gun in newValue.PerforationOperation.Guns)
            {
                gun.Changed += this.GunSelectionChanged;
            }

            // The positioned section and its underlying TubingSection both raise Changed. Both
            // feed one handler, whose filter list holds property names from either type.
            foreach (var positionedTubingSection in newValue.PerforationOperation.PositionedTubingSections)
            {
                positionedTubingSection.Changed += this.PositionedTubingSection_Changed;
                positionedTubingSection.TubingSection.Changed += this.PositionedTubingSection_Changed;
            }

            // Operation must be set before the first draw, because DrawBoreholeAndTubulars
            // dereferences it without a check.
            this.Operation = newValue.PerforationOperation;

            this.DrawBoreholeAndTubulars();
        }

        /// <summary>
        /// Event to handle according to gun(s) selected
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The arguments</param>
        private void GunSelectionChanged(object sender, EventArgs e)
        {
            // Any gun change or active-item change redraws the whole section, since the gun's
            // position depends on the center and inner diameter left by the tubing rings.
            this.DrawBoreholeAndTubulars();
        }

        /// <summary>
        /// Handle the view model DisposeNotificationRequest event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Parameter</param>
        private void ViewModel_DisposeNotificationRequest(object sender, EventArgs e)
        {
            // Reverses the view-model, operation, collection and tubing-section subscriptions made
            // in WellboreCrossSection_DataContextChanged.
            var viewModel = sender as PerforationAnalysisViewModel;
            if (viewModel != null)
            {
                viewModel.DisposeNotificationRequest -= this.ViewModel_DisposeNotificationRequest;
                viewModel.PerforationOperation.Changed -= this.Operation_Changed;
                viewModel.PerforationOperation.PositionedTubingSections.CollectionChanged -= this.PositionedTubingSections_CollectionChanged;
                viewModel.PerforationOperation.Guns.CollectionChanged -= this.Gun_CollectionChanged;
                viewModel.ActiveItemChanged -= this.GunSelectionChanged;
                foreach (var pts in viewModel.PerforationOperation.PositionedTubingSections)
                {
                    pts.Changed -= this.PositionedTubingSection_Changed;
                    pts.TubingSection.Changed -= this.PositionedTubingSection_Changed;
                }
            }
        }

        /// <summary>
        /// Operation Changed handler
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">event arguments</param>
        private void Operation_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only a change naming BoreholeFluidType or PositionedTubingSections causes a redraw;
            // a change that names only other operation properties does nothing here.
            if (e.PropertyNames.Count(propertyName => propertyName == nameof(PerforationAnalysisOperation.BoreholeFluidType)
                || propertyName == nameof(PerforationAnalysisOperation.PositionedTubingSections)) > 0)
            {
                this.DrawBoreholeAndTubulars();
            }
        }

        /// <summary>
        /// PositionedTubingSections_CollectionChanged event handler
        /// </summary>
        /// <param name="sender">sender of the event, here it is PositionedTubingSections collection</param>
        /// <param name="e">event arguments</param>
        private void PositionedTubingSections_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removed sections are unhooked and added ones are hooked, matching the per-item
            // subscriptions made when the context was set. The redraw then shows the updated list.
            if (e.OldItems != null)
            {
                foreach (PositionedTubingSection item in e.OldItems)
                {
                    item.Changed -= this.PositionedTubingSection_Changed;
                    item.TubingSection.Changed -= this.PositionedTubingSection_Changed;
                }
            }

            if (e.NewItems != null)
            {
                foreach (PositionedTubingSection item in e.NewItems)
                {
                    item.Changed += this.PositionedTubingSection_Changed;
                    item.TubingSection.Changed += this.PositionedTubingSection_Changed;
                }
            }

            this.DrawBoreholeAndTubulars();
        }

        /// <summary>
        /// Gun_CollectionChanged event handler
        /// </summary>
        /// <param name="sender">sender of the event, here it is Guns collection of perforationoperation</param>
        /// <param name="e">event arguments</param>
        private void Gun_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only keeps each gun's Changed subscription in step with the collection; adding or
            // removing a gun does not itself redraw here.
            if (e.OldItems != null)
            {
                foreach (PerforationGun item in e.OldItems)
                {
                    item.Changed -= this.GunSelectionChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (PerforationGun item in e.NewItems)
                {
                    item.Changed += this.GunSelectionChanged;
                }
            }
        }

        /// <summary>
        /// PositionedTubingSection rule 
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Parameter</param>
        private void PositionedTubingSection_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Redraws only when a changed property is in _tubingSectionProps. For a TubingSection
            // these are borehole diameter, inner diameter, wall thickness, annulus material and
            // cement top. For a PositionedTubingSection they are collar OD, standoff and position
            // type. Matching is by property-name string, so a name is accepted from either kind of
            // sender.
            if (e.PropertyNames.Count(propertyName => _tubingSectionProps.Contains(propertyName)) > 0)
            {
                this.DrawBoreholeAndTubulars();
            }
        }

        #endregion Events

        #region Draw

        /// <summary>
        /// Draw all the tubulars 
        /// </summary>
        private void DrawBoreholeAndTubulars()
        {
            // Every redraw starts from an empty panel. Children added later paint over earlier
            // ones, so the borehole goes first, then the tubing rings, then the gun.
            this.DrawingArea.Children.Clear();

            // Open-hole sections are left out. The rest are drawn in the order this property
            // returns them, and each ring's inner diameter becomes the space the next one sits in.
            List<PositionedTubingSection> positionedTubingSections = this.Operation.OrderedPositionedTubingSectionsExcludingOpenHole.ToList();

            double boreholeDiameter = this.Operation.BoreholeDiameter;

            ////Max diamter of Tubing Section:

            if (DataHelper.IsNaN(boreholeDiameter) && positionedTubingSections.Any())
            {
                // With no borehole diameter, the largest tubing outer diameter stands in, so the
                // widest string fills the picture. Example: sections with outer diameters 0.178
                // and 0.114 give 0.178.
                double max = positionedTubingSections.Select(t => t.TubingSection.GetOuterDiameter()).Max();
                boreholeDiameter = max;
            }

            ////setting default value to borehole diameter
            boreholeDiameter = DataHelper.IsNaN(boreholeDiameter) ? 0.2032 : boreholeDiameter;

            // If the diameter is still NaN here (no diameter and no sections), the line above has
            // substituted 0.2032. SetScale then maps whichever diameter is used to the fixed
            // borehole circle size.
            this.SetScale(boreholeDiameter);

            LinearGradientBrush brush;

            // The borehole circle's fill stands for the annulus outside the first tubing string,
            // so it takes that section's annulus material; with no tubing it shows the borehole
            // fluid.
            if (positionedTubingSections.Any())
            {
                TubingSection section = positionedTubingSections[0].TubingSection;
                brush = this._annulusMaterialBrushes[this.SetSectionAnnulusMaterial(section)];
            }
            else
            {
                brush = this._boreholeFluidBrushes[this.Operation.BoreholeFluidType];
            }

            this.DrawWellboreCirle(boreholeDiameter, brush);

            ////Draws the circles
            this._tempCenterPoint = new Point(150, 150);
            // _tempCenterPoint was reset just before this loop and _centerPoint is reset by
            // DrawWellboreCirle, so each redraw measures offsets from the canvas center at
            // (150,150).
            for (int i = 0; i < positionedTubingSections.Count; i++)
            {
                PositionedTubingSection positionedTubingSection = positionedTubingSections[i];
                // Each ring's inner fill shows what lies inside it: the next section's annulus
                // material, or the borehole fluid for the last section. Example: with casing
                // followed by tubing, the casing interior takes the tubing's annulus material and
                // the tubing interior takes the borehole fluid.
                if (i == positionedTubingSections.Count - 1)
                {
                    brush = this._boreholeFluidBrushes[this.Operation.BoreholeFluidType];
                }
                else
                {
                    TubingSection section = positionedTubingSections[i + 1].TubingSection;
                    brush = this._annulusMaterialBrushes[this.SetSectionAnnulusMaterial(section)];
                }

                this.DrawCircle(positionedTubingSection, brush);
            }

            // The gun is drawn last, inside the innermost ring, using the center and inner
            // diameter the loop left in _centerPoint and _diameterOuterY. Nothing is drawn for the
            // gun when none is selected.
            var viewModel = this.DataContext as PerforationAnalysisViewModel;
            if (viewModel != null)
            {
                var gunDetail = viewModel.PerforationAnalysisGunDataViewModel.SelectedGun;
                if (gunDetail != null)
                {
                    this.DrawGunCircle(gunDetail);
                }
            }
        }

        /// <summary>
        /// Draws the ellipse geo
        /// </summary>
        /// <param name="diameter">Borehole diameter</param>
        /// <param name="fillBrush">border wrap and fill brush.</param>
        private void DrawWellboreCirle(double diameter, LinearGradientBrush fillBrush)
        {
            // The borehole circle is stroked black and filled with the given brush.
            Path myPath = new Path();
            myPath.Stroke = Brushes.Black;
            myPath.StrokeThickness = 1;
            myPath.Fill = fillBrush;

            ////Open Hole
            EllipseGeometry grayEllipseGeometry = new EllipseGeometry();

            // Resets _centerPoint to the canvas center; every later ring is offset from this
            // point.
            grayEllipseGeometry.Center = new Point(150, 150);         
            this._centerPoint = grayEllipseGeometry.Center;

            // With SetScale's factor, the radius is always 130 drawing units for any nonzero
            // diameter: 0.2 × 260/(0.2 × 2) = 130. The borehole circle therefore spans 20 to 280
            // on each axis.
            grayEllipseGeometry.RadiusX = diameter * this._halfScale;
            grayEllipseGeometry.RadiusY = diameter * this._halfScale;
            // _diameterOuterY holds the diameter of the space the next ring or the gun must fit
            // in. DrawCircle and DrawGunCircle read it to work out how far an off-center item can
            // move.
            this._diameterOuterY = diameter;

            myPath.Data = grayEllipseGeometry;
            this.DrawingArea.Children.Add(myPath);
        }

        /// <summary>
        /// Method to draw circle based on the input parameter object position type
        /// </summary>
        /// <param name="positionedTubingSection">Tubing String Entity object from the list</param>
        /// <param name="fillBrush">Color is solid</param>
        private void DrawCircle(PositionedTubingSection positionedTubingSection, LinearGradientBrush fillBrush)
        {
            // Each section becomes two paths. The first is an outer disk filled with _penBrush,
            // which forms the wall. The second is an inner disk filled with the material or fluid
            // brush, which covers the middle of the first.
            var tubingSection = positionedTubingSection.TubingSection;

            Path borderWrap = new Path();
            borderWrap.Stroke = this._penBrush;
            borderWrap.StrokeThickness = 1;
            borderWrap.Fill = this._penBrush;

            Path filledSpace = new Path();
            filledSpace.Stroke = this._penBrush;
            filledSpace.StrokeThickness = 1;
            filledSpace.Fill = fillBrush;

            EllipseGeometry outerGeometry = new EllipseGeometry();
            EllipseGeometry innerGeometry = new EllipseGeometry();


            // Centralized sections, and sections wider than the borehole, stay on the current
            // center. A comparison with a NaN borehole diameter is false, so in that case only the
            // position type decides.
            if (positionedTubingSection.PositionType == TubingSectionPositionType.Centralized || tubingSection.GetOuterDiameter() > this.Operation.BoreholeDiameter)
            {
                outerGeometry.Center = this._centerPoint;
            }
            else
            {
                // Standoff is the gap, in model length units, between the section's outer wall and
                // the bottom of the enclosing space. For a Collar position the gap is the collar
                // OD minus the positioned section's outer diameter.
                double number = positionedTubingSection.StandOff;               
                if (positionedTubingSection.PositionType == TubingSectionPositionType.Collar)
                {
                    number = positionedTubingSection.CollarOD - positionedTubingSection.GetOuterDiameter();
                }

                // A negative or missing gap becomes zero, which places the section against the
                // enclosing wall.
                if (number < 0 || DataHelper.IsNaN(number))
                {
                    number = 0;
                }

                // remainigDiameter is the slack across the enclosing space. The gap is capped at
                // it, so the section can move at most to the opposite side.
                var outerDiameterOfTubing = tubingSection.GetOuterDiameter();
                var remainigDiameter = this._diameterOuterY - outerDiameterOfTubing;
                if (number > remainigDiameter)
                {
                    number = remainigDiameter;
                }

                // The section center is offset in Y from the current center. Slack × _halfScale
                // puts the section against the enclosing edge, then gap × _scale pulls it back.
                // Example: halfScale 650, scale 1300, slack 0.1 and gap 0.02 give 65 − 26 = 39, so
                // a center at 150 moves to 189. With radius 65 the edge is at 254, which is 26
                // units (0.02 × 1300) short of the borehole edge at 280.
                double point = remainigDiameter * this._halfScale;
                point -= number * this._scale;
                double outerradii = this._centerPoint.Y + point;
                this._tempCenterPoint = new Point(this._centerPoint.X, outerradii);

                outerGeometry.Center = this._tempCenterPoint;
                // The moved center becomes _centerPoint, so inner sections and the gun are offset
                // from this section rather than from the borehole.
                this._centerPoint = this._tempCenterPoint;
            }

            // A section wider than the borehole is clipped to the borehole circle but keeps its
            // wall width. Its inner diameter becomes the borehole diameter minus (OD − ID).
            // Example: borehole 0.2, OD 0.25 and ID 0.22 give an inner diameter of 0.17.
            if (tubingSection.GetOuterDiameter() > this.Operation.BoreholeDiameter)
            {
                var borderRim = tubingSection.GetOuterDiameter() - tubingSection.InnerDiameter;

                outerGeometry.RadiusX = this.Operation.BoreholeDiameter * this._halfScale;
                outerGeometry.RadiusY = this.Operation.BoreholeDiameter * this._halfScale;

                innerGeometry.RadiusX = (this.Operation.BoreholeDiameter * this._halfScale) - (borderRim * this._halfScale);
                innerGeometry.RadiusY = (this.Operation.BoreholeDiameter * this._halfScale) - (borderRim * this._halfScale);
                
                this._diameterOuterY = this.Operation.BoreholeDiameter - borderRim;

                
            }
            else
            {
                // Otherwise the ring uses the section's own outer and inner diameters, and its
                // inner diameter becomes the space the next section must fit in.
                outerGeometry.RadiusX = tubingSection.GetOuterDiameter() * this._halfScale;
                outerGeometry.RadiusY = tubingSection.GetOuterDiameter() * this._halfScale;

                innerGeometry.RadiusX = tubingSection.InnerDiameter * this._halfScale;
                innerGeometry.RadiusY = tubingSection.InnerDiameter * this._halfScale;
                this._diameterOuterY = tubingSection.InnerDiameter;
            }

            // A non-centralized section's inner circle uses _tempCenterPoint, which the offset
            // branch above sets to the same moved center as the outer circle.
            innerGeometry.Center = positionedTubingSection.PositionType == TubingSectionPositionType.Centralized ? this._centerPoint : this._tempCenterPoint;

            borderWrap.Data = outerGeometry;
            filledSpace.Data = innerGeometry;

            // The outer disk is added before the inner one, so the inner fill paints over its
            // middle and only the wall stays visible.
            this.DrawingArea.Children.Add(borderWrap);
            this.DrawingArea.Children.Add(filledSpace);
        }

        /// <summary>
        /// Draws circle with filed space for the gun
        /// </summary>
        /// <param name="gunDetail">The gun detail</param>
        private void DrawGunCircle(PerforationGun gunDetail)
        {
            // The gun is a black disk at its full diameter, with a white disk of 0.85 of that
            // diameter on top. This leaves a black rim 0.075 × diameter wide.
            Path blackPath = new Path();
            blackPath.Stroke = Brushes.Black;
            blackPath.StrokeThickness = 1;
            blackPath.Fill = Brushes.Black;

            Path whitePath = new Path();
            whitePath.Stroke = this._penBrush;
            whitePath.StrokeThickness = 1;
            whitePath.Fill = Brushes.White;

            ////Set black circle
            EllipseGeometry blackEllipseGeometry = new EllipseGeometry();
            var outerDiameter = gunDetail.Diameter;
            var innerDiameter = gunDetail.Diameter * 0.85;

            // A Centered gun sits on the center left by the innermost tubing ring; any other
            // position moves it within that ring's inner diameter.
            if (gunDetail.PositionType == GunPositionType.Centered)
            {
                blackEllipseGeometry.Center = this._centerPoint;
            }
            else
            {
                // The standoff is first capped at the slack between the gun and the enclosing
                // inner diameter, then NaN or negative values become zero. With a negative slack
                // the result is therefore zero.
                double point = gunDetail.StandOff;
                var outerTubingDiameter = outerDiameter;
                var remainigDiameter = this._diameterOuterY - outerTubingDiameter;

                if (point > remainigDiameter)
                {
                    point = remainigDiameter;
                }

                if (double.IsNaN(point) || point < 0)
                {
                    point = 0;
                }

                // This uses the same offset rule as DrawCircle, but Top moves the center toward
                // larger Y and any other non-centered type mirrors it toward smaller Y. Example:
                // slack 0.05, standoff 0.01, halfScale 650 and scale 1300 give 32.5 − 13 = 19.5
                // units.
                double number = remainigDiameter * this._halfScale;
                number -= point * this._scale;
                double outerradii = gunDetail.PositionType == GunPositionType.Top ? this._centerPoint.Y + number : this._centerPoint.Y - number;
                this._tempCenterPoint = new Point(this._centerPoint.X, outerradii);

                blackEllipseGeometry.Center = this._tempCenterPoint;
                // The gun's center replaces _centerPoint, and the white circle and the phasing
                // lines use it.
                this._centerPoint = this._tempCenterPoint;
            }

            blackEllipseGeometry.RadiusX = outerDiameter * this._halfScale;
            blackEllipseGeometry.RadiusY = outerDiameter * this._halfScale;

            ////Set white circle
            EllipseGeometry whiteEllipseGeometry = new EllipseGeometry();
            whiteEllipseGeometry.Center = gunDetail.PositionType == GunPositionType.Centered ? this._centerPoint : this._tempCenterPoint;
            whiteEllipseGeometry.RadiusX = innerDiameter * this._halfScale;
            whiteEllipseGeometry.RadiusY = innerDiameter * this._halfScale;


            blackPath.Data = blackEllipseGeometry;
            whitePath.Data = whiteEllipseGeometry;
            // OffsetAngle is converted from radians to degrees. The phasing lines are added to the
            // panel before the two disks, so the disks paint over any part of a line inside the
            // gun edge.
            this.DrawPerforationPhasing(gunDetail.PhaseAngleType, blackEllipseGeometry, gunDetail.OffsetAngle * 180.0 / Math.PI);

            this.DrawingArea.Children.Add(blackPath);
            this.DrawingArea.Children.Add(whitePath);
        }

        /// <summary>
        /// Draws the perforation phasing lines on gun.
        /// </summary>
        /// <param name="phaseAngle">The phase angle.</param>
        /// <param name="grayEllipseGeometry">The gray ellipse geometry.</param>
        /// <param name="offsetAngle">The angle to rotate the phase.</param>
        private void DrawPerforationPhasing(GunPhaseAngleType phaseAngle, EllipseGeometry grayEllipseGeometry, double offsetAngle)
        {
            // phaseMap lists each phase type's shot angles in degrees, and the offset rotates
            // every one. Example: the p90 entry (0, 90, 180, 270) with a 30° offset gives 30, 120,
            // 210, 300. A phase type missing from phaseMap makes this lookup throw
            // KeyNotFoundException.
            List<double> phases = phaseMap[phaseAngle].Select(phase => phase + offsetAngle).ToList();

            this.DrawPerforatingLinesPhasing(grayEllipseGeometry, phases);
        }

        /// <summary>
        /// Draws the perforating lines.
        /// </summary>
        /// <param name="grayEllipseGeometry">The gray ellipse geometry.</param>
        /// <param name="phases">The phases.</param>
        private void DrawPerforatingLinesPhasing(EllipseGeometry grayEllipseGeometry, List<double> phases)
        {
            foreach (var phase in phases)
            {
                // Phases run clockwise from the top of the gun in screen coordinates. 90 − phase
                // turns a phase into a standard math angle, and the Y term is subtracted because
                // screen Y grows downward. Example: phase 0 gives (cx, cy − r) and phase 90 gives
                // (cx + r, cy).
                double angle = ((90 - phase) / 180) * Math.PI;

                var outerDiameter = grayEllipseGeometry.RadiusY;
                // Each mark runs from the gun's radius to 10 drawing units beyond it, a fixed
                // length whatever the scale.
                var innerDiameter = outerDiameter + 10;

                LineGeometry lineGeometry = new LineGeometry();
                lineGeometry.StartPoint = new Point(grayEllipseGeometry.Center.X + (outerDiameter * Math.Cos(angle)), grayEllipseGeometry.Center.Y - (outerDiameter * Math.Sin(angle)));
                lineGeometry.EndPoint = new Point(grayEllipseGeometry.Center.X + (innerDiameter * Math.Cos(angle)), grayEllipseGeometry.Center.Y - (innerDiameter * Math.Sin(angle)));
                Path gunPorationPath = new Path();
                gunPorationPath.Stroke = Brushes.Red;
                gunPorationPath.StrokeThickness = 3;
                gunPorationPath.Data = lineGeometry;
                gunPorationPath.StrokeEndLineCap = PenLineCap.Round;

                this.DrawingArea.Children.Add(gunPorationPath);
            }
        }
        #endregion Draw

        /// <summary>
        /// Method to calculate scale
        /// </summary>
        /// <param name="inputValue">Diameter</param>
        private void SetScale(double inputValue)
        {
            // A zero diameter sets both factors to zero, so every radius collapses to a point
            // rather than dividing by zero. Otherwise _halfScale turns a diameter into a radius
            // such that the given diameter spans 260 units. Example: 0.2 gives 650.
            if (inputValue.Equals(0.0))
            {
                this._halfScale = 0;
            }
            else
            {
                this._halfScale = 260 / (inputValue * 2);
            }

            // _scale turns a length such as a standoff into drawing units at full size. It is
            // twice _halfScale because a diameter maps to a radius, which is half size. Example:
            // diameter 0.2 gives 1300.
            this._scale = 2 * this._halfScale;
        }

        /// <summary>
        /// Get the annulus material of the section
        /// </summary>
        /// <param name="tubingSection">Tubing Section</param>
        /// <returns>Annulus material type</returns>
        private AnnulusMaterialType SetSectionAnnulusMaterial(TubingSection tubingSection)
        {
            // When the section's well string is not valid tubing, Cement is returned if the cement
            // top is less than or equal to the perforation depth; otherwise the section's stored
            // annulus material is used. Example: cement top 1500 and perforation depth 2000 give
            // Cement, while cement top 2500 gives the stored material.
            if (!tubingSection.WellString.IsValidTubing)
            {
                var cementTop = tubingSection.CementTop;
                return cementTop <= this.Operation.PerforationDepth ? AnnulusMaterialType.Cement : tubingSection.AnnulusMaterialType;
            }
            else
            {
                return tubingSection.AnnulusMaterialType;
            }
        }

        /// <summary>
        /// Event to allow redraw wellbore component when IsEnabled of perforation depth is changed
        /// </summary>
        /// <param name="sender"> Object sending the event</param>
        /// <param name="e"> Arguments of the event</param>
        private void OnPerforationDepthChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Redraws unconditionally, whatever changed.
            this.DrawBoreholeAndTubulars();
        }

        /// <summary>
        /// List of properties to monitor for propagation.
        /// Note: Should be unique
        /// </summary>
        private static List<string> _tubingSectionProps = new List<string>
        {
            Expressions.GetPropertyName<TubingSection, double>(m => m.BoreholeDiameter),
            Expressions.GetPropertyName<TubingSection, double>(m => m.InnerDiameter),
            Expressions.GetPropertyName<TubingSection, double>(m => m.WallThickness),
            Expressions.GetPropertyName<TubingSection, AnnulusMaterialType>(m => m.AnnulusMaterialType),
            Expressions.GetPropertyName<TubingSection, double>(m => m.CementTop),
            Expressions.GetPropertyName<PositionedTubingSection, double>(m => m.CollarOD),
            Expressions.GetPropertyName<PositionedTubingSection, double>(m => m.StandOff),
            Expressions.GetPropertyName<PositionedTubingSection, TubingSectionPositionType>(m => m.PositionType),
        };
    }
}

/*
 * Draws a pipe cross-section in WPF and provides a view model for one deviation survey point.
 * CoatingSketch redraws itself from PlotLayers whenever any of its dependency properties, the
 * CoatingProperties collection, or the data of any coating item changes. Each redraw clears the
 * grid and adds, in this order, a top band of water or air, one filled ring per coating layer, and
 * then the pipe ellipses. The ring sizes come from the control's actual size, not from the layer
 * thicknesses; real thicknesses are used only to place the band's lower edge from BurialDepth.
 * DeviationSurveyViewModel forwards domain change notifications, exposes depth through the owning
 * flowline, and checks Elevation and Depth against a range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Ocean.UI.WellboreSchematic;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using ValidationRule = Velroren.Production.Engineering.Model.StandardDomain.ValidationRule;

namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// Interaction logic for CoatingSketch.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class CoatingSketch : UserControl, IDisposable
    {
        public CoatingSketch()
        {
            InitializeComponent();

            #region attach to coatingproperty

            // At construction time DataContext is normally not set yet, so this hook-up often does
            // nothing. Later collections are hooked when the CoatingProperties property changes.
            if (DataContext != null)
            {
                if (actualLayersDiameterList == null)
                {
                    actualLayersDiameterList = new List<Double>();
                }

                foreach (var coatingPropertyItem in CoatingProperties)
                {
                    coatingPropertyItem.Data.Changed += coatingProperty_Changed;
                }

                // Hooking the collection as well as each item means additions and removals both
                // redraw and keep the item-level hooks up to date.
                CoatingProperties.CollectionChanged += CoatingProperties_CollectionChanged;
            }
            #endregion
        }

        /// <summary>
        /// Any change to one layer's data redraws the whole sketch. The event arguments are not
        /// inspected, so every property change counts.
        /// </summary>
        private void coatingProperty_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            PlotLayers();
        }

        #region attach to propertyCollection
        /// <summary>
        /// Keeps the item-level Changed subscriptions in step with the collection, then redraws,
        /// because the number of rings and their colors depend on the item count.
        /// </summary>
        private void CoatingProperties_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is filled for additions and replacements. Entries that are not
            // DomainObjectGridItem<CoatingHeatTransfer> fail the `as` cast and are skipped.
            if(null != e.NewItems && e.NewItems.Count>0)
            {
                foreach (object item in e.NewItems)
                {
                     DomainObjectGridItem<CoatingHeatTransfer> newCoatingProperty = item as DomainObjectGridItem<CoatingHeatTransfer>;
                     if (null != newCoatingProperty)
                     {
                         newCoatingProperty.Data.Changed += coatingProperty_Changed;
                     }
                }
            }
            // Detaching removed items stops layers that have left the collection from redrawing
            // this control.
            if (null != e.OldItems && e.OldItems.Count > 0)
            {
                foreach (object item in e.OldItems)
                {
                    DomainObjectGridItem<CoatingHeatTransfer> oldCoatingProperty = item as DomainObjectGridItem<CoatingHeatTransfer>;
                    if (null != oldCoatingProperty)
                    {
                        oldCoatingProperty.Data.Changed -= coatingProperty_Changed;
                    }
                }
            }
            PlotLayers();

        }
        #endregion

        /// <summary>
        /// Every dependency property of the control registers this one callback, so any bound value
        /// change leads to a full redraw.
        /// </summary>
        private static void OnCoatingSketchPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sketch = (CoatingSketch)d;
            if (e.Property == CoatingPropertIImplESProperty)
            {
                // The old collection is detached before the new one is attached, so a replaced
                // collection no longer triggers redraws on this control.
                sketch.HookCoatingProperties(e.OldValue as GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer>>, false);
                sketch.HookCoatingProperties(e.NewValue as GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer>>, true);
            }
            sketch.PlotLayers();
        }

        /// <summary>
        /// Attaches or detaches the collection and item handlers for one collection. A null
        /// collection is ignored, and items with no Data are skipped.
        /// </summary>
        private void HookCoatingProperties(GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer>> items, bool attach)
        {
            if (items == null) return;
            // Each handler is removed before it is added, so calling this twice with attach true
            // still leaves a single subscription. Removing a handler that was never added does
            // nothing.
            items.CollectionChanged -= CoatingProperties_CollectionChanged;
            if (attach) items.CollectionChanged += CoatingProperties_CollectionChanged;
            foreach (var item in items)
            {
                if (item == null || item.Data == null) continue;
                item.Data.Changed -= coatingProperty_Changed;
                if (attach) item.Data.Changed += coatingProperty_Changed;
            }
        }

        /// <summary>
        /// This is the first draw that has real sizes, because ActualWidth and ActualHeight are
        /// zero before layout, and every diameter in PlotLayers scales with them.
        /// </summary>
        private void sketchGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                sketchGrid.MinWidth = 200;
                sketchGrid.MinHeight = 200;
                sketchGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
                sketchGrid.VerticalAlignment = VerticalAlignment.Stretch;
                PlotLayers();
            }
        }

        /// <summary>
        /// Ring palette. RefreshLayers cycles through it so that the innermost ring always takes
        /// the first entry.
        /// </summary>
        private static readonly List<string> origColorList = new List<string> { "FFCFC56F" /*yellow*/, "FF956FCF" /*blue*/, "FFB9CF6F" /*green*/, "FF6FA7CF" /*sky*/,"FFFF80FF" /*Magenta*/  };


        /// <summary>
        /// Each control indexes its own copy of the static palette.
        /// </summary>
        private readonly List<string> colorList = new List<string>(origColorList);


        private static readonly Color airColor = Color.FromRgb(171, 229, 255);

        /// <summary>
        /// Vertical fill for the band: solid from the top to 80 percent of its height, then fading
        /// to white at its lower edge.
        /// </summary>
        private static readonly LinearGradientBrush airGradientBrush = new LinearGradientBrush()
                {
                    StartPoint = new Point(0.5, 0.0), EndPoint = new Point(0.5, 1.0),
                    GradientStops = new GradientStopCollection()
                    {
                        new GradientStop(airColor, 0.0), new GradientStop(airColor, 0.8), new GradientStop(Colors.White, 1.0)
                    }
                };

        /// <summary>
        /// Dark radial fill for the bore. Its gradient origin lies beyond the right edge of the
        /// ellipse, so the shading is not centered.
        /// </summary>
        private static readonly RadialGradientBrush inBrush = new RadialGradientBrush()
        {
            GradientOrigin = new Point(1.5, 0.5),
            Center = new Point(0.7, 0.5),
            RadiusY = 0.7, RadiusX = 0.7,
            GradientStops = new GradientStopCollection()
                    {
                        new GradientStop(UI.Utilities.GetColorFromHex("#FF272727"), 0.0),
                        new GradientStop(UI.Utilities.GetColorFromHex("#FF272727"), 0.103),
                        new GradientStop(UI.Utilities.GetColorFromHex("#FF2F2F2F"), 0.263),
                        new GradientStop(UI.Utilities.GetColorFromHex("#FF414141"), 0.448),
                        new GradientStop(UI.Utilities.GetColorFromHex("#FFB5B5B5"), 0.797),
                        new GradientStop(UI.Utilities.GetColorFromHex("#FFB6B6B6"), 1.0)
                    }
        };


        #region Dependency Properties

         public static readonly DependencyProperty BurialDepthProperty = DependencyProperty.Register("BurialDepth", typeof(double), typeof(CoatingSketch), new PropertyMetadata(double.NaN, OnCoatingSketchPropertyChanged));

         public static readonly DependencyProperty AmbientFluidTypeProperty = DependencyProperty.Register("AmbientFluidType", typeof(AmbientFluidType), typeof(CoatingSketch), new PropertyMetadata(AmbientFluidType.Air, OnCoatingSketchPropertyChanged));

         public static readonly DependencyProperty OuterDiameterProperty = DependencyProperty.Register("OuterDiameter", typeof(double), typeof(CoatingSketch), new PropertyMetadata(0.0, OnCoatingSketchPropertyChanged));

         public static readonly DependencyProperty InnerDiameterProperty = DependencyProperty.Register("InnerDiameter", typeof(double), typeof(CoatingSketch), new PropertyMetadata(0.0, OnCoatingSketchPropertyChanged));

         public static readonly DependencyProperty AnnulusFlowProperty = DependencyProperty.Register("AnnulusFlow", typeof(Boolean), typeof(CoatingSketch), new PropertyMetadata(false, OnCoatingSketchPropertyChanged));

         public static readonly DependencyProperty OuterPipeOutsideDiameterProperty = DependencyProperty.Register("OuterPipeOutsideDiameter", typeof(double), typeof(CoatingSketch), new PropertyMetadata(0.0, OnCoatingSketchPropertyChanged));

         public static readonly DependencyProperty OuterPipeInsideDiameterProperty = DependencyProperty.Register("OuterPipeInsideDiameter", typeof(double), typeof(CoatingSketch), new PropertyMetadata(0.0, OnCoatingSketchPropertyChanged));

        /// <summary>
        /// Registered under the name "CoatingProperties", which is the name XAML bindings use. The
        /// CLR wrapper below reads and writes through this field.
        /// </summary>
        public static readonly DependencyProperty CoatingPropertIImplESProperty = DependencyProperty.Register("CoatingProperties", typeof(GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer >>), typeof(CoatingSketch), new PropertyMetadata(null, OnCoatingSketchPropertyChanged));

         public static readonly DependencyProperty SketchWidthProperty = DependencyProperty.Register("SketchWidth", typeof(double), typeof(CoatingSketch), new PropertyMetadata(300.0, OnCoatingSketchPropertyChanged));

         public static readonly DependencyProperty SketchHeightProperty = DependencyProperty.Register("SketchHeight", typeof(double), typeof(CoatingSketch), new PropertyMetadata(200.0, OnCoatingSketchPropertyChanged));



        #endregion

        #region Properties

         public double OuterDiameter
         {
             get { return (double) GetValue(OuterDiameterProperty); }
             set { SetValue(OuterDiameterProperty, value); }
         }

         public double InnerDiameter
         {
             get { return (double) GetValue(InnerDiameterProperty); }
             set { SetValue(InnerDiameterProperty, value); }
         }

         public Boolean AnnulusFlow
         {
             get { return (Boolean)GetValue(AnnulusFlowProperty); }
             set { SetValue(AnnulusFlowProperty, value); }
         }

         public double OuterPipeOutsideDiameter
         {
             get { return (double) GetValue(OuterPipeOutsideDiameterProperty); }
             set { SetValue(OuterPipeOutsideDiameterProperty, value); }
         }

         public double OuterPipeInsideDiameter
         {
             get { return (double) GetValue(OuterPipeInsideDiameterProperty); }
             set { SetValue(OuterPipeInsideDiameterProperty, value); }
         }

        /// <summary>
        /// Current CoatingProperties
        /// </summary>
         public GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer>> CoatingProperties
         {
             get { return (GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer>>)GetValue(CoatingPropertIImplESProperty); }
             set {SetValue(CoatingPropertIImplESProperty, value); }
         }

        /// <summary>
        /// Current Burial Depth
        /// </summary>
         public double BurialDepth
         {
             get { return (double)GetValue(BurialDepthProperty); }
             set { SetValue(BurialDepthProperty, value); }
         }

        /// <summary>
        /// Current Ambient Fluid Type
        /// </summary>
         public AmbientFluidType AmbientFluidType
         {
             get { return (AmbientFluidType)GetValue(AmbientFluidTypeProperty); }
             set { SetValue(AmbientFluidTypeProperty, value); }
         }

        #endregion

        #region Plotting

        /// <summary>
        /// Screen diameters of the coating rings. PlotLayers clears this list and refills it from
        /// outermost to innermost on each draw, then RefreshLayers sorts it ascending in place.
        /// </summary>
        private List<Double> actualLayersDiameterList = new List<Double>();

        /// <summary>
        /// Plot Coating with ground and air sketch 
        /// </summary>
        public void PlotLayers()
        {
            // While the control is not visible, nothing is drawn or cleared.
            if (Visibility != Visibility.Visible) return;

            // The sketch is rebuilt from scratch each time, so old shapes never pile up.
            sketchGrid.Children.Clear();

            double ratio = 0.7;

            // Pipe sizes are fixed fractions of the smaller side. For a 400 by 400 control, the
            // bore is 0.7 * 0.4 * 400 = 112 and the pipe wall ellipse is 0.7 * 0.65 * 400 = 182.
            double innerPipeDiameter = ratio * 0.4 * Math.Min(ActualHeight, ActualWidth);

            double outerPresureLayerDiameter = ratio * 0.65 * Math.Min(ActualHeight, ActualWidth);

            double outerMostLayerDiameter = outerPresureLayerDiameter;

            actualLayersDiameterList.Clear();

            #region Calculate and Generate Actual Diameter Of Every Layer
            if (null != CoatingProperties && CoatingProperties.Count>0)
            {
                var layersCount = GetGoodLayers();

                // Every valid layer gets the same share of the space between the pipe ellipse and
                // 0.7 * 0.9 * ActualHeight. At 400 by 400 with two layers this is (252 - 182) / 2
                // = 35, giving diameters of 252 and 217.
                double layerThicknessAutoDeterminate = ((ratio * 0.9 * ActualHeight) - (outerPresureLayerDiameter)) / (layersCount.Count());

                double lastLayerDiameter = ratio * 0.9 * ActualHeight;

                // The step is capped at a tenth of the smaller side. With one layer at 400 by 400,
                // 70 exceeds 40, so the step becomes 40 and the single ring has a diameter of 182
                // + 40 = 222. If every item has NaN thickness, the count is zero, the cap leaves
                // the start at 182, and the loop adds no ring.
                if (layerThicknessAutoDeterminate > 0.1 * Math.Min(ActualHeight, ActualWidth))
                {
                    layerThicknessAutoDeterminate = 0.1 * Math.Min(ActualHeight, ActualWidth);
                    lastLayerDiameter = outerPresureLayerDiameter + layerThicknessAutoDeterminate * (layersCount.Count());
                }

                // One diameter is added per valid layer, from the largest down. The real Thickness
                // values only decide which layers count, not how wide they are drawn.
                for (int i = layersCount.Count() - 1; i >= 0; i--)
                {
                    if (!(Double.IsNaN(layersCount.ElementAt(i).Data.Thickness))) 
                    {
                        actualLayersDiameterList.Add(lastLayerDiameter);
                        lastLayerDiameter -= layerThicknessAutoDeterminate;
                    }
                }


                // The list was filled outermost first, so its first entry is the largest ring.
                // That ring is the drawn size that BurialDepth is scaled against.
                if (actualLayersDiameterList.Count > 0)
                {
                    outerMostLayerDiameter = actualLayersDiameterList.FirstOrDefault();
                }
            }
            #endregion

            #region Generate Ground/Air
            // The band is top-aligned, so it runs from the top of the grid down to the surface
            // line. Its height starts at zero, which means no band is shown.
            var layerWater = new Rectangle
            {
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Height = 0,
                Fill = (AmbientFluidType == AmbientFluidType.Water) ? MaterialBrushes.Water : airGradientBrush
            };

            sketchGrid.Background = MaterialBrushes.Cement;
            sketchGrid.Background = MaterialBrushes.Gravel;

            // Scales the real burial depth by (drawn outermost diameter / real total outer
            // diameter) and measures it upward from the pipe center at half the height. Example:
            // height 400, drawn diameter 252, real total 0.5 and burial 0.2 give 200 - 0.2 * 504 =
            // 99.2.
            double height = -1 * BurialDepth * outerMostLayerDiameter / TotalOuterDiameter() + 0.5 * ActualHeight;

            // A NaN depth, or a result below the bottom edge, fills the whole height. A negative
            // result, such as burial 0.4 in the example above (200 - 201.6), leaves the band at
            // zero height.
            if (Double.IsNaN(BurialDepth) || height > ActualHeight)
            {
                layerWater.Height = ActualHeight;
            }
            else 
                if (height >= 0 && height <= ActualHeight)
            {
                layerWater.Height = height;
            }

            sketchGrid.Children.Add(layerWater);
            #endregion

            #region  Generate Inner/Outer Diameter
            // The bore ellipse has no alignment set; with an explicit size and the default Stretch
            // alignment, the grid centers it, and all other ellipses are centered the same way.
            var inLayer = new Ellipse
            {
                Fill = inBrush,
                StrokeThickness = 2,
                Stroke = new SolidColorBrush(Colors.DarkGray),
                Height = innerPipeDiameter,
                Width = innerPipeDiameter
            };

            // The gradient stops are tied to the ratio of the bore to the pipe ellipse, 112 / 182
            // ≈ 0.615 at any size. This places a light ring at the bore edge, with darker stops
            // near 0.554 and 0.677.
            var outLayer = new Ellipse
            {
                Fill = new RadialGradientBrush(){GradientStops = new GradientStopCollection() { new GradientStop(Colors.White, 0), new GradientStop(UI.Utilities.GetColorFromHex("FFBCBCBC"), 0.9*(innerPipeDiameter / outerPresureLayerDiameter)), new GradientStop(UI.Utilities.GetColorFromHex("FFFEFEFE"), 1*(innerPipeDiameter / outerPresureLayerDiameter)), new GradientStop(UI.Utilities.GetColorFromHex("FFBCBCBC"), 1.1 * (innerPipeDiameter / outerPresureLayerDiameter)), new GradientStop(UI.Utilities.GetColorFromHex("FFBCBCBC"), 0.92), new GradientStop(Colors.White, 1)}},
                StrokeThickness = 2,
                Stroke = new SolidColorBrush(Colors.DarkGray),
                Height = outerPresureLayerDiameter,
                Width = outerPresureLayerDiameter
            };
            #endregion
            #region Refresh Layers

            // The coating rings are added before the pipe ellipses. Because grid children draw in
            // the order they are added, the pipe is painted over the inner part of the rings.
            RefreshLayers(actualLayersDiameterList);
            #endregion

            #region Add All to Sketch Grid
            // The pipe wall ellipse is added before the bore, so the bore is drawn on top of it.
            sketchGrid.Children.Add(outLayer);
            sketchGrid.Children.Add(inLayer);
            #endregion
        }

        /// <summary>
        /// Validate, cast and sort layers
        /// </summary>
        /// <returns></returns>
        private IEnumerable<DomainObjectGridItem<CoatingHeatTransfer>> GetGoodLayers()
        {
            if (null != CoatingProperties && CoatingProperties.Count >= 1)
            {
                return CoatingProperties.Where(x => null != x && x.Data != null && !Double.IsNaN(x.Data.Thickness));
            }
            return CoatingProperties;
        }
        /// <summary>
        /// Returns the real outside diameter including coatings: the outer pipe's outside diameter
        /// when AnnulusFlow is set, otherwise OuterDiameter, plus twice the summed thicknesses. For
        /// example, 0.3 plus layers of 0.05 and 0.02 gives 0.44.
        /// </summary>
        private double TotalOuterDiameter()
        {
            double pipeOuterDiameterValue = AnnulusFlow ? OuterPipeOutsideDiameter : OuterDiameter;

            var goodLayers = GetGoodLayers();
            if (goodLayers != null && goodLayers.Any())
            {
                return pipeOuterDiameterValue + 2 * goodLayers.Sum(x => x.Data.Thickness);
            }

            return pipeOuterDiameterValue;
        }


        /// <summary>
        /// Refresh Layers ,Using a list of calculated layers, and Valid Layers
        /// </summary>
        /// <param name="diametersList"> List of Calculated Layers </param>
        private void RefreshLayers(List<Double> diametersList)
        {
            var goodLayers = GetGoodLayers();

            if (diametersList == null || diametersList.Count < 1 ||
                goodLayers == null || !goodLayers.Any()) return;

            // The color index starts at (count - 1) mod the palette size, so after stepping down
            // once per ring the innermost ring lands on index 0. With five colors: 3 layers start
            // at 2; 5 layers give -1, which becomes 4; 6 layers start at 0 and then wrap to 4.
            int colorIndex = goodLayers.Count() % colorList.Count - 1;

            if (colorIndex < 0) colorIndex = colorList.Count - 1;

            diametersList.Sort();

            // Rings are drawn from largest to smallest so each smaller ellipse covers the middle
            // of the larger one and only an outer band stays visible. The stroke is the fill color
            // with each channel lowered by 80, floored at 0.
            for (int i = diametersList.Count - 1; i >= 0; i--)
            {
                var colorLayer = new Ellipse
                {
                    Fill = new SolidColorBrush(UI.Utilities.GetColorFromHex(colorList[colorIndex])),
                    StrokeThickness = 1,
                    Stroke = new SolidColorBrush(Color.FromRgb((byte)Math.Max(UI.Utilities.GetColorFromHex(colorList[colorIndex]).R - 80, 0), (byte)Math.Max(UI.Utilities.GetColorFromHex(colorList[colorIndex]).G - 80, 0), (byte)Math.Max(UI.Utilities.GetColorFromHex(colorList[colorIndex]).B - 80, 0))),
                    Height = diametersList[i],
                    Width = diametersList[i]
                };
                // Steps to the previous palette entry, wrapping from 0 back to the last entry.
                colorIndex = (colorIndex > 0) ? colorIndex - 1 : colorList.Count - 1;
                sketchGrid.Children.Add(colorLayer);
            }
        }


        #endregion 

        #region Dispose

        /// <summary>
        /// Removes the item and collection handlers that HookCoatingProperties or the collection
        /// handler added to the current collection, so that collection no longer calls back into
        /// this control.
        /// </summary>
        public void Dispose()
        {
            #region coatingproperty detach
            // This only detaches from the collection that is current now. An earlier, replaced
            // collection was detached when it was replaced.
            if (CoatingProperties == null)
            {
                return;
            }

            foreach (var coatingPropertyitem in CoatingProperties)
            {
                coatingPropertyitem.Data.Changed -= coatingProperty_Changed;
            }

            CoatingProperties.CollectionChanged -= CoatingProperties_CollectionChanged;
            #endregion
             
        }

        #endregion
    }

    /// <summary>
    /// Validation view model for a deviation survey point
    /// </summary>
    public class DeviationSurveyViewModel : DomainObjectPropertyBagViewModel<BasicDeviationSurvey>
    {

            /// <summary>
            /// Initializes a new instance of the <see cref="DeviationSurveyViewModel"/> class.
            /// </summary>
            /// <param name="survey">Domain object</param>
            public DeviationSurveyViewModel(BasicDeviationSurvey survey)
                : base(survey)
            {
                // Without a data source, no change subscription is registered and this view model
                // raises no forwarded notifications.
                if (DataSource != null)
                {
                    RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
                }
            }

            /// <summary>
            /// Raises PropertyChanged once for each property name the domain object reports, so
            /// bindings on same-named view-model properties refresh.
            /// </summary>
            private void DataSource_Changed(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
            {
                foreach (string name in e.PropertyNames)
                {
                    OnPropertyChanged(name);
                }
            }

        /// <summary>
        /// Gets the index of the deviation survey point
        /// </summary>
        public int SurveyIndex
        {
            // Position of this point in the flowline's sorted survey list. It returns -1 when the
            // point has no flowline. The cast throws if the data source is not a DeviationSurvey.
            get
            {
                if (DataSource != null && DataSource.Flowline != null)
                {
                    return DataSource.Flowline.GetSortedDeviationSurvey(false).IndexOf((DeviationSurvey)DataSource);
                }

                return -1;
            }
        }

        /// <summary>
        /// Gets or sets the depth.
        /// </summary>
        /// <value>
        /// The depth.
        /// </value>
        public double Depth
        {
            get
            {
                // Depth is not stored. It is computed from the point's elevation by the flowline,
                // and it is NaN when there is no data source or no flowline.
                if (DataSource == null || DataSource.Flowline == null)
                {
                    return double.NaN;
                }

                return DataSource.Flowline.GetDepth(((DeviationSurvey)DataSource).Elevation);
            }
            set
            {
                // The flowline performs the write. With no data source or no flowline, the value
                // is dropped and no change is raised.
                if (DataSource != null && DataSource.Flowline != null)
                {
                    DataSource.Flowline.SetDepth((DeviationSurvey)DataSource, value);
                    OnPropertyChanged("Depth");
                }
            }
        }

        /// <summary>
        /// Method to override to implement the property validation rules to apply to the DataSource
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        /// <returns>Validation error</returns>
            protected override string GetPropertyError(string propertyName)
            {
                // if no data source return empty string
                if (DataSource == null)
                {
                    return string.Empty;
                }

                // Only Elevation and Depth get the range rule here; any other property goes
                // straight to the base validation.
                bool isElevationProperty = propertyName == "Elevation";
                bool isDepthProperty = propertyName == "Depth";

                if (isElevationProperty || isDepthProperty)
                {
                    var survey = this.DataSource as BasicDeviationSurvey;
                    if (survey != null)
                    {
                        var flowline = survey.Flowline;
                        ValidationRule rule = new ValidationRule();
                        rule.Required = true;
                        rule.UnitMeasurement = propertyName;

                        // Depth is checked as the negated elevation, so both properties test the
                        // same elevation range, just with the sign flipped.
                        int multiplyFactor = isElevationProperty ? 1 : -1;

                        double value = multiplyFactor * survey.Elevation;

                        // For Elevation the bounds are -10994 to 304800, or 0 to 304800 for a
                        // riser. For Depth they are -304800 to 10994, or -304800 to 0 for a riser,
                        // applied to -Elevation.
                        double deflLimit = multiplyFactor * (flowline != null && flowline.ShowAsRiser ? 0 : -10994.0);
                        int depthLimit = multiplyFactor * 304800;

                        // For Depth the negation reverses the order of the two limits, which is
                        // why they are assigned to the opposite bounds.
                        if (isElevationProperty)
                        {
                            rule.GreaterThanOrEqualTo = deflLimit;
                            rule.LessThanOrEqualTo = depthLimit;
                        }
                        else
                        {
                            rule.LessThanOrEqualTo = deflLimit;
                            rule.GreaterThanOrEqualTo = depthLimit;
                        }

                        // The checked value is taken from the survey's Elevation, not from the
                        // Depth getter.
                        ValidationIssue issue = this.DataSource.ValidatePropertyWithRule(propertyName, rule, null, null, true, value);

                        if (issue != null)
                        {
                            // The helper is called on the issue before its Message is returned.
                            ValidationIssueMessageHelper.FormatValidationMessage(issue);

                            return issue.Message;
                        }
                    }
                }

                // Any property that is not Elevation or Depth, or that passed the range rule,
                // falls back to the base class validation.
                return base.GetPropertyError(propertyName);
            }

    }
}

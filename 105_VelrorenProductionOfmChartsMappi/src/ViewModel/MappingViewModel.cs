// Written for this build: the first commit's map is built around this view model (the data
// context of its view and editor, the parent of its layers) but no part holds it. Only the members
// that its callers use.
using System;
using System.Data.Spatial;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.View;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    /// <summary>
    /// The map over its OfmMappingModel: its layers (one view model per layer model), the
    /// coordinates it shows wells in (longitude and latitude on the geographic map, else the
    /// workspace's X and Y divided by XYFactor), the figure being drawn, and the ranges that all
    /// maps share when a layer synchronizes them.
    /// </summary>
    public class MappingViewModel : GraphViewModelBase, IDrawingViewModel
    {
        /// <summary>The largest coordinate the map's plane holds (a latitude stays below 85).</summary>
        private const double LargestMapCoordinate = 80;

        private static double syncSizeByMin = double.NaN;
        private static double syncSizeByMax = double.NaN;
        private static double syncColorByMin = double.NaN;
        private static double syncColorByMax = double.NaN;

        private ChartDrawing drawMode;
        private bool canUseGeoMap;
        private bool isLocked;
        private double xyFactor = 1;

        public MappingViewModel(OfmMappingModel model, OfmViewModelFactory factory)
            : base(model)
        {
            MappingModel = model;
            CrossHairViewModel = new CrossHairViewModel(model.CrossHair);
            LegendViewModel = new LegendViewModel(model.Legend);
            ChartTextCollectionViewModel = new ChartTextCollectionViewModel(model.TextBoxList, true);
            CalculatedVariableTextCollectionViewModel = new CalculatedVariableTextCollectionViewModel(model.CalculatedTextList);
            ChartImageCollectionViewModel = new ChartImageCollectionViewModel(model.ImageList);
            ChartTableCollectionViewModel = new ChartTableCollectionViewModel(model.ChartTableList);
            Layers = new GeoSeriesCollectionViewModel(factory, model.Layers, this);
            EditorViewModel = new MappingEditorViewModel(this);
            CrossHairViewModel.PropertyChanged += (sender, e) => OnPropertyChanged(e.PropertyName);
        }

        public OfmMappingModel MappingModel { get; }

        /// <summary>The view showing the map (set by the view when it takes this view model).</summary>
        public MappingView View { get; set; }

        public GeoSeriesCollectionViewModel Layers { get; }

        public MappingEditorViewModel EditorViewModel { get; }

        public CrossHairViewModel CrossHairViewModel { get; }

        /// <summary>Whether the cross hair shows (its changes are raised here too).</summary>
        public bool IsVisible => CrossHairViewModel.IsVisible;

        public bool IsLegendVisible
        {
            get => MappingModel.IsLegendVisible;
            set
            {
                MappingModel.IsLegendVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Whether every well of the filter has a longitude and latitude.</summary>
        public bool CanUseGeoMap
        {
            get => canUseGeoMap;
            set
            {
                canUseGeoMap = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Wells at their longitude and latitude on map imagery, else at their X and Y.</summary>
        public bool UseGeoMap
        {
            get => MappingModel.UseGeoMap;
            set
            {
                MappingModel.UseGeoMap = value;
                SetXyFactor();
                OnPropertyChanged();
            }
        }

        public bool HasLoadedGeoMap
        {
            get => MappingModel.HasLoadedGeoMap;
            set => MappingModel.HasLoadedGeoMap = value;
        }

        public bool OnlyOpenOneLayer
        {
            get => MappingModel.OnlyOpenOneLayer;
            set
            {
                MappingModel.OnlyOpenOneLayer = value;
                OnPropertyChanged();
            }
        }

        public bool IsScaleGridVisible
        {
            get => MappingModel.IsScaleGridVisible;
            set
            {
                MappingModel.IsScaleGridVisible = value;
                OnPropertyChanged();
                RebuildSeriesData();
            }
        }

        public GeoLabelDisplay LabelDisplay
        {
            get => MappingModel.LabelDisplay.ParseEnum(GeoLabelDisplay.Decimal);
            set
            {
                MappingModel.LabelDisplay = value.ToString();
                OnPropertyChanged();
            }
        }

        public string DisplayLengthUnit
        {
            get => MappingModel.DisplayLengthUnit;
            set
            {
                MappingModel.DisplayLengthUnit = value;
                OnPropertyChanged();
            }
        }

        public string DisplayAreaUnit
        {
            get => MappingModel.DisplayAreaUnit;
            set
            {
                MappingModel.DisplayAreaUnit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The unit of the workspace's X and Y coordinates (empty when unknown).</summary>
        public string InputUnit => MappingExtensions.GetXYCoordinateUnit();

        /// <summary>What the workspace's X and Y are divided by to stand on the map's plane.</summary>
        public double XYFactor
        {
            get => xyFactor;
            set
            {
                xyFactor = value;
                OnPropertyChanged();
            }
        }

        public bool IsLocked
        {
            get => isLocked;
            set
            {
                isLocked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The figure being drawn with the mouse, or null.</summary>
        public ChartDrawing DrawMode
        {
            get => drawMode;
            set
            {
                drawMode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The ranges of the synchronized layers of all maps (NaN until a layer gives one).</summary>
        public double SyncSizeByMin => syncSizeByMin;

        public double SyncSizeByMax => syncSizeByMax;

        public double SyncColorByMin => syncColorByMin;

        public double SyncColorByMax => syncColorByMax;

        /// <summary>
        /// Takes the synchronized ranges again from the layers of this map that synchronize theirs.
        /// </summary>
        public void ResetSyncPropeties()
        {
            var layers = Layers.OfType<GeoBubbleSeriesViewModel>().Where(x => x.SynchronizeRange).ToList();
            if (layers.Count == 0)
            {
                return;
            }

            syncSizeByMin = layers.Min(x => x.SizeByMin);
            syncSizeByMax = layers.Max(x => x.SizeByMax);
            syncColorByMin = layers.Min(x => x.ColorByMin);
            syncColorByMax = layers.Max(x => x.ColorByMax);
        }

        /// <summary>
        /// XYFactor: 1 on the geographic map; else the power of ten that brings the largest X or
        /// Y of the filter's wells within the map's plane.
        /// </summary>
        public void SetXyFactor()
        {
            var largest = 0.0;
            if (!UseGeoMap)
            {
                var completions = OfmServices.WorkspaceFacade?.GetCurrentFilter()?.Completions ?? Enumerable.Empty<Completion>();
                foreach (var completion in completions)
                {
                    if (!MathUtility.IsEqual(completion.XCoordinateOriginal, -99999))
                    {
                        largest = Math.Max(largest, Math.Abs(completion.XCoordinateOriginal));
                    }

                    if (!MathUtility.IsEqual(completion.YCoordinateOriginal, -99999))
                    {
                        largest = Math.Max(largest, Math.Abs(completion.YCoordinateOriginal));
                    }
                }
            }

            XYFactor = largest > LargestMapCoordinate ? Math.Pow(10, Math.Ceiling(Math.Log10(largest / LargestMapCoordinate))) : 1;
        }

        /// <summary>
        /// The length one pixel of the map spans, in the unit asked for, with that unit: on the
        /// geographic map from the degrees the window spans at its middle latitude, else from the
        /// workspace coordinates it spans (in InputUnit).
        /// </summary>
        public Tuple<double, string> GetLengthPerPixel(string unit)
        {
            var map = View?.GeoMap;
            if (map == null || map.ActualWidth <= 0)
            {
                return Tuple.Create(1.0, unit);
            }

            var topLeft = map.GetGeographicPoint(new Point(0, 0));
            var bottomRight = map.GetGeographicPoint(new Point(map.ActualWidth, map.ActualHeight));
            double lengthSi;
            if (UseGeoMap)
            {
                var latitude = (topLeft.Y + bottomRight.Y) / 2;
                lengthSi = MappingExtensions.MapDistance(latitude, topLeft.X, latitude, bottomRight.X);
            }
            else
            {
                lengthSi = Math.Abs(bottomRight.X - topLeft.X) * XYFactor;
                lengthSi = string.IsNullOrEmpty(InputUnit) ? lengthSi : lengthSi.ToLengthSI(InputUnit);
            }

            return Tuple.Create(lengthSi.LengthFromSI(unit) / map.ActualWidth, unit);
        }

        /// <summary>The imagery under the map: the selected one on the geographic map, else none.</summary>
        public GeoImageryView GeoImageryView()
        {
            var views = new GeoImageryViews();
            var index = MappingModel.GeoImagerySelectedIndex;
            return UseGeoMap && index >= 0 && index < views.Count ? views[index] : new NoMapImageryView();
        }

        /// <summary>Draws the map's layers again.</summary>
        public void RefreshMap()
        {
            OnPropertyChanged(nameof(Layers));
        }

        public void DeleteFigure(Figure figure)
        {
            foreach (var layer in Layers.OfType<GeoAnnotationSeriesViewModel>())
            {
                layer.DeleteFigure(figure);
            }
        }

        /// <summary>Shows the polygon's extent (in map coordinates) in the map's window.</summary>
        public bool ZoomToFit(DbGeography polygon)
        {
            var map = View?.GeoMap;
            if (map == null || polygon?.PointCount == null || polygon.PointCount == 0)
            {
                return false;
            }

            var points = Enumerable.Range(1, polygon.PointCount.Value).Select(polygon.PointAt)
                .Where(p => p.Longitude.HasValue && p.Latitude.HasValue)
                .Select(p => map.GetWindowPoint(new Point(p.Longitude.Value, p.Latitude.Value)))
                .ToList();
            if (points.Count == 0)
            {
                return false;
            }

            var left = points.Min(p => p.X);
            var top = points.Min(p => p.Y);
            map.WindowRect = new Rect(left, top, Math.Max(points.Max(p => p.X) - left, 1e-9), Math.Max(points.Max(p => p.Y) - top, 1e-9));
            return true;
        }

        /// <summary>Loads the data of every layer again and builds their series.</summary>
        public override void RebuildSeriesData()
        {
            Layers.RebuildSeriesData();
        }

        public override void FullRebuild()
        {
            Layers.RebuildSeriesData();
        }

        public override void GenerateLegend()
        {
            Layers.GenerateLegend();
        }

        /// <summary>The map as a widget of a shared dashboard.</summary>
        public override WidgetModel CreateWidgetModel(string entityName)
        {
            return new WidgetModel(SectionType.Mapping);
        }

        public override void Dispose()
        {
            DisposeLegend();
            Layers.Dispose();
            EditorViewModel.Dispose();
            base.Dispose();
        }
    }
}

/*
 * Maintains one annotation layer on a map: its shape figures and polyline figures are stored on
 * the annotation model and shown through two geographic series. Each series is refreshed by
 * clearing and resetting its ItemsSource. The drawing commands put a new drawing into the map's
 * shared DrawMode, and DrawModePropertyChanged moves each finished figure into the matching list.
 * Annotation files are read through AnnotationFileConverter and written through
 * AnnotationFileWriter. The lists are serialized into the mapping view model on view save and on
 * dispose, and deserialized when the view model loads or when the Parent changes. Series refreshes
 * do nothing until ShapeSeries and PolylineSeries are assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Controls.Maps;
using Microsoft.Win32;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.ShapeFile;
using Velroren.Production.Ofm.Common.Legend;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoAnnotationSeriesViewModel : GeoSeriesViewModel
    {
        /// <summary>
        /// Shared by every instance and only ever incremented, so the first layer built gets 1 and
        /// the third gets 3, and no number is reused.
        /// </summary>
        private static int layerCounter;

        /// <summary>
        /// Set by an as-cast in the constructor, so it is null for any other model type; Layer, the
        /// file path and both list properties read through it.
        /// </summary>
        public GeoAnnotationSeriesModel AnnotationModel { get; }

        #region Override Properties

        /// <summary>
        /// Gets the <see cref="GeoLayer"/> of the annotation model.
        /// </summary>
        public override GeoLayer Layer
        {
            get { return AnnotationModel.Layer; }
        }

        #endregion

        public AnnotationSeriesDataFactory SeriesDataFactory { get; }

        public ICommand OpenAnnotationFileDialogCommand { get; }

        public ICommand SaveAnnotationFileDialogCommand { get; }

        public ICommand AddDrawBoxCommand { get; }

        public ICommand AddDrawTextCommand { get; }

        public ICommand AddDrawPointCommand { get; }

        public ICommand AddDrawLineCommand { get; }

        public ICommand AddDrawPolylineCommand { get; }

        public ICommand AddDrawArcCommand { get; }

        public ICommand AddDrawPolygonCommand { get; }

        /// <summary>
        /// Delegates straight to the model-only constructor.
        /// </summary>
        public GeoAnnotationSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        public GeoAnnotationSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            // Incremented before the copy, so LayerCount is fixed at construction and Name stays
            // stable afterwards.
            ++layerCounter;
            LayerCount = layerCounter;
            AnnotationModel = model as GeoAnnotationSeriesModel;
            // Subscribes through the OfmType cast so that model notifications named ShapeList or
            // PolylineList rebind the matching series.
            if (AnnotationModel!=null)
                ((OfmType)AnnotationModel).PropertyChanged+=AnnotationModelOnPropertyChanged;
            // Rebuilds each figure's series points from its OfmPoints; the series refreshes inside
            // return early while ShapeSeries and PolylineSeries are unset.
            UpdateFigurePoints();
            IsDisposed = false;
            SeriesDataFactory = new AnnotationSeriesDataFactory();
            // Set up the data elements that we would like to inspect for changes in the series points.
            DataPropertyNames = new List<string>{"IsSetupVisible", "IsVisible"};

            // Null-conditional, so nothing is rebuilt when no parent collection is attached.
            ParentCollectionViewModel?.RebuildSeriesData(false);

            OpenAnnotationFileDialogCommand = new RelayCommand(x => OpenAnnotationFile());
            SaveAnnotationFileDialogCommand = new RelayCommand(x => SaveAnnotationFile());
            // Each draw command replaces the map's DrawMode with a new drawing over an empty
            // Figure; the figure joins a list only when DrawModePropertyChanged sees its State
            // become Created.
            AddDrawTextCommand = new RelayCommand(x => DrawMode = new ChartText(MappingViewModel, new Figure(), null));
            AddDrawBoxCommand = new RelayCommand(x => DrawMode = new ChartBox(MappingViewModel, new Figure(), null));
            AddDrawPointCommand = new RelayCommand(x => DrawMode = new ChartEllipse(MappingViewModel, new Figure(), null));
            AddDrawLineCommand = new RelayCommand(x => DrawMode = new ChartLine(MappingViewModel, new Figure(), null));
            AddDrawPolylineCommand = new RelayCommand(x => DrawMode = new ChartPolyline(MappingViewModel, new Figure(), null));
            AddDrawArcCommand = new RelayCommand(x => DrawMode = new ChartArc(MappingViewModel, new Figure(), null));
            AddDrawPolygonCommand = new RelayCommand(x => DrawMode = new ChartPolygon(MappingViewModel, new Figure(), null));
            // Listens to this view model's own notifications for Parent; Dispose removes this
            // handler.
            PropertyChanged += ParentCollectionViewModelOnPropertyChanged;
        }

        private void ParentCollectionViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The parent's Parent is passed through an as-cast, so a non-mapping parent yields
            // null.
            if (e.PropertyName=="Parent")
                AnnotationModel.DeserializeAnnotationLists(ParentCollectionViewModel?.Parent as MappingViewModel);
        }

        private void AnnotationModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "ShapeList")
                UpdateShapeSeries();
            if (e.PropertyName == "PolylineList")
                UpdatePolylineSeries();
        }

        internal void UpdateFigurePoints()
        {
            // The refresh runs once per figure, and not at all for an empty list.
            foreach (var shape in ShapeList)
            {
                shape.UpdateSeriesPoints(shape.OfmPoints);
                UpdateShapeSeries();
            }

            foreach (var polyline in PolylineList)
            {
                polyline.UpdateSeriesPoints(polyline.OfmPoints);
                UpdatePolylineSeries();
            }
        }

        public OfmGeographicPolylineSeries PolylineSeries { get; set; }

        public OfmGeographicShapeSeries ShapeSeries { get; set; }
        
        /// <summary>
        /// LoadSeriesData is empty here, so this only asks the parent collection to regenerate its
        /// legend, to which this layer contributes null.
        /// </summary>
        public override void RebuildSeriesData()
        {
            LoadSeriesData();
            ParentCollectionViewModel?.GenerateLegend();
        }

        protected override void ReBuildPointList()
        {
            LoadSeriesData();
        }

        /// <summary>
        /// The figure is removed from whichever list holds it (first occurrence only), and both
        /// series are refreshed regardless.
        /// </summary>
        public void DeleteFigure(Figure figure)
        {
            ShapeList.Remove(figure);  
            PolylineList.Remove(figure);
            UpdateShapeSeries();
            UpdatePolylineSeries();
        }
        internal void UpdateShapeSeries()
        {
            if (ShapeSeries == null)
                return;

            // The same List instance is reassigned, and List raises no change events, so clearing
            // first makes the series re-read items added or removed in place.
            ShapeSeries.ItemsSource = null;
            ShapeSeries.ItemsSource = ShapeList;
            OnPropertyChanged("ShapeList");
        }

        internal void UpdatePolylineSeries()
        {
            if (PolylineSeries == null)
                return;

            PolylineSeries.ItemsSource = null;
            PolylineSeries.ItemsSource = PolylineList;
            OnPropertyChanged("PolylineList");
        }
        
        public override LegendTitle GenerateSeriesLegend()
        {
            return null;
        }

        public override string Name
        {
            // No separator is added, so layer 3 is named "Annotation Layer3".
            get { return "Annotation Layer" + LayerCount; }
        }

        

        public override bool HasSetupOptions
        {
            get { return true; }
        }

        public string AnnotationFilePath
        {
            get { return AnnotationModel.ShapeFilePath; }
            // The equality check avoids a parent rebuild when the same path is assigned;
            // LoadAnnotationFile stores only the bare name, e.g. "wells" for "wells.ano".
            set
            {
                if (AnnotationModel.ShapeFilePath == value)
                    return;
                AnnotationModel.ShapeFilePath = value;
                ParentCollectionViewModel?.RebuildSeriesData(false);
                OnPropertyChanged("AnnotationFilePath");
            }
        }

        public List<Figure> ShapeList
        {
            get { return AnnotationModel.ShapeList; }
            // Replaces the list reference on the model without refreshing ShapeSeries;
            // LoadAnnotationFile calls UpdateShapeSeries after assigning.
            set
            {
                AnnotationModel.ShapeList = value;
                OnPropertyChanged("ShapeList");
            }
        }

        public List<Figure> PolylineList
        {
            get { return AnnotationModel.PolylineList; }
            set
            {
                AnnotationModel.PolylineList = value;
                OnPropertyChanged("PolylineList");
            }
        }

        /// <summary>
        /// Writes both lists into the mapping view model; MappingViewModelLoaded reads them back.
        /// </summary>
        public override void HandleViewSave()
        {
            AnnotationModel.SerializeAnnotationLists(MappingViewModel);
        }

        public override void MappingViewModelLoaded()
        {
            AnnotationModel.DeserializeAnnotationLists(MappingViewModel);
        }

        /// <summary>
        /// DrawMode lives on the mapping view model; it reads null and ignores writes when
        /// MappingViewModel is null.
        /// </summary>
        public ChartDrawing DrawMode
        {
            get { return MappingViewModel?.DrawMode; }
            set
            {
                if (MappingViewModel != null)
                    MappingViewModel.DrawMode = value;
            }
        }

        public override void DrawModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "State")
            {
                // The State event may come from a drawing other than the current DrawMode, so the
                // type check, the figure read and the list add all use the sender.
                if (DrawMode?.Figure == null) return;

                // A failed cast or missing figure gives a null type, which AllowedDrawType
                // rejects, so drawmode and its Figure are non-null past this point.
                var drawmode = sender as ChartDrawing;
                if (!AllowedDrawType(drawmode?.Figure?.Type)) return;
                // State is compared as text against the enum name, so only a figure that reached
                // Created is stored.
                if (drawmode?.Figure.State == FigureState.Created.ToString())
                {
                    // The drawing is cleared before its figure is stored.
                    drawmode.ClearDrawing();

                    // IsShape chooses the list: shapes go to ShapeList, everything else to
                    // PolylineList.
                    if (drawmode.IsShape)
                    {
                        // Contains prevents a second Created notification for the same figure from
                        // adding it twice.
                        if (!ShapeList.Contains(drawmode.Figure))
                        {
                            ShapeList.Add(drawmode.Figure);
                            UpdateShapeSeries();
                        }
                            
                    }
                    else
                    {

                        if (!PolylineList.Contains(drawmode.Figure))
                        {
                            PolylineList.Add(drawmode.Figure);
                            UpdatePolylineSeries();
                        }
                            
                    }

                    MappingViewModel?.RefreshMap();
                }
            }
           
        }

        /// <summary>
        /// Uses exact string Equals against eight FigureType names; any other text, including
        /// "point" in lowercase, returns false.
        /// </summary>
        public bool AllowedDrawType(string figureType) {

            if (figureType == null) return false;

            if (figureType.Equals(FigureType.Point.ToString())) return true;
            if (figureType.Equals(FigureType.Arc.ToString())) return true;
            if (figureType.Equals(FigureType.Ellipse.ToString())) return true;
            if (figureType.Equals(FigureType.Box.ToString())) return true;
            if (figureType.Equals(FigureType.Line.ToString())) return true;
            if (figureType.Equals(FigureType.Polygon.ToString())) return true;
            if (figureType.Equals(FigureType.Text.ToString())) return true;
            if (figureType.Equals(FigureType.Polyline.ToString())) return true;
            return false;
        }

        private void OpenAnnotationFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter =
                    "Annotation files (*.ano)|;*.ano|All Files|*.*"
            };
            // The name is lowercased before the extension test, so "WELLS.ANO" loads, while a file
            // of another type picked under All Files is silently ignored.
            if (openFileDialog.ShowDialog() == true && (System.IO.Path.GetExtension(openFileDialog.FileName.ToLower()) == ".ano"))
                LoadAnnotationFile(openFileDialog);
        }

        private void LoadAnnotationFile(OpenFileDialog fileDialog)
        {
            try
            {
                // The path is set before conversion, which triggers a parent rebuild even if the
                // conversion then throws.
                AnnotationFilePath = System.IO.Path.GetFileNameWithoutExtension(fileDialog.FileName);
                var converter = new AnnotationFileConverter();
                // The converter reads the mapping view model, so its output depends on UseGeoMap;
                // that is why the file is converted again after UseGeoMap is switched off.
                converter.ConvertAnnotationFileToShapeFile(MappingViewModel, fileDialog.FileName);
                ShapeList = converter.Parser.ShapeList;
                PolylineList = converter.Parser.PolylineList;

                // Short-circuit order means the prompt appears only when the data is not lat/long
                // and the geographic map is on.
                if (!IsLatLongAnnotation() && MappingViewModel.UseGeoMap && MessageBoxService.ShowWarningDialogYesNo("The annotation file was not created using lat/long points. Do you wish to turn off lat/long coordinates?", "Coordinate system mismatch") == MessageBoxResult.Yes)
                {
                    MappingViewModel.UseGeoMap = false;

                    converter = new AnnotationFileConverter();
                    converter.ConvertAnnotationFileToShapeFile(MappingViewModel, fileDialog.FileName);
                    ShapeList = converter.Parser.ShapeList;
                    PolylineList = converter.Parser.PolylineList;
                }

                // Refreshes both series after both lists have been replaced.
                UpdateShapeSeries();
                UpdatePolylineSeries();
            }
            catch (Exception e)
            {
                // Any exception, including one from the prompt, ends here; ShapeList may already
                // be replaced while PolylineList is not.
                MessageBoxService.ShowErrorDialog("Unable to load annotation file. Error: " + e.Message, "Load Error");
            }
        }

        /// <summary>
        /// Checks only the first point of the first shape and of the first polyline: (250000,
        /// 80000) fails the ±180 bounds and returns false, (-95.3, 29.7) passes, and empty lists
        /// return true.
        /// </summary>
        private bool IsLatLongAnnotation()
        {
            var figure = ShapeList.FirstOrDefault();
            if (figure?.Points != null && figure.Points.Any() && figure.Points[0].Any())
            {
                var firstPoint = figure.Points[0][0];
                if (firstPoint.X > 180 || firstPoint.X < -180 || firstPoint.Y > 180 || firstPoint.Y < -180)
                    return false;
            }

            if (PolylineList != null && PolylineList.Any() && PolylineList[0].Points.Any() && PolylineList[0].Points[0].Any())
            {
                var firstPoint = PolylineList[0].Points[0][0];
                if (firstPoint.X > 180 || firstPoint.X < -180 || firstPoint.Y > 180 || firstPoint.Y < -180)
                    return false;
            }
            return true;
        }

        private void SaveAnnotationFile()
        {
            // With DefaultExt and AddExtension, a typed name such as "wells" is saved as
            // "wells.ano".
            var saveFileDialog = new SaveFileDialog
            {
                Filter =
                    "Annotation files (*.ano)|;*.ano|All Files|*.*",
                DefaultExt = "ano",
                AddExtension = true
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // WriteAnnotationFile catches its own exceptions, so this handler sees only
                    // what escapes it.
                    WriteAnnotationFile(saveFileDialog);
                }
                catch (Exception e)
                {
                    MessageBoxService.ShowErrorDialog("Cannot save file: " + e.Message, "File Error");
                }
            }
        }

        private void WriteAnnotationFile(SaveFileDialog fileDialog)
        {
            try
            {
                // Removes any existing file first; shapes are then written, followed by polylines,
                // to the same path, scaled by the map's XYFactor.
                if (System.IO.File.Exists(fileDialog.FileName))
                    System.IO.File.Delete(fileDialog.FileName);
                AnnotationFileWriter.WriteFiguresToFile(ShapeList, fileDialog.FileName, MappingViewModel.XYFactor);
                AnnotationFileWriter.WriteFiguresToFile(PolylineList, fileDialog.FileName, MappingViewModel.XYFactor);
            }
            catch (Exception e)
            {
                MessageBoxService.ShowErrorDialog("Unable to load annotation file. Error: " + e.Message, "Load Error");
            }
        }

        /// <summary>
        /// Annotation layers have no selectable data points, so this override does nothing.
        /// </summary>
        public override void UpdateSelectedPoints()
        {
        }

        /// <summary>
        /// There are no series data to load, which leaves RebuildSeriesData and ReBuildPointList
        /// without effect on the points.
        /// </summary>
        public override void LoadSeriesData()
        {
        }

        /// <summary>
        /// Figures do not depend on a date, so the display date is ignored.
        /// </summary>
        public override void SetDisplayDate(DateTime date)
        {
        }

        /// <summary>
        /// Returns a new empty list on every call.
        /// </summary>
        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            return new List<ContainerVariableViewModel>();
        }

        /// <summary>
        /// Unless TurnOffDispose is set, the lists are serialized into the mapping view model
        /// before base disposal, then the series data factory is disposed last.
        /// </summary>
        public override void Dispose()
        {
            if (TurnOffDispose) return;
            AnnotationModel.SerializeAnnotationLists(MappingViewModel);
            PropertyChanged -= ParentCollectionViewModelOnPropertyChanged;
            base.Dispose();
            SeriesDataFactory?.Dispose();
        }

        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            // Reports HasChanged as true on every call.
            return new VariableEntityData { HasChanged = true };
        }
    }
}

/*
 * Builds and keeps up to date a map layer that draws deviation paths as polylines. The constructor
 * numbers the layer from a shared counter, wraps the deviation model's dimensions, fixes the split
 * category to wellbore and loads the depth variable choices. Setters for depth variables, display
 * location and line styling write into the model and ask the parent collection to rebuild.
 * LoadSeriesData hands the layer to DeviationSeriesDataFactory to fill DeviationList, which the
 * legend and the annotation export then read. Change events from the dimension and line
 * sub-view-models pick between a full rebuild, which includes the parent's analysis data, and a
 * series-only reload.
 */
#region

using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Microsoft.Win32;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Styles;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.ShapeFile;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Legend;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Var = Velroren.Production.Ofm.Api.Variable;
#endregion

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoDeviationSeriesViewModel : GeoSeriesViewModel
    {
        #region member fields

        /// <summary>
        /// Shared by every instance and only ever incremented, so each new layer takes the next
        /// number for its Name. For example, the third layer built in a session is "Deviation
        /// Layer3", even if the first two were disposed.
        /// </summary>
        private static int layerCounter;

        #endregion

        #region public properties

        /// <summary>
        /// Null when the constructor receives a model that is not a GeoDeviationSeriesModel. The
        /// properties below read it without a null check, so they need a deviation model.
        /// </summary>
        public GeoDeviationSeriesModel DeviationModel { get; }

        public override GeoLayer Layer
        {
            get { return DeviationModel.Layer; }
        }

        /// <summary>
        /// Produces the polylines for DeviationList and is disposed together with this view model.
        /// </summary>
        public DeviationSeriesDataFactory SeriesDataFactory { get; }

        public ICommand SaveAnnotationFileDialogCommand { get; }

        /// <summary>
        /// Assigned in PrepareCommands after the rest of construction, which is why it has a
        /// private setter.
        /// </summary>
        public ICommand UpdateDimensionsCommand { get; private set; }

        #endregion

        #region ctor

        /// <summary>
        /// The factory argument is not used; construction is handed on to the model-only
        /// constructor.
        /// </summary>
        public GeoDeviationSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        public GeoDeviationSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            layerCounter++;
            LayerCount = layerCounter;
            // The 'as' cast yields null rather than throwing for other model types, and the check
            // below then skips the dimensions setup.
            DeviationModel = model as GeoDeviationSeriesModel;
            IsDisposed = false;
            SeriesDataFactory = new DeviationSeriesDataFactory();
            this.DataPropertyNames = new List<string> {"IsSetupVisible", "IsVisible"};

            if (DeviationModel != null)
            {
                // Going through the DimensionsViewModel setter subscribes
                // DimensionsOnPropertyChanged, so later dimension edits trigger rebuilds.
                DimensionsViewModel = new DimensionsViewModel(DeviationModel.Dimensions);
            }
            SaveAnnotationFileDialogCommand = new RelayCommand(x =>
                {
                    SaveAnnotationFile();
                });
            // Fixed to the wellbore category. GetUniqueEntities starts from this value when it
            // collects the entities to fetch.
            SplitByCategory = new EntityIdentifierViewModel(new EntityIdentifier
            {
                CategoryTypeName = CategoryType.Wellbore.ToString(),
                EntityName = "Wellbore",
                IsCurrentEntity = false,
                CategoryValueName = "Wellbore"
            });

            // Depth variable choices are loaded before the parent rebuild, so StartDepthVariable
            // and EndDepthVariable bindings have a list to match against.
            RefreshDepthVariables();
            ParentCollectionViewModel?.RebuildSeriesData(false);
            // Runs last, so UpdateDimensionsCommand stays null until construction has finished.
            PrepareCommands();
        }

        private void PrepareCommands()
        {
            UpdateDimensionsCommand = new RelayCommand(x =>
                {
                    // Only raises a change notice for "Variables", so bindings on that name
                    // re-read it; no data is rebuilt here.
                    OnPropertyChanged("Variables");
                });
        }

        #endregion

        #region PlotUpdate

        /// <summary>
        /// Full rebuild: the parent's analysis data is refreshed first, so that LoadSeriesData in
        /// ReBuildSeries reads the updated mapping data.
        /// </summary>
        public override void RebuildSeriesData()
        {
            ParentCollectionViewModel?.ReBuildAnalysisData();
            ReBuildSeries();
        }

        /// <summary>
        /// Lighter path than RebuildSeriesData: it reloads the polylines and the legend but leaves
        /// the analysis data as it is.
        /// </summary>
        public void ReBuildSeries()
        {
            LoadSeriesData();
            ParentCollectionViewModel?.GenerateLegend();
        }

        /// <summary>
        /// This layer has no point list of its own, so the base hook just reloads the polylines.
        /// </summary>
        protected override void ReBuildPointList()
        {
            LoadSeriesData();
        }

        #endregion

        #region Save Annotation File

        private void SaveAnnotationFile()
        {
            var saveFileDlg = new SaveFileDialog
            {
                Filter = "Annotation files (*.ano)|;*.ano|All Files|*.*",
                DefaultExt = "ano",
                AddExtension = true
            };

            var dialogResult = saveFileDlg.ShowDialog();

            // ShowDialog returns a nullable bool, so both false and null (the dialog was
            // cancelled) end the method here.
            if (!(dialogResult == true)) return;

            // WriteAnnotationFile catches its own exceptions, so this handler only sees errors
            // that escape from it.
            try
            {
                WriteAnnotationFile(saveFileDlg);
            }
            catch (Exception ex)
            {
                MessageBoxService.ShowErrorDialog("Cannot save file: " + ex.Message, "File Error");
            }
        }

        private void WriteAnnotationFile(SaveFileDialog fileDialog)
        {
            try
            {
                // Any existing file at the chosen path is deleted first, so the writer starts from
                // an empty file.
                if (System.IO.File.Exists(fileDialog.FileName))
                {
                    System.IO.File.Delete(fileDialog.FileName);
                }

                // Exports the current DeviationList scaled by the map's XYFactor. After Dispose
                // the list is empty, so an export at that point writes no polylines.
                AnnotationFileWriter.WritePolylinesToFile(DeviationList, fileDialog.FileName, MappingViewModel.XYFactor, false);
            }
            catch (Exception ex)
            {
                MessageBoxService.ShowErrorDialog("Unable to load annotation file. Error: " + ex.Message, "Load Error");
            }
        }

        #endregion

        #region legend

        public override LegendTitle GenerateSeriesLegend()
        {
            // A hidden layer gives no legend at all; the caller gets null instead of an empty
            // title.
            if (!IsVisible) return null;

            var seriesName = Name;
            // The key "name|Id" uses the model Id, so two layers with the same display name still
            // get separate legend entries.
            var title = new LegendTitle(seriesName, $"{seriesName}|" + Model.Id);

            DeviationLegendItems(title);

            bool hasItems = title.ItemsCount != 0;
            return hasItems ? title : null;
        }

        public void DeviationLegendItems(LegendTitle title)
        {
            var category = "Deviation";
            var item = new LegendSubTitle(category, category + "|" + Model.Id);

            // With color-by-entity or color-by-variable turned on, the line colors come from those
            // legends, so the swatch here is transparent.
            var lineColor = DimensionsViewModel.IsColorByEntityEnabled || DimensionsViewModel.IsColorByVariableEnabled
                            ? Brushes.Transparent
                            : LineColor.Brush;

            switch (DeviationLocation)
            {
                case DeviationDisplay.All:
                    category = "All Deviation Points";
                    item.AddItem(new ColorNameViewModel(lineColor, category));
                    break;
                case DeviationDisplay.EndPoints:
                    category = "End Deviation Points Only";
                    item.AddItem(new ColorNameViewModel(lineColor, category));
                    break;
                // When either depth variable is unset, no line entry is added, but the subtitle is
                // still added to the title below.
                case DeviationDisplay.DepthRange:
                    if (StartDepthVariable != null && EndDepthVariable != null)
                    {
                        // The title type comes through the parent collection here, but through
                        // MappingViewModel further down. Both fall back to MnemonicName.
                        var titleType = ParentCollectionViewModel?.ParentViewModel?.LegendViewModel?.VariableTitleType ??
                                        VariableNameType.MnemonicName;
                        category = $"Depth Range: {StartDepthVariable.LegendName(titleType)} - {EndDepthVariable.LegendName(titleType)}";
                        item.AddItem(new ColorNameViewModel(lineColor, category));
                    }
                    break;
            }
            title.AddItem(item);
            VariableNameType variableTitleType = MappingViewModel?.LegendViewModel?.VariableTitleType ??
                                        VariableNameType.MnemonicName;

            // Variable legends are added only when a color or size variable has a name. Otherwise
            // the legend shows just the deviation line entry.
            if (!string.IsNullOrEmpty(DimensionsViewModel.ColorByVariable?.VariableName) ||
                !string.IsNullOrEmpty(DimensionsViewModel.SizeByVariable?.VariableName))
            {
                // A range whose MinValue is still double.MaxValue or whose MaxValue is still
                // double.MinValue holds its starting extremes, so no size scale is drawn for it.
                if (DimensionsViewModel.SizeByValueRange != null &&
                    MathUtility.IsNotEqual(DimensionsViewModel.SizeByValueRange.MinValue, double.MaxValue) &&
                    MathUtility.IsNotEqual(DimensionsViewModel.SizeByValueRange.MaxValue, Double.MinValue))
                {
                    title.AddItem(DimensionsViewModel.SizeByVariableLegendItems(this.MappingViewModel?.AssociatedAnalysis,
                        $"{Name}|" + Model.Id, variableTitleType));
                }
                // If the color variable is invalid, the color scale is built from the size
                // variable, so a setup with only a size variable still gets a color scale.
                var colorByModel = DimensionsViewModel.ColorByVariable.IsValid()
                                       ? DimensionsViewModel.ColorByVariable
                                       : DimensionsViewModel.SizeByVariable;
                if (DimensionsViewModel.ColorByValueRange != null &&
                    MathUtility.IsNotEqual(DimensionsViewModel.ColorByValueRange.MinValue, double.MaxValue) &&
                    MathUtility.IsNotEqual(DimensionsViewModel.ColorByValueRange.MaxValue, Double.MinValue))
                {
                    title.AddItem(DimensionsViewModel.ColorBySizeVariableLegendItems(this.MappingViewModel?.AssociatedAnalysis,
                        $"{Name}|" + Model.Id, colorByModel, variableTitleType));
                }
                title.AddItem(DimensionsViewModel.ColorByEntityLegendItems($"{Name}|" + Model.Id));
                title.AddItem(DimensionsViewModel.ShapeByEntityLegendItems($"{Name}|" + Model.Id));
            }
        }
        #endregion

        #region public properties

        public override string Name => $"Deviation Layer{LayerCount}";

        public override bool HasSetupOptions
        {
            get { return true; }
        }

        private List<ContainerVariableViewModel> depthVariablesBackingField;

        public List<ContainerVariableViewModel> DepthVariables
        {
            get { return depthVariablesBackingField; }
            set
            {
                depthVariablesBackingField = value;
                OnPropertyChanged("DepthVariables");
            }
        }

        /// <summary>
        /// The getter builds a new wrapper from the stored name on every call, so two reads are
        /// never the same object. The setter therefore compares names, not references.
        /// </summary>
        public ContainerVariableViewModel StartDepthVariable
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DeviationModel.StartDepthVariableName)) return null;
                return new ContainerVariableViewModel(DeviationModel.StartDepthVariableName);
            }
            set
            {
                // A null value or an unchanged name is ignored, so setting null cannot clear the
                // selection.
                if (value == null || value.VariableName == DeviationModel.StartDepthVariableName) return;
                DeviationModel.StartDepthVariableName = value.VariableName;
                OnPropertyChanged("StartDepthVariable");
                ParentCollectionViewModel?.RebuildSeriesData(false);
            }
        }

        public ContainerVariableViewModel EndDepthVariable
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DeviationModel.EndDepthVariableName)) return null;
                return new ContainerVariableViewModel(DeviationModel.EndDepthVariableName);
            }
            set
            {
                if (value == null || value.VariableName == DeviationModel.EndDepthVariableName) return;
                DeviationModel.EndDepthVariableName = value.VariableName;
                OnPropertyChanged("EndDepthVariable");
                ParentCollectionViewModel?.RebuildSeriesData(false);
            }
        }

        /// <summary>
        /// ColorByMin, ColorByMax, SizeByMin and SizeByMax only store their value and raise a
        /// change notice; nothing else in this class reads them.
        /// </summary>
        private double colorByMinBackingField;

        public double ColorByMin
        {
            get { return colorByMinBackingField; }
            set
            {
                colorByMinBackingField = value;
                OnPropertyChanged("ColorByMin");
            }
        }

        private double colorByMaxBackingField;

        public double ColorByMax
        {
            get { return colorByMaxBackingField; }
            set
            {
                colorByMaxBackingField = value;
                OnPropertyChanged("ColorByMax");
            }
        }

        private double sizeByMinBackingField;

        public double SizeByMin
        {
            get { return sizeByMinBackingField; }
            set
            {
                sizeByMinBackingField = value;
                OnPropertyChanged("SizeByMin");
            }
        }

        private double sizeByMaxBackingField;

        public double SizeByMax
        {
            get { return sizeByMaxBackingField; }
            set
            {
                sizeByMaxBackingField = value;
                OnPropertyChanged("SizeByMax");
            }
        }

        /// <summary>
        /// Replaced as a whole list by LoadSeriesData, SetDisplayDate and Dispose, and never edited
        /// in place, so every change raises a notice.
        /// </summary>
        private List<GeoPolyLine> deviationListBackingField;

        public List<GeoPolyLine> DeviationList
        {
            get { return deviationListBackingField; }
            set
            {
                deviationListBackingField = value;
                OnPropertyChanged("DeviationList");
            }
        }

        public bool IsDefaultGridStyle
        {
            get { return DeviationModel.IsDefaultGridStyle; }
            set
            {
                // An unchanged value returns early, so no notices go out. A real change also
                // notifies LineThickness and LineType so that bound views re-read them.
                if (DeviationModel.IsDefaultGridStyle == value) return;
                DeviationModel.IsDefaultGridStyle = value;
                OnPropertyChanged("IsDefaultGridStyle");
                OnPropertyChanged("LineThickness");
                OnPropertyChanged("LineType");
            }
        }

        private DimensionsViewModel _dimensionsViewModel;
        public override DimensionsViewModel DimensionsViewModel
        {
            get { return _dimensionsViewModel; }
            // The handler is moved from the old instance to the new one, so a replaced dimensions
            // object no longer triggers rebuilds of this layer.
            set
            {
                if (_dimensionsViewModel != null)
                {
                    _dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;
                }
                _dimensionsViewModel = value;
                if (_dimensionsViewModel != null)
                {
                    _dimensionsViewModel.PropertyChanged += DimensionsOnPropertyChanged;
                }
                OnPropertyChanged("DimensionsViewModel");
            }
        }

        private void DimensionsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change of color or size variable changes which data must be fetched, so it takes
            // the full rebuild. Scale, category and size-limit changes only reload the series. Any
            // other property name is ignored.
            switch (e.PropertyName)
            {
                case "OfmColorScale":
                case "ColorByCategory":
                    ReBuildSeries();
                    break;
                case "ColorByVariable":
                case "SizeByVariable":
                    RebuildSeriesData();
                    break;
                case "IsDefaultMaxSize":
                case "IsDefaultMinSize":
                case "CustomMaxSize":
                case "CustomMinSize":
                    ReBuildSeries();
                    break;
            }
        }

        private CompoundValueViewModel<string> lineTypeBackingField;

        public CompoundValueViewModel<string> LineType
        {
            get
            {
                // Created on first read from the model's value, and the handler is attached only
                // then, so it is subscribed once for the life of the wrapper.
                if (lineTypeBackingField != null) return lineTypeBackingField;
                lineTypeBackingField = new CompoundValueViewModel<string>(DeviationModel.LineType);
                lineTypeBackingField.PropertyChanged += LineOnPropertyChanged;
                return lineTypeBackingField;
            }
        }

        private CompoundValueViewModel<int> lineThicknessBackingField;

        public CompoundValueViewModel<int> LineThickness
        {
            get
            {
                if (lineThicknessBackingField != null) return lineThicknessBackingField;
                lineThicknessBackingField = new CompoundValueViewModel<int>(DeviationModel.LineThickness);
                lineThicknessBackingField.PropertyChanged += LineOnPropertyChanged;
                return lineThicknessBackingField;
            }
        }

        private CompoundColorViewModel lineBrushBackingField;

        public CompoundColorViewModel LineColor
        {
            get
            {
                if (lineBrushBackingField != null) return lineBrushBackingField;
                lineBrushBackingField = new CompoundColorViewModel(DeviationModel.LineColor);
                lineBrushBackingField.PropertyChanged += LineOnPropertyChanged;
                return lineBrushBackingField;
            }
        }

        private void LineOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to the default flags, brush or value reloads the series. A "Brush" change
            // also passes the check below, so it reloads the series twice.
            switch (e.PropertyName)
            {
                case "IsDefaultColor":
                case "IsDefaultValue":
                case "Brush":
                case "Value":
                    ReBuildSeries();
                    break;
            }

            if (e.PropertyName == "Brush")
            {
                ReBuildSeries();
            }
        }

        public DeviationDisplay DeviationLocation
        {
            // The model stores the location as a string; a value that cannot be parsed reads as
            // All.
            get { return DeviationModel.DeviationLocation.ParseEnum<DeviationDisplay>(DeviationDisplay.All); }
            set
            {
                // Resetting LastVariableData means the next GetUniqueVariablesAndEntities compares
                // against a fresh, empty record instead of the previous one.
                LastVariableData = new VariableEntityData();
                DeviationModel.DeviationLocation = value.ToString();
                OnPropertyChanged("DeviationLocation");
                ParentCollectionViewModel?.RebuildSeriesData(false);
            }
        }

        #endregion

        #region public methods

        public override void UpdateSelectedPoints()
        {
            // no point only deviation path for clipping
        }

        public override void LoadSeriesData()
        {
            // Does nothing without a parent collection, because the factory needs the parent's
            // mapping data.
            if (ParentCollectionViewModel == null) return;
            DeviationList = SeriesDataFactory.BuildSeriesData(this, 
                ParentCollectionViewModel.MappingData, WorkspaceService.GetCurrentWorkspace(), false);
        }

        public override void SetDisplayDate(DateTime date)
        {
            if (ParentCollectionViewModel == null)
            {
                return;
            }
            // Same load as LoadSeriesData except that the last argument is true, and the legend is
            // regenerated afterwards.
            DeviationList = SeriesDataFactory.BuildSeriesData(this, ParentCollectionViewModel.MappingData,
                WorkspaceService.GetCurrentWorkspace(), true);
            ParentCollectionViewModel?.GenerateLegend();
        }

        #endregion

        #region Variable 

        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            List<ContainerVariableViewModel> variables = new List<ContainerVariableViewModel>();
            // The base dictionary is cleaned before the list is built and updated from it
            // afterwards. The order of these calls holds that dictionary in step with the current
            // selections.
            CleanupUniqueVariableDictionary();
            // Candidates are checked in the order start depth, end depth, color, size. Each is
            // added only if IsValid accepts it.
            if (StartDepthVariable.IsValid())
            {
                AddOrGetContainerVariableViewModel(variables, StartDepthVariable);
            }
            if (EndDepthVariable.IsValid())
            {
                AddOrGetContainerVariableViewModel(variables, EndDepthVariable);
            }
            if (DimensionsViewModel.ColorByVariable.IsValid())
            {
                AddOrGetContainerVariableViewModel(variables, DimensionsViewModel.ColorByVariable);
            }
            if (DimensionsViewModel.SizeByVariable.IsValid())
            {
                AddOrGetContainerVariableViewModel(variables, DimensionsViewModel.SizeByVariable);
            }
            UpdateUniqueVariablesModel(variables);
            return variables;
        }

        #endregion

        #region Dispose

        public override void Dispose()
        {
            // While TurnOffDispose is set, Dispose does nothing at all, and the factory and the
            // polylines stay in place.
            if (TurnOffDispose)
            {
                return;
            }
            base.Dispose();
            SeriesDataFactory?.Dispose();
            // Set to an empty list rather than null, so later readers such as the annotation
            // export can still walk it.
            DeviationList = new List<GeoPolyLine>();
        }

        #endregion

        #region Depth Variable Methods

        public void RefreshDepthVariables()
        {
            DepthVariables = WorkspaceService.GetNumericVariables()
                .Select(x => new ContainerVariableViewModel(x)).ToList();
            // A "none" entry goes in at index 0, so it is the first item in the depth variable
            // list.
            DepthVariables.Insert(0, new ContainerVariableViewModel(WorkspaceService.GetNoneVariable()));
            OnPropertyChanged(nameof(DepthVariables));
            // Start and end depth are notified again, so their selections are matched against the
            // new list.
            OnPropertyChanged(nameof(StartDepthVariable));
            OnPropertyChanged(nameof(EndDepthVariable));
        }

        #endregion

        #region Get Variable Data

        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            VariableEntityData variableEntityData = new VariableEntityData()
            {
                UniqueVariables = GetUniqueVariables(),
                UniqueEntities = GetUniqueEntities()
            };
            // HasChanged is worked out against the previous result before that result is replaced.
            // Calling this twice with no changes in between compares the second result with the
            // first.
            variableEntityData.HasChanged = !variableEntityData.IsSame(LastVariableData);
            LastVariableData = variableEntityData;
            return variableEntityData;
        }

        public IList<EntityPair> GetUniqueEntities()
        {
            // A new dictionary is built on every call. The ContainsKey checks only stop the split
            // category and the completion entry from sharing a key.
            Dictionary<string, EntityIdentifierViewModel> uniqueEntities = 
                new Dictionary<string, EntityIdentifierViewModel>();
            if (SplitByCategory == null)
            {
                return new List<EntityPair>();
            }

            if (!uniqueEntities.ContainsKey(SplitByCategory.CategoryValueName))
            {
                var entity = SplitByCategory;
                uniqueEntities.Add(SplitByCategory.CategoryValueName, entity);
            }

            // If the split category's value name is already the completion category name, no
            // second completion entry is added. With the default wellbore split, the result has
            // two entities.
            if (!uniqueEntities.ContainsKey(CategoryType.Completion.ToString()))
            {
                var entity = new EntityIdentifierViewModel(new EntityIdentifier()
                {
                    CategoryTypeName = CategoryType.Completion.ToString(),
                    CategoryValueName = CategoryType.Completion.ToString(),
                    EntityName = CategoryType.Completion.ToString()
                });
                uniqueEntities.Add(CategoryType.Completion.ToString(), entity);
            }
            return EntityIdentifierViewModelsToEntityPairs(uniqueEntities.Values);
        }

        #endregion
    }
}

/*
 * Holds the view model for one map label layer and the per-point label text it shows.
 * GeoLabelSeriesViewModel keeps its label list, display options and per-entity offsets on a
 * GeoLabelSeriesModel. Its commands add labels picked in a LabelSelectorViewModel or remove them,
 * and then ask the parent collection to rebuild. RebuildSeriesData first fetches GeoPoints for the
 * split category and only then calls LoadSeriesData, which needs those points to build PointList.
 * It listens for Position and LabelColor changes on each label to reload points and the legend.
 * GeoLabelViewModel turns one label plus one entity's value or names into display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Styles;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    /// <summary>
    /// Label layer on the map; every label item is a GeoLabelModel stored in LabelModel.Labels, so
    /// the model, not this class, owns the list.
    /// </summary>
    public sealed class GeoLabelSeriesViewModel : GeoSeriesViewModel, IGeoOffset
    {
        /// <summary>
        /// Built in the constructor only when WorkspaceService is available, or set through
        /// LabelSelectorViewModel; the open and add commands read it.
        /// </summary>
        private LabelSelectorViewModel labelSelectorViewModel;
        /// <summary>
        /// Returned by GetOffset for an entity with no stored offset, so a label sits at (0.5,
        /// 0.5).
        /// </summary>
        private readonly Point nullOffset = new Point(0.5, 0.5);
        /// <summary>
        /// Runs UpdateSelectedPoints later rather than inline, and skips it once the layer is
        /// disposed.
        /// </summary>
        private readonly DelayedActionInvoker delayedSelectionInvoker;
        /// <summary>
        /// Shared by all instances and only ever incremented, so each new layer gets a higher
        /// number: the first is "Label Layer1", the second "Label Layer2".
        /// </summary>
        static int layerCounter = 0;
        /// <summary>
        /// Maps a variable name to its serialized view model; RebuildSeriesData keeps the first
        /// entry per name and ReBuildPointList replaces the whole dictionary.
        /// </summary>
        internal Dictionary<string, ContainerVariableViewModel> VariableDict = new Dictionary<string, ContainerVariableViewModel>();

        public GeoLabelSeriesModel LabelModel { get; set; }

        public LabelSeriesDataFactory SeriesDataFactory { get; set; }

        /// <summary>
        /// Delegates to the label model's layer.
        /// </summary>
        public override GeoLayer Layer
        {
            get { return LabelModel.Layer; }
        }

        public ICommand AddLabelToSeriesCommand { get; private set; }

        public ICommand RemoveColorVariableFromSeriesCommand { get; private set; }

        public ICommand OpenLabelSelectorCommand { get; private set; }

        public ICommand OpenEntitySelectorCommand { get; private set; }

        /// <summary>
        /// Passes only the model on to the constructor below.
        /// </summary>
        public GeoLabelSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
            
        }

        public GeoLabelSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            // Bumps the shared counter before storing it, so LayerCount starts at 1.
            layerCounter++;
            LayerCount = layerCounter;

            // The "as" cast gives null when the model is another GeoSeriesModel type; the Label
            // text box is then not created and no label events are attached.
            LabelModel = model as GeoLabelSeriesModel;
            // Attaches LabelOnPropertyChanged to labels already in the model, so edits to their
            // position or color take effect.
            UpdateLabelEvents(true);


            SeriesDataFactory = new LabelSeriesDataFactory();

            DataPropertyNames = new List<string> {"DimensionsViewModel", "IsSetupVisible", "IsVisible"};

            // Must run before the selector is built, because AddLabelToSeriesCommand is handed to
            // it as AddVariableToSelectedItems and would otherwise be null.
            PrepareCommands();

            if (WorkspaceService != null)
            {
                // Offers one VariableName-type label for every workspace variable.
                List<GeoLabelModel> tmpLabels = new List<GeoLabelModel>();
                foreach (var variable in WorkspaceService.GetVariables())
                {
                    tmpLabels.Add(new GeoLabelModel(variable, GeoLabelType.VariableName));
                }
                labelSelectorViewModel = new LabelSelectorViewModel(tmpLabels, false)
                {
                    AddVariableToSelectedItems = AddLabelToSeriesCommand
                };

            }

            if (LabelModel != null)
            {
                Label = new TextBoxViewModel(LabelModel.Label);
            }

            GeoPoints = new List<GeoPoint>();
            PointList = new List<GeoPoint>();

            // The action given here is guarded by IsDisposed the same way as the one
            // RebuildSeriesData passes to InvokeDelayed.
            delayedSelectionInvoker = new DelayedActionInvoker(() =>
           {
               if (!IsDisposed)
                   UpdateSelectedPoints();
           });

            // Triggers a rebuild so the new layer fills in at once when it is already attached to
            // a parent.
            ParentCollectionViewModel?.RebuildSeriesData(false);
        }

        public override void UpdateSelectedPoints()
        {
        }

        /// <summary>
        /// Returns null when the layer is hidden or has no labels. Otherwise it returns a title
        /// keyed "Name|Id" with a hidden "Labels" subtitle holding one color swatch per label.
        /// </summary>
        public override LegendTitle GenerateSeriesLegend()
        {
            if (!IsVisible)
                return null;
            var param = Name;
            //match Legends
            var tmp = new LegendTitle(param, param + "|" + Model.Id);
            //labels
            if (LabelItems != null && LabelItems.Count > 0)
            {
                var labels = new LegendSubTitle("Labels", "Labels|" + Model.Id);
                foreach (GeoLabelModel label in LabelItems)
                {
                    string tmpParam = string.Empty;

                    // Title labels read e.g. "EntityName - Top" for Completion or Wellbore splits;
                    // any other category gives "Entity - Top".
                    if (label.IsTitle)
                    {
                        tmpParam = SplitByCategory.CategoryValueName == "Completion" ||
                                   SplitByCategory.CategoryValueName == "Wellbore"
                            ? label.LabelType + " - " + label.Position
                            : "Entity - " + label.Position;
                    }
                    else
                    {
                        var tmpVariable = new ContainerVariableViewModel(label.ContainerVariable);
                        ContainerVariableViewModel variableModel =
                            GetSerializedContainerVariableViewModel(tmpVariable);
                        // When no serialized view model is found, tmpParam stays empty, yet the
                        // swatch below is still added with blank text.
                        if(variableModel != null)
                        { 
                            var unitName = variableModel.DisplayUnitsWithMultiplierName;
                            // Units are added in parentheses only when present: "Oil (bbl) - Top"
                            // versus "Oil - Top".
                            if (string.IsNullOrWhiteSpace(unitName))
                            {
                                tmpParam = variableModel.LegendName(MappingViewModel.LegendViewModel.VariableTitleType) +
                                           " - " + label.Position;
                            }
                            else
                            {
                                tmpParam = variableModel.LegendName(MappingViewModel.LegendViewModel.VariableTitleType) +
                                           " (" + unitName + ") - " + label.Position;
                            }
                        }
                    }
                    labels.AddItem(new ColorNameViewModel(new SolidColorBrush(label.LabelColor.ToColor()), tmpParam));
                }
                labels.ShowSubtitle = false;
                tmp.AddItem(labels);
            }
            // The title holds either the labels subtitle or nothing, so null means no labels were
            // added.
            return tmp.ItemsCount == 0 ? null : tmp;
        }

        /// <summary>
        /// Does a full rebuild: parent analysis data, then points by category, then syncing of
        /// label variables, point building, a deferred selection update and finally the legend.
        /// </summary>
        public override void RebuildSeriesData()
        {
            ParentCollectionViewModel?.ReBuildAnalysisData();

            // Uses the parent's mapping data, the workspace's current filter and the split
            // category name; GeoPoints is kept so later LoadSeriesData calls can reuse it.
            var geoPoints = SeriesDataFactory.GeoPointsByCategory(this, ParentCollectionViewModel?.MappingData, WorkspaceService.GetCurrentFilter(),
                SplitByCategory.CategoryValueName, null);
            GeoPoints = geoPoints.ToList();

            if (LabelItems != null)
            {
                foreach (var labelItem in LabelItems.OfType<GeoLabelModel>())
                {
                    // Title labels carry no variable, so only variable labels copy their
                    // serialized settings back into their own ContainerVariable.
                    if (!labelItem.IsTitle)
                    {
                        var containerViewModel = GetSerializedContainerVariableViewModel(new ContainerVariableViewModel(labelItem.ContainerVariable));
                        labelItem.ContainerVariable.CopyFrom(containerViewModel.Model);

                        // Only the first label with a given variable name is recorded; later
                        // duplicates keep their copied settings but leave the dictionary
                        // unchanged.
                        if (!VariableDict.ContainsKey(labelItem.ContainerVariable.VariableName))
                            VariableDict.Add(labelItem.ContainerVariable.VariableName, containerViewModel);
                    }
                }
            }
            // Must follow the GeoPoints assignment above, because BuildSeriesData takes GeoPoints
            // as input.
            LoadSeriesData();
            delayedSelectionInvoker.InvokeDelayed(() => 
            {
                if (!IsDisposed)
                    UpdateSelectedPoints();
            });
            ParentCollectionViewModel?.GenerateLegend();
        }

        /// <summary>
        /// Rebuilds only the drawn points from the existing GeoPoints, without querying by category
        /// again, and resets VariableDict.
        /// </summary>
        protected override void ReBuildPointList()
        {
            if (ParentCollectionViewModel == null) return;
            VariableDict = new Dictionary<string, ContainerVariableViewModel>();

            LoadSeriesData();
            ParentCollectionViewModel.GenerateLegend();
        }

        /// <summary>
        /// Returns without change when the layer is not attached to a parent, since the parent
        /// supplies the mapping data.
        /// </summary>
        public override void LoadSeriesData()
        {
            if (ParentCollectionViewModel == null) return;

            PointList = null;
            PointList = SeriesDataFactory.BuildSeriesData(this, ParentCollectionViewModel.MappingData,
                WorkspaceService.GetCurrentFilter(),
                GeoPoints);

        }

        private void PrepareCommands()
        {
            // Clears any earlier selection when the selector opens; a null parameter leaves it as
            // is.
            OpenLabelSelectorCommand = new RelayCommand(x =>
            {
                if (x == null)
                    return;
                labelSelectorViewModel.ClearSelectedVariables();
            });

            OpenEntitySelectorCommand = new RelayCommand(x =>
            {
            });

            // Appends every selected variable or equation as a label, then makes the layer visible
            // and rebuilds; an empty selection does nothing.
            AddLabelToSeriesCommand = new RelayCommand(x =>
             {
                 if (!labelSelectorViewModel.SelectedVariables.Any())
                     return;
                 var labelSelectorItems = labelSelectorViewModel.SelectedVariables;
                 var tmp = LabelItems;
                 var positions = GetGeoLabelPositions();
                 foreach (var item in labelSelectorItems)
                 {
                     var labelItem = item as SelectableItemViewModel<GeoLabelModel>;
                     if (labelItem != null)
                     {
                         // The slot index is the current label count capped at 8, so the first
                         // label gets Top, the fourth gets Right, and the ninth and all later ones
                         // get Center.
                         int i = Math.Min(8, tmp.Count);
                         labelItem.Model.Position = positions[i];
                         tmp.Add(labelItem.Model);
                     }

                     // Equations are wrapped in a new GeoLabelModel whose ContainerVariable
                     // carries the display name, the equation flag and the equation text; the
                     // wrapper view model serves only to hold that model.
                     var equationItem = item as SelectableItemViewModel<EquationVariable>;
                     if (equationItem != null)
                     {
                         var label = new SelectableItemViewModel<GeoLabelModel>(new GeoLabelModel(equationItem.Model)
                         {
                             ContainerVariable =
                             {
                                 VariableName = equationItem.DisplayName,
                                 IsEquation = true,
                                 Equation = equationItem.Model.Equation
                             }
                         }
                             ,
                             equationItem.DisplayName, false, null);

                         // tmp already includes labels added earlier in this loop, so several
                         // picks in one call get successive positions.
                         int i = Math.Min(8, tmp.Count);
                         label.Model.Position = positions[i];

                         tmp.Add(label.Model);
                     }
                 }

                 // Reassigning the same list runs the setter, which unsubscribes and then
                 // resubscribes every label, so the new labels also get the PropertyChanged
                 // handler without doubling it on the old ones.
                 LabelItems = tmp;
                 // Without this a hidden layer would produce no legend for the labels just added.
                 IsVisible = true;

                 ParentCollectionViewModel?.RebuildSeriesData(false);
                 OnPropertyChanged("LabelItems");
             });

            // Removes one label that matches the given label: by LabelType for title labels, and
            // by LabelType plus variable name for variable labels.
            RemoveColorVariableFromSeriesCommand = new RelayCommand(x =>
            {
                var colorVariable = x as GeoLabelModel;

                if (colorVariable == null)
                    return;

                OfmType deleteItem = null;


                // The loop does not stop at a match, so when several labels match, the last one
                // found is the one removed.
                foreach (GeoLabelModel labelItem in LabelItems)
                {
                    if (colorVariable.LabelType != labelItem.LabelType)
                    {
                        continue;
                    }
                    if (colorVariable.IsTitle)
                    {
                        if (labelItem.LabelType == colorVariable.LabelType)
                        {
                            deleteItem = labelItem;
                        }
                    }
                    else
                    {
                        if (labelItem.ContainerVariable.VariableName == colorVariable.ContainerVariable.VariableName)
                        {
                            deleteItem = labelItem;
                        }
                    }
                }


                // When no label matches, nothing is removed, but the rebuild and notification
                // below still run.
                if (deleteItem != null)
                    LabelItems.Remove(deleteItem);

                ParentCollectionViewModel?.RebuildSeriesData(false);
                OnPropertyChanged("LabelItems");
            });
        }

        /// <summary>
        /// Gives the default placement order used by AddLabelToSeriesCommand; index 8 is Center,
        /// the value used once eight labels exist.
        /// </summary>
        private List<string> GetGeoLabelPositions()
        {
            var positions = new List<string>
            {
                GeoLabelPosition.Top.ToString(),
                GeoLabelPosition.Bottom.ToString(),
                GeoLabelPosition.Left.ToString(),
                GeoLabelPosition.Right.ToString(),
                GeoLabelPosition.TopLeft.ToString(),
                GeoLabelPosition.TopRight.ToString(),
                GeoLabelPosition.BottomLeft.ToString(),
                GeoLabelPosition.BottomRight.ToString(),
                GeoLabelPosition.Center.ToString()
            };

            return positions;
        }


        /// <summary>
        /// Uses the number fixed at construction, so renaming is not possible and names stay
        /// distinct.
        /// </summary>
        public override string Name => "Label Layer" + LayerCount;

        public override bool HasSetupOptions => true;

        /// <summary>
        /// Lists the names of every GeoLabelPosition value, matching the strings stored in a
        /// label's Position.
        /// </summary>
        public IEnumerable<string> LabelPositionOptions => Enum.GetNames(typeof(GeoLabelPosition));


        /// <summary>
        /// This and the options below store their value on LabelModel and raise a change
        /// notification under their own name.
        /// </summary>
        public bool ShowNaNValues
        {
            get { return LabelModel.ShowNaNValues; }
            set
            {
                LabelModel.ShowNaNValues = value;
                OnPropertyChanged("ShowNaNValues");
            }
        }

        public bool ShowZeroValues
        {
            get { return LabelModel.ShowZeroValues; }
            set
            {
                LabelModel.ShowZeroValues = value;
                OnPropertyChanged("ShowZeroValues");
            }
        }

        public bool ShowLabels
        {
            get { return LabelModel.ShowLabels; }
            set
            {
                LabelModel.ShowLabels = value;
                OnPropertyChanged("ShowLabels");
            }
        }

        public bool SpaceLabels
        {
            get { return LabelModel.SpaceLabels; }
            set
            {
                LabelModel.SpaceLabels = value;
                OnPropertyChanged("SpaceLabels");
            }
        }

        public int LabelShift
        {
            get { return LabelModel.LabelShift; }
            set
            {
                LabelModel.LabelShift = value;
                OnPropertyChanged("LabelShift");
            }
        }

        public bool SplitOverlaps
        {
            get { return LabelModel.SplitOverlaps; }
            set
            {
                LabelModel.SplitOverlaps = value;
                OnPropertyChanged("SplitOverlaps");
            }
        }

        public TextBoxViewModel Label { get; }

        /// <summary>
        /// The setter ignores writes when LabelModel is null; the getter reads LabelModel directly.
        /// </summary>
        public OfmList<GeoPointOffset> Offsets
        {
            get { return LabelModel.Offsets; }
            set
            {
                if (LabelModel == null)
                    return;
                LabelModel.Offsets = value;
                OnPropertyChanged("Offsets");
            }
        }

        /// <summary>
        /// Finds the offset for an entity by EntityName with a linear search, and creates and
        /// stores a new one when none exists, so later calls return the same object.
        /// </summary>
        public GeoPointOffset GetOrAddOffset(string name)
        {
            var item = Offsets?.FirstOrDefault(x => ((GeoPointOffset)x).EntityName == name) as GeoPointOffset;
            if (item != null)
                return item;
            else
            {
                item = new GeoPointOffset(name);
                Offsets.Add(item);
            }

            return item;
        }

        /// <summary>
        /// Read-only counterpart of GetOrAddOffset: a missing entity gets nullOffset and nothing is
        /// added.
        /// </summary>
        public Point GetOffset(string name)
        {
            var item = Offsets?.FirstOrDefault(x => ((GeoPointOffset)x).EntityName == name) as GeoPointOffset;
            if (item != null)
                return item.Offset;

            return nullOffset;
        }

        public LabelSelectorViewModel LabelSelectorViewModel
        {
            get { return labelSelectorViewModel; }
            set
            {
                labelSelectorViewModel = value;
                OnPropertyChanged("LabelSelectorViewModel");
            }
        }

        /// <summary>
        /// Collects one container variable view model for each label that names a variable. It
        /// prefers the label's own LabelVariable, then the workspace variable with that name, and
        /// failing both builds one from the stored name and equation.
        /// </summary>
        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            var variables = new List<ContainerVariableViewModel>();

            if (LabelItems != null)
            {
                // Runs before the loop so entries from an earlier call do not survive.
                CleanupUniqueVariableDictionary();

                foreach (GeoLabelModel geoLabelModel in LabelItems)
                {
                    if (!String.IsNullOrEmpty(geoLabelModel.ContainerVariable.VariableName))
                    {
                        var variable = geoLabelModel.LabelVariable ??
                                       WorkspaceService.GetVariableFromName(geoLabelModel.ContainerVariable
                                           .VariableName);

                        var variableViewModel = variable != null
                            ? new ContainerVariableViewModel(variable)
                            : new ContainerVariableViewModel(new OfmContainerVariable
                            {
                                VariableName = geoLabelModel.ContainerVariable.VariableName,
                                IsEquation = geoLabelModel.ContainerVariable.IsEquation,
                                Equation = geoLabelModel.ContainerVariable.Equation
                            });

                        AddOrGetContainerVariableViewModel(variables, variableViewModel);
                    }
                }
            }

            // Runs even when there are no labels, so the stored variable set can become empty.
            UpdateUniqueVariablesModel(variables);

            return variables;
        }

        /// <summary>
        /// Swapping the list moves the PropertyChanged handler from the old labels to the new ones;
        /// a null list leaves no labels subscribed.
        /// </summary>
        public OfmList<GeoLabelModel> LabelItems
        {
            get { return LabelModel.Labels; }
            set
            {
                if (LabelModel == null)
                    return;

                UpdateLabelEvents(false);
                LabelModel.Labels = value;
                UpdateLabelEvents(true);
                OnPropertyChanged("LabelItems");
            }
        }


        /// <summary>
        /// Labels that are null are skipped, and removing a handler that was never added has no
        /// effect, so repeated calls with false do no harm.
        /// </summary>
        private void UpdateLabelEvents(bool add)
        {
            if(LabelModel?.Labels == null)
                return;

            foreach (var geoLabelModel in LabelModel.Labels)
            {
                if (geoLabelModel != null)
                {
                    if (add)
                    {
                        geoLabelModel.PropertyChanged += LabelOnPropertyChanged;
                    }
                    else
                    {
                        geoLabelModel.PropertyChanged -= LabelOnPropertyChanged;
                    }
                }
            }
        }
        /// <summary>
        /// Only Position and LabelColor changes matter here, since both are shown on the map and in
        /// the legend; other properties are ignored.
        /// </summary>
        private void LabelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                LoadSeriesData();
                ParentCollectionViewModel.GenerateLegend();
            }
            if (e.PropertyName == "LabelColor")
            {
                LoadSeriesData();
                ParentCollectionViewModel.GenerateLegend();
            }
        }

        /// <summary>
        /// Forwards the date to the viewport control as a time player message unless
        /// DoNotSendCurrentDataMessage is set.
        /// </summary>
        public override void SetDisplayDate(DateTime date)
        {
            
            if (DoNotSendCurrentDataMessage)
                return;
            var message = new UpdateTimePlayerMessage(date, MappingViewModel);
            GetMultiViewPortControl()?.ExecuteMessage(message);

        }

        /// <summary>
        /// Does nothing when TurnOffDispose is set. Otherwise it releases the factory, detaches
        /// label handlers and clears labels, selector and offsets before the base class disposes.
        /// </summary>
        public override void Dispose()
        {
            if (TurnOffDispose)
                return;

            SeriesDataFactory?.Dispose();
            SeriesDataFactory = null;

            UpdateLabelEvents(false);

            // The setter detaches again and stores null in LabelModel.Labels; its re-attach step
            // then finds no list and returns.
            LabelItems = null;

            LabelSelectorViewModel?.Dispose();
            LabelSelectorViewModel = null;

            Offsets = null;
            base.Dispose();
        }

        /// <summary>
        /// Builds the current variables and entities and flags HasChanged by comparing with the
        /// previous snapshot, which it then replaces.
        /// </summary>
        public override VariableEntityData GetUniqueVariablesAndEntities()
        {          
            var variableEntityData = new VariableEntityData()
            {
                UniqueVariables = GetUniqueVariables(),
                UniqueEntities = GetUniqueEntities()
            };
            variableEntityData.HasChanged = !variableEntityData.IsSame(LastVariableData);
            LastVariableData = variableEntityData;
            return variableEntityData;
        }

        /// <summary>
        /// The dictionary only ever holds the split category, so the result has at most one entity
        /// pair, and none when no category is set.
        /// </summary>
        public IList<EntityPair> GetUniqueEntities()
        {
            var entities = new Dictionary<string, EntityIdentifierViewModel>();

            if (SplitByCategory == null)
                return new List<EntityPair>();

            if (!entities.ContainsKey(SplitByCategory.CategoryValueName))
            {
                var originalIdentifier = SplitByCategory;
                entities.Add(SplitByCategory.CategoryValueName, originalIdentifier);
            }

            return EntityIdentifierViewModelsToEntityPairs(entities.Values);
        }
    }

    /// <summary>
    /// Holds one label for one map point: either entity naming text (name, alias, map label) or a
    /// value with its text form, together with the label model that decides which of them is shown.
    /// </summary>
    public class GeoLabelViewModel
    {
        public GeoLabelViewModel(GeoLabelModel model)
        {
            SetLabelModel(model);
        }
        public GeoLabelViewModel(GeoLabelModel model, string entityName, string alias, string mapLabel)
        {
            SetLabelModel(model);
            EntityName = entityName;
            Alias = alias;
            MapLabel = mapLabel;
        }

        public GeoLabelViewModel(GeoLabelModel model, double value, string text, bool isNumeric)
        {
            SetLabelModel(model);
            Value = value;
            Text = text;
            IsNumeric = isNumeric;
        }

        private void SetLabelModel(GeoLabelModel model)
        {
            LabelModel = model;
        }

        public GeoLabelModel LabelModel { get; set; }
        public double Value { get; set; }
        public string Text { get; set; }
        public string Equation { get; set; }
        public string EntityName { get; set; }
        public string Alias { get; set; }
        public string MapLabel { get; set; }

        public bool IsEquation => LabelModel.IsEquation;

        /// <summary>
        /// Parses the stored position string with Top given as the fallback value.
        /// </summary>
        public GeoLabelPosition Position
        {
            get { return LabelModel.Position.ParseEnum(GeoLabelPosition.Top); }
        }

        public string LabelType => LabelModel.LabelType;

        /// <summary>
        /// Chooses the text by LabelType. Alias and MapLabel fall back to EntityName when empty,
        /// variable values use the variable's ReportDecimals (2 if no variable), equations always
        /// use 2, and any other type gives an empty string.
        /// </summary>
        public string Title
        {
            get
            {
                string title = string.Empty;

                if (LabelType == GeoLabelType.Alias.ToString())
                {
                    title = string.IsNullOrEmpty(Alias) ? EntityName : Alias;
                }
                else if (LabelType == GeoLabelType.EntityName.ToString())
                {
                    title = EntityName;
                }
                else if (LabelType == GeoLabelType.VariableName.ToString())
                {
                    int decimals = 2;
                    if (LabelModel.ContainerVariable != null)
                    {
                        decimals = LabelModel.ContainerVariable.ReportDecimals;
                    }

                    // For example, a value of 3.14159 with ReportDecimals 2 shows as "3.14"; a
                    // non-numeric value shows Text unchanged.
                    title = IsNumeric ? Value.ToString(GetLabelFormat(decimals)) : Text;
                }
                else if (LabelType == GeoLabelType.EquationName.ToString())
                {
                    title = IsNumeric ? Value.ToString(GetLabelFormat(2)) : Text;
                }
                else if (LabelType == GeoLabelType.MapLabel.ToString())
                {
                    title = string.IsNullOrEmpty(MapLabel) ? EntityName : MapLabel;
                }

                return title ?? string.Empty;
            }
        }

        public bool IsNumeric { get; set; }

        /// <summary>
        /// Builds a fixed-decimal format for 0 to 7 decimals. Any other count, negative or above 7,
        /// gives "0.##", which shows at most two decimals and drops trailing zeros. For example,
        /// 2.5 is "2.500" with 3 but "2.5" with 9.
        /// </summary>
        public static string GetLabelFormat(int decimals)
        {
            switch (decimals)
            {
                case 0:
                    return "0";
                case 1:
                    return "0.0";
                case 2:
                    return "0.00";
                case 3:
                    return "0.000";
                case 4:
                    return "0.0000";
                case 5:
                    return "0.00000";
                case 6:
                    return "0.000000";
                case 7:
                    return "0.0000000";
                default:
                    return "0.##";
            }
        }
    }
}

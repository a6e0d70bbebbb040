/*
 * Keeps the list of map layers behind a geographic map and keeps their data, selection, setup
 * panels and legend in step. Adding, removing and swapping layers go through the commands on the
 * underlying model list. The Add branch of the collection-change handler then rebuilds series
 * data: it gathers unique variables and categories from all layers, loads one shared analysis data
 * set, and then rebuilds or refreshes each layer. Date changes on the shared analysis factory are
 * pushed to every layer, and the parent mapping view model provides the map, the legend tree and
 * the one-open-layer setting.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;

#endregion

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoSeriesCollectionViewModel : OfmListViewModel, IParentable, IIdentifiable
    {
        /// <summary>
        /// Backing field for SelectedLayerModel, which raises a change notification and opens the
        /// setup panel of the chosen layer.
        /// </summary>
        private IGeoSeriesViewModel selectedLayerModel;
        public ICommand AddSeriesViewModel { get; private set; }
        public ICommand RemoveSeriesViewModel { get; private set; }
        public ICommand ChangeSeriesViewModel { get; private set; }

        /// <summary>
        /// Read from the static service facade on every access, not cached.
        /// </summary>
        private IWorkspaceFacade WorkspaceService { get { return OfmServices.WorkspaceFacade; } }

        public GeoSeriesCollectionViewModel(OfmViewModelFactory factory, OfmList collection, object parent)
            : base(factory, collection)
        {
            // A new identifier for each instance, set once here because Id has no setter.
            Id = Guid.NewGuid().ToString();
            Parent = parent;
            // The analysis factory takes the workspace filter that is current at construction
            // time. The setter wires its date notifications to this collection.
            MappingData = new AnalysisDataFactory(WorkspaceService.GetCurrentFilter(), parent);
            PrepareCommands();
            // Both handlers are attached only after the commands exist, because collection changes
            // can lead to RebuildSeriesData and RemoveIfNotLast, which use them.
            PropertyChanged += OnPropertyChanged;
            CollectionChanged += OnCollectionChanged;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled. Removals and replacements trigger no rebuild here.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Only the first new item is looked at. Any further items in the same notification
                // are ignored.
                var seriesViewModel = e.NewItems[0] as IGeoSeriesViewModel;
                // A placeholder layer has no data, so adding one triggers neither setup opening
                // nor a rebuild.
                if (seriesViewModel is GeoNoSeriesViewModel)
                {
                    return;
                }
                if (seriesViewModel != null)
                {
                    seriesViewModel.IsSetupVisible = true;
                }
                RebuildSeriesData();
            }
        }

        /// <summary>
        /// Handles notifications raised through this collection's PropertyChanged, keyed by the
        /// property name and the sender.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSetupVisible")
            {
                if (sender is GeoNoSeriesViewModel)
                {
                    return;
                }
                var geoSeriesViewModel = sender as IGeoSeriesViewModel;
                // When a layer's setup opens and the parent allows only one open layer, the others
                // are closed. Those assignments set the value to false, so any notifications they
                // raise fail this check and the loop does not recurse.
                if (geoSeriesViewModel != null && ParentViewModel != null
                    && geoSeriesViewModel.IsSetupVisible
                    && ParentViewModel.OnlyOpenOneLayer)
                {
                    //set IsSetupVisible = false for other series models
                    foreach (var seriesModel in this)
                    {
                        if (!Equals(seriesModel, sender))
                        {
                            var layerModel = seriesModel as IGeoSeriesViewModel;
                            if (layerModel != null) layerModel.IsSetupVisible = false;
                        }
                    }
                }
            }
            else if (e.PropertyName == "CollectionMemberChanged")
            {
                // A member change only rebuilds the legend, not the series data.
                GenerateLegend();
            }
        }

        #region Command Toggles
        private void PrepareCommands()
        {
            // Adds a placeholder model to the underlying list. Picking the new last view model is
            // deferred through the dispatcher, and it gets RemoveIfNotLast as its rule for
            // removing itself when empty.
            AddSeriesViewModel = new RelayCommand(
                x =>
                {
                    if (_ofmCollection != null)
                    {
                        _ofmCollection.Add(new GeoNoSeriesModel());
                        WPFUtility.InvokeUsingDispatcher<GeoSeriesCollectionViewModel>(t =>
                        {
                            if (_ofmCollection != null && _ofmCollection.Count > 0)
                            {
                                SelectedLayerModel = this.LastOrDefault() as IGeoSeriesViewModel;
                                if (SelectedLayerModel != null)
                                {
                                    SelectedLayerModel.RemoveEmptyRule = RemoveIfNotLast;
                                }
                            }
                        }, this);
                    }
                },
                x => _ofmCollection != null
            );
            // The last remaining layer is never removed. The map series tagged with the removed
            // view model are detached, and their ItemsSource is cleared.
            RemoveSeriesViewModel = new RelayCommand(
                x =>
                {
                    var seriesViewModel = x as IGeoSeriesViewModel;
                    if (seriesViewModel != null && this.Count > 1)
                    {
                        var index = this.IndexOf(seriesViewModel);
                        Remove(seriesViewModel);
                        // Keeps the selection on a valid slot. With 3 layers, removing index 2
                        // leaves Count 2, so index becomes 1. Removing index 0 keeps 0, which
                        // selects the former second layer.
                        index = index >= Count ? index - 1 : index;
                        SelectedLayerModel = this[index] as IGeoSeriesViewModel;


                       // Only runs with a MappingViewModel parent. ToList copies the matches so
                       // the map's series collection can be modified in the loop below.
                       var seriesList= ParentViewModel?.View.GeoMap.Series.Where(s => s.Tag == seriesViewModel).ToList();
                       if (seriesList != null)
                       {
                           foreach (Series series in seriesList)
                           {
                               ParentViewModel.View.GeoMap.Series.Remove(series);
                               series.ItemsSource = null;
                           }
                       }


                    }
                    // A single remaining layer is forced visible. The can-execute rule requires
                    // visibility, so this keeps the view consistent.
                    if (Count == 1 && SelectedLayerModel != null)
                    {
                        SelectedLayerModel.IsVisible = true;
                    }


                },
                x => ((IGeoSeriesViewModel)x).IsVisible && ((IGeoSeriesViewModel)x).Layer != 0
            );
            // Expects a Tuple of a layer name and the view model being replaced. Any other
            // argument becomes null, and nothing happens.
            ChangeSeriesViewModel = new RelayCommand(x =>
                                                  {
                                                      var tuple = x as Tuple<string, IGeoSeriesViewModel>;
                                                      ChangeCurrentSeries(tuple);
                                                  });
        }

        /// <summary>
        /// Swaps a layer for a new model of another kind at the same position. It works on the
        /// underlying model list, not on the view models.
        /// </summary>
        public void ChangeCurrentSeries(Tuple<string, IGeoSeriesViewModel> tuple)
        {
            if (tuple == null)
            {
                return;
            }
            var layer = tuple.Item1;
            var current = tuple.Item2;
            // A model not in the list leaves everything unchanged.
            var index = _ofmCollection.IndexOf(current.Model);
            if (index < 0)
            {
                return;
            }
            // Removing before inserting at the same index keeps the new layer where the old one
            // was.
            _ofmCollection.Remove(current.Model);
            AddNewLayer(layer, index);
        }

        /// <summary>
        /// Maps a GeoLayer name to a fresh model, for example Coordinate to GeoScaleSeriesModel and
        /// MapServer to GeoMapSeriesModel. A name matching none of these inserts nothing.
        /// </summary>
        private void AddNewLayer(string layer, int index)
        {
            if (layer == GeoLayer.Contour.ToString())
            {
                _ofmCollection.Insert(index, new GeoContourSeriesModel());
            }
            else if (layer == GeoLayer.Grid.ToString())
            {
                _ofmCollection.Insert(index, new GeoGridSeriesModel());
            }
            else if (layer == GeoLayer.Heat.ToString())
            {
                _ofmCollection.Insert(index, new GeoHeatSeriesModel());
            }
            else if (layer == GeoLayer.Bubble.ToString())
            {
                _ofmCollection.Insert(index, new GeoBubbleSeriesModel());
            }
            else if (layer == GeoLayer.Deviation.ToString())
            {
                _ofmCollection.Insert(index, new GeoDeviationSeriesModel());
            }
            else if (layer == GeoLayer.Annotation.ToString())
            {
                _ofmCollection.Insert(index, new GeoAnnotationSeriesModel());
            }
            else if (layer == GeoLayer.ShapeFile.ToString())
            {
                _ofmCollection.Insert(index, new GeoShapeSeriesModel());
            }
            else if (layer == GeoLayer.Coordinate.ToString())
            {
                _ofmCollection.Insert(index, new GeoScaleSeriesModel());
            }
            else if (layer == GeoLayer.WellSpacing.ToString())
            {
                _ofmCollection.Insert(index, new GeoWellSpacingSeriesModel());
            }
            else if (layer == GeoLayer.WellSymbol.ToString())
            {
                _ofmCollection.Insert(index, new GeoWellSymbolSeriesModel());
            }
            else if (layer == GeoLayer.Bounded.ToString())
            {
                _ofmCollection.Insert(index, new GeoBoundedSeriesModel());
            }
            else if (layer == GeoLayer.Label.ToString())
            {
                _ofmCollection.Insert(index, new GeoLabelSeriesModel());
            }
            else if (layer == GeoLayer.MapServer.ToString())
            {
                _ofmCollection.Insert(index, new GeoMapSeriesModel());
            }
        }

        /// <summary>
        /// Lets a layer remove itself unless it is the only or the last one. With 3 layers, the one
        /// at index 2 stays and the one at index 0 is removed through RemoveSeriesViewModel.
        /// </summary>
        internal void RemoveIfNotLast(IGeoSeriesViewModel vm)
        {
            var currentIndex = IndexOf(vm);
            if (Count > 1 && currentIndex != Count - 1)
            {
                RemoveSeriesViewModel.Execute(vm);
            }
        }

        #endregion

        /// <summary>
        /// Assigning a layer opens its setup panel. With OnlyOpenOneLayer, the handler above may
        /// then close the others. Null clears the selection without touching any panel.
        /// </summary>
        public IGeoSeriesViewModel SelectedLayerModel
        {
            get
            {
                return selectedLayerModel;
            }

            set
            {
                selectedLayerModel = value;
                if (selectedLayerModel != null)
                {
                    selectedLayerModel.IsSetupVisible = true;
                }
                OnPropertyChanged("SelectedLayerModel");
            }
        }

        public AnalysisDataFactory MappingData
        {
            get
            {
                return mappingDataBackingField;
            }

            // Moves the date subscription from the old factory to the new one, so only the current
            // factory drives refreshes. Null is allowed.
            set
            {
                if (mappingDataBackingField != null)
                {
                    mappingDataBackingField.PropertyChanged -= MappingDataBackingField_PropertyChanged;
                }
                mappingDataBackingField = value;
                if (mappingDataBackingField != null)
                {
                    mappingDataBackingField.PropertyChanged += MappingDataBackingField_PropertyChanged;
                }
                OnPropertyChanged("MappingData");
            }
        }

        /// <summary>
        /// On a date change, each layer gets the new date before its data is reloaded.
        /// </summary>
        private void MappingDataBackingField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentDate")
            {
                foreach (var obj in this)
                {
                    var seriesViewModel = obj as IGeoSeriesViewModel;
                    seriesViewModel?.SetDisplayDate(MappingData.CurrentDate);
                    seriesViewModel?.LoadSeriesData();
                }
            }
        }

        /// <summary>
        /// IMPORTANT: For ContainerVariableViewModel, always do not clone the object. This will
        /// cause issue where variables having same id are used in multiple places only one variable
        /// is accounted for when fetching analysis data.
        /// </summary>
        internal void ReBuildAnalysisData()
        {
            //build an analysis data based on all possible variables from series
            IList<ContainerVariableViewModel> uniqueVariables = GetUniqueVariables();

            //build an analysis data based on all possible unique categories from series
            IList<EntityIdentifierViewModel> categories = GetUniqueCategories();
            // Does nothing when MappingData is null, for example after Dispose.
            MappingData?.LoadAnalysisData(ParentViewModel, uniqueVariables, categories);
        }

        /// <summary>
        /// Rebuilds the shared analysis data at most once or twice per call, then rebuilds only the
        /// layers whose variables or entities changed. The other layers just refresh their selected
        /// points. forceRebuild makes every layer rebuild.
        /// </summary>
        public void RebuildSeriesData(bool forceRebuild = false)
        {
            //reset sync properties
            ParentViewModel?.ResetSyncPropeties();

            // Keyed by view model. A view model appearing twice in the collection would make
            // Dictionary.Add throw.
            Dictionary<IGeoSeriesViewModel, VariableEntityData> createdOn = new Dictionary<IGeoSeriesViewModel,VariableEntityData>();
            
            foreach (var obj in this)
            {
                var seriesViewModel = obj as IGeoSeriesViewModel;
                var var = seriesViewModel?.GetUniqueVariablesAndEntities();
                if (var != null)
                {
                    createdOn.Add(seriesViewModel, var);
                }
            }
            // When no layer reports variable data, the analysis data is rebuilt anyway. Unless
            // forced, the flow then goes on to the refresh-only branch, since Any on an empty set
            // is false.
            if (createdOn.Count == 0)
            {
                ReBuildAnalysisData();
            }
            // Example: layer A has changed and layer B has not. The analysis is rebuilt once, A
            // rebuilds its series and B only updates its selected points.
            if (createdOn.Values.Any(v => v.HasChanged) || forceRebuild)
            {
                ReBuildAnalysisData();

                foreach (var obj in this)
                {
                    var seriesViewModel = obj as IGeoSeriesViewModel;
                    if (seriesViewModel != null)
                    {
                        bool updateNeeded = true;
                        VariableEntityData variableEntityData;
                        // A layer with no entry in createdOn counts as needing a full rebuild.
                        if (createdOn.TryGetValue(seriesViewModel, out variableEntityData) && !variableEntityData.HasChanged)
                        {
                            updateNeeded = false;
                        }
                        if (updateNeeded || forceRebuild)
                        {
                            ((IRebuildSeriesData)seriesViewModel).RebuildSeriesData();
                        }
                        else
                        {

                            seriesViewModel.UpdateSelectedPoints();

                        }
                    }
                }
            }
            else
            {
                foreach (var obj in this)
                {
                    var seriesViewModel = obj as IGeoSeriesViewModel;
                    seriesViewModel?.UpdateSelectedPoints();
                }
            }

            // Without a map there is nothing to redraw.
            if (ParentViewModel?.View?.GeoMap == null)
            {
                return;
            }
            foreach (var series in ParentViewModel.View.GeoMap.Series)
            {
                if (series is OfmGeographicBubbleSeries)
                {
                    var bubbleSeries = series as OfmGeographicBubbleSeries;
                    // Bubble layers are redrawn explicitly through their hosted series after the
                    // data changes.
                    bubbleSeries.HostedSeries.RenderSeries();
                }
            }
        }

        /// <summary>
        /// True only for a geo layer with at least one valid variable.
        /// </summary>
        private bool SeriesHasVariables(IOfmViewModel series)
        {
            var seriesViewModel = series as IGeoSeriesViewModel;
            if (seriesViewModel == null)
            {
                return false;
            }
            return seriesViewModel.GetUniqueVariables().Any(x => x.IsValid());
        }

        /// <summary>
        /// Builds the category set for the shared analysis data. Layers with no data (scale,
        /// placeholder, well symbol), no valid variables or no split category add nothing.
        /// </summary>
        public IList<EntityIdentifierViewModel> GetUniqueCategories()
        {
            //note: as the Analysis dependes primarily on the combination of categories 
            //needed by different series

            //populate all unique categories
            Dictionary<string, EntityIdentifierViewModel> uniqueCategroyCollection =
                new Dictionary<string, EntityIdentifierViewModel>();
            foreach (var series in this)
            {
                // These layer kinds are skipped before any variable check.
                if (series is GeoScaleSeriesViewModel || series is GeoNoSeriesViewModel ||
                    series is GeoWellSymbolSeriesViewModel)
                {
                    continue;
                }
                if (!SeriesHasVariables(series))
                {
                    continue;
                }
                var iSeries = series as IGeoSeriesViewModel;
                if (iSeries?.SplitByCategory == null)
                {
                    continue;
                }
                EntityIdentifierViewModel model = null;
                // Bounded layers add each area identifier under its category value name. The first
                // identifier with a given name wins, blank names are skipped, and model stays null
                // here.
                if (series is GeoBoundedSeriesViewModel)
                {
                    GeoBoundedSeriesViewModel geoBoundedSeries = (GeoBoundedSeriesViewModel)series;
                    foreach (var outerModel in geoBoundedSeries.AreaContainers)
                    {
                        AreaContainerViewModel innerModel = (AreaContainerViewModel)outerModel;
                        foreach (EntityIdentifierViewModel identifierViewModel in innerModel.EntityIdentifierList)
                        {
                            if (string.IsNullOrWhiteSpace(identifierViewModel?.CategoryValueName) ||
                                uniqueCategroyCollection.ContainsKey(identifierViewModel.CategoryValueName))
                            {
                                continue;
                            }
                            uniqueCategroyCollection.Add(identifierViewModel.CategoryValueName, identifierViewModel);
                        }
                    }
                }
                else
                {
                    // Other layers share one entry per explode and split value pair. The entry is
                    // the layer's own SplitByCategory instance, so the change below alters that
                    // layer's object.
                    var key = UniqueCategoryKey(iSeries);
                    if (!uniqueCategroyCollection.ContainsKey(key))
                    {
                        model = iSeries.SplitByCategory;
                        uniqueCategroyCollection.Add(key, model);
                    }
                }
                var bubbleSeries = series as IGeoSeriesViewModel;
                // model is only non-null when this layer's entry was added just now, under the
                // joined key; it then carries the explode category.
                if (bubbleSeries?.ExplodeByCategory != null && model != null)
                {
                    // Creates a new identifier from the explode category's EntityIdentifier so the
                    // split entry carries the explode category.
                    model.SplitByEntityIdentifierViewModel = new EntityIdentifierViewModel(bubbleSeries.ExplodeByCategory.EntityIdentifier);
                }
                //special treatment in code for Deviation Completion
                if (series is GeoDeviationSeriesViewModel && !uniqueCategroyCollection.ContainsKey("Completion"))
                {
                    // Deviation layers need the completion category too. It is added once, however
                    // many deviation layers there are.
                    model = new EntityIdentifierViewModel(new EntityIdentifier
                    {
                        CategoryTypeName = CategoryType.Completion.ToString(),
                        CategoryValueName = CategoryType.Completion.ToString(),
                        EntityName = CategoryType.Completion.ToString(),
                    });
                    uniqueCategroyCollection.Add("Completion", model);
                }
            }

            //Note: Combining 2 bcz the parameter sets passed will return analysisResults
            //based on combination of Category type and category value
            return uniqueCategroyCollection.Values.ToList();
        }

        /// <summary>
        /// Builds a key from the type names of ExplodeBy and SplitBy. A null side becomes an empty
        /// string, so a model with only SplitBy gives "|" followed by its type name.
        /// </summary>
        private string UniqueCategoryKey(GeoBubbleSeriesModel model)
        {
            return (model.ExplodeBy?.CategoryTypeName) + "|" + ((model.SplitBy?.CategoryTypeName));
        }

        /// <summary>
        /// Joins the explode and split value names with "|". Null parts concatenate as empty
        /// strings, so a layer with neither gives "|", and one with only a split value S gives
        /// "|S".
        /// </summary>
        private string UniqueCategoryKey(IGeoSeriesViewModel seriesViewModel)
        {
            return (seriesViewModel?.ExplodeByCategory?.CategoryValueName) + "|" + ((seriesViewModel?.SplitByCategory?.CategoryValueName));
        }

        /// <summary>
        /// only variable specific to each series render set, if it is outside and is same class
        /// product is wrong
        /// </summary>
        /// <returns></returns>
        public IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            // The key comes from the shared analysis cache. Two layers using the same variable
            // therefore contribute one entry, and the first instance seen is the one kept.
            Dictionary<string/*variableId*/, ContainerVariableViewModel> uniqueVariableCollection =
                new Dictionary<string, ContainerVariableViewModel>();
            foreach (var obj in this)
            {
                var series = obj as IGeoSeriesViewModel;
                if (series == null)
                {
                    continue;
                }
                foreach (var variable in series.GetUniqueVariables())
                {
                    // Invalid variables are dropped here, so they never reach LoadAnalysisData.
                    if (!variable.IsValid())
                    {
                        continue;
                    }

                    var key = GetVariableKey(variable);

                    if (!uniqueVariableCollection.ContainsKey(key))
                    {
                        uniqueVariableCollection.Add(key, variable);
                    }
                }
            }
            return uniqueVariableCollection.Values.ToList();
        }

        private string GetVariableKey(ContainerVariableViewModel v)
        {
            // The same key function as the shared analysis cache, so deduplication matches how the
            // cache identifies variables.
            return AnalysisDataCache.Instance.GetVariableKey(v);
        }

        /// <summary>
        /// Rebuilds the legend from scratch. Hidden layers, layers without a MappingViewModel and
        /// layers returning no title are left out. Without a MappingViewModel parent, titles are
        /// still generated but not added.
        /// </summary>
        public void GenerateLegend()
        {
            ParentViewModel?.LegendViewModel.LegendTree.Clear();
            foreach (var item in this)
            {
                var seriesView = (IGeoSeriesViewModel)item;
                if (!seriesView.IsVisible || seriesView.MappingViewModel == null)
                {
                    continue;
                }
                LegendTitle legendTitle = seriesView.GenerateSeriesLegend();
                if (legendTitle == null)
                {
                    continue;
                }
                ParentViewModel?.LegendViewModel.LegendTree.AddItem(legendTitle);
            }
        }

        /// <summary>
        /// Backing field for Parent.
        /// </summary>
        private object parentBackingField;
        /// <summary>
        /// Backing field for MappingData. It is read directly in Dispose to detach the date
        /// handler.
        /// </summary>
        private AnalysisDataFactory mappingDataBackingField;

        /// <summary>
        /// Setting Parent raises a change for Parent only. ParentViewModel is derived from it on
        /// every read.
        /// </summary>
        public object Parent
        {
            get
            {
                return parentBackingField;
            }

            set
            {
                parentBackingField = value;
                OnPropertyChanged("Parent");
            }
        }

        /// <summary>
        /// Null when Parent is not a MappingViewModel. Legend updates, map series removal, sync
        /// reset and the one-open-layer rule are then skipped.
        /// </summary>
        public MappingViewModel ParentViewModel
        {
            get
            {
                return Parent as MappingViewModel;
            }
        }

        /// <summary>
        /// Detaches and disposes the analysis factory, then clears it through the setter. Removing
        /// a handler that is no longer attached is a no-op, so the setter's unsubscribe is
        /// harmless. The selection and parent are cleared before the base list is disposed.
        /// </summary>
        public override void Dispose()
        {
            if (MappingData != null)
            {
                if (mappingDataBackingField != null)
                {
                    mappingDataBackingField.PropertyChanged -= MappingDataBackingField_PropertyChanged;
                }
                MappingData.Dispose();
            }
            MappingData = null;
            SelectedLayerModel = null;
            Parent = null;
            base.Dispose();
        }

        /// <summary>
        /// Fixed for the lifetime of the instance and assigned only in the constructor.
        /// </summary>
        public string Id { get; }
    }
}

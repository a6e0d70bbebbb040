/*
 * Draws a map layer in which each area container's groups of entity locations become filled
 * convex-hull polygons, each coloured by a colour-by value for the current date, with legend rows
 * built to match. A full refresh runs in a fixed order: the parent rebuilds analysis data, each
 * container gets its colour-by range, BuildEntityAreas resolves entities and their point groups,
 * and BuildPolygons turns those groups into hulls and legend groups. A date change recomputes only
 * the colour-by values and the polygons, reusing the point groups already cached on each
 * container. Commands let the user add or remove container variables, choose entities or
 * categories for a container, and export the current polygons to an annotation file.
 */
using Color = System.Windows.Media.Color;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Data.Spatial;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Styles;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.ShapeFile;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.DockLegend.Controls;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoBoundedSeriesViewModel : GeoSeriesViewModel,IGeoOffset
    {
        /// <summary>
        /// Legend groups keyed by "variable - entity" or "variable - category", each holding one
        /// pentagon swatch per listed name; rebuilt from scratch by BuildPolygons and read by
        /// AreaLegendItems.
        /// </summary>
        private Dictionary<string, BoundedLegendValue> legendList;
        /// <summary>
        /// Shared by every instance and never decremented, so each new layer gets the next number:
        /// the first is named "Bounded Layer1", the second "Bounded Layer2", and so on.
        /// </summary>
        private static int layerCounter;
        private List<GeoPolyLine> shapeListBackingField;
        private OfmListViewModel _areaContainers;
        private EntitySelectorViewModel _entitySelectorViewModel;

        /// <summary>
        /// Null when the model passed in is not a bounded model; the constructor then never creates
        /// AreaContainers.
        /// </summary>
        public GeoBoundedSeriesModel BoundedModel { get; }

        public BoundedSeriesDataFactory SeriesDataFactory { get; }

        public override GeoLayer Layer => BoundedModel.Layer;

        public ICommand AddColorVariableToSeriesCommand { get; private set; }

        public ICommand RemoveColorVariableFromSeriesCommand { get; private set; }

        public ICommand OpenVariableSelectorCommand { get; private set; }

        public ICommand OpenEntitySelectorCommand { get; private set; }

        public ICommand AddEntitiesToSelectedCurveContainerCommand { get; private set; }

        public ICommand SaveAnnotationFileDialogCommand { get; private set; }


        /// <summary>
        /// Remembered by the entity-selector command so the later "add entities" command knows
        /// which container to update.
        /// </summary>
        public AreaContainerViewModel SelectedCurveContainer { get; set; }

        /// <summary>
        /// LayerCount is fixed in the constructor, so the name stays the same for the life of the
        /// instance.
        /// </summary>
        public override string Name => "Bounded Layer" + LayerCount;

        public override bool HasSetupOptions => true;

        /// <summary>
        /// Holds the polygons produced by the last BuildPolygons run; this is also the list written
        /// to annotation files.
        /// </summary>
        public List<GeoPolyLine> ShapeList
        {
            get { return shapeListBackingField; }
            set
            {
                shapeListBackingField = value;
                OnPropertyChanged("ShapeList");
            }
        }

        /// <summary>
        /// Stored on the model so the setting is kept with the layer, and also passed to the
        /// annotation writer.
        /// </summary>
        public bool ShowLabels
        {
            get { return BoundedModel.ShowLabels; }
            set
            {
                BoundedModel.ShowLabels = value;
                OnPropertyChanged("ShowLabels");
            }
        }

        /// <summary>
        /// Swapping the list moves the change handler across, so only the current list can trigger
        /// point rebuilds and a replaced list no longer calls back into this layer.
        /// </summary>
        public OfmListViewModel AreaContainers
        {
            get { return _areaContainers; }
            set
            {
                //remove the changed handler from the current area containers
                if (_areaContainers != null)
                {
                    _areaContainers.PropertyChanged -= AreaContainersOnPropertyChanged;
                }
                _areaContainers = value;
                //and set it on the new container
                if (_areaContainers != null)
                {
                    _areaContainers.PropertyChanged += AreaContainersOnPropertyChanged;
                }
                OnPropertyChanged("AreaContainers");

            }
        }

        /// <summary>
        /// A change to a container's DimensionsViewModel (its colour scale) recomputes ranges and
        /// polygons through ReBuildPointList, without rebuilding the parent's analysis data.
        /// </summary>
        private void AreaContainersOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Refresh the area plot if the Color By has changed.
            if (e.PropertyName == "DimensionsViewModel")
            {
                ReBuildPointList();
            }
        }

        public EntitySelectorViewModel EntitySelectorViewModel
        {
            get { return _entitySelectorViewModel; }
            set
            {
                _entitySelectorViewModel = value;
                OnPropertyChanged("EntitySelectorViewModel");
            }
        }

        static GeoBoundedSeriesViewModel()
        {
        }

       

        /// <summary>
        /// The factory argument is not used; construction is delegated entirely to the model-only
        /// constructor.
        /// </summary>
        public GeoBoundedSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model) : this(model)
        {
        }

        public GeoBoundedSeriesViewModel(GeoSeriesModel model) : base( model)
        {
            // Increment before copying, so the first layer created is numbered 1.
            layerCounter ++;
            LayerCount = layerCounter;
            // The as-cast yields null for other model types, and the following null check then
            // skips building the container list.
            BoundedModel = model as GeoBoundedSeriesModel;
            SeriesDataFactory = new BoundedSeriesDataFactory();
            if (BoundedModel != null)
                AreaContainers = new OfmListViewModel(MappingAnalysis.ViewModelFactory, BoundedModel.AreaContainers);
            // Marks which property names the base class treats as data properties for this layer.
            DataPropertyNames = new List<string> { "IsSetupVisible", "IsVisible" };
            PrepareCommands();
            PointList = new List<GeoPoint>();
            EntitySelectorViewModel = new EntitySelectorViewModel(false);
            // Some of the test don't have a Parent.
            ParentCollectionViewModel?.RebuildSeriesData(false);
        }

        public override void UpdateSelectedPoints()
        {
            // Not needed as this is a area series
        }

        /// <summary>
        /// First stage of a load: resolves each container's entities, asks the data factory for
        /// point groups per shape, builds series data and sets each shape's colour-by value for the
        /// parent's current date. The groups are stored on the container in GeoShapes, where
        /// BuildPolygons and SetDisplayDate read them later.
        /// </summary>
        public void BuildEntityAreas() 
        {
            this.legendList = new Dictionary<string, BoundedLegendValue>();
            foreach (AreaContainerViewModel containerViewModel in AreaContainers)
            {
                var variableViewModel = containerViewModel.ContainerVariable;
                if (variableViewModel == null)
                    continue;

                // Set ColorBy's color to Black if it is an equation.
                containerViewModel.DimensionsViewModel.ColorScale.VariableColor =
                    containerViewModel.ContainerVariable.IsEquation ? Colors.Black.ToOfmColor() : containerViewModel.ContainerVariable.SeriesLineColor.ToOfmColor();

                // Includes both explicitly named entities and entities expanded from categories,
                // so the same entity can appear more than once.
                var entityList = GetCurveContainerEntityList(containerViewModel);
                
                // GeoShapes maps each shape key to its list of points; later stages rely on this
                // cached mapping instead of querying again.
                containerViewModel.GeoShapes = this.SeriesDataFactory.GetGeoShapes(this, entityList);
                
                foreach (var geoShapePointsPair in containerViewModel.GeoShapes)
                {
                    var coordinates = geoShapePointsPair.Value;

                    // Fewer than three points cannot enclose an area, so such groups get neither
                    // series data nor a colour-by value.
                    if (coordinates.Count < 3)
                        continue;
                    
                    // PointList is reassigned for each qualifying group, so after the loop it
                    // holds the result for the last group processed.
                    PointList = this.SeriesDataFactory.BuildSeriesData(ParentCollectionViewModel.MappingData, containerViewModel.ContainerVariable, containerViewModel, geoShapePointsPair);
                    // ColorBy is read later by GetColorByColor; a NaN here produces the empty
                    // colour.
                    geoShapePointsPair.Key.ColorBy = geoShapePointsPair.Key.GetColorByValue(ParentCollectionViewModel.MappingData.CurrentDate);
                }

                // Distinct collapses an entity listed both by name and through a category into one
                // count, using Entity's equality.
                containerViewModel.EntityCount = entityList.Distinct().Count();
            }
        }

        /// <summary>
        /// Second stage: turns each cached point group of three or more points into a hull polygon
        /// coloured from the container's colour-by range, collects the results into ShapeList, and
        /// refreshes the map. It depends on GeoShapes and on ColorByMin and ColorByMax being set
        /// beforehand.
        /// </summary>
        private void BuildPolygons()
        {
            List<GeoPolyLine> points = new List<GeoPolyLine>();

            this.legendList = new Dictionary<string, BoundedLegendValue>();

            foreach (AreaContainerViewModel containerViewModel in AreaContainers)
            {
                var variableViewModel = containerViewModel.ContainerVariable;
                if (variableViewModel == null)
                    continue;

                foreach (var geoShapePointsPair in containerViewModel.GeoShapes)
                {
                    var geoPoints = geoShapePointsPair.Value;

                    if (geoPoints.Count < 3)
                        continue;

                    // Needs ColorByMin and ColorByMax, which GetMinMaxColorByValues sets before
                    // LoadSeriesData runs.
                    var color = GetColorByColor(containerViewModel, geoShapePointsPair.Key.ColorBy);

                    var flag = BuildEntityPolygon(variableViewModel.VariableName, color, geoPoints, geoShapePointsPair.Key.EntityName, geoShapePointsPair.Key.CategoryName, containerViewModel, geoShapePointsPair.Key.ColorBy);
                    if (flag != null)
                        points.Add(flag);
                }
            }
            // Assigning through the property raises ShapeList change notification before the map
            // is redrawn.
            ShapeList = points;
            MappingViewModel.RefreshMap();

        }

        /// <summary>
        /// Builds one polygon for a point group and, as side effects, makes sure the container has
        /// a ShapeViewModel for the entity name and adds the group's names to the legend groups. It
        /// returns null only for fewer than three points; if the hull cannot be computed, the
        /// polyline is still returned, just with no points.
        /// </summary>
        private GeoPolyLine BuildEntityPolygon(string variableName, Color color, List<GeoPoint> geoEntities, string name, string categoryName, AreaContainerViewModel area, double value)
        {
            if (geoEntities.Count < 3)
                return null;

            GeoPolyLine polyLine = new GeoPolyLine()
            {
                AreaViewModel = area,
                ViewModel = this
            };
            
            //Put the mapping series reference in the polyLine generate on the fly shapeViewModel so we can show the entity points
            ShapeViewModel shapeVM = area.FindShapeById(name);
            // Shape view models are looked up by name, so a shape drawn again on a later rebuild
            // reuses its existing view model.
            if (shapeVM == null)
            {
                shapeVM = new ShapeViewModel(new ShapeModel())
                {
                    Id = name,
                    Title = name,
                    OriginalTitle = name,
                    Value = value
                };

                // A new shape starts with both default and custom colour set; for an existing
                // shape only the default colour is updated, so any custom colour already set on it
                // is left as it is.
                shapeVM.ShapeColor.DefaultColor = color;
                shapeVM.ShapeColor.CustomColor = color;
                // Added to both the model's shape list and the container's view-model list so the
                // two stay in step.
                area.Model.Shapes.Add(shapeVM.Model);
                area.AddShape(shapeVM);
            }
            else
                shapeVM.ShapeColor.DefaultColor = color;

            polyLine.ShapeViewModel = shapeVM;
            
            // The polygon is the convex hull of the group's points, so interior points do not
            // affect its outline.
            DbGeometry point = ConvertGeoCoordinatesToPolygon(geoEntities);
            if (point != null)
            {
                // PointAt on DbGeometry is 1-based, hence idx + 1. Coordinates are nullable, and
                // points without both X and Y are skipped.
                for (int idx = 0; idx < point.PointCount; idx++)
                {
                    var xcoord = point.PointAt(idx + 1).XCoordinate;
                    var ycoord = point.PointAt(idx + 1).YCoordinate;
                    if (xcoord != null && ycoord != null)
                    {
                        var outPoint = new Point((double)xcoord, (double)ycoord);
                        polyLine.Points.Add(new Point(outPoint.X, outPoint.Y));
                    }
                }
            }
            // Without a category, every entity in the group becomes its own legend entry under
            // "variable - shape name"; with a category, the shape name is one entry under
            // "variable - category". For example, variable Oil, category North and shape A give
            // key "Oil - North" with entry "A".
            if (string.IsNullOrEmpty(categoryName))
            {
                // Treat each as a separate name in the bounded
                foreach (GeoPoint geoEntity in geoEntities)
                {
                    CreateOrAddCategoryList(area, variableName + " - " + name, shapeVM.ShapeColor.Brush, geoEntity.EntityName);
                }
            }
            else
            {
                CreateOrAddCategoryList(area, variableName + " - " + categoryName, shapeVM.ShapeColor.Brush, name);
            }            

            return polyLine;
        }

        /// <summary>
        /// Maps a colour-by value onto the container's colour scale. It returns the empty colour
        /// for NaN, and also when the minimum equals Double.MaxValue or the maximum equals
        /// Double.MinValue, which are treated as "no range".
        /// </summary>
        private Color GetColorByColor(AreaContainerViewModel area, double colorBy)
        {
            // Return empty if no data
            if (double.IsNaN(colorBy))
            {
                return MappingExtensions.EmptyCustomColor;
            }
            
            // MathUtility.IsEqual is used here for a tolerance-based comparison against the
            // extreme values.
            if (MathUtility.IsEqual(area.ColorByMin, Double.MaxValue))
            {
                return MappingExtensions.EmptyCustomColor;
            }

            if (MathUtility.IsEqual(area.ColorByMax, Double.MinValue))
            {
                return MappingExtensions.EmptyCustomColor;
            }

            return area.DimensionsViewModel.ColorScale.GetColor(area.ColorByMax, area.ColorByMin, colorBy);
        }

        /// <summary>
        /// Adds one swatch to a legend group, creating the group for that key the first time the
        /// key is seen.
        /// </summary>
        private void CreateOrAddCategoryList(AreaContainerViewModel area, string category, SolidColorBrush brush, string name)
        {
            BoundedLegendValue legend;
            // A repeated key appends to the existing group, so one legend row can gather entries
            // from several shapes.
            if (!this.legendList.TryGetValue(category, out legend))
            {
                legend = new BoundedLegendValue(area, new List<PentagonColorNameViewModel>()); //bounded use pentagons, but split uses hexagons
                this.legendList.Add(category, legend);
            }

            legend.ItemsList.Add(new PentagonColorNameViewModel(brush, name));
        }

        /// <summary>
        /// An identifier with no entity name stands for a category and expands to that category's
        /// entities; one with a name is looked up under the current filter. Categories of type None
        /// without a name, and names that cannot be found, add nothing.
        /// </summary>
        private List<Entity> GetCurveContainerEntityList(AreaContainerViewModel container)
        {
            var entityList = new List<Entity>();

            foreach (var entityIdentifierViewModel in container.EntityIdentifierList.OfType<EntityIdentifierViewModel>())
            {
                if (string.IsNullOrEmpty(entityIdentifierViewModel.EntityName))
                {
                    // We are dealing with a category, get the entities belonging to this category
                    if (entityIdentifierViewModel.CategoryType != CategoryType.None)
                    {
                        // The expanded category entities are appended without removing duplicates.
                        var entities = WorkspaceService.GetEntitiesForCategory(entityIdentifierViewModel.CategoryType, entityIdentifierViewModel.CategoryValueName, true).ToList();
                        entityList.AddRange(entities);
                    }
                }
                else
                {
                    // We are dealing with a specific entity
                    var entity = WorkspaceService.GetEntityFromName(WorkspaceService.GetCurrentFilter(), entityIdentifierViewModel.EntityName, entityIdentifierViewModel.CategoryValueName);
                    if (entity != null)
                        entityList.Add(entity);
                }
            }

            return entityList;
        }

        /// <summary>
        /// Utilising the data factory, rebuild the data model and set the mapping point list.
        /// </summary>
        public override void RebuildSeriesData()
        {
            // The steps run in this order because the colour-by ranges must exist before
            // LoadSeriesData colours the polygons; the legend is generated again after the load.
            ParentCollectionViewModel?.ReBuildAnalysisData();
            GetMinMaxColorByValues();
            LoadSeriesData();
            ParentCollectionViewModel?.GenerateLegend();
        }

        /// <summary>
        /// Lighter than RebuildSeriesData: it recomputes ranges and polygons but does not ask the
        /// parent to rebuild its analysis data.
        /// </summary>
        protected override void ReBuildPointList()
        {
            GetMinMaxColorByValues();
            LoadSeriesData();
        }

        public override void LoadSeriesData()
        {
            // This is called to optimize loading by skipping the rebuild of data.
            if (ParentCollectionViewModel?.MappingData == null)
                return;
            // BuildEntityAreas must run before BuildPolygons, because the polygons are built from
            // the GeoShapes it fills.
            BuildEntityAreas();
            BuildPolygons();
            ParentCollectionViewModel?.GenerateLegend();
        }

        /// <summary>
        /// Stores a colour-by range on each container from the parent's mapping data; it does
        /// nothing when there is no mapping data.
        /// </summary>
        private void GetMinMaxColorByValues()
        {
            if (ParentCollectionViewModel?.MappingData == null)
                return;
            foreach (var container in AreaContainers.OfType<AreaContainerViewModel>())
            {
                // Only results whose entity identifier matches one of the container's identifiers
                // count toward the range.
                var minmax = GetVariableDataMinMax(ParentCollectionViewModel?.MappingData, container.ContainerVariable, container.EntityIdentifierList.OfType<EntityIdentifierViewModel>().ToList());
                container.ColorByMin = minmax.MinValue;
                container.ColorByMax = minmax.MaxValue;
            }
        }

        /// <summary>
        /// Builds the range as shown: the minimum is always 0 and the maximum is the sum of each
        /// matching result's maximum, skipping nulls, Double.MinValue and NaN. For example,
        /// matching results with maxima 5, NaN and 7 give the range 0 to 12.
        /// </summary>
        public RangeDouble GetVariableDataMinMax(AnalysisDataFactory dataFactory, ContainerVariableViewModel variable, List<EntityIdentifierViewModel> identifiers)
        {
            double maxValue = 0;
            double minValue = 0;

            foreach (var result in dataFactory.GetResultsForVariable(variable))
            {
                if (identifiers.Any(x => Equals(x.EntityIdentifier, result.EntityPair.EntityIdentifier)))
                {
                    // The null-conditional chain skips results that have no range or no maximum.
                    if (result?.ValueRange?.MaxValue != null)
                    {
                        var value = (double)result.ValueRange.MaxValue;
                        if (value != double.MinValue && (!double.IsNaN(value)))
                        {
                            maxValue += (double)result.ValueRange.MaxValue;
                        }
                        
                    }
                }
            }

            return new RangeDouble(minValue, maxValue);
        }

        /// <summary>
        /// Writes the points as WKT text of the form "MULTIPOINT(x y,x y,...)" and returns the
        /// convex hull of that geometry. For example, points (1, 2) and (3.5, 4) give "MULTIPOINT(1
        /// 2,3.5 4)".
        /// </summary>
        public static DbGeometry ConvertGeoCoordinatesToPolygon(List<GeoPoint> points)
        {
            int count = 0;
            StringBuilder wellString = new StringBuilder();
            wellString.Append("MULTIPOINT(");
            foreach (GeoPoint item in points)
            {
                if (count == 0)
                {
                    // The invariant culture keeps '.' as the decimal separator, since a
                    // culture-specific comma would break the WKT text.
                    wellString.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1}", item.X, item.Y));
                }
                else
                {
                    wellString.Append(string.Format(CultureInfo.InvariantCulture, ",{0} {1}", item.X, item.Y));
                }
                count++;
            }
            wellString.Append(")");
            DbGeometry geom;

            // Parsing happens outside the try block, so an error while reading the text reaches
            // the caller; only a failure while computing the hull becomes null.
            geom = DbGeometry.MultiPointFromText(wellString.ToString(), DbGeometry.DefaultCoordinateSystemId);

            try
            {
                return geom.ConvexHull;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null when the layer is hidden or when no legend rows were produced.
        /// </summary>
        public override LegendTitle GenerateSeriesLegend()
        {
            if (!IsVisible)
                return null;

            string title = Name;
            // The key joins the layer name and model id, so two layers with the same name still
            // get distinct legend keys.
            var outTitle = new LegendTitle(title, title + "|" + Model.Id);

            // Add LegendItems to the title

            AreaLegendItems(outTitle);

            // AreaLegendItems only adds rows that have items, so an empty title means there was
            // nothing to show.
            return outTitle.ItemsCount == 0 ? null : outTitle;
        }
        
        /// <summary>
        /// Turns each legend group into a subtitle row named after the container variable, in the
        /// legend's chosen naming style (variable description by default).
        /// </summary>
        public void AreaLegendItems(LegendTitle title)
        {
            if (this.legendList == null)
                return;

            foreach (var kvp in this.legendList)
            {
                var area = kvp.Value.AreaContainer;
                // Falls back to the variable description when there is no mapping or legend view
                // model.
                string variableName = area.ContainerVariable.LegendName(MappingViewModel?.LegendViewModel?.VariableTitleType ?? VariableNameType.VariableDescription);
                LegendSubTitle row = new LegendSubTitle(variableName, variableName + "|" + Model.Id);

                foreach (var item in kvp.Value.ItemsList)
                {
                    row.AddItem(item);

                    // A swatch named "Completion" is followed by a divider and one entry per
                    // identifier in the "Completion" category, all using that swatch's brush.
                    if (item.DisplayName == "Completion")
                    {
                        row.AddItem(new LegendDivider(0));

                        foreach (var entity in area.EntityIdentifierList.OfType<EntityIdentifierViewModel>())
                        {
                            if (entity.CategoryValueName != "Completion")
                                continue;

                            row.AddItem(new ColorNameViewModel(item.Brush, entity.EntityName));
                        }
                    }
                }

               
                
                // Only a row with entries also gets the colour-by scale appended, so the scale
                // never appears on its own.
                if (row.ItemsCount > 0)
                {
                    row.AddItem(ColorByVariableLegendItems(kvp.Value.AreaContainer, MappingViewModel.AssociatedAnalysis));
                    title.AddItem(row);
                }
            }
        }

        /// <summary>
        /// Writes the container's variable and range into its DimensionsViewModel before building
        /// the model, so this call also changes that view model's state.
        /// </summary>
        public ColorByVariableModel ColorByVariableLegendItems(AreaContainerViewModel area, Analysis analysis)
        {
            area.DimensionsViewModel.ColorByVariable = area.ContainerVariable;
            area.DimensionsViewModel.ColorByValueRange = new RangeDouble(area.ColorByMin, area.ColorByMax);
            return new ColorByVariableModel(area.DimensionsViewModel, analysis, MappingViewModel?.LegendViewModel?.VariableTitleType ?? VariableNameType.VariableDescription);
        }
       
        /// <summary>
        /// Creates all commands. The lambdas read EntitySelectorViewModel when they run, not when
        /// they are created, which is why the constructor can create that view model afterwards.
        /// </summary>
        private void PrepareCommands()
        {
            // Only clears any earlier selection in the selector that was passed in; other
            // parameter types are ignored.
            OpenVariableSelectorCommand = new RelayCommand((x) =>
            {
                var variableSelector = x as VariableSelectorViewModel;
                if (variableSelector == null)
                    return;
                
                variableSelector.ClearSelectedVariables();
            });

            // Loads the selector with the container's current choices. Identifiers without an
            // entity name become category selections, and all others become entity selections.
            OpenEntitySelectorCommand = new RelayCommand((x) =>
            {
                var container = x as AreaContainerViewModel;
                if (container == null)
                    return;

                // Make sure we don't clear the selected container when going back to the home view model
                SelectedCurveContainer = container;

                // Clear the selection, then repopulate with the current state of the container
                EntitySelectorViewModel.ClearSelection();
                // Except relies on EntityIdentifierViewModel equality to separate the entities
                // from the categories.
                var categories = container.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Where(xt => string.IsNullOrEmpty(xt.EntityName)).ToList();
                var entities = container.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Except(categories).ToList();

                EntitySelectorViewModel.SelectedCategories = categories.Select(xm => Tuple.Create(xm.CategoryValueName, xm.CategoryType)).ToList();
                EntitySelectorViewModel.SelectedEntities = entities.Select(xt => xt.EntityIdentifier).ToList();
            });

            // Applies the selector's choices to the remembered container and then runs a full
            // rebuild, so the new entities are resolved and drawn.
            AddEntitiesToSelectedCurveContainerCommand = new RelayCommand((x) =>
            {
                if (SelectedCurveContainer == null)
                    return;

                // UpdateEntityIdentifiers receives both entity and category selections together.
                SelectedCurveContainer.UpdateEntityIdentifiers(EntitySelectorViewModel.SelectedEntities, EntitySelectorViewModel.SelectedCategories);
                RebuildSeriesData();
            });

            // Adds one container per selected variable and shows the layer; no data rebuild is
            // started here.
            AddColorVariableToSeriesCommand = new RelayCommand((x) =>
            {

                var variableSelector = x as VariableSelectorViewModel;
                if (variableSelector == null)
                    return;

                if (!variableSelector.SelectedVariables.Any())
                    return;


                foreach (var item in variableSelector.SelectedVariables)
                {
                    AddCurveContainer(item);
                }

                // Making the layer visible ensures the newly added variables can be seen.
                IsVisible = true;
                OnPropertyChanged("AreaContainers");
            });

            // Removes the container passed in and runs a full rebuild, so its polygons and legend
            // rows disappear.
            RemoveColorVariableFromSeriesCommand = new RelayCommand((x) =>
            {
                var container = x as AreaContainerViewModel;
                AreaContainers.Remove(container);
                RebuildSeriesData();
                OnPropertyChanged("AreaContainers");
            });

            // The parameter is ignored; the save always uses the current ShapeList.
            SaveAnnotationFileDialogCommand = new RelayCommand((x) =>
            {
                SaveAnnotationFile();
            });
        }

        

        /// <summary>
        /// Asks for a target path and writes the annotation file only when the user confirms the
        /// dialog.
        /// </summary>
        private void SaveAnnotationFile()
        {
            // The filter's display text and the default extension both use ".ano".
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "Annotation files (*.ano)|;*.ano|All Files|*.*",
                DefaultExt = "ano",
                AddExtension = true
            };
            // ShowDialog returns a nullable bool, so cancel and close (false or null) both skip
            // writing.
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    WriteAnnotationFile(saveFileDialog);
                }
                catch (Exception ex)
                {
                    OfmServices.MessageBoxService.ShowErrorDialog("Cannot save file: " + ex.Message, "File Error");
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces any existing file and writes the current polygons scaled by the map's XYFactor;
        /// errors are reported in a message box here rather than passed to the caller.
        /// </summary>
        private void WriteAnnotationFile(SaveFileDialog fileDialog)
        {
            try
            {
                // Deleting first means the writer always starts with no existing file at that
                // path.
                if (File.Exists(fileDialog.FileName))
                {
                    File.Delete(fileDialog.FileName);
                }
                AnnotationFileWriter.WritePolygonsToFile(ShapeList, fileDialog.FileName, MappingViewModel.XYFactor, ShowLabels);
            }
            catch (Exception ex)
            {
                OfmServices.MessageBoxService.ShowErrorDialog("Unable to load annotation file. Error: " + ex.Message, "Load Error");

            }
            
        }
        
        /// <summary>
        /// Adds a new container model for the chosen variable and selects the last entry of
        /// AreaContainers as the current container.
        /// </summary>
        internal void AddCurveContainer(ISelectableItem selectableItem)
        {
            //Add curve container to GeoBoundedSeriesModel
            AreaContainerModel model = new AreaContainerModel(selectableItem);
            // The container is added to the bounded model's collection, not to the view-model list
            // directly.
            BoundedModel.AreaContainers.Add(model);
            //Set Selected Curve container to last added container

            SelectedCurveContainer = AreaContainers.LastOrDefault() as AreaContainerViewModel;
            OnPropertyChanged("AreaContainers");
        }

        /// <summary>
        /// Returns an empty list when there are no containers or when HasEntities finds nothing;
        /// otherwise it collects each container's variable through the base helpers and records the
        /// result on the model.
        /// </summary>
        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            var vars = new List<ContainerVariableViewModel>();

            if (AreaContainers == null)
                return vars;

            if (AreaContainers.Count == 0)
                return vars;

            // This avoids listing variables for a layer that has no entities or categories to
            // plot.
            if (!HasEntities())
                return vars;

            // Prunes the base class's unique-variable cache before it is rebuilt.
            CleanupUniqueVariableDictionary();
            var output = new List<ContainerVariableViewModel>();
            foreach (var areaContainer in AreaContainers)
            {
                var container = areaContainer as AreaContainerViewModel;
                if (container != null)
                    AddOrGetContainerVariableViewModel(output,
                        container.ContainerVariable);
            }
            UpdateUniqueVariablesModel(output);

            return output;
        }

        /// <summary>
        /// True as soon as any identifier in any container has a category type other than None.
        /// </summary>
        private bool HasEntities()
        {
            foreach (var entities in AreaContainers)
            {
                var container = entities as AreaContainerViewModel;
                if (container != null)
                {
                    // A null entry also counts as true, because the null-conditional yields null,
                    // which is not equal to None.
                    if (container.EntityIdentifierList.Any(entity => ((EntityIdentifierViewModel)entity)?.CategoryType != CategoryType.None))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles date changes cheaply: only colour-by values and polygons are recomputed from the
        /// cached point groups, without resolving entities again. The new colour-by values are read
        /// at the parent's current date rather than at the date argument.
        /// </summary>
        public override void SetDisplayDate(DateTime date)
        {
            // This regenerates the data on minimum record changes
            foreach (AreaContainerViewModel container in AreaContainers)
            {
                // Only rebuild if the variable is valid
                if (container.ContainerVariable.IsValid())
                {
                    foreach (var geoShapesPtList in container.GeoShapes)
                    {
                        var coordinates = geoShapesPtList.Value;

                        if (coordinates.Count < 3)
                            continue;

                        // Shapes with fewer than three points keep their previous colour-by value,
                        // since BuildPolygons skips them anyway.
                        geoShapesPtList.Key.ColorBy = geoShapesPtList.Key.GetColorByValue(ParentCollectionViewModel.MappingData.CurrentDate);
                    }
                }
            }

            // Rebuilds all polygons, so every shape picks up its new colour.
            BuildPolygons();

            // Cancel sending the message for move to first/last date, we don't need 1000 times update for mapping
            if (DoNotSendCurrentDataMessage)
                return;

            // The message carries the date and the mapping view model to the multi-viewport
            // control, if one exists.
            var message = new UpdateTimePlayerMessage(date, MappingViewModel);
            GetMultiViewPortControl()?.ExecuteMessage(message);
        }

        /// <summary>
        /// No offsets are stored: each call returns a new offset for the name.
        /// </summary>
        public GeoPointOffset GetOrAddOffset(string name)
        {
            return new GeoPointOffset(name);
        }

        /// <summary>
        /// Always returns the origin, so points in this layer are never shifted.
        /// </summary>
        public Point GetOffset(string name)
        {
            return new Point();
        }

        /// <summary>
        /// Releases the selector and data factory and clears the polygons and legend groups, so
        /// later legend calls produce nothing.
        /// </summary>
        public override void Dispose()
        {

            // When disposal is turned off, the layer is left fully intact.
            if (TurnOffDispose)
                return;
            EntitySelectorViewModel?.Dispose();
            EntitySelectorViewModel = null;
            SeriesDataFactory?.Dispose();
            // Writing the backing field directly empties ShapeList without raising change
            // notification.
            this.shapeListBackingField = new List<GeoPolyLine>();
            this.legendList = null;
            base.Dispose();

        }

        /// <summary>
        /// Marks the snapshot as changed when it differs from the previous one, then stores it for
        /// the next comparison.
        /// </summary>
        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            var result = new VariableEntityData()
            {
                UniqueVariables = GetUniqueVariables(),
                UniqueEntities = GetUniqueEntities()
            };
            result.HasChanged = !result.IsSame(LastVariableData);
            LastVariableData = result;
            return result;
        }

        /// <summary>
        /// Gathers identifiers from all containers, keeping the first one seen for each category
        /// value name and skipping blank names. For example, two containers that both use "North"
        /// give a single entry.
        /// </summary>
        public IList<EntityPair> GetUniqueEntities()
        {
            var accumulate = new Dictionary<string, EntityIdentifierViewModel>();

            //for each container, add the unique container entity/category pairs if they don't already exist
            foreach (var containerViewModel in AreaContainers)
            {
                foreach (EntityIdentifierViewModel idVm in ((AreaContainerViewModel)containerViewModel)
                    .EntityIdentifierList)
                {
                    if (string.IsNullOrWhiteSpace(idVm?.CategoryValueName))
                        continue;
                    //add it to the dictionary if it is unique
                    if (!accumulate.ContainsKey(idVm.CategoryValueName))
                        accumulate.Add(idVm.CategoryValueName, idVm);
                }
            }

            // Dictionary values are the unique identifiers kept above, in the form the base
            // conversion expects.
            var output = accumulate.Values;

            return EntityIdentifierViewModelsToEntityPairs(output);
        }
    }
}

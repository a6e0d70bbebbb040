/*
 * Wraps a persisted GeoSeriesModel as a bindable map layer and carries the shared machinery that
 * concrete layer types build on. Most setters write straight through to the model, raise
 * PropertyChanged and then ask the parent collection to rebuild the series or regenerate the
 * legend. A name-keyed dictionary of container variable view models deduplicates variables across
 * rebuilds. Category lists are static, so every layer shares them. PointListToTriangles turns
 * colored points into a Delaunay mesh and publishes the Triangles and Points used for contouring.
 * Dispose tears the instance down unless the static TurnOffDispose switch is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Helpers;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public abstract class GeoSeriesViewModel : OfmViewModelBase, IGeoSeriesViewModel
    {
        #region Backing Fields

        /// <summary>
        /// Static, so every layer instance shares one category list; RefreshCategories on any layer
        /// replaces it for all of them, and Dispose leaves it to the other layers.
        /// </summary>
        private static List<EntityIdentifierViewModel> categoriesBackingField;

        /// <summary>
        /// Also static and shared across instances, so Dispose leaves it as well.
        /// </summary>
        private static List<EntityIdentifierViewModel> slimCategoriesBackingField;

        /// <summary>
        /// Maps a variable name to the first view model stored for it, so repeated requests for the
        /// same name reuse one instance; seeded from Model.UniqueVariables in the constructor.
        /// </summary>
        private Dictionary<string, ContainerVariableViewModel> uniqueVariableDictionary;

        /// <summary>
        /// Replaced with an empty instance whenever SymbolLocation changes, and disposed and nulled
        /// by Dispose.
        /// </summary>
        protected VariableEntityData LastVariableData = new VariableEntityData();

        private IList<GeoPoint> pointListBackingField;

        private EntityIdentifierViewModel splitByCategory;

        private EntityIdentifierViewModel explodeByCategory;

        private IList<ContainerVariableViewModel> variablesBackingField;

        private List<TriangulationSourcePointRecord> pointsBackingField;

        private List<Triangle> trianglesBackingField;

        private object parentBackingField;

        #endregion Backing Fields

        #region Constructors

        protected GeoSeriesViewModel(GeoSeriesModel model)
            : base(model, false)
        {
            // Model must be assigned before RefreshCategories runs, because the SlimCategories
            // setter reads SplitByCategory, which reads Model.SplitBy.
            Model = model;
            IsDisposed = false;
            // Names of the IsSetupVisible and IsVisible properties, handed to the base class
            // through DataPropertyNames.
            DataPropertyNames = new List<string> { OfmProperty<GeoSeriesViewModel>.NameOf(p => p.IsSetupVisible), OfmProperty<GeoSeriesViewModel>.NameOf(p => p.IsVisible) };
            variablesBackingField = new List<ContainerVariableViewModel>();
            // If the model has no SplitBy, this assigns the first slim category (the "None" entry)
            // to SplitByCategory. Parent is still null here, so no rebuild is requested.
            RefreshCategories();
            Points = new List<TriangulationSourcePointRecord>();
            uniqueVariableDictionary = new Dictionary<string, ContainerVariableViewModel>();
            foreach (OfmContainerVariable containerVariable in model.UniqueVariables)
            {
                // Null entries and variables named None are skipped, so they never enter the
                // dictionary.
                if (containerVariable == null || VariableHelper.IsNone(containerVariable.VariableName))
                {
                    continue;
                }

                var containerVariableViewModel = new ContainerVariableViewModel(containerVariable);
                var nameOfUniqueVariable = containerVariableViewModel.VariableName;
                // When names repeat, the first occurrence wins and later ones are dropped without
                // error.
                if (!uniqueVariableDictionary.ContainsKey(nameOfUniqueVariable))
                {
                    uniqueVariableDictionary.Add(nameOfUniqueVariable, containerVariableViewModel);
                }
            }
        }

        #endregion Constructors

        #region Protected/Internal Properties/Fields/Methods/Attributes

        public abstract GeoLayer Layer { get; }

        public abstract void RebuildSeriesData();

        public abstract void LoadSeriesData();

        public abstract void SetDisplayDate(DateTime date);

        public abstract void UpdateSelectedPoints();

        /// <summary>
        /// Only forwards to the subclass's RebuildSeriesData, with no extra work of its own.
        /// </summary>
        public void FullRebuild()
        {
            RebuildSeriesData();
        }

        /// <summary>
        /// Must be overriden to rebuild series points list.
        /// </summary>
        protected abstract void ReBuildPointList();

        public virtual DimensionsViewModel DimensionsViewModel { get; set; }

        public abstract LegendTitle GenerateSeriesLegend();

        public virtual void PointListUpdate()
        {
        }

        protected static IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }

        public abstract string Name { get; }
        public abstract bool HasSetupOptions { get; }

        /// <summary>
        /// Exposes GetHashCode as a property so bindings can read it.
        /// </summary>
        public int HashCode
        {
            get { return GetHashCode(); }
        }

        public List<GeoPoint> GeoPoints { get; set; }

        public bool IsSelected { get; set; } = false;

        public IList<GeoPoint> PointList
        {
            get { return pointListBackingField; }
            // PointListUpdate runs before the change notification, so an override can react to the
            // new list before listeners see it. Assigning null also runs it.
            set
            {
                pointListBackingField = value;
                PointListUpdate();
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.PointList));
            }
        }

		public int Index { get; set; }  = 0;

		public Action<IGeoSeriesViewModel> RemoveEmptyRule { get; set; }

        #endregion

        #region Additional Screen Properties

        public List<EntityIdentifierViewModel> SlimCategories
        {
            get { return slimCategoriesBackingField; }
            // The field is static, so assigning on any layer replaces the list for all of them.
            // Only this instance raises the change, though.
            set
            {
                slimCategoriesBackingField = value;
                // Fills in a default split category only when none is set and the list is
                // non-empty.
                if (SplitByCategory == null && value != null && value.Count > 0)
                {
                    SplitByCategory = value.First();
                }

                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.SlimCategories));
            }
        }

        public EntityIdentifierViewModel SplitByCategory
        {
            get
            {
                if (Model?.SplitBy == null)
                {
                    return null;
                }

                // The cached wrapper is rebuilt whenever Model.SplitBy names a different category,
                // so changes made straight to the model still show here. CategoryType is looked up
                // again from the workspace each time that happens.
                if (splitByCategory?.CategoryValueName != Model.SplitBy?.CategoryValueName)
                {
                    splitByCategory = new EntityIdentifierViewModel(Model.SplitBy)
                    {
                        CategoryType = WorkspaceService.GetCategoryFilterType(Model.SplitBy?.CategoryValueName)
                    };
                }

                return splitByCategory;
            }
            set
            {
                // Null values and the identifier already stored are ignored. Without this check, a
                // binding that echoes the same value back would trigger a redundant rebuild.
                if (value == null || object.Equals(Model.SplitBy, value.EntityIdentifier))
                {
                    return;
                }

                Model.SplitBy = value.EntityIdentifier;
                splitByCategory = value;
                // Rebuild is requested with false before the change notification is raised. It is
                // skipped when there is no parent collection.
                ParentCollectionViewModel?.RebuildSeriesData(false);
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.SplitByCategory));
            }
        }

        public EntityIdentifierViewModel ExplodeByCategory
        {
            get
            {
                if (Model?.ExplodeBy == null)
                {
                    return null;
                }

                // Same caching rule as SplitByCategory, keyed on Model.ExplodeBy's category name.
                if (explodeByCategory?.CategoryValueName != Model.ExplodeBy?.CategoryValueName)
                {
                    explodeByCategory = new EntityIdentifierViewModel(Model.ExplodeBy)
                    {
                        CategoryType = WorkspaceService.GetCategoryFilterType(Model.ExplodeBy?.CategoryValueName)
                    };
                }

                return explodeByCategory;
            }
            set
            {
                if (value == null || object.Equals(Model.ExplodeBy, value.EntityIdentifier))
                {
                    return;
                }

                Model.ExplodeBy = value.EntityIdentifier;
                explodeByCategory = value;
                ParentCollectionViewModel?.RebuildSeriesData(false);
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.ExplodeByCategory));
            }
        }

        public bool IsSetupVisible
        {
            get { return Model.IsSetupVisible; }
            set
            {
                Model.IsSetupVisible = value;
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.IsSetupVisible));
            }
        }

        public double Opacity
        {
            get { return Model.Opacity; }
            set
            {
                Model.Opacity = value;
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.Opacity));
            }
        }

        public WellSymbolLocation SymbolLocation
        {
            // The model stores the location as a string; Completion is passed as the default for
            // ParseEnum.
            get { return Model.SymbolLocation.ParseEnum<WellSymbolLocation>(WellSymbolLocation.Completion); }
            set
            {
                // Cached variable data is dropped before the rebuild request, so whatever the
                // rebuild reads from it starts empty.
                LastVariableData = new VariableEntityData();
                Model.SymbolLocation = value.ToString();
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.SymbolLocation));
                ParentCollectionViewModel?.RebuildSeriesData(false);
            }
        }

        public CompletionLabelType LabelNameType
        {
            get { return Model.LabelNameType.ParseEnum<CompletionLabelType>(CompletionLabelType.EntityName); }
            set
            {
                Model.LabelNameType = value.ToString();
                // The point list is rebuilt only once mapping data exists on the parent's layers;
                // before that, only the model string changes.
                if (ParentCollectionViewModel?.ParentViewModel?.Layers.MappingData != null)
                {
                    ReBuildPointList();
                }

                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.LabelNameType));
            }
        }

        public IList<ContainerVariableViewModel> Variables
        {
            get
            {
                // Builds a fresh list of new wrappers on every read. Changes to the returned list
                // or its items do not reach Model.Variables until assigned back through the
                // setter. Each entry is cast to OfmContainerVariable, so any other OfmType in the
                // list throws InvalidCastException.
                variablesBackingField = new List<ContainerVariableViewModel>();

                foreach (OfmType ofmType in Model.Variables)
                {
                    var variable = (OfmContainerVariable) ofmType;
                    variablesBackingField.Add(new ContainerVariableViewModel(variable));
                }

                return variablesBackingField;
            }
            set
            {
                if (Model == null)
                {
                    return;
                }

                // Replaces the model's variables in the order given. A null value leaves the model
                // list empty but still triggers the rebuild and the notification.
                Model.Variables.Clear();
                if (value != null)
                {
                    foreach (var variable in value)
                    {
                        Model.Variables.Add(variable.Model);    
                    }
                }

                ParentCollectionViewModel?.RebuildSeriesData(false);
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.Variables));
            }
        }

        protected void UpdateUniqueVariablesModel(List<ContainerVariableViewModel> newlist)
        {
            // Replaces Model.UniqueVariables with a new list holding each entry's Model, keeping
            // newlist's order.
            var uniqueVariableCollection= new OfmList<OfmContainerVariable>();
            foreach (var item in newlist)
            {
                uniqueVariableCollection.Add(item.Model);
            }

            Model.UniqueVariables = uniqueVariableCollection;
        }

        protected void AddOrGetContainerVariableViewModel(List<ContainerVariableViewModel> newlist, ContainerVariableViewModel containerVariable)
        {
            // Variables without a name are ignored, because the dictionary key would be null.
            if (containerVariable?.VariableName == null)
            {
                return;
            }

            var nameOfUniqueVariable = containerVariable.VariableName;
            // Example: the dictionary already holds "Oil" and a new "Oil" wrapper arrives. The
            // stored instance, not the argument, is appended, and a second call with "Oil" appends
            // nothing. An unseen name is stored and appended without checking newlist for
            // duplicates.
            if (uniqueVariableDictionary.TryGetValue(nameOfUniqueVariable, out var currentContainerVariable))
            {
                if (newlist.Any(v => v.VariableName == currentContainerVariable.VariableName))
                {
                    return;
                }

                newlist.Add(currentContainerVariable);
            }
            else
            {
                uniqueVariableDictionary.Add(nameOfUniqueVariable, containerVariable);
                newlist.Add(containerVariable);
            }
        }

        protected void CleanupUniqueVariableDictionary()
        {
            // Entries whose view model's VariableName no longer equals the key they were stored
            // under are removed. For example, an entry stored as "Oil" that now reports "Gas" is
            // dropped. Keys are collected first because removing from a Dictionary while
            // enumerating it throws InvalidOperationException.
            var keysToRemove = new List<KeyValuePair<string, ContainerVariableViewModel>>();
            foreach (var uniqueVariableKVP in uniqueVariableDictionary)
            {
                if (uniqueVariableKVP.Key != uniqueVariableKVP.Value.VariableName)
                {
                    keysToRemove.Add(uniqueVariableKVP);
                }
            }

            foreach (var uniqueVariableKVP in keysToRemove)
            {
                uniqueVariableDictionary.Remove(uniqueVariableKVP.Key);
            }
        }

        public ContainerVariableViewModel GetSerializedContainerVariableViewModel(ContainerVariableViewModel containerVariable)
        {
            if (containerVariable == null)
            {
                return null;
            }

            // Returns the stored instance for a known name, or a new wrapper around the
            // workspace's None variable. A null VariableName makes TryGetValue throw
            // ArgumentNullException.
            if (!uniqueVariableDictionary.TryGetValue(containerVariable.VariableName, out var serializedContainerVariable))
            {
                return new ContainerVariableViewModel(WorkspaceService.GetNoneVariable());
            }

            return serializedContainerVariable;
        }

        public void ClearUniqueVariablesCache()
        {
            // Replaces the dictionary instead of clearing it, so a reference held elsewhere to the
            // old one keeps its entries.
            uniqueVariableDictionary = new Dictionary<string, ContainerVariableViewModel>();
        }

        public IList<ContainerVariableViewModel> VariablesNoEvent
        {
            // Same replacement as the Variables setter, but without a rebuild request or a change
            // notification, for callers that must not trigger either.
            set
            {
                if (Model?.Variables == null)
                {
                    return;
                }

                Model.Variables.Clear();
                if (value != null)
                {
                    foreach (var variable in value)
                    {
                        Model.Variables.Add(variable.Model);
                    }
                }
            }
        }

        public abstract VariableEntityData GetUniqueVariablesAndEntities();

        public abstract IList<ContainerVariableViewModel> GetUniqueVariables();

        public List<EntityIdentifierViewModel> Categories
        {
            // Backed by a static field shared by all layer instances; see the backing field note.
            get { return categoriesBackingField; }
            set
            {
                categoriesBackingField = value;
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.Categories));
            }
        }
        #endregion Additional Screen Properties

        #region Series Control Properties

        public bool IsVisible
        {
            get => Model != null && Model.IsVisible;
            set
            {
                if (Model == null)
                {
                    return;
                }

                Model.IsVisible = value;
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.IsVisible));
                // Changing visibility regenerates the parent's legend but does not rebuild series
                // data.
                ParentCollectionViewModel?.GenerateLegend();
            }
        }

        public object Parent
        {
            get { return parentBackingField; }
            set
            {
                // Parent drives ParentCollectionViewModel and MappingViewModel. Until it is a
                // GeoSeriesCollectionViewModel, every parent call in this class is skipped through
                // the null-conditional operator.
                parentBackingField = value;
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.Parent));
            }
        }

        /// <summary>
        /// Called after the mapping view model is loaded. 
        /// </summary>
        public virtual void MappingViewModelLoaded()
        {
        }

        public List<TriangulationSourcePointRecord> Points
        {
            get { return pointsBackingField; }
            set
            {
                pointsBackingField = value;
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.Points));
            }
        }

        public List<Triangle> Triangles
        {
            get { return trianglesBackingField; }
            set
            {
                trianglesBackingField = value;
                OnPropertyChanged(OfmProperty<GeoSeriesViewModel>.NameOf(p => p.Triangles));
            }
        }

        public void RefreshCategories()
        {
            // Each category name is paired with its filter type from the workspace, and both go
            // into an EntityIdentifier whose type is stored as the enum's name.
            var retval = WorkspaceService.GetCategories()
                .Select(category => new
                {
                    category,
                    categoryType = WorkspaceService.GetCategoryFilterType(category)
                })
                .Select(a => new EntityIdentifierViewModel(
                    new EntityIdentifier
                    {
                        CategoryValueName = a.category,
                        CategoryTypeName = a.categoryType.ToString()
                    }))
                .ToList();
            // A "None" entry with CategoryType.Unknown is put first, so index 0 is always None.
            retval.Insert(0,
                new EntityIdentifierViewModel(
                    new EntityIdentifier { CategoryValueName = "None", CategoryTypeName = CategoryType.Unknown.ToString() }));

            // The static Categories field is assigned before SlimCategories. Only the
            // SlimCategories setter can change SplitByCategory.
            Categories = retval;

            // The workspace is queried again, so the slim list has the same content as Categories
            // but shares no view model instances with it.
            var slimRetval = WorkspaceService.GetCategories()
                .Select(category => new
                {
                    category,
                    categoryType = WorkspaceService.GetCategoryFilterType(category)
                })
                .Select(a => new EntityIdentifierViewModel(
                    new EntityIdentifier
                    {
                        CategoryValueName = a.category,
                        CategoryTypeName = a.categoryType.ToString()
                    }))
                .ToList();

            slimRetval.Insert(0,
                new EntityIdentifierViewModel(
                    new EntityIdentifier { CategoryValueName = "None", CategoryTypeName = CategoryType.Unknown.ToString() }));

            SlimCategories = slimRetval;
        }

        /// <summary>
        /// Creates a list of triangles and a list of points that form a well-formed
        /// and convex set of triangles.  
        /// </summary>
        /// <param name="pointList">a list of points to create triangles from</param>
        /// <returns>the triangulated mesh, or null when there are too few points</returns>
        public TriangleNet.Mesh PointListToTriangles(IEnumerable<GeoPoint> pointList)
        {
            // Declared outside the try block so that a mesh created before a later exception is
            // still returned.
            TriangleNet.Mesh mesh = null;
            try
            {
                List<GeoPoint> geoPointList = pointList.ToList();
                TriangleNet.Geometry.InputGeometry geometry = new TriangleNet.Geometry.InputGeometry();

                // Fewer than three input points cannot form a triangle, so the method returns
                // before touching Triangles or Points.
                if (geoPointList.Count < 3)
                {
                    return null;
                }

                foreach (GeoPoint point in geoPointList)
                {
                    // Points whose ColorBy is NaN or equal to 0.0 are excluded. ColorBy becomes
                    // the vertex's single attribute, which later becomes the point's Value.
                    if (!point.IsColorByNaN() && !MathUtility.IsEqual(point.ColorBy, 0.0))
                    {
                        geometry.AddPoint(point.X, point.Y, 0, point.ColorBy);
                    }
                }

                // Checked again after filtering. Example: five points, two with ColorBy 0 and one
                // NaN, leave two, so null is returned and the previous Triangles and Points stay
                // as they were.
                if (geometry.Points.Count() < 3)
                {
                    return null;
                }

                mesh = new TriangleNet.Mesh();
                // Conforming Delaunay with a convex hull. The mesh may contain vertices that were
                // not in the input, and the listed vertices are read back from mesh.Vertices
                // rather than from the input.
                mesh.Behavior.ConformingDelaunay = true;
                mesh.Behavior.Convex = true;
                mesh.Triangulate(geometry);

                List<Triangle> triangleList = new List<Triangle>();

                // Each mesh triangle is copied into a Triangle, with P0, P1 and P2 mapped to V1,
                // V2 and V3 in that order.
                foreach (TriangleNet.Data.Triangle triangle in mesh.Triangles)
                {
                    Triangle newTriangle = new Triangle
                    {
                        V1 = triangle.P0,
                        V2 = triangle.P1,
                        V3 = triangle.P2
                    };
                    triangleList.Add(newTriangle);
                }

                // Triangles is published before Points, so a listener reacting to Triangles still
                // sees the old Points.
                Triangles = triangleList;

                List<TriangulationSourcePointRecord> pointList2 = new List<TriangulationSourcePointRecord>();

                foreach (TriangleNet.Data.Vertex vertex in mesh.Vertices)
                {
                    TriangulationSourcePointRecord newPoint = new TriangulationSourcePointRecord
                    {
                        Point = new Point(vertex.X, vertex.Y),
                        Value = vertex.Attributes == null ? 0.0f : (float)((TriangleNet.Geometry.Point) vertex).Attributes[0]
                    };

                    pointList2.Add(newPoint);
                }

                Points = pointList2;
            }
            catch (Exception ex)
            {
                // Failures are only traced. The result can then be null or a partial mesh, and
                // Triangles and Points may still hold earlier values.
                Trace.WriteLine(ex.Message);
            }

            return mesh;
        }

        public string GetCompletionName(Completion completion)
        {
            // A null completion yields an empty string rather than an exception.
            if (completion == null) return string.Empty;

            switch (LabelNameType)
            {
                case CompletionLabelType.EntityName:
                    return completion.DisplayName;
                case CompletionLabelType.Alias:
                    return completion.Alias;
                // MapLabel and any unlisted label type fall back to DisplayName when the map label
                // is null or empty. EntityName and Alias are returned as-is, even when empty.
                case CompletionLabelType.MapLabel:
                default:
                    var label = completion.MapLabel;
                    if (string.IsNullOrEmpty(label))
                    {
                        label = completion.DisplayName;
                    }
                    return label;
            }
        }

        /// <summary>
        /// The as-cast yields null for any other parent type, so a parent of the wrong type fails
        /// silently rather than throwing.
        /// </summary>
        public GeoSeriesCollectionViewModel ParentCollectionViewModel => Parent as GeoSeriesCollectionViewModel;

        public MappingViewModel MappingViewModel => ParentCollectionViewModel?.Parent as MappingViewModel;

        public GeoSeriesModel Model { get; set; }

        public bool DoNotSendCurrentDataMessage { get; set; }

        protected int LayerCount { get; set; }

        protected MultiViewPortControl GetMultiViewPortControl()
        {
            // The result is cached after the first successful lookup. A null result is not cached,
            // so the visual ancestors of MappingViewModel.View are searched again next time. A
            // null MappingViewModel throws NullReferenceException.
            return Mvp ?? (Mvp = WPFUtility.FindVisualAncestor<MultiViewPortControl>((DependencyObject)MappingViewModel.View));
        }

        private MultiViewPortControl Mvp { get; set; }

        public virtual void VisualMapChanged()
        {
        }

        public virtual void HandleViewSave()
        {
        }

        public virtual void DrawModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected IList<EntityPair> EntityIdentifierViewModelsToEntityPairs(IEnumerable<EntityIdentifierViewModel> entityViewModels)
        {
            Workspace workspace = WorkspaceService.GetCurrentWorkspace();

            List<EntityPair> entityPairList = new List<EntityPair>();

            // For each category, its own entities are added first as pairs with a null partner.
            // When a split-by category is set, a pair of (related entity, source entity) is then
            // added for each related entity found for each source entity.
            foreach (EntityIdentifierViewModel entityIdentifierViewModel in entityViewModels)
            {

                // Materialized because the list is both appended and iterated again for the
                // split-by pairs, and the lazy sequence would otherwise query the workspace twice.
                List<EntityPair> entityList = GetEntityCollectionForCategory(workspace, entityIdentifierViewModel).ToList();

                entityPairList.AddRange(entityList);

                if (entityIdentifierViewModel.SplitByEntityIdentifierViewModel != null)
                {
                    EntityIdentifierViewModel splitByEntityIdentifier = entityIdentifierViewModel.SplitByEntityIdentifierViewModel;

                    foreach (Velroren.Production.Ofm.Common.Models.EntityPairBase entityComparisonPair in entityList)
                    {

                        foreach (Entity relatedEntity in WorkspaceService.GetRelatedEntities(entityComparisonPair.Entity, splitByEntityIdentifier.CategoryType, splitByEntityIdentifier.CategoryValueName, true))
                        {
                            entityPairList.Add(new EntityPair(relatedEntity, entityComparisonPair.Entity));
                        }
                    }
                }
            }

            return entityPairList;
        }

        private IEnumerable<EntityPair> GetEntityCollectionForCategory(Workspace workspace, EntityIdentifierViewModel category)
        {
            // Yields nothing at all when the workspace has no current filter, so with no filter
            // the caller gets an empty list.
            if (workspace.CurrentFilter != null)
            {
                foreach (Entity entity in GetEntitiesForCategoryName(category, true))
                {
                    // Null entities and entities named "None" are skipped.
                    if (entity == null || entity.Name == "None")
                    {
                        continue;
                    }

                    yield return new EntityPair(entity, null);
                }
            }
        }

        private IEnumerable<Entity> GetEntitiesForCategoryName(EntityIdentifierViewModel identifier, bool isFiltered)
        {
            // A null identifier or an empty category name yields no entities.
            if (!string.IsNullOrEmpty(identifier?.CategoryValueName))
            {
                if (VariableHelper.IsNone(identifier.CategoryValueName))
                {
                    yield break; // no need to create relationship to None category
                }

                // isFiltered is passed straight through to the workspace query; the caller always
                // passes true.
                foreach (Entity entity in WorkspaceService.GetEntitiesForCategory(identifier.CategoryType, identifier.CategoryValueName, isFiltered))
                {
                    yield return entity;
                }
            }
        }
        #endregion Series Control Properties

        #region Dispose/Destructor

        /// <summary>
        /// Static, so setting it makes Dispose do nothing for every layer instance until it is
        /// cleared again.
        /// </summary>
        public static bool TurnOffDispose { get; set; }

        public override void Dispose()
        {
            if (TurnOffDispose)
            {
                return;
            }
            // The base class is disposed first, then this instance's references are released.
            base.Dispose();
            LastVariableData?.Dispose();
            LastVariableData = null;
            variablesBackingField = null;
            pointsBackingField = null;
            trianglesBackingField = null;
            // Clearing Parent raises PropertyChanged, and from this point
            // ParentCollectionViewModel is null, so the setters below cannot request a rebuild.
            Parent = null;
            // Clears Model.Variables while Model is still set, without a rebuild request or a
            // notification.
            VariablesNoEvent = null;

            uniqueVariableDictionary = null;

            Model = null;
            Variables = null;
            // Each GeoPoint is disposed before the list is released.
            if (GeoPoints != null)
            {
                foreach (var geoPoint in GeoPoints)
                {
                    geoPoint.Dispose();
                }
                GeoPoints = null;
            }

            // Runs the PointListUpdate hook with a null list and a null Model, so overrides must
            // tolerate both.
            PointList = null;
        }

        #endregion Dispose/Destructor
    }
}

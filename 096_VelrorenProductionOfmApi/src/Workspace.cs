using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Velroren.Production.Ofm.Api.Internals;
using System.Linq;
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// An OFM workspace. It is the entry point to one OFM project. It group together different datasets and results. 
    /// The Workspace object gives access to the overall structure of the OFM project. 
    /// </summary>
    [DataContract]
    public class Workspace
    {
        /// <summary>
        /// constructor
        /// </summary>
        private Workspace(IPlatform platform)
        {
            // Defaults for a new workspace: display by name, normalization off, field multipliers,
            // English units.
            this.Platform = platform;

            this.UseAliasAsDisplayName = false;
            this.NormalizationMode = false;
            this.MultiplierMode = MultiplierMode.Field;
            this.UnitSystem = UnitSystem.English;

            // initialize these here just once for optimization
            _lazyResultsServices = new Lazy<ResultsServices>(() => new ResultsServices(this), true);
            _lazyEntityServices = new Lazy<EntityServices>(() => new EntityServices(this), true);
            _lazyAnnotationServices = new Lazy<AnnotationServices>(() => new AnnotationServices(this), true);
        }

        /// <summary>
        /// Instance method that ignores this instance's state and makes a workspace with no id set.
        /// </summary>
        internal Workspace CreateWorkspace(IPlatform platform)
        {
            return new Workspace(platform);
        }

        /// <summary>
        /// workspace internal constructor
        /// </summary>
        internal Workspace(ushort workspaceId, IPlatform platform)
            : this(platform)
        {
            // Set after the chained constructor runs. The lazies only capture 'this', so they see
            // this id when first used.
            _workspaceId = workspaceId;
        }

        /// <summary>
        /// <para>• Returns the current entity of the workspace.</para>
        /// </summary>
        public Entity CurrentEntity
        {
            get
            {
                // Unlike the collection getters, this does not check for an unloaded workspace;
                // the platform call runs regardless.
                return Platform.ItemAccess.GetCurrentEntityForWorkspace(WorkspaceId);
            }
        }

        /// <summary>
        /// <para>• Returns the current filter of the workspace.</para>
        /// </summary>
        public Entity CurrentFilter
        {
            get
            {
                return Platform.ItemAccess.GetCurrentFilterForWorkspace(WorkspaceId);
            }
        }

        /// <summary>
        /// Return all navigable entities. An entity is navigable if:
        /// <para>1- It is of the well type.</para>
        /// <para>2- It is not filtered out by the current filter.</para>
        /// </summary>
        /// <returns>The navigable entities.</returns>
        public IEnumerable<Entity> NavigableEntities
        {
            get
            {
                return EntityServices.NavigableEntities();
            }
        }

        /// <summary>
        /// <para>• Gets and sets the unit system of the workspace.</para>
        /// </summary>
        public UnitSystem UnitSystem
        {
            get;
            set;
        }

        /// <summary>
        /// <para>• Gets and sets the multiplier mode of the workspace.</para>
        /// </summary>
        public MultiplierMode MultiplierMode
        {
            get;
            set;
        }

        /// <summary>
        /// <para>• Gets and sets whether normalization mode is on.</para>
        /// <para>• Multiplier mode should be Normalized to change this setting from true to false.
        /// However, it is not necessary to change Multiplier mode in order to set this setting back to true.</para>
        /// </summary>
        public bool NormalizationMode
        {
            get;
            set;
        }

        /// <summary>
        /// <para>• Gets and sets whether the workspace uses alias as display name.</para>
        /// </summary>
        public bool UseAliasAsDisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Return Category collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Category> Categories
        {
            get
            {
                // Every collection getter throws once UnloadWorkspace has run. The platform
                // returns an untyped collection, and the cast assumes it matches the requested
                // item type.
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Category>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Category);
            }
        }

        /// <summary>
        /// Return CategoryValue collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        internal INamedWorkspaceItemReadOnlyCollection<CategoryValue> CategoryValues
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<CategoryValue>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.CategoryValue);
            }
        }

        /// <summary>
        /// Return Completion collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Completion> Completions
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Completion>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Completion);
            }
        }

        /// <summary>
        /// Return Variable collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Variable> Variables
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Variable>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Variable);
            }
        }

        /// <summary>
        /// <para>Returns the wellbore collection.</para> Wellbore collection, <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Wellbore> Wellbores
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Wellbore>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Wellbore);
            }
        }

        /// <summary>
        /// <para>Returns the deviation collection.</para> 
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Deviation> Deviations
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Deviation>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Deviation);
            }
        }

        /// <summary>
        /// Return PatternSet collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<PatternSet> PatternSets
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<PatternSet>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.PatternSet);
            }
        }

        /// <summary>
        /// Return Pattern collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Pattern> Patterns
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Pattern>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Pattern);
            }
        }

        /// <summary>
        /// Return Forecasts collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Forecast> Forecasts
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Forecast>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Forecast);
            }
        }

        /// <summary>
        /// Return ForecastCases collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<ForecastCase> ForecastCases
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<ForecastCase>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.ForecastCase);
            }
        }

        /// <summary>
        /// Return PlannedPhases collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<ForecastPhase> ForecastPhases
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<ForecastPhase>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.ForecastPhase);
            }
        }

        /// <summary>
        /// Return Unit collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Unit> Units
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Unit>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Unit);
            }
        }

        /// <summary>
        /// Return Multiplier collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Multiplier> Multipliers
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Multiplier>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Multiplier);
            }
        }

        /// <summary>
        /// Return Color collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Color> Colors
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Color>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Color);
            }
        }

        /// <summary>
        /// Return Annotation collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<Annotation> Annotations
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<Annotation>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Annotation);
            }
        }

        /// <summary>
        /// Return AnnotationType collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<AnnotationType> AnnotationTypes
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<AnnotationType>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.AnnotationType);
            }
        }

        /// <summary>
        /// Return AnnotationPriority collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<AnnotationPriority> AnnotationPriorities
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<AnnotationPriority>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.AnnotationPriority);
            }
        }

        /// <summary>
        /// Return AnnotationStatus collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<AnnotationStatus> AnnotationStatuses
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<AnnotationStatus>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.AnnotationStatus);
            }
        }

        /// <summary>
        /// Return FilterArchive collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<FilterArchive> FilterArchives
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<FilterArchive>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.FilterArchive);
            }
        }

        /// <summary>
        /// Return GlobalSettings collection, 
        /// <para>Set collection read-only
        /// This means that the collection only support column update and does not support row insertion or deletion</para>
        /// </summary>
        public INamedWorkspaceItemReadOnlyCollection<GlobalSettings> GlobalSettings
        {
            get
            {
                if (_unloaded) throw new WorkspaceUnloadedException();

                return (INamedWorkspaceItemReadOnlyCollection<GlobalSettings>)Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.GlobalSettings);
            }
        }

        /// <summary>
        /// Current (last selected) category type.
        /// </summary>
        /// <value>
        /// The type of the current category.
        /// </value>
        public CategoryType CurrentCategoryType
        {
            get
            {
                // No unloaded check here either; the value comes straight from the platform for
                // this workspace id.
                return Platform.ItemAccess.CurrentCategoryType(WorkspaceId);
            }
        }

        /// <summary>
        /// Current (last selected) category name.
        /// </summary>
        /// <value>
        /// The name of the current category.
        /// </value>
        public string CurrentCategoryName
        {
            get
            {
                return Platform.ItemAccess.CurrentCategoryName(WorkspaceId);
            }
        }

        /// <summary>
        /// Returns installation path of OFM, i.e., ..\GeoGraphix_R5000\OFM
        /// </summary>
        public string OfmPath
        {
            get
            {
                return Platform.ItemAccess.OfmPath(WorkspaceId);
            }
        }

        /// <summary>
        /// Returns installation path of OFM plug-ins, i.e., ..\GeoGraphix_R5000\LGC_plugins
        /// </summary>
        public string PlugInsPath
        {
            get
            {
                return Platform.ItemAccess.PlugInsPath(WorkspaceId);
            }
        }

        /// <summary>
        /// Returns the OFM user workspace in which this workspace is instantiated
        /// </summary>
        public string WorkspacePath
        {
            get
            {
                return Platform.ItemAccess.WorkspacePath(WorkspaceId);
            }
        }

        /// <summary>
        /// Returns the OFM shared workspace in which this workspace is instantiated
        /// </summary>
        public string SharedWorkspacePath
        {
            get
            {
                return Platform.ItemAccess.SharedWorkspacePath(WorkspaceId);
            }
        }

        /// <summary>
        /// Returns the source of case data in the given workspace, i.e.,
        /// whether liquid rate values are being extracted from a user-private database or
        /// a read-only shared database. The source of push area and one-liner values 
        /// may differ from that for liquid rate values, so workspace source is
        /// evaluated independently for each data type of interest. 
        /// </summary>
        /// <param name="definedDataType">The data type of interest.</param>
        /// <returns>The source of a given data type in a given workspace.</returns>
        public WorkspaceSourceType WorkspaceSource(DefinedDataType definedDataType)
        {
            // Each data type is resolved separately, because sources can differ per type within
            // one workspace.
            return Platform.ItemAccess.WorkspaceSource(WorkspaceId, definedDataType);
        }

        /// <summary>
        /// Provides access to all results related functions that a user can perform on a workspace.
        /// </summary>
        public ResultsServices ResultsServices
        {
            get { return _lazyResultsServices.Value; }
        }

        /// <summary>
        /// Provides access to all entity related functions that a user can perform on a workspace.
        /// </summary>
        public EntityServices EntityServices
        {
            get { return _lazyEntityServices.Value; }
        }

        /// <summary>
        /// Provides access to all annotation related functions that a user can perform on a workspace.
        /// </summary>
        public AnnotationServices AnnotationServices
        {
            get { return _lazyAnnotationServices.Value; }
        }

        /// <summary>
        /// The workspace id of this workspace
        /// </summary>
        internal ushort WorkspaceId { get { return _workspaceId; } }

        internal void UnloadWorkspace()
        {
            // One-way: nothing shown sets this back, so an unloaded workspace stays unusable for
            // collection access.
            _unloaded = true;
        }

        private ushort _workspaceId;
        private bool _unloaded;

        private Lazy<ResultsServices> _lazyResultsServices;
        private Lazy<EntityServices> _lazyEntityServices;
        private Lazy<AnnotationServices> _lazyAnnotationServices;

        /// <summary>
        /// The platform this workspace belongs to.
        /// </summary>
        internal IPlatform Platform { get; private set; }
    }
}

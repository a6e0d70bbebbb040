/*
 * Stands in as a data source manager that holds nothing. Lookups and resolution return null or
 * false, the source list is always empty, and its events ignore subscribers. Adding or removing a
 * real source throws a NotSupportedException. Instances are cached per workspace Guid in a static
 * dictionary, so repeated requests for the same workspace, or for no workspace, get the same
 * object.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland.Internal
{
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.ComponentModel;
    using global::System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

    /// <summary>
    /// Data Source Manager that throws on access
    /// </summary>
    [Serializable]
    internal sealed class EmptyDataSourceManager : INuDataSourceManager, IDurableIdResolver
    {
        [NonSerialized]
        private readonly Exception exception;

        public event EventHandler Saved { add { } remove { } }
        public event CancelEventHandler Saving { add { } remove { } }
        public event CollectionChangeEventHandler SourcesCollectionChanged { add { } remove { } }

        /// <summary>
        /// Keyed by workspace Guid. A null workspace maps to Guid.Empty, so it shares its entry
        /// with any workspace whose Guid is empty.
        /// </summary>
        private static Dictionary<Guid, EmptyDataSourceManager> _Instances = new Dictionary<Guid, EmptyDataSourceManager>();

        public static EmptyDataSourceManager GetInstance(INuWorkspace workspace)
        {
            Guid guid = Guid.Empty;
            if (workspace != null)
            {
                guid = workspace.Guid;
            }

            if (_Instances.ContainsKey(guid))
            {
                return _Instances[guid];
            }

            var instance = new EmptyDataSourceManager();
            _Instances.Add(guid, instance);

            return instance;
        }

        /// <summary>
        /// Same as GetInstance(null), so it is the entry cached under Guid.Empty.
        /// </summary>
        public static EmptyDataSourceManager Instance
        {
            get
            {
                return GetInstance(null);
            }
        }

        private EmptyDataSourceManager()
        { 
            // Created once per instance and thrown again by every rejected AddSource or
            // RemoveSource call, so each throw reuses this one exception object.
            this.exception = new NotSupportedException(ResourceStrings.ExceptionNotSupportedOnEmptyDataSourceManager);
        }

        #region INuDataSourceManager methods

        public INuDataSource GetSource(string sourceId)
        {
            return null;
        }

        #endregion

        #region IDurableIdResolver methods

        public bool CanResolve(DurableId droid)
        {
            return false;
        }

        public object Resolve(DurableId d)
        {
            return null;
        }

        #endregion

        public void AddSource(INuDataSource source)
        {
            // A null source is ignored rather than rejected; only a non-null source throws.
            if (source != null)
            {
                throw this.exception;
            }
        }

        public void RemoveSource(INuDataSource source)
        {
            if (source != null)
            {
                throw this.exception;
            }
        }

        public ReadOnlyCollection<INuDataSource> Sources
        {
            get
            {
                return new ReadOnlyCollection<INuDataSource>(new Collection<INuDataSource>());
            }
        }

        /// <summary>
        /// Does nothing, so attaching or detaching a workspace leaves this instance as it was,
        /// still cached under the Guid it was created for.
        /// </summary>
        public void SetWorkspace(INuWorkspace workspace)
        { }

    }
}

/*
 * Stands in as a data source manager that has no sources and resolves nothing. Event accessors
 * discard handlers, lookups return null or false, and Sources is always empty. Adding or removing
 * a non-null source throws the NotSupportedException built in the constructor. Instances are
 * cached in a static dictionary keyed by workspace Guid, and a null workspace uses the Guid.Empty
 * key, which Instance also uses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.Permissions;

namespace Velroren.Ocean.Core.Internal
{
    /// <summary>
    /// A DSM that contains not data sources and throws an exception on setsource operation
    /// </summary>
#pragma warning disable 0169
    [Serializable]
    internal sealed class EmptyDataSourceManager: IDataSourceManager, IDroidResolver
#pragma warning restore 0169
    {
        /// <summary>
        /// One exception object is created per instance and thrown again on every rejected call.
        /// </summary>
        [NonSerializedAttribute]
        readonly Exception exception;

        /// <summary>
        /// Handlers are not stored, so these events are never raised.
        /// </summary>
        public event EventHandler Saved
        {
            add { }
            remove { }
        }
        public event CancelEventHandler Saving
        {
            add { }
            remove { }
        }
        public event CollectionChangeEventHandler SourcesCollectionChanged
        {
            add { }
            remove { }
        }
        /// <summary>
        /// Entries are never removed, so each Guid keeps its instance once created.
        /// </summary>
        static Dictionary<Guid, EmptyDataSourceManager> _Instances=new Dictionary<Guid, EmptyDataSourceManager>();
        public static EmptyDataSourceManager GetInstance(IWorkspace workspace)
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
            EmptyDataSourceManager esm = new EmptyDataSourceManager();
            _Instances.Add(guid, esm);
            return esm;
        }
        public static EmptyDataSourceManager Instance
        {
            get
            {
                return GetInstance(null);
            }
        }

        private EmptyDataSourceManager()
        {
            exception=new NotSupportedException(Resources.ExceptionNotSupportedOnEmptyDataSourceManager);
        }

        public IDataSource GetSource(string sourceId)
        {
            return null;
        }

        public bool CanResolve(Droid droid)
        {
            return false;
        }

        public object Resolve(Droid d)
        {
            return null;
        }

        public void AddSource(IDataSource source)
        {
            // A null source is ignored rather than rejected.
            if(source!=null)
                throw exception;
        }

        public void RemoveSource(IDataSource source)
        {
            if(source!=null)
                throw exception;
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<IDataSource> Sources
        {
            get {
                // Each call returns a new empty read-only wrapper.
                return new ReadOnlyCollection<IDataSource>(new Collection<IDataSource>());
            }
        }

        public void SetWorkspace(IWorkspace workspace)
        {
            // Empty DSM doesn't need to do anything in response to this.
        }

    }
}

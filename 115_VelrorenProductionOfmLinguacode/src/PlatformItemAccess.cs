/*
 * Serves workspace items, instance ids, paths and annotation edits to callers on any thread,
 * always against the one workspace whose id is Platform.GlobalWorkspaceId. Most public calls first
 * check the caller's workspace id against the global one. When Platform.CheckAccess fails, they
 * hand their work to Platform.OfmInvoke, and on the accepted thread they wrap the work in an
 * ApiStatus nested region. CheckForWorkspaceChange is the shared reset point: when the global id
 * differs from _workspaceId it restarts instance numbering, swaps in a new CPluginObjectFetcher
 * and rebuilds the table of delay-loaded collections, so Fetcher stays null until it has run once.
 * Each collection fills itself through one of the private Create... callbacks, which delegate to
 * the fetcher, and reports changes through PostNotifications to a NotificationManager that also
 * serves subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime;
using OFMCalcEngine;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;



namespace Velroren.Production.Ofm.Linguacode
{
    /// <summary>
    /// When marshalling, each public method re-enters itself through an explicit cast to
    /// IPlatformItemAccess. Its IDisposable part releases only the fetcher.
    /// </summary>
    internal class PlatformItemAccess : IPlatformItemAccess, IDisposable
    {
        /// <summary>
        /// Receives the change reports of every delay-loaded collection and the vacation-mode
        /// switches, and hands out subscriptions. It is created once in the constructor and never
        /// replaced.
        /// </summary>
        private NotificationManager _postOffice = null;

        /// <summary>
        /// Bound to _workspaceId. It is null until CheckForWorkspaceChange first sees a new global
        /// id, and it is replaced on each later change, with the old one disposed first. Every
        /// Create..., path, entity and annotation method calls through it.
        /// </summary>
        public OFMCalcEngine.CPluginObjectFetcher Fetcher { get; private set; }
        /// <summary>
        /// Workspace id that the current Fetcher and collections were built for. It starts at 0, so
        /// the first check against a nonzero global id counts as a change.
        /// </summary>
        private ushort _workspaceId = 0;
        /// <summary>
        /// Next instance id to hand out for the current workspace. It is reset to 1 on every
        /// workspace change, so ids count 1, 2, 3 afresh for each workspace.
        /// </summary>
        private uint _nextInstanceId = 0;

        // reference to delay loaded collection
        private Dictionary<WorkspaceItemType, IWorkspaceItemReadOnlyCollection<WorkspaceItem>> _delayLoadedCollections = null;

        // Thread synchronization
        private object _localLockObject = new object();

        // Construction
        public PlatformItemAccess()
        {
            // Numbering starts at 1 rather than the field default of 0, matching the reset done in
            // CheckForWorkspaceChange.
            _nextInstanceId = 1;

            // Builds the collection table before any workspace is seen, so
            // GetWorkspaceItemCollection always finds a dictionary. These first instances are
            // discarded by the first CheckForWorkspaceChange that sees a different global id.
            this.InitializeDelayLoadedCollections();
            // The collections built above capture PostNotifications, which forwards to this field,
            // so a collection must not post a change before this assignment.
            _postOffice = new NotificationManager();
        }

        // Allocation
        public uint AllocateNewInstanceId(ushort workspaceId)
        {
            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                // Off the accepted thread, the whole call, including the workspace check, is
                // replayed through OfmInvoke and its uint result returned. The replayed call is
                // expected to pass CheckAccess and run the body below.
                return Platform.OfmInvoke<uint>(() =>
                    {
                        return ((IPlatformItemAccess)this).AllocateNewInstanceId(workspaceId);
                    });
            }

            // The nested region is named after the method. Disposing it at the end of the using
            // block closes the region even if the workspace check throws.
            using (Platform.Singleton.ApiStatus.EnterNestedRegion("AllocateNewInstanceId"))
            {
                // Runs before the increment. If the workspace has just changed, the counter is
                // reset to 1 first, so the id handed out belongs to the new workspace.
                CheckForWorkspaceChange();

                // Post-increment returns the current value and then advances it: with
                // _nextInstanceId at 1, the call returns 1 and leaves 2 for the next caller.
                return _nextInstanceId++;
            }
        }

        /// <summary>
        /// Reserves a contiguous, inclusive run of blockSize ids in one marshalled call, instead of
        /// one call per id.
        /// </summary>
        public InstanceIdBlock AllocateNewInstanceIdBlock(ushort workspaceId, uint blockSize)
        {
            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                // The replay carries both arguments, so the block is carved out on the accepted
                // thread with the same size.
                return Platform.OfmInvoke<InstanceIdBlock>(() =>
                {
                    return ((IPlatformItemAccess)this).AllocateNewInstanceIdBlock(workspaceId, blockSize);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("AllocateNewInstanceIdBlock"))
            {
                // Must precede reading _nextInstanceId, so a workspace switch resets the counter
                // before the block is taken from it.
                CheckForWorkspaceChange();

                // Both ends are inclusive: with _nextInstanceId at 5 and blockSize 3, the block
                // runs from 5 to 7.
                InstanceIdBlock block = new InstanceIdBlock(_nextInstanceId, _nextInstanceId + blockSize - 1);
                // Advancing by blockSize leaves the counter just past the block, at 8 in the
                // example, so a later single or block allocation starts after it.
                _nextInstanceId += blockSize;

                return block;
            }
        }

        // Workspace
        public Workspace GetCurrentWorkspace()
        {
            // Can be accessed when workspace is unloaded
            if (Platform.GlobalWorkspaceId == 0)
            {
                // This test runs on the calling thread before any marshalling, so a global id of 0
                // fails here without a thread hop.
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<Workspace>(() =>
                {
                    return ((IPlatformItemAccess)this).GetCurrentWorkspace();
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetCurrentWorkspace"))
            {
                // May replace the Fetcher and collections before the workspace object is handed
                // out, keeping them in step with the workspace that CPluginManager reports as
                // current.
                CheckForWorkspaceChange();

                // The workspace object comes from the CPluginManager singleton, not from any state
                // kept in this class.
                return OFMCalcEngine.CPluginManager.Instance().CurrentWorkspace;
            }
        }

        // Return item for specified id
        public Workspace GetWorkspaceById(ushort workspaceId)
        {
            // Only the currently loaded workspace can be fetched. Any other id, including one kept
            // from before a reload, is refused with WorkspaceUnloadedException before marshalling.
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<Workspace>(() =>
                {
                    return ((IPlatformItemAccess)this).GetWorkspaceById(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetWorkspaceById"))
            {
                CheckForWorkspaceChange();

                // Returns the same object as GetCurrentWorkspace, since the id check above has
                // already required the requested id to be the current one.
                return OFMCalcEngine.CPluginManager.Instance().CurrentWorkspace;
            }
        }

        // Return item for specified id
        public WorkspaceItem GetItemById(WorkspaceItemId id)
        {
            // Marshall before any access
            if (!Platform.CheckAccess())
            {
                // There is no up-front workspace id check here. A stale id is dealt with by
                // GetWorkspaceItemCollection, which the replayed call reaches.
                return Platform.OfmInvoke<WorkspaceItem>(() =>
                {
                    return ((IPlatformItemAccess)this).GetItemById(id);
                });
            }

            // The items are reached through GetWorkspaceItemCollection, which does the workspace
            // check and may trigger the collection's load, and the item whose Id equals id is
            // returned. If no item matches, First throws instead of returning null. A stale
            // workspace id yields a null collection, which First also rejects by throwing.
            using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetItemById"))
            {
                // Do check for workspace change, becuase the underlying API functions dont
                return ((IPlatformItemAccess)this).GetWorkspaceItemCollection(id.WorkspaceId, id.ItemType).First(item => item.Id == id);
            }
        }

        // Return item for specified name
        public WorkspaceItem GetItemByName(ushort workspaceId, WorkspaceItemType itemType, string name)
        {
            // Marshall before any access
            if (!Platform.CheckAccess())
            {
                // Replays the lookup with all three arguments on the accepted thread.
                return Platform.OfmInvoke<WorkspaceItem>(() =>
                {
                    return ((IPlatformItemAccess)this).GetItemByName(workspaceId, itemType, name);
                });
            }

            // The region covers both the collection lookup and the name lookup.
            // GetWorkspaceItemCollection opens its own nested region inside this one.
            using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetItemByName"))
            {
                // Do check for workspace change here, becuase the underlying API functions doesnt
                IWorkspaceItemReadOnlyCollection<WorkspaceItem> collection = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(workspaceId, itemType);
                // A null collection means workspaceId is not the current workspace. Here that
                // gives a null item rather than the WorkspaceUnloadedException other lookups
                // throw.
                if (collection == null)
                {
                    return null;
                }

                // The explicit cast exposes the name indexer of the named collection interface. It
                // throws InvalidCastException for any collection that does not implement that
                // interface.
                return ((INamedWorkspaceItemReadOnlyCollection<NamedWorkspaceItem>)collection)[name];
            }
        }

        /// <summary>
        /// Resolves a backslash-separated path to an item. Two segments name a type and an item,
        /// four segments name a parent Category or PatternSet and a child, and any other shape
        /// returns null.
        /// </summary>
        public WorkspaceItem GetItemByPath(ushort workspaceId, string path)
        {
            // Check arguments
            if (path == null)
            {
                // Checked before marshalling, so a null path fails on the caller's thread.
                throw new ArgumentNullException("path");
            }

            // Marshall before any access
            if (!Platform.CheckAccess())
            {
                // Parsing happens only after the replay, so the path is split on the accepted
                // thread. This method opens no nested region of its own.
                return Platform.OfmInvoke<WorkspaceItem>(() =>
                {
                    return ((IPlatformItemAccess)this).GetItemByPath(workspaceId, path);
                });
            }

            // Parse string
            string[] parts = path.Split('\\');
            // Separators are literal backslashes. For example, 'Variable\Time' splits into two
            // parts, while 'Variable\Time\' gains an empty last part, makes three, and falls to
            // the default case.
            int count = parts.Count();
            switch (count)
            {
                // The itemType local declared in this section belongs to the whole switch block,
                // which is why case 4 can assign it without declaring it again.
                case 2: // Single item string, for example Variable\Time
                    WorkspaceItemType itemType;
                    // Enum.TryParse without an ignoreCase flag is case-sensitive, so
                    // 'variable\Time' is rejected. The first segment must match a
                    // WorkspaceItemType member name exactly.
                    if (!Enum.TryParse<WorkspaceItemType>(parts[0], out itemType))
                    {
                        throw new ArgumentOutOfRangeException(String.Format("WorkspaceItemType {0} does not exist in the workspace", parts[0]));
                    }
                    // Delegates to GetItemByName, which brings its own workspace check, nested
                    // region and null result for a stale workspace.
                    return ((IPlatformItemAccess)this).GetItemByName(workspaceId, itemType, parts[1]);

                // Only segments 0, 1 and 3 are read. For 'PatternSet\UkOil\ShellLMT\EulerAngle',
                // the parent is the PatternSet named UkOil and the child is looked up as
                // EulerAngle, and the third segment is never used in a lookup.
                case 4: // Euler angle like item, for example Pattern\UkOil\ShellLMT\EulerAngle
                    // Parse Type
                    if (!Enum.TryParse<WorkspaceItemType>(parts[0], out itemType))
                    {
                        // The same type parse as the two-part case, with the same exception when
                        // the first segment is not a member name.
                        throw new ArgumentOutOfRangeException(String.Format("WorkspaceItemType {0} does not exist in the workspace", parts[0]));
                    }

                    // Get parent item
                    switch (itemType)
                    {
                        case WorkspaceItemType.Category: // For example 'Fields'
                            // The as cast yields null when GetItemByName returns null or an item
                            // that is not a Category. The null check then skips to the break and
                            // the method returns null.
                            Category category = ((IPlatformItemAccess)this).GetItemByName(workspaceId, itemType, parts[1]) as Category;
                            if (category != null)
                            {
                                // The child is found through the category's string indexer, using
                                // the last segment.
                                return category[parts[3]];
                            }
                            break;

                        case WorkspaceItemType.PatternSet: // For example 'UkOil'
                            // Same pattern for a PatternSet parent: a missing parent or one of
                            // another type leaves patternSet null.
                            PatternSet patternSet = ((IPlatformItemAccess)this).GetItemByName(workspaceId, itemType, parts[1]) as PatternSet;
                            if (patternSet != null)
                            {
                                // The child is looked up by the last segment through the pattern
                                // set's string indexer.
                                return patternSet[parts[3]];
                            }
                            break;
                    }

                    // Reached for a four-part path whose type is neither Category nor PatternSet,
                    // or whose parent was not found. Control then falls to the final return null.
                    break;

                default:
                    // Paths with one, three, five or more segments are not resolved. This includes
                    // an empty string, which splits into a single empty part.
                    return null;
            }

            return null;
        }

        /// <summary>
        /// Virtual, and the one place the other lookups obtain a per-type collection. A workspace
        /// id other than the global one returns null instead of throwing, and GetItemByName passes
        /// that through as a null item.
        /// </summary>
        public virtual IWorkspaceItemReadOnlyCollection<WorkspaceItem> GetWorkspaceItemCollection(ushort workspaceId, WorkspaceItemType itemType)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                return null;
            }

            if (!Platform.CheckAccess())
            {
                // The null test above runs on the caller's thread, and only a current id is
                // replayed.
                return Platform.OfmInvoke<IWorkspaceItemReadOnlyCollection<WorkspaceItem>>(() =>
                {
                    return ((IPlatformItemAccess)this).GetWorkspaceItemCollection(workspaceId, itemType);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetWorkspaceItemCollection"))
            {
                // Do Checkworkspace change here, because the underlying API functions dont
                this.CheckForWorkspaceChange();
                // The dictionary is read only after the check, because the check may swap in a
                // fresh dictionary for a new workspace; reading it first could return a collection
                // of the previous workspace. An item type with no entry from
                // InitializeDelayLoadedCollections makes the dictionary indexer throw
                // KeyNotFoundException.
                return _delayLoadedCollections[itemType];
            }
        }

        /// <summary>
        /// Returns the completions of one entity rather than those of the whole workspace. The
        /// fetcher fills a new enumerator on every call.
        /// </summary>
        public IEnumerable<Completion> GetCompletionsForEntity(Entity entity)
        {
            // The null check comes first, since the next test reads entity.WorkspaceId.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // The entity carries its own workspace id, so an entity from a workspace that has
            // since been replaced is rejected before marshalling.
            if (entity.WorkspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<IEnumerable<Completion>>(() =>
                {
                    return ((IPlatformItemAccess)this).GetCompletionsForEntity(entity);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetCompletionsForEntity"))
            {
                // The collection is delayloaded in the Plugin,
                // but because completions are returned for the parameter entity,
                // we cannot get the collection indirectly - create an enumeration of the collection with the completions
                EnumeratorFromName<Completion> enumerator = new EnumeratorFromName<Completion>(entity.WorkspaceId, WorkspaceItemType.Completion);
                // The fetcher receives the entity's InternalContextInformation and adds the
                // completions into the enumerator. Nothing is stored in this class, so each call
                // queries again.
                this.Fetcher.GetCompletionsForEntity(entity.InternalContextInformation, enumerator);

                // The filled enumerator itself is the result. It is separate from the Completion
                // collection held in _delayLoadedCollections.
                return enumerator;
            }
        }

        public Entity GetCurrentEntityForWorkspace(ushort workspaceId)
        {
            // Same gate as the other workspace queries: only the global id is accepted, and the
            // test runs on the caller's thread.
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<Entity>(() =>
                {
                    return ((IPlatformItemAccess)this).GetCurrentEntityForWorkspace(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetCurrentEntityForWorkspace"))
            {
                // On the first call after a load, the fetcher is created right here, so this call
                // must come before any use of Fetcher.
                CheckForWorkspaceChange();

                // The current entity is read from the fetcher at call time and is not kept in this
                // class.
                return this.Fetcher.GetCurrentEntity();
            }
        }

        public Entity GetCurrentFilterForWorkspace(ushort workspaceId)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                // A stale workspace id fails here, before any thread hop.
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<Entity>(() =>
                {
                    return ((IPlatformItemAccess)this).GetCurrentFilterForWorkspace(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetCurrentFilterForWorkspace"))
            {
                CheckForWorkspaceChange();

                // Reads the current filter from the fetcher. It is returned as an Entity, the same
                // type as the current entity.
                return Fetcher.GetCurrentFilter();
            }
        }

        public CategoryType CurrentCategoryType(ushort workspaceId)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                // Only the loaded workspace has a current category type to report.
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<CategoryType>(() =>
                {
                    return ((IPlatformItemAccess)this).CurrentCategoryType(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("CurrentCategoryType"))
            {
                CheckForWorkspaceChange();

                // The category type is read from the fetcher on each call and not cached here.
                return Fetcher.GetCurrentCategoryType();
            }
        }

        public string CurrentCategoryName(ushort workspaceId)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<string>(() =>
                {
                    return ((IPlatformItemAccess)this).CurrentCategoryName(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("CurrentCategoryName"))
            {
                CheckForWorkspaceChange();

                // The category name comes from the fetcher as a string, fresh on each call.
                return Fetcher.GetCurrentCategoryName();
            }
        }

        public string OfmPath(ushort workspaceId)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                // Rejects a stale workspace id before marshalling.
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<string>(() =>
                {
                    return ((IPlatformItemAccess)this).OfmPath(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("OfmPath"))
            {
                CheckForWorkspaceChange();

                // Each of the path queries reads its value from the fetcher per call. No path is
                // cached in this class, so a reload gives the new workspace's value.
                return Fetcher.GetOfmPath();
            }
        }

        public string PlugInsPath(ushort workspaceId)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<string>(() =>
                {
                    return ((IPlatformItemAccess)this).PlugInsPath(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("PlugInsPath"))
            {
                CheckForWorkspaceChange();

                // The plug-ins path comes from the fetcher bound to the current workspace.
                return Fetcher.GetPlugInsPath();
            }
        }

        public string WorkspacePath(ushort workspaceId)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<string>(() =>
                {
                    return ((IPlatformItemAccess)this).WorkspacePath(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("WorkspacePath"))
            {
                CheckForWorkspaceChange();

                // The workspace path is read after the sync above, so it belongs to the fetcher of
                // the current workspace.
                return Fetcher.GetWorkspacePath();
            }
        }

        public string SharedWorkspacePath(ushort workspaceId)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<string>(() =>
                {
                    return ((IPlatformItemAccess)this).SharedWorkspacePath(workspaceId);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("SharedWorkspacePath"))
            {
                CheckForWorkspaceChange();

                // The shared workspace path is likewise read fresh from the current fetcher.
                return Fetcher.GetSharedWorkspacePath();
            }
        }

        public WorkspaceSourceType WorkspaceSource(ushort workspaceId, DefinedDataType definedDataType)
        {
            if (workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            // The call to CheckForWorkspaceChange may need marshalling
            if (!Platform.CheckAccess())
            {
                return Platform.OfmInvoke<WorkspaceSourceType>(() =>
                {
                    return ((IPlatformItemAccess)this).WorkspaceSource(workspaceId, definedDataType);
                });
            }

            using (Platform.Singleton.ApiStatus.EnterNestedRegion("WorkspaceSource"))
            {
                CheckForWorkspaceChange();

                // definedDataType is passed straight to the fetcher, which chooses the
                // WorkspaceSourceType returned.
                return Fetcher.WorkspaceSource(definedDataType);
            }
        }

        /// <summary>
        /// Replaces the whole table with new delay-loaded collections, one for each of the 20 item
        /// types below. Collections from a previous workspace are dropped rather than cleared, so a
        /// caller still holding one keeps the old instance.
        /// </summary>
        void InitializeDelayLoadedCollections()
        {
            _delayLoadedCollections = new Dictionary<WorkspaceItemType, IWorkspaceItemReadOnlyCollection<WorkspaceItem>>();

            // Each collection gets its fill callback and PostNotifications. The fill callback
            // supplies its items through an IAdd target, and the notification callback routes its
            // change reports to _postOffice.
            _delayLoadedCollections[WorkspaceItemType.Category] = new NamedWorkspaceItemDelayLoadedCollection<Category>(CreateManagedCategories, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.CategoryValue] = new NamedWorkspaceItemDelayLoadedCollection<CategoryValue>(CreateManagedCategoryValues, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Completion] = new NamedWorkspaceItemDelayLoadedCollection<Completion>(CreateManagedCompletions, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Variable] = new NamedWorkspaceItemDelayLoadedCollection<Variable>(CreateManagedVariables, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Wellbore] = new NamedWorkspaceItemDelayLoadedCollection<Wellbore>(CreateManagedWellbores, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.PatternSet] = new NamedWorkspaceItemDelayLoadedCollection<PatternSet>(CreateManagedPatternSets, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Pattern] = new NamedWorkspaceItemDelayLoadedCollection<Pattern>(CreateManagedPatterns, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Forecast] = new NamedWorkspaceItemDelayLoadedCollection<Forecast>(CreateManagedForecasts, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.ForecastCase] = new NamedWorkspaceItemDelayLoadedCollection<ForecastCase>(CreateManagedForecastCases, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.ForecastPhase] = new NamedWorkspaceItemDelayLoadedCollection<ForecastPhase>(CreateManagedForecastPhases, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Deviation] = new NamedWorkspaceItemDelayLoadedCollection<Deviation>(CreateManagedDeviations, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Unit] = new NamedWorkspaceItemDelayLoadedCollection<Unit>(CreateManagedUnits, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Multiplier] = new NamedWorkspaceItemDelayLoadedCollection<Multiplier>(CreateManagedMultipliers, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.Color] = new NamedWorkspaceItemDelayLoadedCollection<Color>(CreateManagedColors, PostNotifications);
            // The Annotation fill callback loads the type, priority and status collections first,
            // so those three entries must exist in this table when it runs.
            _delayLoadedCollections[WorkspaceItemType.Annotation] = new NamedWorkspaceItemDelayLoadedCollection<Annotation>(CreateManagedAnnotations, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.AnnotationType] = new NamedWorkspaceItemDelayLoadedCollection<AnnotationType>(CreateManagedAnnotationTypes, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.AnnotationPriority] = new NamedWorkspaceItemDelayLoadedCollection<AnnotationPriority>(CreateManagedAnnotationPriorities, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.AnnotationStatus] = new NamedWorkspaceItemDelayLoadedCollection<AnnotationStatus>(CreateManagedAnnotationStatuses, PostNotifications);
            _delayLoadedCollections[WorkspaceItemType.FilterArchive] = new NamedWorkspaceItemDelayLoadedCollection<FilterArchive>(CreateManagedFilterArchives, PostNotifications);
            // GlobalSettings is registered like the other types, but its callback creates a single
            // item locally instead of asking the fetcher.
            _delayLoadedCollections[WorkspaceItemType.GlobalSettings] = new NamedWorkspaceItemDelayLoadedCollection<GlobalSettings>(CreateGlobalSettings, PostNotifications);
        }

        // Called to detect potential workspace changes, and if so clear pervious workspace structures
        internal void CheckForWorkspaceChange()
        {
            // The Fetcher and the counters are only ever replaced on the host thread.
            if (!Platform.CheckAccess())
            {
                // The Action overload of OfmInvoke replays this method where CheckAccess passes.
                // Returning right after it keeps the comparison below from also running on the
                // calling thread.
                Platform.OfmInvoke(CheckForWorkspaceChange);
                return;
            }

            // Any difference counts as a change, including the global id dropping to 0. In that
            // case the old fetcher is disposed and a fetcher for id 0 is built.
            if (Platform.GlobalWorkspaceId != _workspaceId)
            {
                _workspaceId = Platform.GlobalWorkspaceId;
                // Instance ids restart for each workspace: after a switch from workspace 3 to
                // workspace 4, the next AllocateNewInstanceId returns 1 again.
                _nextInstanceId = 1;

                if (this.Fetcher != null)
                {
                    // The old fetcher is disposed before its replacement is constructed, so the
                    // two are never both live.
                    this.Fetcher.Dispose();
                }
                // The new fetcher receives the new id and this object as its IPlatformItemAccess,
                // through which it can call back into this class.
                this.Fetcher = new OFMCalcEngine.CPluginObjectFetcher(_workspaceId, (IPlatformItemAccess)this);

                // The fresh collections start unloaded, so items of the previous workspace are no
                // longer served. They fill through this.Fetcher, which is now the new fetcher.
                InitializeDelayLoadedCollections();
            }
        }

        // Category specifics
        private void CreateManagedCategories(IAdd<Category> target)
        {
            // Fill callbacks do not sync the workspace themselves. Instead they refuse to fill
            // once the global id has moved on from _workspaceId, so a collection cannot load
            // another workspace's items.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                // Only the on-thread path opens a nested region here. On both paths, the items
                // reach the collection through target and the fetcher's int result is not used.
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedCategories"))
                {
                    this.Fetcher.CreateManagedCategories(target);
                }
            }
            else
            {
                // OfmInvoke<int> needs the lambda to return a value, so it returns the fetcher's
                // int, which this method then discards.
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedCategories(target);
                });
            }
        }

        /// <summary>
        /// Fills the CategoryValue collection with the same guard, region and marshalling as the
        /// category callback.
        /// </summary>
        internal void CreateManagedCategoryValues(IAdd<CategoryValue> target)
        {
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedCategoryValues"))
                {
                    // The fetcher adds each category value into target, the collection that
                    // requested the load.
                    this.Fetcher.CreateManagedCategoryValues(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedCategoryValues(target);
                });
            }
        }

        /// <summary>
        /// Fill callback for FilterArchive. Like the others, it fails with
        /// WorkspaceUnloadedException once the workspace has changed.
        /// </summary>
        internal void CreateManagedFilterArchives(IAdd<FilterArchive> target)
        {
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedFilterArchives"))
                {
                    // Filter archives are added into target by the fetcher.
                    this.Fetcher.CreateManagedFilterArchives(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedFilterArchives(target);
                });
            }
        }

        // Global Settings specifics
        internal void CreateGlobalSettings(IAdd<GlobalSettings> target)
        {
            // Same workspace guard as the fetcher-backed callbacks, even though no fetcher call
            // follows.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // The global settings are not delay loaded in OFM currently so create the single default item here
            WorkspaceItemId itemId = new WorkspaceItemId(_workspaceId, WorkspaceItemType.GlobalSettings, 0);
            // Adds one GlobalSettings item with id number 0 and the name GlobalSettings under the
            // current _workspaceId. The fetcher is not involved, so this method neither marshals
            // nor opens a region.
            target.Add(new GlobalSettings(itemId, "GlobalSettings", 0));
        }

        // Completion specifics
        void CreateManagedCompletions(IAdd<Completion> target)
        {
            // Fills the workspace-wide Completion collection. Per-entity completions come from
            // GetCompletionsForEntity instead.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedCompletions"))
                {
                    // The fetcher adds every completion of the workspace into target.
                    this.Fetcher.CreateManagedCompletions(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedCompletions(target);
                });
            }
        }

        // Variable specifics
        void CreateManagedVariables(IAdd<Variable> target)
        {
            // Variable fill callback, following the same guard, then region or replay.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedVariables"))
                {
                    // Variables are added into target by the fetcher.
                    this.Fetcher.CreateManagedVariables(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedVariables(target);
                });
            }
        }

        // Wellbore specifics
        void CreateManagedWellbores(IAdd<Wellbore> target)
        {
            // Wellbore fill callback with the usual workspace guard.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedWellbores"))
                {
                    // Wellbores are added into target by the fetcher.
                    this.Fetcher.CreateManagedWellbores(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedWellbores(target);
                });
            }
        }

        // PatternSet specifics
        void CreateManagedPatternSets(IAdd<PatternSet> target)
        {
            // PatternSet fill callback. GetItemByPath reaches this collection through
            // GetItemByName for four-part paths.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedPatternSets"))
                {
                    // Pattern sets are added into target by the fetcher.
                    this.Fetcher.CreateManagedPatternSets(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedPatternSets(target);
                });
            }
        }

        // Pattern specifics
        void CreateManagedPatterns(IAdd<Pattern> target)
        {
            // Pattern fill callback with the usual guard and marshalling.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedPatterns"))
                {
                    this.Fetcher.CreateManagedPatterns(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedPatterns(target);
                });
            }
        }

        // Forecast specifics
        void CreateManagedForecasts(IAdd<Forecast> target)
        {
            // Forecast fill callback with the usual guard and marshalling.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedForecasts"))
                {
                    this.Fetcher.CreateManagedForecasts(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedForecasts(target);
                });
            }
        }

        // ForecastCase specifics
        void CreateManagedForecastCases(IAdd<ForecastCase> target)
        {
            // ForecastCase fill callback with the usual guard and marshalling.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedForecastCases"))
                {
                    this.Fetcher.CreateManagedForecastCases(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedForecastCases(target);
                });
            }
        }

        // ForecastPhase specifics
        void CreateManagedForecastPhases(IAdd<ForecastPhase> target)
        {
            // ForecastPhase fill callback with the usual guard and marshalling.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedForecastPhases"))
                {
                    this.Fetcher.CreateManagedForecastPhases(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedForecastPhases(target);
                });
            }
        }

        // Deviation specifics
        void CreateManagedDeviations(IAdd<Deviation> target)
        {
            // Deviation fill callback with the usual guard and marshalling.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedDeviations"))
                {
                    this.Fetcher.CreateManagedDeviations(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedDeviations(target);
                });
            }
        }

        // Unit specifics
        void CreateManagedUnits(IAdd<Unit> target)
        {
            // Unit fill callback with the usual guard and marshalling.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedUnits"))
                {
                    this.Fetcher.CreateManagedUnits(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedUnits(target);
                });
            }
        }

        // Multiplier specifics
        void CreateManagedMultipliers(IAdd<Multiplier> target)
        {
            // Multiplier fill callback with the usual guard and marshalling.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedMultipliers"))
                {
                    this.Fetcher.CreateManagedMultipliers(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedMultipliers(target);
                });
            }
        }

        // Color specifics
        void CreateManagedColors(IAdd<Color> target)
        {
            // Color fill callback with the usual guard and marshalling.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedColors"))
                {
                    this.Fetcher.CreateManagedColors(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedColors(target);
                });
            }
        }

        // Annotation specifics
        void CreateManagedAnnotations(IAdd<Annotation> target)
        {
            // Annotation fill callback. It differs from the others by loading three lookup
            // collections before asking the fetcher.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Force the AnnotationType, AnnotationPriority, and AnnotationStatus collections to load
            // so that the Annotation constructor can find the entities
            IWorkspaceItemReadOnlyCollection<WorkspaceItem> collection = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationType);
            // Reading Count triggers the load the comment above describes; the count itself is not
            // kept. These three reads run on whichever thread called, before the marshalling
            // below, and each goes through GetWorkspaceItemCollection and its own workspace check.
            var unusedvar1 = collection.Count;
            collection = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationPriority);
            // Same load for the priority collection.
            var unusedvar2 = collection.Count;
            collection = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationStatus);
            // Same load for the status collection, the last of the three lookups that must exist
            // before the annotations are created.
            var unusedvar3 = collection.Count;

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedAnnotations"))
                {
                    // Only now does the fetcher create the annotations into target, with the three
                    // lookup collections already filled.
                    this.Fetcher.CreateManagedAnnotations(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedAnnotations(target);
                });
            }
        }

        // AnnotationType specifics
        void CreateManagedAnnotationTypes(IAdd<AnnotationType> target)
        {
            // AnnotationType fill callback. Besides its own load, it runs when
            // CreateManagedAnnotations and the annotation-type edits read the collection's Count.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedAnnotationTypes"))
                {
                    this.Fetcher.CreateManagedAnnotationTypes(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedAnnotationTypes(target);
                });
            }
        }

        // AnnotationPriority specifics
        void CreateManagedAnnotationPriorities(IAdd<AnnotationPriority> target)
        {
            // AnnotationPriority fill callback. The priority collection is also loaded on demand
            // by the Annotation callback and the priority edits.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedAnnotationPriorities"))
                {
                    this.Fetcher.CreateManagedAnnotationPriorities(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedAnnotationPriorities(target);
                });
            }
        }

        // AnnotationStatus specifics
        void CreateManagedAnnotationStatuses(IAdd<AnnotationStatus> target)
        {
            // AnnotationStatus fill callback, also reached when the Annotation callback and the
            // status edits force a load.
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("CreateManagedAnnotationStatuses"))
                {
                    this.Fetcher.CreateManagedAnnotationStatuses(target);
                }
            }
            else
            {
                Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.CreateManagedAnnotationStatuses(target);
                });
            }
        }

        /// <summary>
        /// The read-only queries and the annotation reads skip CheckForWorkspaceChange and rely on
        /// _workspaceId already matching the global id.
        /// </summary>
        public bool IsAnnotationReadOnly()
        {
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            bool result;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("IsAnnotationReadOnly"))
                {
                    // On the accepted thread the result is captured inside the region and returned
                    // after the region closes. Off-thread, the lambda's value is returned
                    // directly.
                    result = this.Fetcher.IsAnnotationReadOnly();
                }
            }
            else
            {
                return Platform.OfmInvoke<bool>(() =>
                {
                    return this.Fetcher.IsAnnotationReadOnly();
                });
            }

            return result;
        }

        /// <summary>
        /// Same shape as IsAnnotationReadOnly, asking the fetcher whether entity colors are
        /// read-only.
        /// </summary>
        public bool IsEntityColorReadOnly()
        {
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }
            bool result;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("IsEntityColorReadOnly"))
                {
                    result = this.Fetcher.IsEntityColorReadOnly();
                }
            }
            else
            {
                return Platform.OfmInvoke<bool>(() =>
                {
                    return this.Fetcher.IsEntityColorReadOnly();
                });
            }

            return result;
        }

        /// <summary>
        /// The date range and the entity list go to the fetcher unchanged. The result is the list
        /// the fetcher builds, not the Annotation collection held in _delayLoadedCollections.
        /// </summary>
        public IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, IEnumerable<Entity> entities)
        {
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            IEnumerable<Annotation> results;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetAnnotations"))
                {
                    results = this.Fetcher.GetAnnotations(startDate, endDate, entities);
                }
            }
            else
            {
                // OfmInvoke is typed as IList<Annotation>, which converts to the declared
                // IEnumerable on return.
                return Platform.OfmInvoke<IList<Annotation>>(() =>
                {
                    return this.Fetcher.GetAnnotations(startDate, endDate, entities);
                });
            }

            return results;
        }

        /// <summary>
        /// Overload that selects annotations by category type names instead of entities. The names
        /// are passed to the fetcher unchanged.
        /// </summary>
        public IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, IEnumerable<string> categoryTypeNames)
        {
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            IEnumerable<Annotation> results;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetAnnotations"))
                {
                    results = this.Fetcher.GetAnnotations(startDate, endDate, categoryTypeNames);
                }
            }
            else
            {
                return Platform.OfmInvoke<IList<Annotation>>(() =>
                {
                    return this.Fetcher.GetAnnotations(startDate, endDate, categoryTypeNames);
                });
            }

            return results;
        }

        /// <summary>
        /// Looks up one annotation by its int id through the fetcher, without loading the
        /// Annotation collection.
        /// </summary>
        public Annotation GetAnnotation(int annotationId)
        {
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            Annotation results;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetAnnotations"))
                {
                    results = this.Fetcher.GetAnnotation(annotationId);
                }
            }
            else
            {
                return Platform.OfmInvoke<Annotation>(() =>
                {
                    return this.Fetcher.GetAnnotation(annotationId);
                });
            }

            return results;
        }

        /// <summary>
        /// Turns the type, priority and status names into ids from the three lookup collections,
        /// then asks the fetcher to create the annotation and returns the fetcher's int result.
        /// </summary>
        public int AddAnnotation(String entityName,
                                                        String entityCategory,
                                                        String annotationType,
                                                        String annotationPriority,
                                                        String annotationStatus,
                                                        String comments,
                                                        String entityComment,
                                                        String briefDescription,
                                                        String urlName,
                                                        String url,
                                                        String recipient,
                                                        String userName,
                                                        DateTime startDate,
                                                        DateTime endDate)
        {
            // Syncs _workspaceId first, so the guard below fails only if the global id changes
            // between these two statements.
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // The as cast gives a typed view of the AnnotationType collection. These lookups run
            // on the calling thread, before any marshalling.
            INamedWorkspaceItemReadOnlyCollection<AnnotationType> annotationTypes = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationType) as INamedWorkspaceItemReadOnlyCollection<AnnotationType>;
            int typeId = -1;
            // Only the first type whose TypeName equals annotationType under ordinal,
            // case-sensitive string equality is used. With types Review (id 7) and Note (id 9),
            // Review gives typeId 7 and review leaves -1.
            foreach (var aType in annotationTypes.Where(aType => aType.TypeName == annotationType))
            {
                typeId = aType.TypeId;
                break;
            }
            // If the type id is not found, the binding layer will find the appropriate value of '-1'.

            INamedWorkspaceItemReadOnlyCollection<AnnotationPriority> annotationPriorities = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationPriority) as INamedWorkspaceItemReadOnlyCollection<AnnotationPriority>;
            int priorityId = -1;
            // Same first-match rule for priorities: the break stops at the first PriorityName
            // equal to annotationPriority.
            foreach (var aPriority in annotationPriorities.Where(aPriority => aPriority.PriorityName == annotationPriority))
            {
                priorityId = aPriority.PriorityId;
                break;
            }
            // If the priority id is not found, the binding layer will find the appropriate value of '-1'.

            INamedWorkspaceItemReadOnlyCollection<AnnotationStatus> annotationStatuses = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationStatus) as INamedWorkspaceItemReadOnlyCollection<AnnotationStatus>;
            int statusId = -1;
            // Same first-match rule for statuses, and statusId stays -1 when no StatusName
            // matches.
            foreach (var aStatus in annotationStatuses.Where(aStatus => aStatus.StatusName == annotationStatus))
            {
                statusId = aStatus.StatusId;
                break;
            }
            // If the status id is not found, the binding layer will find the appropriate value of '-1'.

            IWorkspaceItemReadOnlyCollection<WorkspaceItem> collection = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.Annotation);
            // The Annotation collection is passed to the fetcher as the IAdd<Annotation> target
            // only when it IsCached. Otherwise null is passed, and this call does not force that
            // collection to load.
            var target = collection.IsCached ? ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.Annotation) as IAdd<Annotation> : null;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("AddAnnotation"))
                {
                    // Both the names and the resolved ids, which may be -1, are passed, so the
                    // fetcher receives each of the three values in both forms.
                    return this.Fetcher.AddAnnotation(target, entityName, entityCategory, annotationType, typeId,
                                                        annotationPriority, priorityId, annotationStatus, statusId,
                                                        comments, entityComment, briefDescription, urlName, url,
                                                        recipient, userName, startDate, endDate);
                }
            }
            else
            {
                return Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.AddAnnotation(target, entityName, entityCategory, annotationType, typeId,
                                                           annotationPriority, priorityId, annotationStatus, statusId,
                                                           comments, entityComment, briefDescription, urlName, url, recipient,
                                                           userName, startDate, endDate);
                });
            }
        }

        /// <summary>
        /// Works like AddAnnotation but changes the given annotation, passes no collection target,
        /// and runs inside a try block.
        /// </summary>
        public int UpdateAnnotation(Annotation annotation,
                                          String entityName,
                                          String entityCategory,
                                          String annotationType,
                                          String annotationPriority,
                                          String annotationStatus,
                                          String comments,
                                          String entityComment,
                                          String briefDescription,
                                          String urlName,
                                          String url,
                                          String recipient,
                                          String userName,
                                          DateTime startDate,
                                          DateTime endDate)
        {
            // Any exception inside is caught, including the WorkspaceUnloadedException thrown just
            // below and any failure from the lookups, the fetcher or marshalling. The method then
            // returns -1 instead of throwing.
            try
            {                
                CheckForWorkspaceChange();
                if (_workspaceId != Platform.GlobalWorkspaceId)
                {
                    throw new WorkspaceUnloadedException();
                }

                // The same name-to-id lookups as AddAnnotation, done on the calling thread before
                // marshalling.
                INamedWorkspaceItemReadOnlyCollection<AnnotationType> annotationTypes = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationType) as INamedWorkspaceItemReadOnlyCollection<AnnotationType>;
                int typeId = -1;
                // The first matching TypeName wins, and typeId stays -1 when there is none.
                foreach (var aType in annotationTypes.Where(aType => aType.TypeName == annotationType))
                {
                    typeId = aType.TypeId;
                    break;
                }
                // If the type id is not found, the binding layer will find the appropriate value of '-1'.

                INamedWorkspaceItemReadOnlyCollection<AnnotationPriority> annotationPriorities = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationPriority) as INamedWorkspaceItemReadOnlyCollection<AnnotationPriority>;
                int priorityId = -1;
                // The first matching PriorityName wins, and priorityId stays -1 when there is
                // none.
                foreach (var aPriority in annotationPriorities.Where(aPriority => aPriority.PriorityName == annotationPriority))
                {
                    priorityId = aPriority.PriorityId;
                    break;
                }
                // If the proirity id is not found, the binding layer will find the appropriate value of '-1'.

                INamedWorkspaceItemReadOnlyCollection<AnnotationStatus> annotationStatuses = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationStatus) as INamedWorkspaceItemReadOnlyCollection<AnnotationStatus>;
                int statusId = -1;
                // The first matching StatusName wins, and statusId stays -1 when there is none.
                foreach (var aStatus in annotationStatuses.Where(aStatus => aStatus.StatusName == annotationStatus))
                {
                    statusId = aStatus.StatusId;
                    break;
                }
                // If the status id is not found, the binding layer will find the appropriate value of '-1'.

                // Special case marshalling:
                if (Platform.CheckAccess())
                {
                    using (Platform.Singleton.ApiStatus.EnterNestedRegion("UpdateAnnotation"))
                    {
                        // The annotation instance itself identifies what is updated, together with
                        // the names and resolved ids.
                        return this.Fetcher.UpdateAnnotation(annotation, entityName, entityCategory, annotationType, typeId,
                                                               annotationPriority, priorityId, annotationStatus, statusId,
                                                               comments, entityComment, briefDescription, urlName, url,
                                                               recipient, userName, startDate, endDate);
                    }
                }
                else
                {
                    return Platform.OfmInvoke<int>(() =>
                    {
                        return this.Fetcher.UpdateAnnotation(annotation, entityName, entityCategory, annotationType, typeId,
                                                               annotationPriority, priorityId, annotationStatus, statusId,
                                                               comments, entityComment, briefDescription, urlName, url,
                                                               recipient, userName, startDate, endDate);
                    });
                }
            }
            catch (Exception ex)
            {
                var message = ex.Message;
            }

            // Reached only after a caught exception, since both branches of the try return.
            // Callers therefore see -1 for any failure.
            return -1;
        }

        /// <summary>
        /// Removes an annotation through the fetcher. Like AddAnnotation, it supplies the
        /// Annotation collection, here as IRemoveByName, only when that collection IsCached, and
        /// otherwise passes null.
        /// </summary>
        public bool DeleteAnnotation(Annotation annotation)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            var collection = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.Annotation);
            var target = collection.IsCached ? ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.Annotation) as IRemoveByName : null;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("DeleteAnnotation"))
                {
                    // The fetcher's bool outcome is returned as is.
                    return this.Fetcher.DeleteAnnotation(target, annotation);
                }
            }
            else
            {
                return Platform.OfmInvoke<bool>(() =>
                {
                    return this.Fetcher.DeleteAnnotation(target, annotation);
                });
            }
        }

        /// <summary>
        /// Adds an annotation type with a name and color, returning the fetcher's int result.
        /// </summary>
        public int AddAnnotationType(String name, RgbaColor color)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Force the AnnotationType collection to load so that the API level successfuly finds the AnnotationType instance
            var count = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationType).Count;

            // The collection was just loaded, so it is always passed as the add target here,
            // unlike AddAnnotation's IsCached test.
            var target = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationType) as IAdd<AnnotationType>;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("AddAnnotationType"))
                {
                    return this.Fetcher.AddAnnotationType(target, name, color);
                }
            }
            else
            {
                return Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.AddAnnotationType(target, name, color);
                });
            }
        }

        /// <summary>
        /// No collection is loaded or passed. The given AnnotationType instance, its new name and
        /// its color go straight to the fetcher.
        /// </summary>
        public int UpdateAnnotationType(AnnotationType annotationType, String name, RgbaColor color)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("UpdateAnnotationType"))
                {
                    return this.Fetcher.UpdateAnnotationType(annotationType, name, color);
                }
            }
            else
            {
                return Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.UpdateAnnotationType(annotationType, name, color);
                });
            }
        }

        public bool DeleteAnnotationType(AnnotationType annotationType)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Force the AnnotationType collection to load so that the API level successfuly finds the AnnotationType instance
            var count = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationType).Count;

            // Passed as IRemoveByName after the forced load, so the fetcher gets the loaded
            // collection along with the type to delete.
            var target = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationType) as IRemoveByName;

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("DeleteAnnotationType"))
                {
                    return this.Fetcher.DeleteAnnotationType(target, annotationType);
                }
            }
            else
            {
                return Platform.OfmInvoke<bool>(() =>
                {
                    return this.Fetcher.DeleteAnnotationType(target, annotationType);
                });
            }
        }

        /// <summary>
        /// Adds an annotation priority with a name and color, mirroring AddAnnotationType.
        /// </summary>
        public int AddAnnotationPriority(String name, RgbaColor color)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Force the AnnotationPriority collection to load so that the API level successfuly finds the AnnotationPriority instance
            var count = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationPriority).Count;

            // After the forced load above, the priority collection is always handed over as the
            // add target.
            var target = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationPriority) as IAdd<AnnotationPriority>;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("AddAnnotationType"))
                {
                    return this.Fetcher.AddAnnotationPriority(target, name, color);
                }
            }
            else
            {
                return Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.AddAnnotationPriority(target, name, color);
                });
            }
        }

        /// <summary>
        /// Updates the given priority instance through the fetcher without loading the priority
        /// collection.
        /// </summary>
        public int UpdateAnnotationPriority(AnnotationPriority annotationPriority, String name, RgbaColor color)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("UpdateAnnotationPriority"))
                {
                    return this.Fetcher.UpdateAnnotationPriority(annotationPriority, name, color);
                }
            }
            else
            {
                return Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.UpdateAnnotationPriority(annotationPriority, name, color);
                });
            }
        }

        public bool DeleteAnnotationPriority(AnnotationPriority annotationPriority)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Force the AnnotationPriority collection to load so that the API level successfuly finds the AnnotationPriority instance
            var count = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationPriority).Count;

            // The loaded priority collection is passed as IRemoveByName with the priority to
            // delete.
            var target = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationPriority) as IRemoveByName;

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("DeleteAnnotationType"))
                {
                    return this.Fetcher.DeleteAnnotationPriority(target, annotationPriority);
                }
            }
            else
            {
                return Platform.OfmInvoke<bool>(() =>
                {
                    return this.Fetcher.DeleteAnnotationPriority(target, annotationPriority);
                });
            }
        }

        /// <summary>
        /// Adds an annotation status with a name and color, mirroring the type and priority adds.
        /// </summary>
        public int AddAnnotationStatus(String name, RgbaColor color)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Force the AnnotationStatus collection to load so that the API level successfuly finds the AnnotationStatus instance
            var count = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationStatus).Count;

            // After the forced load above, the status collection is always handed over as the add
            // target.
            var target = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationStatus) as IAdd<AnnotationStatus>;
            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("AddAnnotationStatus"))
                {
                    return this.Fetcher.AddAnnotationStatus(target, name, color);
                }
            }
            else
            {
                return Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.AddAnnotationStatus(target, name, color);
                });
            }
        }

        /// <summary>
        /// Updates the given status instance through the fetcher without loading the status
        /// collection.
        /// </summary>
        public int UpdateAnnotationStatus(AnnotationStatus annotationStatus, String name, RgbaColor color)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("UpdateAnnotationStatus"))
                {
                    return this.Fetcher.UpdateAnnotationStatus(annotationStatus, name, color);
                }
            }
            else
            {
                return Platform.OfmInvoke<int>(() =>
                {
                    return this.Fetcher.UpdateAnnotationStatus(annotationStatus, name, color);
                });
            }
        }

        public bool DeleteAnnotationStatus(AnnotationStatus annotationStatus)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Force the AnnotationStatus collection to load so that the API level successfuly finds the AnnotationStatus instance
            var count = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationStatus).Count;

            // The loaded status collection is passed as IRemoveByName with the status to delete.
            var target = ((IPlatformItemAccess)this).GetWorkspaceItemCollection(_workspaceId, WorkspaceItemType.AnnotationStatus) as IRemoveByName;

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("DeleteAnnotationStatus"))
                {
                    return this.Fetcher.DeleteAnnotationStatus(target, annotationStatus);
                }
            }
            else
            {
                return Platform.OfmInvoke<bool>(() =>
                {
                    return this.Fetcher.DeleteAnnotationStatus(target, annotationStatus);
                });
            }
        }

        /// <summary>
        /// Passes the category name, entity name and color to the fetcher's UpdateEntityColor and
        /// returns its bool result. No collection is loaded or passed.
        /// </summary>
        public bool UpdateEntityColor(string categoryName, String name, RgbaColor color)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("DeleteAnnotationType"))
                {
                    return this.Fetcher.UpdateEntityColor(categoryName, name, color);
                }
            }
            else
            {
                return Platform.OfmInvoke<bool>(() =>
                {
                    return this.Fetcher.UpdateEntityColor(categoryName, name, color);
                });
            }
        }

        /// <summary>
        /// Forwards to the NotificationManager without marshalling or any workspace check, so it
        /// runs the same whether or not a workspace is loaded.
        /// </summary>
        public void EnterVacationMode()
        {
            // The caller handles the workspace being unloaded by quietly returning success
            _postOffice.EnterVacationMode();
        }

        /// <summary>
        /// Counterpart of EnterVacationMode, likewise forwarded to _postOffice without marshalling
        /// or a workspace check.
        /// </summary>
        public void ExitVacationMode()
        {
            // The caller handles the workspace being unloaded by quietly returning success
            _postOffice.ExitVacationMode();
        }

        /// <summary>
        /// Returns the fetcher's string for the named entity in the named category, after the usual
        /// sync and workspace check.
        /// </summary>
        public string GetEntityRgbaHex(string categoryName, String name)
        {
            CheckForWorkspaceChange();
            if (_workspaceId != Platform.GlobalWorkspaceId)
            {
                throw new WorkspaceUnloadedException();
            }

            // Special case marshalling:
            if (Platform.CheckAccess())
            {
                using (Platform.Singleton.ApiStatus.EnterNestedRegion("GetEntityRgbaHex"))
                {
                    return this.Fetcher.GetEntityRgbaHex(categoryName, name);
                }
            }
            else
            {
                return Platform.OfmInvoke<string>(() =>
                {
                    return this.Fetcher.GetEntityRgbaHex(categoryName, name);
                });
            }
        }

        /// <summary>
        /// This is the notification callback handed to every delay-loaded collection. It runs on
        /// whatever thread the collection calls it from, with no marshalling here.
        /// </summary>
        public void PostNotifications(WorkspaceItemType itemType, String path, ChangeAction action)
        {
            _postOffice.PostNotifications(itemType, path, action);
        }

        /// <summary>
        /// Subscriptions live in _postOffice, not in the collections, so they outlast the
        /// collection rebuild on a workspace change. The returned IDisposable comes straight from
        /// the NotificationManager.
        /// </summary>
        public IDisposable SubscribeToNotifications(Action<Notification> action, SubscriptionFilter filter)
        {
            return _postOffice.SubscribeToNotifications(action, filter);
        }
        #region IDisposable implementation

        /// <summary>
        /// Releases only the fetcher. The collections, _postOffice and _workspaceId are left as
        /// they are.
        /// </summary>
        public void Dispose()
        {
            if (Fetcher != null)
            {
                Fetcher.Dispose();
            }

            // Setting Fetcher to null makes a second Dispose skip the disposal.
            Fetcher = null;
        }

        #endregion
    }
}

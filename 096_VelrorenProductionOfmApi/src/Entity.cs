using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// An Entity is a set of completions (and/or other entities and patterns). Where Entities are
    /// the data containers for storing realizations of an interpretation. An entity may also have a
    /// target descriptor, which describes the semantic of the entity (such as a filter or basic
    /// property).
    /// </summary>
    /// <code category="example">
    /// <![CDATA[
    /// void TaskExecute(IUserLog userLog, IDataSource dataSource)
    /// {
    ///     IDataWorkspace workspace = dataSource.Workspace;
    /// 
    ///     IEvaluatorProviderService evaluatorProviderService = workspace.EvaluatorProviderService;
    /// 
    ///     if (evaluatorProviderService == null)
    ///     {
    ///         throw new Exception("Failed to get provider service.");
    ///     }
    /// 
    ///     using (IItemCompositionHandler itemCompositionHandler = evaluatorProviderService.CreateItemCompositionHandler())
    ///     {
    ///         if (itemCompositionHandler == null)
    ///         {
    ///             throw new Exception("Failed to get composition handler.");
    ///         }
    /// 
    ///         IEvaluationWarden evaluationWarden = dataSource.EvaluationWarden;
    /// 
    ///         if (evaluationWarden == null)
    ///         {
    ///             throw new Exception("Failed to get evaluation warden.");
    ///         }
    /// 
    ///         itemCompositionHandler.CompositionExecutingHandler += delegate(object sender, CompositionExecutingEventArgs evt)
    ///         {
    ///             // Control the power of the sledgehammer.
    ///             if (evaluationWarden.Count < 50)
    ///             {
    ///                 if (evt.Evaluator.OutputType == EvaluatorOutputType.RealizationQuad)
    ///                 {
    ///                     evt.Evaluator.SampleStride = 4; // Reduces the quad/detection complexity by a ratio of 1/16.
    ///                 }
    ///             }
    ///             else
    ///             {
    ///                 evt.Cancel = true;
    ///             }
    ///         };
    ///     
    ///         RealizationLimits limits = new RealizationLimits();
    ///         limits.PostExecutionFilterMode = RealizationLimits.RealizationPostExecutionFilterMode.Acceptance;
    /// 
    ///         EntityCollection entityCollection = dataSource.Interpretation.Run(itemCompositionHandler, limits);
    /// 
    ///         foreach (Entity entity in entityCollection)
    ///         {
    ///             RealizationCollection realizations = dataSource.RealizationRegistry.GetRealizationsForEntity(entity);
    ///         }
    ///     }
    /// }
    /// ]]>
    /// </code>
    [WorkspaceItem(WorkspaceItemType.Entity)]
    [DataContract]
    public sealed class Entity : NamedWorkspaceItem, IEquatable<Entity>
    {
        #region Fields.

        private string _path;

        /// <summary>
        /// This is not a data member, so a deserialized entity starts at zero and recomputes its
        /// hash.
        /// </summary>
        private Int32 _hashCode = 0;

        [DataMember(Order = 0)]
        internal WorkspaceItemNameReference<NamedWorkspaceItem> target;

        private HashSet<Completion> _cachedCompletions;

        [DataMember(Order = 1)]
        private List<string> _cachedCompletionNames;

        /// <summary>
        /// This is not a data member, so a deserialized entity reads as not filtered.
        /// </summary>
        private bool _isFiltered = false;
        /// <summary>
        /// Returns true if this entity has been filtered (as opposed to created directly by the
        /// interpretation).
        /// </summary>
        public bool IsFiltered
        {
            get { return _isFiltered; }
            private set { _isFiltered = value; }
        }

        /// <summary>
        /// When true, this Entity is comprised solely from Patterns.
        /// </summary>
        public bool IsPatterns
        {
            // In this file, only operator + adds patterns, and only to the merged entity it
            // creates.
            get { return _cachedPatterns.Count > 0; }
        }

        private HashSet<Pattern> _cachedPatterns = new HashSet<Pattern>();
        #endregion // Fields.

        #region Constructors.

        internal Entity() { }

        internal Entity(WorkspaceItemId id, string name, NamedWorkspaceItem targetItem)
            : base(id, name)
        {
            if (targetItem == null)
            {
                throw new ArgumentNullException("targetItem");
            }

            this.target.Reference = targetItem;
        }

        internal Entity(WorkspaceItemId id, string name, WorkspaceItemNameReference<NamedWorkspaceItem> targetReference)
            : base(id, name)
        {
            this.target = targetReference;
        }

        internal Entity(WorkspaceItemId id, string name, IEnumerable<Completion> completions)
            : base(id, name)
        {
            if (completions == null)
            {
                throw new ArgumentNullException("completions");
            }

            // Completions are copied into a new set, so duplicates collapse into one.
            this._cachedCompletions = new HashSet<Completion>();
            foreach (Completion completion in completions)
            {
                this._cachedCompletions.Add(completion);
            }
        }

        internal Entity(WorkspaceItemId id, string name, HashSet<Completion> completionSet)
            : base(id, name)
        {
            if (completionSet == null)
            {
                throw new ArgumentNullException("completionSet");
            }

            // The caller's set is kept as is, so later changes made through it show in this
            // entity.
            this._cachedCompletions = completionSet;
        }
        #endregion // Constructors.

        #region Internal Properties.

        /// <summary>
        /// Retrieves the set of <see cref="Completion"/>s in this <see cref="Entity"/>.
        /// </summary>
        public IEnumerable<Completion> Completions
        {
            // This hands out the internal set itself, not a copy.
            get { return this.CachedCompletions; }
        }

        internal HashSet<Completion> CachedCompletions
        {
            get
            {
                // Completions are fetched once and kept. A null result from the source becomes an
                // empty set.
                if (this._cachedCompletions == null)
                {
                    IEnumerable<Completion> completions = GetCompletionsForEntity();
                    this._cachedCompletions = (completions == null ? new HashSet<Completion>() : new HashSet<Completion>(completions));
                }
                return this._cachedCompletions;
            }
        }

        internal IEnumerable<Completion> GetCompletionsForEntity()
        {
            // A completion target stands as the entity's only completion. Any other target is
            // resolved by the platform.
            if (this.target.ItemType == WorkspaceItemType.Completion)
            {
                return ((Completion)this.target.Reference).AsEnumerable();
            }

            return WorkspaceItem.Platform.ItemAccess.GetCompletionsForEntity(this);
        }

        /// <summary>
        /// Retrieve the target of the entity. An entity may be for 'basic property' or a
        /// 'filter'. In this case, the target represents the evaluator or filter that should
        /// be applied.
        /// </summary>
        public NamedWorkspaceItem Target
        {
            get { return this.target.Reference; }
        }
        #endregion // Internal Properties.

        #region Internal Methods.

        internal EntityContextInformation InternalContextInformation
        {
            get
            {
                EntityContextInformation results = new EntityContextInformation();

                // A target-less entity is described by its own name, index and completion names.
                // It yields null when it has no completions.
                if (this.target.IsNull)
                {
                    results.entityTargetType = WorkspaceItemType.None;
                    results.entityTargetName = this.Name;
                    results.entityTargetIndex = this.internalIndex;

                    // Select is deferred, so the names are read from CachedCompletions each time
                    // the sequence is enumerated.
                    results.entityCompletionNames = CachedCompletions.Select(c => c.Name);

                    if (results.entityCompletionNames.Any() == false)
                    {
                        return null;
                    }

                    if (this._cachedPatterns.Count > 0) // Must have pattern.
                    {
                        // The set name is read from the first pattern only.
                        results.entityPatternSetName = this._cachedPatterns.ElementAt(0).PatternSetName;

                        results.entityPatternNames = this._cachedPatterns.Select(p => p.Name);
                    }
                }
                else
                {
                    NamedWorkspaceItem target = this.target.Reference;

                    results.entityTargetType = target.ItemType;
                    results.entityTargetName = target.Name;
                    results.entityTargetIndex = target.internalIndex;

                    WorkspaceItem parentItem = target.Parent;

                    if (parentItem != null)
                    {
                        if (parentItem is NamedWorkspaceItem)
                        {
                            results.entityTargetParentName = ((NamedWorkspaceItem)parentItem).Name;
                        }
                        results.entityTargetParentIndex = parentItem.internalIndex;
                    }

                    // For a targeted entity, completion names are sent only once it has been
                    // filtered; otherwise the target alone describes it. An empty filtered entity
                    // yields null.
                    if (this.IsFiltered)
                    {
                        results.entityCompletionNames = CachedCompletions.Select(c => c.Name);

                        if (results.entityCompletionNames.Any() == false)
                        {
                            return null;
                        }
                    }
                }

                return results;
            }
        }
        #endregion // Internal Methods.

        #region Public Methods.

        /// <summary>
        /// Determines if this Entity contains the entity specified by the <paramref name="entity"/>.
        /// Containment is defined as being able to make a proper subset of the completions in this
        /// Entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Contains(Entity entity)
        {
            // Every completion of entity must also be in this one. So equal sets count as
            // contained, and an empty entity is contained in every entity.
            return entity.CachedCompletions.All(completion => CachedCompletions.Contains(completion));
        }

        /// <summary>
        /// Determines the intersecting completions between two entities. This results in a new
        /// Entity whose set of <see cref="Completion"/>s is the intersection of the two sets,
        /// <see cref="CachedCompletions"/> and <paramref name="other"/>.Completions.
        /// </summary>
        /// <param name="other">
        /// The other <see cref="Entity"/> to intersect with this Entity.
        /// </param>
        /// <returns>
        /// A new <see cref="Entity"/> whose contents are based on the intersection of both
        /// entities.
        /// </returns>
        public Entity Intersect(Entity other)
        {
            return Intersect(other.Completions);
        }

        /// <summary>
        /// Like <see cref="Intersect"/>, determines the intersecting completions between a
        /// <see cref="Completion"/> and an <paramref name="other"/> one.
        /// </summary>
        /// <param name="other">
        /// Another collection of <see cref="Completion"/>s.
        /// </param>
        /// <returns>
        /// A new <see cref="Entity"/> whose contents are based on the intersection of both
        /// collections.
        /// </returns>
        public Entity Intersect(IEnumerable<Completion> other)
        {
            HashSet<Completion> intersectedSet = new HashSet<Completion>(CachedCompletions);
            intersectedSet.IntersectWith(other);

            // The intersection is a subset of this entity's completions, so equal counts mean
            // nothing was removed, and this same instance is returned.
            if (CachedCompletions.Count() == intersectedSet.Count())
            {
                return this;
            }

            // A narrowed result keeps this entity's Id, Name and target, and is marked filtered.
            Entity entity = new Entity(this.Id, this.Name, intersectedSet)
            {
                _isFiltered = true,
                target = this.target
            };

            return entity;
        }

        internal bool Remove(Completion completion)
        {
            bool removed = this.CachedCompletions.Remove(completion);

            if (removed)
            {
                // Only an actual removal marks the entity filtered.
                this.IsFiltered = true;
                this._hashCode = 0;
            }

            return removed;
        }

        #region Operators.

        /// <summary>
        /// This is a logical "OR" operator. This operator represents the combining of two sets of
        /// completions. It first determines whether one of the two <see cref="Entity"/>s contains
        /// the other (as a subset), making that the resultant object without copying any
        /// completions; otherwise a new merged <see cref="Entity"/> is created.
        /// </summary>
        /// <param name="lhs">
        /// The Entity that is on the left hand side of the operator.
        /// </param>
        /// <param name="rhs">
        /// The Entity that is on the right hand side of the operator.
        /// </param>
        /// <returns>
        /// Whichever Entity contains the completions of the other, or a new merged Entity.
        /// </returns>
        public static Entity operator +(Entity lhs, Entity rhs)
        {
            if (lhs == null)
            {
                throw new ArgumentNullException("lhs");
            }

            if (rhs == null)
            {
                throw new ArgumentNullException("rhs");
            }

            if ((object)lhs != (object)rhs)
            {
                // Unfiltered operands with the same target type and permanent name are treated as
                // the same set, and lhs is returned without looking at either set of completions.
                if (lhs.target.IsNull == false
                    && rhs.target.IsNull == false
                    && lhs.IsFiltered == false
                    && rhs.IsFiltered == false
                    && lhs.target.ItemType == rhs.target.ItemType
                    && lhs.target.PermanentName == rhs.target.PermanentName)
                {
                    return lhs;
                }

                int lhsCount = lhs.CachedCompletions.Count;
                int rhsCount = rhs.CachedCompletions.Count;
                Entity containingSet;
                Entity containedSet;

                // On equal counts, lhs is taken as the containing set unless its ItemType is None.
                if (lhsCount == rhsCount)
                {
                    if (lhs.ItemType != WorkspaceItemType.None)
                    {
                        containingSet = lhs;
                        containedSet = rhs;
                    }
                    else
                    {
                        containingSet = rhs;
                        containedSet = lhs;
                    }
                }
                else if (lhsCount > rhsCount)
                {
                    containingSet = lhs;
                    containedSet = rhs;
                }
                else
                {
                    containingSet = rhs;
                    containedSet = lhs;
                }

                // When one set already holds the other, that operand itself is returned, so the
                // caller may get back one of its own arguments rather than a new Entity.
                if (containingSet.Contains(containedSet))
                {
                    return containingSet;
                }
                else
                {
                    HashSet<Completion> mergedSet = new HashSet<Completion>(containingSet.CachedCompletions);
                    foreach (Completion completion in containedSet.CachedCompletions)
                    {
                        mergedSet.Add(completion);
                    }
                    // The merge gets a fresh id in the containing set's workspace, a name such as
                    // "A+B", and no target.
                    Entity merge = new Entity(WorkspaceItemId.New(containingSet.WorkspaceId, WorkspaceItemType.Entity), String.Format("{0}+{1}", lhs.Name, rhs.Name), mergedSet);
                    // Two pattern-targeted entities give a name like "Pattern: A, B Set: S", built
                    // from the entity names and the parent of lhs's pattern. S stays empty when
                    // that parent is not a PatternSet.
                    if (lhs.target.ItemType == WorkspaceItemType.Pattern && rhs.target.ItemType == WorkspaceItemType.Pattern)
                    {
                        merge._cachedPatterns.Add((Pattern)lhs.Target);
                        merge._cachedPatterns.Add((Pattern)rhs.Target);
                        string patternSetName = String.Empty;
                        PatternSet parentPatternSet = ((Pattern)lhs.Target)?.Parent as PatternSet;
                        if (parentPatternSet != null)
                        {
                            patternSetName = parentPatternSet.Name;
                        }
                        merge.Name = String.Format("Pattern: {0}, {1} Set: {2}", lhs.Name, rhs.Name, patternSetName);
                    }
                    else if (lhs.target.ItemType == WorkspaceItemType.None
                             && lhs._cachedPatterns.Count > 0
                             && rhs.target.ItemType == WorkspaceItemType.Pattern)
                    {
                        merge.Name = string.Empty;
                        string patternSetName = string.Empty;
                        foreach (Pattern pattern in lhs._cachedPatterns)
                        {
                            if (string.IsNullOrEmpty(merge.Name))
                            {
                                merge.Name = string.Format("Pattern: {0}", pattern.Name);
                                patternSetName = pattern.patternSetReference.PermanentName;
                            }
                            else
                            {
                                merge.Name += string.Format(", {0}", pattern.Name);
                            }
                            merge._cachedPatterns.Add(pattern);
                        }
                        merge._cachedPatterns.Add((Pattern)rhs.Target);
                        merge.Name += string.Format(", {0} Set: {1}", rhs.Target.Name, patternSetName);
                    }

                    return merge;
                }
            }
            return lhs;
        }

        /// <summary>
        /// This is a logical minus operator. This operator represents the removal of the right hand
        /// sets of completions from the left hand sets of completions. This results in a new
        /// Entity that is the comprised of the results of the completions. This method entails
        /// the copying of completions that make up the <see cref="Entity"/> objects.
        /// </summary>
        /// <code category="example">
        /// <![CDATA[
        /// void DisjointTheTwo(Entity entity, Entity partition)
        /// {
        ///     // Using this operator results in a new entity being created whose completions would
        ///     // be the result of removing any of the partitions completions found in the main
        ///     // entity.
        /// 
        ///     Entity entityMinusPartition = entity - partition;
        /// } 
        /// ]]>
        /// </code>
        /// <param name="lhs">
        /// The Entity that is on the left hand side of the operator.
        /// </param>
        /// <param name="rhs">
        /// The Entity that is on the right hand side of the operator.
        /// </param>
        /// <returns>
        /// A new Entity.
        /// </returns>
        public static Entity operator -(Entity lhs, Entity rhs)
        {
            if (lhs == null)
            {
                throw new ArgumentNullException("lhs");
            }

            if (rhs == null)
            {
                throw new ArgumentNullException("rhs");
            }

            HashSet<Completion> mergedSet = new HashSet<Completion>(lhs.CachedCompletions);
            // Enumerating rhs rather than mergedSet lets the loop remove from mergedSet without
            // changing the collection being enumerated.
            foreach (Completion completion in rhs.CachedCompletions.Where(completion => mergedSet.Contains(completion)))
            {
                mergedSet.Remove(completion);
            }

            // Create a new entity.
            WorkspaceItemId identifier = WorkspaceItemId.New(lhs.WorkspaceId, WorkspaceItemType.Entity);
            // First "+rhs" is removed, then any remaining occurrence of rhs's name, then stray '+'
            // characters. "A+B" - B gives "A", and "B+A" - B gives "+A", which is trimmed to "A".
            // Any substring equal to rhs's name is removed wherever it appears.
            string name = lhs.Name.Replace("+" + rhs.Name, String.Empty);
            name = name.Replace(rhs.Name, String.Empty);
            name = name.Trim('+');

            // The result has a new id, no target and IsFiltered false, whatever lhs had.
            return new Entity(identifier, name, mergedSet);
        }

        #region Serialization Methods.

        [OnSerializing]
        internal void OnSerializing(StreamingContext context)
        {
            // An entity whose completions were never loaded writes no names at all.
            this._cachedCompletionNames = null;
            if (this._cachedCompletions != null)
            {
                this._cachedCompletionNames = new List<string>(_cachedCompletions.Count);
                // Completions are written by UniqueName and looked up again by that name in the
                // entity's workspace on deserialization.
                this._cachedCompletionNames.AddRange(_cachedCompletions.Select(completion => completion.UniqueName));
            }
        }

        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (this._cachedPatterns == null)
            {
                this._cachedPatterns = new HashSet<Pattern>();
            }
            this._cachedCompletions = null;
            // A null or empty name list leaves the set null, so it is loaded again from the target
            // or the platform on first use. An empty set is therefore not preserved; it is
            // refilled from that source.
            if (this._cachedCompletionNames != null && this._cachedCompletionNames.Count > 0)
            {
                this._cachedCompletions = new HashSet<Completion>();
                foreach (string name in this._cachedCompletionNames)
                {
                    this._cachedCompletions.Add((Completion)WorkspaceItem.Platform.ItemAccess.GetItemByName(this.WorkspaceId, WorkspaceItemType.Completion, name));
                }

                // The names are only needed to rebuild the set, so they are dropped afterwards.
                this._cachedCompletionNames = null;
            }
        }
        #endregion // Serialization Methods.

        #region Boolean Operators.

        private static bool AreTargetsEqual(Entity lhs, Entity rhs)
        {
            if ((object)lhs == (object)rhs)
            {
                return true;
            }

            // Two entities without targets count as having equal targets.
            if (lhs.target.IsNull && rhs.target.IsNull)
            {
                return true;
            }

            if (lhs.target.IsNull == false
                && rhs.target.IsNull == false
                && lhs.target.ItemType == rhs.target.ItemType
                && lhs.target.PermanentName == rhs.target.PermanentName)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if two entities are equal.
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool operator ==(Entity lhs, Entity rhs)
        {
            if (Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // Object.Equals is used rather than == so this check does not recurse into this
            // operator.
            if (Object.Equals(lhs, null) || Object.Equals(rhs, null))
            {
                return false;
            }

            // The hash is compared first as a cheap rejection. Because the hash includes
            // IsFiltered, entities that differ only in that flag normally compare unequal, even
            // with the same target and completions.
            return lhs.GetHashCode() == rhs.GetHashCode()
                && AreTargetsEqual(lhs, rhs)
                && lhs.CachedCompletions.SetEquals(rhs.CachedCompletions);
        }

        /// <summary>
        /// Determines if two entities are not equal.
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool operator !=(Entity lhs, Entity rhs)
        {
            // This is defined through == so that both operators always agree.
            return (lhs == rhs) == false;
        }

        #region Containment & Equality via IEquatable<Entity>.

        /// <summary>
        /// Checks if this object is equal to the specified <see cref="Entity"/> by comparing
        /// their hash codes and targets; if these match then checks the
        /// <see cref="CachedCompletions"/> of both <see cref="Entity"/>s and returns true only
        /// if both sets of <see cref="Completion"/>s are equal.
        /// </summary>
        /// <param name="other">Another <see cref="Entity"/>.</param>
        /// <returns>
        /// True if both <see cref="Entity"/>s are equal; false otherwise.
        /// </returns>
        public bool Equals(Entity other)
        {
            return this == other;
        }
        #endregion // Containment & Equality via IEquatable<Entity>.
        #endregion // Boolean Operators.
        #endregion // Operators.
        #endregion // Public Methods.

        #region Overrides.

        /// <summary>
        /// Checks if this object is equal to the specified object by comparing their hash codes
        /// and targets; if these match then checks the <see cref="CachedCompletions"/> of both
        /// <see cref="Entity"/>s and returns true only if both sets of <see cref="Completion"/>s
        /// are equal. Any other object type returns false.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// True if both objects are <see cref="Entity"/>s and are equal, false otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            Entity other = obj as Entity;
            // A non-Entity object becomes null here, and == then returns false.
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Zero doubles as "not yet computed", so an entity whose hash comes out as zero
            // recomputes it on every call.
            if (this._hashCode == 0)
            {
                // The seed mixes the target with the filtered flag. Each completion is then folded
                // in as (hash * 397) ^ completionHash, taken in Name order so the result does not
                // depend on HashSet enumeration order. For a seed of 1 and one completion hashing
                // to 5, this gives 1 * 397 ^ 5 = 392. Overflow in the multiplication wraps in the
                // default unchecked context.
                this._hashCode = (this.target.GetHashCode() ^ this._isFiltered.GetHashCode());
                this._hashCode = (this.CachedCompletions.OrderBy(x => x.Name)).Aggregate(
                    this._hashCode,
                    (current, completion) => current * 397 ^ completion.GetHashCode()
                    );
            }

            return this._hashCode;
        }

        public override string Path 
        {
            get 
            {
                // For a target-less entity the path is built once from the name, for example
                // "\Entity\E1\" for the name E1. It is kept even if Name is assigned later.
                if ((this.target.IsNull) && (this._path == null))
                    this._path = String.Format("\\{0}\\{1}\\", WorkspaceItemType.Entity, this.Name);

                // A targeted entity reports its target's path instead.
                if (!this.target.IsNull)
                    return this.Target.Path;
                else
                    return this._path;
            }
        }

        #endregion // Overrides.
    }

}

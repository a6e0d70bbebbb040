namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using Data;

    /// <summary>
    /// Walks a graph of versionable implementation objects, making each one once. It records which
    /// objects it has visited and the copy made for each, and sets the references that were handed to
    /// <see cref="Resolve"/> once the outermost visit ends.
    /// </summary>
    public abstract class DomainObjectImplVisitorBase
    {
        private readonly Dictionary<IVersionableImpl, IVersionableImpl> m_Visited = new Dictionary<IVersionableImpl, IVersionableImpl>();
        private readonly List<KeyValuePair<IVersionableImpl, Action<IVersionableImpl>>> m_PendingReferences = new List<KeyValuePair<IVersionableImpl, Action<IVersionableImpl>>>();

        public abstract string Version { get; }

        public abstract IVersionableImpl Execute(IVersionableImpl target, INuDataSource destinationDataSource);

        /// <summary>
        /// Sets a reference to the copy of <paramref name="target"/> once the visit is over, so that a
        /// reference to an object copied later in the walk points at that copy too.
        /// </summary>
        public void Resolve(IVersionableImpl target, INuDataSource destinationDataSource, Action<IVersionableImpl> setReference)
        {
            if (target != null)
            {
                m_PendingReferences.Add(new KeyValuePair<IVersionableImpl, Action<IVersionableImpl>>(target, setReference));
            }
        }

        protected VisitorStatus GetVisitorStatus(IVersionableImpl target)
        {
            IVersionableImpl copy;
            if (!m_Visited.TryGetValue(target, out copy))
            {
                return VisitorStatus.Unvisited;
            }

            // The target maps to itself while it is being copied, and to its copy afterwards.
            return ReferenceEquals(copy, target) ? VisitorStatus.Visited : VisitorStatus.VisitedAndUpdated;
        }

        protected void SetVisited(IVersionableImpl target, IVersionableImpl newVersion)
        {
            m_Visited[target] = newVersion;
        }

        protected IVersionableImpl GetNewVersion(IVersionableImpl target)
        {
            IVersionableImpl copy;
            return m_Visited.TryGetValue(target, out copy) ? copy : null;
        }

        /// <summary>
        /// Sets the pending references: to the copy when the target was copied, else to the original,
        /// unless the copies go to another data source, where the original cannot be referenced.
        /// </summary>
        protected void FixupReferences(bool foreignDataSource)
        {
            foreach (var pending in m_PendingReferences)
            {
                IVersionableImpl copy = GetNewVersion(pending.Key);
                if (copy != null)
                {
                    pending.Value(copy);
                }
                else if (!foreignDataSource)
                {
                    pending.Value(pending.Key);
                }
            }

            m_PendingReferences.Clear();
        }
    }
}

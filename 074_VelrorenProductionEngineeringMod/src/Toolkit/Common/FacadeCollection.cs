namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.Specialized;
    using Data;
    using Hosting;
    using Hosting.Bridge;

    /// <summary>
    /// The facades' view of a collection of implementation objects, as a facade hands out its child
    /// collections: the element at each place is the facade of the implementation object there, and
    /// a change of the implementation collection is passed on as a reset.
    /// </summary>
    public sealed class FacadeCollection<TFacade> : IDomainObjectCollection<TFacade>
        where TFacade : class, IDomainObject, INuIdentifiable
    {
        private readonly IDomainObjectHost m_Host;
        private readonly IDomainObjectCollection<INuIdentifiable> m_Impls;

        public FacadeCollection(IDomainObjectHost host, IDomainObjectCollection<INuIdentifiable> impls)
        {
            m_Host = host;
            m_Impls = impls;
        }

        private NotifyCollectionChangedEventHandler m_Changed;

        /// <summary>Raised (as a reset) when the implementation collection changes.</summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                if (m_Changed == null) m_Impls.CollectionChanged += OnImplsChanged;
                m_Changed += value;
            }
            remove
            {
                m_Changed -= value;
                if (m_Changed == null) m_Impls.CollectionChanged -= OnImplsChanged;
            }
        }

        private void OnImplsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var changed = m_Changed;
            if (changed != null) changed(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public TFacade this[int index]
        {
            get { return ToFacade(m_Impls[index]); }
        }

        public int Count
        {
            get { return m_Impls.Count; }
        }

        public IEnumerator<TFacade> GetEnumerator()
        {
            foreach (var impl in m_Impls)
            {
                yield return ToFacade(impl);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private TFacade ToFacade(INuIdentifiable impl)
        {
            return m_Host.Admin.ToFacade<TFacade>((IDomainObjectImpl)impl);
        }
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.Impl
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Data;
    using DataObjectManagement;
    using Query;

    /// <summary>
    /// A table with no rows of its own: it shows the rows of a base table that satisfy a predicate
    /// (for example the association rows of one entity type), and adds and removes rows there.
    /// </summary>
    internal class OdtDataView : OdtDataTable
    {
        private readonly IDataTable m_BaseTable;
        private readonly IPredicate m_Filter;

        public OdtDataView(IEntityDefinition entityDefinition, IDataCache parent, IDataTable baseTable, IPredicate filter)
            : base(entityDefinition, parent, false)
        {
            m_BaseTable = baseTable;
            m_Filter = filter;
        }

        private IDictionary<DurableId, IDictionaryObjectEx> Rows
        {
            get
            {
                lock (m_BaseTable.SyncRoot)
                {
                    return m_BaseTable.Filter(m_BaseTable.Values.ToList(), m_Filter, new IValueOperand[0])
                        .ToDictionary(row => row.DurableId);
                }
            }
        }

        public override void Add(DurableId key, IDictionaryObjectEx value)
        {
            m_BaseTable.Add(key, value);
        }

        public override bool Remove(DurableId key)
        {
            return ContainsKey(key) && m_BaseTable.Remove(key);
        }

        public override bool ContainsKey(DurableId key)
        {
            return Rows.ContainsKey(key);
        }

        public override bool TryGetValue(DurableId key, out IDictionaryObjectEx value)
        {
            return Rows.TryGetValue(key, out value);
        }

        public override ICollection<DurableId> Keys
        {
            get { return Rows.Keys; }
        }

        public override ICollection<IDictionaryObjectEx> Values
        {
            get { return Rows.Values; }
        }

        public override IDictionaryObjectEx this[DurableId key]
        {
            get { return Rows[key]; }
            set { m_BaseTable[key] = value; }
        }

        public override int Count
        {
            get { return Rows.Count; }
        }
    }
}

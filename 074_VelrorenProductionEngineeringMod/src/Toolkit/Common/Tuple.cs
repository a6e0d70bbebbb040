namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// A key made of several values, equal to another when all the values are equal in order.
    /// </summary>
    public sealed class Tuple
    {
        private readonly object[] m_Items;

        public Tuple(object[] items)
        {
            m_Items = items;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Tuple;
            if (other == null || other.m_Items.Length != m_Items.Length)
            {
                return false;
            }

            for (int i = 0; i < m_Items.Length; i++)
            {
                if (!Equals(m_Items[i], other.m_Items[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (object item in m_Items)
            {
                hash = hash * 31 + (item == null ? 0 : item.GetHashCode());
            }

            return hash;
        }
    }
}

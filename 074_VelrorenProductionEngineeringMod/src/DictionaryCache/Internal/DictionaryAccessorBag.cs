/*
 * Maps data model types to dictionary accessors. A single default accessor is used when the type
 * is null or has no entry.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.Internal
{
    internal class DictionaryAccessorBag
    {
        private readonly global::System.Collections.IDictionary m_accessorTable = new global::System.Collections.Hashtable();
        private IDictionaryAccessor m_DefaultAccessor = null;
        
        /// <summary>
        /// Returns the registered accessor for the type, or the default one when the type is null
        /// or not registered. The default stays null until RegisterDefaultAccessor is called.
        /// </summary>
        internal IDictionaryAccessor GetAccessor(IDataModelType dataModelType)
        {
            if (dataModelType != null)
            {
                IDictionaryAccessor a = (IDictionaryAccessor)this.m_accessorTable[dataModelType];

                if (a != null)
                {
                    return a;
                }
            }

            return m_DefaultAccessor;
        }

        internal void RegisterAccessor(IDataModelType dataModelType, IDictionaryAccessor accessor)
        {
            // Registering again for the same type replaces the earlier accessor. The Hashtable
            // throws on a null type key.
            this.m_accessorTable[dataModelType] = accessor;
        }

        internal void RegisterDefaultAccessor(IDictionaryAccessor accessor)
        {
            m_DefaultAccessor = accessor;
        }
    }
}

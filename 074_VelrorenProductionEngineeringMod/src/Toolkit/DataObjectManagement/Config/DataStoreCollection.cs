/*
 * Holds DataStore elements as a basic map, reading each child element named DataStore and keying
 * it by its Name.
 */
using System.Configuration;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
    public class DataStoreCollection : GenericConfigurationElementCollection<DataStoreElement>
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get { return "DataStore"; }
        }

        /// <summary>
        /// The cast assumes every element is a DataStoreElement; lookups by key match against that
        /// element's Name value.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((DataStoreElement)element).Name;
        }
    }
}

/*
 * Holds DataModel elements keyed by their Name in a basic map, and lets internal code add items by
 * briefly lifting the read-only check while BaseAdd runs.
 */
using System.Configuration;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
	public class DataModelCollection : GenericConfigurationElementCollection<DataModelElement>
	{
		private bool isAdding;

		public override ConfigurationElementCollectionType CollectionType
		{
			get
			{
				return ConfigurationElementCollectionType.BasicMap;
			}
		}

		protected override string ElementName
		{
			get { return "DataModel"; }
		}

		internal void Add(DataModelElement item)
		{
			this.isAdding = true;
			this.BaseAdd(item);
			this.isAdding = false;
		}

		/// <summary>
		/// Reports writable while isAdding is set, so BaseAdd inside Add is not refused as
		/// read-only even when the loaded configuration is.
		/// </summary>
		public override bool IsReadOnly()
		{
			return !this.isAdding && base.IsReadOnly();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((DataModelElement)element).Name;
		}
	}	
}

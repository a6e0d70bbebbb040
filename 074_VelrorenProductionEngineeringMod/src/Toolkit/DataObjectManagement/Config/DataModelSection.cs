/*
 * Configuration section whose unnamed default collection holds the DataModel elements, so they sit
 * directly under the section element with no wrapping element.
 */
using System.Configuration;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
	/// <summary>
	/// Collection of datamodelConfigurationElements.
	/// </summary>
	public class DataModelSection : ConfigurationSection
	{
		/// <summary>
		/// Datamodels.
		/// </summary>
		[ConfigurationProperty("", IsDefaultCollection = true)]
		public DataModelCollection DataModels
		{
			get
			{
				return (DataModelCollection)(this[""]);
			}
		}
	}
}

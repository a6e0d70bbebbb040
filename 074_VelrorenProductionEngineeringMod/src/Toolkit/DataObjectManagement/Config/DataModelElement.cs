using System.Configuration;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
  /// <summary>
  /// DataModelElement class.
  /// </summary>   
  public sealed class DataModelElement : ConfigurationElement
  {
    #region Properties

    /// <summary>
    /// Gets or sets the name attribute for this element.
    /// </summary>    
    [ConfigurationProperty("Name", IsRequired = true, IsKey = true)]
    public string Name
    { 
      // Name is the key of this entry; a data store's DataModel value must equal it for
      // DataStoreElement.DataModelElement to find this model.
      get
      {
        return (string)base["Name"];
      }
      set
      {
        base["Name"] = value;
      }
    }

    /// <summary>
    /// Gets or sets the DataModelFamily attribute for this element.
    /// </summary>    
    [ConfigurationProperty("DataModelFamily", IsRequired = true)]
    public string DataModelFamily
    { 
      get
      {
        return (string)base["DataModelFamily"];
      }
      set
      {
        base["DataModelFamily"] = value;
      }
    }

    /// <summary>
    /// Gets or sets the Version attribute for this element.
    /// </summary>    
    [ConfigurationProperty("Version")]
    public string Version
    { 
      // Version is optional, unlike the family, metadata and data source, so callers cannot rely
      // on it being set.
      get
      {
        return (string)base["Version"];
      }
      set
      {
        base["Version"] = value;
      }
    }

    /// <summary>
    /// Gets or sets the MetaData attribute for this element.
    /// </summary>    
    [ConfigurationProperty("MetaData", IsRequired = true)]
    public string MetaData
    { 
      get
      {
        return (string)base["MetaData"];
      }
      set
      {
        base["MetaData"] = value;
      }
    }

    /// <summary>
    /// Gets or sets the DataSource attribute for this element.
    /// </summary>    
    [ConfigurationProperty("DataSource", IsRequired = true)]
    public string DataSource
    { 
      get
      {
        return (string)base["DataSource"];
      }
      set
      {
        base["DataSource"] = value;
      }
    }

    /// <summary>
    /// Gets a collection of Parameter elements that are children of this element.
    /// </summary>    
    [ConfigurationProperty(ConfigurationConstants.DataModel_Element, IsDefaultCollection = true)]
    public ParameterElementCollection Parameters
    {
      get
      {
        // The indexer key must stay identical to the constant in the attribute above, or this cast
        // reads a different or missing property. As the default collection, parameter entries sit
        // directly inside this element.
        return (ParameterElementCollection)this[ConfigurationConstants.DataModel_Element];
      }
    }
    #endregion
  }
}

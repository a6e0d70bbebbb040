using System.Configuration;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
  /// <summary>
  /// DataStoreElement class.
  /// </summary>   
  public sealed class DataStoreElement : ConfigurationElement
  {
    #region Properties

    /// <summary>
    /// Gets or sets the name attribute for this element.
    /// </summary>    
    [ConfigurationProperty("Name", IsRequired = true, IsKey = true)]
    public string Name
    { 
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
    /// Gets or sets the DataModel attribute for this element.
    /// </summary>    
    [ConfigurationProperty("DataModel", IsRequired = true)]
    public string DataModel
    { 
      get
      {
        return (string)base["DataModel"];
      }
      set
      {
        base["DataModel"] = value;
      }
    }

    /// <summary>
    /// Gets or sets the ConnectionStringName attribute for this element.
    /// </summary>    
    [ConfigurationProperty("ConnectionString")]
    public string ConnectionStringName
    { 
      // The "ConnectionString" attribute holds a name that is looked up among the connection
      // strings, not the connection string itself.
      get
      {
        return (string)base["ConnectionString"];
      }
      set
      {
        base["ConnectionString"] = value;
      }
    }

    /// <summary>
    /// Gets or sets the LoggerCategory attribute for this element.
    /// </summary>    
    [ConfigurationProperty("LoggerCategory", DefaultValue = ConfigurationConstants.defaultLoggerCategory)]
    public string LoggerCategory
    { 
      // Falls back to the configured default category when the attribute is omitted.
      get
      {
        return (string)base["LoggerCategory"];
      }
      set
      {
        base["LoggerCategory"] = value;
      }
    }

    /// <summary>
    /// Gets or sets the Schema attribute for this element.
    /// </summary>    
    [ConfigurationProperty("Schema")]
    public string Schema
    { 
      get
      {
        return (string)base["Schema"];
      }
      set
      {
        base["Schema"] = value;
      }
    }

    /// <summary>
    /// Gets the nested DataModel element.
    /// </summary>
    public DataModelElement DataModelElement
    {
      // Configuration is read again on every access; nothing is cached.
      get
      {
        DataModelSection section = (DataModelSection)ConfigurationManager.GetSection("DataModels");

        // The local section is used only when the application lacks the whole DataModels section.
        // A model missing from an existing section is not looked up locally.
        if (section == null)
        {
            section = ConfigurationAccessor.GetService().GetLocalDataModelSection();
        }

        if (section == null)
        {
          throw new ConfigurationErrorsException(ResourceHelper.Exception_MissingConfigurationSection("DataModels"));
        }

        if (section.DataModels.ContainsKey(this.DataModel))
        {
          DataModelElement dataModel = section.DataModels[this.DataModel];
          return dataModel;
        }

        // An unknown model name throws instead of returning null.
        throw new ConfigurationErrorsException(ResourceHelper.Exception_UndefinedDataModel(this.DataModel));
      }
    }

    /// <summary>
    /// Gets the connection string settings.
    /// </summary>
    public ConnectionStringSettings ConnectionStringSettings
    {
      get
      {
        ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[this.ConnectionStringName];

        if (cs == null)
        {
          // This local section is indexed without a null check.
          ConnectionStringsSection section = ConfigurationAccessor.GetService().GetLocalConnectionStringConfiguration();
          cs = section.ConnectionStrings[this.ConnectionStringName];
        }

        if (cs == null)
        {
          // Callers never get null here, so an unresolved name shows up only as an empty
          // connection string and provider.
          cs = new ConnectionStringSettings(ConnectionStringName, string.Empty, string.Empty);
        }

        return cs;
      }
    }
    #endregion
  }
}

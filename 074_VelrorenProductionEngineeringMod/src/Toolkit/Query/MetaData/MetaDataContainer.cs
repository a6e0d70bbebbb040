using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
  /// <summary>
  /// Specialized <see cref="DependencyInjectionContainer"/> to retrieve Meta services.
  /// </summary>
  [UsedByDog]
  [ExcludeFromCodeCoverage]
  public sealed class MetaDataContainer : DependencyInjectionContainer
  {
    #region Singleton Instance
    /// <summary>
    /// Created on first access to Instance, with no locking, so concurrent first calls can each
    /// construct one.
    /// </summary>
    private static MetaDataContainer ms_Instance;
    /// <summary>
    /// Gets the singleton instance of the Meta Data container
    /// </summary>
    public static MetaDataContainer Instance
    {
      get
      {
        if (ms_Instance == null)
          ms_Instance = new MetaDataContainer();

        // this is getting complicated and potentially problematic because you can 
        // get a reference to the Meta Data container via a reference to Drillnet.Model
        // assembly, but if you then add a Meta Type to it, you introduce a direct
        // reference to MetaDataProvider assembly, which is an optional plug-in.
        // We now manually check to see if they have been added
        if (ms_Instance.GetService(typeof(DbProviderFactoryService)) == null)
          ms_Instance.AddService(typeof(DbProviderFactoryService), new ServiceCreatorCallback(DbProviderFactoryService.Factory));
        // Each registration happens only when the service is absent, so a service registered
        // earlier by anyone else is kept and never replaced.
        if (ms_Instance.GetService(typeof(IMetaProviderService)) == null)
          ms_Instance.AddService(typeof(IMetaProviderService), MetaProviderService.Instance);
        if (ms_Instance.GetService(typeof(IConnectionStringProvider)) == null)
          ms_Instance.AddService(typeof(IConnectionStringProvider), new ConnectionStringProvider());
        
        // The three checks run on every access, not just on creation, so a service removed from
        // the container is registered again on the next call.
        return ms_Instance;
      } // public static MetaDataContainer Instance { get }
    }
    #endregion // Singleton Instance

    #region Constructor

    /// <summary>
    /// Private, so Instance is the only way to obtain a container.
    /// </summary>
    MetaDataContainer()
    { }

    #endregion // Constructor
  }
}

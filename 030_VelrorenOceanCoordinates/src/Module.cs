using System;
using Velroren.Ocean.Core;
using Velroren.Ocean.Coordinates.Internal;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;



namespace Velroren.Ocean.Coordinates
{
  /// <summary>
  ///  This is the Microkernel Module for OceanCoordinates.
  /// </summary>
  [ModuleAppearance( typeof( CoordinatesAppearance ) )]
  [ModuleDependency( "Velroren.Ocean.Units.UnitServiceModule, Velroren.Ocean.Units.ImplM" )]
  public class Module : IModule, IDisposable
  {
    /// <summary>
    /// Static, so every Module instance shares one engine: each Initialize replaces it, and Dispose
    /// on any instance disposes it and sets it to null for all.
    /// </summary>
    private static CoordinateSystemImpl coordinateSystemImpl;

    /// <summary>
    ///  Get CoordinateSystemImpl from this module.
    /// </summary>
    internal static CoordinateSystemImpl CoordinateSystemImpl
    {
      get
      {
        return coordinateSystemImpl;
      }
    }

    #region IModule Members

    /// <summary>
    /// Initializes a system module.
    /// </summary>
    public void Initialize()
    {
      // The unit service must already be registered, which the ModuleDependency on the units
      // module provides. All four services below are taken from this one instance.
      coordinateSystemImpl = new CoordinateSystemImpl(CoreSystem.GetService<IUnitService>().GetCatalog("OSDD"));

      // initialize and register coordinate service
      CoreSystem.Services.AddService( typeof( ICoordinateService ), coordinateSystemImpl.CoordinateService );

      // initialize and register catalog service
      CoreSystem.Services.AddService( typeof( ICatalogService ), coordinateSystemImpl.CatalogService );

      // initialize and register engine service
      CoreSystem.Services.AddService( typeof( IEngineService ), coordinateSystemImpl.EngineService );

      // initialize and register swap service
      CoreSystem.Services.AddService( typeof( ISwapService ), coordinateSystemImpl.SwapService );

    }

    /// <summary>
    ///  Use Integrate for something you would have put in Configure for a Platform module.
    /// </summary>
    public void Integrate()
    {
      CatalogConfigurationSettings settings = CoreSystem.GetService<CatalogConfigurationSettings>();
      // These settings are optional; when none are registered, nothing is added.
      if ( settings != null )
      {
        // This needs Initialize to have run first and Dispose not to have run, or the property
        // returns null and this call throws.
        Module.CoordinateSystemImpl.AddCatalogConfigurationSettings( settings );
      }
    }


    /// <summary>
    ///  The most appropriate place to do a subscription is in IntegratePresentation().
    /// </summary>
    public void IntegratePresentation()
    {
    }

    /// <summary>
    ///  Called from the CoreSystem to shutdown.
    /// </summary>
    public void Disintegrate()
    {
      // Remove Services
      CoreSystem.Services.RemoveService( typeof( ICoordinateService ) );
      // Services are only unregistered here; the engine stays alive until Dispose.
      CoreSystem.Services.RemoveService( typeof( ICatalogService ) );
      CoreSystem.Services.RemoveService( typeof( IEngineService ) );
      CoreSystem.Services.RemoveService( typeof( ISwapService ) );
    }
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Performs privately defined application tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      // Dispose of all local resources here...
      Dispose( true );
      // Take yourself off the Finalization queue
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Performs privately defined application tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    /// <param name="disposing">  true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected virtual void Dispose( bool disposing )
    {
      if ( disposing )
      {
        // Dispose of all local managed or unmanaged resources here...
        if ( coordinateSystemImpl != null )
        {
          coordinateSystemImpl.Dispose();
        }
        // After this, the property returns null, and a second Dispose does not dispose the engine
        // again.
        coordinateSystemImpl = null;
      }
    }

    #endregion
  }
}

using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Internals
{
  /// <summary>
  /// Life cycle of a legacy module. Its calls line up with NuSystemState: Initializing,
  /// Integrating, IntegratingPresentation, then Disintegrating.
  /// </summary>
  internal interface ILegacyModule : IDisposable
  {
    void Initialize();
    /// <summary>
    /// Counterpart to Integrate, run when the system is disintegrating.
    /// </summary>
    void Disintegrate();
    void Integrate();

    /// <summary>
    /// For certain integrations that should only take place on client.  When
    /// the DataService is created it should also call IntegratePresentation,
    /// and then the Dom is used as data source, even the Dom is default Dom.
    /// This is to integrate tables and classes which are not used on service
    /// but WOULD have been used on certain situations where the Dom has been
    /// set up in a particular way.  We don't want to HAVE to set up the Dom
    /// for services, so we call these from the DataService codes, but not
    /// elsewhere.
    /// </summary>
    void IntegratePresentation();
  }
}

using System;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Available events related to the top-level ofm application.
  /// </summary>
  public interface IOfmApplicationEvents
  {
    /// <summary>
    /// All of these are plain EventHandler events with no event-specific argument type.
    /// </summary>
    event EventHandler WorkspaceOpening;
    event EventHandler WorkspaceOpened;
    event EventHandler WorkspaceClosing;
    event EventHandler WorkspaceReopening;
    event EventHandler WorkspaceReopened;
    event EventHandler WorkspaceOpenFailure;
  }
}

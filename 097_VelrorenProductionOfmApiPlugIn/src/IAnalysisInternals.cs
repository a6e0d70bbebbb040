using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Internal, so only code in this assembly can call or implement these handlers. Plug-ins never
  /// see them.
  /// </summary>
  internal interface IAnalysisInternals
  {
    // Internal methods - called by OFM UI code (but not by plug-ins)
    void HandleCurrentEntityChanged(IStatus status);
    void HandleCurrentFilterChanged(IStatus status);
    void HandleCurrentCategoryChanged(IStatus status);
    ViewHandle CreateView(IStatus status);
    void Initialize(IStatus status);
    void HandleViewActivate(bool bActivate);
    void HandleViewSave();
  }
}

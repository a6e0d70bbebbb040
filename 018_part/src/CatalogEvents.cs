/*
 * Connects a CatalogControl to this object by subscribing to its load, close and end-dialog events
 * in the constructor, and keeps the wrapper pointer it is given. Closing the control or disposing
 * this object unsubscribes the load and close handlers. Closing also clears the shared
 * Globals.m_wpfControl reference.
 */
using System;
using System.Windows;
using Velroren.Production.Ofm.UI;

partial class CatalogEvents : IDisposable {
  public CatalogControl m_CatalogControl;

  public unsafe CVariablesDlgWrapper* m_pDialogWrapper;
  #region EXPORTED METHODS
  public unsafe CatalogEvents(CatalogControl catControl, CVariablesDlgWrapper* pDialogWrapper) {
    m_CatalogControl = catControl;
    m_pDialogWrapper = pDialogWrapper;
    m_CatalogControl.Loaded += CatalogControlLoaded;
    m_CatalogControl.Closed += CatalogControlClosed;
    m_CatalogControl.EndDialogEvent += OnEndDialog;
  }
  #endregion

  #region HELPER METHODS
  /// <summary>
  /// Cleans up CatalogControl specific references.
  /// </summary>
  private void CatalogReset() {
    m_CatalogControl.Loaded -= CatalogControlLoaded;
    m_CatalogControl.Closed -= CatalogControlClosed;
  }
  #endregion

  #region EVENT STUFF
  public void CatalogControlLoaded(object sender, RoutedEventArgs args) {
  }

  public void CatalogControlClosed(object sender, EventArgs args) {
    m_CatalogControl.Loaded -= CatalogControlLoaded;
    m_CatalogControl.Closed -= CatalogControlClosed;
    // The handlers are detached first, and then the shared control reference is reset to null.
    Globals.m_wpfControl = null;
  }
  #endregion

  #region IDisposable Members
  protected virtual void Dispose(bool disposing) {
    // Handlers are detached only when disposing is true; a false argument does nothing.
    if (disposing) CatalogReset();
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  #endregion
}

using Velroren.Production.Ofm.UI;
using Velroren.Production.Types;
using Velroren.Production;
using System;

partial class CatalogInteractions : ICatalogInteractions, IDisposable {
  string m_DefaultPath;
  string m_AdditionalPath;
  string m_LastPath;
  int m_LastUsed;
  string m_InitialFilter;

  #region EXPORTED METHODS
  public CatalogInteractions() {
    // Settings are read on construction. They are written back only by Dispose with disposing
    // true, so changes made after that are not saved.
    ReadFromRegistry();
  }
  #endregion

  #region HELPER METHODS
  private void CatalogCleanup() {
    SaveToRegistry();
  }
  #endregion

  #region ICatalogInteration Members
  /// <summary>
  /// The default path from VariableDialog::InitCatalogPaths is m_strInitPath.
  /// That is the srl path. Example: &lt;Document Root&gt;/Users/&lt;user name&gt;/Documents/VELROREN/PIpelineCalc/Outflow.srl.
  /// </summary>
  public virtual string DefaultCatalogPath {
    get { return m_DefaultPath; }
    set { m_DefaultPath = value; }
  }

  /// <summary>
  /// The default path from VariableDialog::InitCatalogPaths is m_strPath.
  /// That path is of the *.dat and *.cxt files. Example: &lt;Base&gt;/OFM/Data/Outflow/Gravel_Pack.dat
  /// </summary>
  public virtual string AdditionalCatalogPath {
    get { return m_AdditionalPath; }
    set { m_AdditionalPath = value; }
  }

  /// <summary>
  /// Seems to be that last path set in the dialog, such as dialog->SetCatalogDirectory.
  /// </summary>
  public virtual string LastCatalogPath {
    get { return m_LastPath; }
    set {
      m_LastPath = value;
      // value must not be null because Equals is called on it. A null default path gives index 1.
      // Example: default "C:\Cat\A.srl" and last "c:\cat\a.srl" give 0.
      if (value.Equals(m_DefaultPath, StringComparison.CurrentCultureIgnoreCase)) m_LastUsed = 0;
      else m_LastUsed = 1;
    }
  }

  public virtual int LastSelectedIndex {
    get { return m_LastUsed; }
    // Setting the index directly leaves LastCatalogPath unchanged, so the two can disagree.
    set { m_LastUsed = value; }
  }

  /// <summary>
  /// The initial filter will refer to the *.srl file. Example: Gas Lift.
  /// </summary>
  public virtual string InitialFilter {
    get { return m_InitialFilter; }
    set { m_InitialFilter = value; }
  }

  public virtual unsafe string VariableNameFromParameter(IParameter parameter) {
    // A null parameter gives an empty string. Otherwise Tag must be a boxed IntPtr to a FIELD, or
    // the unboxing throws.
    if (parameter != default(IParameter)) {
      return new string(Title(*(FIELD*)((IntPtr)parameter.Tag).ToPointer()));
    }

    return "";
  }
  #endregion

  #region IDisposable Members

  protected virtual void Dispose(bool disposing) {
    if (disposing) {
      CatalogCleanup();
    }
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  #endregion
}

using System;
using Velroren.Production.Ofm.UI;

/// <summary>
/// This class captures the interactions events between the VariablesGridControl and the Database class.
/// </summary>
partial class VariablesGridControlEvents : IVariableInteractions, IDisposable {
  /// <summary>
  /// Contains the active OFM Variables table columns.
  /// </summary>
  private CalculatedVariableCollection m_VarCollection;

  /// <summary>
  /// A reference to the wrapper class. The wrapper class is the intermediary between the C++  
  /// classes and the C# classes.
  /// </summary>
  private unsafe CVariablesDlgWrapper* m_pParent;

  /// <summary>
  /// The wrapper pointer is stored as given and never freed here, so the native wrapper must
  /// outlive this object.
  /// </summary>
  public unsafe VariablesGridControlEvents(CVariablesDlgWrapper* pwrapper,
                                    CalculatedVariableCollection varCollection) {
    m_VarCollection = varCollection;
    m_pParent = pwrapper;
  }

  #region IVariableInteractions Members

  /// <summary>
  /// Converts a field pointer to its associated name string.
  /// This is the name that will appear in the Variables display.
  /// </summary>
  /// <returns>Name or empty ("") or null value.</returns>
  public virtual unsafe string NameFromField(IntPtr fieldPtr) {
    // fieldPtr must address a live FIELD because it is dereferenced directly. The name is a new
    // string copied from what Title returns for that FIELD.
    return new string(Title(*(FIELD*)fieldPtr.ToPointer()));
  }
  #endregion

  #region IDisposable Members
  /// <summary>
  /// Nothing is released here.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  #endregion
}

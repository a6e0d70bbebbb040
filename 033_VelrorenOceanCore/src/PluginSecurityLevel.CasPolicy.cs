namespace Velroren.Ocean.Core
{
  using System.ComponentModel;
  /// <summary>
  /// Defines CAS policy for the module
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public enum PluginSecurityLevel
  {
    /// <summary>
    /// Unrestricted security policy
    /// </summary>
    VeryHigh,
    /// <summary>
    /// Unrestricted policy but with IsolatedStorageFilePolicy
    /// </summary>
    High,
    /// <summary>
    /// Workstation policy with IsolatedStorageFilePolicy
    /// </summary>
    Medium,
    /// <summary>
    /// Internet policy with IsolatedStorageFilePolicy
    /// </summary>
    Low
  }
}

namespace Velroren.Production.Engineering.Model.Cloud
{
  /// <summary>
  /// Categories of cloud operation errors.
  /// </summary>
  public enum ErrorTypes
  {
    UrlError,
    /// <summary>
    /// model identifier not valid
    /// </summary>
    ModelIdError,
    /// <summary>
    /// General error
    /// </summary>
    General
  }
}

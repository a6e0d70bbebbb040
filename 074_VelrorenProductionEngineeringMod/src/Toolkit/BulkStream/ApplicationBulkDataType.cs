namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream
{
  /// <summary>
  /// MAX aliases BINARY at 3. Raise MAX when adding a value.
  /// </summary>
  public enum ApplicationBulkDataType
  {
    /// <summary>
    /// Indicates an unknown or invalid data type.
    /// </summary>
    UNKNOWN = 0,

    /// <summary>
    /// Indicates a string data type with a Unicode encoding.
    /// </summary>
    UNICODE_STRING = 1,

    /// <summary>
    /// Indicates a string data type with an ASCII encoding.
    /// </summary>
    ASCII_STRING = 2,

    /// <summary>
    /// Indicates a general binary octet data type, with no encoding,
    /// or a custom encoding, implied.
    /// </summary>
    BINARY = 3,

    /// <summary>
    /// Equal to the maximum sequence value.
    /// </summary>
    MAX = 3
  }
}

using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure.Interfaces
{
  /// <summary>
  /// Interface for CanCreateBulkStreamService class.
  /// </summary>
  public interface ICanCreateBulkStreamService
  {
    /// <summary>
    /// Checks to see if a disk resource can be created.
    /// </summary>
    /// <param name="dictionaryObject">The dictionary object</param>
    /// <param name="stream">The stream</param>
    /// <returns>True if a disk resource can be created.</returns>
    bool CanCreateBulkStream(Toolkit.DataObjectManagement.IDictionaryObjectEx dictionaryObject, Stream stream);
  }
}

using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines an interface for storage of data.
  /// </summary>
  public interface IDataSource : IDroidResolver
  {
    /// <summary>
    /// Occurs when is dirty changed.
    /// </summary>
    event EventHandler IsDirtyChanged;

    /// <summary>
    /// Closes this instance.
    /// </summary>
    void Close();

    /// <summary>
    /// Opens this instance.
    /// </summary>
    void Open();

    /// <summary>
    /// Saves this instance.
    /// </summary>
    void Save();

    /// <summary>
    /// Gets the id.
    /// </summary>
    string Id { get; }

    /// <summary>
    /// Gets a value indicating whether this instance has been modified since the
    /// last <see cref="Save"/>.
    /// </summary>
    /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
    bool IsDirty { get; }

    /// <summary>
    /// Allows the System.Type for the interface implementation <see cref="IDataSourceManager"/> to be found.
    /// </summary>
    /// <returns>The actual System.Type that implements the interface.</returns>
    string ImplementationName { get; }

    /// <summary>
    /// Gets <see cref="IDataSourceManager"/> for this instance.
    /// </summary>
    /// <param name="dataSourceManager"><see cref="IDataSourceManager"/> where this instance is registered.</param>
    [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "Velroren.Ocean.Core.IDataSourceManager", Justification = "All objects usually reside in DataSource so we allow to prevent circular references")]
    void SetManager(IDataSourceManager dataSourceManager);
  }
}

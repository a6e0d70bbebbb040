using System;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  /// <summary>
  /// Dictionary-backed data object that carries a lifecycle state and raises events when its state
  /// or values change.
  /// </summary>
  public interface IDictionaryObjectEx : IDictionaryObject, INuIdentifiable,
    IEquatable<IDictionaryObjectEx>
  {
    /// <summary>
    /// Combination of DataObjectStates flags.
    /// </summary>
    DataObjectStates State { get; }

    event EventHandler<EventArgs> StateChanged;
    event EventHandler<DictionaryObjectEventArgs> ValueChanged;

    /// <summary>
    /// IsGood reports whether the object is usable; IsNew reports whether it has not yet been
    /// stored.
    /// </summary>
    bool IsGood { get; }
    bool IsNew { get; }

    /// <summary>
    /// Gets a DateTime value corresponding to the specified database field
    /// of this object. Allows you to abridge the use of the Get[] method,
    /// by saving the need for a cast.
    /// </summary>
    /// <param name="field">The database field of interest.</param>
    /// <returns>The DateTime value of the requested field.</returns>
    DateTime GetDate(string field);

    /// <summary>
    /// Gets a double value corresponding to the specified database field
    /// of this object. Allows you to abridge the use of the Get[] method,
    /// by saving the need for a cast.
    /// </summary>
    /// <param name="field">The database field of interest.</param>
    /// <returns>The double value of the requested field.</returns>
    double GetDouble(string field);

    /// <summary>
    /// Gets an int value corresponding to the specified database field
    /// of this object. Allows you to abridge the use of the Get[] method,
    /// by saving the need for a cast.
    /// </summary>
    /// <param name="field">The database field of interest.</param>
    /// <returns>The integer value of the requested field.</returns>
    int GetInt(string field);

    /// <summary>
    /// Gets a float value corresponding to the specified database field
    /// of this object. Allows you to abridge the use of the Get[] method,
    /// by saving the need for a cast.
    /// </summary>
    /// <param name="field">The database field of interest.</param>
    /// <returns>The float value of the requested field.</returns>
    float GetSingle(string field);

    /// <summary>
    /// Gets a string value corresponding to the specified database field
    /// of this object. Allows you to abridge the use of the Get[] method,
    /// by saving the need for a cast.
    /// </summary>
    /// <param name="field">The database field of interest.</param>
    /// <returns>The string value of the requested field.</returns>
    string GetString(string field); 

  }

}

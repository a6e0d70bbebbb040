using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    /// <summary>
    /// Defines an object which represents a dictionary data and its type.
    /// </summary>
    public interface IDictionaryObject : INuIdentifiable
    {
        /// <summary>
        /// Gets the type of this object.
        /// </summary>
        IDataModelType Type { get; }

        /// <summary>
        /// Gets the specified field value from cache and fetching it in case it is not cached.
        /// </summary>
        /// <param name="field">The field to get.</param>
        /// <returns>The value of the specified field.</returns>
        object Get(string field);

        /// <summary>
        /// Sets the value to the specified field.
        /// </summary>
        /// <param name="field">The field to set its value.</param>
        /// <param name="value">The value to set.</param>
        void Set(string field, object value);

        /// <summary>
        /// Raw method to get field value.
        /// </summary>
        /// <param name="field">The name of field.</param>
        /// <returns>The field value.</returns>
        object RawGet(string field);

        /// <summary>
        /// Gets the field value without fetching operation.
        /// </summary>
        /// <param name="field">The name of field.</param>
        /// <returns>The value of the field.</returns>
        object RawGetNoFetch(string field);

        /// <summary>
        /// Sets the specified value to the field.
        /// </summary>
        /// <param name="field">The name of the field.</param>
        /// <param name="value">The value of the field.</param>
        void RawSet(string field, object value);
    }
}

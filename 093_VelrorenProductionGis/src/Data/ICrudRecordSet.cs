using System;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for large set of data with CRUD functionalities
	/// </summary>
	public interface ICrudRecordSet
	{
        #region Methods

		/// <summary>
		/// Add a new record to the set
		/// </summary>
		/// <param name="record">Object used to add a new record</param>
		/// <param name="recordId">Id of the new record</param>
		/// <returns>Index of the record in the set, -1 for no value</returns>
		int Add(object record, string recordId);

		/// <summary>
		/// Remove the record with the specific record id from the set
		/// </summary>
		/// <param name="recordId">Id of the record to be removed from the set</param>
		void Delete(string recordId);

		/// <summary>
		/// Set the vaule of a record with a specific id
		/// </summary>
		/// <param name="recordId">Id of the record to be set</param>
		/// <param name="record">Object used to set the value of a record</param>
		void Set(string recordId, object record);

		#endregion
    }
}

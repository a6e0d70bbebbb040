using System;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines interface for a manager that manages a group of records
	/// </summary>
    [ComVisible(false)]
    public interface IRecordManager
	{
        #region Events

        /// <summary>
		/// Record Selected event 
		/// </summary>
		event EventHandler<RecordEventArgs> OnRecordSelected;

		/// <summary>
		/// Record Added event 
		/// </summary>
		event EventHandler<RecordEventArgs> OnRecordAdded;

		/// <summary>
		/// Record Set event 
		/// </summary>
		event EventHandler<RecordEventArgs> OnRecordSet;

		/// <summary>
		/// Record Deleted event 
		/// </summary>
		event EventHandler<RecordEventArgs> OnRecordDeleted;

		/// <summary>
		/// Record Visibility Changed event 
		/// </summary>
        event EventHandler<ValueEventArgs<object>> OnRecordVisibilityChanged;

        #endregion

    }
}

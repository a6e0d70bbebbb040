using System;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines interface for a set of records with a record selected event
	/// </summary>
    [ComVisible(false)]
    public interface ISelectedRecordSetEvent
	{
        #region Events

        /// <summary>
        /// The same event as in IRecordManager, for sets that raise only selection.
        /// </summary>
        event EventHandler<RecordEventArgs> OnRecordSelected;

        #endregion
	}
}

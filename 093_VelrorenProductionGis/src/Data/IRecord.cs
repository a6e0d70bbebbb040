/*
 * Declares a record whose schema is a list of IField objects and whose values are read and written
 * by field. A record can also be matched against another record.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Defines the interface of a record
    /// </summary>
    [ComVisible(false)]
    public interface IRecord
    {
        #region Schema related methods

        void AddField(IField field);

        IField FindField(string name);

        #endregion

        #region Value related methods

        void SetValue(IField field, object value);

        object GetValue(IField field);

        #endregion

        #region other methods
        int Count { get; }

        bool Match(IRecord irecord);

        List<IField> Fields { get; }

        #endregion
    }
}

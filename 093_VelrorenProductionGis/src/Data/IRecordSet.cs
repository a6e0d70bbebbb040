/*
 * Declares an editable set of records addressed by index, with key and name fields, hyperlink
 * support, lookups by index or by field value, and min/max queries per field.
 */
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Symbol;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Defines the interface of a set of records
    /// </summary>
    [ComVisible(false)]
    public interface IRecordSet : IFieldSet, IHyperLinked
    {
        #region Properties

        /// <summary>
        /// Redeclares IFieldSet.KeyField and hides it; Count, FindField and Fields below also
        /// repeat inherited members. One public implementation satisfies both declarations, while
        /// explicit implementations need one for each interface.
        /// </summary>
        IField KeyField { set; get; }

        IField NameField { get; set; }

        #endregion


        #region Basic Editable recordset methods

        int Add(IRecord record);

        void Delete(IRecord record);

        void InsertAt(int index, IRecord record);

        void Set(int index, IRecord record);

        void DeleteAt(int index);

        #endregion

        #region Album/analysis methods

        void SetMinMaxValues(object min, object max);

        void GetMinMaxValues(IField field, out object min, out object max);

        IRecord Find(FieldValue fieldValue);

        int GetUniqueId(IRecord record);

        IRecord Get(int index);

        int Count { get; }

        IField FindField(string name);

        string ParentId { get; set; }

        bool Match(IRecord iRecord);

        List<IField> Fields { get; }

        bool Editable { get; set; }

        void ClearAll();

        #endregion
    }
}

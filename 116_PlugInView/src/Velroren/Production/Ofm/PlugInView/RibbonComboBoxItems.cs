/*
 * Keeps a managed list of combo box items and mirrors clears and removals onto the parent's native
 * ribbon combo box. The analysis that is current at construction is remembered, and each native
 * update runs only while that same analysis is still current. Otherwise only the managed list
 * changes. Items are removed by their index, so the managed list and the native control must keep
 * the same order.
 */
using System;
using System.Collections;
using OFMCalcEngine;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Linguacode;

namespace Velroren.Production.Ofm.PlugInView
{
    /// <summary>
    /// Collection of items displayed in a ribbon combo box.
    /// </summary>
    internal partial class RibbonComboBoxItems : IList, IDisposable
    {
        #region Fields

        private RibbonComboBox _parent;

        /// <summary>
        /// Captured once in the constructor. CanUpdateUi compares the current analysis against this
        /// reference.
        /// </summary>
        private Velroren.Production.Ofm.Api.PlugIn.Analysis _boundView;

        /// <summary>
        /// A position here is used as the same position in the native control when an item is
        /// removed.
        /// </summary>
        private ArrayList _items;

        #endregion Fields
        #region Constructors

        public unsafe RibbonComboBoxItems(RibbonComboBox parent)
        {
            this._parent = parent;
            this._items = new System.Collections.ArrayList();
            // Uses the same lookup as CanUpdateUi, so right after construction the two analyses
            // are the same object.
            this._boundView = Module1.anp((ad*)((byte*)this._parent.NativeComboBox + 8)).CurrentAnalysis;
        }

        #endregion Constructors
        #region IList Methods

        public virtual unsafe void Clear()
        {
            this._items.Clear();
            // The managed list is emptied even when the native control is left untouched.
            if (this.CanUpdateUi())
            {
                Module1.bgw((CBCGPRibbonComboBox*)((byte*)this._parent.NativeComboBox + 16));
            }
        }

        public virtual Boolean Contains(Object value)
        {
            return this._items.Contains(value);
        }

        public virtual int IndexOf(Object value)
        {
            return this._items.IndexOf(value);
        }

        public virtual Boolean IsFixedSize
        {
            get { return false; }
        }

        public virtual Boolean IsReadOnly
        {
            get { return false; }
        }

        public virtual unsafe void Remove(Object value)
        {
            // ArrayList.IndexOf finds the first equal item or returns -1. An absent value is
            // ignored without an exception.
            int index = this._items.IndexOf(value);
            if (index >= 0)
            {
                this._items.RemoveAt(index);
                if (this.CanUpdateUi())
                {
                    // Uses the index found before the managed removal, so both sides drop the same
                    // position.
                    Module1.bmx((CBCGPRibbonComboBox*)((byte*)this._parent.NativeComboBox + 16), index);
                }
            }
        }

        public virtual unsafe void RemoveAt(int index)
        {
            // Checked here so that no bad index reaches the native call. For example, with Count
            // 3, index 3 throws and nothing is removed.
            if (index >= 0 && index < this.Count)
            {
                this._items.RemoveAt(index);
                if (this.CanUpdateUi())
                {
                    Module1.bmx((CBCGPRibbonComboBox*)((byte*)this._parent.NativeComboBox + 16), index);
                }
            }
            else
            {
                throw new System.ArgumentOutOfRangeException("index");
            }
        }

        #endregion IList Methods
        #region IList Properties

        public virtual Object this[int index]
        {
            get { return this._items[index]; }
        }

        #endregion IList Properties
        #region ICollection Methods

        public virtual void CopyTo(Array arr, int index)
        {
            this._items.CopyTo(arr, index);
        }

        #endregion ICollection Methods
        #region ICollection Properties

        public virtual int Count
        {
            get { return this._items.Count; }
        }

        public virtual Boolean IsSynchronized
        {
            get { return false; }
        }

        public virtual Object SyncRoot
        {
            get { return this._items.SyncRoot; }
        }

        #endregion ICollection Properties
        #region IEnumerable Methods

        public virtual IEnumerator GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        #endregion IEnumerable Methods
        #region Internal Properties

        internal unsafe CNativeRibbonComboBox* NativeComboBox
        {
            get { return this._parent.NativeComboBox; }
        }

        #endregion Internal Properties
        #region Private Methods

        private unsafe Boolean CanUpdateUi()
        {
            // Uses reference equality, not Equals, so only the exact analysis object seen at
            // construction allows native updates.
            return ((object)Module1.anp((ad*)((byte*)this._parent.NativeComboBox + 8)).CurrentAnalysis == (object)this._boundView);
        }

        #endregion Private Methods
        #region IDisposable Methods

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Members that read _items must not be called after this.
                this._items = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Methods
    }
}

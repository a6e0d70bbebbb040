using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// Base for outlier treatment. Subclasses fill in TreatData; the result is computed on the
    /// first read of IsOutlier or TreatedData and cached until SampleData is replaced.
    /// </summary>
    public abstract class OutlierDetector : IOutlierDetector, INotifyPropertyChanged
    {

        private double[] _sampleData;
        private bool[] _isOutlier;
        private double[] _treatedData;

        #region IOutlierDetector Members

        /// <summary>
        /// Detects the outliers and creates a corrected data set.
        /// </summary>
        /// <param name="isOutlier">Returns an array of booleans (in the same order as the input array) indicating whether the 
        /// corresponding value was an outlier or not</param>
        /// <param name="treatedData">Returns the new data set with the outliers treated</param>
        protected abstract void TreatData(out bool[] isOutlier, out double[] treatedData);

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// The sample data need to analyse.
        /// </summary>
        public double[] SampleData
        {
            get { return _sampleData; }
            set
            {
                // Arrays are compared by reference, so changing values inside the same array keeps
                // the old cached result. Only assigning a different array clears it.
                if (SetField(ref _sampleData, value))
                    this.Clear();
            }
        }

        /// <summary>
        /// Indicates whether each value is an outlier or not.
        /// </summary>
        public bool[] IsOutlier
        {
            get
            {
                TreatData();
                return _isOutlier;
            }
            private set { SetField(ref _isOutlier, value); }
        }

        /// <summary>
        /// The treated data.
        /// </summary>
        public double[] TreatedData
        {
            get
            {
                TreatData();
                return _treatedData;
            }
            private set { SetField(ref _treatedData, value); }
        }

        private void TreatData()
        {
            // A null _treatedData marks the cache as empty. While SampleData is null, both getters
            // return null. Filling the fields directly raises no PropertyChanged.
            if (_treatedData == null && _sampleData != null)
                TreatData(out _isOutlier, out _treatedData);
        }

        /// <summary>
        /// Clear the cached data to allow recalculation
        /// </summary>
        protected virtual void Clear()
        {
            ClearTreatedData();
        }

        /// <summary>
        /// Clear the cached data to allow recalculation
        /// </summary>
        protected virtual void ClearTreatedData()
        {
            // Both arrays are cleared together so IsOutlier and TreatedData always come from the
            // same TreatData call.
            _treatedData = null;
            _isOutlier = null;

            this.NotifyPropertyChanged("TreatedData");
            this.NotifyPropertyChanged("IsOutlier");
        }

        #region SetProperty Helper Methods

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // An unchanged value returns false and raises no notification, so callers can skip
            // dependent work.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }

        protected void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

    }
}

/*
 * Computes descriptive statistics for an array of doubles on demand and caches the results until a
 * different array is assigned. Assigning through SampleData clears every cached value and raises
 * change notifications, so the next read of any statistic recomputes it. Minimum, Maximum, Sum,
 * Average and StandardDeviation are filled together by one method, while Median and
 * MedianAbsoluteDeviation are filled by another that reads the sorted copy. An empty sample yields
 * the INVALID_RESULT sentinel instead of a statistic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NORVOTOR.Utilities.Numerics
{
    public class SampleStatistics : INotifyPropertyChanged
    {
        /// <summary>
        /// Sentinel returned for statistics of an empty sample; it is an ordinary double, so
        /// callers must compare against it to detect that case.
        /// </summary>
        private const double INVALID_RESULT = -32767d;

        private double[] _sampleData;
        private double[] _sortedData;
        /// <summary>
        /// Null means not computed since the last Clear; each calculate method tests one field of
        /// its group to decide whether to run.
        /// </summary>
        private double? _min, _max, _sum, _average;
        private double? _median, _stdDev, _medianAbsoluteDeviation;

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public double[] SampleData
        {
            get { return _sampleData; }
            set
            {
                // Arrays compare by reference here, so editing elements of the same array in place
                // does not clear the caches; a new array must be assigned.
                if (SetField(ref _sampleData, value))
                    Clear();
            }
        }

        public double[] SortedData
        {
            get
            {
                if (_sortedData == null)
                {
                    // Sorting a copy keeps SampleData in its original order.
                    _sortedData = new double[SampleData.Length];
                    Array.Copy(SampleData, _sortedData, SampleData.Length);
                    Array.Sort(_sortedData);
                }

                return _sortedData;
            }
            private set { SetField(ref _sortedData, value); }
        }

        public double Minimum
        {
            get
            {
                this.CalculateStandardStatistics();
                return _min ?? INVALID_RESULT;
            }
        }

        public double Maximum
        {
            get
            {
                this.CalculateStandardStatistics();
                return _max ?? INVALID_RESULT;
            }
        }

        public double Sum
        {
            get
            {
                this.CalculateStandardStatistics();
                return _sum ?? INVALID_RESULT;
            }
        }

        public double Average
        {
            get
            {
                this.CalculateStandardStatistics();
                return _average ?? INVALID_RESULT;
            }
        }

        public double Median
        {
            get
            {
                this.CalculateMedianStatistics();
                return _median ?? INVALID_RESULT;
            }
        }

        public double StandardDeviation
        {
            get
            {
                this.CalculateStandardStatistics();
                return _stdDev ?? INVALID_RESULT;
            }
        }

        public double MedianAbsoluteDeviation
        {
            get
            {
                this.CalculateMedianStatistics();
                return _medianAbsoluteDeviation ?? INVALID_RESULT;
            }
        }

        private double Percentile(double percentile)
        {
            // Interpolates linearly between neighbouring ranks: percentile 0.25 over four sorted
            // values gives r = 0.75, i = 0, f = 0.75, so the result is 0.25 * s[0] + 0.75 * s[1].
            var r = percentile * (this.SortedData.Length - 1);
            var i = (int)r;
            var f = r - i;

            return (i + 1 < this.SortedData.Length)
                ? this.SortedData[i] * (1.0 - f) + this.SortedData[i + 1] * f
                : this.SortedData[i];
        }

        private void CalculateStandardStatistics()
        {
            // _stdDev always holds a value after a run, so it serves as the cache flag for all
            // five standard statistics.
            if (_stdDev.HasValue)
                return;

            // An empty sample leaves these infinite starting values in place, and the IsInfinity
            // checks below turn them into the sentinel.
            var min = Double.PositiveInfinity;
            var max = Double.NegativeInfinity;
            var sum = 0.0;
            var n = 0;

            foreach (var value in this.SampleData)
            {
                min = Math.Min(value, min);
                max = Math.Max(value, max);
                sum += value;
                ++n;
            }

            var sum2 = INVALID_RESULT;
            var avg = INVALID_RESULT;
            var stdDev = INVALID_RESULT;

            if (n > 0)
            {
                sum2 = sum;
                avg = sum / n;

                double x2 = 0.0;

                foreach (var value in this.SampleData)
                {
                    var x = value - avg;
                    x2 += x * x;
                }

                // Population standard deviation, dividing by n rather than n - 1: for {2, 4} the
                // average is 3, x2 is 2 and the result is sqrt(1) = 1.
                stdDev = Math.Sqrt(x2 / n);
            }

            _min = Double.IsInfinity(min) ? INVALID_RESULT : min;
            _max = Double.IsInfinity(max) ? INVALID_RESULT : max;
            _sum = sum2;
            _average = avg;
            _stdDev = stdDev;
        }

        private void CalculateMedianStatistics()
        {
            // Same flag scheme as the standard statistics, using the last field this method
            // assigns.
            if (_medianAbsoluteDeviation.HasValue)
                return;

            double median = INVALID_RESULT;
            double medianAbsoluteDeviation = INVALID_RESULT;

            var n = SortedData.Length;
            if (n > 0)
            {
                // For even n the two middle values are averaged: sorted {1, 2, 3, 9} gives i = 2
                // and median (3 + 2) / 2 = 2.5; for n = 5 the element at index 2 is used alone.
                var i = n / 2;
                median = this.SortedData[i];

                if (n % 2 == 0)
                    median = (median + SortedData[i - 1]) / 2;

                // The median of these absolute residuals is the median absolute deviation; no
                // scaling constant is applied to it here.
                var median_residuals = new List<double>();

                foreach (var value in this.SortedData)
                {
                    var residual = value - median;
                    median_residuals.Add(Math.Abs(residual));
                }

                medianAbsoluteDeviation = StatsExtensions.Median(median_residuals);
            }

            _median = median;
            _medianAbsoluteDeviation = medianAbsoluteDeviation;
        }

        protected virtual void Clear()
        {
            // Resetting to null rather than to the sentinel makes the next getter call recompute.
            _sortedData = null;
            _min = null;
            _max = null;
            _sum = null;
            _average = null;
            _median = null;
            _stdDev = null;
            _medianAbsoluteDeviation = null;

            // Listeners re-reading these properties trigger the lazy recalculation against the new
            // sample.
            this.NotifyPropertyChanged("Minimum");
            this.NotifyPropertyChanged("Maximum");
            this.NotifyPropertyChanged("Sum");
            this.NotifyPropertyChanged("Average");
            this.NotifyPropertyChanged("Median");
            this.NotifyPropertyChanged("StandardDeviation");
            this.NotifyPropertyChanged("MedianAbsoluteDeviation");
        }

        #region SetProperty Helper Methods

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // An unchanged value raises no notification and returns false, which SampleData uses
            // to skip Clear.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }

        protected void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

    }
}

using System;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// The value to show what source is used for getting acceptable range value.
    /// </summary>
    public enum AcceptableRangeSource
    {
        /// <summary>
        /// Acceptable range is not specified.
        /// </summary>
        NotSpecified = 0,
        /// <summary>
        /// Acceptable range is specified by a user.
        /// </summary>
        Specified,
        /// <summary>
        /// Acceptable range is calculated from average of a sample.
        /// </summary>
        Average,
        /// <summary>
        /// Acceptable range is calculated from median of a sample.
        /// </summary>
        Median,
    }

    /// <summary>
    /// An outlier detector based on sample statistics.
    /// </summary>
    public abstract class StatisticsBasedDetector : OutlierDetector
    {
        private SampleStatistics _statistics = null;
        private AcceptableRangeSource _acceptableRangeSource = AcceptableRangeSource.NotSpecified;
        private double? _acceptableRange = null;
        private double? _actualAcceptableRange = null;
        #region Properties

        /// <summary>
        /// Built lazily from the current SampleData. Clear sets it to null, so the next read
        /// rebuilds it for the new sample.
        /// </summary>
        public SampleStatistics Statistics
        {
            get
            {
                if (_statistics == null)
                {
                    _statistics = new SampleStatistics()
                    {
                        SampleData = this.SampleData,
                    };
                }

                return _statistics;
            }

            private set
            {
                this.SetField<SampleStatistics>(ref _statistics, value, "Statistics");
            }
        }

        public AcceptableRangeSource AcceptableRangeSource
        {
            get { return _acceptableRangeSource; }
            set
            {
                if (this.SetField<AcceptableRangeSource>(ref _acceptableRangeSource, value, "AcceptableRangeSource"))
                {
                    // Treated data is dropped only when SetField reports a change.
                    ClearTreatedData();
                }
            }
        }

        /// <summary>
        /// Gets or sets acceptable range.
        /// </summary>
        public double? AcceptableRange
        {
            get { return _acceptableRange; }
            set
            {
                var source = value.HasValue ?
                    AcceptableRangeSource.Specified : AcceptableRangeSource.NotSpecified;

                if (this.SetField<double?>(ref _acceptableRange, value, "AcceptableRange") |
                    this.SetField<AcceptableRangeSource>(ref _acceptableRangeSource, source, "AcceptableRangeSource"))
                {
                    // The cached actual range is derived from these fields, so it must be dropped
                    // before the next read.
                    ActualAcceptableRange = null;
                    ClearTreatedData();
                }
            }
        }

        /// <summary>
        /// Gets actual acceptable range used in outlier detection.
        /// </summary>
        public double? ActualAcceptableRange
        {
            get
            {
                // The value is cached until it is cleared. NotSpecified always yields null.
                if (!_actualAcceptableRange.HasValue && AcceptableRangeSource != AcceptableRangeSource.NotSpecified)
                {
                    if (AcceptableRangeSource == AcceptableRangeSource.Specified)
                    {
                        _actualAcceptableRange = this.AcceptableRange;
                    }
                    else if (AcceptableRangeSource == AcceptableRangeSource.Average || AcceptableRangeSource == AcceptableRangeSource.Median)
                    {
                        var useMedian = AcceptableRangeSource == AcceptableRangeSource.Median;
                        var useAverage = AcceptableRangeSource == AcceptableRangeSource.Average;
                        if (useMedian || useAverage)
                        {
                            // Order of magnitude with 2% tolerance. A zero median or average
                            // counts as -1.
                            var oomValue = (useMedian ?
                                Statistics.Median : Statistics.Average).
                                GetOrderOfMagnitude(0.02, -1);
                            // The step is 10^(±(|oom| - 1)), with the sign following oom. A value
                            // of 250 gives 10, 5 gives 0.1, 0.05 gives 0.1, and 0 gives 1.
                            var oomRange = Math.Abs(oomValue) - 1;
                            if (oomValue < 0)
                                oomRange = -oomRange;

                            double step = Math.Pow(10.0, oomRange);
                            _actualAcceptableRange = step;
                        }
                    }
                }

                return _actualAcceptableRange;
            }

            set
            {
                this.SetField<double?>(ref _actualAcceptableRange, value, "ActualAcceptableRange");
            }
        }

        #endregion

        /// <summary>
        /// Null when no acceptable range is defined. True when the whole spread max - min fits
        /// inside it.
        /// </summary>
        public bool? IsAcceptableRange()
        {
            var accRange = ActualAcceptableRange;
            if (accRange.HasValue)
                return (Statistics.Maximum - Statistics.Minimum) <= accRange.Value;

            return null;
        }

        #region Abstract methods

        /// <summary>
        /// Finds outliers according to a specified rule of out-dector.
        /// </summary>
        /// <param name="isOutlier"></param>
        /// <param name="treatedData"></param>
        protected abstract void TreatDataImpl(out bool[] isOutlier, out double[] treatedData);

        #endregion

        #region Override methods

        protected sealed override void TreatData(out bool[] isOutlier, out double[] treatedData)
        {
            // Only an explicit true skips the test: nothing is flagged and treatedData is the
            // SampleData array itself. Null or false runs the subclass test. The method is sealed
            // so subclasses cannot bypass this check.
            if (IsAcceptableRange() == true)
            {
                isOutlier = new bool[this.SampleData.Length];
                treatedData = this.SampleData;
            }
            else
            {
                TreatDataImpl(out isOutlier, out treatedData);
            }
        }

        /// <summary>
        /// Clears treated data and the actual acceptable range.
        /// </summary>
        protected override void ClearTreatedData()
        {
            // The actual range is cleared first so it is recomputed for the next treatment.
            this.ActualAcceptableRange = null;
            base.ClearTreatedData();
        }

        /// <summary>
        /// Clears carriers when sample data is changed.
        /// </summary>
        protected override void Clear()
        {
            // Statistics are dropped so they are rebuilt from the new sample on the next read.
            this.Statistics = null;
            base.Clear();
        }
        #endregion

        #region Constructor

        protected StatisticsBasedDetector() : base()
        {
        }

        #endregion
    }
}

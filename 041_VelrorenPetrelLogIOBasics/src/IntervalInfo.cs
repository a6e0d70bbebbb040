using System;
using System.IO;

namespace Velroren.Petrel.Log.IO.Basics
{
    /// <summary>
    /// Describe the type of bulk data file interval.
    /// </summary>
    public enum IntervalType
    {
        /// <summary>
        /// Index is the number of bulk data.
        /// </summary>
        FrameNumber,

        /// <summary>
        /// Index is the value of the one of the data column index.
        /// </summary>
        IndexValue,

        Index = FrameNumber
    }

    /// <summary>
    /// Hold the information of the a bulk data file interval..
    /// </summary>
    public class IntervalInfo
    {
        /// <summary>
        /// Start index of the interval.
        /// </summary>
        public double Start { get; set; }

        /// <summary>
        /// End index of the interval.
        /// </summary>
        public double Stop { get; set; }

        /// <summary>
        /// Unit of the <see cref="Start"/> and <see cref="Stop"/>
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Type of the bulk data file interval.
        /// </summary>
        public IntervalType IntervalType { get; set; }

        /// <summary>
        /// Gets and sets the value between new frames.
        /// </summary>
        /// <exception cref="InvalidDataException">Value is invalid.</exception>
        public double NewDataInterval
        {
            // Defaults to 10 when never set.
            get
            {
                return m_NewDataInterval;
            }

            set
            {
                // Zero is accepted; only negative values are refused. A NaN value fails this
                // comparison and is stored as given.
                if (value < 0)
                {
                    throw new InvalidDataException(SR.NewDataIntervalLimit);
                }

                m_NewDataInterval = value;
            }
        }

        /// <summary>
        /// Signature for unit type conversion delegate.
        /// </summary>
        /// <param name="sourceUnit">Source unit to convert.</param>
        /// <param name="targetUnit">Target unit to convert to.</param>
        /// <returns>The factor.</returns>
        public delegate double UnitTypeConverterDelegate(string sourceUnit, string targetUnit);

        /// <summary>
        /// May be null; nothing here supplies a converter, so callers must check before using it to
        /// turn Unit into another unit.
        /// </summary>
        public UnitTypeConverterDelegate UnitTypeConverter { get; set; }

        #region Privates & Internals

        /// <summary>
        /// Field initializer sets the default, so a new interval reports 10 before any assignment.
        /// </summary>
        private double m_NewDataInterval = 10;

        #endregion

    }
}

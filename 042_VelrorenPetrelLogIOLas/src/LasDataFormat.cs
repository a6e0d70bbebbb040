using System;
using System.Globalization;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Handles read/write controls for the LAS data.
    /// </summary>
    public class LasDataFormat
    {
        #region fields

        private string m_Format;
        private int m_FractionalDigits;
        private int m_IntegralDigits;

        #endregion

        #region constructor

        /// <summary>
        /// Default constructor. Creates Lasdataformat.
        /// </summary>
        public LasDataFormat()
        {
        }

        /// <summary>
        /// Specifies the number of digits.
        /// </summary>
        /// <param name="integralDigits">
        /// Number of integral digits to the left of the decimal point.
        /// </param>
        /// <param name="fractionalDigits">
        ///   Number of fractal digits to the right of the decimal point.
        /// </param>
        public LasDataFormat(int integralDigits, int fractionalDigits)
        {
            // Zero is rejected as well as negatives; only the default constructor leaves a digit
            // count at zero.
            if (integralDigits <= 0)
            {
                throw new ArgumentException(SR.IntegralDigitException);
            }
            if (fractionalDigits <= 0)
            {
                throw new ArgumentException(SR.FractionalDigitException);
            }
            this.m_IntegralDigits = integralDigits;
            this.m_FractionalDigits = fractionalDigits;
        }

        /// <summary>
        /// Specifies the number of integral.
        /// </summary>
        /// <param name="integralDigits">The number of integral.</param>
        public LasDataFormat(int integralDigits)
        {
            if (integralDigits <= 0)
            {
                throw new ArgumentException(SR.IntegralDigitException);
            }
            this.m_IntegralDigits = integralDigits;
        }

        /// <summary>
        /// Specifies the format.
        /// </summary>
        /// <param name="format">The format.</param>
        public LasDataFormat(string format)
        {
            // No check is made here, so null or empty is accepted and ToString then falls back to
            // the digit counts.
            this.m_Format = format;
        }

        #endregion

        #region public method

        /// <summary>
        /// Returns the string value of the data format.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A non-empty Format string takes precedence over the digit counts, even when those
            // have been set.
            if (!string.IsNullOrEmpty(this.m_Format))
            {
                return this.m_Format;
            }
            // Both counts start at zero and the setters reject zero, so with no Format this branch
            // always runs; a two-argument instance with 5 and 3 gives "5.3", and the one-argument
            // form with 5 gives "5.0".
            if ((this.m_IntegralDigits >= 0) && (this.m_FractionalDigits >= 0))
            {
                return this.m_IntegralDigits.ToString(CultureInfo.InvariantCulture) + "." + this.m_FractionalDigits.ToString(CultureInfo.InvariantCulture);
            }
            // This and the empty-string fallback are reached only if a field holds a negative
            // value, which the constructors and setters shown never store.
            if (this.m_IntegralDigits >= 0)
            {
                return this.m_IntegralDigits.ToString(CultureInfo.InvariantCulture);
            }
            return string.Empty;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the number of integral digits to the left of the decimal point.
        /// </summary>
        /// <value>
        /// The value of the integral digits.
        /// </value>
        public int IntegralDigits
        {
            get
            {
                return this.m_IntegralDigits;
            }
            set
            {
                // Same rule as the constructors: zero or negative throws, so a count cannot be
                // reset to zero once the object exists.
                if (value <= 0)
                {
                    throw new ArgumentException(SR.IntegralDigitException);
                }
                this.m_IntegralDigits = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of fractal digits to the right of the decimal point.
        /// </summary>
        /// <value>
        /// The value of the fractional digits.
        /// </value>
        public int FractionalDigits
        {
            get
            {
                return this.m_FractionalDigits;
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentException(SR.FractionalDigitException);
                }
                this.m_FractionalDigits = value;
            }
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>The format.</value>
        public string Format
        {
            get
            {
                return this.m_Format;
            }
            set
            {
                // Setting null or empty makes ToString use the digit counts again.
                this.m_Format = value;
            }
        }

        #endregion
    }
}

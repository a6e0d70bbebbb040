/*
 * Holds four retry settings: retry count, base retry time, max time and jitter factor. They start
 * at fixed defaults and can be changed through setters that ignore negative values and cap large
 * ones at fixed maxima. The class only stores these values and computes no retry delay itself, so
 * callers read them back through the properties.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public class RequestRetryService : IRequestRetryService
    {
        #region [ Constructor ]

        public RequestRetryService()
        {
            // The fields have no initializers, so without this call every setting would start at
            // zero instead of its default.
            this.ResetToDefault();
        }
        /// <summary>
        /// Also lets a caller restore the defaults after changing settings. It writes the fields
        /// directly and skips the setter checks, which every default already passes.
        /// </summary>
        public void ResetToDefault()
        {
            _maxRetries = DefaultRetries;
            _baseRetryTime = DefaultBaseRetryTime;
            _maxTime = DefaultMaxTime;
            _jitterFactor = DefaultJitterFactor;
        }
        #endregion

        #region [ Max Values ]

        /// <summary>
        /// These are the upper bounds the setters enforce, and a larger value is clamped rather
        /// than rejected. For example, setting MaxRetries to 250 stores 100.
        /// </summary>
        public const int MaxPossibleRetries = 100;
        public const int MaxPossibleBaseRetryTime = 100;
        public const int MaxPossibleMaxTime = 600;
        public const double MaxPossibleJitterFactor = 10d;

        #endregion

        #region [ Default Values ]

        public const int DefaultRetries = 3;
        public const int DefaultBaseRetryTime = 5;
        public const int DefaultMaxTime = 60;
        public const double DefaultJitterFactor = 0.4;

        #endregion

        #region [ Service Variables ]

        private int _maxRetries;
        private int _baseRetryTime;
        private int _maxTime;
        private double _jitterFactor;

        #endregion

        #region [ Properties ]

        public int MaxRetries
        {
            get
            {
                return _maxRetries;
            }
            set
            {
                // A negative value is silently ignored and the previous setting kept, so setting
                // -1 after 3 leaves 3. Zero is accepted.
                if (value < 0)
                {
                    return;
                }

                // Max value check:
                _maxRetries = Math.Min(value, MaxPossibleRetries);
            }
        }

        public int BaseRetryTime
        {
            get
            {
                return _baseRetryTime;
            }
            set
            {
                if (value < 0)
                {
                    return;
                }

                // Max value check:
                _baseRetryTime = Math.Min(value, MaxPossibleBaseRetryTime);
            }
        }

        public int MaxTime
        {
            get
            {
                return _maxTime;
            }
            set
            {
                if (value < 0)
                {
                    return;
                }

                // Max value check:
                _maxTime = Math.Min(value, MaxPossibleMaxTime);
            }
        }

        public double JitterFactor
        {
            get
            {
                return _jitterFactor;
            }
            // Follows the same rule as the integer setters: negatives are dropped, and values
            // above 10 are clamped to 10.
            set
            {
                if (value < 0)
                {
                    return;
                }

                // Max value check:
                _jitterFactor = Math.Min(value, MaxPossibleJitterFactor);
            }
        }

        #endregion
    }
}

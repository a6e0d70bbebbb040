/*
 * Timing hooks keyed by a string. Start, Stop and SetLogger carry Conditional attributes, so calls
 * to them compile in only where PERFORMANCE or DEBUG is defined, and their bodies do nothing.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class PerformanceLogger
    {
        /// <summary>
        /// Shape of a logger handed to SetLogger.
        /// </summary>
        public interface IPerformanceLoggerService
        {
            void Start(string key, object context);
            void Stop(string key, object context);
        }

        /// <summary>
        /// Returns null, and C# skips Dispose for a null using resource, so wrapping code in this
        /// scope has no effect.
        /// </summary>
        public static IDisposable StartScope(string key)
        {
            return null;
        }

        [Conditional("PERFORMANCE"), Conditional("DEBUG")]
        public static void Start(string key, object context = null)
        {

        }

        [Conditional("PERFORMANCE"), Conditional("DEBUG")]
        public static void Stop(string key, object context = null)
        {

        }

        [Conditional("PERFORMANCE"), Conditional("DEBUG")]
        public static void SetLogger(IPerformanceLoggerService logger)
        {

        }
    }
}

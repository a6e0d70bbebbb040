/*
 * Times a scope. The stopwatch starts when the object is constructed, and Dispose stops it and
 * logs the topic and the elapsed milliseconds through DebugLogger.Info, so a using block reports
 * the duration of its body.
 */
using System;
using System.Diagnostics;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class StopWatchDebugLogger : IDisposable
    {
        private readonly string _topic;
        private readonly DebugLogger.LogInfoType _logInfoType;
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        public StopWatchDebugLogger(string topic, DebugLogger.LogInfoType logInfoType)
        {
            _topic = topic;
            _logInfoType = logInfoType;
        }

        public void Dispose()
        {
            _watch.Stop();
            DebugLogger.Info(_logInfoType, string.Format("{0} finished in {1} milliseconds", _topic, _watch.ElapsedMilliseconds));
        }
    }
}

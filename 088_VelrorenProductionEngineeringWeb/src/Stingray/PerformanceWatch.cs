/*
 * Times a block of code and reports a key with the elapsed milliseconds through a callback the
 * caller supplies. The stopwatch starts at construction, PrintElapsed reports intermediate times
 * without stopping it, and Dispose stops it and reports the final time.
 */
using System;
using System.Diagnostics;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public interface IPerformanceWatch : IDisposable
    {
        void PrintElapsed(string additional = null);
    }

    public class PerformanceWatch : IPerformanceWatch
    {
        private readonly Stopwatch _watch;
        private readonly string _key;
        private readonly Action<string, long> _printAction;

        public PerformanceWatch(string key, Action<string, long> printAction)
        {
            _key = key;
            _printAction = printAction;
            _watch = Stopwatch.StartNew();
        }

        public void Dispose()
        {
            _watch.Stop();
            _printAction.Invoke(_key, _watch.ElapsedMilliseconds);
        }

        public void PrintElapsed(string additional = null)
        {
            var key = _key;

            // The suffix is appended directly, so key "Load" with "-items" is reported as
            // "Load-items".
            if (!string.IsNullOrEmpty(additional))
                key += additional;

            _printAction.Invoke(key, _watch.ElapsedMilliseconds);
        }
    }
}

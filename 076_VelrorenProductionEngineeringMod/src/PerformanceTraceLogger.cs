/*
 * StartScope hands back a PerformanceWatch, which starts a Stopwatch when it is built; disposing
 * it stops the watch and passes the key and the elapsed whole milliseconds to InformationTracker.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using System.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    public class PerformanceTraceLogger {
        public class PerformanceWatch : IDisposable {
            readonly Stopwatch _watch;
            readonly string _key;
            readonly Action<string, long> _disposeAction;
            public PerformanceWatch(string key, Action<string, long> disposeAction) {
                this._key = key;
                this._disposeAction = disposeAction;
                _watch = Stopwatch.StartNew();
            }

            public void Dispose() {
                _watch.Stop();
                // The watch stops before it is read, so the reported time covers construction up
                // to disposal, such as the body of a using block.
                _disposeAction(_key, _watch.ElapsedMilliseconds);
            }
        }
        
        /// <summary>
        /// Static, so every caller shares one Status value.
        /// </summary>
        private static IStatus _Status;

        public static IStatus Status {
            get { return _Status; }
            set { _Status = value; }
        }

        public static IDisposable StartScope(string key) {

            return new PerformanceWatch(key, InformationTracker);

        }

        static void InformationTracker(string s, long t) {
            
        }
    }
}

/*
 * Times a block of code for console output: the stopwatch starts in the constructor, and Dispose
 * prints the title together with the elapsed seconds, so a using block measures its body.
 */
using System;
using System.Diagnostics;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    class PerformanceMeasure : IDisposable
    {
        private readonly string _title;
        private readonly Stopwatch _stopwatch;

        public PerformanceMeasure(string title)
        {
            _title = title;
            _stopwatch = new Stopwatch();
            _stopwatch.Start();
        }
            
        #region IDisposable Members

        public void Dispose()
        {
            _stopwatch.Stop();
            TimeSpan duration = _stopwatch.Elapsed;
            // Calling Dispose a second time prints the same elapsed time again, because Stop on a
            // stopped stopwatch changes nothing.
            Console.WriteLine("**** {0} elapsed: {1} ****", _title, duration.TotalSeconds);
        }

        #endregion
    }
}

/*
 * Regroups well-calibration log lines by the text before their first colon. Every grouped line
 * seen since the last Clear is kept in a key-sorted map. After each scheduled batch, the visible
 * Logs list is rebuilt from that map and the current position moves to the last entry.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Velroren.Production.Common.Diagnostics;

#endregion

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    public class WellCalibrationTaskLogsViewModel : TaskLogsViewModel
    {
        /// <summary>
        /// Maps each sort key to its lines in arrival order. Lines persist across batches until
        /// Clear.
        /// </summary>
        readonly SortedDictionary<string, List<LogItem>> _logsMap = new SortedDictionary<string, List<LogItem>>();

        protected override LogItem NewLogItem(string text)
        {
            return new WellCalibrationLogItem(text);
        }

        public override void Clear()
        {
            base.Clear();
            _logsMap.Clear();
        }

        [DebuggerDisplay("{Text}")]
        protected class WellCalibrationLogItem : LogItem
        {
            public WellCalibrationLogItem(string text)
                : base(text)
            {
                var splitedText = text.Split(':');
                // For "Well A: done" the key is "Well A". For "a:b:c" it is "a". For text with no
                // colon, the key is the whole text.
                SortText = splitedText.Length > 1 ? splitedText[0] : text;

                Text = text;
            }

            public string SortText { get; }
        }

        protected override void OnNextLogItemsScheduled(IEnumerable<LogItem> queue)
        {
            // Items of other types are not put into the map, so they are absent from the rebuilt
            // list.
            foreach (var par in queue.OfType<WellCalibrationLogItem>())
            {
                List<LogItem> _logs;
                if (!_logsMap.TryGetValue(par.SortText, out _logs))
                {
                    _logs = new List<LogItem>();
                    _logsMap[par.SortText] = _logs;
                }
                _logs.Add(par);
            }
            var newQueue = new List<LogItem>();
            foreach (var logsMapValue in _logsMap)
            {
                newQueue.AddRange(logsMapValue.Value);
            }
            // Clearing is done with notifications suspended.
            using (Logs.SuspendNotification)
            {

                Logs.Clear();
            }

            // Re-adds every stored line in key order.
            Logs.AddRange(newQueue);


            SourceView.MoveCurrentToLast();
        }
    }
}

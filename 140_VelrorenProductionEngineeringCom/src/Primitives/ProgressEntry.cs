using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>One progress of the desktop (the synchronous one, or an asynchronous one by id).</summary>
    public class ProgressEntry : IProgressEntry
    {
        private bool _isIndeterminate;

        public ProgressEntry(string id)
        {
            Id = id;
            StartTime = DateTime.Now;
            Maximum = 100;
        }

        public string Id { get; }
        public DateTime StartTime { get; set; }
        public string Description { get; set; }
        public string Message { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Value { get; set; }
        public Action CancelAction { get; set; }
        public bool IsFinished { get; private set; }

        /// <summary>The progress in percent of the range from Minimum to Maximum; 0 for an empty range.</summary>
        public double Percent => Maximum > Minimum ? (Value - Minimum) / (Maximum - Minimum) * 100 : 0;

        public bool IsIndeterminate
        {
            get => _isIndeterminate;
            set
            {
                if (_isIndeterminate == value)
                    return;
                _isIndeterminate = value;
                IsIndeterminateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsIndeterminateChanged;

        public void Dispose()
        {
            IsFinished = true;
        }
    }
}

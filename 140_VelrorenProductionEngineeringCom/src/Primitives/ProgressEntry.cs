using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>
    /// One progress of the desktop (the synchronous one, or an asynchronous one by id), tracked by
    /// the state service. Disposing it finishes the entry and asks its owner, through
    /// DisposeNotificationRequest, to drop it.
    /// </summary>
    public class ProgressEntry : IProgressEntry
    {
        private bool _isIndeterminate;
        private double _value;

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
        /// <summary>The value, clamped to the range between Minimum and Maximum.</summary>
        public double Value
        {
            get => _value;
            set => _value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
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

        /// <summary>Raised when the entry is disposed.</summary>
        public event EventHandler DisposeNotificationRequest;

        public void Dispose()
        {
            if (IsFinished)
                return;
            IsFinished = true;
            DisposeNotificationRequest?.Invoke(this, EventArgs.Empty);
        }
    }
}

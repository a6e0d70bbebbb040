using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// One tracked progress item of the state service, known by its id. Disposing it finishes the
    /// entry and asks its owner, through DisposeNotificationRequest, to drop it.
    /// </summary>
    public class ProgressEntry : IProgressEntry
    {
        private double value;

        public ProgressEntry(string id)
        {
            Id = id;
            StartTime = DateTime.Now;
            Maximum = 100.0;
        }

        /// <summary>Raised when the entry is disposed.</summary>
        public event EventHandler DisposeNotificationRequest;

        public string Id { get; }

        public DateTime StartTime { get; set; }

        public string Description { get; set; }

        public string Message { get; set; }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        /// <summary>The value, clamped to the range between Minimum and Maximum.</summary>
        public double Value
        {
            get { return value; }
            set { this.value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        /// <summary>Where the value stands between Minimum (0) and Maximum (100).</summary>
        public double Percent
        {
            get { return Maximum > Minimum ? 100.0 * (Value - Minimum) / (Maximum - Minimum) : 0.0; }
        }

        public Action CancelAction { get; set; }

        public bool IsIndeterminate { get; set; }

        public bool IsFinished { get; private set; }

        public void Dispose()
        {
            if (IsFinished)
            {
                return;
            }
            IsFinished = true;
            DisposeNotificationRequest?.Invoke(this, EventArgs.Empty);
        }
    }
}

using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// passing references to certian classes - this class allow us to expose this data in a friendly way
    /// </summary>
    public class NavigateToWellboreEventArgs : EventArgs
    {
        private Wellbore targetWellbore;
        private bool isCancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigateToWellboreEventArgs"/> class.
        /// </summary>
        /// <param name="targetWellbore">The target wellbore to which navigation should occur.</param>
        public NavigateToWellboreEventArgs(Wellbore targetWellbore)
        {
            // Null is accepted here; handlers must check it.
            this.targetWellbore = targetWellbore;
        }

        /// <summary>
        /// Gets the target wellbore.
        /// </summary>
        /// <value>The target wellbore.</value>
        public Wellbore TargetWellbore
        {
            get
            {
                return this.targetWellbore;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the navigation has to be cancelled.
        /// </summary>
        /// <value><c>true</c> if cancel; otherwise, <c>false</c>.</value>
        public bool Cancel
        {
            get
            {
                return this.isCancel;
            }

            // A handler sets this to true to stop the navigation. It defaults to false.
            set
            {
                this.isCancel = value;
            }
        }
    }
}

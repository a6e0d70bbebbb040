namespace Velroren.Petrel.Log.IO.Las
{
    using System;

    /// <summary>
    /// This class extends the EventArgs class and wraps the validation action for whom the event is raised
    /// </summary>
    public class ValidationActionEventArgs : EventArgs
    {
        /// <summary>
        /// Validtion action for which the event was raised
        /// </summary>
        private readonly ValidationAction m_ValidationAction;

        /// <summary>
        /// Initializes a new instance of the ValidationActionEventArgs class
        /// </summary>
        /// <param name="action">Validation action</param>
        public ValidationActionEventArgs(ValidationAction action)
        {
            // The action is held by reference, so listeners see its current status and error
            // state.
            m_ValidationAction = action;
        }

        /// <summary>
        /// Gets the validation action
        /// </summary>
        public ValidationAction ValidationAction
        {
            get
            {
                return m_ValidationAction;
            }
        }
    }
}

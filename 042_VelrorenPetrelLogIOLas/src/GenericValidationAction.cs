using System;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// GenericValidationAction is used to evaluate whether the provided Validation action succeeded or not.
    /// Custom file validators could also make use of Generic validation action to start writing custom rule.
    /// </summary>
    internal class GenericValidationAction : ValidationAction
    {

        #region Constructors

        /// <summary>
        /// Generic validation action's constructor to set the validation action parameters
        /// </summary>
        /// <param name="actionId">Validation action Id</param>
        /// <param name="categoryId">Validation action Category Id</param>
        /// <param name="description">Description of the validation action</param>
        public GenericValidationAction(int actionId, int categoryId, string description)
            : base(actionId, categoryId, description)
        {
        }
        #endregion

        #region Abstract Methods Implementation

        /// <summary>
        /// This method simply returns false since no actions need to be performed in this class.
        /// </summary>
        /// <returns>Flag which indicates whether the validation succeeded or failed</returns>
        protected internal override bool Evaluate()
        {
            // The real status is set from outside through SetStatus by the group that owns this
            // action.
            return false;
        }

        #endregion

        #region Public Methods

        public void SetStatus(Boolean status)
        {
            this.Status = status;
        }
        
        #endregion
    }
}

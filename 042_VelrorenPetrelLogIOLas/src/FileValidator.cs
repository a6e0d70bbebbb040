using System;
using System.Collections.Generic;
namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// FileValidator validates las file by performing common validations.
    /// 
    /// FileValidator is a generic class which can be used to validate file in addition to
    /// the custom file validation provided by LasValidator.
    ///
    /// The basic features of FileValidator is to allow users to add validation actions to be 
    /// performed usingit.ValidateFile(). FileValidator provides additional methods to get all validations,
    /// remove a spefic validation action, get an individual validation action.
    ///
    /// ActionCompleted - raised when a validation action has been evaluated
    /// </summary>
    public class FileValidator
    {
        #region Private Members

        /// <summary>
        /// A dictionary containing all the validation actions which are to be performed
        /// while validating a file.
        /// </summary>
        private readonly Dictionary<int, ValidationAction> m_ValidationActions;

        #endregion

        #region Constructor
        /// <summary>
        /// The default constructor for FileValidator. 
        /// </summary>
        protected FileValidator()
        {
            this.m_ValidationActions = new Dictionary<int, ValidationAction>();
        }

        #endregion
        #region Events

        /// <summary>
        /// ActionCompleted event
        /// </summary>
        public event EventHandler<ValidationActionEventArgs> ActionCompleted;
        #endregion

        #region Public Methods

        /// <summary>
        /// AddValidationAction is used to add the validation action
        /// </summary>
        /// <param name="action"></param>
        public virtual void AddValidationAction(ValidationAction action)
        {
            if (action == null)
            {
                // The resource text is passed in as the parameter name of the exception, not as
                // its message.
                throw new ArgumentNullException(SR.ActionIsNull);
            }

            // A second action with the same id is ignored, and the first one added is kept.
            if (!this.m_ValidationActions.ContainsKey(action.ActionId))
            {
                m_ValidationActions.Add(action.ActionId, action);
            }
        }

        /// <summary>
        /// Returns a particular action based on the actionid
        /// </summary>
        /// <param name="actionId"></param>
        public virtual ValidationAction GetValidationAction(int actionId)
        {
            if (actionId <= 0)
            {
                // An id of zero or less is rejected with ArgumentNullException, even though the
                // argument is not null.
                throw new ArgumentNullException(SR.InvalidActionId);
            }

            if (this.m_ValidationActions.ContainsKey(actionId))
            {
                return m_ValidationActions[actionId];
            }
            // An unknown positive id returns null rather than throwing.
            return null;
        }

        /// <summary>
        /// Get a collection of all the validations actions which are added to this class.
        /// </summary>
        public ICollection<ValidationAction> GetAllValidationActions()
        {
            // A copy is returned, so callers can add or remove actions while they iterate over it.
            List<ValidationAction> actions = new List<ValidationAction>();
            actions.AddRange(m_ValidationActions.Values);

            return actions;
        }

        /// <summary>
        /// Removes a validation action based on the action id
        /// </summary>		
        /// <param name="actionId"></param>
        public virtual void RemoveValidationAction(int actionId)
        {
            if (actionId <= 0)
            {
                throw new ArgumentNullException(SR.InvalidActionId);
            }

            if (this.m_ValidationActions.ContainsKey(actionId))
            {
                this.m_ValidationActions.Remove(actionId);
            }
        }

        /// <summary>
        /// Validates the file by performing all the actions provided to the validator.
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <returns>A flag indicating whether a file is valid or not</returns>
        public virtual bool ValidateFile(String fileName, out ValidationResult result)
        {
            return ValidateFile(fileName, true, out result);
        }

        /// <summary>
        /// Validates the file by performing all the actions provided to the validator.
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <param name="validateEntireBulk">Indicated whether to validate the entire bulk of the file</param>
        /// <returns>A flag indicating whether a file is valid or not</returns>
        public virtual bool ValidateFile(String fileName, bool validateEntireBulk, out ValidationResult result)
        {
            ICollection<ValidationAction> actions = GetAllValidationActions();
            result = new ValidationResult();
            foreach(ValidationAction action in actions)
            {
                // In this base version the validateEntireBulk argument and fileName are never
                // used; each action is evaluated, reported through the event and recorded in
                // order.
                action.EvaluateBase();
                OnActionCompleted(action);
                result.ValidationActions.Add(action);
            }
            return result.IsSuccessful;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// On Action complete
        /// </summary>
        /// <param name="action"></param>
        protected void OnActionCompleted(ValidationAction action)
        {
            // The null check avoids a NullReferenceException when nobody has subscribed to the
            // event.
            if (ActionCompleted != null)
            {
                ValidationActionEventArgs args = new ValidationActionEventArgs(action);
                ActionCompleted(this, args);
            }
        }
        #endregion

    }
}

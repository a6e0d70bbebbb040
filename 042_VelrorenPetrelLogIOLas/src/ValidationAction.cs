using System;

namespace Velroren.Petrel.Log.IO.Las {
    /// <summary>
    /// Defines the base for actions to carry out during file validation.
    /// </summary>
    public abstract class ValidationAction {
        private readonly int m_ActionId;
        private readonly int m_CategoryId;
        private readonly string m_Description;
        
        /// <summary>
        /// Null until EvaluateBase runs, so callers can tell an action that has not been evaluated
        /// from one that failed.
        /// </summary>
        private Boolean? m_Status;

        /// <summary>
        /// Action constructor, expecting the required state to do its job.
        /// </summary>
        /// <param name="actionId">identifier ordering action relative to action collections</param>
        /// <param name="categoryId">associated categories like to these actions, 
        /// which may be mirrored in the Valide.Statuses property for summarization</param>
        /// <param name="description">carries a description of what &apos;this&apos; action attempts to perform evaluations of</param>
        protected ValidationAction(int actionId, int categoryId,string description) {
            // The three values are fixed at construction; only Status and the error details change
            // afterwards.
            this.m_ActionId     = actionId;
            this.m_CategoryId   = categoryId;
            this.m_Description  = description;
        }

        /// <summary>
        /// Gets the message returned when performing a validation step (e.g. if not met this could indicate why)
        /// </summary>
        public virtual string Description {
            get { return this.m_Description; }
        }

        /// <summary>
        /// Describes an numerical order in which validations were performed 
        /// (acts as a key in Validator.Action and Validator.Statuses for relational look up).
        /// </summary>
        public virtual int ActionId {
            // Used as the key when an action is stored in a group's ValidationActions dictionary,
            // so ids must be unique within one group.
            get { return this.m_ActionId; }
        }

        /// <summary>
        /// Carry&apos;s the Category the action performed validations corresponding to.
        /// </summary>
        public virtual int CategoryId {
            get { return this.m_CategoryId; }
        }

        /// <summary>
        /// Gets a value indicating whether the validation check (particular to this action) was successful.
        /// </summary>
        public virtual Boolean? Status {
            get { return this.m_Status; }
            // Only derived actions may set the result directly; EvaluateBase otherwise overwrites
            // it with the outcome of Evaluate.
            protected set { this.m_Status = value; }
        }

        /// <summary>
        /// Gets or Sets the detailed reason for a validation to fail based at a section, line or element level within a file.
        /// </summary>
        public virtual string ErrorMessage { get; protected internal set; }

        /// <summary>
        /// Gets or Sets the pseudo location or detail of a failed validation (like a section, line or element name where the fault was detected).
        /// </summary>
        public virtual string ErrorData { get; protected internal set; }

        /// <summary>
        /// Common actions to the derived derived base state upon evaluation of an action.  
        /// Individual actions still require the implemented derivation of the Evaluate method.
        /// </summary>
        protected internal void EvaluateBase() {
            // Any earlier Status is replaced, so calling this again re-runs the check rather than
            // keeping the first result.
            this.m_Status = this.Evaluate();
        }

        /// <summary>
        /// Implementable by the developer to set action evaluation requirements.
        /// </summary>
        /// <returns>An evaluation indicator which may be set by base method EvaluateBase().</returns>
        protected internal abstract Boolean Evaluate();
    }

}

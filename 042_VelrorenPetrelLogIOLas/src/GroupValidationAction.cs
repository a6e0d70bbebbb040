namespace Velroren.Petrel.Log.IO.Las {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Generic action class to accommodate group action types of validations required by an LAS File and software vendor.
    /// </summary>
    internal class GroupValidationAction : ValidationAction {
        /// <summary>
        /// Keyed by action id; adding a second action with an id already present throws, as with
        /// any Dictionary.
        /// </summary>
        private readonly Dictionary<int, ValidationAction> m_Actions;
        private readonly LasValidator m_Parent;

        public GroupValidationAction(int actionId, int CategoryId, string description,LasValidator parent) : base(actionId, CategoryId, description) {
            this.m_Parent = parent;
            this.m_Actions = new Dictionary<int, ValidationAction>();
        }

        public virtual Dictionary<int, ValidationAction> ValidationActions { get { return this.m_Actions; } }

        public LasValidator Parent { get { return this.m_Parent; } }

        /// <summary>
        /// Evaluates every action held by the group; succeeds when all of them succeed.
        /// </summary>
        /// <returns>An evaluation indicator which may be set by base method EvaluateBase().</returns>
        protected internal override Boolean Evaluate() {
            // Every child is evaluated even after one fails, so each child ends with its own
            // Status and error details for reporting.
            foreach (ValidationAction action in this.m_Actions.Values) {
                action.EvaluateBase();
            }
            // An empty group returns true, since All holds on no elements. A child left null
            // counts as a failure, as does false.
            return this.m_Actions.Values.All(action => action.Status == true);
        }
    }
}

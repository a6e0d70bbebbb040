/*
 * Holds the entity list and variable list that a chart draws from, plus a sporadic flag and a
 * changed flag. IsSame compares two instances in order, element by element, without touching
 * HasChanged. Dispose drops both lists.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class VariableEntityData : IDisposable
    {
        public IList<EntityPair> UniqueEntities { get; set; }

        public IList<ContainerVariableViewModel> UniqueVariables { get; set; }

        public bool ForceSporadic { get; set; }

        /// <summary>
        /// Set only by callers; neither IsSame nor Dispose reads or writes it.
        /// </summary>
        public bool HasChanged { set; get; }

        /// <summary>
        /// Test to see if the incoming object is the same.
        /// Will not raise the HasChanged Flag
        /// </summary>
        public bool IsSame(VariableEntityData compareTo)
        {
            // If any of the four lists is null, the result is false, even when both instances hold
            // null lists.
            if (UniqueEntities == null) return false;
            if (UniqueVariables == null) return false;
            if (compareTo?.UniqueEntities == null) return false;
            if (compareTo.UniqueVariables == null) return false;
            if (ForceSporadic != compareTo.ForceSporadic) return false;
            if (UniqueEntities.Count != compareTo.UniqueEntities.Count) return false;
            if (UniqueVariables.Count != compareTo.UniqueVariables.Count) return false;
            // Order matters: entities [A, B] compared with [B, A] fail at index 0 and return
            // false.
            for (int index = 0; index < UniqueEntities.Count; index++)
            {
                if (!Equals(UniqueEntities[index], compareTo.UniqueEntities[index])) return false;
            }
            for (int index = 0; index < UniqueVariables.Count; index++)
            {
                // Variables are compared by their ToString text, not by reference, so two distinct
                // view models with the same text count as equal.
                if (!Equals(UniqueVariables[index].ToString(), compareTo.UniqueVariables[index].ToString())) return false;
            }
            return true;
        }
        public void Dispose()
        {
            UniqueEntities = null;
            UniqueVariables = null;
        }
    }
}

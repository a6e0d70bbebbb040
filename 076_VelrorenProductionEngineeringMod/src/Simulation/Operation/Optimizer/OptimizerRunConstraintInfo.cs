/*
 * Pairs a named model item with an optimizer constraint type, and copies the item's name once at
 * construction so that Name keeps that value even if the item is renamed later.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public class OptimizerRunConstraintInfo { 
        readonly string name; 
        readonly OptimizerConstraintTypes type; 
        readonly NamedItem item; 
        /// <summary>
        /// A null item throws when its Name is read, before any field is assigned.
        /// </summary>
        public OptimizerRunConstraintInfo(NamedItem item, OptimizerConstraintTypes type) { 
            this.name = item.Name; 
            this.type = type; 
            this.item = item; 
        } 
        public string Name { 
            get { return name; } 
        } 
        public OptimizerConstraintTypes ConstraintType { 
            get { return type; } 
        } 
        public NamedItem Item { 
            get { return item; } 
        } 
    }
}

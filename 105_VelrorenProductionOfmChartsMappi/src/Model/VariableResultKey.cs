/*
 * Key made of an entity name and a variable name, both fixed at construction. Two keys are equal
 * when both names match, and the hash uses both names, so the key fits in dictionaries and sets.
 */
using System;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// 同一个属性关键字定义
    /// </summary>
    public class VariableResultKey
    {
        /// <summary>
        /// 实体名称
        /// </summary>
        public string EntityName { get; }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string VariableName { get; }
       

        /// <summary>
        /// 变量属性
        /// </summary>
        /// <param name="variableName">变量名称</param>
        /// <param name="entityName">实体名称</param>
        public VariableResultKey(string variableName,string entityName)
        {
            // The constructor takes the variable name first, the reverse of the property order.
            EntityName = entityName;
            VariableName = variableName;
        }

        protected bool Equals(VariableResultKey other)
        {
            return string.Equals(EntityName, other.EntityName) && string.Equals(VariableName, other.VariableName);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type comparison means an instance of a derived type never equals a base
            // instance.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((VariableResultKey)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Null names hash as 0; unchecked lets the multiply by 397 wrap instead of
                // throwing on overflow.
                return ((EntityName?.GetHashCode() ?? 0) * 397) ^ (VariableName?.GetHashCode() ?? 0);
            }
        }
    }
}

using System;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// When the condition holds for the source, reads a value from the source and applies it to the
    /// target, returning the result; otherwise returns the target unchanged.
    /// </summary>
    public class ConditionalTransform<SourceType, TargetType, ValueType> : IConditionalTransform<SourceType, TargetType>
    {
        private readonly Func<SourceType, bool> condition;
        private readonly Func<SourceType, ValueType> getValue;
        private readonly Func<TargetType, ValueType, TargetType> apply;

        public ConditionalTransform(Func<SourceType, bool> condition, Func<SourceType, ValueType> getValue, Func<TargetType, ValueType, TargetType> apply)
        {
            this.condition = condition;
            this.getValue = getValue;
            this.apply = apply;
        }

        public TargetType Execute(SourceType source, TargetType target)
        {
            return condition(source) ? apply(target, getValue(source)) : target;
        }
    }
}

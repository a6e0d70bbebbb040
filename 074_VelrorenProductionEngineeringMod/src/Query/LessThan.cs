/*
 * Operator node pairing a property name with a value under the "<" symbol, which
 * PredicateEvaluator resolves to the Less comparison.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    internal class LessThan : Operator
    {
        public LessThan(string name, object value)
            : base(name, "<", value)
        { }

        internal override Operator Create(string name, object value)
        {
            return new LessThan(name, value);
        }
        /// <summary>
        /// Value is passed as the same reference; PredicateTransformer then replaces Name and Value
        /// on this copy only.
        /// </summary>
        public override object Clone()
        {
            return new LessThan(Name.Clone() as string, Value);
        }
    }
}

/*
 * Rewrites a lambda so it takes a parameter of a derived type in place of its base type, which
 * lets one predicate be reused on a more specific entity type.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public class ExpressionModifier : ExpressionVisitor
    {
        private readonly Expression _original;
        private readonly Expression _new;

        /// <summary>
        /// The visitor swaps every occurrence of the original node for the new one. Matching is by
        /// reference.
        /// </summary>
        public ExpressionModifier(Expression original, Expression @new)
        {
            _original = original;
            _new = @new;
        }

        /// <summary>
        /// Example: the predicate p =&gt; p.Name == "X" typed on IImplESPPump becomes the same body
        /// typed on ESPPump. The member accesses keep the interface properties, and those still
        /// resolve on the derived parameter. A T2 that does not derive from T1 throws
        /// NotSupportedException.
        /// </summary>
        public static Expression<Func<T2, T3>> ModifyInputType<T1, T2, T3>(Expression<Func<T1, T3>> expression)
        {
            var commonParamType = typeof(T1);
            var commonParam = typeof(T2);

            if (!commonParamType.IsAssignableFrom(commonParam))
            {
                throw new NotSupportedException( $"{commonParamType.Name} is not compatible with {commonParam.Name}");
            }

            var oldParam = expression.Parameters.Single();
            // The parameter keeps the old name so the rewritten lambda reads the same.
            var newParam = Expression.Parameter(commonParam, oldParam.Name);
            var modifier = new ExpressionModifier(oldParam, newParam);
            var body = modifier.Visit(expression.Body);

            return Expression.Lambda(body, newParam) as Expression<Func<T2, T3>>;
        }

        public override Expression Visit(Expression node)
        {
            // Returning the replacement here stops the visit from descending into the parameter
            // node itself.
            if (node == _original)
            {
                return _new;
            }

            return base.Visit(node);
        }
    }
}

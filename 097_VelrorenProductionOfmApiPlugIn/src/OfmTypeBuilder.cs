/*
 * Turns a property-selector lambda into an OfmTypeProperty<TV> named after the selected member,
 * registers it with AddMember and returns it for chaining.
 */
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public sealed class OfmTypeBuilder<T> : OfmTypeBuilder where T : IOfmTypeSource
    {
        public OfmTypeProperty<TV> AddProperty<TV>(Expression<Func<T, TV>> expression, string displayName = null, MayBeEnabledDelegate mayBeEnabledDelegate = null)
        {
            // Only a direct member access such as x => x.Height passes; x => x.Height + 1 throws.
            var member = expression.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("'" + expression + "': is not a valid expression for this method");
            }

            var property = new OfmTypeProperty<TV>(member.Member.Name, displayName ?? member.Member.Name, mayBeEnabledDelegate, typeof(T));

            AddMember(property.Name, property);
            return property;
        }
    }
}

// Written for this build: the first commit's map layers name their changed properties through this
// helper but no part holds it.
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Ofm.Charts.Mapping
{
    /// <summary>The name of a property of T, taken from an expression that reads it.</summary>
    public static class OfmProperty<T>
    {
        public static string NameOf<TValue>(Expression<Func<T, TValue>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}

using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The name of a property of a type, read from a lambda such as x => x.Type.</summary>
    public static class PropertyExtension
    {
        public static string GetPropertyName<T>(Expression<Func<T, object>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}

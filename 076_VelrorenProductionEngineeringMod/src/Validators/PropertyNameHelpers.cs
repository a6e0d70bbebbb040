// Written for the build: the validators name a property through a lambda under several names that
// no part declares (NameOf.PropertyGet, CurrentProperty.Name, ReflectionExtensions.GetPropertyName,
// ModelItem.Property and GetPropertyName on the lambda); each gives the member's name, as the
// infrastructure's Expressions.GetPropertyName does.
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Linq.Expressions;
    using Velroren.Production.Engineering.Model.Infrastructure;

    internal static class NameOf
    {
        public static string PropertyGet(Expression<Func<object>> property) => Expressions.GetPropertyName(property);
    }

    internal static class CurrentProperty
    {
        public static string Name<T>(Expression<Func<T, object>> property) => MemberName(property.Body);

        internal static string MemberName(Expression body)
        {
            // A value-typed member is wrapped in a conversion node.
            var member = body as MemberExpression ?? (MemberExpression)((UnaryExpression)body).Operand;
            return member.Member.Name;
        }
    }

    internal static class ReflectionExtensions
    {
        public static string GetPropertyName<TSource, TProperty>(Expression<Func<TSource, TProperty>> property) => Expressions.GetPropertyName(property);

        public static string GetPropertyName(this Expression<Func<object>> property) => Expressions.GetPropertyName(property);
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Linq.Expressions;

    public partial class ModelItem
    {
        internal static string Property<T>(Expression<Func<T, object>> property) => Validators.CurrentProperty.MemberName(property.Body);
    }
}

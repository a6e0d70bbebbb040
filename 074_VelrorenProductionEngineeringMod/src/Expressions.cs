/*
 * Reads a member's name from a lambda expression tree.
 */
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	static public class Expressions
	{
		static public string GetPropertyName(Expression<Func<object>> exp)
		{
			var body = exp.Body as MemberExpression;

			if (body == null)
			{
				var ubody = (UnaryExpression)exp.Body;
				body = (MemberExpression)ubody.Operand;
			}

			return body.Member.Name;
		}

		public static string GetPropertyName<TSource, TProperty>(Expression<Func<TSource, TProperty>> propertyLambda)
		{
			var propertyInfo = ((MemberExpression)propertyLambda.Body);

			return propertyInfo.Member.Name;
		}

	}
}

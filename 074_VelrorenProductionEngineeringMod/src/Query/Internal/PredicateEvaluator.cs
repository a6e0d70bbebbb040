using System;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Query.Internal;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal
{
    /// <summary>
    /// This class converts a predicate from a fancy graphical format, that is
    /// used internally and done with inheritance, to a partial language of
    /// recursive lambda expressions that are baked into the system in a clean
    /// way and provide a very generically understandable way of evaluating a
    /// predicate with.
    /// </summary>
    internal class PredicateEvaluator
    {
        #region Fields

        readonly private Type type_;

        #endregion

        #region Construction
        /// <summary>
        /// Creates a lambda predicate evaluation IUnaryPredicate object from an
        /// existing predicate and a targeted facade type.
        /// </summary>
        /// <param name="predicate">the predicate to evaluate</param>
        /// <param name="facadeType">the type to evaluate off of</param>
        /// <returns>the lambda expression tree that will evaluate the given predicate</returns>
        internal static IUnaryPredicate Create(Predicate predicate, Type facadeType)
        {
            // Each call builds a fresh evaluator bound to one facade type, and every operator in
            // the tree resolves its property against that type.
            PredicateEvaluator evaluator = new PredicateEvaluator(facadeType);
            return evaluator.Parse(predicate);
        }

        private PredicateEvaluator(Type type)
        {
            type_ = type;
        }

		#endregion

		#region Parsing functions

		/// <summary>
		/// Each node becomes an evaluator of the same kind: unary, binary, operator or tautology.
		/// Any other Predicate subclass throws ArgumentException.
		/// </summary>
		private IUnaryPredicate Parse(Predicate predicate)
        {
            UnaryPredicate up = predicate as UnaryPredicate;
            if (up != null)
                return ParseUnary(up);

            BinaryPredicate bp = predicate as BinaryPredicate;
            if (bp != null)
                return ParseBinary(bp);

            Operator op = predicate as Operator;
            if (op != null)
                return ParseOperator(op, type_);

            Tautology t = predicate as Tautology;
            if (t != null)
                return new TautologyUnaryPredicate();

            throw new ArgumentException(ResourceStrings.UnknownPredicateType);
        }

        private IUnaryPredicate ParseUnary(UnaryPredicate predicate)
        {
            IUnaryPredicate subject = Parse(predicate.Subject);
            Type type = FindType(predicate.Symbol);
            // The type found for the symbol must have a constructor that takes one
            // IUnaryPredicate. A binary symbol here fails inside Activator.
            return (IUnaryPredicate)Activator.CreateInstance(type, subject);
        }

        private IUnaryPredicate ParseBinary(BinaryPredicate predicate)
        {
            IUnaryPredicate left = Parse(predicate.LeftHandSide);
            IUnaryPredicate right = Parse(predicate.RightHandSide);
            Type type = FindType(predicate.Symbol);
            // The type found for the symbol must have a constructor that takes two IUnaryPredicate
            // arguments.
            return (IUnaryPredicate)Activator.CreateInstance(type, left, right);
        }

        private static IUnaryPredicate ParseOperator(Operator predicate, Type type)
        {
            Type t = FindType(predicate.Symbol);
            // Comparison types are created through their parameterless constructors.
            IBinaryPredicate binaryPredicate = (IBinaryPredicate)Activator.CreateInstance(t);
            // Binder2nd fixes the operator's value as the second argument. For Age < 30, the test
            // becomes Less.Eval(age, 30), so the property value is always x.
            IUnaryFunction op = new Binder2nd(binaryPredicate, predicate.Value);

            // TypeUtilities is used so that properties declared on inherited interfaces are also
            // found when the type is an interface.
            global::System.Reflection.PropertyInfo propertyInfo = TypeUtilities.GetProperty(type, predicate.Name);

            if (propertyInfo == null)
            {
                string msg = String.Format(CultureInfo.InvariantCulture, ResourceStrings.InvalidProperty, predicate.Name, type);
                throw new QueryException(msg);
            }

            // The property is read first and the bound comparison is applied to its value. An
            // object with Age 25 gives Less.Eval(25, 30), which is true.
            IUnaryFunction opFacade = new UnaryCompose(op, new ProjectProperty(propertyInfo));
            IUnaryPredicate expression = new ConvertUnaryFunctionToPredicate(opFacade);

            return expression;
        }

        #endregion

        private static Type FindType(String symbol)
        {
            switch (symbol)
            {
                case "!":
                    return typeof(LogicalNot);
                case "&&":
                    return typeof(LogicalAnd);
                case "||":
                    return typeof(LogicalOr);
                case "==":
                    return typeof(EqualTo);
                case "!=":
                    return typeof(NotEqualTo);
                case "<":
                    return typeof(Less);
                case "<=":
                    return typeof(LessEqual);
                case ">":
                    return typeof(Greater);
                case ">=":
                    return typeof(GreaterEqual);
                default:
                    // Only the nine symbols listed above are supported. Any other symbol throws
                    // ArgumentException.
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, ResourceStrings.SymbolNotSupported, symbol));
            }
        }
    }
}

using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
    /// <summary>
    /// The abstract class that has all the function logic backed into it.
    /// </summary>
    abstract class UnaryPredicateBase : IUnaryPredicate
    {
        #region Methods

        /// <summary>
        /// This method is what allows a unary predicate to be treated basically as
        /// a unary function (i.e. a function with its return type being objects we
        /// can binary predicate).
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        object IUnaryFunction.Eval(object x)
        {
            // The bool result is boxed, so a predicate can stand wherever a unary function is
            // expected.
            return Eval(x);
        }

        #endregion

        #region IUnaryPredicate Members

        /// <summary>
        /// This method evaluates this unary predicate.
        /// </summary>
        /// <param name="x">the argument</param>
        /// <returns>the result</returns>
        public abstract bool Eval(object x);

        #endregion
    }

    /// <summary>
    /// The abstract class that has all the function logic backed into it.
    /// </summary>
    abstract class BinaryPredicateBase : IBinaryPredicate
    {
        #region Methods

        /// <summary>
        /// This method is what allows a binary predicate to be treated basically as
        /// a binary function (i.e. a function with its return type being objects we
        /// can binary predicate).
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        object IBinaryFunction.Eval(object x, object y)
        {
            // The bool result is boxed, so a predicate can stand wherever a binary function is
            // expected.
            return Eval(x, y);
        }

        #endregion

        #region IBinaryPredicate Members

        /// <summary>
        /// This method evaluates this binary predicate.
        /// </summary>
        /// <param name="x">the first argument</param>
        /// <param name="y">the second argument</param>
        /// <returns>the result</returns>
        public abstract bool Eval(object x, object y);

        #endregion
    }

    /// <summary>
    /// This class evaluates the equals predicate.
    /// </summary>
    sealed class EqualTo : BinaryPredicateBase
    {
        #region Methods

        public override bool Eval(object x, object y)
        {
            // Two nulls count as equal. Otherwise, Equals decides, so boxed values of different
            // types, such as 5 and 5L, are not equal.
            if((x == null) && (y == null))
                return true;
            else if(x == null)
                return y.Equals(x);
            else
                return x.Equals(y);
        }

        #endregion
    }
    /// <summary>
    /// This class evaluates the not-equals predicate.
    /// </summary>
    sealed class NotEqualTo : BinaryPredicateBase
    {
        #region Methods

        public override bool Eval(object x, object y)
        {
            // Two nulls count as equal, so this returns false. Otherwise, it is the negation of
            // Equals.
            if((x == null) && (y == null))
                return false;
            else if(x == null)
                return !y.Equals(x);
            else
                return !x.Equals(y);
        }

        #endregion
    }

    /// <summary>
    /// This class evaluates the Greater predicate
    /// </summary>
    sealed class Greater : BinaryPredicateBase
    {
        #region Methods

        public override bool Eval(Object x, Object y)
        {
            //Greater than operator doesnot support null values
            if( (x == null) && (y != null))
                return false;

            // A null x with a null y falls through to here and gives false. A non-null x that is
            // not IComparable throws InvalidCastException, and CompareTo may throw when the types
            // differ.
            IComparable comparable = (IComparable)x;
            return ((comparable != null) && (comparable.CompareTo(y) > 0));
        }

        #endregion
    }

    /// <summary>
    /// This class evaluates the GreaterEqual predicate
    /// </summary>
    sealed class GreaterEqual : BinaryPredicateBase
    {
        #region Methods

        public override bool Eval(Object x, Object y)
        {
            //Greater than or equals operator doesnot support null values
            if( (x == null) && (y != null))
                return false;

            // A null x with a null y falls through to here and gives false. A non-null x that is
            // not IComparable throws InvalidCastException.
            IComparable comparable = (IComparable)x;
            return ((comparable != null) && (comparable.CompareTo(y) >= 0));
        }

        #endregion
    }

    /// <summary>
    /// This class evaluates the Less predicate
    /// </summary>
    class Less : BinaryPredicateBase
    {
        #region Methods

        public override bool Eval(Object x, Object y)
        {
            //Less than operator doesnot support null values
            if( (x == null) && (y != null))
                return false;

            // A null x with a null y falls through to here and gives false. A non-null x that is
            // not IComparable throws InvalidCastException.
            IComparable comparable = (IComparable)x;
            return ((comparable != null) && (comparable.CompareTo(y) < 0));
        }

        #endregion
    }

    /// <summary>
    /// This class evaluates the LessEqual predicate 
    /// </summary>
    class LessEqual : BinaryPredicateBase
    {
        #region Methods

        public override bool Eval(Object x, Object y)
        {
            //Less than or Equals operator doesnot support null values
            if( (x == null) && (y != null))
                return false;

            // A null x with a null y falls through to here and gives false, so even two nulls are
            // not less-or-equal. A non-null x that is not IComparable throws InvalidCastException.
            IComparable comparable = (IComparable)x;
            return ((comparable != null) && (comparable.CompareTo(y) <= 0));
        }

        #endregion
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    using global::System;
    using global::System.Globalization;

    /// <summary>
    /// A condition on domain objects that the query service filters by.
    /// </summary>
    public interface IPredicate
    {
    }

    /// <summary>
    /// The base of the predicate trees (operators on one property, unary and binary logical nodes);
    /// the query service renames their properties for the back end and evaluates them on objects.
    /// </summary>
    public abstract class Predicate : IPredicate, ICloneable
    {
        /// <summary>A predicate that holds for every object.</summary>
        public static Predicate AlwaysTrue
        {
            get { return new Tautology(); }
        }

        public abstract object Clone();
    }

    /// <summary>A logical node over one predicate, such as "!".</summary>
    public abstract class UnaryPredicate : Predicate
    {
        protected UnaryPredicate(Predicate subject, string symbol)
        {
            Subject = subject;
            Symbol = symbol;
        }

        public Predicate Subject { get; set; }

        public string Symbol { get; }

        internal abstract UnaryPredicate Create(Predicate subject);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}({1})", Symbol, Subject);
        }
    }

    /// <summary>A logical node over two predicates, such as "&amp;&amp;".</summary>
    public abstract class BinaryPredicate : Predicate
    {
        protected BinaryPredicate(Predicate left, string symbol, Predicate right)
        {
            LeftHandSide = left;
            Symbol = symbol;
            RightHandSide = right;
        }

        public Predicate LeftHandSide { get; set; }

        public Predicate RightHandSide { get; set; }

        public string Symbol { get; }

        internal abstract BinaryPredicate Create(Predicate left, Predicate right);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0} {1} {2})", LeftHandSide, Symbol, RightHandSide);
        }
    }

    /// <summary>A comparison of one property with a value, such as "Age &lt; 30".</summary>
    public abstract class Operator : Predicate
    {
        protected Operator(string name, string symbol, object value)
        {
            Name = name;
            Symbol = symbol;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public string Symbol { get; }

        internal abstract Operator Create(string name, object value);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", Name, Symbol, Value);
        }
    }
}

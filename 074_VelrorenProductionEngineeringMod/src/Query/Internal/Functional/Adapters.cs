namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
    using global::System.Reflection;

    /// <summary>The base of "&amp;&amp;" and "||": holds the two sides.</summary>
    internal abstract class LogicalOperationBase : UnaryPredicateBase
    {
        protected readonly IUnaryPredicate left_;
        protected readonly IUnaryPredicate right_;

        protected LogicalOperationBase(IUnaryPredicate left, IUnaryPredicate right)
        {
            left_ = left;
            right_ = right;
        }
    }

    internal sealed class LogicalNot : UnaryPredicateBase
    {
        private readonly IUnaryPredicate subject_;

        public LogicalNot(IUnaryPredicate subject)
        {
            subject_ = subject;
        }

        public override bool Eval(object x)
        {
            return !subject_.Eval(x);
        }
    }

    internal sealed class TautologyUnaryPredicate : UnaryPredicateBase
    {
        public override bool Eval(object x)
        {
            return true;
        }
    }

    /// <summary>Fixes the second argument of a binary function: f(x) = g(x, value).</summary>
    internal sealed class Binder2nd : IUnaryFunction
    {
        private readonly IBinaryFunction function_;
        private readonly object value_;

        public Binder2nd(IBinaryFunction function, object value)
        {
            function_ = function;
            value_ = value;
        }

        public object Eval(object x)
        {
            return function_.Eval(x, value_);
        }
    }

    /// <summary>f(g(x)).</summary>
    internal sealed class UnaryCompose : IUnaryFunction
    {
        private readonly IUnaryFunction outer_;
        private readonly IUnaryFunction inner_;

        public UnaryCompose(IUnaryFunction outer, IUnaryFunction inner)
        {
            outer_ = outer;
            inner_ = inner;
        }

        public object Eval(object x)
        {
            return outer_.Eval(inner_.Eval(x));
        }
    }

    /// <summary>Reads a property of the object.</summary>
    internal sealed class ProjectProperty : IUnaryFunction
    {
        private readonly PropertyInfo property_;

        public ProjectProperty(PropertyInfo property)
        {
            property_ = property;
        }

        public object Eval(object x)
        {
            return property_.GetValue(x, null);
        }
    }

    internal sealed class ConvertUnaryFunctionToPredicate : UnaryPredicateBase
    {
        private readonly IUnaryFunction function_;

        public ConvertUnaryFunctionToPredicate(IUnaryFunction function)
        {
            function_ = function;
        }

        public override bool Eval(object x)
        {
            return (bool)function_.Eval(x);
        }
    }
}

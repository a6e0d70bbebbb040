using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Lets handlers test individual properties through a lambda such as () =&gt; x.Prop, so
    /// property names stay checked by the compiler.
    /// </summary>
    public interface IImplESPDesignOperationEventArgs
    {
        /// <summary>
        /// Determines whether the property in the expression has changed value or not.
        /// </summary>
        /// <param name="propertyExpression">The property expression.</param>
        bool HasPropertyChanged(Expression<Func<object>> propertyExpression);
    }
}

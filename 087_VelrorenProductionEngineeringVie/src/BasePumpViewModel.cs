using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The property editor of a pump-like item (generic pump, compressor, expander): the pump's properties by name.</summary>
    public abstract class BasePumpViewModel<T> : DomainObjectPropertyBagViewModel<T> where T : Pump
    {
        protected BasePumpViewModel(T model)
            : base(model)
        {
        }
    }
}

/*
 * T is covariant (out), so a getter of Derived can serve as a getter of Base.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IDomainObjectGetter<out T> where T: class {
        T Get();
    }
}

/*
 * Wraps one settable boolean Value as an option.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBoolOption
    {
        bool Value { get; set; }
    }
}

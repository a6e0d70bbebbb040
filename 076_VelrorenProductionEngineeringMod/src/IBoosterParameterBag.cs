/*
 * Declares one settable MultiphaseBooster reference named Booster.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBoosterParameterBag
    {
        MultiphaseBooster Booster { get; set; }
    }
}

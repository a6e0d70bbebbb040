/*
 * Declares a single settable CheckValveOptions value for the valve setting.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICheckValve
    {
        CheckValveOptions CheckValveSetting { get; set; }
    }
}

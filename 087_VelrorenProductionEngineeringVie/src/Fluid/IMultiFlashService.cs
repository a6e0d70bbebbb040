/*
 * A single Run method that takes an argument string and returns a string.
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    public interface IMultiFlashService
    {
        string Run(string arguments);
    }
}

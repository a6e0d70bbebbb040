/*
 * Declares a behavior that is switched on by Activate and off by Deactivate.
 */
namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IBehavior
    {
        void Activate();

        void Deactivate();
    }
}

/*
 * Binds a translator to one interaction; the parameter is contravariant, so a translator for a
 * base interaction type fits a derived one.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IEventTranslator<in T> where T : IInteraction
    {
        void Install(T interaction);
    }
}

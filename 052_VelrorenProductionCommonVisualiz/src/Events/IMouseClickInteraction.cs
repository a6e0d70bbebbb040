/*
 * A disposable click interaction: Start takes the button event that begins the click, and Commit
 * takes the event that ends it.
 */
using System;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IMouseClickInteraction : IInteraction, IDisposable
    {
        void Start(IMouseButtonEventInfo startInfo);
        void Commit(IMouseButtonEventInfo finishInfo);
    }
}

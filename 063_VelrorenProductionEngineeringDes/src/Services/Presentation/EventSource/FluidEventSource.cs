namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Queues the fluids of a kind that the model uses as they are added, removed and changed;
    /// fluid templates are left out (missing from every part).
    /// </summary>
    internal class FluidEventSource<T> :
        GenericEventSource<T> where T : Fluid
    {
        public FluidEventSource(
            IPresentationQueue eventSink,
            IEnumerable<T> items) :
            base(
            eventSink,
            items,
            x => !x.IsTemplate && !x.IsBuiltinTemplate)
        {
        }
    }
}

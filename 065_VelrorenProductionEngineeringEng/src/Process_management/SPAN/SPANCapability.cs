/*
 * Sends a SPAN request message over a message connection and wraps the typed response in a
 * SPANResult. The cancellation token is passed through to the base class's Calculate.
 * RequestQueueName supplies the queue name "span" to the base class.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    using System.Threading;
    using Velroren.Production.EngineService.SPAN;

    internal class SPANCapability : BaseCapability, ISPANCapability
    {
        private const string spanRequestQueue = "span";

        public SPANCapability(IMessageConnection connection)
            : base(connection)
        {
        }

        public ISPANResult SPAN(SPANRequestMessage spanMessage, CancellationToken cancellationToken)
        {
            var rawResult = Calculate<SPANResponseMessage, SPANRequestMessage>(spanMessage, cancellationToken);
            return new SPANResult(rawResult);
        }

        protected override string RequestQueueName
        {
            get { return spanRequestQueue; }
        }
    }
}

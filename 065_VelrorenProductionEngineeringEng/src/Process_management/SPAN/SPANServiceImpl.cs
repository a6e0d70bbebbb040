/*
 * Thin ISPANService facade that forwards Calculate and Terminate to the SPAN service actor and
 * returns its tasks unchanged; it exposes no initialization step.
 */
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    internal class SPANServiceImpl : ISPANService
    {
        private readonly ISPANServiceActor _spanServiceActor;

        public SPANServiceImpl(ISPANServiceActor spanServiceActor)
        {
            _spanServiceActor = spanServiceActor;
        }

        /// <summary>
        /// Implemented explicitly, so it can be called only through an ISPANService reference.
        /// </summary>
        Task<ISPANResult> ISPANService.Calculate(Velroren.Production.EngineService.SPAN.SPANRequestMessage requestMessage)
        {
            return _spanServiceActor.Calculate(requestMessage);
        }

        Task ISPANService.Terminate()
        {
            return _spanServiceActor.Terminate();
        }
    }
}

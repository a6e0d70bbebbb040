/*
 * Lets the ESP design run only when the validator says a pump can be selected, and does nothing
 * with the finished result, so the result sink is left untouched.
 */
namespace Velroren.Production.Engineering.ESPDesign
{
    using Model.StandardDomain;
    using Model.StandardDomain.Simulation.MemoryResidentEngine;
    using Model.StandardDomain.Validators;

    internal class PreESPPTSubOperationService : BaseESPDesignSubOperationService
    {
        #region BaseESPDesignSubOperationService

        public override bool Validate(ESPDesignOperation operation)
        {
            return ESPDesignValidator.CanSelectPump(operation);
        }

        public override void ProcessResult(ESPDesignResult result, IImplESPDesignResultSink resultSink)
        {
            // Nothing to do here.
        }

        #endregion
    }
}

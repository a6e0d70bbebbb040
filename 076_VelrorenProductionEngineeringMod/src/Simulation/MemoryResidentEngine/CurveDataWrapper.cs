/*
 * Adapts a CurveData instance to the IImplCurveData interface by forwarding every member, with its
 * arguments in the same order, straight to the wrapped object and returning its result unchanged.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    public class CurveDataWrapper : IImplCurveData
    {
        /// <summary>
        /// The constructor does no null check, so a null CurveData only fails with a
        /// NullReferenceException when a member is first used.
        /// </summary>
        private readonly CurveData _curveData;

        public CurveDataWrapper(CurveData curveData)
        {
            _curveData = curveData;
        }

        #region Implementation of ICurveData

        public double Efficiency
        {
            get
            {
                return _curveData.Efficiency;
            }
        }

        public double GetOperationRate(double operatingSpeed, double catalogSpeed, double flowrateFactor)
        {
            return _curveData.GetOperationRate(operatingSpeed, catalogSpeed, flowrateFactor);
        }

        /// <summary>
        /// Stage and speed arguments pass through unchanged, so any scaling by operating versus
        /// catalog values happens inside CurveData, not here.
        /// </summary>
        public double GetOperationHead(double operatingSpeed, double catalogSpeed, double workingStages, double catalogStages, double headFactor)
        {
            return _curveData.GetOperationHead(operatingSpeed, catalogSpeed, workingStages, catalogStages,  headFactor);
        }

        public double GetOperationPower(double operatingSpeed, double catalogSpeed, double workingStages, double catalogStages, double powerFactor)
        {
            return _curveData.GetOperationPower(operatingSpeed, catalogSpeed, workingStages, catalogStages, powerFactor);
        }

        public double GetOperationEfficiency(double power, double head, double rate)
        {
            return _curveData.GetOperationEfficiency(power, head, rate);
        }

        #endregion
    }
}

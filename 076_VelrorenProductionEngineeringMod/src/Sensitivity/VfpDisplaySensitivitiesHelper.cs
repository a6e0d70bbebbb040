using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.Model.StandardDomain.Sensitivity
{
    /// <summary>
    /// The sensitivity variables a VFP tables operation offers: those of the equipment on its branch,
    /// from the producer (a well's outlet equipment for an injector) to the branch terminator, with
    /// the inflow and gas lift sensitivities, as for the other single branch operations.
    /// </summary>
    internal static class VfpDisplaySensitivitiesHelper
    {
        internal static IStrictOption<IEnumerable<SensitivityVariableDisplay>> VfpTablesSensVars(IOperation operation, IStatus status)
        {
            var vfpOperation = operation as VFPTablesOperation;
            if (vfpOperation?.Producer == null)
                return StrictOption.None<IEnumerable<SensitivityVariableDisplay>>();

            var wellHead = vfpOperation.Producer as WellHead;
            bool isInjection = wellHead != null && wellHead.IsInjection;
            Equipment producer = isInjection ? wellHead.WellOutletEquipment : vfpOperation.Producer;
            Equipment terminator = isInjection ? vfpOperation.Producer : vfpOperation.BranchTerminator;
            var nodes = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(vfpOperation, vfpOperation.Model.Networks[0], SensitivityVariableType.varInflow, producer, terminator, false,
                new[] { vfpOperation.InflowSystemSensitivity, vfpOperation.GasliftSensitivity });

            var sensList = new List<SensitivityVariableDisplay>();
            foreach (var item in nodes)
                sensList.AddRange(DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(item, SensitivityVariableType.varSensitivity, vfpOperation.Model, vfpOperation));
            return StrictOption.Some((IEnumerable<SensitivityVariableDisplay>)sensList);
        }
    }
}

/*
 * Holds a settable calibration result row and raises Changed through a standard EventHandler; when
 * it fires is left to implementers.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using System;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public interface IModelCalibrationPublishToModel
    {
        IModelCalibrationResultRowModel ResultRowModel { get; set; }
        event EventHandler Changed;
    }
}

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Reservoir;
using Velroren.Production.Engineering.Operation.PressureCalcsData;
using Velroren.Production.Engineering.Operation.Reservoir;
using Velroren.Production.Engineering.OperationsCommon.SystemParameters;
using Velroren.Production.Engineering.Simulation.DataTypes;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class FetkovitchCompletionCalibrationParameter : CompletionCalibrationParameter<FetkovitchEquationModel>
  {
    public FetkovitchCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public FetkovitchCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.FetkovitchEquation;

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case CompletionCalibrationParameter<FetkovitchEquationModel>.CalibrateIPRAofonequation:
          return "AbsoluteOpenFlowPotential";
        case CompletionCalibrationParameter<FetkovitchEquationModel>.CalibrateIPRNoneequation:
          return "NExponent";
        default:
          return string.Empty;
      }
    }

    protected override double InitialValueFromCompletionModel
    {
      get
      {
        switch (this._propertyKeyConstant)
        {
          case CompletionCalibrationParameter<FetkovitchEquationModel>.CalibrateIPRAofonequation:
            return this.CompletionModel().AbsoluteOpenFlowPotential;
          case CompletionCalibrationParameter<FetkovitchEquationModel>.CalibrateIPRNoneequation:
            return this.CompletionModel().NExponent;
          default:
            return double.NaN;
        }
      }
    }

    public override object Clone()
    {
      return (object) new FetkovitchCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Reservoir;
using Velroren.Production.Engineering.Operation.PressureCalcsData;
using Velroren.Production.Engineering.Operation.Reservoir;
using Velroren.Production.Engineering.OperationsCommon.SystemParameters;
using Velroren.Production.Engineering.Simulation.DataTypes;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class VogelCompletionCalibrationParameter : CompletionCalibrationParameter<VogelModel>
  {
    public VogelCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public VogelCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.VogelEquation;

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case CompletionCalibrationParameter<VogelModel>.CalibrateIPRAVogel:
          return "AbsoluteOpenFlowPotential";
        case CompletionCalibrationParameter<VogelModel>.CalibrateIPRCCoefficient:
          return CompletionCalibrationParameter<VogelModel>.CalibrateIPRCCoefficient;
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
          case CompletionCalibrationParameter<VogelModel>.CalibrateIPRAVogel:
            return this.CompletionModel().AbsoluteOpenFlowPotential;
          case CompletionCalibrationParameter<VogelModel>.CalibrateIPRCCoefficient:
            return this.CompletionModel().VogelCoefficient;
          default:
            return double.NaN;
        }
      }
    }

    public override object Clone()
    {
      return (object) new VogelCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}

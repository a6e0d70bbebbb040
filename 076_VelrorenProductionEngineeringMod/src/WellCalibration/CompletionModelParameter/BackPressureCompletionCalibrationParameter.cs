/*
 * Exposes the C constant and n slope of a back-pressure inflow equation as calibration parameters,
 * for perforations using the back-pressure model. Values written through Assign arrive in field
 * units and are stored on the model in SI units. Because the unit conversion of C depends on n,
 * changing n also rewrites C inside the same transaction. Reads come live from the completion
 * model on each access.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
    public class BackPressureCompletionCalibrationParameter : CompletionCalibrationParameter<BackPressureCompletionModel>, IBackPressureConversion
    {
        public BackPressureCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant) : base(operation, propertyKeyConstant)
        {
        }

        public BackPressureCompletionCalibrationParameter(Perforation perforation) : base(perforation)
        { }

        protected override bool IsValidIPRModel
        {
            get
            {
                return Perforation.GetIPRModelType() == IPRModelType.BackPressureEquation;
            }
        }

        /// <summary>
        /// Keys other than ConstantC and SlopeN are ignored, and the model is left unchanged.
        /// </summary>
        public override void Assign(double value, string propertyKey)
        {
            var backPressureModel = CompletionModel();
            switch (propertyKey)
            {
                case nameof(BackPressureCompletionModel.ConstantC):
                    TransactionHelper.InsideTransaction(backPressureModel, _ =>
                    {
                        // The incoming C is in field units and is converted to SI using the
                        // current slope, so n must already be set before C is calibrated.
                        backPressureModel.ConstantC = CalculateBackPressureConstantC(value, backPressureModel.SlopeN);
                    });
                    break;
                case nameof(BackPressureCompletionModel.SlopeN):
                    {
                        // The stored SI constant is first turned back into field units with the
                        // old n. It is then converted to SI again with the new n, so the
                        // field-unit C is kept while n changes.
                        var constantC = EngineHelper.GetBackPressureConstantFromSiToFieldUnit(backPressureModel.ConstantC, backPressureModel.SlopeN);
                        var newConstantC = EngineHelper.GetBackPressureConstantFromFieldToSiUnit(constantC, value);

                        // Both properties change under one locked transaction, so the model never
                        // holds the new n with a C converted for the old one.
                        using (var transaction = NuDataManager.NewTransaction())
                        {
                            transaction.Lock(backPressureModel);
                            backPressureModel.SlopeN = value;
                            backPressureModel.ConstantC = newConstantC;
                            transaction.Commit();
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Wraps the field-to-SI conversion of C for a given slope.
        /// </summary>
        private double CalculateBackPressureConstantC(double newConstantC, double slopeN)
        {
            return EngineHelper.GetBackPressureConstantFromFieldToSiUnit(newConstantC, slopeN);
        }

        /// <summary>
        /// Each key maps to a property of the same name; unsupported keys return an empty string.
        /// </summary>
        protected override string PropertyName(string parameterKey)
        {
            switch (parameterKey)
            {
                case nameof(BackPressureCompletionModel.ConstantC):
                    return nameof(BackPressureCompletionModel.ConstantC);
                case nameof(BackPressureCompletionModel.SlopeN):
                    return nameof(BackPressureCompletionModel.SlopeN);
                default:
                    return string.Empty;
            }
        }

        protected override double InitialValueFromCompletionModel
        {
            get
            {
                // Returns the values as stored on the model, through the live properties below;
                // unsupported keys give NaN.
                switch (_propertyKeyConstant)
                {
                    case nameof(BackPressureCompletionModel.ConstantC):
                        return ConstantC;
                    case nameof(BackPressureCompletionModel.SlopeN):
                        return SlopeN;
                    default:
                        return double.NaN;
                }
            }
        }

        public override object Clone()
        {
            return new BackPressureCompletionCalibrationParameter(_operation, _propertyKeyConstant);
        }

        /// <summary>
        /// Each access calls CompletionModel() again, so these always reflect the model's current
        /// state.
        /// </summary>
        public double ConstantC => CompletionModel().ConstantC;
        public double SlopeN => CompletionModel().SlopeN;
    }
}

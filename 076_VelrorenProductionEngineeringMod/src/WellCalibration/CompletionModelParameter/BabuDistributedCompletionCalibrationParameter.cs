/*
 * Exposes calibration parameters for the Babu-Odeh pseudo-steady-state inflow model on distributed
 * completions. It is usable only when the perforation uses that model and is distributed. Each
 * instance is bound to one property key. The overrides decide whether that key can be calibrated,
 * which property name it maps to and what its starting value is.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
    public class BabuDistributedCompletionCalibrationParameter : CompletionCalibrationParameter<DistributedCompletionModel>
    {
        public BabuDistributedCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant) : base(operation, propertyKeyConstant) { }
        public BabuDistributedCompletionCalibrationParameter(Perforation perforation) : base(perforation) { }

        /// <summary>
        /// Both conditions must hold; a Babu-Odeh perforation that is not distributed is rejected.
        /// </summary>
        protected override bool IsValidIPRModel
        {
            get
            {
                return Perforation.GetIPRModelType() == IPRModelType.BabuOdehPSS && 
                    Perforation.IsDistributedCompletion();
            }
        }

        protected override bool IsValidParameter
        {
            get
            {
                // The base checks run first, so the key-specific rules below only narrow an
                // already valid parameter.
                if(!base.IsValidParameter)
                {
                    return false;
                }

                switch(_propertyKeyConstant)
                {
                    case nameof(DistributedCompletionModel.SpecifiedSkin):
                        // Skin is calibratable only while the model uses the specified skin,
                        // because a calculated skin would replace any value written to it.
                        return !CompletionModel().CalculateSkin;
                    case nameof(DistributedCompletionModel.HorizontalWellLength):
                        // The well head decides whether horizontal length applies; if it cannot
                        // handle it, the key is turned down.
                        return _operation.WellHead.CanHandleHorizontalWellLength();
                    default: 
                        return true;
                }
            }
        }

        /// <summary>
        /// Maps each supported key to the property name string returned here; any other key gets an
        /// empty string.
        /// </summary>
        protected override string PropertyName(string parameterKey)
        {
            switch (parameterKey)
            {
                case nameof(DistributedCompletionModel.ReservoirThickness):
                    return "ConnectionLength";
                case nameof(DistributedCompletionModel.PermeabilityX):
                    return nameof(DistributedCompletionModel.HorizontalWellLength);
                case nameof(DistributedCompletionModel.HorizontalWellLength):
                    return nameof(DistributedCompletionModel.ReservoirThickness);
                case nameof(DistributedCompletionModel.SpecifiedSkin):
                    return "ReservoirPermeabilityX";
                default: 
                    return string.Empty;
            }
        }

        protected override double InitialValueFromCompletionModel
        {
            get
            {
                switch (_propertyKeyConstant)
                {
                    case nameof(DistributedCompletionModel.ReservoirThickness):
                        return CompletionModel().ReservoirThickness;
                    case nameof(DistributedCompletionModel.PermeabilityX):
                        return CompletionModel().PermeabilityX;
                    case nameof(DistributedCompletionModel.HorizontalWellLength):
                        // Reads the effective length from the model rather than a stored field, so
                        // the starting value matches what the model actually uses.
                        return CompletionModel().GetEffectiveHorizontalWellLength();
                    case nameof(DistributedCompletionModel.SpecifiedSkin):
                        return CompletionModel().SpecifiedSkin;
                    default:
                        // An unsupported key gives NaN rather than a misleading zero.
                        return double.NaN;
                }
            }
        }

        public override object Clone()
        {
            // The clone shares the same operation and key and reads the completion model again, so
            // it holds no copied values.
            return new BabuDistributedCompletionCalibrationParameter(_operation, _propertyKeyConstant);
        }
    }
}

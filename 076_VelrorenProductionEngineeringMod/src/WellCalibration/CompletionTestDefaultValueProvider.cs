/*
 * Supplies test default values for a completion parameter from one perforation.
 * SetPropertyKeyAndNamedItem must run first to bind the perforation and key. DefaultValue then
 * reads reservoir pressure or temperature straight from the perforation and passes every other key
 * to the inherited GetDefaultValue.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class CompletionTestDefaultValueProvider : FluidRatioTestDefaultValueProvider, ITestDefaultValueProvider, ICloneable
    {
        public CompletionTestDefaultValueProvider(IWellCalibrationFluidRatiosProvider wellCalibrationFluidRatiosProvider)
            : base(wellCalibrationFluidRatiosProvider)
        { }

        private Perforation _perforation;
        private Perforation perforation
        {
            get { return _perforation; }
            set { _perforation = value; }
        }

        public double DefaultValue
        {
            get
            {
                switch (_propertyKeyConstant)
                {
                    case Constants.Reservoir_Pressure:
                        return perforation.ReservoirPressure;
                    case Constants.Reservoir_Temperature:
                        return perforation.ReservoirTemperature;
                    default:
                        return GetDefaultValue(perforation);
                }
            }
        }

        public void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey)
        {
            if (item is not Perforation perforation)
            {
                // Any item that is not a Perforation, null included, is rejected here.
                throw new ArgumentException("Expected item to be Completion prop");
            }

            this.perforation = perforation;
            _propertyKeyConstant = propertyKey;
        }

        public bool isValid()
        {
            return true;
        }

        /// <summary>
        /// The clone shares the fluid ratios provider but carries no perforation or key, so it
        /// needs its own SetPropertyKeyAndNamedItem call before DefaultValue is read.
        /// </summary>
        public object Clone()
        {
            return new CompletionTestDefaultValueProvider(_fluidRatiosProvider);
        }
    }
}

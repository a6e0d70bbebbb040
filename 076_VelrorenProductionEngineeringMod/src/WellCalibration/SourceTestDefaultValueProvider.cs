/*
 * Source-bound test default-value provider that reuses the fluid-ratio base's GetDefaultValue.
 * Because the class lists ITestDefaultValueProvider again, calls through that interface reach
 * these new members rather than the hidden base ones.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System;

    /// <summary>
    /// This default value provider must be a source parameter.
    /// </summary>
    public class SourceTestDefaultValueProvider : FluidRatioTestDefaultValueProvider, ITestDefaultValueProvider, ICloneable
    {
        private Source currentSource;

        public SourceTestDefaultValueProvider(Fluid.IWellCalibrationFluidRatiosProvider wellCalibrationFluidRatiosProvider)
            : base(wellCalibrationFluidRatiosProvider)
        {
        }

        private Source source { get => currentSource; set => currentSource = value; }

        public double DefaultValue => GetDefaultValue(source);

        public new void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey)
        {
            if (!(item is Source source))
            {
                throw new ArgumentException("SourceTestDefaultValueProvider must use [Source] as named item.");
            }

            this.source = source;
            // The key is written to the base class field rather than to a field declared here.
            this._propertyKeyConstant = propertyKey;
        }

        public new bool isValid()
        {
            return true;
        }

        public new object Clone()
        {
            // The clone shares the fluid-ratios provider but not the source or key, which must be
            // set again.
            return new SourceTestDefaultValueProvider(this._fluidRatiosProvider);
        }
    }
}

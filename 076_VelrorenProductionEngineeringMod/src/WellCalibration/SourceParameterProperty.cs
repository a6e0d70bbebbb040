/*
 * Binds a fluid-ratio calibration parameter to a well source and judges it valid only when it
 * matches the gas or water ratio that the fluid-ratios provider reports as in use. The constructor
 * hands the source and key to the wrapper's providers, and IsValid then looks the key up in the
 * gas and water maps shared with CompletionParameterProperty.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using System;

    public class SourceParameterProperty : WellCalibrationParameterProperty
    {
        #region Private Properties

        private readonly IWellCalibrationFluidRatiosProvider fluidRatiosProvider;

        private IWellCalibrationFluidRatiosProvider FluidRatiosProvider => this.fluidRatiosProvider;

        #endregion

        #region Constructor

        public SourceParameterProperty(ParameterWrapper parameterWrapper,
            Source item,
            IWellCalibrationFluidRatiosProvider fluidRatiosProvider)
            : base(parameterWrapper)
        {
            this.fluidRatiosProvider = fluidRatiosProvider;
            Source = item;
            TestDefaultValueProvider?.SetPropertyKeyAndNamedItem(item, parameterWrapper.PropertyKey);
            InitialValueProvider?.SetPropertyKeyAndNamedItem(item, parameterWrapper.PropertyKey);
        }

        #endregion

        #region Public Properties

        public Source Source { get; }

        #endregion

        #region Public Methods

        public override bool IsValid()
        {
            IOverrideFluidSource wellString = Source;
            // For an injection well head, the ratios come from the well head's stream outlet
            // instead of from the source itself.
            if (this.Source.WellString.Borehole.WellHead.IsInjection)
            {
                wellString = this.Source.WellString.Borehole.WellHead.WellStreamOutlet;
            }

            var ratios = this.FluidRatiosProvider.GetFluidRatios(wellString);

            // Check gas ratio belongs to UseGas, each parameter is tied to UseGas
            if (StringHelper.Contains(CompletionParameterProperty.gasRatioMap.Values, PropertyKey, StringComparison.Ordinal))
            {
                if (ratios == null)
                {
                    return false;
                }

                // If the in-use ratio has no map entry, gasPropertyKey stays null and a non-null
                // key fails; otherwise only the key mapped from UseGasRatio passes and every other
                // key in the map does not.
                CompletionParameterProperty.gasRatioMap.TryGetValue(ratios.UseGasRatio, out var gasPropertyKey);
                return PropertyKey == gasPropertyKey;
            }

            // Check watercut belongs to UseWater, each parameter is tied to UseWater
            if (StringHelper.Contains(CompletionParameterProperty.waterRatioMap.Values, PropertyKey, StringComparison.Ordinal))
            {
                if (ratios == null)
                {
                    return false;
                }

                CompletionParameterProperty.waterRatioMap.TryGetValue(ratios.UseWaterRatio, out var waterPropertyKey);
                return PropertyKey == waterPropertyKey;
            }

            // Keys in neither map are never valid here.
            return false;
        }

        #endregion
    }
}

/*
 * Exposes one completion (perforation) calibration parameter and decides whether it currently
 * applies. The constructor stores the perforation and the fluid ratios provider, hands the
 * perforation and property key to the inherited test default and initial value providers, and
 * gives a completion-model-dependant min/max provider the perforation's completion model. IsValid
 * handles keys found in the two ratio maps specially: such a key applies only to a non-injection,
 * non-coning perforation whose selected gas or water ratio type maps to that same key, and every
 * other key defers to the initial value provider.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public partial class CompletionParameterProperty : WellCalibrationParameterProperty
    {
        /// <summary>
        /// Translates each gas ratio type to its property key; IsValid also uses the values to
        /// recognise gas ratio keys, so a new gas ratio key must be added here to get that
        /// handling.
        /// </summary>
        public static readonly ImmutableDictionary<GasOilRatioType, string> gasRatioMap = new Dictionary<GasOilRatioType, string>
        {
            { GasOilRatioType.GLR, Constants.GLR},
            { GasOilRatioType.GOR, Constants.GOR},
            { GasOilRatioType.LGR, Constants.LGR},
            { GasOilRatioType.OGR, Constants.OGR},
        }.ToImmutableDictionary();

        /// <summary>
        /// Plays the same role as the gas map for the water ratios, water cut included.
        /// </summary>
        public static readonly ImmutableDictionary<GasWaterRatioType, string> waterRatioMap = new Dictionary<GasWaterRatioType, string>
        {
            { GasWaterRatioType.GWR, Constants.GWR},
            { GasWaterRatioType.WGR, Constants.WGR},
            { GasWaterRatioType.WaterCut, Constants.Watercut},
        }.ToImmutableDictionary();

        private readonly IWellCalibrationFluidRatiosProvider _fluidRatiosProvider;
        private readonly Perforation _perforation;

        private IWellCalibrationFluidRatiosProvider fluidRatiosProvider
        {
            get { return _fluidRatiosProvider; }
        }

        public CompletionParameterProperty(ParameterWrapper parameterWrapper, Perforation item, IWellCalibrationFluidRatiosProvider fluidRatiosProvider)
            : base(parameterWrapper)
        {
            _fluidRatiosProvider = fluidRatiosProvider;
            // Must be assigned before the completion model step below, which reads it back through
            // the Perforation property.
            _perforation = item;

            TestDefaultValueProvider?.SetPropertyKeyAndNamedItem(item, parameterWrapper.PropertyKey);
            InitialValueProvider?.SetPropertyKeyAndNamedItem(item, parameterWrapper.PropertyKey);

            if (InitialMinMaxValueProvider is ICompletionModelDependant completionModelDepenant)
            {
                completionModelDepenant.CompletionModel = Perforation.CompModel;
            }
        }

        public Perforation Perforation
        {
            get { return _perforation; }
        }

        public CompletionModel CompletionModel
        {
            get
            {
                return Perforation?.CompModel;
            }
        }

        public override bool IsValid()
        {
            // Both lookups run for every key, so the perforation must have a well string, borehole
            // and well head even when the key is not a fluid ratio.
            var fluidRatios = fluidRatiosProvider.GetFluidRatios(Perforation);
            var wellHead = Perforation.WellString.Borehole.WellHead;

            if (gasRatioMap.Values.Contains(PropertyKey))
            {
                if (wellHead.IsInjection)
                {
                    return false;
                }

                if (Perforation.UseConingData)
                {
                    return false;
                }

                if (fluidRatios == null)
                {
                    return false;
                }

                // Example: if UseGasRatio is GOR, only the property keyed Constants.GOR is valid
                // and GLR, LGR and OGR return false; a type missing from the map leaves gasRatio
                // null and the comparison fails.
                gasRatioMap.TryGetValue(fluidRatios.UseGasRatio, out string gasRatio);

                return PropertyKey == gasRatio;
            }
            else if (waterRatioMap.Values.Contains(PropertyKey))
            {
                if (wellHead.IsInjection)
                {
                    return false;
                }

                if (Perforation.UseConingData)
                {
                    return false;
                }

                if (fluidRatios == null)
                {
                    return false;
                }

                waterRatioMap.TryGetValue(fluidRatios.UseWaterRatio, out string waterRatio);

                return PropertyKey == waterRatio;
            }
            else
            {
                // Keys outside both maps are valid when there is no initial value provider or when
                // that provider reports itself valid.
                return InitialValueProvider == null
                    || InitialValueProvider.isValid();
            }
        }

    }
}

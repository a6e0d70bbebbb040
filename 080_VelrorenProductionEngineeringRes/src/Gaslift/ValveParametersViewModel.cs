/*
 * Builds a display view of one gas-lift valve's depth, pressure, temperature, rate and status
 * values from one of two sources: a simulation injector result paired with its configured
 * injection, or one index into the per-valve arrays of a design result. Each constructor copies
 * raw values first and then calls ResetPropertiesForValve, which overwrites with NaN the values
 * the valve's type lacks, so copying must always come before that reset. The nested comparer
 * orders instances by true vertical depth, so valves can be sorted down the well.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    using Common;
    using Model.StandardDomain.Properties;
    using Model.StandardDomain;
    using Model.StandardDomain.Simulation.Engine;
    using Model.Infrastructure.System;
    using Catalogs;

    public class ValveParametersViewModel : ViewModel
    {
        /// <summary>
        /// Implements both the non-generic and the generic comparer so that one instance can sort
        /// typed lists and untyped collections; both paths end in the same TVD comparison.
        /// </summary>
        public class ValveParameterComparer : System.Collections.IComparer, IComparer<ValveParametersViewModel>
        {
            /// <summary>
            /// Comparer&lt;double&gt;.Default follows double.CompareTo, so a NaN depth sorts before
            /// every number and ties with another NaN.
            /// </summary>
            private static readonly IComparer<double> TVDComparer = Comparer<double>.Default;
            private static int CompareTVD(ValveParametersViewModel x, ValveParametersViewModel y)
            {
                return TVDComparer.Compare(x.ValveTVD, y.ValveTVD);
            }

            /// <summary>
            /// Casts both arguments, so anything other than this view model throws
            /// InvalidCastException. A null argument passes the cast but throws
            /// NullReferenceException when ValveTVD is read.
            /// </summary>
            public int Compare(object x, object y)
            {
                return CompareTVD(
                    (ValveParametersViewModel)x,
                    (ValveParametersViewModel)y
                    );
            }

            public int Compare(ValveParametersViewModel x, ValveParametersViewModel y)
            {
                return CompareTVD(x, y);
            }
        }

        /// <summary>
        /// Starts as NaN so that if the design-result constructor returns early on a null result,
        /// this value still reads as absent rather than 0.
        /// </summary>
        public double ValvePtrd { get; private set; } = double.NaN;

        /// <summary>
        /// Builds the view from a simulation result. md and name come from the caller, and isVpc
        /// chooses whether the series and the type that drives the reset come from the injection's
        /// VPC fields or its regular ones.
        /// </summary>
        public ValveParametersViewModel(InjectorResult result, GasLiftInjection valve, double md, string name, bool isVpc)
        {
          
            ValveMD = md;
            ValveName = name;
            // Must run before the spring-pressure line below, which reads the ValvePtro this call
            // copies in.
            PopulateProperties(result);
            // For a PPO-S valve the spring pressure mirrors ValvePtro. The copy is made before
            // ResetPropertiesForValve because the PPO-S branch there sets ValvePtro to NaN. The
            // check always uses the regular ValveType, even when isVpc is true.
            ValveSpringPressure = string.Compare(valve.ValveType, "PPO-S", StringComparison.OrdinalIgnoreCase) == 0 ? ValvePtro : double.NaN;

            string type;
            if (isVpc)
            {
                ValveSeries = valve.VpcSeries;
                type = valve.VpcValveType;
            }
            else
            {
                ValveSeries = valve.Series;
                type = valve.ValveType;
            }

            // The type used here comes from the injection and can differ from the ValveType
            // property, which PopulateProperties filled from the result.
            ResetPropertiesForValve(type);
        }

        /// <summary>
        /// Builds the view for the valve at position index in the design result's per-valve arrays.
        /// A null valve makes the row a DUMMY placeholder.
        /// </summary>
        public ValveParametersViewModel(IValve valve, GLDesignResults result, int index)
        {
            // On a null result the error is logged and the object stays mostly unfilled. Numeric
            // properties stay 0, except ValvePtrd, which stays NaN, and strings stay null.
            if (result == null)
            {
                NuLogger.Error("result is NULL in ValveParametersViewModel constructor");
                return;
            }

            // Depth 
            ValveTVD = GLDesignResults.GetValueFromResult(result.ValveTVD, index);
            ValveMD = GLDesignResults.GetValueFromResult(result.ValveMD, index);

            // Pressures
            ValvePtro = GLDesignResults.GetValueFromResult(result.ValvePtro, index);
            ValvePtrd = GLDesignResults.GetValueFromResult(result.ValvePtrd, index);
            ValveTemperature = GLDesignResults.GetValueFromResult(result.ValveTemperature, index);
            ValveAmbientTemperature = GLDesignResults.GetValueFromResult(result.ValveAmbientTemperature, index);
            ValveInjectionTemperature = GLDesignResults.GetValueFromResult(result.ValveInjectionTemperature, index);
            ValveProductionTemperature = GLDesignResults.GetValueFromResult(result.ValveProductionTemperature, index);
            ValveInjectionPressure = GLDesignResults.GetValueFromResult(result.ValveInjectionPressure, index);
            ValveProductionPressure = GLDesignResults.GetValueFromResult(result.ValveProductionPressure, index);
            ValveOperatingPressure = GLDesignResults.GetValueFromResult(result.ValveOperatingPressure, index);
            ValvePtoMaxPressure = GLDesignResults.GetValueFromResult(result.ValvePtoMaxPressure, index);
            ValveOpeningPressure = GLDesignResults.GetValueFromResult(result.ValveOpeningPressure, index);
            ValveClosingPressure = GLDesignResults.GetValueFromResult(result.ValveClosingPressure, index);
            ValveDomePressure = GLDesignResults.GetValueFromResult(result.ValveDomePressure, index);
            ValveSpringPressure = GLDesignResults.GetValueFromResult(result.ValveSpringPressure, index);
            ValveGasRate = GLDesignResults.GetValueFromResult(result.ValveGasRateNoThrottling, index);
            ValveActualUnloadingGasInjectionRate = GLDesignResults.GetValueFromResult(result.ValveActualUnloadingGasInjectionRateArray, index);
            ValveActualUnloadingLiquidRate = GLDesignResults.GetValueFromResult(result.ValveActualUnloadingLiquidRateArray, index);
            ValveSurfaceOpeningPressure = GLDesignResults.GetValueFromResult(result.ValveSurfaceOpeningPressure, index);
            ValveSurfaceClosingPressure = GLDesignResults.GetValueFromResult(result.ValveSurfaceClosingPressure, index);

            // Without a valve object, the type is DUMMY and the manufacturer comes from the
            // result. The DUMMY reset then blanks most pressures and rates, including
            // ValvePortDiameter, which this path never reads from the result.
            if (valve == null)
            {
                ValveType = "DUMMY";
                var series = GLDesignResults.GetValueFromResult(result.ValveSeries, index);
                if (series != CoreStrings.GignosticsAnySeries_Label)
                {
                    ValveSeries = series;
                }

                ValveManufacturer = GLDesignResults.GetValueFromResult(result.ValveManufacturer, index);
                ResetPropertiesForValve("DUMMY");
                // A placeholder shows an empty open/close status instead of reading one from the
                // result.
                ValveOpenCloseStatus = string.Empty;
            }
            else
            {
                ValveSeries = valve.Series;
                ValvePortDiameter = valve.PortSizeValue;
                ValveType = valve.ValveTypeName;
                ValveManufacturer = valve.Manufacturer;
                ValveOpenCloseStatus = GLDesignResults.GetValueFromResult(result.ValveOpenCloseStatus, index);
                ResetPropertiesForValve(valve.ValveTypeName);
            }

            // This runs after the reset so the rule holds for every valve type:
            // ValvePtoMaxPressure is kept only for an OptimizeInjection design.
            if (result.DesignMethod != DesignMethodType.OptimizeInjection)
            {
                ValvePtoMaxPressure = double.NaN;
            }
        }

        /// <summary>
        /// Blanks the properties a valve type lacks by setting them to NaN, or the series to null.
        /// Matching is ordinal and case-insensitive. Any type other than DUMMY, Orifice, IPO or
        /// PPO-S, null included, leaves every value as it is. DUMMY and Orifice return early and
        /// set ValvePtroDisabled. Only Orifice also clears ValvePtrd, and only DUMMY clears the
        /// rates, the operating pressure and the series.
        /// </summary>
        private void ResetPropertiesForValve(string type)
        {
            // clear properties not shared by all valve types
            if (string.Compare(type, "DUMMY", StringComparison.OrdinalIgnoreCase) == 0)
            {
                ValveOpeningPressure = double.NaN;
                ValvePtoMaxPressure = double.NaN;
                ValveClosingPressure = double.NaN;
                ValvePtro = double.NaN;
                ValvePortDiameter = double.NaN;
                ValveDomePressure = double.NaN;
                ValveDischargeCoefficient = double.NaN;
                ValvePtroDisabled = true;
                ValveActualUnloadingGasInjectionRate = double.NaN;
                ValveActualUnloadingLiquidRate = double.NaN;
                ValveOperatingPressure = double.NaN;
                ValveSurfaceClosingPressure = double.NaN;
                ValveSurfaceOpeningPressure = double.NaN;
                ValveSpringPressure = double.NaN;
                ValveGasRate = double.NaN;
                // This overrides any series a constructor assigned before calling the reset.
                ValveSeries = null;
                return;
            }

            // orifice has no ptro or dome
            if (string.Compare(type, "Orifice", StringComparison.OrdinalIgnoreCase) == 0)
            {
                ValveSpringPressure = double.NaN;
                ValveOpeningPressure = double.NaN;
                ValvePtoMaxPressure = double.NaN;
                ValveClosingPressure = double.NaN;
                ValvePtro = double.NaN;
                ValvePtrd = double.NaN;
                ValveDomePressure = double.NaN;
                ValveDischargeCoefficient = double.NaN;
                ValvePtroDisabled = true;
                ValveSurfaceClosingPressure = double.NaN;
                ValveSurfaceOpeningPressure = double.NaN;
                return;
            }

            // IPO loses only the spring pressure. PPO-S loses ValvePtro and the dome pressure,
            // which is why its spring pressure is copied from ValvePtro before this runs.
            if (string.Compare(type, "IPO", StringComparison.OrdinalIgnoreCase) == 0)
            {
                ValveSpringPressure = double.NaN;
            }
            else if (string.Compare(type, "PPO-S", StringComparison.OrdinalIgnoreCase) == 0)
            {
                ValvePtro = double.NaN;
                ValveDomePressure = double.NaN;
            }
        }

        /// <summary>
        /// Copies the simulation result field by field, and the names do not always match. For
        /// example, ValveTVD comes from InjectionPortDepth, ValveProductionPressure from
        /// TubingPressure and ValveProductionTemperature from ValveDomeTemperature. ValvePtrd is
        /// not taken from this source and is set to NaN.
        /// </summary>
        private void PopulateProperties(InjectorResult valveParams)
        {
            ValveTVD = valveParams.InjectionPortDepth;
            ValvePortDiameter = valveParams.ValvePortDiameter;
            ValveType = valveParams.ValveType;
            ValveOperationMode = valveParams.ValveOperationMode;
            ValveTuningFactor = valveParams.TuningFactor;
            ValveDischargeCoefficient = valveParams.ValveDischargeCoefficient;
            ValvePtro = valveParams.ValvePtro;
            ValvePtrd = double.NaN;
            ValveDomePressure = valveParams.ValveDomePressure;
            ValveInjectionPressure = valveParams.InjectionGasPressureAtInjectionPoint;
            ValveProductionPressure = valveParams.TubingPressure;
            ValveOpeningPressure = valveParams.ValveOpeningPressure;
            ValveClosingPressure = valveParams.ValveClosingPressure;
            ValveStatus = valveParams.ValveStatus;
            ValveGasRateNoThrottling = valveParams.ValveGasRateNoThrottling;
            ValveGasRate = valveParams.InjectionFluidStockTankGasRate;
            ValveOpenCloseStatus = valveParams.ValvePositionStatus;
            ValveProductionTemperature = valveParams.ValveDomeTemperature;
        }

        /// <summary>
        /// Doubles that no constructor or reset step assigns keep the default 0, not NaN. Only
        /// values that were explicitly blanked read as NaN.
        /// </summary>
        public double ValveTVD { get; private set; }
        public double ValveMD { get; private set; }
        public string ValveName { get; private set; }
        public string ValveSeries { get; private set; }
        public string ValveManufacturer { get; private set; }
        public double ValvePortDiameter { get; private set; }
        public string ValveType { get; private set; }
        public string ValveOperationMode { get; private set; }
        public double ValveTuningFactor { get; private set; }
        public double ValveDischargeCoefficient { get; private set; }
        public double ValvePtro { get; private set; }
        public double ValvePtoMaxPressure { get; private set; }
        public double ValveOperatingPressure { get; private set; }
        public double ValveDomePressure { get; private set; }
        public double ValveInjectionPressure { get; private set; }
        public double ValveProductionPressure { get; private set; }
        public double ValveTemperature { get; private set; }
        /// <summary>
        /// Unlike most properties, the three temperatures and ValvePtroDisabled have public
        /// setters, so callers can change them after construction.
        /// </summary>
        public double ValveProductionTemperature { get; set; }
        public double ValveInjectionTemperature { get; set; }
        public double ValveAmbientTemperature { get; set; }
        public double ValveOpeningPressure { get; private set; }
        public double ValveClosingPressure { get; private set; }
        public double ValveSpringPressure { get; private set; }
        public string ValveStatus { get; private set; }
        public double ValveGasRateNoThrottling { get; private set; }
        public double ValveSurfaceOpeningPressure { get; private set; }
        public double ValveSurfaceClosingPressure { get; private set; }
        public double ValveGasRate { get; private set; }
        public double ValveActualUnloadingGasInjectionRate { get; private set; }
        public double ValveActualUnloadingLiquidRate { get; private set; }
        public string ValveOpenCloseStatus { get; private set; }
        /// <summary>
        /// Defaults to false. Within this class only the DUMMY and Orifice branches of the reset
        /// set it, and they set it to true.
        /// </summary>
        public bool ValvePtroDisabled { get; set; }
        /// <summary>
        /// The view has no caption of its own, so Title is always empty.
        /// </summary>
        public override string Title { get { return string.Empty; } }
    }
}

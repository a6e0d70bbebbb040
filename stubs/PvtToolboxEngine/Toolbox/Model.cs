// Stand-in for the native PVT Toolbox engine behind 085 (see NativeHeap.cs): the native classes of
// Velroren.PVTToolbox.Model that the wrapper holds pointers to, only the members it calls. Each keeps
// the data its callers set; what only the engine computes is missing (NaN, or no value).
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.PVTToolbox.Common;

namespace Velroren.PVTToolbox.Model
{
    /// <summary>The toolbox's global set-up; it holds nothing.</summary>
    public struct Setup
    {
    }

    public struct Flash
    {
        public int FlashToUse;

        /// <summary>Which viscosity methods a flash package supports is the engine's knowledge: none here.</summary>
        public bool IsViscosityMethodSupported(pvtEnumViscosityMethod method)
        {
            return false;
        }
    }

    public struct Characterisation
    {
        internal IntPtr data;
    }

    public struct CharacterisationControl
    {
        internal IntPtr data;

        internal sealed class Data
        {
            internal int System;
            internal pvtEnumAcfCorrelation Acf;
            internal pvtEnumCriticalPropertiesCorrelation CriticalProperties;
            internal pvtEnumEoSVolumeShiftCorrelation VolumeShift;
            internal pvtEnumThermalCoefficientsCorrelation ThermalCoefficients;
            internal pvtEnumBICsCorrelation BICs;

            internal Data Copy()
            {
                return (Data)MemberwiseClone();
            }
        }
    }

    public struct FluidComponent
    {
        internal IntPtr data;

        internal sealed class Data
        {
            internal string Name = string.Empty;
            internal int HydrocarbonForm;
            internal pvtEnumComponentSource Source;
            internal Dictionary<string, pvtEnumPropertySource> Sources = new Dictionary<string, pvtEnumPropertySource>();
            internal Dictionary<string, double> Values = new Dictionary<string, double>();

            internal pvtEnumPropertySource SourceOf(string property)
            {
                pvtEnumPropertySource source;
                return Sources.TryGetValue(property, out source) ? source : default(pvtEnumPropertySource);
            }

            internal Data Copy()
            {
                return new Data
                {
                    Name = Name,
                    HydrocarbonForm = HydrocarbonForm,
                    Source = Source,
                    Sources = new Dictionary<string, pvtEnumPropertySource>(Sources),
                    Values = new Dictionary<string, double>(Values)
                };
            }

            internal bool SameAs(Data other)
            {
                return Name == other.Name && HydrocarbonForm == other.HydrocarbonForm && Source == other.Source
                    && Sources.Count == other.Sources.Count && !Sources.Except(other.Sources).Any()
                    && Values.Count == other.Values.Count && !Values.Except(other.Values).Any();
            }
        }
    }

    public struct ComponentLibrary
    {
        internal IntPtr data;

        internal sealed class Data
        {
            internal int FlashPackage;
            internal List<FluidComponent.Data> Components = new List<FluidComponent.Data>();
        }
    }

    public struct CompositionalFluid
    {
        internal IntPtr data;

        internal sealed class Data
        {
            internal string Name = string.Empty;
            internal pvtEnumEoS EoS;
            internal pvtEnumViscosityMethod Viscosity;
            internal pvtEnumThermalConductivityMethod ThermalConductivity;
            internal pvtEnumUnitFraction UnitComposition;
            internal List<KeyValuePair<FluidComponent.Data, double>> Components = new List<KeyValuePair<FluidComponent.Data, double>>();
            internal Dictionary<string, double> BICs = new Dictionary<string, double>();

            internal Data Copy()
            {
                var copy = (Data)MemberwiseClone();
                copy.Components = Components.Select(c => new KeyValuePair<FluidComponent.Data, double>(c.Key.Copy(), c.Value)).ToList();
                copy.BICs = new Dictionary<string, double>(BICs);
                return copy;
            }

            /// <summary>The key of a component pair, the same in either order.</summary>
            internal static string Pair(string first, string second)
            {
                return string.CompareOrdinal(first, second) <= 0 ? first + "\n" + second : second + "\n" + first;
            }

            internal void SetComponent(FluidComponent.Data component, double fraction)
            {
                Components.RemoveAll(c => c.Key.Name == component.Name);
                Components.Add(new KeyValuePair<FluidComponent.Data, double>(component.Copy(), fraction));
            }

            internal bool SameAs(Data other)
            {
                return EoS == other.EoS && Viscosity == other.Viscosity && ThermalConductivity == other.ThermalConductivity
                    && UnitComposition == other.UnitComposition && Components.Count == other.Components.Count
                    && BICs.Count == other.BICs.Count && !BICs.Except(other.BICs).Any()
                    && Components.All(c => other.Components.Any(o => o.Key.SameAs(c.Key) && o.Value == c.Value));
            }
        }
    }

    public struct BlackOilTuner
    {
        internal IntPtr data;
    }

    /// <summary>
    /// A black-oil fluid: its values, correlations and options are kept by name. A value that was
    /// never set is one the engine would compute: NaN here. Tuning is the engine's, so the tuning
    /// factors stay 1 and the offsets 0.
    /// </summary>
    public unsafe struct BlackOilFluid
    {
        private IntPtr data;

        private sealed class Data
        {
            internal Dictionary<string, double> Values = new Dictionary<string, double>();
            internal Dictionary<string, int> Correlations = new Dictionary<string, int>();
            internal Dictionary<string, bool> Options = new Dictionary<string, bool>();

            internal Data Copy()
            {
                return new Data
                {
                    Values = new Dictionary<string, double>(Values),
                    Correlations = new Dictionary<string, int>(Correlations),
                    Options = new Dictionary<string, bool>(Options)
                };
            }
        }

        public BlackOilFluid(BlackOilFluid other)
        {
            data = NativeData.Keep((NativeData.Get<Data>(other.data) ?? new Data()).Copy());
        }

        private Data D
        {
            get
            {
                if (data == IntPtr.Zero)
                {
                    data = NativeData.Keep(new Data());
                }
                return NativeData.Get<Data>(data);
            }
        }

        public void Dispose()
        {
            NativeData.Release(ref data);
        }

        private double Get(string name)
        {
            double value;
            return D.Values.TryGetValue(name, out value) ? value : double.NaN;
        }

        private double Get(string name, double untuned)
        {
            double value;
            return D.Values.TryGetValue(name, out value) ? value : untuned;
        }

        private void Set(string name, double value)
        {
            D.Values[name] = value;
        }

        private bool Has(string name)
        {
            return D.Values.ContainsKey(name) && !double.IsNaN(D.Values[name]);
        }

        private int Correlation(string name)
        {
            int value;
            return D.Correlations.TryGetValue(name, out value) ? value : 0;
        }

        private bool Option(string name)
        {
            bool value;
            return D.Options.TryGetValue(name, out value) && value;
        }

        public bool IsEquivalentTo(BlackOilFluid other)
        {
            Data mine = D;
            Data theirs = NativeData.Get<Data>(other.data) ?? new Data();
            return mine.Values.Count == theirs.Values.Count && !mine.Values.Except(theirs.Values).Any()
                && mine.Correlations.Count == theirs.Correlations.Count && !mine.Correlations.Except(theirs.Correlations).Any()
                && mine.Options.Count == theirs.Options.Count && !mine.Options.Except(theirs.Options).Any();
        }

        public bool HasOilGravity() { return Has("OilSpecificGravity"); }
        public bool HasGasSpecificGravity(pvtEnumGasSpecGravCondition conditions) { return Has("GasSpecificGravity" + (int)conditions); }
        public bool HasWaterGravity() { return Has("WaterSpecificGravity"); }
        public bool HasGas() { return HasGasSpecificGravity(default(pvtEnumGasSpecGravCondition)); }
        public bool HasOil() { return HasOilGravity(); }
        public bool HasWater() { return HasWaterGravity(); }
        public bool HasGasOilRatio() { return Has("GasOilRatio"); }
        public bool HasWaterGasRatio() { return Has("WaterGasRatio"); }
        public bool HasWaterOilRatio() { return Has("WaterOilRatio"); }
        public bool HasGasStpDensity() { return Has("GasStpDensity"); }
        public bool HasOilStpDensity() { return Has("OilStpDensity"); }
        public bool HasGasStpZFactor() { return Has("GasStpZFactor"); }
        public bool HasWaterStpDensity() { return Has("WaterStpDensity"); }
        public bool HasDeadOilViscosityCoefficientData() { return Has("DeadOilViscosityCoefficientA") && Has("DeadOilViscosityCoefficientB"); }
        public bool HasImpurities() { return Has("H2SFraction") || Has("CO2Fraction") || Has("N2Fraction"); }

        /// <summary>API gravity from the specific gravity (its definition: 141.5 / SG - 131.5).</summary>
        public double GetOilAPI() { return 141.5 / GetOilSpecificGravity() - 131.5; }
        public double GetOilSpecificGravity() { return Get("OilSpecificGravity"); }
        public double GetGasSpecificGravity(pvtEnumGasSpecGravCondition conditions) { return Get("GasSpecificGravity" + (int)conditions); }
        public double GetWaterSpecificGravity() { return Get("WaterSpecificGravity"); }
        public double GetWaterSalinity() { return Get("WaterSalinity"); }
        public double GetGasStpDensity() { return Get("GasStpDensity"); }
        public double GetOilStpDensity() { return Get("OilStpDensity"); }
        public double GetGasStpZFactor() { return Get("GasStpZFactor"); }
        public double GetWaterStpDensity() { return Get("WaterStpDensity"); }
        public double GetGasPpc() { return Get("GasPpc"); }
        public double GetGasTpc() { return Get("GasTpc"); }
        public double GetStockTankRelativeGasVolume() { return Get("StockTankRelativeGasVolume"); }
        public double GetStockTankRelativeOilVolume() { return Get("StockTankRelativeOilVolume"); }
        public double GetStockTankRelativeWaterVolume() { return Get("StockTankRelativeWaterVolume"); }
        public double GetWaterGasRatio() { return Get("WaterGasRatio"); }
        public double GetWaterOilRatio() { return Get("WaterOilRatio"); }
        public double GetGasSpecificHeatCapacity() { return Get("GasSpecificHeatCapacity"); }
        public double GetOilSpecificHeatCapacity() { return Get("OilSpecificHeatCapacity"); }
        public double GetWaterSpecificHeatCapacity() { return Get("WaterSpecificHeatCapacity"); }
        public double GetGasThermalConductivity() { return Get("GasThermalConductivity"); }
        public double GetOilThermalConductivity() { return Get("OilThermalConductivity"); }
        public double GetWaterThermalConductivity() { return Get("WaterThermalConductivity"); }
        public double GetSpecificLatentHeatOfVaporization() { return Get("SpecificLatentHeatOfVaporization"); }
        public double GetDeadOilViscosityCoefficientA() { return Get("DeadOilViscosityCoefficientA"); }
        public double GetDeadOilViscosityCoefficientB() { return Get("DeadOilViscosityCoefficientB"); }

        public void SetGasPpcTpc(double ppc, double tpc) { Set("GasPpc", ppc); Set("GasTpc", tpc); }
        public void SetGasSpecificHeatCapacity(double value) { Set("GasSpecificHeatCapacity", value); }
        public void SetOilSpecificHeatCapacity(double value) { Set("OilSpecificHeatCapacity", value); }
        public void SetWaterSpecificHeatCapacity(double value) { Set("WaterSpecificHeatCapacity", value); }
        public void SetGasThermalConductivity(double value) { Set("GasThermalConductivity", value); }
        public void SetOilThermalConductivity(double value) { Set("OilThermalConductivity", value); }
        public void SetWaterThermalConductivity(double value) { Set("WaterThermalConductivity", value); }
        public void SetSpecificLatentHeatOfVaporization(double value) { Set("SpecificLatentHeatOfVaporization", value); }
        public void SetDeadOilViscosityCoefficientA(double value) { Set("DeadOilViscosityCoefficientA", value); }
        public void SetDeadOilViscosityCoefficientB(double value) { Set("DeadOilViscosityCoefficientB", value); }

        public pvtEnumOilFVFSaturatedCorrelation GetOilFVFSaturatedCorrelation() { return (pvtEnumOilFVFSaturatedCorrelation)Correlation("OilFVFSaturated"); }
        public pvtEnumOilFVFUnsaturatedCorrelation GetOilFVFUnsaturatedCorrelation() { return (pvtEnumOilFVFUnsaturatedCorrelation)Correlation("OilFVFUnsaturated"); }
        public pvtEnumOilBubblePointCorrelation GetOilBubblePointCorrelation() { return (pvtEnumOilBubblePointCorrelation)Correlation("OilBubblePoint"); }
        public pvtEnumGasOilRatioCorrelation GetGasOilRatioCorrelation() { return (pvtEnumGasOilRatioCorrelation)Correlation("GasOilRatio"); }
        public pvtEnumOilViscosityDeadCorrelation GetOilViscosityDeadCorrelation() { return (pvtEnumOilViscosityDeadCorrelation)Correlation("OilViscosityDead"); }
        public pvtEnumOilViscositySaturatedCorrelation GetOilViscositySaturatedCorrelation() { return (pvtEnumOilViscositySaturatedCorrelation)Correlation("OilViscositySaturated"); }
        public pvtEnumOilViscosityUnsaturatedCorrelation GetOilViscosityUnsaturatedCorrelation() { return (pvtEnumOilViscosityUnsaturatedCorrelation)Correlation("OilViscosityUnsaturated"); }
        public pvtEnumOilCompressibilityUnsaturatedCorrelation GetOilCompressibilityUnsaturatedCorrelation() { return (pvtEnumOilCompressibilityUnsaturatedCorrelation)Correlation("OilCompressibilityUnsaturated"); }
        public pvtEnumOilEnthalpyCorrelation GetOilEnthalpyCorrelation() { return (pvtEnumOilEnthalpyCorrelation)Correlation("OilEnthalpy"); }
        public pvtEnumGasPcCorrelation GetGasPcCorrelation() { return (pvtEnumGasPcCorrelation)Correlation("GasPc"); }
        public pvtEnumGasTcCorrelation GetGasTcCorrelation() { return (pvtEnumGasTcCorrelation)Correlation("GasTc"); }
        public pvtEnumGasZFactorCorrelation GetGasZFactorCorrelation() { return (pvtEnumGasZFactorCorrelation)Correlation("GasZFactor"); }
        public pvtEnumGasViscosityCorrelation GetGasViscosityCorrelation() { return (pvtEnumGasViscosityCorrelation)Correlation("GasViscosity"); }
        public pvtEnumGasEnthalpyCorrelation GetGasEnthalpyCorrelation() { return (pvtEnumGasEnthalpyCorrelation)Correlation("GasEnthalpy"); }
        public pvtEnumWaterFVFGasFreeCorrelation GetWaterFVFGasFreeCorrelation() { return (pvtEnumWaterFVFGasFreeCorrelation)Correlation("WaterFVFGasFree"); }
        public pvtEnumWaterViscosityCorrelation GetWaterViscosityCorrelation() { return (pvtEnumWaterViscosityCorrelation)Correlation("WaterViscosity"); }
        public pvtEnumWaterEnthalpyCorrelation GetWaterEnthalpyCorrelation() { return (pvtEnumWaterEnthalpyCorrelation)Correlation("WaterEnthalpy"); }
        public pvtEnumGasOilSurfaceTensionCorrelation GetGasOilSurfaceTensionCorrelation() { return (pvtEnumGasOilSurfaceTensionCorrelation)Correlation("GasOilSurfaceTension"); }
        public pvtEnumGasWaterSurfaceTensionCorrelation GetGasWaterSurfaceTensionCorrelation() { return (pvtEnumGasWaterSurfaceTensionCorrelation)Correlation("GasWaterSurfaceTension"); }
        public pvtEnumOilWaterInterfacialTensionCorrelation GetOilWaterInterfacialTensionCorrelation() { return (pvtEnumOilWaterInterfacialTensionCorrelation)Correlation("OilWaterInterfacialTension"); }

        public void SetOilFVFSaturatedCorrelation(pvtEnumOilFVFSaturatedCorrelation value) { D.Correlations["OilFVFSaturated"] = (int)value; }
        public void SetOilFVFUnsaturatedCorrelation(pvtEnumOilFVFUnsaturatedCorrelation value) { D.Correlations["OilFVFUnsaturated"] = (int)value; }
        public void SetOilBubblePointCorrelation(pvtEnumOilBubblePointCorrelation value) { D.Correlations["OilBubblePoint"] = (int)value; }
        public void SetGasOilRatioCorrelation(pvtEnumGasOilRatioCorrelation value) { D.Correlations["GasOilRatio"] = (int)value; }
        public void SetOilViscosityDeadCorrelation(pvtEnumOilViscosityDeadCorrelation value) { D.Correlations["OilViscosityDead"] = (int)value; }
        public void SetOilViscositySaturatedCorrelation(pvtEnumOilViscositySaturatedCorrelation value) { D.Correlations["OilViscositySaturated"] = (int)value; }
        public void SetOilViscosityUnsaturatedCorrelation(pvtEnumOilViscosityUnsaturatedCorrelation value) { D.Correlations["OilViscosityUnsaturated"] = (int)value; }
        public void SetOilCompressibilityUnsaturatedCorrelation(pvtEnumOilCompressibilityUnsaturatedCorrelation value) { D.Correlations["OilCompressibilityUnsaturated"] = (int)value; }
        public void SetOilEnthalpyCorrelation(pvtEnumOilEnthalpyCorrelation value) { D.Correlations["OilEnthalpy"] = (int)value; }
        public void SetGasPcCorrelation(pvtEnumGasPcCorrelation value) { D.Correlations["GasPc"] = (int)value; }
        public void SetGasTcCorrelation(pvtEnumGasTcCorrelation value) { D.Correlations["GasTc"] = (int)value; }
        public void SetGasZFactorCorrelation(pvtEnumGasZFactorCorrelation value) { D.Correlations["GasZFactor"] = (int)value; }
        public void SetGasViscosityCorrelation(pvtEnumGasViscosityCorrelation value) { D.Correlations["GasViscosity"] = (int)value; }
        public void SetGasEnthalpyCorrelation(pvtEnumGasEnthalpyCorrelation value) { D.Correlations["GasEnthalpy"] = (int)value; }
        public void SetWaterFVFGasFreeCorrelation(pvtEnumWaterFVFGasFreeCorrelation value) { D.Correlations["WaterFVFGasFree"] = (int)value; }
        public void SetWaterViscosityCorrelation(pvtEnumWaterViscosityCorrelation value) { D.Correlations["WaterViscosity"] = (int)value; }
        public void SetWaterEnthalpyCorrelation(pvtEnumWaterEnthalpyCorrelation value) { D.Correlations["WaterEnthalpy"] = (int)value; }
        public void SetGasOilSurfaceTensionCorrelation(pvtEnumGasOilSurfaceTensionCorrelation value) { D.Correlations["GasOilSurfaceTension"] = (int)value; }
        public void SetGasWaterSurfaceTensionCorrelation(pvtEnumGasWaterSurfaceTensionCorrelation value) { D.Correlations["GasWaterSurfaceTension"] = (int)value; }
        public void SetOilWaterInterfacialTensionCorrelation(pvtEnumOilWaterInterfacialTensionCorrelation value) { D.Correlations["OilWaterInterfacialTension"] = (int)value; }

        public void SetOilSpecificGravity(double value) { Set("OilSpecificGravity", value); }
        public void SetGasSpecificGravity(double value, pvtEnumGasSpecGravCondition conditions) { Set("GasSpecificGravity" + (int)conditions, value); }
        public void SetWaterSpecificGravity(double value) { Set("WaterSpecificGravity", value); }
        public void SetImpurities(double co2, double h2s, double n2) { Set("CO2Fraction", co2); Set("H2SFraction", h2s); Set("N2Fraction", n2); }
        public void SetSeparatorConditions(double pressure, double temperature) { Set("SeparatorPressure", pressure); Set("SeparatorTemperature", temperature); }

        /// <summary>The relative volumes of gas, oil and water at stock tank; the ratios follow from them.</summary>
        public void SetStockTankRelativeVolumes(double gas, double oil, double water)
        {
            Set("StockTankRelativeGasVolume", gas);
            Set("StockTankRelativeOilVolume", oil);
            Set("StockTankRelativeWaterVolume", water);
            D.Values.Remove("GasOilRatio");
            D.Values.Remove("WaterOilRatio");
            D.Values.Remove("WaterGasRatio");
            if (oil > 0)
            {
                Set("GasOilRatio", gas / oil);
                Set("WaterOilRatio", water / oil);
            }
            if (gas > 0)
            {
                Set("WaterGasRatio", water / gas);
            }
        }

        /// <summary>The point given to SetTuningPoint: its mode, pressure, temperature and value.</summary>
        public void GetTuningPoint(pvtEnumPropertyType type, ref int mode, ref double pressure, ref double temperature, ref double value)
        {
            string key = "TuningPoint" + (int)type;
            mode = (int)Get(key + "Mode", 0.0);
            pressure = Get(key + "Pressure");
            temperature = Get(key + "Temperature");
            value = Get(key);
        }

        /// <summary>Keeps a measured value; fitting the fluid to it is the engine's.</summary>
        public void SetTuningPoint(pvtEnumPropertyType type, int mode, double pressure, double temperature, double value, ErrorReport* report)
        {
            Set("TuningPoint" + (int)type, value);
            Set("TuningPoint" + (int)type + "Mode", mode);
            Set("TuningPoint" + (int)type + "Pressure", pressure);
            Set("TuningPoint" + (int)type + "Temperature", temperature);
        }

        public bool IsFluidCalibrated() { return false; }
        public bool HasOilFVFSaturatedTuningPoint() { return Has("TuningPoint0"); }
        public bool HasOilFVFUnsaturatedTuningPoint() { return Has("TuningPoint1"); }
        public bool HasSolutionGasOilRatioTuningPoint() { return Has("TuningPoint2"); }
        public bool HasOilViscositySaturatedTuningPoint() { return Has("TuningPoint4"); }
        public bool HasOilViscosityUnsaturatedTuningPoint() { return Has("TuningPoint5"); }
        public bool HasGasZFactorTuningPoint() { return Has("TuningPoint6"); }
        public bool HasGasViscosityTuningPoint() { return Has("TuningPoint7"); }

        public double GetOilFVFSaturatedTuningFactor() { return Get("OilFVFSaturatedTuningFactor", 1.0); }
        public double GetOilFVFUnsaturatedTuningFactor() { return Get("OilFVFUnsaturatedTuningFactor", 1.0); }
        public double GetSolutionGasOilRatioTuningFactor() { return Get("SolutionGasOilRatioTuningFactor", 1.0); }
        public double GetOilViscositySaturatedTuningFactor() { return Get("OilViscositySaturatedTuningFactor", 1.0); }
        public double GetOilViscosityUnsaturatedTuningFactor() { return Get("OilViscosityUnsaturatedTuningFactor", 1.0); }
        public double GetGasZFactorTuningFactor() { return Get("GasZFactorTuningFactor", 1.0); }
        public double GetGasViscosityTuningFactor() { return Get("GasViscosityTuningFactor", 1.0); }
        public double GetOilViscosityDeadTuningFactor() { return Get("OilViscosityDeadTuningFactor", 1.0); }
        public double GetOilFVFSaturatedTuningOffset() { return Get("OilFVFSaturatedTuningOffset", 0.0); }
        public double GetOilFVFUnsaturatedTuningOffset() { return Get("OilFVFUnsaturatedTuningOffset", 0.0); }
        public double GetSolutionGasOilRatioTuningOffset() { return Get("SolutionGasOilRatioTuningOffset", 0.0); }
        public double GetOilViscosityDeadTuningOffset() { return Get("OilViscosityDeadTuningOffset", 0.0); }
        public double GetOilViscositySaturatedTuningOffset() { return Get("OilViscositySaturatedTuningOffset", 0.0); }
        public double GetOilViscosityUnsaturatedTuningOffset() { return Get("OilViscosityUnsaturatedTuningOffset", 0.0); }
        public double GetGasZFactorTuningOffset() { return Get("GasZFactorTuningOffset", 0.0); }
        public double GetGasViscosityTuningOffset() { return Get("GasViscosityTuningOffset", 0.0); }

        public bool GetOilFVFSaturatedTuningPC() { return Option("OilFVFSaturatedTuningPC"); }
        public bool GetOilViscositySaturatedTuningPC() { return Option("OilViscositySaturatedTuningPC"); }
        public bool GetOilViscosityUnsaturatedTuningPC() { return Option("OilViscosityUnsaturatedTuningPC"); }
        public bool GetFixedBubblePointGORTuningOption() { return Option("FixedBubblePointGORTuningOption"); }
    }
}

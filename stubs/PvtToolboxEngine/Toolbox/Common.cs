// Stand-in for the native PVT Toolbox engine behind 085 (see NativeHeap.cs): the native classes of
// Velroren.PVTToolbox.Common that the wrapper holds pointers to, only the members it calls. Where
// the wrapper reads a field or an offset of a native object, the field is laid out here in place;
// other data sits behind the handle in the first field. The native enums are converted by value
// only, so they declare no members.
using System;
using System.Collections.Generic;

namespace Velroren.PVTToolbox.Common
{
    public enum pvtEnumFlash { }
    public enum pvtEnumFlashType { }
    public enum pvtEnumPhase { }
    public enum pvtEnumViscosityMethod { }
    public enum pvtEnumEoS { }
    public enum pvtEnumThermalConductivityMethod { }
    public enum pvtEnumUnitFraction { }
    public enum pvtEnumAcfCorrelation { }
    public enum pvtEnumBICsCorrelation { }
    public enum pvtEnumCriticalPropertiesCorrelation { }
    public enum pvtEnumEoSVolumeShiftCorrelation { }
    public enum pvtEnumThermalCoefficientsCorrelation { }
    /// <summary>User marks a component its caller defined (the wrapper's enum names no value).</summary>
    public enum pvtEnumComponentSource { Library, User }
    /// <summary>Besides the wrapper's values, User marks a value its caller set.</summary>
    public enum pvtEnumPropertySource { Unknown, Calculated, None, User }
    public enum pvtEnumGasSpecGravCondition { }
    public enum pvtEnumPropertyType { }
    public enum pvtEnumBlackOilTuningParameters { }
    public enum pvtEnumBlackOilTuningFactorID { }
    public enum pvtEnumBlackOilTuningOffsetID { }
    public enum pvtEnumOilFVFSaturatedCorrelation { }
    public enum pvtEnumOilFVFUnsaturatedCorrelation { }
    public enum pvtEnumOilBubblePointCorrelation { }
    public enum pvtEnumGasOilRatioCorrelation { }
    public enum pvtEnumOilViscosityDeadCorrelation { }
    public enum pvtEnumOilViscositySaturatedCorrelation { }
    public enum pvtEnumOilViscosityUnsaturatedCorrelation { }
    public enum pvtEnumOilCompressibilityUnsaturatedCorrelation { }
    public enum pvtEnumOilEnthalpyCorrelation { }
    public enum pvtEnumGasPcCorrelation { }
    public enum pvtEnumGasTcCorrelation { }
    public enum pvtEnumGasZFactorCorrelation { }
    public enum pvtEnumGasViscosityCorrelation { }
    public enum pvtEnumGasEnthalpyCorrelation { }
    public enum pvtEnumWaterFVFGasFreeCorrelation { }
    public enum pvtEnumWaterViscosityCorrelation { }
    public enum pvtEnumWaterEnthalpyCorrelation { }
    public enum pvtEnumGasOilSurfaceTensionCorrelation { }
    public enum pvtEnumGasWaterSurfaceTensionCorrelation { }
    public enum pvtEnumOilWaterInterfacialTensionCorrelation { }

    /// <summary>A value that may be missing (16 bytes, read in place by the wrapper).</summary>
    public struct Result
    {
        public double Value;
        public bool HasValue;
    }

    /// <summary>A phase of a flash; the wrapper reads its mole fraction as the first field.</summary>
    public struct Phase
    {
        public Result MoleFraction;
        public pvtEnumPhase Type;
        public bool Defined;
        public Result BlackOilBubblePtPress;
    }

    /// <summary>The results of a flash; the wrapper reads these fields in place.</summary>
    public unsafe struct FlashResults
    {
        public Result Pressure;
        public int NumberOfPhases;
        public int NumberOfComponents;
        public pvtEnumViscosityMethod ViscosityCorrelation;
        public int FlashPackageUsed;
        public pvtEnumFlashType FlashType;
        public Result TemperatureEnthalpyEntropy;
        public bool TransportSucceeded;
        public bool ThermalSucceeded;
        public ErrorReport ErrorReport;

        public bool IsRelativeEqual(FlashResults* other, double tolerance)
        {
            return Same(Pressure, other->Pressure, tolerance)
                && Same(TemperatureEnthalpyEntropy, other->TemperatureEnthalpyEntropy, tolerance)
                && NumberOfPhases == other->NumberOfPhases && NumberOfComponents == other->NumberOfComponents
                && ViscosityCorrelation == other->ViscosityCorrelation && FlashPackageUsed == other->FlashPackageUsed
                && FlashType == other->FlashType;
        }

        public bool TransportCalculationsSucceeded()
        {
            return TransportSucceeded;
        }

        public bool ThermalCalculationsSucceeded()
        {
            return ThermalSucceeded;
        }

        /// <summary>Records the conditions of a flash; the flash itself is the engine's.</summary>
        public void SetFlashParameters(double pressure, double tempEntrEnth, int flashUsed, pvtEnumFlashType flashType)
        {
            Pressure = new Result { Value = pressure, HasValue = true };
            TemperatureEnthalpyEntropy = new Result { Value = tempEntrEnth, HasValue = true };
            FlashPackageUsed = flashUsed;
            FlashType = flashType;
        }

        private static bool Same(Result a, Result b, double tolerance)
        {
            if (a.HasValue != b.HasValue)
            {
                return false;
            }
            return !a.HasValue || Math.Abs(a.Value - b.Value) <= tolerance * Math.Max(Math.Abs(a.Value), Math.Abs(b.Value));
        }
    }

    public struct Point
    {
        public double X;
        public double Y;
    }

    public struct Line
    {
        public enum Phase { }

        public enum Type { }

        internal IntPtr data;

        internal sealed class Data
        {
            internal Type LineType;
            internal Phase LinePhase;
            internal List<Point> Points = new List<Point>();

            internal Data Copy()
            {
                return new Data { LineType = LineType, LinePhase = LinePhase, Points = new List<Point>(Points) };
            }
        }
    }

    /// <summary>
    /// A plot of lines; the wrapper reads its error report as the first field.
    /// </summary>
    public struct CommonPlottingObject
    {
        public enum AxisType { }

        public ErrorReport ErrorReport;
        internal IntPtr data;

        internal sealed class Data
        {
            internal AxisType XAxis;
            internal AxisType YAxis;
            internal List<Line.Data> Lines = new List<Line.Data>();
            internal int? FlashPackageUsed;

            internal Data Copy()
            {
                var copy = new Data { XAxis = XAxis, YAxis = YAxis, FlashPackageUsed = FlashPackageUsed };
                foreach (Line.Data line in Lines)
                {
                    copy.Lines.Add(line.Copy());
                }
                return copy;
            }
        }
    }

    public struct Message
    {
        internal IntPtr data;

        internal sealed class Data
        {
            internal int Type;
            internal int Code;
            internal int Id;
            internal string Text = string.Empty;
        }
    }

    public struct ErrorReport
    {
        internal IntPtr data;
    }

    public struct BlackOilTuningControls
    {
        internal IntPtr data;

        internal sealed class Data
        {
            internal double Accuracy;
            internal double Precision;
            internal int MaxFunction;
            internal pvtEnumBlackOilTuningParameters TuningMode;
            internal bool FVFValuesAreDensities;
            internal bool DeadOilViscosityTuning;
            internal string OptimizerType = string.Empty;
            internal Dictionary<pvtEnumBlackOilTuningFactorID, double[]> FactorRanges = new Dictionary<pvtEnumBlackOilTuningFactorID, double[]>();
            internal Dictionary<pvtEnumBlackOilTuningOffsetID, double[]> OffsetRanges = new Dictionary<pvtEnumBlackOilTuningOffsetID, double[]>();

            internal Data Copy()
            {
                var copy = (Data)MemberwiseClone();
                copy.FactorRanges = new Dictionary<pvtEnumBlackOilTuningFactorID, double[]>(FactorRanges);
                copy.OffsetRanges = new Dictionary<pvtEnumBlackOilTuningOffsetID, double[]>(OffsetRanges);
                return copy;
            }
        }
    }

    /// <summary>The results of tuning one property; the wrapper reads the tuning mode as the first field.</summary>
    public struct BlackOilTuningPropertyResults
    {
        public int TuningMode;
        public int TuningStatus;
        public int NumberOfFunctionCalls;
        public ErrorReport ErrorReport;
    }

    /// <summary>
    /// The results of a tuning: one property result for each tuned property, in the order
    /// GOR, oil FVF, oil viscosity, gas Z factor, gas viscosity.
    /// </summary>
    public struct BlackOilTuningResults
    {
        internal IntPtr data;

        internal const int NumberOfProperties = 5;
    }
}

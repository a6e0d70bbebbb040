using System;
using System.Runtime.InteropServices;
using NativeFluid = Velroren.PVTToolbox.Model.BlackOilFluid;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class PvtBlackOilFluid
    {
        /// <summary>A black-oil fluid with no data set.</summary>
        unsafe public PvtBlackOilFluid()
        {
            NativeFluid* fluid = (NativeFluid*)Marshal.AllocHGlobal(sizeof(NativeFluid));
            *fluid = new NativeFluid();
            m_BlackOilFluid = fluid;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gives the native fluid a measured value of one property at a pressure and temperature;
        /// problems go to report, which is created when the caller passes none.
        /// </summary>
        private unsafe void SetTuningPoint(pvtEnumPropertyType type, int mode, double pressure, double temperature, double value, ref ErrorReport report)
        {
            Report(ref report);
            m_BlackOilFluid->SetTuningPoint((Velroren.PVTToolbox.Common.pvtEnumPropertyType)type, mode, pressure, temperature, value, report.PVTToolboxErrorReport);
            GC.KeepAlive(this);
        }

        private static void Report(ref ErrorReport report)
        {
            if (report == null)
            {
                report = new ErrorReport();
            }
        }

        /// <summary>Fits the fluid's correlations to its tuning points; problems go to the report returned.</summary>
        public unsafe ErrorReport Calibrate()
        {
            var report = new ErrorReport();
            Module1.Calibrate(m_BlackOilFluid, report.PVTToolboxErrorReport);
            GC.KeepAlive(this);
            return report;
        }

        public unsafe ErrorReport ImportFromGFA(string gfa)
        {
            var report = new ErrorReport();
            Module1.ImportFromGFA(m_BlackOilFluid, gfa, report.PVTToolboxErrorReport);
            GC.KeepAlive(this);
            return report;
        }

        public unsafe ErrorReport ExportToGFA(ref string gfa)
        {
            var report = new ErrorReport();
            gfa = Module1.ExportToGFA(m_BlackOilFluid, report.PVTToolboxErrorReport);
            GC.KeepAlive(this);
            return report;
        }

        public unsafe void SetOilAPI(double api, ref ErrorReport report)
        {
            // API gravity is defined by the specific gravity: API = 141.5 / SG - 131.5.
            SetOilSpecificGravity(141.5 / (api + 131.5), ref report);
        }

        public unsafe void SetOilSpecificGravity(double specificGravity, ref ErrorReport report)
        {
            Report(ref report);
            m_BlackOilFluid->SetOilSpecificGravity(specificGravity);
            GC.KeepAlive(this);
        }

        public unsafe void SetGasSpecificGravity(double specificGravity, pvtEnumGasSpecGravCondition conditions, ref ErrorReport report)
        {
            Report(ref report);
            m_BlackOilFluid->SetGasSpecificGravity(specificGravity, (Velroren.PVTToolbox.Common.pvtEnumGasSpecGravCondition)conditions);
            GC.KeepAlive(this);
        }

        public unsafe void SetWaterSpecificGravity(double specificGravity, ref ErrorReport report)
        {
            Report(ref report);
            m_BlackOilFluid->SetWaterSpecificGravity(specificGravity);
            GC.KeepAlive(this);
        }

        /// <summary>Sets the mole fractions of carbon dioxide, hydrogen sulphide and nitrogen in the gas.</summary>
        public unsafe void SetImpurities(double co2, double h2s, double n2, ref ErrorReport report)
        {
            Report(ref report);
            m_BlackOilFluid->SetImpurities(co2, h2s, n2);
            GC.KeepAlive(this);
        }

        public unsafe void SetSeparatorConditions(double pressure, double temperature, ref ErrorReport report)
        {
            Report(ref report);
            m_BlackOilFluid->SetSeparatorConditions(pressure, temperature);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sets the relative volumes of gas, oil and water at stock tank, from which the gas/oil,
        /// water/oil and water/gas ratios follow.
        /// </summary>
        public unsafe void SetStockTankRelativeVolumes(double gas, double oil, double water, ref ErrorReport report)
        {
            Report(ref report);
            m_BlackOilFluid->SetStockTankRelativeVolumes(gas, oil, water);
            GC.KeepAlive(this);
        }

        public void GetSolutionGasOilRatioTuningPoint(ref double pressure, ref double temperature, ref double value)
        {
            GetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_SolutionGasOilRatio, ref pressure, ref temperature, ref value);
        }

        public void GetOilViscositySaturatedTuningPoint(ref double pressure, ref double temperature, ref double value)
        {
            GetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_OilViscositySaturated, ref pressure, ref temperature, ref value);
        }

        public void GetOilViscosityUnsaturatedTuningPoint(ref double pressure, ref double temperature, ref double value)
        {
            GetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_OilViscosityUnsaturated, ref pressure, ref temperature, ref value);
        }

        public void GetGasZFactorTuningPoint(ref double pressure, ref double temperature, ref double value)
        {
            GetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_GasZFactor, ref pressure, ref temperature, ref value);
        }

        public void GetGasViscosityTuningPoint(ref double pressure, ref double temperature, ref double value)
        {
            GetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_GasViscosity, ref pressure, ref temperature, ref value);
        }

        /// <summary>The oil FVF tuning points also give the mode they were set with.</summary>
        public unsafe void GetOilFVFSaturatedTuningPoint(ref int mode, ref double temperature, ref double pressure, ref double value)
        {
            m_BlackOilFluid->GetTuningPoint((Velroren.PVTToolbox.Common.pvtEnumPropertyType)pvtEnumPropertyType.pvtEnumPropertyType_OilFvfSaturated, ref mode, ref pressure, ref temperature, ref value);
            GC.KeepAlive(this);
        }

        public unsafe void GetOilFVFUnsaturatedTuningPoint(ref int mode, ref double temperature, ref double pressure, ref double value)
        {
            m_BlackOilFluid->GetTuningPoint((Velroren.PVTToolbox.Common.pvtEnumPropertyType)pvtEnumPropertyType.pvtEnumPropertyType_OilFvfUnsaturated, ref mode, ref pressure, ref temperature, ref value);
            GC.KeepAlive(this);
        }

        private unsafe void GetTuningPoint(pvtEnumPropertyType type, ref double pressure, ref double temperature, ref double value)
        {
            int mode = 0;
            m_BlackOilFluid->GetTuningPoint((Velroren.PVTToolbox.Common.pvtEnumPropertyType)type, ref mode, ref pressure, ref temperature, ref value);
            GC.KeepAlive(this);
        }
    }
}

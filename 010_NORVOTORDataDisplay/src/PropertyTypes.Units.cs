using System;
using System.Collections.Generic;

namespace NORVOTOR.Data.Display
{
    /// <summary>
    /// The table of property types: one type for each VariableType, set on the property of the
    /// same name, with its internal units and the units it can be shown in. A unit's factors
    /// convert from internal units: shown = internal x factor (+ offset for temperatures, - offset
    /// for gauge pressures). Internal units: C, kPa, kgmole/h, kg/h, m3/h, kJ/h, kg/m3, m, s, kW.
    /// </summary>
    public static partial class PropertyTypes
    {
        static PropertyTypes()
        {
            AllTypes = new Dictionary<string, PropertyType>(StringComparer.OrdinalIgnoreCase);
            UnitsToTypeMap = new Dictionary<string, PropertyType>();
            foreach (VariableType variableType in System.Enum.GetValues(typeof(VariableType)))
            {
                var type = new PropertyType(variableType);
                AllTypes[type.Name] = type;
                typeof(PropertyTypes).GetProperty(type.Name).SetValue(null, type);
            }

            const double psi = 0.145037738, atm = 1 / 101.325, lb = 2.20462262, ft = 3.2808399, ft3 = 35.3146667;
            const double bbl = 6.28981077, btu = 0.947817120, kcal = 0.238845897, cp = 0.238845897, lbft3 = 0.0624279606;

            Define(Temperature, "C", T("F", 1.8, 32), T("K", 1, 273.15), T("R", 1.8, 491.67));
            Define(DeltaTemp, "C", N("F", 1.8), N("K", 1), N("R", 1.8));
            Define(Pressure, "kPa", N("bar", 0.01), N("psia", psi), N("atm", atm), N("MPa", 0.001), N("Pa", 1000), N("kg/cm2", 0.0101971621),
                N("mmHg", 7.50061683), G("psig", psi, 14.6959488), G("kPag", 1, 101.325), G("barg", 0.01, 1.01325), G("kg/cm2g", 0.0101971621, 1.0332275));
            Define(PressureDrop, "kPa", N("bar", 0.01), N("psi", psi), N("atm", atm), N("MPa", 0.001), N("Pa", 1000), N("kg/cm2", 0.0101971621), N("mmHg", 7.50061683));
            Define(AbsPressure, "kPa", N("bar", 0.01), N("psia", psi), N("atm", atm), N("MPa", 0.001));
            Define(MolarFlow, "kgmole/h", N("lbmole/h", lb), N("kgmole/s", 1 / 3600.0), N("gmole/s", 1 / 3.6),
                new UnitDef("MMSCFD", ConversionType.StdGasFlow, ft3 * 24 / 1e6), new UnitDef("STD_m3/h", ConversionType.StdGasFlow, 1), new UnitDef("STD_m3/d", ConversionType.StdGasFlow, 24));
            Define(CompMoleFlow, "kgmole/h", N("lbmole/h", lb), N("kgmole/s", 1 / 3600.0));
            Define(MolarFlowrate, "kgmole/h", N("lbmole/h", lb), N("kgmole/s", 1 / 3600.0));
            Define(MassFlow, "kg/h", N("lb/h", lb), N("kg/s", 1 / 3600.0), N("tonne/h", 0.001), N("tonne/d", 0.024), N("lb/s", lb / 3600));
            Define(CompMassFlow, "kg/h", N("lb/h", lb), N("kg/s", 1 / 3600.0));
            Define(LiqVolFlow, "m3/h", N("barrel/day", bbl * 24), N("USGPM", 4.40286754), N("m3/d", 24), N("L/min", 1000 / 60.0), N("ft3/h", ft3));
            Define(StdLiqVolFlow, "m3/h", N("barrel/day", bbl * 24), N("m3/d", 24));
            Define(CompVolFlow, "m3/h", N("barrel/day", bbl * 24));
            Define(SmallVolFlow, "m3/h", N("L/h", 1000), N("USGPH", 264.172052));
            Define(StdGasFlow, "STD_m3/h", N("MMSCFD", ft3 * 24 / 1e6), N("SCFD", ft3 * 24), N("STD_m3/d", 24));
            Define(ActGasFlow, "ACT_m3/h", N("ACFM", ft3 / 60), N("ACT_m3/s", 1 / 3600.0));
            Define(ActVolFlow, "m3/h", N("ft3/min", ft3 / 60));
            Define(HeatFlow, "kJ/h", N("Btu/h", btu), N("kW", 1 / 3600.0), N("MW", 1 / 3.6e6), N("MMBtu/h", btu / 1e6), N("kcal/h", kcal), N("GJ/h", 1e-6));
            Define(Enthalpy, "kJ/kgmole", N("Btu/lbmole", btu / lb), N("kcal/kgmole", kcal));
            Define(Entropy, "kJ/kgmole-C", N("Btu/lbmole-F", cp), N("kcal/kgmole-C", kcal));
            Define(HeatCapacity, "kJ/kgmole-C", N("Btu/lbmole-F", cp), N("kcal/kgmole-C", kcal));
            Define(MassEnthalpy, "kJ/kg", N("Btu/lb", btu / lb), N("kcal/kg", kcal));
            Define(MassEntropy, "kJ/kg-C", N("Btu/lb-F", cp), N("kcal/kg-C", kcal));
            Define(MassHeatCap, "kJ/kg-C", N("Btu/lb-F", cp), N("kcal/kg-C", kcal));
            Define(MolarDensity, "kgmole/m3", N("lbmole/ft3", lbft3), N("gmole/L", 1));
            Define(AvgLiqDensity, "kgmole/m3", N("lbmole/ft3", lbft3));
            Define(StdLiqMoleDen, "kgmole/m3", N("lbmole/ft3", lbft3));
            Define(MassDensity, "kg/m3", N("lb/ft3", lbft3), N("g/cm3", 0.001));
            Define(StdLiqMassDen, "kg/m3", N("lb/ft3", lbft3), N("g/cm3", 0.001), new UnitDef("API_60", ConversionType.API), new UnitDef("SG @Std. Cond.", ConversionType.SG));
            Define(ActLiqDensity, "kg/m3", N("lb/ft3", lbft3), N("g/cm3", 0.001));
            Define(DeltaMassDensity, "kg/m3", N("lb/ft3", lbft3));
            Define(DeltaStdLiqMassDen, "kg/m3", N("lb/ft3", lbft3));
            Define(MolarVolume, "m3/kgmole", N("ft3/lbmole", ft3 / lb));
            Define(ThermCond, "W/m-K", N("Btu/hr-ft-F", 0.577789317));
            Define(Viscosity, "cP", N("Pa-s", 0.001), N("mPa-s", 1), N("lb/ft-s", 6.71968975e-4));
            Define(KinViscosity, "cSt", N("m2/s", 1e-6), N("ft2/s", 1.07639104e-5), new UnitDef("SUS @100F", ConversionType.SUS, 100), new UnitDef("SUS @210F", ConversionType.SUS, 210));
            Define(DeltaKinViscosity, "cSt", N("m2/s", 1e-6), N("ft2/s", 1.07639104e-5));
            Define(SurfaceTen, "dyne/cm", N("N/m", 0.001), N("mN/m", 1));
            Define(Length, "m", N("ft", ft), N("in", ft * 12), N("cm", 100), N("mm", 1000), N("km", 0.001), N("mile", 6.21371192e-4));
            Define(Height, "m", N("ft", ft), N("in", ft * 12), N("mm", 1000));
            Define(Width, "m", N("ft", ft), N("in", ft * 12), N("mm", 1000));
            Define(SmallLength, "m", N("mm", 1000), N("in", ft * 12));
            Define(Area, "m2", N("ft2", ft * ft), N("km2", 1e-6));
            Define(SmallArea, "m2", N("mm2", 1e6), N("in2", 1550.0031));
            Define(Volume, "m3", N("ft3", ft3), N("barrel", bbl), N("L", 1000), N("USGAL", 264.172052));
            Define(Velocity, "m/s", N("ft/s", ft), N("km/h", 3.6));
            Define(MassVelocity, "kg/h-m2", N("lb/hr-ft2", lb / (ft * ft)));
            Define(Mass, "kg", N("lb", lb), N("tonne", 0.001), N("g", 1000));
            Define(Work, "kW", N("hp", 1.34102209), N("MW", 0.001), N("W", 1000));
            Define(Power, "kW", N("hp", 1.34102209), N("MW", 0.001), N("W", 1000));
            Define(Energy, "kJ", N("Btu", btu), N("kWh", 1 / 3600.0), N("MJ", 0.001), N("GJ", 1e-6), N("MMBtu", btu / 1e6));
            Define(LowerHeatValue, "kJ/kgmole", N("Btu/lbmole", btu / lb));
            Define(MassLowerHeatValue, "kJ/kg", N("Btu/lb", btu / lb));
            Define(HeatOfVap, "kJ/kgmole", N("Btu/lbmole", btu / lb));
            Define(MassHeatOfVap, "kJ/kg", N("Btu/lb", btu / lb));
            Define(UA, "kJ/C-h", N("Btu/F-hr", btu / 1.8), N("kW/K", 1 / 3600.0));
            Define(HeatTranCoeff, "kJ/h-m2-C", N("W/m2-K", 1 / 3.6), N("Btu/hr-ft2-F", btu / (1.8 * ft * ft)));
            Define(Fouling, "C-h-m2/kJ", N("m2-K/W", 3.6), N("F-hr-ft2/Btu", 1.8 * ft * ft / btu));
            Define(HeatFlux, "kJ/h-m2", N("W/m2", 1 / 3.6), N("Btu/hr-ft2", btu / (ft * ft)));
            Define(Time, "seconds", N("minutes", 1 / 60.0), N("hours", 1 / 3600.0), N("days", 1 / 86400.0));
            Define(SmallTime, "seconds", N("ms", 1000));
            Define(LargeTime, "seconds", N("hours", 1 / 3600.0), N("days", 1 / 86400.0), N("years", 1 / 31536000.0));
            Define(Speed, "rpm", N("rad/s", Math.PI / 30));
            Define(AngularVelocity, "rad/s", N("rpm", 30 / Math.PI));
            Define(Frequency, "Hz", N("1/min", 60));
            Define(Angle, "rad", N("deg", 180 / Math.PI));
            Define(Percent, "%");
            Define(Cost, "Cost");
            Define(CostPerTime, "Cost/h", N("Cost/d", 24), N("Cost/yr", 8760));
            Define(CostPerEnergy, "Cost/kJ", N("Cost/MMBtu", 1e6 / btu), N("Cost/kWh", 3600));
            Define(ppmVol, "ppmvol");
            Define(ppmMass, "ppmwt");
            Define(ppmMoles, "ppmmol");
            Define(DeltappmVol, "ppmvol");
            Define(DeltappmMass, "ppmwt");
            Define(DeltappmMoles, "ppmmol");

            Delta(Temperature, DeltaTemp);
            Delta(Pressure, PressureDrop);
            Delta(AbsPressure, PressureDrop);
            Delta(KinViscosity, DeltaKinViscosity);
            Delta(SG, DeltaSG);
            Delta(VolConc, DeltaVolConc);
            Delta(ppmVol, DeltappmVol);
            Delta(MassConc, DeltaMassConc);
            Delta(ppmMass, DeltappmMass);
            Delta(MolConc, DeltaMolConc);
            Delta(ppmMoles, DeltappmMoles);
            Delta(StdLiqMassDen, DeltaStdLiqMassDen);
            Delta(MassDensity, DeltaMassDensity);

            foreach (var type in new[] { MolarFlow, MassFlow, LiqVolFlow, HeatFlow, CompMoleFlow, CompMassFlow, CompVolFlow, StdLiqVolFlow,
                StdGasFlow, ActGasFlow, ActVolFlow, SmallVolFlow, MolarFlowrate, Mass, Work, Power, Energy, Volume, Cost, CostPerTime, Count,
                ElecFlow, Emissions, FOEFlow, MassEnthalpyFlow, VolEnthFlow })
                type.CanSumValues = true;
            foreach (var type in new[] { Text, DateTime, Boolean, Enum, Attribute, Selection, Object, Null, Unknown, Ignored })
                type.CanPerformMathOperations = false;
            foreach (var type in new[] { VapourFraction, MoleFraction, MassFraction, VolFraction, PhaseMoleFrac, PhaseMassFrac, PhaseVolFrac, LiquidFraction, Fraction })
            {
                type.CppFormat = "%.4f";
                type.MinValue = 0;
                type.MaxValue = 1;
            }
            foreach (var type in new[] { Index, Count, PageNumber })
                type.CppFormat = "%.0f";
            foreach (var type in new[] { Temperature, Pressure, PressureDrop, DeltaTemp, Percent })
                type.CppFormat = "%.2f";
        }

        private struct UnitDef
        {
            public UnitDef(string units, ConversionType conversionType, params double[] factors)
            {
                Units = units;
                ConversionType = conversionType;
                Factors = factors;
            }

            public readonly string Units;
            public readonly ConversionType ConversionType;
            public readonly double[] Factors;
        }

        private static UnitDef N(string units, double factor)
        {
            return new UnitDef(units, ConversionType.Normal, factor, 0.0);
        }

        private static UnitDef T(string units, double factor, double offset)
        {
            return new UnitDef(units, ConversionType.Temperature, factor, offset);
        }

        private static UnitDef G(string units, double factor, double offset)
        {
            return new UnitDef(units, ConversionType.GaugePressure, factor, offset);
        }

        /// <summary>
        /// Gives type its internal units and display units; each unit maps to the first type that
        /// names it.
        /// </summary>
        private static void Define(PropertyType type, string internalUnits, params UnitDef[] units)
        {
            type.InternalUnits = internalUnits;
            type.AddUnits(internalUnits, ConversionType.Normal, 1.0, 0.0);
            foreach (var unit in units)
                type.AddUnits(unit.Units, unit.ConversionType, unit.Factors);
            foreach (var uom in type.Conversions)
                if (!UnitsToTypeMap.ContainsKey(uom.Units))
                    UnitsToTypeMap.Add(uom.Units, type);
        }

        private static void Delta(PropertyType type, PropertyType deltaType)
        {
            type.DeltaType = deltaType;
        }
    }
}

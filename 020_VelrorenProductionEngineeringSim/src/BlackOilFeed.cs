/*
 * Builds one OLGA BLACKOILFEED keyword from a BlackOilFluid. GenerateFrom sets the type, tag and
 * label, then calls SetFluidRatios. SetFluidRatios picks one gas ratio and the water cut, converts
 * them to OLGA units and appends them to the matching variables. GenerateFrom then creates an oil,
 * a gas and a water BlackOilComponent and records each component's label on this feed. Every value
 * goes in through Values.Add, so each call appends to the lists rather than replacing them.
 */
using System;
using System.Globalization;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class BlackOilFeed : OlgaKeyword
    {
        /// <summary>
        /// Each variable carries its OLGA keyword name from construction. The methods below fill
        /// Unit, DefaultUnit and the Values list rather than replacing the objects.
        /// </summary>
        private OlgaVariable _label = new OlgaVariable("LABEL");
        private OlgaVariable _oilComponent = new OlgaVariable("OILCOMPONENT");
        private OlgaVariable _waterComponent = new OlgaVariable("WATERCOMPONENT");
        private OlgaVariable _gasComponent = new OlgaVariable("GASCOMPONENT");
        private OlgaVariable _gOR = new OlgaVariable("GOR");
        private OlgaVariable _gLR = new OlgaVariable("GLR");
        private OlgaVariable _oGR = new OlgaVariable("OGR");
        private OlgaVariable _lGR = new OlgaVariable("LGR");
        private OlgaVariable _waterCut = new OlgaVariable("WATERCUT");

        /// <summary>
        /// The setters swap in a whole OlgaVariable, so values added to the previous instance are
        /// not carried over to the new one.
        /// </summary>
        public OlgaVariable GLR
        {
            get
            {
                return _gLR;
            }
            set
            {
                _gLR = value;
            }
        }

        public OlgaVariable GOR
        {
            get
            {
                return _gOR;
            }
            set
            {
                _gOR = value;
            }
        }

        public OlgaVariable LGR
        {
            get
            {
                return _lGR;
            }
            set
            {
                _lGR = value;
            }
        }

        public OlgaVariable OGR
        {
            get
            {
                return _oGR;
            }
            set
            {
                _oGR = value;
            }
        }

        public OlgaVariable WaterCut
        {
            get
            {
                return _waterCut;
            }
            set
            {
                _waterCut = value;
            }
        }

        public OlgaVariable Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public OlgaVariable GasComponent
        {
            get
            {
                return _gasComponent;
            }
            set
            {
                _gasComponent = value;
            }
        }

        public OlgaVariable OilComponent
        {
            get
            {
                return _oilComponent;
            }
            set
            {
                _oilComponent = value;
            }
        }

        public OlgaVariable WaterComponent
        {
            get
            {
                return _waterComponent;
            }
            set
            {
                _waterComponent = value;
            }
        }

        /// <summary>
        /// Ratios start as NaN, meaning "not given". They are read from one place only, chosen by
        /// HasOverride, and then written to at most one gas-ratio variable and at most the water
        /// cut. Values are converted with UnitManager.Instance.OlgaUnits.
        /// </summary>
        internal void SetFluidRatios(BlackOilFluid fluid)
        {
            UnitManager unitInstance = UnitManager.Instance;
            double gasToLiquidRatio = double.NaN;
            double gasToOilRatio = double.NaN;
            double liquidToGasRatio = double.NaN;
            double oilToGasRatio = double.NaN;
            double waterCut = double.NaN;
            double gasToWaterRatio = double.NaN;
            double waterToGasRatio = double.NaN;

            // With an override, Source takes precedence over Injector. If both are null, every
            // ratio stays NaN and nothing is written below.
            if (fluid.HasOverride)
            {
                if (fluid.Source != null)
                {
                    Source source = fluid.Source;
                    gasToLiquidRatio = source.GLR;
                    gasToOilRatio = source.GOR;
                    liquidToGasRatio = source.LGR;
                    oilToGasRatio = source.OGR;
                    waterCut = source.WaterCut;
                    gasToWaterRatio = source.GWR;
                    waterToGasRatio = source.WGR;
                }
                else if (fluid.Injector != null)
                {
                    Injector injector = fluid.Injector;
                    gasToLiquidRatio = injector.GLR;
                    gasToOilRatio = injector.GOR;
                    liquidToGasRatio = injector.LGR;
                    oilToGasRatio = injector.OGR;
                    waterCut = injector.WaterCut;
                    gasToWaterRatio = injector.GWR;
                    waterToGasRatio = injector.WGR;
                }
            }
            else
            {
                gasToLiquidRatio = fluid.GLR;
                gasToOilRatio = fluid.GOR;
                liquidToGasRatio = fluid.LGR;
                oilToGasRatio = fluid.OGR;
                waterCut = fluid.WaterCut;
                gasToWaterRatio = fluid.GWR;
                waterToGasRatio = fluid.WGR;
            }

            // Specify only one of the gas ratios
            if (!double.IsNaN(gasToLiquidRatio) && !double.IsInfinity(gasToLiquidRatio))
            {
                // A NaN or infinite ratio counts as absent, and the first usable one in the order
                // GLR, GOR, LGR, OGR wins. Example: GLR is NaN and GOR is 500, so only GOR gets a
                // value and LGR and OGR are ignored even if set.
                GLR.DefaultUnit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Gas_To_Liquid_Ratio).ToString();
                GLR.Unit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Gas_To_Liquid_Ratio).ToString();
                // Values are formatted with the invariant culture, so the decimal separator is
                // always a point, for example "1234.5" on any machine locale.
                GLR.Values.Add(unitInstance.OlgaUnits.ConvertTo(UnitsType.ParameterType.Gas_To_Liquid_Ratio, gasToLiquidRatio).ToString(CultureInfo.InvariantCulture));
            }
            else if (!double.IsNaN(gasToOilRatio) && !double.IsInfinity(gasToOilRatio))
            {
                GOR.DefaultUnit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Gas_To_Liquid_Ratio).ToString();
                GOR.Unit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Gas_To_Liquid_Ratio).ToString();
                GOR.Values.Add(unitInstance.OlgaUnits.ConvertTo(UnitsType.ParameterType.Gas_To_Liquid_Ratio, gasToOilRatio).ToString(CultureInfo.InvariantCulture));
            }
            else if (!double.IsNaN(liquidToGasRatio) && !double.IsInfinity(liquidToGasRatio))
            {
                LGR.DefaultUnit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Liquid_To_Gas_Ratio).ToString();
                LGR.Unit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Liquid_To_Gas_Ratio).ToString();
                LGR.Values.Add(unitInstance.OlgaUnits.ConvertTo(UnitsType.ParameterType.Liquid_To_Gas_Ratio, liquidToGasRatio).ToString(CultureInfo.InvariantCulture));
            }
            else if (!double.IsNaN(oilToGasRatio) && !double.IsInfinity(oilToGasRatio))
            {
                OGR.DefaultUnit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Liquid_To_Gas_Ratio).ToString();
                OGR.Unit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Liquid_To_Gas_Ratio).ToString();
                OGR.Values.Add(unitInstance.OlgaUnits.ConvertTo(UnitsType.ParameterType.Liquid_To_Gas_Ratio, oilToGasRatio).ToString(CultureInfo.InvariantCulture));
            }

            // Other ratios just need specifying to be used
            if (!double.IsNaN(waterCut) && !double.IsInfinity(waterCut))
            {
                // The water cut takes precedence. GWR and WGR are never written; they only produce
                // a warning, and only when no usable water cut exists.
                WaterCut.DefaultUnit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Water_Cut).ToString();
                WaterCut.Unit = unitInstance.OlgaUnits.GetUnit(UnitsType.ParameterType.Water_Cut).ToString();
                WaterCut.Values.Add(unitInstance.OlgaUnits.ConvertTo(UnitsType.ParameterType.Water_Cut, waterCut).ToString(CultureInfo.InvariantCulture));
            }
            else if (!double.IsNaN(gasToWaterRatio) && !double.IsInfinity(gasToWaterRatio))
            {
                Logger.Write("OLGA does not support GWR ratio so this value has not been set in OLGA", MessageType.mtWarning);
            }
            else if (!double.IsNaN(waterToGasRatio) && !double.IsInfinity(waterToGasRatio))
            {
                Logger.Write("OLGA does not support WGR ratio so this value has not been set in OLGA", MessageType.mtWarning);
            }
        }

        /// <summary>
        /// Type must be set before Tag, because the tag is built from it. The three components are
        /// created here and handed back through the out parameters, and the feed refers to each one
        /// by its first label value.
        /// </summary>
        public void GenerateFrom(Network network, BlackOilFluid fluid, out BlackOilComponent oil, out BlackOilComponent gas, out BlackOilComponent water)
        {
            this.Type = "BLACKOILFEED";
            // The fluid name goes through ConvertToOlga for the tag, but it is added unchanged as
            // the LABEL value.
            this.Tag = this.Type + "_" + ConversionHelper.ConvertToOlga(Convert.ToString(fluid.Name));
            this.Label.Values.Add(fluid.Name);
            this.SetFluidRatios(fluid);

            oil = new BlackOilComponent();
            oil.GenerateFrom(fluid, BlackOilComponent.ComponentTypes.OIL);
            // Values[0] requires the component's GenerateFrom to have added at least one label
            // value. Otherwise indexing throws ArgumentOutOfRangeException.
            this.OilComponent.Values.Add(oil.Label.Values[0]);

            gas = new BlackOilComponent();
            gas.GenerateFrom(fluid, BlackOilComponent.ComponentTypes.GAS);
            this.GasComponent.Values.Add(gas.Label.Values[0]);

            water = new BlackOilComponent();
            water.GenerateFrom(fluid, BlackOilComponent.ComponentTypes.WATER);
            this.WaterComponent.Values.Add(water.Label.Values[0]);
        }
    }
}

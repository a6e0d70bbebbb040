namespace Velroren.Production.Engineering.Simulation.Olga
{
#region using directives

using System;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Globalization;

#endregion

    /// <summary>
    /// PIPESIM Blackoil Component
    /// </summary>
    public class BlackOilComponent : OlgaKeyword
    {
        /// <summary>
        /// Defines the Water Specific Gravity
        /// </summary>
        public OlgaVariable WaterSpecificGravity
        {
            get { return _waterSpecificGravity; }
            set { _waterSpecificGravity = value; }
        }

        /// <summary>
        /// Defines the Nitrogen Mole Fraction in the Component
        /// </summary>
        public OlgaVariable N2MoleFraction
        {
            get { return _n2MoleFraction; }
            set { _n2MoleFraction = value; }
        }

        /// <summary>
        /// Defines the Carbon Dioxide Mole Fraction in the Component
        /// </summary>
        public OlgaVariable CO2MoleFraction
        {
            get { return _cO2MoleFraction; }
            set { _cO2MoleFraction = value; }
        }

        /// <summary>
        /// Defines the Hydrogen Sulphide Mole Fraction in the Component
        /// </summary>
        public OlgaVariable H2SMoleFraction
        {
            get { return _h2SMoleFraction; }
            set { _h2SMoleFraction = value; }
        }

        /// <summary>
        /// Defines the API Gravity
        /// </summary>
        public OlgaVariable APIGravity
        {
            get { return _aPIGravity; }
            set { _aPIGravity = value; }
        }

        /// <summary>
        /// Defines the Oil Specific Gravity
        /// </summary>
        public OlgaVariable OilSpecificGravity
        {
            get { return _oilSpecificGravity; }
            set { _oilSpecificGravity = value; }
        }

        /// <summary>
        /// Defines the Gas Specific Gravity
        /// </summary>
        public OlgaVariable GasSpecificGravity
        {
            get { return _gasSpecificGravity; }
            set { _gasSpecificGravity = value; }
        }

        /// <summary>
        /// Defines the Component Type
        /// </summary>
        public OlgaVariable ComponentType
        {
            get { return _componentType; }
            set { _componentType = value; }
        }

        /// <summary>
        /// Defines the Label for the Component
        /// </summary>
        public OlgaVariable Label
        {
            get { return _label; }
            set { _label = value; }
        }


        /// <summary>
        /// Generated an Oil Component
        /// </summary>
        /// <param name="fluid">Fluid</param>
        private void GenerateOil(BlackOilFluid fluid)
        {
            // Each component gets a distinct tag built from the converted fluid name plus an _OIL
            // suffix, so one fluid can emit oil, gas and water keywords side by side without
            // clashing.
            Tag = "BLACKOILCOMPONENT_" + ConversionHelper.ConvertToOlga(fluid.Name) + "_OIL";

            // Values are appended, not replaced, so calling this twice on one instance leaves two
            // labels; create a fresh component per fluid and phase.
            Label.Values.Add(fluid.Name + "-OIL");
            
            ComponentType.Values.Add(ComponentTypes.OIL.ToString());
            
            // convert API gravity to oil specific gravity relative to water
            double oilRef = 141.5 / (fluid.API + 131.5);
            // Standard API relation: at 10 API the result is 141.5 / 141.5 = 1.0, and at 35 API it
            // is 141.5 / 166.5 ≈ 0.85. An API of -131.5 divides by zero and gives Infinity rather
            // than throwing.
            OilSpecificGravity.Values.Add((oilRef).ToString(CultureInfo.InvariantCulture));
            // Invariant culture keeps the decimal point as '.', whatever the machine locale, so
            // the keyword file parses the same everywhere.
            APIGravity.Values.Add(fluid.API.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Generates a Gas Component
        /// </summary>
        /// <param name="fluid">Fluid</param>
        private void GenerateGas(BlackOilFluid fluid)
        {
            Tag = "BLACKOILCOMPONENT_" + ConversionHelper.ConvertToOlga(fluid.Name) + "_GAS";

            // The label suffix matches the tag suffix, so oil, gas and water components of one
            // fluid stay apart in the library.
            Label.Values.Add(fluid.Name + "-GAS");
            
            ComponentType.Values.Add(ComponentTypes.GAS.ToString());
            
            GasSpecificGravity.Values.Add(fluid.GasSpecificGravity.ToString(CultureInfo.InvariantCulture));
            
            // The three mole fractions are written exactly as the fluid holds them; nothing here
            // checks their range or their sum.
            H2SMoleFraction.Values.Add(fluid.H2SFraction.ToString(CultureInfo.InvariantCulture));

            CO2MoleFraction.Values.Add(fluid.CO2Fraction.ToString(CultureInfo.InvariantCulture));

            N2MoleFraction.Values.Add(fluid.N2Fraction.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Generates a Water Component
        /// </summary>
        /// <param name="fluid">Fluid</param>
        private void GenerateWater(BlackOilFluid fluid)
        {
            Tag = "BLACKOILCOMPONENT_" + ConversionHelper.ConvertToOlga(fluid.Name) + "_WATER";

            Label.Values.Add(fluid.Name + "-WATER");
            
            ComponentType.Values.Add(ComponentTypes.WATER.ToString());
            
            WaterSpecificGravity.Values.Add(fluid.WaterSpecificGravity.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Generates a Blackoil-component in the fluids library
        /// </summary>
        /// <param name="fluid">Fluid</param>
        /// <param name="type">Component Type</param>
        internal void GenerateFrom(BlackOilFluid fluid, ComponentTypes type)
        {
            // Type is set before branching, so even a type value outside the three enum members
            // leaves a BLACKOILCOMPONENT with its type set but no tag, label or values.
            Type = "BLACKOILCOMPONENT";

            // Exactly one generator runs per call; to emit all three phases for one fluid, build
            // three instances and call this once for each type.
            if (type == ComponentTypes.GAS) GenerateGas(fluid);
            else if (type == ComponentTypes.OIL) GenerateOil(fluid);
            else if (type == ComponentTypes.WATER) GenerateWater(fluid);
            
        }

        /// <summary>
        /// OLGA Component Types
        /// </summary>
        public enum ComponentTypes
        {
            /// <summary>
            /// Oil Component
            /// </summary>
            OIL,
            /// <summary>
            /// Gas Component
            /// </summary>
            GAS,
            /// <summary>
            /// Water Component
            /// </summary>
            WATER,
        }

        private OlgaVariable _label = new OlgaVariable("LABEL");
        private OlgaVariable _componentType = new OlgaVariable("TYPE");
        private OlgaVariable _gasSpecificGravity = new OlgaVariable("GASSPECIFICGRAVITY");
        private OlgaVariable _oilSpecificGravity = new OlgaVariable("OILSPECIFICGRAVITY");
        /// <summary>
        /// The keyword string is written exactly as given here, with its case, so changing it
        /// changes the output file.
        /// </summary>
        private OlgaVariable _aPIGravity = new OlgaVariable("APIGRAVITY");
        private OlgaVariable _waterSpecificGravity = new OlgaVariable("WATERSPECIFICGRAVITY");
        private OlgaVariable _h2SMoleFraction = new OlgaVariable("H2SMOLEFRACTION");
        private OlgaVariable _cO2MoleFraction = new OlgaVariable("CO2MOLEFRACTION");
        private OlgaVariable _n2MoleFraction = new OlgaVariable("N2MOLEFRACTION");
    }
}

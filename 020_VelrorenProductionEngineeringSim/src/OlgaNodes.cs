namespace Velroren.Production.Engineering.Simulation.Olga
{
#region using directives

using System;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;


#endregion
    /// <summary>
    /// OLGA Node Parameters Base Class
    /// </summary>
    public class OlgaNodeParameters : NetworkEquipment
    {
        /// <summary>
        /// Defines the Node Type
        /// </summary>
        public OlgaVariable NodeType { get; set; }
        /// <summary>
        /// Defines the fluid at the node
        /// </summary>
        public OlgaVariable Fluid {get; set;}
        
        private OlgaVariable _feedName = new OlgaVariable("FEEDNAME");
        private OlgaVariable _feedSTDFlow = new OlgaVariable("FEEDSTDFLOW");
        private OlgaVariable _feedVolFraction = new OlgaVariable("FEEDVOLFRACTION");
        private OlgaVariable _feedMassFlow = new OlgaVariable("FEEDMASSFLOW");
        private OlgaVariable _feedMassFraction = new OlgaVariable("FEEDMASSFRACTION");
        
        /// <summary>
        /// Default OLGA Node Parameters Constructor
        /// </summary>
        public OlgaNodeParameters()
        {
            Fluid = new OlgaVariable("FLUID");
            NodeType = new OlgaVariable("TYPE");
        }

        /// <summary>
        /// Provides a Feed Structure in case the node feeds fluid into the system, Volume Fraction
        /// </summary>
        public OlgaVariable FeedVolFraction
        {
            get { return _feedVolFraction; }
            set { _feedVolFraction = value; }
        }

        /// <summary>
        /// Provides a Feed Structure in case the node feeds fluid into the system, Mass Fraction
        /// </summary>
        public OlgaVariable FeedMassFraction
        {
            get { return _feedMassFraction; }
            set { _feedMassFraction = value; }
        }

        /// <summary>
        /// Provides a Feed Structure in case the node feeds fluid into the system, Standard Flow
        /// </summary>
        public OlgaVariable FeedSTDFlow
        {
            get { return _feedSTDFlow; }
            set { _feedSTDFlow = value; }
        }

        /// <summary>
        /// Provides a feed structure in case the node feeds fluid into the system, Mass Flow
        /// </summary>
        public OlgaVariable FeedMassFlow
        {
            get { return _feedMassFlow; }
            set { _feedMassFlow = value; }
        }

        /// <summary>
        /// Provides a Feed Structure in case the node feeds fluid into the system, Name
        /// </summary>
        public OlgaVariable FeedName
        {
            get { return _feedName; }
            set { _feedName = value; }
        }
    }

    /// <summary>
    /// OLGA Mass Flow Node Parameters
    /// </summary>
    public class OlgaMassFlowParameters : OlgaNodeParameters
    {

        /// <summary>
        /// Defines a Phase
        /// </summary>
        public OlgaVariable Phase { get; set; }
        /// <summary>
        /// Defines a Total water faction
        /// </summary>
        public OlgaVariable TotalWaterFraction { get; set; }
        /// <summary>
        /// Defines a Massflow
        /// </summary>
        public OlgaVariable MassFLow { get; set; }

        /// <summary>
        /// Defines a standard flowrate
        /// </summary>
        public OlgaVariable StdFlowRate { get; set; }
        /// <summary>
        /// Defines a Temperature
        /// </summary>
        public OlgaVariable Temperature { get; set; }
        /// <summary>
        /// Defines a Pressure
        /// </summary>
        public OlgaVariable Pressure { get; set; }

        /// <summary>
        /// Default OLGA Mass Flow Constructor
        /// </summary>
        public OlgaMassFlowParameters()
        {
            Pressure = new OlgaVariable("PRESSURE");
            Temperature = new OlgaVariable("TEMPERATURE");
            StdFlowRate = new OlgaVariable("STDFLOWRATE");
            MassFLow = new OlgaVariable("MASSFLOW");
            TotalWaterFraction = new OlgaVariable("TOTALWATERFRACTION");
            Phase = new OlgaVariable("PHASE");
        }
        
        /// <summary>
        /// Phases Enum type for OLGA keywords
        /// </summary>
        public enum PhaseTypes
        {
            LIQUID, WATER, GAS, OIL
        }
    }

    /// <summary>
    /// OLGA Pressure Node Parameters
    /// </summary>
    public class OlgaPressureParameters : OlgaNodeParameters
    {

        /// <summary>
        /// Defines the massflow of the system
        /// </summary>
        public OlgaVariable MassFlow { get; set; }
        /// <summary>
        /// Defines the time
        /// </summary>
        public OlgaVariable Time { get; set; }
        /// <summary>
        /// Defines the water faction of the node
        /// </summary>
        public OlgaVariable TotalWaterFraction { get; set; }

        /// <summary>
        /// Defines the meg faction of the node
        /// </summary>
        public OlgaVariable TotalMegFraction { get; set; }
        /// <summary>
        /// Defines the gas faction
        /// </summary>
        public OlgaVariable GasFraction { get; set; }
        /// <summary>
        /// Defines the temperature
        /// </summary>
        public OlgaVariable Temperature { get; set; }
        /// <summary>
        /// Defines the pressure
        /// </summary>
        public OlgaVariable Pressure { get; set; }
        /// <summary>
        /// Defines a standard flowrate of the system
        /// </summary>
        public OlgaVariable STDFlowrate { get; set; }
        /// <summary>
        /// Defines the watercut of the fluid
        /// </summary>
        public OlgaVariable WaterCut { get; set; }

        /// <summary>
        /// Default OLGA Pressure Constructor
        /// </summary>
        public OlgaPressureParameters()
        {
            MassFlow = new OlgaVariable("MASSFLOW");
            WaterCut = new OlgaVariable("WATERCUT");
            STDFlowrate = new OlgaVariable("STDFLOWRATE");
            Pressure = new OlgaVariable("PRESSURE");
            Temperature = new OlgaVariable("TEMPERATURE");
            GasFraction = new OlgaVariable("GASFRACTION");
            TotalMegFraction = new OlgaVariable("TOTALMEGFRACTION");
            TotalWaterFraction = new OlgaVariable("TOTALWATERFRACTION");
            Time = new OlgaVariable("TIME");
        }
    }

    /// <summary>
    /// OLGA Closed Node Parameters
    /// </summary>
    public class OlgaClosedParameters : OlgaNodeParameters
    {
    }

    /// <summary>
    /// OLGA Internal Node Parameters
    /// </summary>
    public class OlgaInternalParameters : OlgaNodeParameters
    {
    }

    /// <summary>
    /// OLGA Node Base
    /// </summary>
    public class OlgaNode : NetworkEquipment
    {
    }

    /// <summary>
    /// OLGA Mass Flow Node
    /// </summary>
    public class OlgaMassFLow : OlgaNode
    {        
        private OlgaMassFlowParameters _parameters = new OlgaMassFlowParameters();
        /// <summary>
        /// Defines the Mass Flow Parameters
        /// </summary>
        public OlgaMassFlowParameters Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Default OLGA Mass Flow Constructor
        /// </summary>
        public OlgaMassFLow()
        {
        }

        /// <summary>
        /// Generates a MassFLow Node from a PIPESIM Source
        /// </summary>
        /// <param name="source">PIPESIM Source</param>
        public void GenerateFrom(Source source)
        {

            // get unit manager
            UnitManager unitManager = UnitManager.Instance;
            
            this.Type = "NODE";
            // Tag is built from the trimmed, converted source name, and Parameters.Tag builds on
            // it, so this line must run first.
            this.Tag = this.Type + "_" + ConversionHelper.ConvertToOlga(source.Name.TrimEnd(' '));
            this.ID = source.Id;
            // ID holds the source's Id and AssociatedID holds its durable instance id, keeping a
            // link from the node back to the model object.
            this.AssociatedID = source.DurableId.Instance;

            this.Parameters.Type = "PARAMETERS";
            this.Parameters.Tag = this.Tag + "." + this.Parameters.Type + "." + ConversionHelper.ConvertToOlga(source.Name.TrimEnd(' '));
            this.Parameters.Label.Values.Add(source.Name);
            // Node type is always MASSFLOW for a source, whether or not it has a fluid.
            this.Parameters.NodeType.Values.Add("MASSFLOW");

            // Configure Pressure And Temperature units
            string pUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            string TUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            this.Parameters.Temperature.DefaultUnit = TUnit;
            this.Parameters.Temperature.Unit = TUnit;
            // Temperature and pressure are always written, even when no flow rate case below
            // matches.
            this.Parameters.Temperature.Values.Add(unitManager.OlgaUnits.
                ConvertTo(UnitsType.ParameterType.Temperature, source.Temperature).ToString(CultureInfo.InvariantCulture));
            this.Parameters.Pressure.DefaultUnit = pUnit;
            this.Parameters.Pressure.Unit = pUnit;
            this.Parameters.Pressure.Values.Add(unitManager.OlgaUnits.
                ConvertTo(UnitsType.ParameterType.Pressure, source.Pressure).ToString(CultureInfo.InvariantCulture));
            

            OlgaVariable stdFlowRate, mass;
            BlackOilFluid blackOilFluid = source.AssociatedBlackOilFluid;

            // When a black-oil fluid is present, rates go into the FEED* variables, together with
            // fluid name, feed name and the fluid's water cut. Without one, they go into the plain
            // STDFLOWRATE and MASSFLOW keywords.
            if (blackOilFluid != null)
            {
                // These locals only alias the chosen OlgaVariable objects, so the switch below
                // writes straight into the parameters.
                stdFlowRate = Parameters.FeedSTDFlow;
                mass = Parameters.FeedMassFlow;

                Parameters.Fluid.Values.Add(blackOilFluid.Name);

                Parameters.FeedName.Values.Add(blackOilFluid.Name);
                Parameters.TotalWaterFraction.Values.Add(blackOilFluid.WaterCut.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                stdFlowRate = Parameters.StdFlowRate;
                mass = Parameters.MassFLow;

            }
            
            // Any other rate type falls through with no flow and no phase written.
            switch (source.SelectedRateType)
            {
                case FlowRateType.GasFlowRate:

                    Parameters.Phase.Values.Add(OlgaBoundaries.PhaseType.GAS.ToString());

                    stdFlowRate.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Gas_Flowrate).ToString();
                    stdFlowRate.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Gas_Flowrate).ToString();
                    stdFlowRate.Values.Add(unitManager.OlgaUnits.
                        ConvertTo(UnitsType.ParameterType.Gas_Flowrate, source.GasFlowRate).ToString(CultureInfo.InvariantCulture));

                    break;

                case FlowRateType.LiquidFlowRate:

                    Parameters.Phase.Values.Add(OlgaBoundaries.PhaseType.LIQUID.ToString());

                    stdFlowRate.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Liquid_Flowrate).ToString();
                    stdFlowRate.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Liquid_Flowrate).ToString();
                    stdFlowRate.Values.Add(unitManager.OlgaUnits.
                        ConvertTo(UnitsType.ParameterType.Liquid_Flowrate, source.LiquidFlowRate).ToString(CultureInfo.InvariantCulture));

                    break;

                // The mass case sets no phase, unlike the gas and liquid cases.
                case FlowRateType.MassFlowRate:

                    mass.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Mass_Flowrate).ToString();
                    mass.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Mass_Flowrate).ToString();
                    mass.Values.Add(unitManager.OlgaUnits.
                        ConvertTo(UnitsType.ParameterType.Mass_Flowrate, source.MassFlowRate).ToString(CultureInfo.InvariantCulture));

                    break;
            }


            Logger.Write("Converted " + source.Name + " to an OLGA MassFlow Node", MessageType.mtInfo);
        }
    }
}

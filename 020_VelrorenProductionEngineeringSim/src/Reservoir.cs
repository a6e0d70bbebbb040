/*
 * Converts domain model objects into OLGA keyword data held as named OlgaVariable objects, each of
 * which carries a value list plus a unit and default unit. Reservoir only holds such variables.
 * OlgaSource and OlgaHeatExchanger fill the inherited boundary fields (Type, Tag, Label, Pipe,
 * Section, Phase) and their own variables from an injector, source, sink, heat exchanger or
 * generic equipment. Units come from UnitManager.Instance.OlgaUnits, and numbers are written as
 * invariant-culture strings. OlgaConnectionCollection walks model branches, builds one flowpath
 * per branch and the connections at its ends, and returns the flowpaths in a new network
 * collection. Every GenerateFrom appends to value lists, so calling it twice on one object leaves
 * duplicate entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// Holds one OlgaVariable per reservoir keyword and contains no logic. Each field is created
    /// with its keyword name, so a getter returns a usable variable unless a caller assigns null or
    /// a differently named variable through the setter.
    /// </summary>
    public class Reservoir
    {
        

        /// <summary>
        /// The setters replace the whole variable, and with it the keyword name it was built with,
        /// instead of copying values into the existing one.
        /// </summary>
        private OlgaVariable _rOGSt = new OlgaVariable("ROGST");
        public OlgaVariable ROGSt
        {
            get { return _rOGSt; }
            set { _rOGSt = value; }
        }

        private OlgaVariable _rOLSt = new OlgaVariable("ROLST");
        public OlgaVariable ROLSt
        {
            get { return _rOLSt; }
            set { _rOLSt = value; }
        }

        private OlgaVariable _gORST = new OlgaVariable("GORST");
        public OlgaVariable GORST
        {
            get { return _gORST; }
            set { _gORST = value; }
        }

        private OlgaVariable _visLRes = new OlgaVariable("VISLRES");
        public OlgaVariable VisLRes
        {
            get { return _visLRes; }
            set { _visLRes = value; }
        }

        private OlgaVariable _bOOil = new OlgaVariable("BOOIL");
        public OlgaVariable BOOil
        {
            get { return _bOOil; }
            set { _bOOil = value; }
        }

        private OlgaVariable _skinD = new OlgaVariable("SKIND");
        public OlgaVariable SkinD
        {
            get { return _skinD; }
            set { _skinD = value; }
        }

        private OlgaVariable _visGRes = new OlgaVariable("VISGRES");
        public OlgaVariable VisGRes
        {
            get { return _visGRes; }
            set { _visGRes = value; }
        }

        private OlgaVariable _KPerm = new OlgaVariable("KPERM");
        public OlgaVariable KPerm
        {
            get { return _KPerm; }
            set { _KPerm = value; }
        }

        private OlgaVariable _hPay = new OlgaVariable("HPAY");
        public OlgaVariable HPay
        {
            get { return _hPay; }
            set { _hPay = value; }
        }

        private OlgaVariable _zFact = new OlgaVariable("ZFACT");
        public OlgaVariable ZFact
        {
            get { return _zFact; }
            set { _zFact = value; }
        }

        private OlgaVariable _holes= new OlgaVariable("HOLES");
        public OlgaVariable Holes
        {
            get { return _holes; }
            set { _holes = value; }
        }

        private OlgaVariable _skins = new OlgaVariable("SKINS");
        public OlgaVariable Skins
        {
            get { return _skins; }
            set { _skins = value; }
        }

        private OlgaVariable _resText = new OlgaVariable("RESTEXT");
        public OlgaVariable ResText
        {
            get { return _resText; }
            set { _resText = value; }
        }


        private OlgaVariable _qMax = new OlgaVariable("QMAX");
        public OlgaVariable QMax
        {
            get { return _qMax; }
            set { _qMax = value; }
        }

        private OlgaVariable _bPPressure = new OlgaVariable("BPPRESSURE");
        public OlgaVariable BPPressure
        {
            get { return _bPPressure; }
            set { _bPPressure = value; }
        }


        private OlgaVariable _gasInj = new OlgaVariable("GASINJ");
        public OlgaVariable GasInj
        {
            get { return _gasInj; }
            set { _gasInj = value; }

        }

        private OlgaVariable _oilInj = new OlgaVariable("OILINJ");
        public OlgaVariable OilInj
        {
            get { return _oilInj; }
            set { _oilInj = value; }

        }

        private OlgaVariable _watInj = new OlgaVariable("WATINJ");
        public OlgaVariable WatInj
        {
            get { return _watInj; }
            set { _watInj = value; }

        }


      
    }

    /// <summary>
    /// Describes a mass source at a pipe section boundary. Each overload of GenerateFrom fills the
    /// variables from one kind of model object, either an injector, a source or a sink, and a sink
    /// is written as a negative source.
    /// </summary>
    public class OlgaSource: OlgaBoundaries
    {
       
        /// <summary>
        /// The names are written out through ToString as keyword values. The shown code only ever
        /// writes MASS.
        /// </summary>
        public enum SourceTypes
        {
            MASS,
            PRESSUREDRIVEN

        }

		private OlgaVariable _sourceType = new OlgaVariable("SOURCETYPE");
        public OlgaVariable SourceType
        {
            get { return _sourceType; }
            set { _sourceType = value; }

        }

        private OlgaVariable _temperature = new OlgaVariable("TEMPERATURE");
        public OlgaVariable Temperature
        {
            get { return _temperature;  }
            set { _temperature = value; }  
        }

        private OlgaVariable _time = new OlgaVariable("TIME");
        public OlgaVariable Time
        {
            get { return _time; }
            set { _time = value; }
        }

       
        /// <summary>
        /// The plain MassFlow and STDFlowrate pair is used when the model object has no black oil
        /// fluid. FeedMassFlow and FeedSTDFlow are used when it has one.
        /// </summary>
        private OlgaVariable _massFlow = new OlgaVariable("MASSFLOW");

      
        public OlgaVariable MassFlow
        {
            get { return _massFlow; }
            set { _massFlow = value; }
        }


        private OlgaVariable _sTDFlowrate = new OlgaVariable("STDFLOWRATE");
        public OlgaVariable STDFlowrate
        {
            get { return _sTDFlowrate; }
            set { _sTDFlowrate = value; }
        }


        private OlgaVariable _gLR = new OlgaVariable("GLR");
        public OlgaVariable GLR
        {
            get { return _gLR; }
            set { _gLR = value; }
        }

        private OlgaVariable _gOR = new OlgaVariable("GOR");
        public OlgaVariable GOR
        {
            get { return _gOR; }
            set { _gOR = value; }
        }
      


        private OlgaVariable _waterCut = new OlgaVariable("WATERCUT");
        public OlgaVariable WaterCut
        {
            get { return _waterCut; }
            set { _waterCut = value; }
        }


        private OlgaVariable _feedName = new OlgaVariable("FEEDNAME");
        public OlgaVariable FeedName
        {
            get { return _feedName; }
            set { _feedName = value; }
        }

        private OlgaVariable _feedSTDFlow = new OlgaVariable("FEEDSTDFLOW");

        public OlgaVariable FeedSTDFlow
        {
            get { return _feedSTDFlow; }
            set { _feedSTDFlow = value; }
        }

        private OlgaVariable _feedMassFlow = new OlgaVariable("FEEDMASSFLOW");

        public OlgaVariable FeedMassFlow
        {
            get { return _feedMassFlow; }
            set { _feedMassFlow = value; }
        }


        /// <summary>
        /// Order of work: set the boundary identity (Type, Tag, Label, Pipe, Section), fix
        /// SourceType to MASS and Time to 1, convert the injector temperature, pick the rate
        /// variables by fluid presence, then write one rate according to FlowrateType. The Pipe and
        /// Section values are whatever the caller passes, so the caller decides where the source
        /// sits.
        /// </summary>
        internal void GenerateFrom(Production.Engineering.Model.StandardDomain.Injector injector, string sectionName, string flowlineTag, int sectionBoundary)
        {
            var units = UnitManager.Instance;
            Type = "SOURCE";

            // The Tag joins the flowline tag and the OLGA-converted injector name with a dot, for
            // example "FL1" and a name that converts to "INJ_A" give "FL1.INJ_A". The Label below
            // keeps the raw name.
            Tag = flowlineTag + "." + ConversionHelper.ConvertToOlga(injector.Name);


            Label.Values.Add(injector.Name);
            // <KEYWORD P="Pipe" V="Pipe_1" />
            Pipe.Values.Add(sectionName);
            // <KEYWORD P="Section" V="0" />

            Section.Values.Add(sectionBoundary.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // <KEYWORD P="SourceType" V="MASS" />

            SourceType.Values.Add(SourceTypes.MASS.ToString());
            // <KEYWORD P="Time" V="0" DU="s" U="s" />


            Time.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();
            // Unit and default unit are both set to the OLGA time unit, so no conversion is
            // implied between them.
            Time.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();

            // The literal "1" goes in unconverted, in whatever unit OLGA uses for time. The heat
            // exchanger passes 1 through ConvertTo instead.
            Time.Values.Add("1");
            // <KEYWORD P="Temperature" V="500.0" DU="K" U="K" />
            Temperature.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();
            Temperature.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();

            // The temperature is converted from model units into the OLGA temperature unit.
            // Invariant culture keeps '.' as the decimal separator whatever the machine locale is.
            Temperature.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature,
                injector.Temperature).ToString(System.Globalization.CultureInfo.InvariantCulture));

            // These are aliases for one of two variable pairs. The switch below writes only
            // through them, so only the chosen pair ever receives a unit and a value.
            OlgaVariable stdFlow;
            OlgaVariable mStdFlow;
            // The associated black oil fluid decides whether the feed-based keywords are used.
            var bo = injector.AssociatedBlackOilFluid ;

            // A fluid adds FEEDNAME and a converted WATERCUT and routes the rates to the feed
            // variables. Without a fluid, no feed name or water cut is written.
            if (bo != null)
            {
                stdFlow = FeedSTDFlow;
                mStdFlow = FeedMassFlow;
                FeedName.Values.Add(bo.Name);
                WaterCut.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.
                    UnitsType.ParameterType.Water_Cut).ToString();
                WaterCut.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Water_Cut).ToString();
                WaterCut.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Water_Cut,
                    bo.WaterCut).ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {
                stdFlow = STDFlowrate;
                mStdFlow = MassFlow;
            }

            // Phase is set only for gas and liquid rates. A mass rate writes no phase. Any other
            // FlowRateType value matches no case, so no rate and no phase are written.
            switch (injector.FlowrateType )
            {
                case Production.Engineering.Model.StandardDomain.FlowRateType.GasFlowRate:
                    Phase.Values.Add(OlgaBoundaries.PhaseType.GAS.ToString());
                    stdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate).ToString();
                    stdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate).ToString();
                    // The gas rate goes into the standard-flow variable in the OLGA gas flowrate
                    // unit.
                    stdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate, injector.GasFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case Production.Engineering.Model.StandardDomain.FlowRateType.LiquidFlowRate:
                    Phase.Values.Add(OlgaBoundaries.PhaseType.LIQUID.ToString());
                    stdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate).ToString() ;
                    stdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate).ToString();
                    stdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate, injector.LiquidFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
                // The mass rate goes into the mass-flow alias. The Phase list stays empty for this
                // case.
                case Production.Engineering.Model.StandardDomain.FlowRateType.MassFlowRate:
                   
                     mStdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate).ToString();
                     mStdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate).ToString();
                     mStdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate, injector.MassFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
            }


        }

        /// <summary>
        /// Same sequence as the injector overload, but the rate kind is read from SelectedRateType
        /// and all values come from the source object.
        /// </summary>
        internal void GenerateFrom(Production.Engineering.Model.StandardDomain.Source source, string sectionName, string flowlineTag, int sectionBoundary)
        {
            var units = UnitManager.Instance;
            Type = "SOURCE";

            Tag = flowlineTag + "." + ConversionHelper.ConvertToOlga(source.Name);


           Label.Values.Add(source.Name);
            // <KEYWORD P="Pipe" V="Pipe_1" />
            Pipe.Values.Add(sectionName);
            // <KEYWORD P="Section" V="0" />

            Section.Values.Add(sectionBoundary.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // <KEYWORD P="SourceType" V="MASS" />

            SourceType.Values.Add(SourceTypes.MASS.ToString());
            // <KEYWORD P="Time" V="0" DU="s" U="s" />


            Time.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();
            Time.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();

            Time.Values.Add("1");
            // <KEYWORD P="Temperature" V="500.0" DU="K" U="K" />
            Temperature.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();
            Temperature.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();

            Temperature.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature,
                source.Temperature).ToString(System.Globalization.CultureInfo.InvariantCulture));

            OlgaVariable stdFlow;
            OlgaVariable mStdFlow;


            // Here the fluid is read from AssociatedBlackOilFluid, while the sink overload casts
            // its DataSource instead.
            var bo = source.AssociatedBlackOilFluid;

            if (bo != null)
            {
                stdFlow = FeedSTDFlow;
                mStdFlow = FeedMassFlow;
                FeedName.Values.Add(bo.Name);
                WaterCut.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Water_Cut).ToString();
                WaterCut.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Water_Cut).ToString();
                WaterCut.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Water_Cut,
                    bo.WaterCut).ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {
                stdFlow = STDFlowrate;
                mStdFlow = MassFlow;
            }

            // SelectedRateType decides both the phase and which rate is copied. A value that no
            // case handles leaves the rate variables empty.
            switch (source.SelectedRateType)
            {
                case Production.Engineering.Model.StandardDomain.FlowRateType.GasFlowRate:
                    Phase.Values.Add(OlgaBoundaries.PhaseType.GAS.ToString());
                    stdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate).ToString();
                    stdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate).ToString();
                    stdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate, source.GasFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case Production.Engineering.Model.StandardDomain.FlowRateType.LiquidFlowRate:
                    Phase.Values.Add(OlgaBoundaries.PhaseType.LIQUID.ToString());
                    stdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate).ToString();
                    stdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate).ToString();
                    stdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate, source.LiquidFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;

                case Production.Engineering.Model.StandardDomain.FlowRateType.MassFlowRate:

                    mStdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate).ToString();
                    mStdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate).ToString();
                    mStdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate, source.MassFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
            }


        }
        /// <summary>
        /// A sink becomes a SOURCE whose rate is negated, so it withdraws flow. Unlike the other
        /// overloads, it writes no temperature value; it only sets the temperature units and
        /// registers Temperature in OlgaData.ExtraData.
        /// </summary>
        internal void GenerateFrom(Production.Engineering.Model.StandardDomain.Sink sink, string sectionName, string flowlineTag, int sectionBoundary)
        {
            var units = UnitManager.Instance;
            Type = "SOURCE";

            Tag = flowlineTag + "." + ConversionHelper.ConvertToOlga(sink.Name);




            Label.Values.Add(sink.Name);
            // <KEYWORD P="Pipe" V="Pipe_1" />
            Pipe.Values.Add(sectionName);
            // <KEYWORD P="Section" V="0" />

            Section.Values.Add(sectionBoundary.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // <KEYWORD P="SourceType" V="MASS" />

            SourceType.Values.Add(SourceTypes.MASS.ToString());
            // <KEYWORD P="Time" V="0" DU="s" U="s" />


            Time.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();
            Time.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();

            Time.Values.Add("1");
            


            OlgaVariable stdFlow;
            OlgaVariable mStdFlow;


            // The as-cast gives null when DataSource is null or is not a BlackOilFluid, and then
            // the plain rate variables are used with no feed name or water cut.
            var bo = sink.DataSource as Production.Engineering.Model.StandardDomain.BlackOilFluid;

            if (bo != null)
            {
                stdFlow = FeedSTDFlow;
                mStdFlow = FeedMassFlow;
                FeedName.Values.Add(bo.Name);
                WaterCut.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Water_Cut).ToString();
                WaterCut.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Water_Cut).ToString();
                WaterCut.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Water_Cut,
                    bo.WaterCut).ToString(System.Globalization.CultureInfo.InvariantCulture));

            }
            else
            {
                stdFlow = STDFlowrate;
                mStdFlow = MassFlow;
            }

            // The sink's FlowrateType picks the rate in the same way as the injector overload,
            // with the sign reversed.
            switch (sink.FlowrateType)
            {
                case Production.Engineering.Model.StandardDomain.FlowRateType.GasFlowRate:
                    Phase.Values.Add(OlgaBoundaries.PhaseType.GAS.ToString());
                    stdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate).ToString();
                    stdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate).ToString();
                    // The rate is negated before conversion, so a sink gas rate of 50 is passed to
                    // ConvertTo as -50.
                    stdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Gas_Flowrate, - sink.GasFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case Production.Engineering.Model.StandardDomain.FlowRateType.LiquidFlowRate:
                    Phase.Values.Add(OlgaBoundaries.PhaseType.LIQUID.ToString());
                    stdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate).ToString();
                    stdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate).ToString();
                    // Same negation for liquid: a sink liquid rate of 20 is passed as -20.
                    stdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Liquid_Flowrate, -sink.LiquidFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;

                case Production.Engineering.Model.StandardDomain.FlowRateType.MassFlowRate:

                    mStdFlow.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate).ToString();
                    mStdFlow.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate).ToString();
                    // Same negation for mass rate, and as in the other overloads no phase is
                    // written for it.
                    mStdFlow.Values.Add(units.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Mass_Flowrate, -sink.MassFlowRate).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
            }

            // Only the units are set here. Temperature has no value at this point.
            Temperature.DefaultUnit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();
            Temperature.Unit = units.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();


            // The key is this source object and the entry holds the Temperature variable, whose
            // value list is still empty here.
            OlgaData.ExtraData.Add(this, new OlgaVariable[] { Temperature });  //Last Point Calc Results
        }
    }

    /// <summary>
    /// Describes a heat exchanger at a pipe section. Each overload of GenerateFrom fills the outlet
    /// temperature, the capacity and the time.
    /// </summary>
    public class OlgaHeatExchanger : OlgaBoundaries
	{
        

        public OlgaVariable Capacity { get; set; }
        public OlgaVariable Time { get; set; }
        public OlgaVariable Temperature { get; set; }

        /// <summary>
        /// These are auto-properties, so they would be null without this constructor. It gives each
        /// one its keyword name.
        /// </summary>
        public OlgaHeatExchanger()
		{
			Temperature = new OlgaVariable ("TEMPERATURE");
			Time = new OlgaVariable ("TIME");
			Capacity = new OlgaVariable("CAPACITY");
		}

		/// <summary>
		/// The Tag uses the name with trailing spaces trimmed and adds ".HeatExchanger", while the
		/// Label uses the untrimmed name. For example, "HX1  " on flowline "FL" gives the tag
		/// "FL.&lt;converted HX1&gt;.HeatExchanger" and the label "HX1  .HeatExchanger".
		/// </summary>
		internal void GenerateFrom (Production.Engineering.Model.StandardDomain.HeatExchanger stingrayHeat, string sectionName, string flowlineTag, int section)
		{
            var netManager = UnitManager.Instance;
			Type = "HEATEXCHANGER";

			Pipe.Values.Add (sectionName);
			Section.Values.Add (section.ToString(System.Globalization.CultureInfo.InvariantCulture));
			Tag = flowlineTag + "." + Velroren.Production.Engineering.Simulation.Olga.ConversionHelper.ConvertToOlga (stingrayHeat.Name.TrimEnd(' ')) + ".HeatExchanger";
			Label.Values.Add (stingrayHeat.Name + ".HeatExchanger");
            Temperature.DefaultUnit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();
            Temperature.Unit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();
            // The discharge temperature from the model becomes the TEMPERATURE value.
            Temperature.Values.Add(netManager.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature, 
                stingrayHeat.DischargeTemperature).ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The duty is converted into the OLGA power unit and written as CAPACITY.
            Capacity.DefaultUnit =netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Power).ToString();
            Capacity.Unit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Power).ToString();
            Capacity.Values.Add(netManager.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Power,
                stingrayHeat.Duty).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Time.DefaultUnit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();
            Time.Unit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();

            // Unlike the source overloads, the time value 1 is passed through ConvertTo from model
            // time units.
            Time.Values.Add(netManager.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time, 1d).ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Label.Values[0] is the entry added above only when this object's label list was
            // empty beforehand.
            Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
		}


        /// <summary>
        /// Same mapping as the heat exchanger overload, with discharge temperature and duty taken
        /// from generic equipment.
        /// </summary>
        internal void GenerateFrom(Production.Engineering.Model.StandardDomain.GenericEquipment genericEquipment, string sectionName, string flowlineTag, int section)
        {
            var netManager = UnitManager.Instance;
            Type = "HEATEXCHANGER";

            Pipe.Values.Add(sectionName);
            Section.Values.Add(section.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Tag = flowlineTag + "." + Velroren.Production.Engineering.Simulation.Olga.ConversionHelper.ConvertToOlga(genericEquipment.Name.TrimEnd(' ')) + ".HeatExchanger";
            Label.Values.Add(genericEquipment.Name + ".HeatExchanger");
            Temperature.DefaultUnit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();
            Temperature.Unit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature).ToString();
            Temperature.Values.Add(netManager.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Temperature,
                genericEquipment.DischargeTemperature).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Capacity.DefaultUnit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Power).ToString();
            Capacity.Unit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Power).ToString();
            Capacity.Values.Add(netManager.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Power,
                genericEquipment.Duty).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Time.DefaultUnit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();
            Time.Unit = netManager.OlgaUnits.GetUnit(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time).ToString();

            Time.Values.Add(netManager.OlgaUnits.ConvertTo(Production.Engineering.Model.StandardDomain.UnitsType.ParameterType.Time, 1d).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
        }

    }

    /// <summary>
    /// Accumulates connections across calls to GenerateFrom. The flowpaths are not stored here;
    /// they go into the collection that GenerateFrom returns.
    /// </summary>
    public class OlgaConnectionCollection
	{
		 
		public List<OlgaConnection> Connections { get; set; }
        public OlgaConnectionCollection()
        {
            Connections = new List<OlgaConnection>();
        }
        

		/// <summary>
		/// For each branch that contains flowlines, all of its flowlines are merged in branch order
		/// into one OlgaFlowpath. If any flowline lacks a deviation survey, the whole branch yields
		/// neither a flowpath nor connections. Otherwise connections to the branch ends are added
		/// to Connections, and the flowpath is added to the returned collection unless one with the
		/// same AssociatedID is already there.
		/// </summary>
		public OlgaNetworkCollection  GenerateFrom(Production.Engineering.Model.StandardDomain.Model stingray, List<OuterBranch> allBranches)
		{
			// The counter goes up by one per call, not per branch or per flowline.
			ConversionHelper.FlowlinesConverted += 1;
            OlgaNetworkCollection networkCollection = new OlgaNetworkCollection ();
			foreach (OuterBranch branch in allBranches)
			{
                // the flowlines of a branch are converted into one flowpath
                var flowlines = branch.Nodes.Where(x => x is Production.Engineering.Model.StandardDomain.Flowline).ToList();
                // A branch without a flowline contributes nothing: no flowpath and no connection.
                if (flowlines.Any())
                {
                    // The flowpath takes its tag from the first flowline, so that flowline is the
                    // connection endpoint at both ends; no end connection is made when the branch
                    // ends on one of its own flowlines.
                    var flowline = flowlines.First();
					// These are compared by reference with the flowlines below to decide whether
					// an end connection is needed.
					var firstNode = branch.FirstNode;
					var lastNode = branch.LastNode;
					OlgaFlowpath olgaFlowpath = new OlgaFlowpath();
                    // A single flowline without a survey clears this flag for the branch. The loop
                    // still runs to the end, so every flowline that lacks a survey gets its own
                    // warning, and the partly filled flowpath is then discarded.
                    bool generateFlowpath = true;
                    foreach (Velroren.Production.Engineering.Model.StandardDomain.Flowline flp in branch.Nodes.Where(x => x is Production.Engineering.Model.StandardDomain.Flowline))
                    {
                        if (flp.GetDeviationSurvey(false,false).Any())
                        {
                            bool reverseProfile = false;
                            // Only flowlines shown as risers are checked for reversal. All others
                            // are added in their stored profile direction.
                            if (flp.ShowAsRiser)
                            {
                                Production.Engineering.Model.StandardDomain.NamedItem previousItem, nextItem;
                                FindAttachedItems(branch, flp, out previousItem, out nextItem);
                                // The reversal check gets the branch node count and the flowline's
                                // neighbours. Either neighbour is null when the flowline sits at
                                // an end of the branch.
                                reverseProfile = flp.IsProfileReverseInThisPathAndRelativelyToTheWriter(branch.Nodes.Count(), previousItem, nextItem);
                            }
                            // Every surveyed flowline is appended to the same flowpath, and its Id
                            // goes into OrderedIDList in branch order.
                            olgaFlowpath.GenerateFrom(flp, reverseProfile);
                            olgaFlowpath.OrderedIDList.Add(flp.Id);
                        }
                        else
                        {
                            generateFlowpath = false;
                            Logger.Write("Cannot convert flowline \"" + flp.Name.TrimEnd(' ') + "\" to OLGA flowpath. " +
                                "Flowline profile data missing.", MessageType.mtWarning);
                        }
                    }

                    if (generateFlowpath)
                    {
                        OlgaConnection firstConnection = new OlgaConnection();
                        OlgaConnection secondConnection = new OlgaConnection();
                        // When the branch starts with this flowline, firstConnection is never
                        // generated and is filtered out below.
                        if (flowline != firstNode)
                        {
                            firstConnection.GenerateConnection(firstNode, flowline);
                        }
                        // When the last flowline is the last node, secondConnection is left
                        // ungenerated.
                        if (flowlines.Last() != lastNode)
                        {
                            secondConnection.GenerateConnection(flowline, lastNode);
                        }
                        // A connection is added only when its Terminal1.NCTag is non-null. This
                        // test is what drops the connections left ungenerated above.
                        if (firstConnection.Terminal1.NCTag != null)
                        {
                            Connections.Add(firstConnection);
                        }
                        if (secondConnection.Terminal1.NCTag != null)
                        {
                            Connections.Add(secondConnection);
                        }
                        // A flowpath with no pipes is not added, and the warning names it by its
                        // first label value.
                        if (olgaFlowpath.Pipes.Count > 0)
                        {
                            // The duplicate check only looks at equipment gathered earlier in this
                            // call. A duplicate flowpath is dropped, but the connections made for
                            // its branch have already been added.
                            bool flowpathExists = false;
                            foreach (NetworkEquipment netItem in networkCollection.NetworkEquipment)
                            {
                                flowpathExists = netItem.AssociatedID == olgaFlowpath.AssociatedID;
                                if (flowpathExists)
                                {
                                    break;
                                }
                            }
                            if (!flowpathExists)
                            {
                                networkCollection.NetworkEquipment.Add(olgaFlowpath);
                            }
                        }
                        else
                        {
                            Logger.Write("Cannot create OLGA flowpath " + olgaFlowpath.Label.Values[0] + ". No pipes were created in flowpath",
                                MessageType.mtWarning);
                        }
                    }
                }
			}


			// The returned collection holds only flowpaths. Connections built in this call are
			// found in Connections.
			return networkCollection;
		}


        /// <summary>
        /// Finds previous and next graph items that are "attached"
        /// to the given flowline
        /// </summary>
        /// <param name="branch">the peat branch the search is performed in</param>
        /// <param name="item">the items whose neighbours are to be found</param>
        /// <param name="previousItem">the previous item in peat that should be connected to the first survey point of the line</param>
        /// <param name="nextItem">the next item in peat that should be connected to the last survey point of the line</param>
        private void FindAttachedItems(OuterBranch branch, 
                                       Production.Engineering.Model.StandardDomain.NamedItem item,
                                       out Production.Engineering.Model.StandardDomain.NamedItem previousItem, 
                                       out Production.Engineering.Model.StandardDomain.NamedItem nextItem)
        {
            // Both outputs start as null, so an item not in the branch yields two nulls.
            previousItem = null;
            nextItem = null;
            // This is a linear scan with reference equality, and it stops at the first match. For
            // nodes [A, F, B] and item F it gives previous A and next B. For item A it gives
            // previous null and next F.
            for (int i = 0; i < branch.Nodes.Count; i++)
            {
                if (branch.Nodes[i] == item)
                {
                    previousItem = i > 0 ? branch.Nodes[i - 1] : null;
                    nextItem = i < branch.Nodes.Count - 1 ? branch.Nodes[i + 1] : null;
                    break;
                }
            }
        }
    }
}

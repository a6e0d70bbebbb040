/*
 * Builds the OLGA records for pumps and gas-lift injection points converted from the standard
 * domain model, and holds the shared store of variables left for the user to fill. Each
 * GenerateFrom call sets the equipment Type and Tag and adds a label. It places the item either by
 * absolute depth or by pipe and section boundary, and it fills variables with values converted to
 * OLGA units through UnitManager. Some variables get a unit but no value; these are registered in
 * OlgaData.ExtraData under the equipment object, so Convert can return them and AddData can later
 * write the user's values back through reflection. OlgaData is static, so its dictionary outlives
 * a conversion until Convert clears it.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// Data shared by one conversion: the variables of each keyword that the user may fill
    /// (Pipesim2Olga.Convert hands them out, AddData takes them back), and the heat capacity
    /// (J/kg-K) and density (kg/m3) of the ground around pipes.
    /// </summary>
    public static class OlgaData
    {
        /// <summary>
        /// Keys are the equipment objects themselves. GenerateFrom adds them with Dictionary.Add,
        /// so registering the same equipment twice throws ArgumentException.
        /// </summary>
        public static Dictionary<OlgaKeyword, OlgaVariable[]> ExtraData { get; } = new Dictionary<OlgaKeyword, OlgaVariable[]>();

        /// <summary>
        /// Stored as text rather than a number, the same string form that OlgaVariable values take.
        /// </summary>
        public const string DefaultMatCapacity = "1000";

        public const string DefaultMatDensity = "2000";
    }

    /// <summary>
    /// One row of user input for AddData. Equipment is compared with an equipment tag cut after its
    /// first '_', or with the text "Specify PVT File". Variable is compared with an upper-cased
    /// property name, and Value is parsed as an invariant decimal.
    /// </summary>
    public class OLGAKeyItems
    {
        public string Equipment { get; set; }
        public string Variable { get; set; }
        public string Value { get; set; }
        public string Unit { get; set; }
    }
    /// <summary>
    /// Base for converted equipment that adds the location variables. Each is created under its
    /// OLGA keyword, and the setters let a caller swap in another instance.
    /// </summary>
    public class ProcessEquipment : NetworkEquipment
    {
        #region Attributes
        private OlgaVariable _pipe = new OlgaVariable("PIPE");
        public OlgaVariable Pipe
        {
            get { return _pipe; }
            set { _pipe = value; }
        }

        private OlgaVariable _sectionBoundary = new OlgaVariable("SECTIONBOUNDARY");
        public OlgaVariable SectionBoundary
        {
            get { return _sectionBoundary; }
            set { _sectionBoundary = value; }
        }

        private OlgaVariable _position = new OlgaVariable("POSITION");
        public OlgaVariable Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private OlgaVariable _absPosition = new OlgaVariable("ABSPOSITION");
        public OlgaVariable AbsPosition
        {
            get { return _absPosition; }
            set { _absPosition = value; }
        }


        #endregion
    }
    /// <summary>
    /// Produces an OLGA ESPUMP item. Both GenerateFrom overloads, for ESP and PCP pumps, write this
    /// same Type; only the ESP path sets NStages and converts the depth to OLGA length units.
    /// </summary>
    public class OlgaESP : ProcessEquipment
    {
        #region Attributes
        public OlgaVariable PumpModel { get; set; }
        public OlgaVariable NStages { get; set; }
        public OlgaVariable Time { get; set; }
        public OlgaVariable PrefSpeed { get; set; }
        #endregion
        //Constructor
        public OlgaESP()
        {
            PumpModel = new OlgaVariable("PUMPMODEL");
            NStages = new OlgaVariable("NSTAGES");
            Time = new OlgaVariable("TIME");
            // The property is named PrefSpeed while the keyword is REFSPEED. SetVariable matches
            // by the upper-cased property name, so a user row reaches this variable as PREFSPEED.
            PrefSpeed = new OlgaVariable("REFSPEED");
        }

        /// <summary>
        /// Sets the ESP pump model.
        /// </summary>
        /// <param name="espPump">The ESP pump.</param>
        internal void SetESPPumpModel(Model.StandardDomain.ESP espPump)
        {
            // Joins manufacturer, the diameter with its decimal point removed, and model. For
            // example, diameter 5.38 gives "<manufacturer> 538 Series <model>". Invariant culture
            // guarantees that the separator is the '.' that Replace strips.
            PumpModel.Values.Add(espPump.Manufacturer + " " + espPump.Diameter.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace(".", string.Empty) + " Series " + espPump.Model);
        }

        internal void GenerateFrom(Model.StandardDomain.ESP espPump,
            List<OlgaPipe> pipes,
            double totalDepth,
            bool isInjection,
            string wellName)
        {
            var unitsProvider = UnitManager.Instance;
            Type = "ESPUMP";
            // The tag has the form Type_well_name; for example, well W1 and a name that
            // ConvertToOlga leaves as P1 give "ESPUMP_W1_P1". The label repeats it without the
            // type, and that is the part AddData recovers by cutting the tag at its first '_'.
            Tag = Type + "_" + wellName + "_" + ConversionHelper.ConvertToOlga(espPump.Name.TrimEnd(' '));
            Label.Values.Add(wellName + "_" + ConversionHelper.ConvertToOlga(espPump.Name.TrimEnd(' ')));

            var loc = espPump.Location as Model.StandardDomain.DownholeLocation;
            if (loc != null)
            {
                // For injection wells, the top measured depth is used as is. Otherwise the
                // position is total depth minus top depth; for example, 3000 and 2500 give 500.
                // The result is then converted to OLGA length units.
                AbsPosition.Values.Add(isInjection ? unitsProvider.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, loc.TopMeasuredDepth).ToString(System.Globalization.CultureInfo.InvariantCulture) : unitsProvider.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, (totalDepth - loc.TopMeasuredDepth)).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            NStages.Values.Add(espPump.NumberStages.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Time.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            Time.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            // Time holds one entry, 1 in the OLGA time unit.
            Time.Values.Add("1");

            PrefSpeed.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
            PrefSpeed.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
            // The speed is converted as a Rotational_Velocity parameter, matching its unit.
            PrefSpeed.Values.Add(unitsProvider.OlgaUnits.ConvertTo(UnitsType.ParameterType.Rotational_Velocity, espPump.OperatingSpeed).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Generates from pcp
        /// </summary>
        /// <param name="pcp"></param>
        /// <param name="pipes"></param>
        /// <param name="totalDepth"></param>
        /// <param name="isInjection"></param>
        /// <param name="wellName"></param>
        internal void GenerateFrom(Model.StandardDomain.PCP pcp,
            List<OlgaPipe> pipes,
            double totalDepth,
            bool isInjection,
            string wellName)
        {

            var unitsProvider = UnitManager.Instance;
            Type = "ESPUMP";
            Tag = Type + "_" + wellName + "_" + ConversionHelper.ConvertToOlga(pcp.Name.TrimEnd(' '));
            Label.Values.Add(wellName + "_" + ConversionHelper.ConvertToOlga(pcp.Name.TrimEnd(' ')));
            var loc = pcp.Location as Model.StandardDomain.DownholeLocation;
            if (loc != null)
            {
                // Here the depth is written as the model value without ConvertTo, whereas the ESP
                // overload converts it.
                AbsPosition.Values.Add(isInjection ? loc.TopMeasuredDepth.ToString(System.Globalization.CultureInfo.InvariantCulture) : (totalDepth - loc.TopMeasuredDepth).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            Time.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            Time.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            Time.Values.Add("1");

            PrefSpeed.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
            PrefSpeed.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
            PrefSpeed.Values.Add(unitsProvider.OlgaUnits.ConvertTo(UnitsType.ParameterType.Rotational_Velocity, pcp.OperatingSpeed).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }
    public class OlgaGasLiftInjection : ProcessEquipment
    {
        #region Attributes
        public OlgaVariable Diameter { get; set; }
        public OlgaVariable ValveType { get; set; }
        public OlgaVariable Time { get; set; }
        public OlgaVariable BackPressure { get; set; }
        #endregion
        //Constructor
        public OlgaGasLiftInjection()
        {
            BackPressure = new OlgaVariable("BACKPRESSURE");
            Time = new OlgaVariable("TIME");
            ValveType = new OlgaVariable("VALVETYPE");
            Diameter = new OlgaVariable("DIAMETER");
        }
        /// <summary>
        /// Produces an OLGA LEAK item of valve type GASLIFTVALVE at the valve's depth, with the
        /// valve diameter converted to OLGA length units.
        /// </summary>
        internal void GenerateFrom(Model.StandardDomain.GasLiftInjection gasLiftInjection, List<OlgaPipe> pipes, double totalDepth,
            bool isInjection, string wellName)
        {
            var unitsProvider = UnitManager.Instance;
            Type = "LEAK";
            Tag = Type + "_" + wellName + "_" + ConversionHelper.ConvertToOlga(gasLiftInjection.Name.TrimEnd(' '));
            Label.Values.Add(wellName + "_" + ConversionHelper.ConvertToOlga(gasLiftInjection.Name.TrimEnd(' ')));

            var loc = gasLiftInjection.Location as Model.StandardDomain.DownholeLocation;
            if (loc != null)
            {
                AbsPosition.Values.Add(isInjection ? loc.TopMeasuredDepth.ToString(System.Globalization.CultureInfo.InvariantCulture) : (totalDepth - loc.TopMeasuredDepth).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            ValveType.Values.Add(ValveTypes.GASLIFTVALVE.ToString());

            Time.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            Time.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            Time.Values.Add("1");

            BackPressure.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            // BackPressure gets only its unit. Its value is left for the user, which is why the
            // variable is registered in OlgaData.ExtraData below.
            BackPressure.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();

            Diameter.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Diameter.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Diameter.Values.Add(unitsProvider.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, gasLiftInjection.ValveDiameter).ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Hands BackPressure out for user input. AddData later fills it through SetVariable,
            // matched by the property name BACKPRESSURE.
            OlgaData.ExtraData.Add(this, new[] { BackPressure });
            Logger.Write("Converted " + Label.Values[0]);
        }

        #region Nested Type: ValveTypes
        /// <summary>
        /// Valve kinds are written as text through ToString; GenerateFrom uses only GASLIFTVALVE.
        /// </summary>
        internal enum ValveTypes
        {
            GASLIFTTABLE,
            GASLIFTVALVE,
            CVTABLE,
            OLGAVALVE
        }
        #endregion
    }
    public class OlgaCentrifugalPump : ProcessEquipment
    {
        #region Attributes
        public OlgaVariable EffiMech { get; set; }
        public OlgaVariable SpeedR { get; set; }
        public OlgaVariable HeadRated { get; set; }
        public OlgaVariable FlowRated { get; set; }
        public OlgaVariable MinSpeed { get; set; }
        public OlgaVariable MaxSpeed { get; set; }
        public OlgaVariable TorqR { get; set; }
        public OlgaVariable Curves { get; set; }
        public OlgaVariable OneCurvePerSpeed { get; set; }
        public OlgaVariable CurveMode { get; set; }
        #endregion
        //Constructor
        public OlgaCentrifugalPump()
        {
            MinSpeed = new OlgaVariable("MINSPEED");
            MaxSpeed = new OlgaVariable("MAXSPEED");
            FlowRated = new OlgaVariable("FLOWRATED");
            HeadRated = new OlgaVariable("HEADRATED");
            SpeedR = new OlgaVariable("SPEEDR");
            TorqR = new OlgaVariable("TORQR");
            EffiMech = new OlgaVariable("EFFIMECH");
            Curves = new OlgaVariable("CURVES");
            OneCurvePerSpeed = new OlgaVariable("ONECURVEPERSPEED");
            CurveMode = new OlgaVariable("CURVEMODE");

        }

        #region Nested Type: PumpModelType
        internal enum PumpModelType
        {
            CENTRIFUGALPUMP,
        }
        #endregion

        /// <summary>
        /// The pump is placed on a pipe by sectionName and sectionBoundary rather than by
        /// AbsPosition. Its tag is flowlineTag followed by '.' and the converted name.
        /// </summary>
        internal void GenerateFrom(Model.StandardDomain.GenericPump pump, string sectionName, string flowlineTag, int sectionBoundary)
        {
            var unitsProvider = UnitManager.Instance;
            Type = PumpModelType.CENTRIFUGALPUMP.ToString();
            //CENTRIFUGALPUMP item -> Pipe        value of SectionName variable
            //CENTRIFUGALPUMP item -> SectionBoundary        value of SectionBoundary variable
            //CENTRIFUGALPUMP item -> Position        Distance of the pump from the PIPE start point, same unit as PIPELENGTH
            Pipe.Values.Add(sectionName);
            SectionBoundary.Values.Add(sectionBoundary.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Tag = flowlineTag + "."
                  + ConversionHelper.ConvertToOlga(pump.Name.TrimEnd(' '));
            Label.Values.Add(pump.Name);

            // With curves, the pump uses single-phase curve mode with one curve per speed and
            // refers to the curve by its label. Without curves, only the mechanical efficiency is
            // set, and the rated values and the speed limit get units only.
            if (pump.UseCurves)
            {
                CurveMode.Values.Add("SINGLEPHASE");
                OneCurvePerSpeed.Values.Add("YES");
                var curve = new OlgaCentPumpCurve();
                curve.GenerateFrom(pump);
                // The pump stores only the first label value of the curve, not the curve object.
                Curves.Values.Add(curve.Label.Values[0]);
            }
            else
            {
                EffiMech.Values.Add(pump.Efficiency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                MaxSpeed.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
                MaxSpeed.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();

                FlowRated.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Mass_Per_Time).ToString();
                FlowRated.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Mass_Per_Time).ToString();

                HeadRated.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                HeadRated.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

                SpeedR.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
                SpeedR.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();

                TorqR.DefaultUnit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Torque).ToString();
                TorqR.Unit = unitsProvider.OlgaUnits.GetUnit(UnitsType.ParameterType.Torque).ToString();
                // Registers the five variables that got units but no values. MinSpeed is not among
                // them and stays unset.
                OlgaData.ExtraData.Add(this, new[] { MaxSpeed, FlowRated, HeadRated, SpeedR, TorqR });
            }
            Logger.Write("Converted " + Label.Values[0]);

        }

    }
}

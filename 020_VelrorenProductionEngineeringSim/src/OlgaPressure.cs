/*
 * Builds OLGA nodes of type PRESSURE from a Source, a Sink or a Junction, or as a discard
 * reservoir beside a two- or three-phase separator. Every path sets the node identity and
 * parameter Tag the same way as the other node types. It then fills unit-bearing variables, taking
 * each unit string from UnitManager.Instance.OlgaUnits.GetUnit and writing each value through
 * ConvertTo with the invariant culture. Variables that get a unit but no value here are registered
 * in OlgaData.ExtraData, keyed by this node. The separator paths share the
 * ConversionHelper.DiscardReservoir counter, which keeps their discard names distinct.
 */
using System;
using System.Globalization;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaPressure : OlgaNode
    {
        /// <summary>
        /// "Pressure" specific Olga Node Parameters.
        /// </summary>
        public OlgaPressureParameters Parameters { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OlgaPressure()
        {
            // Created here so every Generate method can fill the variables directly.
            Parameters = new OlgaPressureParameters();
        }

        #region Create from existing Pipesim 2 model

        /// <summary>
        /// This function populates the class based on an existing Pipesim 2 Source object.
        /// </summary>
        /// <param name="source">
        /// The Pipesim 2 Source object we are converting from.
        /// </param>
        public void GenerateFrom(Source source)
        {
            string unit;
            // The shared unit manager supplies both the OLGA unit string and the conversion for
            // each parameter type.
            UnitManager solverManager = UnitManager.Instance;
            // Non Parameters - i.e. Class related
            Type = "NODE";
            Tag = Type + "_" + ConversionHelper.ConvertToOlga(source.Name.TrimEnd(' '));
            ID = source.Id;
            AssociatedID = source.DurableId.Instance;

            // Parameters
            Parameters.Type = "PARAMETERS";
            Parameters.Tag = Tag + "." + Parameters.Type + "." + ConversionHelper.ConvertToOlga(source.Name.TrimEnd(' '));
            Parameters.Label.Values.Add(source.Name);
            Parameters.NodeType.Values.Add("PRESSURE");

            // set units
            unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            Parameters.Pressure.DefaultUnit = unit;
            Parameters.Pressure.Unit = unit;
            // The source pressure is converted into the OLGA pressure unit and written with the
            // invariant culture, so the decimal separator is always a point. DefaultUnit and Unit
            // are both set to the same unit.
            Parameters.Pressure.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Pressure, source.Pressure).ToString(CultureInfo.InvariantCulture));

            unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            Parameters.Temperature.DefaultUnit = unit;
            Parameters.Temperature.Unit = unit;
            // The temperature follows the same pattern as the pressure: the unit string goes into
            // both unit fields, then the converted value is appended.
            Parameters.Temperature.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Temperature, source.Temperature).ToString(CultureInfo.InvariantCulture));

            unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            Parameters.Time.DefaultUnit = unit;
            Parameters.Time.Unit = unit;
            // Time is fixed at 1 in the conversion's input unit, whereas the Sink and Junction
            // paths use 0.
            Parameters.Time.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Time, 1).ToString(CultureInfo.InvariantCulture));

            // add fluid info if associated
            BlackOilFluid boFluid = source.AssociatedBlackOilFluid;
            // Fluid fields are filled only when the source has an associated black-oil fluid;
            // otherwise FeedName, FeedVolFraction, Fluid and WaterCut stay empty.
            if (boFluid != null)
            {
                Parameters.FeedName.Values.Add(boFluid.Name);
                // A single feed is listed, so its volume fraction is "1".
                Parameters.FeedVolFraction.Values.Add("1");
                Parameters.Fluid.Values.Add(boFluid.Name);

                unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Water_Cut).ToString();
                Parameters.WaterCut.DefaultUnit = unit;
                Parameters.WaterCut.Unit = unit;
                // The fluid's water cut goes through the Water_Cut conversion into the OLGA
                // water-cut unit.
                Parameters.WaterCut.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Water_Cut, boFluid.WaterCut).ToString(CultureInfo.InvariantCulture));
            }

            Logger.Write("Converted " + source.Name + " to an OLGA Pressure Node", MessageType.mtInfo);
        }

        /// <summary>
        /// This function populates the class based on an existing Pipesim 2 Sink object.
        /// </summary>
        /// <param name="sink">
        /// The Pipesim 2 Sink object we are converting from.
        /// </param>
        /// <param name="fluidList">
        /// List of input fluids.
        /// </param>
        public void GenerateFrom(Sink sink, IDomainObjectCollection<Fluid> fluidList)
        {
            // Unlike the Source path, the Sink gets no temperature value, only temperature units,
            // further down.
            UnitManager solverManager = UnitManager.Instance;
            // Non Parameters - i.e. Class related
            Type = "NODE";
            Tag = Type + "_" + ConversionHelper.ConvertToOlga(sink.Name.TrimEnd(' '));
            ID = sink.Id;
            AssociatedID = sink.DurableId.Instance;

            // Parameters
            Parameters.Type = "PARAMETERS";
            Parameters.Tag = Tag + "." + Parameters.Type + "." + ConversionHelper.ConvertToOlga(sink.Name.TrimEnd(' '));
            Parameters.Label.Values.Add(sink.Name);
            Parameters.NodeType.Values.Add("PRESSURE");

            Parameters.Pressure.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            Parameters.Pressure.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            // The sink pressure is converted and formatted in the same way as the source pressure.
            Parameters.Pressure.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Pressure, sink.Pressure).ToString(CultureInfo.InvariantCulture));

            Parameters.Time.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            Parameters.Time.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            // Time is 0 converted into the OLGA time unit.
            Parameters.Time.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Time, 0).ToString(CultureInfo.InvariantCulture));

            // add fluis info if associated
            if (fluidList != null && fluidList.Count() > 0)
            {
                // check the number of fluids
                if (fluidList.Count(x => x.IsBuiltinTemplate == false) == 1)
                {
                    // Fluid data is copied only when exactly one fluid in the list has
                    // IsBuiltinTemplate false. For example, two user fluids, or built-in templates
                    // only, leave the fluid fields empty. That one fluid is then cast with "as",
                    // so a fluid that is not a BlackOilFluid yields null.
                    BlackOilFluid fluid = fluidList.Where(x => x.IsBuiltinTemplate == false).First() as BlackOilFluid;

                    // A null result from the cast skips all the fluid fields, with no log message.
                    if (fluid != null)
                    {
                        Parameters.FeedName.Values.Add(fluid.Name);
                        Parameters.FeedVolFraction.Values.Add("1");
                        // FeedName and Fluid both take the fluid's name, paired with a volume
                        // fraction of "1".
                        Parameters.Fluid.Values.Add(fluid.Name);

                        Parameters.WaterCut.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Water_Cut).ToString();
                        Parameters.WaterCut.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Water_Cut).ToString();
                        // The water cut comes from the chosen fluid, converted as in the Source
                        // path.
                        Parameters.WaterCut.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Water_Cut, fluid.WaterCut).ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            // add an extra fly line since the solver does not allow a "pressure node", "pipe" to have the temperature =0
            Parameters.Temperature.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            // Temperature gets its units here, but no value is appended to its list.
            Parameters.Temperature.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            // The valueless Temperature variable is handed to OlgaData.ExtraData under this node,
            // so it is carried outside the parameter lists.
            OlgaData.ExtraData.Add(this, new OlgaVariable[] { Parameters.Temperature });

            Logger.Write("Converted " + sink.Name + " to an OLGA Pressure Node", MessageType.mtInfo);
        }
        #endregion

        #region Create from scratch
        /// <summary>
        /// Creates a discard reservoir based on a two phase separator
        /// </summary>
        internal void GenerateNew(TwoPhaseSeparator separator)
        {
            UnitManager solverManager = UnitManager.Instance;
            // The shared counter is incremented before it is used, so the Tag and Label below both
            // carry the new value. Two separators with the same name therefore still get distinct
            // discard names.
            ConversionHelper.DiscardReservoir++;

            // Non Parameters - i.e. Class related  
            Type = "NODE";
            // For a separator named "Sep" with the counter at 3, the Tag is "NODE_" +
            // ConvertToOlga("Sep") + "_Discard.Reservoir_3". The name is not trimmed on this path.
            Tag = Type + "_" + ConversionHelper.ConvertToOlga(separator.Name) + "_Discard.Reservoir_" + ConversionHelper.DiscardReservoir;
            ID = separator.Id;
            AssociatedID = separator.DurableId.Instance;

            // Parameters
            Parameters.Type = "PARAMETERS";
            // The parameter Tag ends in ".Dud" rather than a name, unlike the Source, Sink and
            // Junction paths.
            Parameters.Tag = Tag + "." + Parameters.Type + ".Dud";
            // The label uses the raw separator name, giving "Sep_Discard_Reservoir_3" for the
            // example above, and formats the counter with the invariant culture.
            Parameters.Label.Values.Add(separator.Name + "_Discard_Reservoir_" + ConversionHelper.DiscardReservoir.ToString(CultureInfo.InvariantCulture));
            Parameters.NodeType.Values.Add("PRESSURE");
            Parameters.Pressure.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            Parameters.Pressure.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            // The discard reservoir's pressure is the separator's pressure, converted into the
            // OLGA pressure unit.
            Parameters.Pressure.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Pressure, separator.Pressure).ToString(CultureInfo.InvariantCulture));
            Parameters.Temperature.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            // Temperature receives units only; its value is left to the ExtraData entry below.
            Parameters.Temperature.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            //make sure that a "Pipe" with Temperature= 0 does not have that Pipe removed
            OlgaData.ExtraData.Add(this, new OlgaVariable[] { Parameters.Temperature });

            // Values[0] is the label added above, as long as nothing was appended to Label before
            // this call.
            Logger.Write("Created " + Parameters.Label.Values[0], MessageType.mtInfo);
        }

        /// <summary>
        /// Creates a discard reservoir based on a three phase separator
        /// </summary>
        internal void GenerateNew(ThreePhaseSeparator separator)
        {
            UnitManager solverManager = UnitManager.Instance;
            // The same shared counter is used as in the two-phase overload, so discard numbers
            // keep increasing across both separator kinds.
            ConversionHelper.DiscardReservoir++;

            // Non Parameters - i.e. Class related  
            Type = "NODE";
            // The Tag is built exactly as in the two-phase overload, from the untrimmed name and
            // the new counter value.
            Tag = Type + "_" + ConversionHelper.ConvertToOlga(separator.Name) + "_Discard.Reservoir_" + ConversionHelper.DiscardReservoir;
            ID = separator.Id;
            AssociatedID = separator.DurableId.Instance;

            // Parameters
            Parameters.Type = "PARAMETERS";
            Parameters.Tag = Tag + "." + Parameters.Type + ".Dud";
            // Here the counter is joined by plain string concatenation rather than an explicit
            // invariant-culture ToString.
            Parameters.Label.Values.Add(separator.Name + "_Discard_Reservoir_" + ConversionHelper.DiscardReservoir);
            Parameters.NodeType.Values.Add("PRESSURE");
            Parameters.Pressure.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            Parameters.Pressure.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            // The pressure is taken from the separator and converted as in the two-phase overload.
            Parameters.Pressure.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Pressure, separator.Pressure).ToString(CultureInfo.InvariantCulture));
            Parameters.Temperature.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            Parameters.Temperature.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            //make sure that a "Pipe" with Temperature= 0 does not have that Pipe removed
            OlgaData.ExtraData.Add(this, new OlgaVariable[] { Parameters.Temperature });

            Logger.Write("Created " + Parameters.Label.Values[0], MessageType.mtInfo);
        }

        /// <summary>
        /// Create Olga Pressure Node from a PIPESIM Junction.
        /// </summary>
        internal void GenerateFrom(Junction junction)
        {
            // This path builds a pressure node for a Junction; unlike the Internal node
            // conversion, it fills pressure-node variables.
            UnitManager solverManager = UnitManager.Instance;
            // Non Parameters - i.e. Class related
            Type = "NODE";
            Tag = Type + "_" + ConversionHelper.ConvertToOlga(junction.Name.TrimEnd(' '));
            ID = junction.Id;
            AssociatedID = junction.DurableId.Instance;
            // Parameters
            Parameters.Type = "PARAMETERS";
            // The parameter Tag trims and converts the junction name, while the label below keeps
            // it raw.
            Parameters.Tag = Tag + "." + Parameters.Type + "." + ConversionHelper.ConvertToOlga(junction.Name.TrimEnd(' '));
            Parameters.Label.Values.Add(junction.Name);
            Parameters.NodeType.Values.Add("PRESSURE");
            // An empty fluid entry is appended, so no fluid is named for this node.
            Parameters.Fluid.Values.Add(string.Empty);
            Parameters.TotalWaterFraction.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Water_Cut).ToString();
            Parameters.TotalWaterFraction.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Water_Cut).ToString();
            // The value is -1 passed through the Water_Cut conversion, so the number written
            // depends on the OLGA water-cut unit.
            Parameters.TotalWaterFraction.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Water_Cut, -1).ToString(CultureInfo.InvariantCulture));
            Parameters.Time.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            Parameters.Time.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Time).ToString();
            // Time is 0 converted into the OLGA time unit, as in the Sink path.
            Parameters.Time.Values.Add(solverManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Time, 0).ToString(CultureInfo.InvariantCulture));
            Parameters.Temperature.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            Parameters.Temperature.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            Parameters.MassFlow.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Mass_Per_Time).ToString();
            // MassFlow gets the Mass_Per_Time unit but no value.
            Parameters.MassFlow.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Mass_Per_Time).ToString();
            Parameters.Pressure.DefaultUnit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            // Temperature, MassFlow and Pressure all end up with units and no values, and all
            // three are registered in ExtraData under this node.
            Parameters.Pressure.Unit = solverManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();

            //make sure that a "Pipe" with Temperature= 0 does not have that Pipe removed
            OlgaData.ExtraData.Add(this, new OlgaVariable[] { Parameters.Temperature, Parameters.MassFlow, Parameters.Pressure });

            // The log names the junction by its untrimmed name.
            Logger.Write("Converted " + junction.Name + " to an OLGA Pressure Node", MessageType.mtInfo);
        }
        #endregion
    }
}

/*
 * Turns one equipment item into a block of keyword text for the simulation engine, and supplies
 * shared helpers that format catalog performance curves for compressors and pumps. GenerateLine is
 * the entry point: it asks the injected writer whether the item is active, calls the subclass's
 * ProfileLine, and may append a uid line built from the subclass's UidKeyword and UidLabel. A
 * subclass can clear NeedToAddUidLine and write the uid itself inside ProfileLine. The curve
 * helpers are static and use only the catalog object passed in; each converts curve points to
 * engine units, drops points with missing values, and writes the remaining values as parallel
 * arrays between "#" lines.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    /// <summary>
    /// Base class for equipment writers
    /// </summary>
    public abstract class BaseEquipmentWriter<T> : IEquipmentProfileLineGenerator
    where T : NamedItem 
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="namedItem"></param>
        /// <param name="baseWriter"></param>
        protected BaseEquipmentWriter(T namedItem, IBaseEquipmentWriter baseWriter)
        {

            Item = namedItem;
            Writer = baseWriter;
        }
        #endregion

        #region IEquipmentProfileLineGenerator Members
        /// <summary>
        /// Generate the profile line with associated uid 
        /// </summary>
        /// <returns></returns>
        public string GenerateLine()
        {
            

            // An inactive item yields an empty string, so ProfileLine is never called and no uid
            // is written for it.
            if (!Writer.IsActive(Item))
            {
                return string.Empty;
            }
            string line = ProfileLine();

            // When the flag is true, the uid line follows the profile line after a single space. A
            // subclass that clears the flag must write the uid itself if it needs one.
            if (!NeedToAddUidLine)
            {
                return line;
            }
            else
            {
                string newLine = Writer.GetKeywordUidLine(Item, UidKeyword, UidLabel);

                string returnedValue = line + " " + newLine;

                return returnedValue;
            }
        }

        #endregion

        /// <summary>
        /// The label to associate with the item
        /// </summary>
        protected virtual string UidLabel
        {
            get
            {

                // The default label for the uid line is the item's name; subclasses may override
                // it.
                return Item.Name;
            }
        }



        #region Internal methods
        /// <summary>
        /// Turn off IPM not required uid variables if required
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mainCode"></param>
        /// <param name="subCode"></param>
        /// <returns></returns>
        protected string GetSubCodeKeyword(int id, string mainCode, string subCode)
        {
                // Delegates to the writer with the item id, the uid keyword and a sub-code, which
                // gives subclasses the per-value keyword they pass when formatting each value.
                return Writer.GetSubCodeKeyword(id, mainCode, subCode);
        }



        /// <summary>
        /// Utility to add a uid to line
        /// </summary>
        protected void AddUidToLine(ref string line)
        {
            string newLine = Writer.GetKeywordUidLine(Item, UidKeyword, UidLabel);

            // Unlike GenerateLine, this joins the uid text with no space between, so the caller's
            // line must already end with any separator it needs.
            line = line + newLine;
        }

        #region Compressor Profile Line Generation
        /// <summary>
        /// Formats each value with three decimals through EngineHelper and joins the results with
        /// "; " inside parentheses; an empty sequence gives "()". For example, two values produce
        /// "(" + first + "; " + second + ")". Callers place this result inside their own
        /// parentheses in the keyword format.
        /// </summary>
        protected static string GenerateArrayValuesLine(IEnumerable<double> array)
        {

            string profile_line = "(";

            var engineValues = new List<string>();
            foreach (var value in array)
            {
                engineValues.Add(EngineHelper.Format("F3", value, false, ""));
            }
            profile_line += string.Join("; ", engineValues.ToArray());

            profile_line += ")";
            return profile_line;
        }

        protected static string GenerateCompressorCurveLines(CompressorCatalogData catComp)
        {
            var profileTableFile = new StringBuilder();


            string returnedValue = string.Empty;

            // A null catalog object produces no curve block at all, so callers can append the
            // result without checking it.
            if (DataHelper.IsNullObject(catComp))
            {
                return string.Empty;
            }

            // The block opens and closes with a "#" line. The CURVE-DATA header names the curve
            // and gives the operating speed in engine speed units.
            returnedValue = "#";
            profileTableFile.AppendLine(returnedValue);
            returnedValue = string.Format("CURVE-DATA {0} {1}",
                  catComp.GetCrvName(),
                  EngineHelper.Format("F3", UnitHelper.Speed, true, catComp.OperatingSpeed));
            profileTableFile.AppendLine(returnedValue);

            // The three lists are filled together, so index i in each one refers to the same curve
            // point.
            var flowrates = new List<double>();
            var heads = new List<double>();
            var efficiencies = new List<double>();
            foreach (CompressorCurveData point in catComp.PerformanceCurve)
            {
                // Each point scales its own rate, head and power from the base speed to the
                // operating speed. Head uses a stage value of 1.0 and the catalog head factor.
                double flowrate = ModelUnitConverterFactory.UnitConverter.SurfaceGasFlowrateToEngine(point.GetOperationRate(catComp.OperatingSpeed, catComp.BaseSpeed));
                double head = ModelUnitConverterFactory.UnitConverter.CompressorHeadToEngine(point.GetOperationHead(catComp.OperatingSpeed, catComp.BaseSpeed, 1.0, catComp.HeadFactor));
                double power = ModelUnitConverterFactory.UnitConverter.PowerToEngine(point.GetOperationPower(catComp.OperatingSpeed, catComp.BaseSpeed, 1.0));
                // A NaN stored efficiency means the efficiency is derived from the converted
                // power, head and flowrate; otherwise the stored value is only converted. Power is
                // computed for every point but is used only in this fallback.
                double efficiency = double.IsNaN(point.Efficiency) ? point.GetOperationEfficiency(power, head, flowrate) : ModelUnitConverterFactory.UnitConverter.EfficiencyToEngine(point.Efficiency);
                // A point is kept only when its flowrate, head and efficiency are all numbers; a
                // NaN power on its own does not drop it. If every point is dropped, all three
                // arrays are written empty.
                if (!double.IsNaN(flowrate) && !double.IsNaN(head) && !double.IsNaN(efficiency))
                {
                    flowrates.Add(flowrate);
                    heads.Add(head);
                    efficiencies.Add(efficiency);
                }
            }

            // The flowrate and head lines append the display symbol for "F3" and "F2" respectively
            // to the curve name; the efficiency line uses the bare curve name.
            returnedValue = string.Format("{0}{1}", catComp.GetCrvName(), Helper.GetEngineDisplaySymbol("F3"));
            returnedValue = string.Format("CATALOG-PERFDATA {0}  FLOWRATE-MAIN=({1})", returnedValue, GenerateArrayValuesLine(flowrates));
            profileTableFile.AppendLine(returnedValue);

            returnedValue = string.Format("{0}{1}", catComp.GetCrvName(), Helper.GetEngineDisplaySymbol("F2"));
            returnedValue = string.Format("CATALOG-PERFDATA {0}  MASS-POLYTROP-HEAD=({1})", returnedValue, GenerateArrayValuesLine(heads));
            profileTableFile.AppendLine(returnedValue);

            returnedValue = string.Format("{0} EFFICIENCY=({1})  TABLE-TYPE=THERMO GRAPH-TYPE=SPEED", catComp.GetCrvName(), GenerateArrayValuesLine(efficiencies));
            profileTableFile.AppendLine(returnedValue);

            // Format argument 1, the curve name, appears twice: once as the catalog entry and once
            // as the quoted curve number. One stage and a single cylinder factor of 1 are written
            // as fixed values.
            returnedValue = string.Format("CATALOG-DATA  {1}  MANUFACTURER=\"{0}\" CURVE-NO=\"{1}\" CYLINDERS=1 CYLINDERS-FACTORS-AVAILABLE=YES CYLINDERS-FACTOR=(1) STAGES=1", catComp.Manufacturer, catComp.GetCrvName());
            profileTableFile.AppendLine(returnedValue);

            returnedValue = "#";
            profileTableFile.AppendLine(returnedValue);

            return profileTableFile.ToString();

        }
        /// <summary>The curve lines of a pump's catalog data, written as the compressor curves are: its
        /// rates, heads and efficiencies at the operating speed and stages.</summary>
        protected static string GeneratePumpCurveLines(GenericPumpCatalogData catPump)
        {
            if (DataHelper.IsNullObject(catPump))
            {
                return string.Empty;
            }

            var profileTableFile = new StringBuilder();
            profileTableFile.AppendLine("#");
            profileTableFile.AppendLine(string.Format("CURVE-DATA {0} {1}", catPump.GetCrvName(),
                EngineHelper.Format("F3", UnitHelper.Speed, true, catPump.OperatingSpeed)));

            var flowrates = new List<double>();
            var heads = new List<double>();
            var efficiencies = new List<double>();
            // A base stage count of zero is replaced by 1 before it is passed to the head and
            // power scaling. The actual stage count comes from NumberStages.
            double baseStages = catPump.BaseStages == 0 ? 1 : catPump.BaseStages;
            foreach (CurveData point in catPump.PerformanceCurve)
            {
                // Unlike the compressor, the pump converts its rate as a liquid flowrate and its
                // head as a distance.
                double flowrate = ModelUnitConverterFactory.UnitConverter.LiquidFlowrateToEngine(point.GetOperationRate(catPump.OperatingSpeed, catPump.BaseSpeed));
                double head = ModelUnitConverterFactory.UnitConverter.DistanceToEngine(point.GetOperationHead(catPump.OperatingSpeed, catPump.BaseSpeed, catPump.NumberStages, baseStages, catPump.HeadFactor));
                double power = ModelUnitConverterFactory.UnitConverter.PowerToEngine(point.GetOperationPower(catPump.OperatingSpeed, catPump.BaseSpeed, catPump.NumberStages, baseStages));
                double efficiency = double.IsNaN(point.Efficiency) ? point.GetOperationEfficiency(power, head, flowrate) : ModelUnitConverterFactory.UnitConverter.EfficiencyToEngine(point.Efficiency);
                if (!double.IsNaN(flowrate) && !double.IsNaN(head) && !double.IsNaN(efficiency))
                {
                    flowrates.Add(flowrate);
                    heads.Add(head);
                    efficiencies.Add(efficiency);
                }
            }

            // The layout matches the compressor block, except that the head key is HEAD and
            // CATALOG-DATA writes the pump's stage count instead of the fixed cylinder settings.
            profileTableFile.AppendLine(string.Format("CATALOG-PERFDATA {0}{1}  FLOWRATE-MAIN=({2})", catPump.GetCrvName(), Helper.GetEngineDisplaySymbol("F3"), GenerateArrayValuesLine(flowrates)));
            profileTableFile.AppendLine(string.Format("CATALOG-PERFDATA {0}{1}  HEAD=({2})", catPump.GetCrvName(), Helper.GetEngineDisplaySymbol("F2"), GenerateArrayValuesLine(heads)));
            profileTableFile.AppendLine(string.Format("{0} EFFICIENCY=({1})  TABLE-TYPE=THERMO GRAPH-TYPE=SPEED", catPump.GetCrvName(), GenerateArrayValuesLine(efficiencies)));
            profileTableFile.AppendLine(string.Format("CATALOG-DATA  {1}  MANUFACTURER=\"{0}\" CURVE-NO=\"{1}\" STAGES={2}", catPump.Manufacturer, catPump.GetCrvName(), catPump.NumberStages));
            profileTableFile.AppendLine("#");
            return profileTableFile.ToString();
        }

        protected static string GenerateCompressorCurveLines(ReciprocatingCompressorCatalogData catComp)
        {
            if (DataHelper.IsNullObject(catComp))
            {
                return string.Empty;
            }

            var profileTableFile = new StringBuilder();

            string returnedValue = "#";
            profileTableFile.AppendLine(returnedValue);
            // For reciprocating data the header carries only the curve name; the speed moves into
            // each PERFDATA line.
            returnedValue = string.Format(CultureInfo.InvariantCulture, "CURVE-DATA {0}", catComp.GetCrvName());
            profileTableFile.AppendLine(returnedValue);

            // Each performance curve becomes its own PERFDATA line followed by its arrays. Only
            // the suction pressure comes from the curve; the speed, minimum suction pressure,
            // interstage temperature and stages come from the catalog.
            foreach (ReciprocatingCompressorCurveData catCurve in catComp.PerformanceCurves)
            {
                returnedValue = string.Format("PERFDATA \t SUCTION-PR={0} SPEED={1} MIN-SUCT-PR={2} INTERSTAGE-COOLER-TEMP={3} STAGES={4}",
                             EngineHelper.Format("F3", UnitHelper.SmallPressure, true, catCurve.Pressure),
                             EngineHelper.Format("F3", UnitHelper.Speed, true, catComp.OperatingSpeed),
                             EngineHelper.Format("F3", UnitHelper.SmallPressure, true, catComp.AbsMinSuctionPressure),
                             EngineHelper.Format("F3", UnitHelper.SmallTemperature, true, catComp.InterstageTemperature),
                             EngineHelper.Format("F0", catComp.NumberStages));
                profileTableFile.AppendLine(returnedValue);

                // The lists are rebuilt for each curve, so values never carry over from one curve
                // to the next.
                var flowrates = new List<double>();
                var pressures = new List<double>();
                var powers = new List<double>();
                var efficiencies = new List<double>();
                foreach (ReciprocatingCompressorCurveDataItem item in catCurve.PerformanceCurve)
                {
                    double flowrate = ModelUnitConverterFactory.UnitConverter.GasFlowrateToEngine(item.Flowrate);
                    double pressure = ModelUnitConverterFactory.UnitConverter.PressureToEngine(item.SuctionPressure);
                    double power = ModelUnitConverterFactory.UnitConverter.PowerToEngine(item.Power);
                    double efficiency = ModelUnitConverterFactory.UnitConverter.EfficiencyToEngine(item.Efficiency);
                    // A point is kept only when it has a flowrate and a suction pressure, plus at
                    // least one of efficiency or power.
                    if (!double.IsNaN(flowrate) && !double.IsNaN(pressure))
                    {
                        if (!double.IsNaN(efficiency) || !double.IsNaN(power))
                        {
                            flowrates.Add(flowrate);
                            pressures.Add(pressure);
                            // ShowPower decides which of the two measures is collected: efficiency
                            // when it is false, power when it is true.
                            if (!double.IsNaN(efficiency) && !catComp.ShowPower) // Only if curve needs efficiency do we add it...
                                efficiencies.Add(efficiency);
                            if (!double.IsNaN(power) && catComp.ShowPower)
                                powers.Add(power);
                        }
                    }
                }

                // output a line for each of these arrays of data.
                returnedValue = string.Format("FLOWRATE=({1}) {0}", Helper.GetEngineDisplaySymbol(UnitHelper.GasFlowrate), GenerateArrayValuesLine(flowrates));
                profileTableFile.AppendLine(returnedValue);
                returnedValue = string.Format("SUCTION-PRESSURE=({1}) {0}", Helper.GetEngineDisplaySymbol(UnitHelper.SmallPressure), GenerateArrayValuesLine(pressures));
                profileTableFile.AppendLine(returnedValue);
                // At most one of the EFFICIENCY and POWER lines is written per curve, and only
                // when its list is not empty. The FLOWRATE and SUCTION-PRESSURE lines are always
                // written, possibly as empty arrays.
                if (efficiencies.Count > 0 && !catComp.ShowPower)
                {
                    returnedValue = string.Format("EFFICIENCY=({1}) {0}", Helper.GetEngineDisplaySymbol(UnitHelper.Fraction100), GenerateArrayValuesLine(efficiencies));
                    profileTableFile.AppendLine(returnedValue);
                }
                if (powers.Count > 0 && catComp.ShowPower)
                {
                    returnedValue = string.Format("POWER=({1}) {0}", Helper.GetEngineDisplaySymbol(UnitHelper.Power), GenerateArrayValuesLine(powers));
                    profileTableFile.AppendLine(returnedValue);
                }
            }

            // Two "#" lines end the reciprocating block, whereas the other curve blocks end with
            // one.
            returnedValue = "#";
            profileTableFile.AppendLine(returnedValue);

            returnedValue = "#";
            profileTableFile.AppendLine(returnedValue);

            return profileTableFile.ToString();

        }

        #endregion



        /// <summary>
        /// Separator for subsequent lines
        /// </summary>
        protected string LineSeparator
        {
            get
            {
                // Environment.NewLine depends on the platform, for example a carriage return plus
                // line feed on Windows.
                return Environment.NewLine;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Defaults to true, so GenerateLine appends the uid unless a subclass constructor clears
        /// the flag.
        /// </summary>
        protected bool NeedToAddUidLine { get; set; } = true;



        /// <summary>
        /// Profile part
        /// </summary>
        /// <returns></returns>
        protected abstract string ProfileLine();


        /// <summary>
        /// The uid keyword for the class an inheritor is
        /// </summary>
        protected abstract string UidKeyword { get; }


        /// <summary>
        /// Writer
        /// </summary>
        public IBaseEquipmentWriter Writer { get; }

        /// <summary>
        /// Item
        /// </summary>
        protected T Item { get; }

        #endregion
    }
}

/*
 * Builds OLGA connection records. Each record is a pair of terminals, and each terminal holds the
 * tag of a keyword (NCTag) and the name of a port on it. GenerateConnection handles links that
 * involve a Flowline: the flowline becomes Terminal1 with an FP_ tag, and FlowlineTerminal
 * resolves the other end. That end is a separator inlet, a separator outlet found by searching
 * branches, or a node with a numbered FLOWTERM port. GenerateNew links already converted keywords,
 * and GenerateDudPath links a separator outlet to another item's INLET. Numbered port names come
 * from the shared static counter ConversionHelper.FlowlinesConverted, so they depend on the order
 * of calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaConnection
    {
        public OlgaConnection()
        {
            Terminal2 = new OlgaTerminal();
            Terminal1 = new OlgaTerminal();
        }

        /// <summary>
        /// Only GenerateConnection assigns this, setting it to an empty string when a flowline is
        /// involved.
        /// </summary>
        public string Variable { get; set; }
        public string VarUnit { get; set; }
        public OlgaTerminal Terminal1 { get; set; }
        public OlgaTerminal Terminal2 { get; set; }

        #region Connnection with separator outlet tag
        /// <summary>
        /// Finds which outlet of the separator feeds the flowline by searching the branch behind
        /// each connected port. Top is checked before bottom, so a flowline reachable from both
        /// reports top. none means neither branch contains it.
        /// </summary>
        private SeparatorOutletType OutletType(TwoPhaseSeparator separator, Flowline flowline)
        {
            List<Equipment> eqList;
            List<Connection> conList;

            // A branch is searched only when its port has at least one connection, so an
            // unconnected outlet is never matched.
            if (separator.GetConnections(separator.TopOutletPort).Any())
            {
                separator.FindOuterBranch(separator.TopOutlet, out eqList, out conList);
                // SingleOrDefault throws InvalidOperationException if the flowline appears more
                // than once in the branch list, rather than returning it.
                if (eqList.SingleOrDefault(x => x == flowline) != null)
                {
                    return SeparatorOutletType.top;
                }
            }

            if (separator.GetConnections(separator.BottomOutletPort).Any())
            {
                separator.FindOuterBranch(separator.BottomOutlet, out eqList, out conList);
                if (eqList.SingleOrDefault(x => x == flowline) != null)
                {
                    return SeparatorOutletType.bottom;
                }
            }
            return SeparatorOutletType.none;
        }

        /// <summary>
        /// Same search as the two-phase version, with the middle outlet checked between top and
        /// bottom.
        /// </summary>
        private SeparatorOutletType OutletType(ThreePhaseSeparator separator, Flowline flowline)
        {
            List<Equipment> eqList;
            List<Connection> conList;

            if (separator.GetConnections(separator.TopOutletPort).Any())
            {
                separator.FindOuterBranch(separator.TopOutlet, out eqList, out conList);
                if (eqList.SingleOrDefault(x => x == flowline) != null)
                {
                    return SeparatorOutletType.top;
                }
            }

            if (separator.GetConnections(separator.MiddleOutletPort).Any())
            {
                separator.FindOuterBranch(separator.MiddleOutlet, out eqList, out conList);
                if (eqList.SingleOrDefault(x => x == flowline) != null)
                {
                    return SeparatorOutletType.middle;
                }
            }

            if (separator.GetConnections(separator.BottomOutletPort).Any())
            {
                separator.FindOuterBranch(separator.BottomOutlet, out eqList, out conList);
                if (eqList.SingleOrDefault(x => x == flowline) != null)
                {
                    return SeparatorOutletType.bottom;
                }
            }
            return SeparatorOutletType.none;
        }
        /// <summary>
        /// The checks run in a fixed order. First, an end separator always gives its INLET_1,
        /// whatever the start is. Next, a start separator followed by a flowline gives an outlet
        /// port. Otherwise a non-flowline start or end becomes a NODE_ terminal. If both ends are
        /// flowlines, the returned terminal has null NCTag and Name.
        /// </summary>
        private OlgaTerminal FlowlineTerminal(NamedItem startEquipment, NamedItem endEquipment)
        {
            OlgaTerminal olgaTerminal = new OlgaTerminal();
            if (endEquipment is TwoPhaseSeparator || endEquipment is ThreePhaseSeparator)
            {
                olgaTerminal.Name = "INLET_1";
                // Trailing spaces are trimmed before conversion, so "Sep1  " and "Sep1" give the
                // same SEPARATOR_ tag.
                olgaTerminal.NCTag = "SEPARATOR_" + ConversionHelper.ConvertToOlga(Convert.ToString(endEquipment.Name.TrimEnd(' ')));
                return olgaTerminal;
            }

            // This point is reached only when the end item is not a separator, so a separator here
            // can only be the start item.
            if ((startEquipment is TwoPhaseSeparator) && (endEquipment is Flowline))
            {
                TwoPhaseSeparator separator = startEquipment as TwoPhaseSeparator;
                SeparatorOutletType separatorOutletType = this.OutletType(separator, endEquipment as Flowline);
                olgaTerminal = this.FlowlineSeparatorTerminal(separator, separatorOutletType);
            }
            else if ((startEquipment is ThreePhaseSeparator) && (endEquipment is Flowline))
            {
                ThreePhaseSeparator separator = startEquipment as ThreePhaseSeparator;
                SeparatorOutletType separatorOutletType = this.OutletType(separator, endEquipment as Flowline);

                olgaTerminal = FlowlineSeparatorTerminal(separator, separatorOutletType);
            }
            else if ((startEquipment as Flowline == null))
            {
                olgaTerminal.NCTag = "NODE_" + ConversionHelper.ConvertToOlga(Convert.ToString(startEquipment.Name.TrimEnd(' ')));
                // The counter is read and then incremented. If it is 3, the name is FLOWTERM_3 and
                // the next caller sees 4. The counter is static and shared with GenerateNew, which
                // draws numbers from the same sequence.
                olgaTerminal.Name = "FLOWTERM_" + ConversionHelper.FlowlinesConverted.ToString();
                ConversionHelper.FlowlinesConverted++;
            }
            else if ((endEquipment as Flowline == null))
            {
                olgaTerminal.NCTag = "NODE_" + ConversionHelper.ConvertToOlga(Convert.ToString(endEquipment.Name.TrimEnd(' ')));
                olgaTerminal.Name = "FLOWTERM_" + ConversionHelper.FlowlinesConverted.ToString();
                ConversionHelper.FlowlinesConverted++;
            }
            return olgaTerminal;
        }

        /// <summary>
        /// An outlet type of none falls to the default and maps to GAS_1.
        /// </summary>
        private OlgaTerminal FlowlineSeparatorTerminal(ThreePhaseSeparator separator, SeparatorOutletType outletType)
        {
            OlgaTerminal olgaTerminal = new OlgaTerminal();
            olgaTerminal.NCTag = "SEPARATOR_" + ConversionHelper.ConvertToOlga(Convert.ToString(separator.Name).TrimEnd(' '));
            switch (outletType)
            {
                case SeparatorOutletType.top:
                    olgaTerminal.Name = "GAS_1";
                    break;
                case SeparatorOutletType.middle:
                    olgaTerminal.Name = "OIL_1";
                    break;
                case SeparatorOutletType.bottom:
                    olgaTerminal.Name = "WATER_1";
                    break;
                default:
                    olgaTerminal.Name = "GAS_1";
                    break;
            }
            return olgaTerminal;
        }

        /// <summary>
        /// A two-phase separator labels its outlets by fluid, not by position. The outlet whose
        /// type equals the product outlet carries ProductFluid, and the other outlet carries
        /// SeparatedFluid. Any outlet type other than top or bottom returns a terminal with no
        /// Name.
        /// </summary>
        private OlgaTerminal FlowlineSeparatorTerminal(TwoPhaseSeparator separator, SeparatorOutletType outletType)
        {
            OlgaTerminal olgaTerminal = new OlgaTerminal();
            olgaTerminal.NCTag = "SEPARATOR_" + ConversionHelper.ConvertToOlga(Convert.ToString(separator.Name).TrimEnd(' '));

            SeparatorFluidType t;
            if (outletType == SeparatorOutletType.top)
            {
                // Example: the product outlet is top with ProductFluid gas. A flowline on the top
                // outlet gets GAS_1, and a flowline on the bottom outlet takes SeparatedFluid
                // instead; if that is liquid, it gets OIL_1.
                t = (separator.GetProductOutletType() == SeparatorOutletType.top) ? separator.ProductFluid : separator.SeparatedFluid;
            }
            else if (outletType == SeparatorOutletType.bottom)
            {
                t = (separator.GetProductOutletType() == SeparatorOutletType.bottom) ? separator.ProductFluid : separator.SeparatedFluid;
            }
            else
            {
                return olgaTerminal;
            }
            
            // Mixed fluids map to one port: liquid and gasOil become OIL_1, gasWater becomes
            // WATER_1, and any other value falls to GAS_1.
            switch (t)
            {
                case SeparatorFluidType.oil:
                    olgaTerminal.Name = "OIL_1";
                    break;
                case SeparatorFluidType.gas:
                    olgaTerminal.Name = "GAS_1";
                    break;
                case SeparatorFluidType.water:
                    olgaTerminal.Name = "WATER_1";
                    break;
                case SeparatorFluidType.liquid:
                    olgaTerminal.Name = "OIL_1";
                    break;
                case SeparatorFluidType.gasOil:
                    olgaTerminal.Name = "OIL_1";
                    break;
                case SeparatorFluidType.gasWater:
                    olgaTerminal.Name = "WATER_1";
                    break;
                default:
                    olgaTerminal.Name = "GAS_1";
                    break;
            }
            return olgaTerminal;
        }
        #endregion

        /// <summary>
        /// If neither item is a Flowline, the terminals keep whatever they held before and Variable
        /// is untouched. Only the log message is written.
        /// </summary>
        public void GenerateConnection(NamedItem startEquipment, NamedItem endEquipment)
        {
            if ((startEquipment is Flowline) || (endEquipment is Flowline))
            {
                Variable = string.Empty;
                if (startEquipment is Flowline)
                {
                    // The flowline's own terminal is OUTLET when it is the start item and INLET
                    // when it is the end item. FlowlineTerminal always receives the items in their
                    // original order.
                    Terminal1.NCTag = "FP_" + ConversionHelper.ConvertToOlga(Convert.ToString(startEquipment.Name.TrimEnd(' ')));
                    Terminal1.Name = "OUTLET";
                    Terminal2 = FlowlineTerminal(startEquipment, endEquipment);
                }
                else
                {
                    Terminal1.NCTag = "FP_" + ConversionHelper.ConvertToOlga(Convert.ToString(endEquipment.Name.TrimEnd(' ')));
                    Terminal1.Name = "INLET";
                    Terminal2 = FlowlineTerminal(startEquipment, endEquipment);

                }
            }

            Logger.Write("Created Connection between " + startEquipment.Name.TrimEnd(' ') + " and " + endEquipment.Name.TrimEnd(' '), MessageType.mtInfo);
        }

        #region Connection with stub equipment
        /// <summary>
        /// Both terminals are replaced on each call. The OlgaFlowpath side always goes in
        /// Terminal1, and the other keyword gets a fresh FLOWTERM port from the shared counter.
        /// </summary>
        public void GenerateNew(NetworkEquipment equip1, NetworkEquipment equip2)
        {
            Terminal1 = new OlgaTerminal();
            Terminal2 = new OlgaTerminal();

            if (equip1 is OlgaFlowpath)
            {
                OlgaFlowpath flow = equip1 as OlgaFlowpath;
                Terminal1.NCTag = flow.Tag;
                Terminal1.Name = "OUTLET";

                OlgaKeyword olgaKeyword = equip2;
                Terminal2.NCTag = olgaKeyword.Tag;
                Terminal2.Name = "FLOWTERM_" + ConversionHelper.FlowlinesConverted.ToString();
                ConversionHelper.FlowlinesConverted++;
            }
            else
            {
                // When equip1 is not an OlgaFlowpath, equip2 must be one. Otherwise the as cast
                // yields null and reading Tag throws NullReferenceException.
                OlgaFlowpath flow = equip2 as OlgaFlowpath;
                Terminal1.NCTag = flow.Tag;
                Terminal1.Name = "INLET";

                OlgaKeyword olgaKeyword = equip1;
                Terminal2.NCTag = olgaKeyword.Tag;
                Terminal2.Name = "FLOWTERM_" + ConversionHelper.FlowlinesConverted.ToString();
                ConversionHelper.FlowlinesConverted++;
            }

            // The log drops everything up to the first underscore, so "FP_LINE1" is logged as
            // "LINE1". A tag with no underscore gives IndexOf -1, plus 1 is 0, and the whole tag
            // is kept.
            Logger.Write("Created Connection between " +
                         equip1.Tag.Substring(equip1.Tag.IndexOf("_") + 1) +
                         " and " + equip2.Tag.Substring(equip2.Tag.IndexOf("_") + 1), MessageType.mtInfo);
        }

        /// <summary>
        /// The outlet port comes from SeparatedFluid, not ProductFluid or a branch search. The
        /// other item is always joined at its INLET port.
        /// </summary>
        internal void GenerateDudPath(TwoPhaseSeparator sep, NetworkEquipment equip2)
        {
            Terminal1 = new OlgaTerminal();
            Terminal1.NCTag = "SEPARATOR_" + ConversionHelper.ConvertToOlga(Convert.ToString(sep.Name).TrimEnd(' '));

            // The fluid-to-port mapping matches the two-phase FlowlineSeparatorTerminal, so the
            // same separated fluid names the same port in both paths.
            switch (sep.SeparatedFluid)
            {
                case SeparatorFluidType.oil:
                    Terminal1.Name = "OIL_1";
                    break;
                case SeparatorFluidType.gas:
                    Terminal1.Name = "GAS_1";
                    break;
                case SeparatorFluidType.water:
                    Terminal1.Name = "WATER_1";
                    break;
                case SeparatorFluidType.liquid:
                    Terminal1.Name = "OIL_1";
                    break;
                case SeparatorFluidType.gasOil:
                    Terminal1.Name = "OIL_1";
                    break;
                case SeparatorFluidType.gasWater:
                    Terminal1.Name = "WATER_1";
                    break;
                default:
                    Terminal1.Name = "GAS_1";
                    break;
            }
            Terminal2 = new OlgaTerminal();
            Terminal2.NCTag = equip2.Tag;
            Terminal2.Name = "INLET";

            Logger.Write("Created Connection between " + sep.Name.TrimEnd(' ') + " and " + equip2.Tag.Substring(equip2.Tag.IndexOf("_") + 1), MessageType.mtInfo);
        }

        /// <summary>
        /// The three-phase form takes the outlet position from the caller. The bottom
        /// outlet is named WATER_1, as in FlowlineSeparatorTerminal.
        /// </summary>
        internal void GenerateDudPath(ThreePhaseSeparator sep, NetworkEquipment equip2, SeparatorOutletType outletPort)
        {
            Terminal1 = new OlgaTerminal();
            Terminal1.NCTag = "SEPARATOR_" + ConversionHelper.ConvertToOlga(Convert.ToString(sep.Name).TrimEnd(' '));

            switch (outletPort)
            {
                case SeparatorOutletType.top:
                    Terminal1.Name = "GAS_1";
                    break;
                case SeparatorOutletType.middle:
                    Terminal1.Name = "OIL_1";
                    break;
                case SeparatorOutletType.bottom:
                    Terminal1.Name = "WATER_1";
                    break;
                default:
                    Terminal1.Name = "GAS_1";
                    break;
            }
            // Terminal2 is always the INLET port of equip2, tagged with equip2's existing Tag as
            // given.
            Terminal2 = new OlgaTerminal();
            Terminal2.NCTag = equip2.Tag;
            Terminal2.Name = "INLET";

            Logger.Write("Created Connection between " + sep.Name.TrimEnd(' ') + " and " + equip2.Tag.Substring(equip2.Tag.IndexOf("_") + 1), MessageType.mtInfo);
        }
        #endregion
    }

    /// <summary>
    /// Holds one end of a connection as a keyword tag plus a port name. Both are null until
    /// assigned.
    /// </summary>
    public class OlgaTerminal
    {
        private string _nCTag;
        private string _name;

        public string NCTag
        {
            get
            {
                return _nCTag;
            }
            set
            {
                _nCTag = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
    }
}
